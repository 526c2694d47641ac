// The level jobs, run through the objects that the example builds, as its typed commands run them.
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a freshly wired scene.
	/// </summary>
	readonly Scene scene = new Scene();

	[Fact]
	public void PickingUpThePassengerOpensTheDropOff() {
		scene.Command("passenger");
		Assert.False(scene.pickPoint.activeSelf);
		Assert.True(scene.pickCam.activeSelf);
		Assert.True(scene.dropPoint.activeSelf);
		// The waiting passenger is expected to go off between 3.9 s and 4.1 s, and the pick camera
		// by 5.1 s.
		scene.Command("wait 3.9");
		Assert.True(scene.waiting[0].activeSelf);
		scene.Command("wait 0.2");
		Assert.False(scene.waiting[0].activeSelf);
		Assert.True(scene.pickCam.activeSelf);
		scene.Command("wait 1");
		Assert.False(scene.pickCam.activeSelf);
	}

	[Fact]
	public void DroppingOffThePassengerClearsTheLevel() {
		// The pick-up turns the drop point on. Without it, Command would skip the drop trigger.
		scene.Command("passenger");
		scene.Command("passenger_drop");
		Assert.False(scene.dropPoint.activeSelf);
		Assert.True(scene.dropCam.activeSelf);
		Assert.True(scene.dropped[0].activeSelf);
		Assert.True(scene.clearedPanel.activeSelf);
		// The drop camera is expected to go off between 4.8 s and 5.1 s after the drop.
		scene.Command("wait 4.8");
		Assert.True(scene.dropCam.activeSelf);
		scene.Command("wait 0.3");
		Assert.False(scene.dropCam.activeSelf);
	}

	[Fact]
	public void AnotherTagDoesNothing() {
		// A new GameObject keeps the tag "Untagged". The trigger is sent directly, followed by the
		// frame that Command would run.
		GameObject wall = new GameObject("wall");
		scene.car.SendMessage("OnTriggerEnter", wall.AddComponent<Collider>());
		StandInEngine.Run(0);
		Assert.True(scene.pickPoint.activeSelf);
		Assert.False(scene.pickCam.activeSelf);
		Assert.False(scene.dropPoint.activeSelf);
		Assert.False(scene.dropCam.activeSelf);
		Assert.False(scene.clearedPanel.activeSelf);
	}
}
