/*
 * Runs a level's countdown, the pause button, and the arrow buttons that slide the truck. Each
 * frame it moves the truck while an arrow is held, then reads a click through cam. Any mouse
 * release stops the truck. The frame ends by lowering the timer and updating the text. The static
 * isTimeOver and isGamePaused flags are shared with GameDialogs and read by Rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
public class TimeController : MonoBehaviour
{

    public GameObject excavator1;
    public GameObject dumper;
    public TextMesh timeTM;

    public float timeToCompleteLevel;

    public static bool isTimeOver;
    public static bool isGamePaused;

    public GameObject buttonPaused;


    public GameObject arrowleft;
    public GameObject arrowright;
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    bool checkIt;

    bool moveLeft;
    bool moveRight;

    public GameObject truck;





    int[] timeToCompleteLevels = { 180, 0, 0, 180, 160, 140, 180, 180, 180, 180, 160, 140, 120, 160, 150, 140, 130, 120, 120, 120, 120, 120, 120 };

    // Exit Dialog
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;


    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // Start always begins the countdown at 100 seconds.
        timeToCompleteLevel = 100f;
        checkIt = false;
        isTimeOver = false;
        isGamePaused = false;
        
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }

    // Update is called once per frame
    void Update()
    {


        if (moveLeft)
        {
            // Moves 1 unit per second along the camera's axis, only while x stays within 2.8 to
            // 9.2. The bound is checked before each step, so one frame's step can pass it.
            if (truck.transform.position.x >= 2.8f)
            {
                truck.transform.Translate(-1f * Time.deltaTime, 0, 0f, Camera.main.transform);
            }

        }

        if (moveRight)
        {

            if (truck.transform.position.x <= 9.2f)
            {
                truck.transform.Translate(1f * Time.deltaTime, 0, 0f, Camera.main.transform);
            }

        }


        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject == buttonPaused)
            {
                // Freezing timeScale also makes Time.deltaTime 0, which halts the truck movement
                // and the countdown.
                GetComponent<GameDialogs>().Dia_Paused(true);
                isGamePaused = true;
                Time.timeScale = 0;
            }

            if (hit.collider.gameObject == arrowleft)
            {

                moveLeft = true;

            }

            if (hit.collider.gameObject == arrowright)
            {
                moveRight = true;
            }

        }


        // Any release stops both directions, wherever the pointer is.
        if (Input.GetMouseButtonUp(0))
        {
            moveLeft = false;
            moveRight = false;
        }






        // Stops lowering once the value drops below 0. For example, 0.01 with a 0.02 s frame
        // becomes -0.01 and then stays there.
        if (timeToCompleteLevel >= 0 && !isGamePaused)
        {
            timeToCompleteLevel -= Time.deltaTime;
        }

        // Only scene 5, the time-trial mode in LevelSelection, ends on timeout. isTimeOver ensures
        // the dialog fires once.
        if (Application.loadedLevel == 5 && timeToCompleteLevel < 0 && !isTimeOver && Detection2.gamesover == false)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
            isTimeOver = true;
            Time.timeScale = 0;
            if (Application.platform == RuntimePlatform.Android)
            {
                CBExternal.showInterstitial(CBLocation.Default);
                Debug.Log("*** Chartboost Interstitial() Called  ");
            }

        }


        // The cast truncates toward zero, so -0.01 displays as "0 Sec".
        timeTM.text = ((int)timeToCompleteLevel) + " Sec";



    }

    /// <summary>
    /// Shows the times-up dialog after t seconds of scaled time.
    /// </summary>
    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }

}
