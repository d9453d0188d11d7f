/*
 * Drives the menus and level changes: each test loads a level by name, runs Do commands such as
 * click, key, wait, gui, touch and tilt, and asserts on objects and components looked up by name.
 * Global fields are written before Load wherever the level's start must read them, and errors is
 * compared with an empty string to show that no script error came up.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InterfaceTests : Scene
{
	[Fact]
	public void LandscapeStartsWithoutAScriptError()
	{
		Load("01_landscape");
		Do("wait 0.1");
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void LanguageStartsFromGlobalAndClicksCycleEnglishTurkishRussian()
	{
		// Zero is set first so the next check shows that loading the landscape itself picks
		// English, number 1.
		Global.Language_N = 0;
		Load("01_landscape");
		Assert.Equal(1, Global.Language_N);
		Assert.Equal("English", Localization.language);
		// Clicks step through 1 English, 3 Turkish, 2 Russian and back to 1; each step must leave
		// exactly one selection marker active and every plate on its language's texture.
		foreach (var (language, name, code) in new[] { (3, "Turkish", "Tr"), (2, "Russian", "Ru"), (1, "English", "En") }) {
			Do("click Language_Button");
			Assert.Equal(language, Global.Language_N);
			Assert.Equal(name, Localization.language);
			Assert.True(Active(code + "_Select"));
			Assert.Equal(1, new[] { "En_Select", "Ru_Select", "Tr_Select" }.Count(s => Active(s)));
			foreach (string plate in new[] { "Eq", "Plane", "Snow" })
				Assert.Equal(plate + "_" + code, Get<Renderer>(plate + "_planka").material.mainTexture.name);
		}
		Global.Language_N = 2;
		Load("01_landscape");
		Assert.True(Active("Ru_Select") && !Active("En_Select"));
		Assert.Equal("Snow_Ru", Get<Renderer>("Snow_planka").material.mainTexture.name);
	}

	[Fact]
	public void LoadLevelButtonsLoadTheirLevelsAndEscapeStepsBack()
	{
		// Each entry pairs a button with the level it opens and the LevelAES number that level
		// then holds: 0 landscape, 1 containment, 2 reactor, 3 turbine, 4 control room.
		foreach (var (from, button, level, code) in new[] { ("01_landscape", "Cont_Button", "02_containment", 1), ("01_landscape", "UMA_Button", "04_turbine", 3), ("01_landscape", "CR_Button", "05_control_room", 4), ("02_containment", "JAA_Button", "03_reactor", 2), ("05_control_room", "AES_Button", "01_landscape", 0) }) {
			Load(from);
			Do("click " + button, "wait 0.02");
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Equal(code, Global.LevelAES);
			Assert.NotNull(Get<Main_Script_AES>("Main_Script_AES"));
		}
		Load("04_turbine");
		// With 2 set, the first Escape goes to containment and the second to the landscape, where
		// the third quits.
		Global.LevelAES = 2;
		Do("key escape", "key escape");
		Assert.Equal("01_landscape", Application.loadedLevelName);
		Do("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeFollowsGlobalLevelAES()
	{
		// Only LevelAES decides where Escape goes: from the control room, 2 opens containment, 1
		// and 3 the landscape, 4 keeps the control room and 0 quits.
		foreach (var (code, level, quits) in new[] { (0, "05_control_room", true), (1, "01_landscape", false), (2, "02_containment", false), (3, "01_landscape", false), (4, "05_control_room", false) }) {
			Load("05_control_room");
			Global.LevelAES = code;
			Do("key escape");
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Equal(quits, Engine.quit);
		}
		// Held over several frames, Escape steps back once.
		Load("02_containment");
		Global.LevelAES = 1;
		Input.Hold("escape");
		Do("wait 0.1");
		Input.Release("escape");
		Assert.Equal("01_landscape", Application.loadedLevelName);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void MenuButtonsOpenCloseAndHideTheirPanels()
	{
		Load("01_landscape");
		Do("click Info_Button", "wait 0.04");
		Assert.True(Active("Info_Panel") && Active("window_info"));
		Assert.Equal(Vector3.zero, Position("window_info"));
		for (int i = 1; i <= 9; i++)
			Assert.False(Active("Panel_" + i));
		Do("click Info_Button");
		Assert.False(Active("Info_Panel"));
		Assert.True(Active("window_info"));

		Do("click Menu_Button");
		Assert.True(Active("Menu_Panel"));
		Assert.False(Active("Help_Panel") || Active("About_Panel"));
		Do("click Hide_Button");
		Assert.True(Active("Panel_1") && Active("Panel_4"));
		Do("click Menu_Button", "click Hide_Button");
		Assert.False(Active("Menu_Panel") || Active("Panel_1") || Active("Panel_4"));

		// Scenarios_Panel starts shown, so the first click hides it and the second brings it back.
		Do("click Scenarios_Button");
		Assert.False(Active("Scenarios_Panel"));
		Do("click Scenarios_Button");
		Assert.True(Active("Scenarios_Panel"));
	}

	[Fact]
	public void ScreenshotHidesTheMenuSavesAndBringsItBack()
	{
		// Shots are written to an AES2006 folder under the working directory, so the test runs in
		// a fresh temporary folder and puts everything back even on failure.
		string folder = Directory.CreateTempSubdirectory().FullName, here = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(folder);
		try {
			Load("01_landscape");
			Do("click Screenshot_Button");
			// The menu drops to y -300 at once; the file exists by 0.04 s, and the menu is still
			// down at 0.94 s and back at 0 by 1.04 s.
			Assert.Equal(-300f, Position("Menu").y);
			Do("wait 0.04");
			byte[] png = File.ReadAllBytes(Path.Combine(folder, "AES2006", "Screen_1.png"));
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
			Do("wait 0.9");
			Assert.Equal(-300f, Position("Menu").y);
			Do("wait 0.1");
			Assert.Equal(0f, Position("Menu").y);
			Do("click Screenshot_Button", "wait 0.04");
			Assert.True(File.Exists(Path.Combine(folder, "AES2006", "Screen_2.png")));
		} finally {
			Directory.SetCurrentDirectory(here);
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void CameraSwitchCyclesThreeDVideoMapThreeD()
	{
		Global.AR_work = false;
		Load("01_landscape");
		Do("gui Camera switch");
		Assert.True(Get<Camera>("AR Camera").enabled && Get<GUITexture>("CameraTexture").enabled);
		Assert.False(Get<Camera>("Main Camera").enabled || Shown("background3d"));
		Assert.True(Global.AR_work);
		Do("gui Camera switch");
		Assert.True(Get<Camera>("Map Camera").enabled && Active("pointer"));
		Assert.False(Get<Camera>("AR Camera").enabled || Get<GUITexture>("CameraTexture").enabled);
		Do("gui Camera switch");
		Assert.True(Get<Camera>("Main Camera").enabled && Shown("background3d"));
		Assert.False(Get<Camera>("Map Camera").enabled || Active("pointer") || Global.AR_work);
		// With no back camera the video view shows nothing and the next press goes back to 3D.
		Do("load 01_landscape");
		WebCamTexture.devices = new[] { new WebCamDevice { name = "Front Camera", isFrontFacing = true } };
		Do("wait 0.02", "gui Camera switch", "gui Camera switch");
		Assert.True(Get<Camera>("Main Camera").enabled && Shown("background3d"));
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void TouchFilterRefusesTouchesOverTheInterface()
	{
		Load("01_landscape");
		// x 100 lies over the interface and x 600 at the same height does not; Do returns the
		// command's result text.
		Assert.Equal("refused", Do("touch 100 300"));
		Assert.Equal("accepted", Do("touch 600 300"));
	}

	[Fact]
	public void TiltMovesTheCameraAndItsObject()
	{
		Load("01_landscape");
		Do("tilt 0.5 -0.2 0", "wait 1");
		// The two expected points differ by exactly (0, 50, -100), so the camera and the plant
		// must have moved by the same amount.
		Assert.Equal(new Vector3(2f, 50f, -95f), Position("Main Camera"), new Near());
		Assert.Equal(new Vector3(2f, 0f, 5f), Position("Plant"), new Near());
	}

	[Fact]
	public void CalloutRunsFiftyPointsFromTheButtonToTheObjectsTop()
	{
		Load("01_landscape");
		Vector3[] line = Get<LineRenderer>("Callout").positions;
		Assert.Equal(50, line.Length);
		// The button at (-300, 200) in the menu camera, the top at (0, 40, 0) in the main camera.
		Assert.Equal(new Vector3(-300f * 2.2f / 768f, 584f * 2.2f / 768f - 1.1f, 0f), line[0], new Near());
		Assert.Equal(new Vector3(0f, 374f * 2.2f / 768f - 1.1f, 0f), line[49], new Near());
	}

	[Fact]
	public void HoverTintsEachMaterialAndRestoresIt()
	{
		Load("01_landscape");
		Material[] materials = Get<Renderer>("Reactor_Building").materials;
		Do("send Reactor_Building OnMouseEnter");
		// Each material moves a tenth of the way from its own colour toward yellow: white becomes
		// (1, 0.992, 0.902) and gray (0.55, 0.542, 0.452).
		Assert.Equal(Color.Lerp(Color.white, Color.yellow, 0.1f), materials[0].color);
		Assert.Equal(Color.Lerp(Color.gray, Color.yellow, 0.1f), materials[1].color);
		Do("send Reactor_Building OnMouseExit");
		Assert.Equal(Color.white, materials[0].color);
		Assert.Equal(Color.gray, materials[1].color);
	}

	/// <summary>
	/// Vectors count as equal when their squared distance is below 1e-6, a distance under 0.001;
	/// GetHashCode gives 0 for all, so only Equals decides.
	/// </summary>
	class Near : System.Collections.Generic.IEqualityComparer<Vector3>
	{
		public bool Equals(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-6f; }
		public int GetHashCode(Vector3 v) { return 0; }
	}
}
