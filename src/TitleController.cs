/*
 * Runs the title menu. Start shows the saved best scores and the title page, and ShowMenuPage
 * rebuilds the page's text items under the anchor and places the cursor. Update moves the cursor
 * with wraparound, and SelectMenuOption acts on the highlighted item by page and index. The chosen
 * event is stored in GlobalSettingsController for the game scene to read, and picking a difficulty
 * or beginning a campaign loads the game scene. Both the reset page and the z key delete every
 * saved pref and reload this scene.
 */
using UnityEngine;

public class TitleController : MonoBehaviour {
	private enum menuPage {title, selectMode, selectEvent, selectStage, selectDifficulty, selectCampaign, options, resetScores};
	/// <summary>
	/// ShowMenuPage sets curPage, pageMenuItemCount and selectedMenuOption together.
	/// selectedMenuOption stays within 0 to pageMenuItemCount − 1.
	/// </summary>
	private menuPage curPage;
	private int pageMenuItemCount;
	private int selectedMenuOption;

	/// <summary>
	/// gameEvent reaches GlobalSettingsController.gameEventType as an integer, and
	/// GameModeController later casts that value to its own gameModeTypes. That enum lists cannon,
	/// hangGlider and highDive in this same order, so the two must stay aligned.
	/// </summary>
	private enum gameEvent {cannon, hangGlider, highDive};
	private enum gameStage {networkTraveler, blackstrap, starMine};
	private enum gameDifficulty {easy, medium, hard};
	
	private gameEvent selectedEvent;
	private gameStage selectedStage;
	private gameDifficulty selectedDifficulty;

    public GameObject uiObject;

    public GameObject menuCursor;
    public TextMesh menuItemPrefab;
    public GameObject menuItemAnchor;
    public float menuItemOffset = 5.0f;

    public GameObject oculusController;


    // Scores
    private string dateToday;
    private const string SCORE_TODAY_STRING = "Top Score Today: ";
    private const string SCORE_ALL_TIME_STRING = "Top Score All Time: ";

    private const int DEFAULT_TODAY_TOP_SCORE = 0;
    private const int DEFAULT_ALL_TIME_TOP_SCORE = 0;

    public TextMesh topScoreTodayText;
    public TextMesh topScoreAllTimeText;

    private int topScoreToday;
    private int topScoreAllTime;

	// Use this for initialization
	void Start () {
        Screen.lockCursor = true;
        Screen.showCursor = false;

        // Shows the bests that GameControllerCannon saved. A today's best saved on another day is
        // not today's, so it goes back to the default.
        dateToday = System.DateTime.Now.ToString("MM/dd/yyyy");
        topScoreToday = PlayerPrefs.GetInt("Top Score Today", DEFAULT_TODAY_TOP_SCORE);
        topScoreAllTime = PlayerPrefs.GetInt("Top Score All Time", DEFAULT_ALL_TIME_TOP_SCORE);
        // A missing saved date defaults to today, so a first run keeps the stored today's best
        // instead of resetting it.
        if(PlayerPrefs.GetString("Date Today", dateToday) != dateToday) {
            topScoreToday = DEFAULT_TODAY_TOP_SCORE;
            PlayerPrefs.SetInt("Top Score Today", topScoreToday);
        }
        topScoreTodayText.text = SCORE_TODAY_STRING + topScoreToday;
        topScoreAllTimeText.text = SCORE_ALL_TIME_STRING + topScoreAllTime;

        ShowMenuPage(menuPage.title);
	}
	
