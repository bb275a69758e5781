/*
 * Shows a short advice line in a UI Text. textAdv sets the text and starts the Text_FadeIn
 * animation, Update counts the given time down and then plays Text_FadeOut, and eraseTextAdv
 * clears everything at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAdvice : MonoBehaviour {

	private	float	textAppearTime;
	[SerializeField] private	Text		textAdviceLine; // テキスト表示用のコンポーネントを取得する
	[SerializeField] private	Color		textColor; // テキストの表示色
	[SerializeField] private	float		yOffset = 0.0f;
	[SerializeField] private	Vector3 keepPosition;

	void Start () {
		// 初期設定
		textAppearTime = 0;
		yOffset = 0;
		textAdviceLine.text = string.Empty;
		textAdviceLine.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		animation.Stop();
		animation["Text_FadeIn"].speed = 1.0f;
		animation["Text_FadeOut"].speed = 1.0f;
		keepPosition = textAdviceLine.rectTransform.position;
		textAdviceLine.enabled = false;
	}

	void Update () {
		if (textAppearTime > 0.0f) {
			textAppearTime -= Time.deltaTime;
			if (textAppearTime <= 0.0f) {
				animation["Text_FadeOut"].time = 0;
				animation.Play("Text_FadeOut");
			}
		}
			
		// While the Text is enabled, its position and colour are rewritten every frame from
		// keepPosition plus yOffset and from textColor, so changes to those fields show up here.
		// textAdv itself does not enable the Text.
		if (textAdviceLine.enabled == true) {
			Vector3 yOffsetVec = new Vector3(0.0f, yOffset, 0.0f);
			textAdviceLine.rectTransform.position = keepPosition + yOffsetVec;
			textAdviceLine.color = textColor;
		}
		
		return;
	}

	public void textAdv(string st, float ti = 4.0f) {
		textAdviceLine.text = string.Empty;
		textAdviceLine.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		animation["Text_FadeIn"].time = 0;
		animation.Play("Text_FadeIn");
		textAdviceLine.text = st.Trim();
		// With the default ti, the fade-out starts after 4 seconds.
		textAppearTime = ti;
	}

	public void eraseTextAdv() {
		// 強制的に文字を消す
		animation.Stop();
		textAdviceLine.text = string.Empty;
		textAdviceLine.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		textAdviceLine.enabled = false;
		textAppearTime = 0;
		yOffset = 0;
	}
}
