using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelect_Exit : MonoBehaviour {

	public GameObject levelSelect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnClick(){


		Debug.Log ("LevelSelect_Exit Button Clicked !!");


		levelSelect.SetActive (false);

        // Cleared so that tapping the character in MAIN_Ezreal can open the level select again.
        Constants.isLevelSelectPopupShowing = false;
     
	}
}
