/*
 * Runs a one-time store tutorial. When enabled it either hides itself, if already shown, or
 * disables every store button's collider and opens the welcome dialog. Each step re-enables only
 * the next button to press and animates an arrow or button. It advances on a dialog continue
 * handler or a NewStoreScript or TopBarScript event. The order is welcome, gun upgrade intro, gun
 * panel, gun upgraded, back, shield details, special panel, shield upgraded, then complete. The
 * last step restores all colliders, saves the shown flag and deactivates the object.
 */
using UnityEngine;

public class StoreTutorial : MonoBehaviour {
	
	public GameObject bg;
	
	public GameObject welcomeDialog;
	
	public GameObject upgradeGunDialog;
	
	public GameObject upgradeGunDetailsDialog;
	public GameObject upgradeGunArrow;
	
	public GameObject upgradeGunSuccessDialog;
	
	public GameObject upgradeShieldDetailDialog;
	public GameObject upgradeShieldArrow;
	
	public GameObject upgradeShieldSuccessDialog;
	
	public GameObject tutorialCompleteDialog;
	
	public GameObject gunPanelArrow;
	public GameObject backArrow;
	public GameObject specialArrow;
	
	public GameObject btnAirStrike;
	public GameObject btnLaserBomb;
	public GameObject btnAddCash;
		
	public tk2dUIItem btnBack;
	public tk2dUIItem btnGunLeft;
	public tk2dUIItem btnGunRight;
	public GameObject btnShieldUpgrade;
	public tk2dUIItem btnUpgradeGun;
	
	public tk2dUIItem btnBuyGun;
	public tk2dUIItem btnSelectGun;
	public GameObject btnPlay;
	
	public tk2dUIItem btnGunPanel;
	public tk2dUIItem btnHeliPanel;
	public tk2dUIItem BtnSpecialPanel;
	
	public GameObject btnHealthUpgrade;

	void Awake () {
	}
	
	void OnEnable()
	{
		// Once the tutorial has been shown, this object turns itself off and adds no handlers.
		if(PreferenceManager.getStoreTutorialShown())
		{
			// NEW TUTORIAL SHOWN HIDE THIS AGAIN!
			this.gameObject.SetActive(false);
			// Returning before subscribing is harmless for OnDisable, since removing a handler
			// that was never added does nothing in C#.
			return;
		}else{
			disableColliders();
			bg.SetActive(true);
			welcomeDialog.SetActive(true);	
		}
		
		// These handlers stay subscribed only while the tutorial runs. OnDisable removes them,
		// including when OnCompleteTutorialContinue deactivates the object.
		NewStoreScript.OnGunUpgraded	+= OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded	+= OnShieldUpgraded;
		NewStoreScript.onGunPanelPressed += onGunPanelPressed;
		NewStoreScript.onSpecialPanelPressed += onSpecialPanelPressed;
        TopBarScript.onBackPressed       += onBackPressed;
	}
	
	void OnDisable()
	{
		NewStoreScript.OnGunUpgraded	-= OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded	-= OnShieldUpgraded;
		NewStoreScript.onGunPanelPressed -= onGunPanelPressed;
		NewStoreScript.onSpecialPanelPressed -= onSpecialPanelPressed;
        TopBarScript.onBackPressed       -= onBackPressed;
	}
	
	void OnWelcomeContinuePressed()
	{
		welcomeDialog.SetActive(false);
		
		// The gun upgrade button is made pressable here, ahead of the gun panel step that points
		// to it.
		enableCollider(btnUpgradeGun.gameObject, true);
		upgradeGunDialog.SetActive(true);
	}
	
	void OnUpgradeGunContinuePressed()
	{
		upgradeGunDialog.SetActive(false);
		bg.SetActive(false);
		
		gunPanelArrow.SetActive(true);
		// The arrow moves back and forth between its current x and 50 units left.
		// onGunPanelPressed cancels the tween and hides the arrow.
		LeanTween.moveX(gunPanelArrow, gunPanelArrow.transform.position.x - 50, 0.5f).setLoopPingPong();
		enableCollider(btnGunPanel.gameObject, true);
	}
	
