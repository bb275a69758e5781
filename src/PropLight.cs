using UnityEngine;

/// <summary>
/// Outside light that falls with its sound: plays one-shot clips on this object's AudioSource; a null clip plays nothing and
/// returns false.
/// </summary>
public class PropLight : MonoBehaviour {
	//------------------------------------------------------------------------------
	public bool lightSound(AudioClip soundData) {
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}

}
