/*
 * Spawns a car from prefab_car once each time the Player-tagged truck comes within 70 to 100 units
 * of this point. It also destroys the vehicle tagged trafic1 once it is more than 70 units from
 * the truck, then looks for the next one after two seconds.
 */
using UnityEngine;
using System.Collections;

public class spawn : MonoBehaviour {

	GameObject car;
	GameObject truck;
	public GameObject prefab_car;
	float distance ;
	float distance2;
	bool spawned;
	public  GameObject traficV;
	// Use this for initialization
	void Start () {
		FindTrafficVehicle ();
		spawned = false;
		truck = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {


		distance = Vector3.Distance (truck.transform.position, transform.position);
		// For example, at 85 units one car spawns; spawned then stays true until the distance
		// leaves the band, such as 60 or 120.
		if (distance > 70 && distance < 100 && spawned == false) {

			car = ( GameObject)Instantiate (prefab_car, transform.position, Quaternion.identity);		
			spawned=true;
		}
		if(traficV)
		{
						
			distance2 = Vector3.Distance(truck.transform.position, traficV.transform.position);
			if(distance2 > 70 )
			{
				Destroy(traficV);			

				StartCoroutine("delaySearch");
			}
		}
			if (distance < 70 || distance > 100) {

			spawned=false;
				
		}
			if(distance2 > 100)
		{
			Destroy(traficV);
			StartCoroutine("delaySearch");
		}
	



	}
	void FindTrafficVehicle()
	{
		traficV = GameObject.FindWithTag("trafic1");

	}
	IEnumerator delaySearch()
	{		yield return new WaitForSeconds(2f);
		FindTrafficVehicle();
	
	}



}
