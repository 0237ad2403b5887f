using UnityEngine;

public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.localPosition = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y+0.1f,this.transform.localPosition.z);
	}
}
