/*
 * Keeps one persistent object that calls static methods on an Android Java class when the app
 * starts, pauses, resumes or quits. Pause and quit pass a delay in milliseconds taken from the
 * energy timer, and resume asks the Java side to stop its service.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {

    public static AndroidJavaObject fuelPushServiceApi;

    void Start()
    {
        // Destroy is deferred to the end of the frame, so a duplicate returns here at once.
        if (GameObject.FindGameObjectsWithTag("FuelServiceManager").Length > 1)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);
        // Attaches this thread to the Java VM before the JNI calls made below.
        AndroidJNI.AttachCurrentThread();
        AppExit(-5000);
    }

    void Update()
    {

    }

    /// <summary>
    /// Looks up the current activity, then calls the Java method appExit with the given delay in
    /// milliseconds and a fixed second argument.
    /// </summary>
    public void AppExit(int timeToNotify)
    {
        using (AndroidJavaClass unityPlayerJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            
            using (AndroidJavaObject currentActivityJO = unityPlayerJC.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                AndroidJavaClass fuelPushServiceJC = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");

                fuelPushServiceJC.CallStatic("appExit", timeToNotify, 86400);
            }
        }
    }
    
    public void AppResume()
    {
        using (AndroidJavaClass unityPlayerJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {

            using (AndroidJavaObject currentActivityJO = unityPlayerJC.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                AndroidJavaClass fuelPushServiceJC = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");

                fuelPushServiceJC.CallStatic("StopService");
            }
        }
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Debug.Log("EnergyTime" + EnergyHandler.REMAINING_TIME_IN_SECONDS);
            // With 12.5 seconds left the delay is 12500 ms. At 5 seconds or less a fixed negative
            // value is sent instead.
            if (EnergyHandler.REMAINING_TIME_IN_SECONDS > 5)
            {
                print("OnApplicationPAUSE.... Timer" + EnergyHandler.REMAINING_TIME_IN_SECONDS);
                AppExit((int)(EnergyHandler.REMAINING_TIME_IN_SECONDS * 1000));
            }
            else { AppExit(-2000); }
        }
        else
        {
            print("OnApplicationRESUME.... Timer" + EnergyHandler.REMAINING_TIME_IN_SECONDS);
            print("OnApplicationResume");
            AppResume();
        }
    }

    void OnApplicationQuit()
    {
        // On quit the content is shown first, then the remaining energy time is sent in
        // milliseconds.
        Debug.Log("Showing Interstitial Ad");
        AdManager.ShowPHContent("level_complete");
        AppExit((int)(EnergyHandler.REMAINING_TIME_IN_SECONDS * 1000));
    }
}
