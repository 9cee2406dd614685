/*
 * Walks the title scene's menu pages with scripted input. It checks the item names under Menu
 * Anchor, cursor positions, the Oculus toggle and the score text read from PlayerPrefs. Fire picks
 * the item under the cursor and Direction Up or Down moves it, so each input sequence below
 * encodes a route through the pages. In these routes, a Direction Up right after a page opens
 * selects Back.
 */
using UnityEngine;
using Xunit;

public class TitleTests : SceneTest {
	[Fact]
	public void MenuWalksFromStartToTheStage() {
		Play("");
		Assert.Equal("Start,Options", Menu());
		Play("Fire");
		Assert.Equal("Back,Select Event,Select Campaign", Menu());
		Play("Fire");
		Assert.Equal("Back,Cannon,Hang Glider,High Dive", Menu());
		Play("Fire");
		Assert.Equal("Back,Network Traveler,Blackstrap Mountain,StarMine CraftWar", Menu());
		Play("Fire");
		Assert.Equal("Back,Easy,Medium,Hard", Menu());
		Play("Fire");
		// Picking a difficulty replaces the title scene with the stage that holds the Game Mode
		// Controller.
		Assert.Null(GameObject.Find("Title"));
		Assert.NotNull(GameObject.Find("Game Mode Controller"));
	}

	[Fact]
	public void CursorWrapsAroundThePage() {
		Play("");
		Transform cursor = Find("Title/Menu Cursor").transform;
		Play("Direction Up");
		// The title page has two items. Up from the first wraps to the last at y = -3, and down
		// from there wraps to y = 2.
		Assert.Equal(-3f, cursor.position.y);
		Play("Direction Down");
		Assert.Equal(2f, cursor.position.y);
		Play("Direction Down", "Direction Down");
		// Two downs on a two-item page bring the cursor back to where it started.
		Assert.Equal(2f, cursor.position.y);
		Play("Direction Up", "Fire");
		Assert.Equal("Back,Toggle Oculus,Reset Scores", Menu());
	}

	[Fact]
	public void BackLeavesEveryPage() {
		Play("");
		string title = Menu();
		Play("Fire");
		string mode = Menu();
		Play("Fire");
		string events = Menu();
		Play("Fire");
		string stage = Menu();
		// Each Direction Up followed by Fire picks Back and returns one page.
		Play("Fire", "Direction Up", "Fire");
		Assert.Equal(stage, Menu());
		Play("Direction Up", "Fire");
		Assert.Equal(events, Menu());
		Play("Direction Up", "Fire");
		Assert.Equal(mode, Menu());
		Play("Direction Down", "Fire", "Direction Up", "Fire");
		Assert.Equal(mode, Menu());
		Play("Direction Up", "Fire");
		Assert.Equal(title, Menu());
		Play("Direction Down", "Fire", "Direction Down", "Fire");
		// Options, then Reset Scores, opens the No,Yes confirmation; Fire on No returns to
		// options.
		Assert.Equal("No,Yes", Menu());
		Play("Fire");
		Assert.Equal("Back,Toggle Oculus,Reset Scores", Menu());
		Play("Direction Up", "Fire");
		Assert.Equal(title, Menu());
	}

	[Fact]
	public void CampaignLoadsTheStageWithTheInspectorEvent() {
		// Direction Down moves to Select Campaign on the mode page.
		Play("", "Fire", "Direction Down", "Fire");
		Assert.Equal("Back,Begin Campaign", Menu());
		Play("Fire", "", "");
		Assert.True(Find("Game Mode Controller/Cannon Event").activeSelf);
	}

	[Fact]
	public void ChosenEventIsTheOnlyModeShown() {
		PlayEvent(1);
		Assert.False(Find("Game Mode Controller/Cannon Event").activeSelf);
		Assert.True(Find("Game Mode Controller/Hang Glider Event").activeSelf);
		Assert.False(Find("Game Mode Controller/High Dive Event").activeSelf);
	}

	[Fact]
	public void OculusViewTogglesAndStartsTheNextScene() {
		Play("", "Direction Down", "Fire", "Fire");
		OculusController oculus = Get<OculusController>("Camera Rig");
		Assert.False(oculus.mainCameraObject.activeSelf);
		Assert.True(oculus.oculusObject.activeSelf && oculus.oculusSkybox.activeSelf);
		Play("key o");
		Assert.True(oculus.mainCameraObject.activeSelf);
		Assert.False(oculus.oculusObject.activeSelf || oculus.oculusSkybox.activeSelf);
		// The route leaves options, picks Start, Select Campaign and Begin Campaign, and waits two
		// frames. The new rig still shows the Oculus view, so the setting carries across the scene
		// load.
		Play("key o", "Direction Up", "Fire", "Fire", "Direction Down", "Fire", "Fire", "", "");
		oculus = Get<OculusController>("Camera Rig");
		Assert.True(oculus.oculusObject.activeSelf);
		Assert.False(oculus.mainCameraObject.activeSelf);
		Play("key o");
		Assert.True(oculus.mainCameraObject.activeSelf);
		// The toggle also changes the value the global settings object reports.
		Assert.False(Get<GlobalSettingsController>("_Global Settings").GetOculusEnabled());
	}

	[Fact]
	public void ResetScoresYesWipesThePrefsAndReloadsTheTitle() {
		PlayerPrefs.SetInt("Top Score All Time", 40);
		Play("");
		Assert.Equal("Top Score All Time: 40", Text("Title/Top Score All Time"));
		// The route is Options, Reset Scores, Yes, then one frame for the reload.
		Play("Direction Down", "Fire", "Direction Down", "Fire", "Direction Down", "Fire", "");
		Assert.Equal("Top Score All Time: 0", Text("Title/Top Score All Time"));
		Assert.Equal("Start,Options", Menu());
	}

	[Fact]
	public void ZKeyWipesThePrefs() {
		PlayerPrefs.SetInt("Top Score All Time", 40);
		Play("", "key z", "");
		Assert.Equal("Top Score All Time: 0", Text("Title/Top Score All Time"));
	}

	[Fact]
	public void FinishedCannonEventTotalShowsOnTheTitle() {
		PlayerPrefs.SetInt("Top Score All Time", 100);
		PlayEvent(0);
		// Five rounds of 9 points give 45; the all time score stays at 100 because 45 is lower.
		for(int i = 0; i < 5; i++) Play("Fire", "wait 0.5", "Fire", "wait 1.5", "Fire");
		Play("");
		Assert.Equal("Top Score Today: 45", Text("Title/Top Score Today"));
		Assert.Equal("Top Score All Time: 100", Text("Title/Top Score All Time"));
	}

	[Fact]
	public void BestFromAnotherDayIsNotTodays() {
		// A stored date other than today makes the title reset today's best to 0 and write it
		// back, so GetInt finds a value and does not return its -1 default.
		PlayerPrefs.SetString("Date Today", "01/01/2000");
		PlayerPrefs.SetInt("Top Score Today", 30);
		PlayerPrefs.SetInt("Top Score All Time", 40);
		Play("");
		Assert.Equal("Top Score Today: 0", Text("Title/Top Score Today"));
		Assert.Equal("Top Score All Time: 40", Text("Title/Top Score All Time"));
		Assert.Equal(0, PlayerPrefs.GetInt("Top Score Today", -1));
	}
}
