/*
 * Shows the end-of-level and pause overlays and handles their buttons. Each result dialog sets the
 * pause flag in TimeController, which stops the countdown and hides the steering wheel drawn by
 * Rotation. It then hides the driving pads and the pause button. The button handlers clear the
 * static flags in TimeController and Detection2 and then load a scene. Those static flags keep
 * their values across scene loads, so they must be reset here. A successful level also raises the
 * saved LevelOpen and Cash values.
 */
using UnityEngine;
using ChartboostSDK;
public class GameDialogs : MonoBehaviour
{

    public GameObject success;
    public GameObject failed;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;

    public GameObject allBG;

    public GameObject gearpad;
    public GameObject breakpad;
    public GameObject racepad;
    public GameObject siren;

    public TextMesh timesuccess;
    public TextMesh timefail;

    private int[] timeToCompleteLevels = { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165 };

    public GameObject btn_Paused;

    public GameObject loading;

    /// <summary>
    /// Static, so the value survives scene reloads. Btn_Restart flips it, which shows an
    /// interstitial on the first restart and then on every other one.
    /// </summary>
    public static bool gameinads = true;

    // Use this for initialization
    void Start()
    {
        Detection2.gamesover = false;
        Time.timeScale = 1;
        // Replaces the inspector value with a scene lookup. ShowAdd depends on this object being
        // found.
        btn_Paused = GameObject.Find("excavatorcontrollers/pause");
    }

    void Update()
    {
    }



    public void ShowAdd()
    {
        btn_Paused.SetActive(false);
    }

    public void Dia_Success()
    {
        TimeController.isGamePaused = true;
        if (Application.platform == RuntimePlatform.Android)
        {
            CBExternal.showInterstitial(CBLocation.Default);
            Debug.Log("*** Chartboost Interstitial() Called  ");
        }
        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
        // Progress is only raised, never lowered. For example, finishing scene 4 stores LevelOpen
        // 3 and makes Cash at least (4 - 2) * 1000 = 2000.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel - 1)
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel - 1);
        }
        if (PlayerPrefs.GetInt("Cash") < (Application.loadedLevel - 2) * 1000)
        {
            PlayerPrefs.SetInt("Cash", (Application.loadedLevel - 2) * 1000);
        }


    }

    public void Dia_Failed()
    {
        TimeController.isGamePaused = true;
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
        if (Application.platform == RuntimePlatform.Android)
        {
            CBExternal.showInterstitial(CBLocation.Default);
            Debug.Log("*** Chartboost Interstitial() Called  ");
        }
    }

    public void Dia_Paused(bool show)
    {
        paused.SetActive(show);
        allBG.SetActive(show);
        // The pads are visible exactly when the pause dialog is hidden.
        DisableVehControls(!show);
    }

    public void Dia_GameOver()
    {
        TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }

    public void Dia_TimesUp()
    {
        TimeController.isGamePaused = true;
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }

    /// <summary>
    /// Despite the name, passing true shows the gear, brake and race pads, and passing false hides
    /// them.
    /// </summary>
    public void DisableVehControls(bool active)
    {
        gearpad.SetActive(active);
        breakpad.SetActive(active);
        racepad.SetActive(active);
    }

    //Click

    public void Btn_Main()
    {
        Detection2.gamesover = false;
        TimeController.isTimeOver = false;
        TimeController.isGamePaused = false;
        Dia_Paused(false);
        failed.SetActive(false);
        // Sends "myval2" to the main camera and its parents before returning to scene 0.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("myval2");
        GameObject.FindWithTag("MainCamera").GetComponent<VehicleCamera>().enabled = false;

        Application.LoadLevel(0);

    }

    public void Btn_Restart()
    {

        // Alternates between showing an ad and skipping one, across restarts.
        if (gameinads)
        {
            AdMob.showInterstitial();
            gameinads = false;
        }
        else
        {
            gameinads = true;
        }
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("myval2");
        Dia_Paused(false);
        failed.SetActive(false);
        Detection2.gamesover = false;
        TimeController.isGamePaused = false;
        TimeController.isTimeOver = false;
        // Loading the current index restarts the level.
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
    }

    public void Btn_Next()
    {
        // The flags are reset so the next scene starts unpaused.
        Application.LoadLevel(Application.loadedLevel + 1);
        Detection2.gamesover = false;
        TimeController.isGamePaused = false;
        TimeController.isTimeOver = false;
    }



    public void Btn_Resume()
    {
        Dia_Paused(false);
        Detection2.gamesover = false;
        // Restores the time scale that TimeController's pause button set to 0.
        Time.timeScale = 1;
        TimeController.isGamePaused = false;
        TimeController.isTimeOver = false;
    }
}
