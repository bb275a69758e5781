using UnityEngine;

/// <summary>
/// Crow tree that caws when the player passes: plays one-shot clips on this object's AudioSource; a null clip plays nothing and
/// returns false.
/// </summary>
public class PropTree : MonoBehaviour {
	//------------------------------------------------------------------------------
	public bool treeSound(AudioClip soundData) {
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}

}
