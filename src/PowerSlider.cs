/*
 * Animates a power marker between the min and max power points. The LockCannon message starts a
 * sweep up to max over poweringDuration seconds and back down over the same time. FireCannon, or
 * the end of the sweep, stops it. GetPowerPercentage returns the last swept value, and each stop
 * sets the cannon controller's static state to targetting.
 */
using UnityEngine;

public class PowerSlider : MonoBehaviour
{
	public GameObject maxPower;
	public GameObject minPower;
	bool isSliding = false;
	bool sliderIncreasing = false;
	private Transform _myTransform; 
	float poweringDuration = 1;
	float poweringCounter;
	float powerPercentage;

    void Awake() {
        _myTransform = transform;
    }
	// Use this for initialization
	void Start ()
	{
		ResetPowering ();	
	}
    void OnEnable() {
        Messenger.AddListener ("LockCannon", BeginPowering);
		Messenger.AddListener ("FireCannon", EndPowering);
    }
    void OnDisable() {
        Messenger.RemoveListener ("LockCannon", BeginPowering);
        Messenger.RemoveListener ("FireCannon", EndPowering);
    }
	
	// Update is called once per frame
	void Update ()
	{
		if (isSliding) {
			poweringCounter += Time.deltaTime;
			if(poweringCounter > poweringDuration)
			{
				sliderIncreasing = false;
				_myTransform.position = maxPower.transform.position;				
			}
			
			// After two durations the marker has come back down, so the slider hides and resets.
			if(poweringCounter > poweringDuration * 2)
			{
				ResetPowering();
				return;
			}
			
			if(sliderIncreasing)
			{
				powerPercentage = poweringCounter / poweringDuration;
			}
			else
			{				
				// With poweringDuration 1, a counter of 0.5 gives 0.5 on the way up, and a counter
				// of 1.25 gives 1 − 0.25 = 0.75 on the way down.
				powerPercentage = 1 - ((poweringCounter - poweringDuration) / poweringDuration);
			}
			
			_myTransform.position = Vector3.Lerp(minPower.transform.position, maxPower.transform.position, powerPercentage);		
		}
	}
	
	public void ResetPowering() {
		if(minPower != null) 
		{
			if(_myTransform == null)
			{
				Debug.LogError("No power slider found");
				return;
			}
			_myTransform.position = minPower.transform.position;
		}
		EndPowering();
		renderer.enabled = false;
		Messenger.Broadcast("ResetSlider");
	}
	void BeginPowering() {
		
		_myTransform.position = minPower.transform.position;		
		poweringCounter = 0;
		renderer.enabled = true;
		sliderIncreasing = true;
		isSliding = true;
	}
    void EndPowering() {
		isSliding = false;
        GameControllerCannon.state = GameControllerCannon.State.targetting;
    }	
	public float GetPowerPercentage()
	{
		return powerPercentage;
	}
}
