// Stand-in for NGUI's button message: a click on its object sends functionName to target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnMouseUpAsButton ()
	{
		target.SendMessage (functionName);
	}
}
