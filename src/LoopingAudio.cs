using UnityEngine;

public class LoopingAudio : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs an AudioSource on this object. Play starts the clip again each time it ends.
		if (!transform.audio.isPlaying)
			transform.audio.Play ();
	}
}
