/*
 * On start, logs one analytics design event whose path includes the saved level number, sets the
 * current scene to LOADING, and loads BattleShipScene.
 */
using UnityEngine;

public class SwitchScreenScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:LoadingStart:LoadingEnd:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Level" + 
			                                                 PreferenceManager.getLevelNumber().ToString() + ":PlayButton:LoadingStart");
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			
			Application.LoadLevel("BattleShipScene");	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
