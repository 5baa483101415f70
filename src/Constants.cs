using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Values shared by the scripts of both scenes, and the enemy paths of each level.
/// </summary>
public class Constants {

	public static bool isAndroid = false;
	public static bool isMakeAppReview = false;
	public static bool isLevelSelectPopupShowing = false;
	public static bool isGameStarted = false;

	public static int CURRENT_STAGE = 1;
	public static int FINAL_STAGE;

	// The current stage's path; EnemyTestScript reads it in Start.
	public static Vector3[] pathList;

	// One path per stage, inside the shot bounds (x -24..20, y -21..21).
	static readonly Path_Array EASY_PATHS = new Path_Array { ARRAY = new List<Vector3[]> {
		new [] { new Vector3(-20, 0, 0), new Vector3(10, 0, 0), new Vector3(10, -15, 0) },
		new [] { new Vector3(15, 15, 0), new Vector3(-15, 15, 0), new Vector3(-15, 0, 0) },
		new [] { new Vector3(-20, -15, 0), new Vector3(0, -5, 0), new Vector3(15, -15, 0) }
	} };

	static readonly Path_Array HARD_PATHS = new Path_Array { ARRAY = new List<Vector3[]> {
		new [] { new Vector3(-22, 18, 0), new Vector3(18, 18, 0), new Vector3(18, -10, 0), new Vector3(-10, -10, 0) },
		new [] { new Vector3(18, -18, 0), new Vector3(-22, -18, 0), new Vector3(-22, 10, 0), new Vector3(0, 10, 0), new Vector3(0, -5, 0) },
		new [] { new Vector3(-22, 0, 0), new Vector3(0, 18, 0), new Vector3(18, 0, 0), new Vector3(0, -18, 0), new Vector3(-22, 0, 0) },
		new [] { new Vector3(10, 18, 0), new Vector3(10, -18, 0), new Vector3(-5, -18, 0), new Vector3(-5, 18, 0), new Vector3(-20, 18, 0) },
		new [] { new Vector3(-20, -5, 0), new Vector3(15, -5, 0), new Vector3(15, 12, 0), new Vector3(-20, 12, 0), new Vector3(-20, -18, 0) }
	} };


	/// <summary>
	/// The paths of the level saved by the level select ("easy" or "hard"), in a new random order.
	/// </summary>
	public static Path_Array getPathArray(){

		Path_Array result = new Path_Array();

		result.add(PlayerPrefs.GetString("level") == "hard" ? HARD_PATHS : EASY_PATHS);
		result.shuffle();

		return result;
	}
}
