using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelect_Easy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// NGUI sends OnClick when this object's collider is tapped.
	/// </summary>
	void OnClick(){

		Debug.Log ("LevelSelect_Easy Button Clicked !!");
        Constants.isLevelSelectPopupShowing = false;

        // Level : 이지 .
        // 최종 클리어 결과 : 아직 클리어 x 

		PlayerPrefs.SetString ("level", "easy");
		// Clears the previous run's result. Save writes these before the scene switch, so they are
		// stored even if loading is cut short.
		PlayerPrefs.SetString ("finalClear", "no");
        PlayerPrefs.SetString("name", "null");
        PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.Save ();

		SceneManager.LoadScene ("game_scene");
	}
}
