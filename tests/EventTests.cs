/*
 * Drives the three stage events with scripted input lines and checks the resulting transforms, UI
 * text and static state. Each test starts from the title scene that SceneTest loads. It enters an
 * event with PlayEvent, where 0 is the cannon, 1 the hang glider and 2 the high dive, and then
 * alternates Play calls with assertions. Waits inside Play advance the game, so the asserted
 * distances, angles and ratios depend on those timings. Static state such as
 * GameControllerCannon.state is asserted directly, and SceneTest.Reset restores it before every
 * test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : SceneTest {
	const string CannonEvent = "Game Mode Controller/Cannon Event";
	const string GliderEvent = "Game Mode Controller/Hang Glider Event";

	[Fact]
	public void HalfPowerShotHitsTheTargetAndFireMovesOn() {
		PlayEvent(0);
		GameControllerCannon game = Get<GameControllerCannon>(CannonEvent);
		Assert.Same(game.viewControllerMountPoint.transform, GameObject.Find("Camera Rig").transform.parent);
		// The first Fire starts the power meter, and the second, half a second later, shoots at
		// about half power; the 1.5 second wait lets the projectile land.
		Play("Fire", "wait 0.5", "Fire", "wait 1.5");
		// A 2.8 m distance scores 9, which falls between the 1 m and 3 m bands checked in
		// PointsFallByDistanceBand.
		Assert.Equal("Distance: 2.8m\nPoints this round: 9", Text(CannonEvent + "/UI/Distance"));
		Assert.Equal("Total Score: 9 points", Text(CannonEvent + "/UI/Score"));
		// The landed projectile is reparented under the target it hit.
		Assert.Same(game.targets[0].transform, game.projectile.transform.parent);
		// A third Fire after landing switches to the next cannon and target pair. It clears the
		// distance line but keeps the total.
		Play("Fire");
		Assert.False(game.cannons[0].activeSelf || game.targets[0].activeSelf);
		Assert.True(game.cannons[1].activeSelf && game.targets[1].activeSelf);
		Assert.Equal("", Text(CannonEvent + "/UI/Distance"));
		Assert.Equal("Total Score: 9 points", Text(CannonEvent + "/UI/Score"));
		Assert.Equal(GameControllerCannon.State.targetting, GameControllerCannon.state);
	}

	[Fact]
	public void ShotThatLeavesTheBoundsIsAMiss() {
		PlayEvent(0);
		// Raising the barrel with Mouse Y=30 and firing near full power sends the shot out of
		// bounds within 8 seconds.
		Play("Mouse Y=30", "Fire", "wait 0.96", "Fire", "wait 8");
		Assert.Equal("You missed the target", Text(CannonEvent + "/UI/Missed"));
		Assert.EndsWith("Points this round: 0", Text(CannonEvent + "/UI/Distance"));
		Assert.Equal(GameControllerCannon.State.collided, GameControllerCannon.state);
	}

	[Fact]
	public void PointsFallByDistanceBand() {
		PlayEvent(0);
		GameControllerCannon game = Get<GameControllerCannon>(CannonEvent);
		float[] distances = {0.5f, 1, 3, 5, 8, 10, 15, 20, 25, 30, 40};
		// Each distance maps to one point value, for example 0.5 m scores 10, 3 m scores 8 and 40
		// m scores 0.
		Assert.Equal(new[] {10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0}, distances.Select(game.CalculateTargetPoints));
	}

	[Fact]
	public void AimIsSlowWhileHeldAndLockedByFire() {
		PlayEvent(0);
		Transform barrel = Get<GameControllerCannon>(CannonEvent).cannons[0].GetComponent<Cannon>().barrel.transform;
		Play("Mouse Y=5");
		Assert.Equal(354, barrel.eulerAngles.x, 1);
		Play("Aim, Mouse Y=5");
		// With Aim held, Mouse Y=5 turns the barrel 0.6 degrees, from 354 to 353.4. Without it the
		// same input turns 6 degrees, to 347.4.
		Assert.Equal(353.4, barrel.eulerAngles.x, 1);
		Play("release Aim, Mouse Y=5");
		Assert.Equal(347.4, barrel.eulerAngles.x, 1);
		Play("Fire", "Mouse Y=5");
		// After Fire the barrel stays at 347.4 while the power meter runs.
		Assert.Equal(347.4, barrel.eulerAngles.x, 1);
	}

	[Fact]
	public void CannonStartsAimedAtItsTargetAndTurnsWithMouseAndSticks() {
		// Five Fires walk the menus straight into the cannon event without PlayEvent.
		Play("", "Fire", "Fire", "Fire", "Fire", "Fire");
		GameControllerCannon game = Get<GameControllerCannon>(CannonEvent);
		game.targets[0].transform.position = new Vector3(50, 0, 50);
		// Two empty frames let the cannon re-aim at the moved target; a target at (50, 0, 50)
		// gives a 45 degree yaw.
		Play("", "");
		Transform cannon = game.cannons[0].transform;
		Assert.Equal(45, cannon.eulerAngles.y, 1);
		Play("Mouse X=1");
		// Mouse X=1 adds 3 degrees of yaw, and ViewHorizontal=1 adds 2 more; the barrel follows
		// the same heading.
		Assert.Equal(48, cannon.eulerAngles.y, 1);
		Play("ViewHorizontal=1");
		Assert.Equal(50, cannon.eulerAngles.y, 1);
		Assert.Equal(50, cannon.GetComponent<Cannon>().barrel.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void PowerRisesFallsAndResetsAfterAFullCycle() {
		PlayEvent(0);
		GameControllerCannon game = Get<GameControllerCannon>(CannonEvent);
		PowerSlider slider = game.powerSlider.GetComponent<PowerSlider>();
		// Power reaches 0.5 after about 0.48 seconds, 1 half a second later, and 0.5 again after
		// another half second. Once the cycle ends, the slider hides and the cannon goes back to
		// targetting without firing.
		Play("Fire", "wait 0.48");
		Assert.Equal(0.5, slider.GetPowerPercentage(), 2);
		Assert.True(slider.renderer.enabled);
		Play("wait 0.5");
		Assert.Equal(1, slider.GetPowerPercentage(), 2);
		Play("wait 0.5");
		Assert.Equal(0.5, slider.GetPowerPercentage(), 2);
		Play("wait 0.52");
		Assert.False(slider.renderer.enabled);
		Assert.Equal(GameControllerCannon.State.targetting, GameControllerCannon.state);
		Assert.True(game.cannons[0].GetComponent<Cannon>().isTargetting);
	}

	[Fact]
	public void RKeyReturnsToTheTitleFromEachEvent() {
		// Each pass can call PlayEvent again because the previous r press returned to the title.
		for(int downs = 0; downs < 3; downs++) {
			PlayEvent(downs);
			Play("key r", "");
			Assert.NotNull(GameObject.Find("Title"));
		}
	}

	[Fact]
	public void GliderCollectsEachCourseAndReturnsToTheTitle() {
		PlayEvent(1);
		GameControllerHangGlider game = Get<GameControllerHangGlider>(GliderEvent);
		// The first course has two rings. Once it is cleared, the glider moves to the second
		// course's mount point and the counter restarts at 0/1.
		Assert.Equal("Rings: 0/2", Text(GliderEvent + "/UI/Score"));
		Play("Fire", "wait 1.5");
		Assert.Equal("Rings: 1/2", Text(GliderEvent + "/UI/Score"));
		Play("wait 2");
		Assert.False(game.courses[0].activeSelf);
		Assert.True(game.courses[1].activeSelf);
		Assert.Equal(game.courses[1].GetComponent<HangGliderCourse>().mountPoint.transform.position, game.hangGlider.transform.position);
		Assert.Equal("Rings: 0/1", Text(GliderEvent + "/UI/Score"));
		// Finishing the last course loads the title within three seconds.
		Play("Fire", "Mouse Y=40", "wait 3");
		Assert.NotNull(GameObject.Find("Title"));
	}

	[Fact]
	public void CrashStopsTheGliderAndFireMovesOn() {
		PlayEvent(1);
		Transform glider = Get<GameControllerHangGlider>(GliderEvent).hangGlider.transform;
		// Waiting 2.5 seconds before the second Fire leads to a crash within four seconds, and the
		// glider's position then stays fixed.
		Play("Fire", "wait 2.5", "Fire", "wait 4");
		Assert.Equal(GameControllerHangGlider.State.collided, GameControllerHangGlider.state);
		Vector3 stopped = glider.position;
		Play("wait 1");
		Assert.Equal(stopped, glider.position);
		Play("Fire", "");
		Assert.NotNull(GameObject.Find("Title"));
	}

	[Fact]
	public void GliderLeavingTheBoundsShowsOutOfBounds() {
		PlayEvent(1);
		// Mouse X=40 steers the glider out of the course bounds.
		Play("Fire", "wait 2.5", "Fire", "Mouse X=40", "wait 10");
		Assert.Equal("Out of Bounds", Text(GliderEvent + "/UI/Out of Bounds"));
		Assert.Equal(GameControllerHangGlider.State.collided, GameControllerHangGlider.state);
	}

	[Fact]
	public void HighDiveMountsTheRigAndItsUIShowsOutOfBounds() {
		PlayEvent(2);
		GameControllerHighDive game = Get<GameControllerHighDive>("Game Mode Controller/High Dive Event");
		Assert.Same(game.viewControllerMountPoint.transform, GameObject.Find("Camera Rig").transform.parent);
		Assert.True(game.ui.activeSelf);
		UIHighDive ui = game.ui.GetComponent<UIHighDive>();
		// The UI methods are called directly, not through input. Each one writes or clears both
		// the text and its background copy.
		ui.DisplayOutOfBounds();
		Assert.Equal("Out of Bounds", ui.outOfBounds.text);
		Assert.Equal("Out of Bounds", ui.outOfBoundsBackground.text);
		ui.ClearUI();
		Assert.Equal("", ui.outOfBounds.text + ui.outOfBoundsBackground.text);
	}
}
