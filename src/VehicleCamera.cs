using UnityEngine;

/// <summary>
/// Keeps the main camera at the offset it starts with from its target: the excavator while the
/// dumper is loaded, then the dumper once ChangeTarget arrives.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;
	Vector3 offset;

	void Start () {
		offset = transform.position - target.position;
	}

	void LateUpdate () {
		transform.position = target.position + offset;
	}

	void ChangeTarget () {
		target = GetComponent<VehicleController> ().dumper.transform;
	}
}
