using UnityEngine;


public class Arrow : MonoBehaviour {


	public Transform arrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns this object's forward axis toward the assigned transform every frame.
		transform.LookAt(arrow);

	}
}
