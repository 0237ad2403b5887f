using UnityEngine;

public class VehicleController : MonoBehaviour {

	public GameObject excavator1;
    public GameObject excavator2;
	public GameObject dumper;

    public GameObject[] exc;
	// Use this for initialization
	void Start () {
        ActiveExc();
        GetComponent<AudioListener>().enabled = true;
	}

    /// <summary>
    /// Keeps only the excavator at index "choice". A missing key reads as 0, so the first one is
    /// kept.
    /// </summary>
    public void ActiveExc( )
    {
        for(int i=0;i<exc.Length;i++)
        {
            if (i != PlayerPrefs.GetInt("choice"))
            {
                exc[i].SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Hands control to the dumper. The chosen excavator loses its drive and steering scripts,
	/// and the dumper becomes non-kinematic and takes input.
	/// </summary>
	public void ChangeCar()
	{

        for (int i = 0; i < exc.Length; i++)
        {
            if (i == PlayerPrefs.GetInt("choice"))
            {
                exc[i].GetComponent<CarController>().enabled = false;
                exc[i].GetComponent<Rotation>().enabled = false;
            }
        }

		dumper.rigidbody.isKinematic=false;
		dumper.GetComponent<CarController>().enabled=true;
        dumper.GetComponent<CarController>().Default();
		dumper.GetComponent<Rotation>().enabled=true;
	}

	public void ApplyBreaks(bool a)
	{
		excavator1.SendMessage("ApplyBreaks");

        dumper.SendMessage("ApplyBreaks");
        
	}

    
}
