using UnityEngine;

public class tyrerot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(2,0 ,0);
	}
}
