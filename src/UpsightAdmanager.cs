using UnityEngine;

/// <summary>
/// Keeps the ad service session alive across scenes and re-reports app open each time the game
/// returns from the background.
/// </summary>
public class UpsightAdmanager : MonoBehaviour
{
    // These values are generated when you create your app in the Upsight Developer Dashboard.

    public string androidAppToken;
    public string androidAppSecret;
    
    public string iosAppToken;
    public string iosAppSecret;

    private void Start()
    {
        DontDestroyOnLoad(gameObject);

        // Pass the application tokens into Upsight to initialize the Upsight Plugin for Unity.
        Upsight.init(androidAppToken, androidAppSecret, null);

        // The app open event helps track install, session and retention metrics.
        Upsight.requestAppOpen();
    }

    //Requests UpSight content for a placement
    public void SendContentRequest(string placement)
    {
        Upsight.sendContentRequest(placement, true, true, null);
       Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);

    }

    /// <summary>
    /// Upsight reports a fresh app open only on resume (pauseStatus false), so a return from the
    /// background counts as a new session.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            Upsight.requestAppOpen();
        }
    }

    private void Update()
    {
    }
}
