using UnityEngine;

/// <summary>
/// Telephone that rings in a loop until it is tapped: one shot, looping ring and stop on its own
/// AudioSource. done is set once the tap has been handled.
/// </summary>
public class PropTelephone : MonoBehaviour {

	public bool done = false;

	// 単発の音を鳴らす
	public bool telephoneSound(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}

	// 呼び出し音を連続再生する
	public bool telephoneSoundLoop(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = true;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}

	// 音を止める
	public bool telephoneSoundStop() {
		audio.Stop();
		return true;
	}
}
