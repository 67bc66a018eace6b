/*
 * Checks what the scripts must ignore and what they must do once only, with the same load-and-type
 * steps as the job tests.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: what must not happen, and what happens once only.
public class RuleTests : SceneTest
{
	[Fact]
	public void ClickWithNothingSelectedDoesNothing()
	{
		Load(null);
		Run("press");
		Assert.Equal(1, sensor.playerPlace);
		Assert.Equal(0, sensor.playerAction);
		Assert.Equal(1, sensorScript.lovedOnePlace);
		Assert.True(Get("liveLoverCam").camera.enabled);
	}

	[Fact]
	public void TriggersDoNothingWhileLyingAndTheChairNothingInVariation3()
	{
		Load(null);
		// After the partner and then the player take the bed, touching both triggers must select
		// neither.
		Run("enter bed", "press", "press", "enter chair", "enter bed");
		Assert.Equal(2, sensor.playerPlace);
		Assert.False(sensor.chairSelect || sensor.bedSelect);
		Assert.False(Get("chairLight").light.enabled || Get("bedLight").light.enabled);

		Load("3");
		Run("enter chair");
		Assert.False(sensor.chairSelect);
		Assert.False(Get("chairLight").light.enabled);
	}

	[Fact]
	public void GateStaysShutBeforePlayerActionIs4()
	{
		Load(null);
		Run("enter abovePlayer");
		Assert.Equal(0, Get("imagination01").camera.depth);
		Assert.False(Get("gate").collider.isTrigger);
	}

	[Fact]
	public void ReleasingBelowPlayerAction4LaysThePartnerBackInBed()
	{
		Load("3");
		Run("enter bed", "press", "set playerAction 0", "release");
		Assert.False(sensorScript.holdingHand);
		Assert.Equal(2, sensorScript.lovedOnePlace);
		Assert.Equal("lying", Get("lover").animation.clip);
		Assert.Equal(-2, Get("imagination03").camera.depth);
		Assert.Equal(1, sensor.lovervariation);
		Assert.Null(Get("imagination03").parent);
	}

	[Fact]
	public void WrithingDayAndBlackScreenHappenOnce()
	{
		Load(null);
		Run("set meterLife 0.29");
		// The sound is started again by hand; it still plays after five frames, showing the
		// writhing change does not run a second time.
		Get("loverSound01").audio.Play();
		Run("wait 0.1");
		Assert.True(Get("loverSound01").audio.isPlaying);
		// After the day, the player is moved back; staying at 0 shows the day's move is not
		// repeated.
		Run("set meterLife -0.01", "wait 10.2", "move 0 0 0", "wait 1");
		Assert.Equal(0, Get("player").position.x);
		Assert.Single(GameObject.scene, o => o.name == "blackScreen(Clone)");
		Assert.Equal(3.284196f, Get("fence01").position.y);
		// The fence is moved by hand and stays there, showing the fences are placed once.
		Get("fence01").position = new Vector3(0, 0, 0);
		Run("wait 1");
		Assert.Equal(0, Get("fence01").position.y);
	}

	[Fact]
	public void Variation3StartHappensOnce()
	{
		Load("3");
		// Setting playerAction back to 0 after the start must stick, as the start does not run
		// again.
		Run("wait 0.02", "set playerAction 0", "wait 0.1");
		Assert.Equal(0, sensor.playerAction);
		Assert.False(sensor.variationIIIbeginning);
	}
}
