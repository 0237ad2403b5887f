/*
 * Tests whether the pointer's screen ray hits a given object first. The static HitChecker
 * overloads forward to the shared instance created in Start, so they work only after Start has
 * run. Neither test checks whether a mouse button is pressed.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {

    RaycastHit hit;
    Ray ray;

    public static Mybutton mybutton;

	// Use this for initialization
	void Start () 
    {
        mybutton=new Mybutton();
	}

    public static bool HitChecker(GameObject button)
    {
        return mybutton.Basichit(button);

    }

    public static bool HitChecker(GameObject button,Camera hcamera)
    {
        return mybutton.Basichit(button, hcamera);

    }




    /// <summary>
    /// Returns true only when a collider is hit and belongs to button. With no hit, or with another
    /// object in front, it returns false.
    /// </summary>
    public bool  Basichit(GameObject button)
    {
        ray=Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
           
            if (hit.collider.gameObject == button)
            {
               
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

    public bool Basichit(GameObject button,Camera camera)
    {
        ray = camera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {

            if (hit.collider.gameObject == button)
            {

                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

}
