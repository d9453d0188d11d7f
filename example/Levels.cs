/*
 * Builds each level in code: Build picks the level's function by name, and that function creates
 * named GameObjects through the small helpers at the end, adds the scripts and fills their public
 * fields by hand or by reflection. Engine.Frame calls Build through Engine.build after it has
 * emptied the object list, so each level starts from nothing. The names matter, because scripts
 * look other objects up by name, as EQAnimation does with Plane_Button and Snow_Button.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of the scenes: each level built in code with the objects, components and
/// starting state that the scripts expect.
/// </summary>
public static class Levels
{
	static Color hot = new Color(1f, 0.35f, 0.2f), cold = new Color(0.2f, 0.45f, 1f);

	public static void Build(string level)
	{
		// An unknown name only writes to standard error and returns, so the level stays empty,
		// without even Main_Script_AES.
		switch (level) {
		case "01_landscape": Landscape(); break;
		case "02_containment": Containment(); break;
		case "03_reactor": Reactor(); break;
		case "04_turbine": Turbine(); break;
		case "05_control_room": Add<LoadLevel_AES>("AES_Button"); break;
		default: Console.Error.WriteLine("no level " + level); return;
		}
		Add<Main_Script_AES>("Main_Script_AES");
	}

	static void Landscape()
	{
		// With the stub Camera a point maps to the screen by its offset from the camera plus half
		// the screen: the world origin gives (0 + 512, -50 + 384) = (512, 334).
		GameObject cam = Obj("Main Camera", typeof(Camera));
		cam.transform.position = new Vector3(0f, 50f, -100f);
		GameObject ui = Obj("UI Camera", typeof(Camera), typeof(UICamera));
		ui.layer = 8;
		// 1 << 8 is 256, the mask bit of layer 8, the layer that the UI camera and the menu are
		// put on.
		Add<NNGUI_Filter>("Touch_Filter").NGUILayer = 1 << 8;
		// The menu strip on the left of the screen, on the UI layer.
		GameObject menu = Shape("Menu", true, Color.white);
		menu.layer = 8;
		// Centre x -412 and width 200 span x -512 to -312, which is the left 200 pixels of the
		// 1024 by 768 screen as seen from a camera at the origin.
		menu.renderer.bounds = new Bounds(new Vector3(-412f, 0f, 0f), new Vector3(200f, 768f, 1f));

		// Scenarios
		UILabel energy = Label("Energy", "1190.00");
		BoeingAnimation plane = Add<BoeingAnimation>("Plane_Button");
		plane.energy = energy;
		plane.planetitle = Hidden("planetitle");
		plane.transform.position = new Vector3(-300f, 200f, 0f);
		SnowAnimation snow = Add<SnowAnimation>("Snow_Button");
		snow.snowtitle = Hidden("snowtitle");
		snow.snowcontrol = Hidden("snowcontrol");
		snow.snowvalue = Label("SnowValue", "0.00");
		EQAnimation eq = Add<EQAnimation>("EQ_Button");
		eq.shakecamera = cam;
		// EQ_Button carries both EQAnimation and ShakeIT_C, each aimed at the main camera.
		ShakeIT_C shake = eq.gameObject.AddComponent<ShakeIT_C>();
		shake.shakecamera = cam;
		shake.GL_Number = Label("GL_Number", "0.00");
		Add<BombAnimation>("Bomb_Button");
		GameObject scenarios = new GameObject("Scenarios_Panel");
		Add<UIButtonActivateOne>("Scenarios_Button").target = scenarios;
		Add<Break_Animation_all>("Stop_Button").target = scenarios;
		Parameters_Print print = Add<Parameters_Print>("Parameters_Print");
		// beginValue matches the Energy label's starting text of 1190.00.
		print.beginValue = 1190f;
		print.endValue = 0f;
		print.totalTime = 5f;
		print.param1 = energy;

		Shape("boeing", true, Color.white).AddComponent<Animation>().states.Add(new AnimationState { name = "Catastrophe" });
		Shape("Rock4A", false, Color.gray);
		Obj("boeing_smoke", typeof(ParticleSystem));
		Shape("decal_plane", false, new Color(0.1f, 0.1f, 0.1f));
		Shape("debris_plane", false, new Color(0.6f, 0.6f, 0.6f));
		Obj("BoeingExplosion", typeof(ParticleSystem));
		Obj("URR_Emergency", typeof(ParticleEmitter));
		Shape("gazon1", true, new Color(0.3f, 0.6f, 0.2f));
		Shape("gazon2", true, new Color(0.3f, 0.6f, 0.2f));
		Obj("SnowEmitter", typeof(ParticleSystem));
		Shape("snow_cover", false, Color.white);
		Shape("snow_roof", false, new Color(1f, 1f, 1f, 0f));
		Shape("decal_bomb", false, new Color(0.1f, 0.1f, 0.1f));
		Shape("debris_bomb", false, new Color(0.6f, 0.6f, 0.6f));
		Obj("BombExplosion", typeof(ParticleSystem));

		// The snow bar: its onChange also hands the value to SetSnow, as the scene's inspector did.
		UIProgressBar bar = Add<UIProgressBar>("Snow_Bar");
		bar.gameObject.AddComponent<SnowChange>().label = Label("Snow_Label", "50.00");
		// The lambda reads UIProgressBar.current, which the bar's value setter sets just before it
		// runs onChange, and it captures snow from this method.
		EventDelegate.Add(bar.onChange, () => snow.SetSnow(UIProgressBar.current.value));

		Language_Select lang = Add<Language_Select>("Language_Button");
		// Only the English marker starts active; the Russian and Turkish ones are hidden.
		lang.En_Select = new GameObject("En_Select");
		lang.Ru_Select = Hidden("Ru_Select");
		lang.Tr_Select = Hidden("Tr_Select");
		lang.Eq_planka = Shape("Eq_planka", true, Color.white);
		lang.Plane_planka = Shape("Plane_planka", true, Color.white);
		lang.Snow_planka = Shape("Snow_planka", true, Color.white);
		foreach (string plate in new[] { "Eq", "Plane", "Snow" })
			foreach (string language in new[] { "En", "Ru", "Tr" })
				typeof(Language_Select).GetField(plate + "_Texture_" + language).SetValue(lang, new Texture2D { name = plate + "_" + language });

		Add<LoadLevel_Cont>("Cont_Button");
		Add<LoadLevel_UMA>("UMA_Button");
		Add<LoadLevel_CR>("CR_Button");

		// Set before WebCameraScript is added, so its Start, run in the next frame, finds one
		// back-facing device.
		WebCamTexture.devices = new WebCamDevice[] { new WebCamDevice { name = "Back Camera", isFrontFacing = false } };
		WebCameraScript web = Add<WebCameraScript>("WebCamera");
		web.myCameraTexture = Add<GUITexture>("CameraTexture");
		web.camera_ar = Add<Camera>("AR Camera");
		web.camera_back = Add<Camera>("Map Camera");
		web.camera3d_simple = cam.camera;
		web.pointer = new GameObject("pointer");
		web.background3d = Shape("background3d", true, Color.white);

		Shake_Camera_M tilt = Add<Shake_Camera_M>("Shake_Camera");
		tilt.shakecamera = cam.camera;
		tilt.Shakeit = new GameObject("Plant");

		SaveScreen save = Add<SaveScreen>("Screenshot_Button");
		save.mainCam = cam.camera;
		save.HideCam = ui;
		save.HideMenu = menu;

		// Menus
		GameObject window = Hidden("window_info");
		window.transform.position = new Vector3(0f, 100f, 0f);
		// window_info starts hidden and raised to y 100; ResetPosition is handed the same object
		// it sits on.
		window.AddComponent<ResetPosition>().window_info = window;
		Menu_Hit hit = Add<Menu_Hit>("Info_Button");
		hit.target = Hidden("Info_Panel");
		hit.WindowInfo = window;
		for (int i = 1; i <= 9; i++)
			typeof(Menu_Hit).GetField("Hide_" + i).SetValue(hit, new GameObject("Panel_" + i));
		UIButtonActivate activate = Add<UIButtonActivate>("Menu_Button");
		activate.target = Hidden("Menu_Panel");
		activate.hidetarget = new GameObject("Help_Panel");
		activate.hidetarget1 = new GameObject("About_Panel");
		UIButtonHide hide = Add<UIButtonHide>("Hide_Button");
		// The hide button shares Menu_Panel with the menu button and hides the first four of the
		// info button's panels.
		hide.target = activate.target;
		hide.hidetarget = hit.Hide_1;
		hide.hidetarget1 = hit.Hide_2;
		hide.hidetarget2 = hit.Hide_3;
		hide.hidetarget3 = hit.Hide_4;

		Audio_Stop audio = Add<Audio_Stop>("Audio_Button");
		audio.StopVoice = Voice("StopVoice");
		audio.StopVoice1 = Voice("StopVoice1");
		audio.StopVoice2 = Voice("StopVoice2");
		audio.StopVoice3 = Voice("StopVoice3");
		audio.StartVoice = Voice("StartVoice");
		audio.startv_En = Clip("startv_En");
		audio.startv_Ru = Clip("startv_Ru");
		audio.startv_Tr = Clip("startv_Tr");

		// The callout from the plane button to the top of the reactor building, which tints on hover.
		GameObject building = Shape("Reactor_Building", true, Color.white);
		// Two materials: material, which maps to the first, stays white, and the second is grey.
		building.renderer.materials = new Material[] { new Material(), new Material { color = Color.gray } };
		// Centre y 20 and height 40 span y 0 to 40, so the building's top is at y 40.
		building.renderer.bounds = new Bounds(new Vector3(0f, 20f, 0f), new Vector3(40f, 40f, 40f));
		building.AddComponent<SelectingScript>();
		DrawBezierLine line = Add<DrawBezierLine>("Callout");
		line.button = plane.gameObject;
		line.obj = building;
		line.menuCamera = ui.camera;
		line.mainCamera = cam.camera;
		line.Linematerial = new Material();

		BoomPlane boom = Add<BoomPlane>("BoomPlane");
		boom.Boom1 = Add<ParticleSystem>("Boom1");
		boom.Boom2 = Add<ParticleSystem>("Boom2");
	}

	static void Containment()
	{
		ContainmentScenario scenario = Add<ContainmentScenario>("Containment_Button");
		scenario.humidity = Label("Humidity", "50.00");
		scenario.temperature = Label("Temperature", "60.00");
		scenario.pressure = Label("Pressure", "0.12");
		Effect("TubeFume").AddComponent<AlterEmitter>();
		Effect("TubeWaterStream").AddComponent<AlterEmitter>();
		Effect("InsideFume");
		Shape("flooding", false, new Color(0.3f, 0.5f, 0.8f, 0f));
		// With turning false RotateObject starts disabled, so Engine.Frame skips its Update until
		// a script enables it.
		for (int i = 1; i <= 4; i++)
			Propeller("Propeller" + i, false);
		new GameObject("water_tanks").transform.position = new Vector3(5f, 3f, 0f);
		Obj("RedLamp", typeof(Light)).light.enabled = false;
		Shape("SprinklerWater", false, new Color(0.6f, 0.8f, 1f, 0f));
		Obj("Rain", typeof(ParticleSystem));
		Add<LoadLevel_JAA>("JAA_Button");
	}

	static void Reactor()
	{
		ReactorScenarioStart on = Add<ReactorScenarioStart>("AES_On");
		ReactorScenarioSTOP off = Add<ReactorScenarioSTOP>("AES_Off");
		Add<ReactorScenario>("AES_Error");
		Audio_StopReactor narration = Add<Audio_StopReactor>("Audio_Button");
		// Chained assignments hand the start and stop scripts the same label objects, so both
		// write to one Power, Temperature and Pressure.
		on.power = off.power = Label("Power", "1190");
		on.temperature = off.temperature = Label("Temperature", "280");
		on.pressure = off.pressure = Label("Pressure", "16.2");
		on.StopVoice = off.StopVoice = narration.StopVoice = Voice("StopVoice");
		on.StopVoice1 = off.StopVoice1 = narration.StopVoice1 = Voice("StopVoice1");
		on.StopVoice2 = off.StopVoice2 = narration.StopVoice2 = Voice("StopVoice2");
		on.StartVoice = off.StartVoice = narration.StartVoice = Voice("StartVoice");
		// The three language clips go to the start and stop scripts only; the narration gets the
		// single startv clip.
		on.startv_En = off.startv_En = Clip("startv_En");
		on.startv_Ru = off.startv_Ru = Clip("startv_Ru");
		on.startv_Tr = off.startv_Tr = Clip("startv_Tr");
		narration.startv = Clip("startv");
		on.uiwarning = Hidden("Warning");

		// rate is texture offset per second: AnimatedUVs adds rate times deltaTime, so (0, -1)
		// moves the offset 0.02 down in each 0.02 s frame.
		Flow("parogen_steam", Color.white, new Vector2(0f, -1f));
		Flow("parogen_active_zone", hot, new Vector2(0f, -0.5f));
		Flow("r_HOTwater", hot, new Vector2(1f, 0f));
		Flow("r_water", cold, new Vector2(1f, 0f));
		Propeller("propeller1", true);
		Propeller("propeller2", true);
		new GameObject("rods").transform.position = new Vector3(0f, 2f, 0f);
		// ColorLerp steps t by 0.025 a frame, so it goes from c[0] to c[1] in 40 frames, 0.8 s at
		// the host's step, and back in as many.
		Shape("ActiveZone", true, Color.white).AddComponent<ColorLerp>().c = new Color[] { new Color(1f, 0.5f, 0.1f), new Color(1f, 0.9f, 0.4f) };
		Shape("top", true, new Color(0.8f, 0.8f, 0.9f));
		Shape("btm", true, new Color(0.8f, 0.8f, 0.9f));
	}

	static void Turbine()
	{
		Add<TurbineScenario>("Scenery");
		Add<StartScenarioTurbine>("Turbine_Button");
		Flow("steam_turbine1", Color.white, new Vector2(2f, 0f));
		Flow("steam_turbine2", Color.white, new Vector2(2f, 0f));
		Flow("hot_water", hot, new Vector2(0.5f, 0f));
		Flow("cold_water", cold, new Vector2(-0.5f, 0f));
		Propeller("propeller1", true);
		Propeller("propeller2", true);
		StartErrorTitles titles = Add<StartErrorTitles>("Razryv");
		for (int i = 1; i <= 6; i++)
			typeof(StartErrorTitles).GetField("title" + i).SetValue(titles, Hidden("title" + i));
		Add<StartScenarioTR>("Razryv_Button");
		GameObject fan = new GameObject("Fan");
		fan.AddComponent<Animation>().states.Add(new AnimationState { name = "lopatki_rot" });
		fan.AddComponent<PropellerStartStop>();
	}

	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Obj(string name, params Type[] components)
	{
		GameObject o = new GameObject(name);
		foreach (Type type in components)
			o.AddComponent(type);
		return o;
	}

	static GameObject Hidden(string name)
	{
		GameObject o = new GameObject(name);
		// Inactive from the start: Engine.Frame runs no Start or Update on its scripts until a
		// script activates it.
		o.SetActive(false);
		return o;
	}

	static GameObject Shape(string name, bool shown, Color color)
	{
		GameObject o = Obj(name, typeof(Renderer));
		// A shape that is not shown stays an active object with its renderer turned off, unlike
		// Hidden, which deactivates the whole object.
		o.renderer.enabled = shown;
		o.renderer.material.color = color;
		return o;
	}

	static GameObject Effect(string name)
	{
		GameObject o = Shape(name, false, Color.white);
		o.AddComponent<ParticleSystem>();
		return o;
	}

	static void Flow(string name, Color color, Vector2 rate)
	{
		Shape(name, true, color).AddComponent<AnimatedUVs>().uvAnimationRate = rate;
	}

	static void Propeller(string name, bool turning)
	{
		RotateObject rotate = Add<RotateObject>(name);
		// Every propeller gets speedZ 10; turning only decides whether the script is enabled.
		rotate.speedZ = 10f;
		rotate.enabled = turning;
	}

	static UILabel Label(string name, string text)
	{
		UILabel label = Add<UILabel>(name);
		label.text = text;
		return label;
	}

	static AudioSource Voice(string name) { return Add<AudioSource>(name); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
