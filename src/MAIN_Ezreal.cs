using UnityEngine;

public class MAIN_Ezreal : MonoBehaviour {

    public GameObject levelSelect;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnMouseDown()
    {
        Debug.Log("Ezreal Clicked");

        // The shared flag keeps repeated taps from reopening the level select while it is showing.
        if (!Constants.isLevelSelectPopupShowing) //만일 팝업이 보여지지 않았다면
        {
            levelSelect.SetActive(true);
            Constants.isLevelSelectPopupShowing = true;
        }

       

    }
}
