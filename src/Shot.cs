/*
 * Moves a shot each frame by speed scaled by UI_Shot_Target's aim ratios. While the stage is
 * neither cleared nor showing its title, the main camera follows the shot, clamped to a fixed box.
 * Once the shot leaves a wider box, it destroys itself and clears the UI_Shot and UI_Shot_Target
 * flags so another shot can be fired. It then restarts the timer if play continues.
 */
using UnityEngine;
using System.Collections;

public class Shot : MonoBehaviour {
		
	public float speed = 1.0f;
	// Use this for initialization


	void Start () {

	}

   
    void Update () {



        // Translate moves in local space; with speed 1 and a ratio of 1 the step is deltaTime/2,
        // about 0.0083 per frame at 60 fps.
        transform.Translate(new Vector3(speed * Time.deltaTime / 2 * UI_Shot_Target.shot_ratio_x, 
            speed * Time.deltaTime / 2 * UI_Shot_Target.shot_ratio_y, 0));

        // The clamps keep the camera within x -24.34..20.34 and y -21.5..21.63.
        Vector3 temp_poi = new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z);

        if (temp_poi.x < -24.34f)
        {
            temp_poi.x = -24.34f;
        }

        if (temp_poi.y < -21.5f)
        {
            temp_poi.y = -21.5f;
        }

        if (temp_poi.x > 20.34f)
        {
            temp_poi.x = 20.34f;
        }

        if (temp_poi.y > 21.63f)
        {
            temp_poi.y = 21.63f;
        }

        if (!EnemyTestScript.isCurrentStageCleared && !Test_Stage_Camera.isStageStringExist)
        {
            Camera.main.transform.position = new Vector3(temp_poi.x, temp_poi.y, Camera_Settings.camera_pos_z + 6);


        }


        // This box is wider than the camera box, so the camera stops at its edge while the shot
        // flies on until removed here.
        if (transform.position.x > 24 || transform.position.x < -28 || transform.position.y < -25 || transform.position.y > 26)
        {
            if (this.gameObject != null)
            {
                Destroy(this.gameObject);
                UI_Shot.isShotButtonClicked = false;
            }


            UI_Shot.isShotButtonClicked = false;

            UI_Shot_Target.isAttacking = false;

            if (!EnemyTestScript.isCurrentStageCleared && !Test_Stage_Camera.isStageStringExist)
            {
                UI_Timer_Text.Instance.reStartTimer();
            }
          


        }
          
	}

    /// <summary>
    /// Waits 2 seconds, then does the same flag reset and destroy as the out-of-bounds path.
    /// </summary>
    IEnumerator waitForNextStage()
    {
        yield return new WaitForSeconds(2f);



        UI_Shot.isShotButtonClicked = false;
        UI_Shot_Target.isAttacking = false;

        if(gameObject != null)
        {
            Destroy(gameObject);
        }

    }
}
