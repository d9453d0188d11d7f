/*
 * Times the containment, turbine and rupture scenarios, and checks that a second click interrupts
 * and restores them: each test clicks a button, advances the clock with wait and asserts on lamps,
 * particles, readouts and moving parts at chosen moments.
 */
using UnityEngine;
using Xunit;

public class PlantTests : Scene
{
	[Fact]
	public void ContainmentLeakRunsSixtyTwoSecondsAndASecondRunStartsFromTheStartingReadouts()
	{
		Load("02_containment");
		// Humidity starts at 50.00 and rises about one per second: after 9.9 s it rounds to 60,
		// and one second into a second run it rounds to 51.
		Do("click Containment_Button", "wait 9.9");
		Assert.True(Get<Light>("RedLamp").enabled);
		Assert.True(Get<ParticleSystem>("TubeFume").isPlaying);
		Assert.Equal(59.9f, Number("Humidity"), 0);
		Do("wait 15");
		Assert.True(Number("Humidity") > 98f);
		Assert.True(Get<RotateObject>("Propeller4").enabled);
		Do("wait 10.2");
		Assert.Equal(13.42f, Position("water_tanks").y, 2);
		Assert.True(Get<ParticleSystem>("Rain").isPlaying);
		// 9.9 + 15 + 10.2 + 27.3 = 62.4 s, by which time the run has ended and every readout is
		// back at its starting value.
		Do("wait 27.3");
		Assert.False(Get<Light>("RedLamp").enabled);
		Assert.False(Get<ContainmentScenario>("Containment_Button").run);
		Assert.Equal(new[] { "50.00", "60.00", "0.12" }, new[] { Text("Humidity"), Text("Temperature"), Text("Pressure") });
		Assert.Equal(3f, Position("water_tanks").y);
		Assert.False(Get<RotateObject>("Propeller1").enabled);
		Do("click Containment_Button", "wait 1");
		Assert.Equal(51f, Number("Humidity"), 0);
	}

	[Fact]
	public void SecondContainmentClickResets()
	{
		Load("02_containment");
		Do("click Containment_Button", "wait 30", "click Containment_Button");
		Assert.False(Get<Light>("RedLamp").enabled);
		Assert.False(Shown("SprinklerWater"));
		Assert.Equal(new[] { "50.00", "60.00", "0.12" }, new[] { Text("Humidity"), Text("Temperature"), Text("Pressure") });
		Assert.Equal(3f, Position("water_tanks").y);
		Do("wait 40");
		Assert.Equal("50.00", Text("Humidity"));
	}

	[Fact]
	public void TurbineShutdownSlowsTheSteamThenRestoresAll()
	{
		Load("04_turbine");
		Do("click Turbine_Button", "wait 5.1");
		Assert.Equal(new Vector2(0.5f, 0f), Get<AnimatedUVs>("steam_turbine1").uvAnimationRate);
		Assert.Equal(0.3f, Get<Renderer>("steam_turbine2").material.color.a, 3);
		Assert.False(Get<RotateObject>("propeller1").enabled);
		// Still running at 5.1 + 14.8 = 19.9 s and finished at 20.1 s, which puts the end at about
		// 20 s.
		Do("wait 14.8");
		Assert.True(Get<TurbineScenario>("Scenery").run);
		Do("wait 0.2");
		Assert.False(Get<TurbineScenario>("Scenery").run);
		Assert.Equal(new Vector2(2f, 0f), Get<AnimatedUVs>("steam_turbine1").uvAnimationRate);
		Assert.Equal(new Vector2(0.5f, 0f), Get<AnimatedUVs>("hot_water").uvAnimationRate);
		Assert.Equal(1f, Get<Renderer>("steam_turbine1").material.color.a);
		Assert.True(Get<RotateObject>("propeller2").enabled);
	}

	[Fact]
	public void SecondTurbineClickInterrupts()
	{
		Load("04_turbine");
		// The colour is read before the click so the test can show that the interrupted run puts
		// the same value back.
		Color hot = Get<Renderer>("hot_water").material.color;
		Do("click Turbine_Button", "wait 8", "click Turbine_Button", "wait 1");
		Assert.False(Get<TurbineScenario>("Scenery").run);
		Assert.Equal(hot, Get<Renderer>("hot_water").material.color);
		Assert.Equal(new Vector2(-0.5f, 0f), Get<AnimatedUVs>("cold_water").uvAnimationRate);
		Assert.True(Get<RotateObject>("propeller1").enabled);
	}

	[Fact]
	public void RuptureTitlesShowInTurnAndASecondClickInterrupts()
	{
		Load("04_turbine");
		Do("click Razryv_Button");
		Assert.True(Active("title1"));
		// title1 stays for about 12 s before title2 replaces it; a second click ends the run, and
		// a third starts again from title1.
		Do("wait 12.1");
		Assert.False(Active("title1"));
		Assert.True(Active("title2"));
		Do("click Razryv_Button");
		Assert.False(Get<StartErrorTitles>("Razryv").run);
		Assert.False(Active("title2"));
		Do("click Razryv_Button");
		Assert.True(Active("title1"));
		Assert.False(Active("title2"));
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void KeyASlowsTheFanToAStop()
	{
		Load("04_turbine");
		Assert.Equal("lopatki_rot", Get<Animation>("Fan").playing);
		Do("key a", "wait 0.6");
		Assert.True(Get<Animation>("Fan")["lopatki_rot"].speed < 0.01f);
	}
}
