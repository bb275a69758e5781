/*
 * Holds the sound clips assigned in the inspector, which the door and window scripts read through
 * their scObj field. It plays a clip on this object's own AudioSource once or looped, or stops
 * that source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	// 効果音
	public AudioClip attackTerror;
	public AudioClip deathSound1;
	public AudioClip deathSound2;
	public AudioClip somethingcallyou;
	public AudioClip going_mad1;
	public AudioClip tin;
	public AudioClip are;
	public AudioClip kimo7;
	public AudioClip fenceFall;
	public AudioClip bucketFall;
	public AudioClip treeCrow1;
	public AudioClip treeCrow2;
	public AudioClip teacherStandFalling;
	public AudioClip lightFalling;
	public AudioClip chairGatagata1;
	public AudioClip chairGatagata2;
	public AudioClip chairGatagata3;
	public AudioClip telephoneRing;
	public AudioClip telephoneRingStop;
	public AudioClip book;
	public AudioClip catVoice1;
	public AudioClip catVoice2;
	public AudioClip catVoice3;
	public AudioClip catVoice4;
	public AudioClip catVoice5;
	public AudioClip windowOpenClose;
	public AudioClip windowGatagata;
	public AudioClip windowBreak;
	public AudioClip doorOpenClose;
	public AudioClip doorBreak;
	public AudioClip doorToiletOpenClose;

	//本体の音再生する
	public bool gameSound(AudioClip soundData) {
		// Playing replaces the source's clip, so a single play also ends any loop running on this
		// source.
		if (soundData) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}

	//本体のBGMを連続再生する
	public bool gameSoundLoop(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = true;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}

	//本体の音再生を停止する
	public bool gameSoundStop() {
		// This stops the one AudioSource on this object and always returns true.
		audio.Stop();
		return true;
	}
}
