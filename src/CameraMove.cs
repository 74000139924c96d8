using UnityEngine;

public class CameraMove : MonoBehaviour {

	/// <summary>
	/// Must be assigned, because Update reads it every frame.
	/// </summary>
	public Camera MotherCamera;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {

		// Copies the mother camera's position every frame; rotation and scale are left as they
		// are.
		transform.position = MotherCamera.transform.position;


	}
}
