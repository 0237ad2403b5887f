using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject arrowTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Faces arrowTarget every frame, so the object keeps pointing at it.
        transform.LookAt(arrowTarget.transform);
	}
}
