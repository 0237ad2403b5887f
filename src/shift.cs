using UnityEngine;

public class shift : MonoBehaviour {
		
	public Texture redTexture;
	public Texture whiteTexture;
	public GameObject carBody;
	// Use this for initialization
	void Start () {
	
		// isRed defaults to false, which gives the white body when no truck was chosen.
		if (excavatorselectionscript.isRed)
		{
			carBody.renderer.material.mainTexture = redTexture;
		}
		else if (!excavatorselectionscript.isRed)
		{
			carBody.renderer.material.mainTexture = whiteTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
