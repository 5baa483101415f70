using UnityEngine;

/// <summary>
/// On the main camera: keeps the camera's z, which Shot uses while the camera follows a shot.
/// </summary>
public class Camera_Settings : MonoBehaviour {

	public static float camera_pos_z;

	void Awake(){
		camera_pos_z = transform.position.z;
	}
}
