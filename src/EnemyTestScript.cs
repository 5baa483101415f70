/*
 * Moves an enemy along the stage's point path with a speed-based linear HOTween tween that turns
 * it to face along the path. The first trigger hit in a stage pauses all tweens, plays the death
 * animation and stops the timer. A coroutine then advances Constants.CURRENT_STAGE and asks
 * Test_Stage_Camera to start that stage before destroying this enemy. If the tween reaches its end
 * instead, onFinishMoving advances the stage and destroys the enemy the same way.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Elnovex;

public class EnemyTestScript : MonoBehaviour {

	public Animator enemy_anim;
	/// <summary>
	/// Static so Shot can read it; StartGameForStage resets it to false for each stage, and the
	/// first trigger hit sets it so later hits in that stage are ignored.
	/// </summary>
	public static bool isCurrentStageCleared = false;
	public GameObject enemy;
	public GameObject stage_camera;

	private float x;
	private float y;
	float z = -2.5f;

	private Vector3[] current_path;

	/// <summary>
	/// Each new enemy overwrites this in Awake, so GetInstance returns the most recently awoken
	/// one.
	/// </summary>
	private static GameObject enemyObject;


	void Awake(){

		enemy_anim = enemy.GetComponent<Animator> ();

		enemyObject = this.gameObject;

	}



	public static GameObject GetInstance(){

		return enemyObject;

	}


	// Use this for initialization
	void Start () {

		// StartGameForStage assigns Constants.pathList before instantiating the enemy, and the
		// path needs at least one point since index 0 is read.
		current_path = Constants.pathList;


		// set the start position of Enemy

		this.gameObject.transform.position = current_path [0] ;



		// HOT Tween 으로 Enemy 움직이기 
		HOTween.Init (true, true, true);


        // With SpeedBased the 5 is a speed, not a duration, so a longer path takes longer; the
        // values 1, 2 and 3 given to OnComplete arrive in data.parms.
        HOTween.To(this.gameObject.transform, 5,
            new TweenParms().Prop("position", new PlugVector3Path(current_path, PathType.Linear).OrientToPath()).SpeedBased().Ease(EaseType.Linear)
        .OnComplete(onFinishMoving, 1,2,3));

	}	


	void onFinishMoving(TweenEvent data){

		Debug.Log (data.tween);


		// The stage counter is incremented in place and that new value is what ClearStage
		// receives.
		if (data.parms != null) {

			Debug.Log (data.parms [0]);


            Test_Stage_Camera.Instance.ClearStage(Constants.CURRENT_STAGE = Constants.CURRENT_STAGE +1);

            if (this.gameObject != null)
            {
                Destroy(this.gameObject);
            }

		}

	}

	
	

	public void pauseEnemyMoving(){
		HOTween.Pause ();
	}


	public void playEnemyMovingAgain(){
		HOTween.Play (this.gameObject.transform);
	}


	
	// Update is called once per frame
	void Update () {
	}


	public void MoveEnemyForStage(int stage){



	}




    void OnTriggerEnter(Collider other) {

        if (isCurrentStageCleared == false)
        {
            isCurrentStageCleared = true;
            HOTween.Pause();

            Debug.Log("OnTriggerEnter() !!");

		
			enemy_anim.SetBool ("isDead", true);


            UI_Timer_Text.Instance.finishTimerforNextStage();


            StartCoroutine(waitForNextStage());

        }
    }


    /// <summary>
    /// The counter is raised before waiting, so ClearStage gets the next stage number; the 3.2 s
    /// wait keeps this enemy alive while the new stage begins.
    /// </summary>
    IEnumerator waitForNextStage()
    {

        

        Constants.CURRENT_STAGE++;
        yield return new WaitForSeconds(0.5f); 

        Test_Stage_Camera.Instance.ClearStage(Constants.CURRENT_STAGE);
        yield return new WaitForSeconds(3.2f);

       
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }




    }




	

}
