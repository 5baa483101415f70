using UnityEngine;

/// <summary>
/// The shot button: NGUI sends OnClick when it is tapped.
/// </summary>
public class UI_Shot : MonoBehaviour {

	// Set while a shot is out; Shot clears it when the shot leaves the map.
	public static bool isShotButtonClicked = false;

	public GameObject shot;
	public GameObject shooter;

	// Use this for initialization
	void Start () {
		// A shot cut off by a scene change must not block the next game.
		isShotButtonClicked = false;
		UI_Shot_Target.isAttacking = false;
	}


	void OnClick(){

		// One shot at a time, and only once the game has started.
		if (Constants.isGameStarted && !isShotButtonClicked) {
			isShotButtonClicked = true;
			UI_Shot_Target.isAttacking = true;

			Instantiate(shot, shooter.transform.position, Quaternion.identity);
		}
	}
}
