using UnityEngine;

/// <summary>
/// Sliding classroom and entrance door: the window's touch and status machine (1 open or close,
/// 3 rattle, 11 close only; 20 is fully open), with its own sound for a door broken open.
/// </summary>
public class SchoolDoor : SchoolWindow {

	// サウンド
	public bool doorSound(AudioClip soundData) {
		return windowSound(soundData);
	}
}
