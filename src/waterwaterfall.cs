using UnityEngine;

public class waterwaterfall : MonoBehaviour {
	public GameObject water, waterfall;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
	// This needs a collider on the object. It only shows the waterfall and never hides it.
	waterfall.SetActive (true);
	}
}
