/*
 * Shows the banner and fades the screen in, then checks the fade's fadeFin flag every frame to set
 * statusBGM to 1. Restart and quit both set statusBGM to 11, hide the banner and show an
 * interstitial.
 */
using UnityEngine;

public class GameController2 : MonoBehaviour {

	[SerializeField]
 	private SoundControllerBGM scbgmObj;

	[SerializeField]
 	private SoundControllerMenu scmObj;

	public CanvasFadeInOut scrfadeObj;

	[SerializeField]
 	private GameObject fadeInOut;

	[SerializeField]
	private AdMobController admobObj;

	void Start () {
		RenderSettings.ambientLight = new Color32 (36, 36, 36, 1);

		if (fadeInOut) {
			fadeInOut.GetComponent<Canvas> ().enabled = true;
		} 
		 
		scrfadeObj.screenFadeIn ();
		admobObj.bannerView.Show ();
	}

	void Update(){
		// Clearing fadeFin means statusBGM is set only once for each finished fade.
		if (scrfadeObj.fadeFin) {
			scbgmObj.statusBGM = 1;
			scrfadeObj.fadeFin = false;
		}
	}

	public void restartGame(){
		scbgmObj.statusBGM = 11;
		Invoke ("goNextScene", 2.0f);
	}

	void goNextScene(){
		admobObj.hideBanner ();
		admobObj.ShowInterstitial ();
		Application.LoadLevel("scene1");
	}


	public void quitGame(){
		scbgmObj.statusBGM = 11;
		admobObj.hideBanner ();
		scrfadeObj.screenFadeOutQuick();
		// The interstitial shows after 2 s and quitSystem runs 1 s after that, so the app exits
		// about 3 s after quitGame.
		Invoke ("ShowInterstitial", 2.0f);
	}

	void quitSystem(){
		Application.Quit(); 
	}

	void ShowBanner(){
		admobObj.ShowBanner ();
	}


	void ShowInterstitial(){
		admobObj.ShowInterstitial ();
		Invoke ("quitSystem",1.0f);
	}
}