	// Update is called once per frame
	void Update () {	
        // Each handled input returns at once, so at most one of up, down or Fire acts per frame,
        // and z is checked only when none of them fired.
        if(Input.GetButtonDown("Direction Up")) {
            ChangeMenuOption(-1);
            return;
        }
        if(Input.GetButtonDown("Direction Down")) {
            ChangeMenuOption(1);
            return;
        }

        if(Input.GetButtonDown("Fire")) {           
            SelectMenuOption();

            return;
        }

        if(Input.GetKeyDown("z")) {
            // Same effect as choosing Yes on the reset page, without the confirmation.
            PlayerPrefs.DeleteAll();
            Application.LoadLevel("Title");
        }

	}
    void SetMenuOption(int i) {
        // Only the cursor's y changes. Item i is menuItemOffset × i below the anchor, so with the
        // default 5 the third item (i = 2) is 10 units down.
        menuCursor.transform.position = new Vector3(
            menuCursor.transform.position.x,
            menuItemAnchor.transform.position.y - (menuItemOffset * i),
            menuCursor.transform.position.z
        );
    }
    void ChangeMenuOption(int i) {
        selectedMenuOption += i;

        // Wraps both ways: on a four-item page, up from 0 gives −1 and lands on 3, and down from 3
        // gives 4 and lands on 0.
        if(selectedMenuOption < 0) {
            selectedMenuOption = pageMenuItemCount - 1;
        }
        if(selectedMenuOption > pageMenuItemCount - 1) {
            selectedMenuOption = 0;
        }

        Debug.Log("New menu selection is " + selectedMenuOption);
        SetMenuOption(selectedMenuOption);
    
    }
    void SelectMenuOption () {
        Debug.Log("Actioning menu item " + selectedMenuOption + " from the page " + curPage);
        
        // Option numbers follow creation order in ShowMenuPage, so adding or reordering items
        // there means changing the matching cases here. On every page but title and resetScores, 0
        // is Back.
        switch(curPage) {
        	case menuPage.title:
				switch(selectedMenuOption) {
					case 0:
						ShowMenuPage(menuPage.selectMode);
						break;
					case 1:
						ShowMenuPage(menuPage.options);
						break;
				}
			break;
			
			case menuPage.selectMode:
				switch(selectedMenuOption) {
					case 0:
			            ShowMenuPage(menuPage.title);
					break;
					case 1:
						ShowMenuPage(menuPage.selectEvent);
						break;
					case 2:
						ShowMenuPage(menuPage.selectCampaign);
						break;
				}
			break;
			
			case menuPage.selectEvent:
		        switch(selectedMenuOption) {
		            case 0:
		                ShowMenuPage(menuPage.selectMode);
		                break;
		            case 1:
		                selectedEvent = gameEvent.cannon;
						ShowMenuPage(menuPage.selectStage);
		                break;
		            case 2:
		                selectedEvent = gameEvent.hangGlider;
						ShowMenuPage(menuPage.selectStage);
		                break;
		            case 3:
		                selectedEvent = gameEvent.highDive;
						ShowMenuPage(menuPage.selectStage);
		                break;
		        }
		        // This runs after every choice on the event page, Back included. For Back it
		        // stores whatever selectedEvent already held, which is cannon by default.
		        GlobalSettingsController.selectedEventType = (GlobalSettingsController.gameEventType)selectedEvent;
			break;
		
			case menuPage.selectStage:
                switch(selectedMenuOption) {
                    case 0:
	                    ShowMenuPage(menuPage.selectEvent);
					break;
					case 1:
						selectedStage = gameStage.networkTraveler;
			            ShowMenuPage(menuPage.selectDifficulty);
	                    break;
	                case 2:
	                	selectedStage = gameStage.blackstrap;
			            ShowMenuPage(menuPage.selectDifficulty);
	                    break;
	                case 3:
	                	selectedStage = gameStage.starMine;
			            ShowMenuPage(menuPage.selectDifficulty);
	                    break;
                }
			break;

			case menuPage.selectDifficulty:
				switch(selectedMenuOption) {
					case 0:
			            ShowMenuPage(menuPage.selectStage);                        
					break;
					case 1:
						selectedDifficulty = gameDifficulty.easy;
						LaunchGameMode();
	                    break;
	                case 2:
						selectedDifficulty = gameDifficulty.medium;
						LaunchGameMode();
	                    break;
	                case 3:
						selectedDifficulty = gameDifficulty.hard;
						LaunchGameMode();
	                    break;
				}
			break;
			
			case menuPage.selectCampaign:
				switch(selectedMenuOption) {
					case 0:
						ShowMenuPage(menuPage.selectMode);
					break;
					case 1:
						LaunchGameMode();
					break;
				}
			break;
			
			case menuPage.options:
				switch(selectedMenuOption) {
					case 0:
						ShowMenuPage(menuPage.title);
					break;
					case 1:
						// Calls toggleOculus on that component and stays on the options page.
						oculusController.GetComponent<OculusController>().toggleOculus();
					break;
					case 2: 
	                    ShowMenuPage(menuPage.resetScores);
					break;
				}
			break;
			case menuPage.resetScores:
				switch(selectedMenuOption) {
					case 0:
	                    ShowMenuPage(menuPage.options);
					break;
					case 1:
		                // Clears every PlayerPrefs key, not only the scores, then reloads the
		                // title so Start reads the defaults.
		                PlayerPrefs.DeleteAll();
		                Application.LoadLevel("Title");
					break;	
				}
			break;
        }
    }
	void ShowMenuPage(menuPage p) {
        ClearMenuOptions();

        // Every page but title and resetScores starts with Back at 0 and highlights option 1, so
        // pressing Fire right away moves forward. The reset page highlights No, so a stray press
        // cancels.
        switch(p) {
         	case menuPage.title:
				Debug.Log("Show title");
	            CreateMenuOption("Start");
	            CreateMenuOption("Options");
                selectedMenuOption = 0;
			break;

			case menuPage.selectMode:
                CreateMenuOption("Back");
                CreateMenuOption("Select Event");
                CreateMenuOption("Select Campaign");
                selectedMenuOption = 1;
			break;
			
			case menuPage.selectEvent:
				Debug.Log("Show select event");
	            CreateMenuOption("Back");
	            CreateMenuOption("Cannon");
	            CreateMenuOption("Hang Glider");
	            CreateMenuOption("High Dive");
                selectedMenuOption = 1;
			break;
			
			case menuPage.selectStage:
				Debug.Log("Show select stage");
                CreateMenuOption("Back");                
                CreateMenuOption("Network Traveler");
                CreateMenuOption("Blackstrap Mountain");
                CreateMenuOption("StarMine CraftWar");
                selectedMenuOption = 1;
			break;
			
			case menuPage.selectDifficulty:
				Debug.Log("Show select difficulty");
				CreateMenuOption("Back");
				CreateMenuOption("Easy");
				CreateMenuOption("Medium");
				CreateMenuOption("Hard");
				selectedMenuOption = 1;
			break;
			
			case menuPage.selectCampaign:
				Debug.Log("Show select campaign");
				CreateMenuOption("Back");
				CreateMenuOption("Begin Campaign");
				selectedMenuOption = 1;
			break;

			case menuPage.options:
				Debug.Log("Show options");
				CreateMenuOption("Back");
				CreateMenuOption("Toggle Oculus");
				CreateMenuOption("Reset Scores");
                selectedMenuOption = 1;
			break;
            case menuPage.resetScores:
				Debug.Log("Show options");
				CreateMenuOption("No");
				CreateMenuOption("Yes");
                selectedMenuOption = 0;
            break;
        }
        curPage = p;
        SetMenuOption(selectedMenuOption);
	}
    void ClearMenuOptions() {
        Debug.Log("Remove previous menu items");
        // Destroy takes effect at the end of the frame, so removing children while looping over
        // them doesn't disturb the loop. The old items are still present, though gone by the next
        // frame, when the new ones are created.
        foreach(Transform t in menuItemAnchor.transform) {
            Destroy(t.gameObject);
        }
        // Resetting the count makes the first new item index 0, both for its position and for its
        // option number.
        pageMenuItemCount = 0;
    }


    void CreateMenuOption (string label) {
		
		Debug.Log ("Create menu option " + pageMenuItemCount + " named " + label);
        TextMesh newMenuItem = Instantiate(menuItemPrefab,
            menuItemAnchor.transform.position,
            menuItemAnchor.transform.rotation) as TextMesh;
        newMenuItem.name = label;
        newMenuItem.text = label;

        newMenuItem.transform.parent = menuItemAnchor.transform;
        // Translate moves in the item's own space, which copies the anchor's rotation, so item n
        // sits n × menuItemOffset along the anchor's down direction.
        newMenuItem.transform.Translate(Vector3.down * (menuItemOffset * pageMenuItemCount));

        pageMenuItemCount++;
    }

	void LaunchGameMode () {
        Application.LoadLevel ("Network Traveler");
    }
}
