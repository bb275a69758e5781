using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen Image on the fade canvas: in goes from black to clear, out from clear to
/// black, quick faster than catch (the slow fade of being caught and of the ending). fadeFin turns
/// false when a fade starts and true when it ends. A fade may start before this script's Start.
/// </summary>
public class CanvasFadeInOut : MonoBehaviour {

	[SerializeField] private Image fadeImage;
	[SerializeField] private float fadeSpeedIn = 1.0f;		// 1秒あたりのアルファ変化
	[SerializeField] private float fadeSpeedQuick = 2.0f;
	[SerializeField] private float fadeSpeedCatch = 0.25f;
	public bool fadeFin = false;
	private float fadeAlpha;
	private float fadeAlphaTo;
	private float fadeSpeed;	// 0ならフェードしていない

	void Update () {
		if (fadeSpeed <= 0.0f) {
			return;
		}
		fadeAlpha = Mathf.MoveTowards(fadeAlpha, fadeAlphaTo, fadeSpeed * Time.deltaTime);
		fadeColor();
		if (fadeAlpha == fadeAlphaTo) {
			fadeSpeed = 0.0f;
			fadeFin = true;
		}
	}

	public void screenFadeIn() {
		fadeStart(1.0f, 0.0f, fadeSpeedIn);
	}

	public void screenFadeOutQuick() {
		fadeStart(0.0f, 1.0f, fadeSpeedQuick);
	}

	public void screenFadeOutCatch() {
		fadeStart(0.0f, 1.0f, fadeSpeedCatch);
	}

	private void fadeStart(float alphaFrom, float alphaTo, float speed) {
		fadeAlpha = alphaFrom;
		fadeAlphaTo = alphaTo;
		fadeSpeed = speed;
		fadeFin = false;
		fadeColor();
	}

	private void fadeColor() {
		fadeImage.color = new Color(0.0f, 0.0f, 0.0f, fadeAlpha);
	}
}
