using UnityEngine;

public class drivetrafic : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Moves along local X at speed units per second. A negative speed drives backwards.
		transform.Translate (Time.deltaTime * speed , 0 ,0);
	}
}
