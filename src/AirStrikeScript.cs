/*
 * Runs the air strike power. launchStrike rereads the upgrade level, shows the planes and tweens
 * this object 1200 units forward over 10 seconds. resetPosition then moves it back, hides the
 * planes and raises OnAirstrikeComplete. moveJets, while it runs for a plane, watches that plane's
 * z distance to the player and releases one batch of randomly tilted pooled bombs. setPowerDetails
 * decides the bomb and plane counts and writes the shared damage value.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {

	public GameObject player;
	public GameObject jet;
	public GameObject[] planes;
	
	public AirStrikeBomb bombPrefab;
	/// <summary>
	/// Each bomb is tilted on x and z by a random 0–15 degrees with a random sign.
	/// </summary>
	private const float MAX_THROW_ANGLE = 15;
	private const float DROP_BOMB_DISTANCE= 0.5f;
	private float distance;
	public float SPEED = 200f;
	
	private const float ROTATION_SPEED = 100f;
	private int mAirStrikeLevel;
	public int mTotalBombs;
	private int mTotalPlanes;         
    private bool bombsDropped;
    private Vector3 startingPos;

    public AudioSource jetSound;
    public AudioSource launchSound;

    public static event System.Action OnAirstrikeComplete;
    
	// Use this for initialization
	void Start () {
        setPowerDetails();
		// The pool is sized from the bomb count that setPowerDetails has just read, so these two
		// calls must stay in this order.
		ObjectPool.CreatePool<AirStrikeBomb> (bombPrefab,mTotalBombs);
	}

    public void launchStrike() {

        resetPowerSettings();       
        LeanTween.moveLocalZ(this.gameObject, 1200, 10f).setOnComplete(resetPosition);
        Methods.playSound(jetSound);
    }

    public void resetPosition() {
        LeanTween.moveLocalZ(this.gameObject, -250, 1);
        // The planes array must hold at least mTotalPlanes entries, which can be up to 4.
        for (int i = 0; i < mTotalPlanes; i++) {
            planes[i].SetActive(false);
        }

        // The event is null when nothing is subscribed, so the null check avoids an exception.
        if (OnAirstrikeComplete != null) {
            OnAirstrikeComplete();
        }
    }

    public void resetPowerSettings() {
        bombsDropped = false;
        setPowerDetails();
        for (int i = 0; i < mTotalPlanes; i++) {
            planes[i].SetActive(true);
        }
    }
	
	IEnumerator moveJets(GameObject Jetplane){
		while (true) {
			yield return new WaitForEndOfFrame ();
			
			distance = (Jetplane.transform.position.z - player.transform.position.z);
			
			// bombsDropped limits the drop to one batch per strike until resetPowerSettings clears
			// it; the trigger is a z gap under 0.5 units.
			if (Mathf.Abs(distance) < DROP_BOMB_DISTANCE && !bombsDropped) {
				Methods.playSound(launchSound);
                bombsDropped = true;
                for (int i = 0; i < mTotalBombs; i++) {
                    // The integer Random.Range(0, 100) gives 0–99, so the values 51–99 choose −1
                    // (49 of 100) and the rest choose +1.
                    float tempSign = Random.Range(0, 100) > 50 ? -1 : 1;
                    float tempSign2 = Random.Range(0, 100) > 50 ? -1 : 1;

                    AirStrikeBomb bomb = ObjectPoolExtensions.Spawn<AirStrikeBomb> (bombPrefab, Jetplane.transform.position, Quaternion.Euler(tempSign2 * Random.Range(0, MAX_THROW_ANGLE), 0, tempSign * Random.Range(0, MAX_THROW_ANGLE)));
                    // Each bomb explodes when it comes within 5 units of height 3.
                    bomb.dropBomb(3);
					
				}
                StartCoroutine("recycleSelf");
			}
			yield return Methods._sync(this);
		}
	}

    /// <summary>
    /// After 5 seconds this stops moveJets, raises completion and hides the planes.
    /// </summary>
    IEnumerator recycleSelf() {
        yield return new WaitForSeconds(5f);
        StopCoroutine("moveJets");
        if (OnAirstrikeComplete != null) {
            OnAirstrikeComplete();
        }
        for (int i = 0; i < mTotalPlanes; i++) {
            planes[i].SetActive(false);
        }
    }

    /// <summary>
    /// At or above LV_AIRSTRIKE_3 (but below 4) there are 25 bombs and 3 planes. Damage is 20 +
    /// level × 5, so level 4 gives 40.
    /// </summary>
    public void setPowerDetails() {
        mAirStrikeLevel = PreferenceManager.getAirStrikeLevel();

        if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_4) {
            mTotalBombs = 35;
            mTotalPlanes = 4;
        } else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3) {
            mTotalBombs = 25;
            mTotalPlanes = 3;
        } else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2) {
            mTotalBombs = 20;
            mTotalPlanes = 2;
        } else {
            mTotalPlanes = 2;
            mTotalBombs = 15;
        }
        
        Constants.AIRSTRIKE_DAMAGE = (20 + mAirStrikeLevel * 5);
    }
	
}
