/*
 * Times the landscape scenarios (plane crash, bomb, snow, earthquake and booms) and checks how
 * they stop each other and how the Stop button stops them: each test loads 01_landscape, clicks or
 * sends a message, waits and asserts on debris, particles, titles, the energy readout and the
 * camera.
 */
using UnityEngine;
using Xunit;

public class ScenarioTests : Scene
{
	/// <summary>
	/// The main camera's position when no quake moves it; the quake tests compare against it
	/// exactly.
	/// </summary>
	static readonly Vector3 cameraStart = new Vector3(0f, 50f, -100f);

	[Fact]
	public void PlaneCrashShowsDebrisAtImpactAndRestoresTheEnergy()
	{
		Load("01_landscape");
		Do("click Plane_Button");
		Assert.True(Active("planetitle"));
		Assert.Equal("Catastrophe", Get<Animation>("boeing").playing);
		// Debris is expected between 1.5 and 1.6 s, energy within 400 to 800 at 4.1 s, and the
		// run's end between 8.5 and 8.7 s.
		Do("wait 1.5");
		Assert.False(Shown("debris_plane"));
		Do("wait 0.1");
		Assert.True(Shown("debris_plane"));
		Assert.True(Get<ParticleSystem>("BoeingExplosion").isPlaying);
		Do("wait 2.5");
		Assert.InRange(Number("Energy"), 400f, 800f);
		Do("wait 4.4");
		Assert.True(Get<BoeingAnimation>("Plane_Button").run);
		Do("wait 0.2");
		Assert.False(Get<BoeingAnimation>("Plane_Button").run);
		Assert.Equal("1190.00", Text("Energy"));
		Assert.False(Shown("debris_plane"));
		Assert.Equal(1f, Get<Renderer>("decal_plane").material.color.a);
		Assert.False(Active("planetitle"));
	}

	[Fact]
	public void SecondClickInterruptsThePlaneAndTheEarthquake()
	{
		Load("01_landscape");
		Do("click Plane_Button", "wait 5", "click Plane_Button");
		Assert.False(Get<BoeingAnimation>("Plane_Button").run);
		Assert.Null(Get<Animation>("boeing").playing);
		Assert.False(Shown("debris_plane") || Active("planetitle") || Get<ParticleEmitter>("URR_Emergency").emit);
		Do("click EQ_Button", "wait 1", "click EQ_Button");
		Assert.False(Get<EQAnimation>("EQ_Button").run || Get<EQAnimation>("EQ_Button").quake);
		Assert.Equal(cameraStart, Position("Main Camera"));
	}

	[Fact]
	public void EnergyRampEndsExactlyAtEndValueAndClearsTheCrash()
	{
		Load("01_landscape");
		// Setting the static flag alone starts the ramp with no click. It reaches 0.00 between 4.9
		// and 5.1 s, and once the flag is cleared a label set back to 1190.00 stays put.
		BoeingAnimation.crash = true;
		Do("wait 4.9");
		Assert.NotEqual("0.00", Text("Energy"));
		Do("wait 0.2");
		Assert.Equal("0.00", Text("Energy"));
		Assert.False(BoeingAnimation.crash);
		Obj("Energy").GetComponent<UILabel>().text = "1190.00";
		Do("wait 1");
		Assert.Equal("1190.00", Text("Energy"));
	}

	[Fact]
	public void BombLastsEightSecondsAndASecondClickCancels()
	{
		Load("01_landscape");
		// Still exploding at 7.9 s and stopped at 8.1 s, which puts the bomb's end at about 8 s.
		Do("click Bomb_Button", "wait 7.9");
		Assert.True(Get<ParticleSystem>("BombExplosion").isPlaying);
		Assert.True(Shown("debris_bomb"));
		Do("wait 0.2");
		Assert.False(Get<ParticleSystem>("BombExplosion").isPlaying);
		Assert.False(Shown("decal_bomb"));
		Assert.Equal(1f, Get<Renderer>("debris_bomb").material.color.a);
		Do("click Bomb_Button", "wait 2", "click Bomb_Button");
		Assert.False(Get<ParticleSystem>("BombExplosion").isPlaying);
		Assert.False(Shown("debris_bomb"));
		Do("click Bomb_Button");
		Assert.True(Get<ParticleSystem>("BombExplosion").isPlaying);
	}

	[Fact]
	public void SnowBarSetsCoverRoofEmissionAndLabelsUntilASecondClick()
	{
		Load("01_landscape");
		Do("click Snow_Button");
		Assert.True(Get<ParticleSystem>("SnowEmitter").isPlaying);
		Assert.True(Active("snowtitle") && Active("snowcontrol"));
		Assert.True(Shown("snow_cover"));
		// The bar is set half way; the cover height, roof alpha, emission and labels below are the
		// values expected at that point.
		Do("bar Snow_Bar 0.5");
		Assert.Equal(0.086f, Position("snow_cover").y, 4);
		Assert.Equal(0.5f, Get<Renderer>("snow_roof").material.color.a);
		Assert.Equal(55f, Get<ParticleSystem>("SnowEmitter").emissionRate);
		Assert.Equal("2.05", Text("SnowValue"));
		Assert.Equal("0.00", Text("Snow_Label"));
		Do("wait 0.5");
		Assert.Equal(1f, Get<Renderer>("gazon1").material.floats["_Blend"]);
		Do("click Snow_Button");
		Assert.False(Get<ParticleSystem>("SnowEmitter").isPlaying);
		Assert.False(Active("snowtitle") || Active("snowcontrol"));
		Assert.False(Shown("snow_cover"));
		Assert.Equal(0f, Get<Renderer>("gazon2").material.floats["_Blend"]);
	}

