/*
 * Controls a ghost figure: it can start hidden, reappear once on request, turn toward a camera,
 * and remove itself when a one-shot animation ends. Hiding moves the object 1000 units down and
 * appearing moves it back up, so the flags must pair up.
 */
using UnityEngine;


public class PropGhostGirl : MonoBehaviour {

	public Camera targetCamera;
	public bool lookAtTarget;
	public bool	eraseAfterAnime = false;
	public AudioClip	soundAhh;
	public bool	disappear = false;
	public bool	appear = false;
	public float turnSpeed = 0.008f;
	//------------------------------------------------------------------------------
	void Start () {
		if (targetCamera == null) {
			targetCamera = Camera.main;
		}

		if (disappear == true) {
			// Hidden by moving 1000 units down rather than disabling, so Update keeps running and
			// can bring it back.
			transform.Translate(0f, -1000f, 0f);
		}
	}
	//------------------------------------------------------------------------------
	void Update () {

		if (disappear == true && appear == true) {
			// Raised once and disappear is cleared, so a later appear causes no further move.
			transform.Translate(0f, 1000f, 0f);
			disappear = false;
		}
		if (lookAtTarget == true) {
		    var targetPos = targetCamera.transform.position;
		    targetPos.y = transform.position.y;
		    // Slerp's fraction is Time.time times turnSpeed, so turning speeds up over play time;
		    // with 0.008 it reaches 1 after 125 seconds and then faces the camera at once.
		    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position) , Time.time * turnSpeed);
		}
		if (eraseAfterAnime == true) {
			// Destroyed only when the component's default wrap mode is Once and no clip is
			// playing.
			if (animation.wrapMode == WrapMode.Once && animation.isPlaying == false) {
				Destroy(gameObject);
			}
		}
	}
}
