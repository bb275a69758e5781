/*
 * Shows a ghost face on request and plays its turn animation once, then hides it again by moving
 * it 1000 units down, so each appear request gives one playthrough.
 */
using UnityEngine;


public class PropGhostGirlFace : MonoBehaviour {

	public bool disappear = false;
	public bool appear = false;
	public Color colorAlpha;
	//------------------------------------------------------------------------------
	void Start () {
		if (disappear == true) {
			transform.Translate(0f, -1000f, 0f);
		}
	}
	//------------------------------------------------------------------------------
	void Update () {
		if (disappear == true) {
			if (appear == true) {
				transform.Translate(0f, 1000f, 0f);
	        	disappear = false;
	        	
				// Rewinding to time 0 makes every appearance play the clip from its start.
				animation["GhostGirlBigTurnFace"].time = 0f;
		        animation["GhostGirlBigTurnFace"].speed = 1f;
		        animation.wrapMode = WrapMode.Once;
				animation.Play("GhostGirlBigTurnFace");
	        }
		} else {
			// While visible, once the clip is not playing, the face hides and appear is cleared; a
			// face visible at start with no clip playing hides on its first Update.
			if (animation.IsPlaying("GhostGirlBigTurnFace") == false) {
				appear = false;
				disappear = true;
				transform.Translate(0f, -1000f, 0f);
			}
		}
	}
}
