using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 
	}
	void Changemat()
	{
			}
	// Update is called once per frame
	void Update () {
	
		// 18 degrees per second around Y, so a full turn takes 20 seconds.
		transform.Rotate (0, 18 * Time.deltaTime, 0);

	}
}
