using UnityEngine;

public class LoopingAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs an AudioSource on this object. Play is called on every frame.
		transform.audio.Play ();
	}
}
