using UnityEngine;

public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (3 , 0, 0);
	}
}
