/*
 * Flies a pooled player laser missile or torpedo at an enemy. fire resets the state and recomputes
 * laser damage from the saved level. It then picks a target among objects tagged enemy and starts
 * either the homing routine or the level torpedo routine; with no active target it explodes at
 * once. If kill shots are on, the level is not a multiple of five, and the target's health is
 * below LASER_DAMAGE, the HUD is hidden, the missile camera is shown and time runs at one tenth.
 * Exploding runs once, enables the collider for blastTime, then restores time scale, blast time
 * and camera before recycling.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
public class LaserMissile : MonoBehaviour
{

	protected GameObject target;
	public float rotationSpeed;
	public float laserSpeed;
	public float torpedoSpeed;

	public float blastTime;
	public MeshRenderer meshRenderer;
	public BoxCollider collider;
	public GameObject cam;
	public ParticleSystem blast;
	public ParticleSystem Thrust;
	
	
	private string fireRoutineName=string.Empty;
	
	private int mLaserLevel;
	
	private EnemyScript enemyScript;
	
	/// <summary>
	/// Keeps the configured blastTime so explodeRoutine can restore it after a kill shot shortens
	/// it to 0.5.
	/// </summary>
	private float tempBlastTime;
	
	private bool isTorpedo;
	
	/// <summary>
	/// Set in fire and checked by explode, so the several callers (no target, lost target,
	/// proximity) start the explosion only once.
	/// </summary>
	private bool hasExploded;
	
	private void OnEnable(){
		blast.Stop();
		Thrust.Play();
	}
	
	public void fire(bool pTorpedo){
		isTorpedo=pTorpedo;
		hasExploded=false;
        blast.Stop();
        // The snapshot is taken before the kill-shot branch may overwrite blastTime.
        tempBlastTime = blastTime;
		Thrust.Play();
		cam.SetActive(false);
		meshRenderer.enabled=true;
        setValueDetails();
        target = getTarget();
		
		
		if(target!=null && target.activeSelf){
			enemyScript = target.GetComponent<EnemyScript>();
            if (Constants.isKillShot && enemyScript.health < Constants.LASER_DAMAGE&& PreferenceManager.getLevelNumber() % 5 != 0)
            {
				HudScript hudManager=GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
				if (hudManager != null)
                {
					hudManager.hudItems.SetActive(false);
					hudManager.gameItems.SetActive(false);
					hudManager.aim.SetActive(false);
					hudManager.crossHair.SetActive(false);
				}
                cam.SetActive(true);
                blastTime=0.5f;
                // In slow motion, the 0.5 s WaitForSeconds in explodeRoutine uses scaled time and
                // so lasts about 5 real seconds.
                Time.timeScale = 0.1f;
            }
			fireRoutineName=isTorpedo?"torpedoRoutine":"fireRoutine"; 
			Debug.Log("FireRoutine : "+fireRoutineName);
			StartCoroutine(fireRoutineName);
		}
		else{
			explode();
		}
	}
    private GameObject getTarget()
    {
       // Sorting by name gives a stable selection order between calls.
       GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy").OrderBy(go=>go.name).ToArray();
		for (int i=0,arraysize=enemies.Length; i<arraysize; i++)
		{
			
				Debug.Log("Name:::"+enemies[i].name);
			
		}
        if (enemies.Length == 0)
        {
            return null;
        }
        // When getGameTutorialShowin is false, the first enemy by name is returned whether or not
        // it is visible; otherwise a visibility search is used.
        if (!PreferenceManager.getGameTutorialShowin())
        {
            if (enemies[0].GetComponent<HealthScript>().renderObject.renderer.isVisible)
            {
                return enemies[0];
            }
            else
            {
                return enemies[0];
            }
        }
        else
        {
            if (isTorpedo)
            {
                return getTargetTorpedoVisible(enemies);
            }
            else
            {
                return getTargetVisible(enemies);
            }

        }
    }

    private GameObject getTargetVisible(GameObject[] enemies)
    {
        // Scans from the end of the sorted array, skipping names containing Soldier, and returns
        // the first visible enemy. It returns null if none is visible, and fire then explodes at
        // once.
        for (int i = enemies.Length - 1; i > -1; i--)
        {
            if (!enemies[i].name.Contains("Soldier"))
            {
								Debug.Log("Temp name : "+enemies[i]);
                if (enemies[i].GetComponent<HealthScript>().renderObject.renderer.isVisible)
                {
                    
                    return enemies[i];
                }
            }
        }
        return null;
    }

    private GameObject getTargetTorpedoVisible(GameObject[] enemies)
    {
        for (int i = enemies.Length - 1; i > -1; i--)
        {
            // Torpedoes also skip names containing Air.
            if (!enemies[i].name.Contains("Air") && !enemies[i].name.Contains("Soldier"))
            {
                if (enemies[i].GetComponent<HealthScript>().renderObject.renderer.isVisible)
                {
				Debug.Log("target name : "+enemies[i].name);
                    return enemies[i];
                }
            }
        }
        return null;
    }

    private void setValueDetails()
    {

        mLaserLevel = PreferenceManager.getLaserLevel();
		// Damage grows by 5 per level, so level 4 gives 120; the value is stored in shared
		// Constants for the kill-shot check.
		Constants.LASER_DAMAGE=100 + (mLaserLevel * 5);
		Debug.Log("LASER_DAMAGE"+Constants.LASER_DAMAGE);
		
    }

    IEnumerator explodeRoutine(){
		Methods.playSound(audio);
		StopCoroutine("fireRoutineName");
		meshRenderer.enabled=false;
		// The collider is enabled only for the blast window.
		collider.enabled=true;
        Thrust.Stop();
		blast.Play();
		yield return new WaitForSeconds(blastTime);
		collider.enabled=false;
        // Normal speed is restored whether or not slow motion was applied.
        Time.timeScale = 1f;
        blastTime = tempBlastTime;
        cam.SetActive(false);
		this.Recycle();
	}
	
	public void explode(){
		
		if(hasExploded){
			return;	
		}
		hasExploded=true;
		if(isTorpedo){
			StopCoroutine("torpedoRoutine");
		}
		else{
			StopCoroutine("fireRoutine");
		}
		StartCoroutine("explodeRoutine");
	}
	
	IEnumerator fireRoutine(){
		
		while(true){
			yield return new WaitForEndOfFrame();
			if(target == null || !target.activeSelf){
				explode();
				yield break;
			}
			Vector3 targetPos= target.transform.position;
			Vector3 newRotation=Quaternion.LookRotation(targetPos-transform.position).eulerAngles;
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(newRotation),rotationSpeed * Time.deltaTime);
			transform.position += transform.forward * laserSpeed * Time.deltaTime;
			// Lasers detonate within 5 units of the target; torpedoes use 2.
			if(Vector3.Distance(transform.position,targetPos)<=5f){
				explode();
			}
			yield return Methods._sync(this); 
		}
	}
	
	IEnumerator torpedoRoutine(){
		transform.LookAt(target.transform.position);
		// Pitch and roll are zeroed, so the torpedo travels level, only yawed toward the target,
		// and it is not re-aimed afterward.
		transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
		while(true){
			yield return new WaitForEndOfFrame();
			if(target == null || !target.activeSelf){
				explode();
				yield break;
			}
			Vector3 targetPos= target.transform.position;
			transform.position+=(transform.forward*(Time.deltaTime*torpedoSpeed));
			if(Vector3.Distance(transform.position,targetPos)<=2f){
				explode();
			}
			yield return Methods._sync(this); 
		}
	}
}
