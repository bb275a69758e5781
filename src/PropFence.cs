/*
 * Holds a public done flag and plays a given clip once on this object's AudioSource; a null clip
 * returns false without playing.
 */
using UnityEngine;

public class PropFence : MonoBehaviour {
	public bool done = false;
	[SerializeField]
	SoundController	scObj = null;
	//------------------------------------------------------------------------------
	public bool fenceSound(AudioClip soundData) {
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}

}
