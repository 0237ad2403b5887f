using UnityEngine;
using ChartboostSDK;
/// <summary>
/// Btn_Play loads the vehicle selection, scene 1, as the menu's play button does.
/// </summary>
public class MainButtons : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Btn_Play()
    {
        Application.LoadLevel(1);
    }


}
