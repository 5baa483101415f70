using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


/* 
String 으로 Stage 개념을 추가함. 
새 스테이지 숫자 View    
 */


public class Test_Stage_Camera : MonoBehaviour {

	public GameObject stageString;
	public GameObject enemyObject;
    public GameObject mainCamera;
    public GameObject touch_to_start;

    public static bool isStageStringExist = false;

    public  UILabel stageLabel;

	private GameObject enemy;
	public int prev_stage = 1;

	Path_Array result;


    public static Test_Stage_Camera Instance { get; private set; }


    void Awake()
    {
        // Holds the most recently awakened instance, cleared again in OnDisable.
        Instance = this;
    }


    // Use this for initialization
    void Start () {

        Constants.isGameStarted = false;
        Constants.CURRENT_STAGE = 1;
        result = Constants.getPathArray();

        stageString.SetActive(false);

	}
    /// <summary>
    /// stage is 1-based: stage n uses result.ARRAY[n-1], so it must be between 1 and Count.
    /// </summary>
    public void  StartGameForStage(int stage){

        Debug.Log("StartGame() Current Stage : " + Constants.CURRENT_STAGE);

        EnemyTestScript.isCurrentStageCleared = false;

		// 문자 표시 
		stageString.SetActive(true);
        isStageStringExist = true;



        Debug.Log ("Final Path Size : " + result.ARRAY.Count);

		stageLabel.text = "Stage " + stage.ToString ();

		// Alpha is set to 0 at once so the title fades in from invisible.
		TweenAlpha.Begin (stageString, 0f, 0f);

        StartCoroutine(showStageString());

        Constants.pathList = result.ARRAY[stage - 1];
        // FINAL_STAGE equals the number of loaded paths.
        Constants.FINAL_STAGE = result.ARRAY.Count;


        Vector3 initialPosition = result.ARRAY [stage-1][0];

		Debug.Log ("init pos x : " + result.ARRAY [stage-1] [0].x + " y : " + result.ARRAY [stage-1] [0].y);

		// 본래 enemy가 있었던 첫위치에서 하나 더 생성되는 것과 같음
		 
		enemy = Instantiate(enemyObject, initialPosition, Quaternion.identity);

		prev_stage = stage;


	}

    /// <summary>
    /// Called when a stage ends with the next stage's number: past FINAL_STAGE the run ends on the
    /// main menu, else that stage starts with the timer from 0.
    /// </summary>
    public void ClearStage(int stage){

        if (stage > Constants.FINAL_STAGE) {
            SceneManager.LoadScene("main_scene");
            return;
        }

        StartGameForStage(stage);
        UI_Timer_Text.Instance.reStartTimer();
    }

	// Update is called once per frame
	void Update () {


        // The first tap anywhere starts stage 1. Until then enemy is unassigned, and the camera
        // follow below waits on the same flag.
        if (!Constants.isGameStarted && Input.GetMouseButtonDown(0)) {
            Constants.isGameStarted = true;
            touch_to_start.SetActive(false);
            StartGameForStage(1);
        }

        if (Constants.isGameStarted)
        {
            // The camera tracks the enemy each frame and keeps its own z.
            Vector3 pos = new Vector3(enemy.transform.position.x, enemy.transform.position.y, Camera.main.transform.position.z);
            Camera.main.transform.position = pos;
        }

    }

	
	/// <summary>
	/// Fades in over 1.7 s, holds until 3 s, fades out over 1.5 s, then hides: 4.5 s in all.
	/// </summary>
	IEnumerator showStageString(){


		TweenAlpha.Begin (stageString, 1.7f, 1);

		yield return new WaitForSeconds (3f);

		TweenAlpha.Begin (stageString, 1.5f, 0);

		yield return new WaitForSeconds (1.5f);

		stageString.SetActive (false);
		isStageStringExist = false;


	}


    void OnDisable()
    {
        Instance = null;
    }

}
