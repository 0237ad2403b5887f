using UnityEngine;

public class TiltMover : MonoBehaviour {
	float speed=10.0F;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 dir = Vector3.zero;
		
		dir.x = -Input.acceleration.y;
		dir.z = Input.acceleration.x;
		
		
		// Caps the length at 1, so a diagonal tilt is no faster than a full tilt. The top speed is
		// 10 units per second.
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		dir *= Time.deltaTime;
		
		
		transform.Translate(dir * speed);
	}
}
