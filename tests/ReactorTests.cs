/*
 * Times the reactor shutdown and start-up scenarios: each test loads 03_reactor, clicks AES_Off or
 * AES_On, advances time and compares readout texts, rod height, propellers and animated materials
 * with their starting values.
 */
using UnityEngine;
using Xunit;

public class ReactorTests : Scene
{
	[Fact]
	public void ShutdownTakesThirtySecondsAndASecondClickRestores()
	{
		Load("03_reactor");
		// 29.5 s and 30.1 s bracket the 30 s shutdown: the rods are at 9.8 and Temperature is not
		// yet 60.00 before it, and the final readouts show after it.
		Do("click AES_Off", "wait 29.5");
		Assert.Equal(9.8f, Position("rods").y, 3);
		Assert.NotEqual("60.00", Text("Temperature"));
		Do("wait 0.6");
		Assert.Equal(new[] { "0.00", "60.00", "0.10" }, new[] { Text("Power"), Text("Temperature"), Text("Pressure") });
		Assert.False(Get<RotateObject>("propeller1").enabled);
		Assert.False(Get<RotateObject>("propeller2").enabled);
		Do("click AES_Off");
		Assert.Equal(new[] { "1190.0", "280.00", "16.2" }, new[] { Text("Power"), Text("Temperature"), Text("Pressure") });
		Assert.Equal(2f, Position("rods").y);
		Assert.True(Get<RotateObject>("propeller1").enabled);
	}

	[Fact]
	public void StartUpShowsOnlyTheWarningUntilAShutdownHasFinished()
	{
		Load("03_reactor");
		// The warning alone shows for about 3 s. A start clicked 10 s into a shutdown shows it
		// again without stopping that shutdown, which is done 30.1 s after its own click.
		Do("click AES_On");
		Assert.True(Active("Warning"));
		Do("wait 3.1");
		Assert.False(Active("Warning"));
		Do("click AES_Off", "wait 10", "click AES_On");
		Assert.True(Active("Warning"));
		Do("wait 20.1");
		// The shutdown went on to its end under the refused start.
		Assert.Equal("0.00", Text("Power"));
		// Still starting at 34.8 s and finished at 35.1 s, which puts the start-up at about 35 s.
		Do("click AES_On", "wait 34.8");
		Assert.True(Get<ReactorScenarioStart>("AES_On").can_start);
		Do("wait 0.3");
		Assert.False(Get<ReactorScenarioStart>("AES_On").can_start);
		Assert.Equal(new[] { "1190.0", "280.00", "16.20" }, new[] { Text("Power"), Text("Temperature"), Text("Pressure") });
		Assert.Equal(2f, Position("rods").y, 3);
		Assert.True(Get<RotateObject>("propeller1").enabled);
		Assert.Equal(new Vector2(0f, -1f), Get<AnimatedUVs>("parogen_steam").uvAnimationRate);
	}

	[Fact]
	public void ShutdownClickedDuringStartUpShowsTheSteamAgain()
	{
		Load("03_reactor");
		Do("click AES_Off", "wait 30.1", "click AES_On", "wait 5");
		Assert.False(Shown("parogen_steam"));
		Do("click AES_Off");
		Assert.True(Shown("parogen_steam"));
	}

	[Fact]
	public void InterruptedShutdownRestoresEveryAnimatedValue()
	{
		Load("03_reactor");
		// The array reference and the hot-water colour are kept so the test can show that an
		// interruption puts back the same objects and values.
		Color[] glow = Get<ColorLerp>("ActiveZone").c;
		Color hot = Get<Renderer>("r_HOTwater").material.color;
		Do("click AES_Off", "wait 20");
		Assert.NotEqual(glow, Get<ColorLerp>("ActiveZone").c);
		Do("click AES_Off", "wait 0.1");
		Assert.Same(glow, Get<ColorLerp>("ActiveZone").c);
		Assert.Equal(0.025f, Get<ColorLerp>("ActiveZone").i);
		Assert.Equal(hot, Get<Renderer>("r_HOTwater").material.color);
		Assert.Equal(new Vector2(0f, -1f), Get<AnimatedUVs>("parogen_steam").uvAnimationRate);
		Assert.Equal(1f, Obj("top").transform.localScale.z);
		Assert.Equal("1190.0", Text("Power"));
		Assert.False(Get<ReactorScenarioSTOP>("AES_Off").run);
	}

	[Fact]
	public void ReactorNarrationTogglesOnlyAfterAFinishedShutdown()
	{
		Load("03_reactor");
		AudioSource voice = Get<AudioSource>("StartVoice");
		Do("click Audio_Button");
		// Before any shutdown has finished, the button plays nothing, so lastPlayed stays null.
		Assert.Null(voice.lastPlayed);
		Do("click AES_Off", "wait 30.1", "click Audio_Button");
		Assert.Equal("startv", voice.lastPlayed.name);
		Assert.True(voice.isPlaying);
		Do("click Audio_Button");
		Assert.False(voice.isPlaying);
	}

	[Fact]
	public void ColorLerpAndAnimatedUVsMoveEveryFrame()
	{
		Load("03_reactor");
		Material zone = Get<Renderer>("ActiveZone").material, water = Get<Renderer>("r_water").material;
		Vector2 offset = water.mainTextureOffset;
		Do("wait 0.02");
		Color first = zone.color;
		Do("wait 0.02");
		Assert.True(zone.color.g > first.g);
		// Two waits of 0.02 s move the offset by 0.04, one unit per second along x.
		Assert.Equal(offset.x + 0.04f, water.mainTextureOffset.x, 4);
		// 40 frames of 0.025 reach c[1], and the glow turns back.
		Do("wait 0.74");
		Assert.Equal(0.9f, zone.color.g, 1);
		Do("wait 0.1");
		Assert.True(zone.color.g < 0.9f);
	}
}