	[Fact]
	public void EarthquakeShakesTheCameraForEightSecondsThenPutsItBack()
	{
		Load("01_landscape");
		// The quake is under way 1 s in and over by 8.1 s, with the camera back exactly at
		// cameraStart.
		Do("click EQ_Button", "wait 1");
		Assert.True(Get<EQAnimation>("EQ_Button").quake);
		Assert.NotEqual(cameraStart, Position("Main Camera"));
		Do("wait 7.1");
		Assert.False(Get<EQAnimation>("EQ_Button").run);
		Assert.Equal(cameraStart, Position("Main Camera"));
	}

	[Fact]
	public void ShakenDeviceStartsAQuakeAboveTenOnlyWhenNoneRuns()
	{
		Load("01_landscape");
		// 1 in one frame of 0.02 s reads 50 on one axis: 10, not above it.
		Do("tilt 1 0 0", "wait 0.02");
		// The readout is 1.00 for tilt (1, 0, 0) and 3.00 for (1, 1, 1), matching the sum of the
		// three values.
		Assert.Equal("1.00", Text("GL_Number"));
		Assert.False(Get<EQAnimation>("EQ_Button").quake);
		Vector3 before = Position("Main Camera");
		Do("tilt 1 1 1", "wait 0.02");
		Assert.Equal("3.00", Text("GL_Number"));
		Assert.True(Get<EQAnimation>("EQ_Button").quake);
		// A second shake during the quake does not start another, which would end elsewhere.
		Do("tilt 0 0 0", "wait 1", "tilt 2 2 2", "wait 0.02", "tilt 0 0 0", "wait 7.1");
		Assert.False(Get<EQAnimation>("EQ_Button").run);
		Assert.Equal(before, Position("Main Camera"));
	}

	[Fact]
	public void StopAllInterruptsTheRunningScenarioOnlyWhileItsTargetIsActive()
	{
		Load("01_landscape");
		// The plane and the earthquake stop while Scenarios_Panel is shown; its first click hides
		// it, so snow keeps running until a second click shows the panel again.
		Do("click Plane_Button", "click Stop_Button");
		Assert.False(Get<BoeingAnimation>("Plane_Button").run);
		Do("click EQ_Button", "click Stop_Button");
		Assert.False(Get<EQAnimation>("EQ_Button").run);
		Do("click Scenarios_Button", "click Snow_Button", "click Stop_Button");
		Assert.True(Get<SnowAnimation>("Snow_Button").run);
		Do("click Scenarios_Button", "click Stop_Button");
		Assert.False(Get<SnowAnimation>("Snow_Button").run);
	}

	[Fact]
	public void EachScenarioInterruptsTheOthers()
	{
		Load("01_landscape");
		// Starting one scenario ends whichever ran before: the earthquake ends snow, the plane
		// ends the earthquake, and snow ends the plane.
		Do("click Snow_Button", "click EQ_Button");
		Assert.False(Get<SnowAnimation>("Snow_Button").run);
		Do("click Plane_Button");
		Assert.False(Get<EQAnimation>("EQ_Button").run);
		Do("click Snow_Button");
		Assert.False(Get<BoeingAnimation>("Plane_Button").run);
		Assert.True(Get<SnowAnimation>("Snow_Button").run);
	}

	[Fact]
	public void BoomsFireFourteenSecondsAfterNah()
	{
		Load("01_landscape");
		// 13.9 s and 14.1 s bracket the 14 s delay named in the test.
		Do("send BoomPlane nah", "wait 13.9");
		Assert.False(Get<ParticleSystem>("Boom1").alive);
		Do("wait 0.2");
		Assert.True(Get<ParticleSystem>("Boom1").alive && Get<ParticleSystem>("Boom2").alive);
	}

	[Fact]
	public void NarrationClipFollowsTheLanguageAndAClickTogglesIt()
	{
		Load("01_landscape");
		AudioSource voice = Get<AudioSource>("StartVoice");
		// Language numbers 1 and 2 pick the En and Ru clips, and 0 picks the Tr clip.
		foreach (var (language, clip) in new[] { (1, "startv_En"), (2, "startv_Ru"), (0, "startv_Tr") }) {
			Global.Language_N = language;
			// The on/off state is shared by every Audio_Stop, so a click may first turn it off.
			Do("click Audio_Button");
			if (!voice.isPlaying)
				Do("click Audio_Button");
			Assert.Equal(clip, voice.lastPlayed.name);
		}
		Do("click Audio_Button");
		Assert.False(voice.isPlaying);
	}
}
