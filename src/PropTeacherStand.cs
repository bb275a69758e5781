using UnityEngine;

/// <summary>
/// Teacher's stand that is pushed over with its sound: plays one-shot clips on this object's AudioSource; a null clip plays nothing and
/// returns false.
/// </summary>
public class PropTeacherStand : MonoBehaviour {
	//------------------------------------------------------------------------------
	public bool teacherStandSound(AudioClip soundData) {
		if (soundData != null) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}

}
