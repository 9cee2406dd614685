using UnityEngine;
using System;			// For DateTime

/// <summary>
/// Each Fire press advances targetting, then powering, then flying. A press during flying does
/// nothing, and a press after collided moves to the next cannon-target pair.
/// </summary>
public class GameControllerCannon : MonoBehaviour {
	// Game states
	public enum State {targetting, powering, flying, collided}
	/// <summary>
	/// Static, so the value outlives this instance and survives a reload of the scene. SetupTarget
	/// sets it back to targetting.
	/// </summary>
	public static State state;

	private GameObject gameController;
	private GameObject viewController;

	public GameObject viewControllerMountPoint;
	
	public GameObject projectile;
	
	public GameObject ui;
	public GameObject powerSlider;
	
	private int totalScore;
	private int curStage;
	private GameObject curCannon;
	private GameObject curTarget;
	/// <summary>
	/// Cannons and targets are paired by index. Loops use cannons.Length, so targets needs at least
	/// as many entries.
	/// </summary>
	public GameObject[] cannons = new GameObject[5];
	public GameObject[] targets = new GameObject[5];

	void Awake () {
		// Must be a child of an object that has a GameModeController.
		gameController = transform.parent.gameObject;
		viewController = gameController.GetComponent<GameModeController>().viewController;
	}

	void Start () {
		// Set up the user interface
		ui.SetActive(true);
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		// Hide all cannon-target pairs except the first one
		for(int i=0; i<cannons.Length; ++i){
			// Every pair is hidden, including the first, and SetupTarget(0) reactivates it.
			// HideTarget also overwrites curCannon and curTarget.
			HideTarget(i);
		}
		
		// Store starting stage
		curStage = 0;

		// Set angle of view for looking at target
		viewController.transform.parent = viewControllerMountPoint.transform;
		viewController.transform.localPosition = Vector3.zero;
		viewController.transform.localEulerAngles = Vector3.zero;
		
		// Select first cannon and target to start
		SetupTarget(curStage);
	}
	
	void Update () {
		// Will depend on game state
		if(Input.GetButtonDown("Fire")){
			switch(state){
			case State.targetting:
				// Cannon is finished targetting
				Messenger.Broadcast("LockCannon");
				state = State.powering;
				break;
				
			case State.powering:
				// Power is read at the moment of the second Fire press.
				float powerPercentage = powerSlider.GetComponent<PowerSlider>().GetPowerPercentage();
				projectile.GetComponent<Projectile>().SetCannonForce(powerPercentage);
				Messenger.Broadcast("FireCannon");
				state = State.flying;
				break;
				
			case State.collided:
				// Display score, increase stage
				SelectNextTarget();
				state = State.targetting;
				break;
			}
		}
		
		// Restart
		if(Input.GetKeyDown("r")){
			Application.LoadLevel("Title");
		}
	}
	
	private void HideTarget (int i) {
		curCannon = cannons[i];
		curTarget = targets[i];
		
		// Hide
		curCannon.SetActive(false);
		curTarget.SetActive(false);
	}
	
	// Sets a new cannon and target pair (can reset the same ones)
	private void SetupTarget (int i) {
		curCannon = cannons[i];
		curTarget = targets[i];
		
		curCannon.SetActive(true);
		curTarget.SetActive(true);
		
		// Projectile position setup
		Transform cannonPos = curCannon.GetComponent<Cannon>().GetMountPoint().transform;
		// Parenting to the mount point makes the projectile move with the aimed barrel until it is
		// fired.
		projectile.transform.parent = cannonPos;
		projectile.transform.localPosition = Vector3.zero;
		projectile.transform.localEulerAngles = Vector3.zero;	// Job of setting rotation is contained in the rigidbody component
		projectile.GetComponent<Projectile>().SetCurrentTarget(curTarget);
		
		ui.GetComponent<UICannon>().HideResults();
		
		// Re-lock slider
		powerSlider.GetComponent<PowerSlider>().ResetPowering();
		
		// Set cannon aiming location to target
		curCannon.transform.LookAt(curTarget.transform.position);
		
		// Set state to targetting
		state = State.targetting;
	}
	
	// Resets cannon and destroys old target, creating a new one
	public void SelectNextTarget () {
		// Hide old cannon-target pair
		HideTarget(curStage);
		
		// Advance to next stage
		curStage++;
		
		// Check for end game state
		if(curStage > cannons.Length-1){
			ShootingOver();
			return;
		}
		
		SetupTarget(curStage);
	}
	
	// Scores the shot by its distance to the bullseye
	public void ShowDistanceToTarget (){
		GameObject targetCenter = curTarget.transform.FindChild("Bullseye").gameObject;
		float distance = Vector3.Distance(projectile.transform.position, targetCenter.transform.position);
		int points = CalculateTargetPoints(distance);
		
		// Adds to the running total, so a missed stage adds nothing.
		totalScore += points;
		
		ui.GetComponent<UICannon>().DisplayDistance(distance, points);
		ui.GetComponent<UICannon>().UpdateScore(totalScore);
	}
	
	// Converts distance into points, and factors in miss
	public int CalculateTargetPoints (float dist){
		int points = 0;
		
		// Bands are strict upper bounds. For example, 0.5 scores 10, exactly 3.0 scores 8, 12
		// scores 5, and 40 or more scores 0.
		if(dist < 1)			points = 10;
		else if(dist < 3)		points = 9;
		else if(dist < 5)		points = 8;
		else if(dist < 8)		points = 7;
		else if(dist < 10)		points = 6;
		else if(dist < 15)		points = 5;
		else if(dist < 20)		points = 4;
		else if(dist < 25)		points = 3;
		else if(dist < 30)		points = 2;
		else if(dist < 40)		points = 1;
		
		return points;
	}
	
	// Shows the miss result
	public void ShowMissedTarget () {
		ui.GetComponent<UICannon>().DisplayMiss();
	}
	
	// Done every time within the last cannon
	private void ShootingOver () {
		
		string dateToday = DateTime.Now.ToString("MM/dd/yyyy");
		
		PlayerPrefs.SetString("Date Today", dateToday);
		
		int todayScore = PlayerPrefs.GetInt("Top Score Today", 0);
		int allTimeScore = PlayerPrefs.GetInt("Top Score All Time", 0);
		
		// A best is replaced only by a strictly higher total. Ties, and a total of 0 against the
		// default 0, are not written.
		if(totalScore > todayScore)		PlayerPrefs.SetInt("Top Score Today",		totalScore);
		if(totalScore > allTimeScore)	PlayerPrefs.SetInt("Top Score All Time",		totalScore);
		
		Application.LoadLevel("Title");
	}
}
