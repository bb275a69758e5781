/*
 * Plays menu clicks and a menu clip on this object's AudioSource, always at soundVolume.
 */
using UnityEngine;

public class SoundControllerMenu : MonoBehaviour {

	// 効果音(タッチ音)
	public AudioClip soundClickA;
	public AudioClip soundClickB;
	public AudioClip soundClickC;

	public AudioClip soundMenu;
	[SerializeField] float soundVolume = 0.5f;

	/// <summary>
	/// PlayOneShot leaves the source's clip unchanged, so clicks can sound over a loop started by
	/// menuSoundLoop.
	/// </summary>
	public void playSoundClickA() {
		audio.volume = soundVolume;
		audio.PlayOneShot(soundClickA);
	}

	public void playSoundClickB() {
		audio.volume = soundVolume;
		audio.PlayOneShot(soundClickB);
	}

	public void playSoundClickC() {
		audio.volume = soundVolume;
		audio.PlayOneShot(soundClickC);
	}

	// 単発サウンドを鳴らす
	public bool menuSound(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = false;
			audio.volume = soundVolume;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}
	
	//本体のBGMを連続再生する
	public bool menuSoundLoop(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = true;
			audio.volume = soundVolume;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}
	
	//本体の音再生を停止する
	public bool menuSoundStop() {
		// This stops whatever clip this source is playing and always returns true.
		audio.Stop();
		return true;
	}
}
