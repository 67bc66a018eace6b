/*
 * Checks each behaviour of the game's scripts by loading a scene through SceneTest, typing command
 * lines, and reading objects by name and the sensor's fields. Wait times become frames of 0.02
 * seconds, so timing is counted in frames: wait 1 runs 50 Updates. Static fields the scripts keep
 * across loads, such as holdingHand, are set before Load when a test needs a known start. Floats
 * built over several frames are compared to a number of decimal places, and some values only to a
 * range.
 */
using UnityEngine;
using Xunit;

// One test for each job of the game.
public class JobTests : SceneTest
{
	[Fact]
	public void SceneStartHidesTheCursorPicksVariation2AndLooksUpTheWindowLight()
	{
		// Set true first, since Host.Load does not reset it, so the last assertion shows the
		// scene's start clears it.
		sensorScript.holdingHand = true;
		Load(null);
		Assert.False(Screen.showCursor);
		// Host leaves variation at 0 for Load(null), so the 2 is the scripts' own choice.
		Assert.Equal(2, menuScript.variation);
		// A reference check: the throughwindow object was made by Host when it filled the
		// throughWindow field.
		Assert.Same(Get("throughwindow").light, sensor.throughWindowC);
		Assert.False(sensorScript.holdingHand);
	}

	[Fact]
	public void EscapeQuits()
	{
		Load(null);
		Assert.Contains("the game quit", Run("key escape"));
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void BedAndChairTakeThePartnerThenThePlayer()
	{
		Load(null);
		Run("enter bed");
		Assert.True(Get("bedLight").light.enabled);
		Run("exit bed");
		Assert.False(sensor.bedSelect);
		Assert.False(Get("bedLight").light.enabled);
		// The press acts on its own line's frame, and wait 0.02 adds one more frame.
		Run("enter bed", "press", "wait 0.02");
		Assert.Equal(2, sensorScript.lovedOnePlace);
		Assert.Equal("lying", Get("lover").animation.clip);
		Assert.False(Get("liveLoverCam").camera.enabled);
		Assert.True(Get("bed").audio.isPlaying);
		Assert.True(Get("playerSeesLover").camera.enabled);
		Run("press");
		Assert.Equal(2, sensor.playerAction);
		Assert.Same(Get("playerBedSpot"), Get("playerCamera").parent);
		Assert.Equal(354.6057f, Get("playerBedSpot").eulerAngles.y);
		Run("press");
		Assert.Equal(0, sensor.playerAction);
		Assert.Same(Get("player"), Get("playerCamera").parent);

		// A second Load in the same test starts over; SceneTest resets lovedOnePlace to 1 first.
		Load(null);
		Run("enter chair", "press");
		Assert.Equal(3, sensorScript.lovedOnePlace);
		Assert.Equal("sitting", Get("lover").animation.clip);
		Assert.True(Get("chair").audio.isPlaying);
		Run("enter chair", "press");
		Assert.Equal(3, sensor.playerAction);
		Assert.Same(Get("playerChairSpot"), Get("playerCamera").parent);
		Run("press", "enter bed", "press");
		Assert.Equal(174.495f, Get("playerBedSpot").eulerAngles.y);
	}

	[Fact]
	public void Variation2MeterDrainsAndThePartnerDies()
	{
		Load("2");
		Run("wait 1");
		// Fifty frames of drain, matched to four decimal places.
		Assert.Equal(1 - 0.05f / 3, sensor.meterLife, 4);
		Assert.Equal(sensor.meterLife, Get("meterHolder").localScale.y);
		Run("wait 4.1");
		// After 205 more frames, the speed and the next change time are checked against ranges
		// rather than exact values.
		Assert.InRange(sensor.meterSpeed, -0.02f, 0.08f);
		Assert.InRange(sensor.nextMeterChange, Time.time - 0.09f, Time.time + 5);
		Run("enter bed", "press", "set meterLife 0.29");
		Assert.Equal("writhing", Get("lover").animation.clip);
		Assert.False(Get("loverSound01").audio.isPlaying);
		Assert.True(Get("loverSound02").audio.isPlaying);
		Run("set meterLife -0.01", "wait 0.02");
		Assert.True(sensor.dying);
		Assert.Equal("dead", Get("lover").animation.clip);
		// Get returns null once Destroy has taken the object out of the scene.
		Assert.Null(Get("healthCamera"));
		Assert.False(Get("loverSound02").audio.isPlaying);
		Assert.False(Get("bedLight").light.enabled);
	}

	[Fact]
	public void Variation2DayFollowsDeathThenTheBlackScreenThenPartII()
	{
		Load(null);
		// Sets the state directly instead of going to bed; 9.5 s is 475 frames, and 0.7 s more (35
		// frames) brings the black camera on.
		Run("set playerAction 2", "set meterLife -0.01", "wait 9.5");
		Assert.False(Get("blackcamera").camera.enabled);
		Run("wait 0.7");
		Assert.True(Get("blackcamera").camera.enabled);
		Assert.Equal(0.7176f, RenderSettings.fogColor.g);
		Assert.Same(sensor.dayBox, RenderSettings.skybox);
		Assert.Equal(217.8881f, Get("sun").eulerAngles.y);
		Assert.Equal(1.461973f, Get("throughwindow").position.z);
		Assert.Equal(0.976f, Get("throughwindow").light.color.g);
		Assert.Null(Get("playerTV"));
		Assert.Equal(21.16221f, Get("player").position.x);
		Assert.Same(Get("player"), Get("playerCamera").parent);
		Assert.Equal(-10, Get("partner").position.y);
		Assert.Equal(4, sensorScript.lovedOnePlace);
		Assert.Equal(-50, Get("door").position.x);
		Assert.Equal(2, sensor.playerDeathActivity);
		// Instantiate names its copy after the original with "(Clone)" added.
		Assert.NotNull(Get("blackScreen(Clone)"));
		Assert.Equal(3.284196f, Get("fence01").position.y);
		Assert.Equal(4.326462f, Get("fence02").position.y);
		Run("wait 9");
		Assert.Equal(4, sensor.playerAction);
		Assert.False(sensor.partII);
		Run("wait 1.5");
		Assert.True(sensor.partII);
		Assert.False(Get("blackcamera").camera.enabled);
	}

	[Fact]
	public void PartIIOpensTheGateAndReturnsHomeToVariation3()
	{
		Load(null);
		// 21 s is more than the total waited before part II began in the previous test.
		Run("set meterLife -0.01", "wait 21");
		Run("move 10 0 0");
		Assert.Equal(90, Get("imagination01").eulerAngles.y, 3);
		Run("enter abovePlayer");
		Assert.Equal(2, Get("imagination01").camera.depth);
		Assert.True(Get("gate").collider.isTrigger);
		Run("exit abovePlayer");
		Assert.Equal(-2, Get("imagination01").camera.depth);
		Assert.False(Get("gate").collider.isTrigger);
		// The text true becomes a bool, and the one frame of this line sets variation 3.
		Run("set returnToHome true");
		Assert.Equal(3, menuScript.variation);
	}

	[Fact]
	public void Variation3StartLaysThePartnerInBedAndSinksTheFences()
	{
		Load("3");
		Run("wait 0.02");
		Assert.True(Get("imagination03").audio.isPlaying);
		Assert.Equal(2, sensorScript.lovedOnePlace);
		Assert.Equal("lying", Get("lover").animation.clip);
		foreach (string sunk in new[] { "door", "grave", "fence01", "fence02" })
			Assert.Equal(-5, Get(sunk).position.y);
		Assert.Equal(3.781494f, Get("invisimaze").position.y);
		Assert.Equal(4, sensor.playerAction);
	}

	[Fact]
	public void Variation3CarriesThePartnerAndHangsTheFigure()
	{
		Load("3");
		Run("enter bed");
		Assert.True(Get("loverHighlightR").renderer.enabled);
		Run("press");
		Assert.True(sensorScript.holdingHand);
		Assert.Equal(2, Get("imagination03").camera.depth);
		Assert.Equal("lookingAhead", Get("lover").animation.clip);
		Run("move 5 0 0");
		// The partner ends 0.4593898 short of the player's new x of 5, checked to four places.
		Assert.Equal(5 - 0.4593898f, Get("partner").position.x, 4);
		Run("release");
		Assert.Same(Get("fence01"), Get("imagination03").parent);
		Assert.Equal(-10, Get("partner").position.y);
		Assert.False(Get("imagination03").audio.isPlaying);
		Assert.True(Get("imagination03a").audio.isPlaying);
		Assert.Equal(2, sensor.lovervariation);
		Run("set playerAction 0");
		Assert.Equal(2, sensorScript.lovedOnePlace);
		Assert.Equal(1.841049f, Get("partner").position.y);
		Assert.Equal(-2, Get("imagination03a").camera.depth);
	}

	[Fact]
	public void Variation3LiftsTheHungFigureWhileAbovePlayer()
	{
		Load("3");
		// Enters the bed, takes the partner, goes above the player and lets go, then one second
		// passes.
		Run("enter bed", "press", "enter abovePlayer", "release", "wait 1");
		Assert.Equal(10.2f, Get("imagination03").position.y, 3);
		Run("exit abovePlayer", "wait 1");
		Assert.False(sensor.liftingUp);
		// Leaving abovePlayer stops the lift, so the height holds at 10.2.
		Assert.Equal(10.2f, Get("imagination03").position.y, 3);
		Run("enter abovePlayer", "move 10 20 0", "wait 2");
		Assert.InRange(Get("imagination03").position.y, 20, 20.2f);
		Assert.Equal(90, Get("imagination03").eulerAngles.y, 3);
	}

	[Fact]
	public void Variation3GameEndQuitsWhenTheCountdownReachesMinus1()
	{
		Load("3");
		// 29.9 s is 1495 frames, leaving the countdown at most 0.02 above -1; ten more frames pass
		// it, and Run reports the quit.
		Run("set gameEnd true", "wait 29.9");
		Assert.False(Application.quitCalled);
		Assert.InRange(sensor.deathTransCtdn, -1, -0.98f);
		Assert.Contains("the game quit", Run("wait 0.2"));
	}

	[Fact]
	public void AmbiencePlaysBirdsFirstAfter5SecondsAndCreaksAfter7()
	{
		Load("3");
		// 4.9 s and then 0.2 s more bracket the first birds at five seconds; 2 s more brings the
		// creaks by seven.
		Run("wait 4.9");
		Assert.False(Get("birdSound01").audio.isPlaying || Get("birdSound02").audio.isPlaying);
		Run("wait 0.2");
		Assert.True(Get("birdSound01").audio.isPlaying || Get("birdSound02").audio.isPlaying);
		Assert.InRange(sensor.birdTime, 19.9f, 40);
		Assert.False(Get("creakSound01").audio.isPlaying || Get("creakSound02").audio.isPlaying);
		Run("wait 2");
		Assert.True(Get("creakSound01").audio.isPlaying || Get("creakSound02").audio.isPlaying);
		Assert.InRange(sensor.creakTime, 9.9f, 20);
	}

	[Fact]
	public void TryAgainAsksForLevelAfter08()
	{
		// The try-again scene holds only the tryagain script, and one frame is enough for it to
		// ask for the level.
		Load("tryagain");
		Assert.Contains("level asked for: after08", Run("wait 0.02"));
		Assert.Equal("after08", Application.levelAsked);
	}
}