	void onGunPanelPressed()
	{
		LeanTween.cancel(gunPanelArrow);
		gunPanelArrow.SetActive(false);
		
		upgradeGunDetailsDialog.SetActive(true);
		
		LeanTween.scale(btnUpgradeGun.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
		LeanTween.moveX(upgradeGunArrow, upgradeGunArrow.transform.position.x - 30, 0.5f).setLoopPingPong();
	}
	
	/// <summary>
	/// Stops the button pulse and resets its scale, then locks both gun buttons, so the player can
	/// only go on through the success dialog.
	/// </summary>
	void OnGunUpgraded()
	{
		LeanTween.cancel(btnUpgradeGun.gameObject);
		
		btnUpgradeGun.transform.localScale = Vector3.one;
		
		
		enableCollider(btnGunPanel.gameObject, false);
		
		upgradeGunDetailsDialog.SetActive(false);
		enableCollider(btnUpgradeGun.gameObject, false);
		
		bg.SetActive(true);
		upgradeGunSuccessDialog.SetActive(true);
	}
	
	void OnGunUpgradeSuccessContinue()
	{
		upgradeGunSuccessDialog.SetActive(false);
		bg.SetActive(false);
		
		enableCollider(btnBack.gameObject, true);
		backArrow.SetActive(true);
		
		LeanTween.moveY(backArrow, backArrow.transform.position.y - 50, 0.5f).setLoopPingPong();
	}
	
	/// <summary>
	/// Locks the back button again and opens the shield step, with the shield button as the only
	/// one re-enabled.
	/// </summary>
	void onBackPressed()
	{
		enableCollider(btnBack.gameObject, false);
		LeanTween.cancel(backArrow);
		backArrow.SetActive(false);
		
		enableCollider(btnShieldUpgrade, true);
		upgradeShieldDetailDialog.SetActive(true);
		bg.SetActive(true);
	}
	
	
	void OnUpgradeShieldContinuePressed()
	{
		upgradeShieldDetailDialog.SetActive(false);
		bg.SetActive(false);
		
		enableCollider(BtnSpecialPanel.gameObject, true);
		specialArrow.SetActive(true);
		
		LeanTween.moveX(specialArrow, specialArrow.transform.position.x - 50, 0.5f).setLoopPingPong();
	}
	
	void onSpecialPanelPressed()
	{
		LeanTween.cancel(specialArrow);
		specialArrow.SetActive(false);
		
		// The shield button was already made pressable in onBackPressed; here it only starts
		// pulsing.
		LeanTween.scale(btnShieldUpgrade, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
		LeanTween.moveX(upgradeShieldArrow, upgradeShieldArrow.transform.position.x - 30, 0.5f).setLoopPingPong();
		upgradeShieldArrow.SetActive(true);
		
		
	}
	
	void OnShieldUpgraded()
	{
		LeanTween.cancel(btnShieldUpgrade);
		
		btnShieldUpgrade.transform.localScale = Vector3.one;
		
		upgradeShieldDetailDialog.SetActive(false);
		
		enableCollider(btnShieldUpgrade, false);
		
		upgradeShieldSuccessDialog.SetActive(true);
		bg.SetActive(true);
		
		upgradeShieldArrow.SetActive(false);
	}
	
	/// <summary>
	/// bg stays visible behind the completion dialog until the final step hides it.
	/// </summary>
	void OnShieldUpgradeSuccessContinue()
	{
		upgradeShieldSuccessDialog.SetActive(false);
		
		tutorialCompleteDialog.SetActive(true);
	}
	
	void OnCompleteTutorialContinue()
	{
		tutorialCompleteDialog.SetActive(false);
		
		bg.SetActive(false);
		
		// Restores all 15 buttons, including those never enabled during the steps, and leaves the
		// play button pulsing.
		enableColliders();
		
		LeanTween.scale(btnPlay, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
		
		// Saving this flag makes every later OnEnable hide the tutorial at once.
		PreferenceManager.setStoreTutorialShowin();
		
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Covers the same 15 buttons as enableColliders, so a button added to one list must also be
	/// added to the other.
	/// </summary>
	void disableColliders()
	{
		this.enableCollider(btnBack.gameObject, false);
		this.enableCollider(btnGunLeft.gameObject, false);
		this.enableCollider(btnGunRight.gameObject, false);
		this.enableCollider(btnHealthUpgrade, false);
		this.enableCollider(btnShieldUpgrade, false);
		this.enableCollider(btnUpgradeGun.gameObject, false);
		
		this.enableCollider(btnBuyGun.gameObject, false);
		this.enableCollider(btnSelectGun.gameObject, false);
		this.enableCollider(btnPlay, false);
		
		this.enableCollider(btnHeliPanel.gameObject, false);
		this.enableCollider(btnGunPanel.gameObject, false);
		this.enableCollider(BtnSpecialPanel.gameObject, false);
		
		this.enableCollider(btnAirStrike, false);
		this.enableCollider(btnLaserBomb, false);
		this.enableCollider(btnAddCash, false);
	}
	
	
	public void enableColliders()
	{
		this.enableCollider(btnBack.gameObject, true);
		this.enableCollider(btnGunLeft.gameObject, true);
		this.enableCollider(btnGunRight.gameObject, true);
		this.enableCollider(btnHealthUpgrade, true);
		this.enableCollider(btnShieldUpgrade, true);
		this.enableCollider(btnUpgradeGun.gameObject, true);
		
		this.enableCollider(btnBuyGun.gameObject, true);
		this.enableCollider(btnSelectGun.gameObject, true);
		this.enableCollider(btnPlay, true);
		
		this.enableCollider(btnHeliPanel.gameObject, true);
		this.enableCollider(btnGunPanel.gameObject, true);
		this.enableCollider(BtnSpecialPanel.gameObject, true);
		
		this.enableCollider(btnAirStrike, true);
		this.enableCollider(btnLaserBomb, true);
		this.enableCollider(btnAddCash, true);
	}
	
	/// <summary>
	/// Every button passed in must have a collider attached.
	/// </summary>
	private void enableCollider(GameObject btn, bool flag)
	{
		btn.collider.enabled = flag;
	}
	
}
