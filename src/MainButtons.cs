using UnityEngine;
using ChartboostSDK;
/// <summary>
/// Btn_Play has an empty body, so anything wired to it does nothing.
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
    }


}
