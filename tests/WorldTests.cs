/*
 * Runs in the high dive stage, which the constructor enters, and checks the camera rig's view
 * control styles, the skybox position and the timed train and door movement. Timings come from the
 * waits passed to Play, so most physical checks use ranges.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest {
	public WorldTests() {
		PlayEvent(2);
	}

	[Fact]
	public void BounceBackLooksTowardTheInputAndReturnsOnRelease() {
		Transform rig = GameObject.Find("Camera Rig").transform;
		Play("ViewHorizontal=1");
		// The default style bounces back: holding a view axis turns the rig to face along it, and
		// an empty frame restores forward.
		Assert.True(rig.forward.x > 0.99f);
		Play("ViewVertical=1");
		Assert.True(rig.forward.y > 0.99f);
		Play("");
		Assert.Equal(Vector3.forward, rig.forward);
	}

	[Fact]
	public void MouseAndContinuousStylesTurnTheRig() {
		ViewTrackingController view = GameObject.Find("Camera Rig").GetComponent<ViewTrackingController>();
		Transform rig = view.transform;
		view.viewControlStyle = ViewTrackingController.viewControlEnum.Mouse;
		Play("Mouse X=2");
		// In Mouse style, Mouse X=2 gives 10 degrees of yaw and Mouse Y=20 sets the pitch to 300,
		// that is -60.
		Assert.Equal(10, rig.localEulerAngles.y, 3);
		Play("Mouse Y=20");
		Assert.Equal(300, rig.localEulerAngles.x, 3);
		view.viewControlStyle = ViewTrackingController.viewControlEnum.ContinuousTracking;
		Quaternion before = rig.localRotation;
		Play("ViewHorizontal=1, Mouse X=2");
		// Continuous tracking ignores both the view axis and the mouse here.
		Assert.Equal(before, rig.localRotation);
		view.viewControlStyle = ViewTrackingController.viewControlEnum.ContinVertBounceHoriz;
		Play("ViewVertical=-1");
		// The mixed style moves pitch from 300 to 303 and keeps it, while yaw resets to 0 and then
		// swings toward the held horizontal axis.
		Assert.Equal(303, rig.localEulerAngles.x, 3);
		Assert.Equal(0, rig.localEulerAngles.y, 3);
		Play("ViewHorizontal=1");
		Assert.Equal(303, rig.localEulerAngles.x, 3);
		Assert.Equal(84.3, rig.localEulerAngles.y, 1);
	}

	[Fact]
	public void SkyboxFollowsTheRig() {
		Transform rig = GameObject.Find("Camera Rig").transform;
		Assert.Equal(new Vector3(0, 30, 0), rig.position);
		Assert.Equal(rig.position, rig.GetComponent<OculusController>().oculusSkybox.transform.position);
	}

	[Fact]
	public void TrainRunsStopsWaitsAndTurnsBack() {
		Rigidbody train = GameObject.Find("Train").GetComponent<Rigidbody>();
		Play("wait 5");
		// At 5 seconds the train moves at about -12.6 on z. By 11 seconds it has stopped and is
		// kinematic, it holds there for 8 seconds, and then it heads back toward positive z.
		Assert.InRange(train.velocity.z, -12.7f, -12.5f);
		Play("wait 6");
		Assert.True(train.isKinematic);
		float stop = train.transform.position.z;
		Assert.InRange(stop, -70f, -58f);
		Play("wait 8");
		Assert.Equal(stop, train.transform.position.z);
		Play("wait 3");
		Assert.True(train.velocity.z > 0);
	}

	[Fact]
	public void DoorsOpenWhileThePlayerIsInsideAndCloseAfter() {
		DoorController doors = GameObject.Find("Doors").GetComponent<DoorController>();
		Transform left = doors.doorLeft.transform, right = doors.doorRight.transform;
		Play("wait 3");
		// The doors are closed at 1 after 3 seconds and open to about ±2.3 by 4.8 seconds. Three
		// seconds later they are nearly closed again.
		Assert.Equal(1f, left.localPosition.x);
		Play("wait 1.8");
		Assert.InRange(left.localPosition.x, 2.25f, 2.35f);
		Assert.InRange(right.localPosition.x, -2.35f, -2.25f);
		Play("wait 3");
		Assert.InRange(left.localPosition.x, 1f, 1.08f);
		Assert.InRange(right.localPosition.x, -1.08f, -1f);
	}
}
