using UnityEngine;

/// <summary>
/// State that outlives a level load.
/// </summary>
public class Global {
	// 1 English, 2 Russian, 3 Turkish, 0 none chosen yet.
	public static int Language_N = 0;
	// The level that Escape steps back from: 0 landscape, 1 containment, 2 reactor, 3 turbine, 4 control room.
	public static int LevelAES = 0;
	// True in the video and map views, false in the plain 3D view.
	public static bool AR_work = false;
}
