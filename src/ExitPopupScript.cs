/*
 * On Android, while the back key (Escape) is held in main_scene, hides any open popup and shows a
 * review request, in Korean when the system language is Korean and in English otherwise. Response
 * 0 quits the app. Response 1 opens the store page and sets Constants.isMakeAppReview, which
 * MAIN_Background.OnApplicationPause reads to quit when the app resumes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Elnovex;
using UnityEngine.Events;

public class ExitPopupScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        
        if (Constants.isAndroid) {
            // Input.GetKey is true on every frame the key stays down, so the popup is hidden and
            // shown again each frame while it is held.
            if (SceneManager.GetActiveScene().name.Equals("main_scene") && Input.GetKey(KeyCode.Escape))
            {
                ElnovexSingleton<PopupManager>.instance.HidePopup();
                Debug.Log("Back key is pressed!");

                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    // Both language branches handle responseIndex the same way; only the texts
                    // differ.
                    ElnovexSingleton<PopupManager>.instance.ShowPopup("종료 하시기 전에 평가를 남겨주세요! 부탁 드립니다!", "다음에", "기꺼이!", delegate (int responseIndex)
                    {
                        if (responseIndex == 0)
                        {
                            Application.Quit();
                        }
                        else if (responseIndex == 1)
                        {
                            // Setting the flag after opening the store makes the app quit on its
                            // next resume.
                            Application.OpenURL("market://details?id=com.example.lolmaster");
                            Constants.isMakeAppReview = true;

                        }

                    });

                }

                else
                {

                    ElnovexSingleton<PopupManager>.instance.ShowPopup("Please write a review for LOL Skill Masters on the Google Play !!", "NOT NOW", "I WILL!", delegate (int responseIndex)
                    {
                        if (responseIndex == 0)
                        {
                            Application.Quit();
                        }
                        else if (responseIndex == 1)
                        {
                            Application.OpenURL("market://details?id=com.example.lolmaster");
                            Constants.isMakeAppReview = true;


                        }

                    });

                }
            }
        }
    }
}
