using UnityEngine;

/// <summary>
/// Shows the whole seconds of the current try while the game runs.
/// </summary>
public class UI_Timer_Text : MonoBehaviour {

	public static UI_Timer_Text Instance { get; private set; }

	private UILabel label;
	private float time = 0;
	private bool isRunning = true;


	void Awake(){
		Instance = this;
		label = GetComponent<UILabel>();
	}

	// Update is called once per frame
	void Update () {
		if (Constants.isGameStarted && isRunning) {
			time += Time.deltaTime;
			label.text = ((int)time).ToString();
		}
	}


	public void finishTimerforNextStage(){
		isRunning = false;
	}


	public void reStartTimer(){
		time = 0;
		isRunning = true;
	}
}
