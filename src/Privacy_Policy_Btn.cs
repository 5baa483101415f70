using UnityEngine;


public class Privacy_Policy_Btn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// NGUI sends this when the button's collider is tapped.
	/// </summary>
	void OnClick(){
		// Android 에서 링크로 가는 것은, Application.OpenURL 이라고 하면, 된다 .
		Application.OpenURL ("https://privacy.example/lolskillmasters");

	
	}

}
