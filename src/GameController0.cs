/*
 * Skips straight to scene1 once a first-run flag is stored; otherwise startGame saves the toggle
 * as LANG_JAPANESE (1 or 0), sets the flag, then loads scene1.
 */
using UnityEngine;

public class GameController0 : MonoBehaviour {

	[SerializeField]
	private UnityEngine.UI.Toggle toggleObj;

	void Awake () {
		if(PlayerPrefs.GetString("PLAY_FIRST")=="already"){
			goNextScene();
		}
	}
	void Start () {
		toggleObj.isOn = false;
	}

	public void startGame(){
		int pLang = 0;
		if(toggleObj.isOn==true){
			pLang = 1;
		}
		PlayerPrefs.SetInt("LANG_JAPANESE",pLang);
		PlayerPrefs.SetString ("PLAY_FIRST","already");
		PlayerPrefs.Save ();
		// The one-second delay happens after saving.
		Invoke ("goNextScene", 1.0f);

	}

	void goNextScene(){
		Application.LoadLevel("scene1");
	}

}
