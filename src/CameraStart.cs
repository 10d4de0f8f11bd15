/*
 * Each frame turns this camera partway toward the object named Stone, found once in Start, and
 * shares both transforms through static fields.
 */
using UnityEngine;

public class CameraStart : MonoBehaviour {
	public static Transform target;
	public static Transform _transform;

	Quaternion cameraRotation;

	void Start(){
		_transform=transform;
		target=GameObject.Find("Stone").transform;
	}

	void Update(){
		cameraRotation=Quaternion.LookRotation(target.position-_transform.position);
		_transform.rotation=Quaternion.Slerp(_transform.rotation,cameraRotation,0.2f*Time.maximumDeltaTime);
	}
}
