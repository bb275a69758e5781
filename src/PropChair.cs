/*
 * Plays a given clip once on this object's AudioSource, returning false and leaving playback
 * untouched when the clip is null.
 */
using UnityEngine;

public class PropChair : MonoBehaviour {
	[SerializeField]
	SoundController	scObj = null;
	//------------------------------------------------------------------------------
	public bool chairSound(AudioClip soundData) {
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}

}
