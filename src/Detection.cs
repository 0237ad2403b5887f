/*
 * Snaps this rigidbody onto a parking spot the first time a ray along its local down axis hits an
 * object named Parking within 20 units: physics is frozen, x, z and rotation are copied from
 * parkingRef, height is kept, and parking is shown.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	
	public GameObject parking;
	public GameObject parkingRef;
	private bool parked =false;
	private RaycastHit hit;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		if(Physics.Raycast(transform.position, -fwd, out hit, 20)) {
			if(hit.collider.name == "Parking" && parked == false) {
			rigidbody.isKinematic = true;
			transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			parked = true;
			parking.SetActive(true);
			}
		}
	}
}
