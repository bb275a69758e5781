/*
 * Plays a random background clip over and over, with random pan and a slowly rising volume.
 * statusBGM drives it: callers set 1 to begin and 11 to stop, and bgmStart keeps the state at 5
 * while Update counts soundTimer down to the next clip.
 */
using UnityEngine;

public class SoundControllerBGM : MonoBehaviour {

	//本体のBGM取得
	public AudioClip tinnitus1;
	public AudioClip tinnitus2;
	public AudioClip tinnitus3;
	public AudioClip tinnitus4;
	public AudioClip tinnitus5;
	public AudioClip tinnitus6;

	//音関連
	[SerializeField] float soundVolume = 0.1f;
	[SerializeField] float soundTimerInterval = 3.0f;
	[SerializeField] float soundTimerIntervalRand = 0.5f;
	[SerializeField] float soundVolumeMin = 0.01f;
	[SerializeField] float soundVolumeIncrese = 0.0001f;
	[SerializeField] float soundVolumeNow;
	[SerializeField] float soundTimer;

	private int soundKindOfBGM;
	public  int statusBGM;
	public  bool finalBGM;

	//頻発を抑える処理
	[SerializeField] int intervalBGM = 3;
	private int intervalBGMNow;

	// Use this for initialization
	void Start () {
		// サウンド初期設定
		audio.loop = false;
		bgmSoundStop();
		intervalBGMNow = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// サウンド作動
		intervalBGMNow--;
		// Counting down from intervalBGM and firing below 0 means that, with the default 3, the
		// work runs on one frame in four. soundTimer loses only that one frame's deltaTime per
		// run, so the real wait is about four times the timer value.
		if (intervalBGMNow < 0) { // 4回に1回の処理
			intervalBGMNow = intervalBGM; // 次の間隔カウント設定を戻す
			switch (statusBGM) {
				case 0:
					// サウンドストップ状態
					break;
				case 1:
					statusBGM = 5; // ここは通過して5へ
					goto case 5;
				// 1回目
				case 5:
					// Example: going from the 0.01 minimum to 0.1 in steps of 0.0001 takes about
					// 900 runs.
					if (soundVolumeNow < soundVolume) {
						soundVolumeNow += soundVolumeIncrese;
						audio.volume = soundVolumeNow;
					}
					soundTimer -= Time.deltaTime;
					if (soundTimer <= 0.0f) {
						bgmStart();
					}
					break;
				case 11:
				// ストップ
					bgmSoundStop();
					statusBGM = 0;
					break;
				case 15:
					// 無限ループ状態
					break;
				default :
					break;
			}
		}
		return;
	}

	//本体のBGMの音量を最小にする
	public void bgmMute() {
		// ボリューム設定
		soundVolumeNow = soundVolumeMin;
		audio.volume = soundVolumeNow;
	}

	//本体のBGMを停止する
	public void bgmStop() {
		// BGMストップ
		bgmSoundStop();
		statusBGM = 0; //ステータスストップ
		// Zeroing the timer makes the first run after statusBGM is set to 1 play a clip at once.
		soundTimer = 0.0f;
	}

	//本体のBGMを開始する
	public void bgmStart() {
		// 時間タイマー設定
		soundTimer = soundTimerInterval + Random.Range(0.0f, soundTimerIntervalRand);
		
		// BGMどれを再生させるか設定
		// 5種類のBGMから1種類鳴らす
		// 同じBGM連続しない
		int num = Random.Range(1, 6);
		switch (num) {
		case 1:
			if (soundKindOfBGM == 1) { num = 2;	}
			break;
		case 2:
			if (soundKindOfBGM == 2) { num = 3;	}
			break;
		case 3:
			if (soundKindOfBGM == 3) { num = 4;	}
			break;
		case 4:
			if (soundKindOfBGM == 4) { num = 5;	}
			break;
		case 5:
			if (soundKindOfBGM == 5) { num = 1;	}
			break;
		default:
			num = 1;
			break;
		}
		// BGM鳴らす
		switch (num) {
		case 1:
			bgmSound(tinnitus1);
			soundKindOfBGM = 1;
			break;
		case 2:
			bgmSound(tinnitus2);
			soundKindOfBGM = 2;
			break;
		case 3:
			bgmSound(tinnitus3);
			soundKindOfBGM = 3;
			break;
		case 4:
			bgmSound(tinnitus4);
			soundKindOfBGM = 4;
			break;
		default:
			bgmSound(tinnitus5);
			soundKindOfBGM = 5;
			break;
		}

		// This sets state 5 even when bgmStart is called from outside while stopped, so Update
		// then keeps the cycle going.
		statusBGM = 5;
	}

	//本体のBGMを鳴らす
	public bool bgmSound(AudioClip soundData) {
		if (soundData) {
			audio.volume = soundVolumeNow;
			// PlayOneShot lets consecutive clips overlap. The pan is a fresh random value between
			// full left and full right each time.
			audio.pan = Random.Range(-1.0f, 1.0f);
			audio.PlayOneShot(soundData);
			return true;
		}
		return false;
	}

	//本体のBGMを鳴らして、他の全BGMを止めます
	public bool bgmStopAndSound(AudioClip soundData) {
		if (soundData) {
			audio.Stop(); // ※BGMはSoundControlerBGMオブジェクトだけにして、効果音とかは、別のオブジェクトにしないと、全部止まるからね
			audio.volume = 1.0f; // ※以下AudioSourceを設定しても、インスペクター設定となぜかリセットされていない場合があるので、かならず再設定している。0=Mute, 1=Full
			audio.pan = 0.0f; // 中央の位置に鳴らす
			audio.PlayOneShot(soundData);
			return true;
		}
		return false;
	}

	//本体のBGMを繰り返し鳴らす
	public bool bgmSoundLoop(AudioClip soundData) {
		if (soundData) {
			audio.clip = soundData;
			audio.loop = true;
			audio.volume = soundVolumeNow;
			audio.Play();
			return true;
		} else {
			return false;
		}
	}

	//本体のBGMを停止する(繰り返し鳴らしてるとき用)
	public bool bgmSoundStop() {
		audio.Stop();
		return true;
	}
}
