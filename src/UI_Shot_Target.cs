using UnityEngine;

/// <summary>
/// Aims: a tap moves this target to the tapped point, and the shot flies from the shooter toward it.
/// </summary>
public class UI_Shot_Target : MonoBehaviour {

	// The unit direction from the shooter to the target; Shot moves along it.
	public static float shot_ratio_x;
	public static float shot_ratio_y;

	// Set while a shot is out, so the aim stays until it is gone.
	public static bool isAttacking = false;

	public GameObject shooter;

	// Update is called once per frame
	void Update () {

		if (Constants.isGameStarted && !isAttacking && Input.GetMouseButtonDown(0)) {

			Vector3 point = Camera.main.ScreenPointToRay(Input.mousePosition).origin;
			transform.position = new Vector3(point.x, point.y, transform.position.z);

			Vector3 direction = transform.position - shooter.transform.position;
			direction.z = 0;
			direction = direction.normalized;

			shot_ratio_x = direction.x;
			shot_ratio_y = direction.y;
		}
	}
}
