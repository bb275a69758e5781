/*
 * Slides a window along the world x or z axis one step per frame. Other objects write a request
 * into touch, Update turns it into a windowStatus, and the animating states move moveIndex through
 * slideOffset and place the window at the start position plus that offset. Opening runs stop in
 * holding states 20 and 50. Closing runs end in state -1, which puts the window back at the start
 * position. The rattle run returns to 0 directly. Besides the toggle requests 1-3, request 11 only
 * closes and request 21 only opens.
 */
using UnityEngine;

public class SchoolWindow : MonoBehaviour {

	public bool done = false;
	private Vector3 keepPosition;
	/// <summary>
	/// Distances in world units: 0-21 rise from 0 to 0.77, 22-39 jiggle between 0 and 0.02, and
	/// 40-48 rise from 0.005 to 0.30.
	/// </summary>
	private float[] slideOffset = new float[49];
	[SerializeField] private int moveIndex;
	public int windowStatus = 0;
	/// <summary>
	/// Set from the tag in Start. An unlisted tag keeps the serialized value, and only codes 1, 3,
	/// 5 and 7 move the window.
	/// </summary>
	[SerializeField] private int direction;
	[SerializeField] private SoundController scObj;
	/// <summary>
	/// This is cleared after the request switch, so a request counts only if the current state
	/// accepts it.
	/// </summary>
	public int touch = 0;

	void Start () {
		// 初期設定
		keepPosition = transform.position;

		// 窓の開き幅設定
		slideOffset[0] = 0;
		slideOffset[1] = 0.01f;
		slideOffset[2] = 0.02f;
		slideOffset[3] = 0.04f;
		slideOffset[4] = 0.08f;
		slideOffset[5] = 0.12f;
		slideOffset[6] = 0.17f;
		slideOffset[7] = 0.21f;
		slideOffset[8] = 0.26f;
		slideOffset[9] = 0.34f;
		slideOffset[10] = 0.49f;
		slideOffset[11] = 0.54f;
		slideOffset[12] = 0.59f;
		slideOffset[13] = 0.63f;
		slideOffset[14] = 0.66f;
		slideOffset[15] = 0.69f;
		slideOffset[16] = 0.72f;
		slideOffset[17] = 0.74f;
		slideOffset[18] = 0.75f;
		slideOffset[19] = 0.76f;
		slideOffset[20] = 0.765f;
		slideOffset[21] = 0.77f;
		// 窓閉め音用
		slideOffset[22] = 0;
		slideOffset[23] = 0.01f;
		slideOffset[24] = 0.015f;
		slideOffset[25] = 0.01f;
		slideOffset[26] = 0;
		slideOffset[27] = 0.01f;
		slideOffset[28] = 0.015f;
		slideOffset[29] = 0.015f;
		slideOffset[30] = 0.015f;
		slideOffset[31] = 0.015f;
		slideOffset[32] = 0.02f;
		slideOffset[33] = 0.02f;
		slideOffset[34] = 0.02f;
		slideOffset[35] = 0.02f;
		slideOffset[36] = 0.015f;
		slideOffset[37] = 0.01f;
		slideOffset[38] = 0;
		slideOffset[39] = 0;
		// 窓跳ね返り用
		slideOffset[40] = 0.005f;
		slideOffset[41] = 0.02f;
		slideOffset[42] = 0.06f;
		slideOffset[43] = 0.1f;
		slideOffset[44] = 0.15f;
		slideOffset[45] = 0.2f;
		slideOffset[46] = 0.26f;
		slideOffset[47] = 0.28f;
		slideOffset[48] = 0.30f;

		// オブジェクト取り扱い
		touch = 0;

		// 窓の動き設定
		switch (tag) {
		case "z_Pos_Open":
			direction = 1;
			break;
		case "z_Neg_Open":
			direction = 3;
			break;
		case "x_Pos_Open":
			direction = 5;
			break;
		case "x_Neg_Open":
			direction = 7;
			break;
		default :
			break;
		}

		return;
	}
	
	void Update () {
		// タッチされたとき
		switch (touch) {
		case 1: // 強引に開ける
			if (windowStatus == 0) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 10;
			} else if (windowStatus == 20) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 30;
			} else if (windowStatus == 50) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 60;
			}
			break;
		case 2: // 開き機能ロック時(必要ないかも?)
			if (windowStatus == 0) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 40;
			}
			break;
		case 3: // 開き機能ロック時+解除
			if (windowStatus == 0) {
				windowSound(scObj.windowGatagata);
				windowStatus = 70;
			}
			break;
		// This is the close-only request. It is ignored when idle and otherwise acts like touch 1
		// from a holding state.
		case 11:
			if (windowStatus == 0) {
			} else if (windowStatus == 20) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 30;
			} else if (windowStatus == 50) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 60;
			}
			break;
		// This is the open-only request. From state 50 it restarts the opening run at step 1
		// instead of closing.
		case 21:
			if (windowStatus == 0) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 10;
			} else if (windowStatus == 20) {
			} else if (windowStatus == 50) {
				windowSound(scObj.windowOpenClose);
				windowStatus = 10;
			}
			break;
		default :
			break;
		}
		touch = 0;

		// 移動(窓を動かす)
		switch (windowStatus) {
		case -1 :
			transform.position = keepPosition;
			windowStatus = 0;
			break;
		case 10: // 最大まで開けるまでここ
			moveIndex = 0;
			windowStatus = 12;
			goto case 12;
		case 12:
			moveIndex += 1;
			// Example: steps 1 to 21 move the window 0.01 up to 0.77 units. On the next frame the
			// index reaches 22, is clamped to 21, and the window holds in state 20.
			if (moveIndex > 21) {
				moveIndex = 21;
				windowStatus = 20;
			} else {
				transform.position = slidePositionOffset(keepPosition, direction, moveIndex);
			}
			break;
		case 20: // 自動閉め無し
			break;
		case 30: // 窓を全開から閉める(通常)
			moveIndex = 21;
			windowStatus = 32;
			goto case 32;
		case 32:
			moveIndex -= 1;
			// Closing applies steps 20 down to 0. Offset 0 is the start position, and the -1 reset
			// then writes that position exactly.
			if (moveIndex < 0) {
				moveIndex = 0;
				windowStatus = -1;
				goto case -1;
			}
			transform.position = slidePositionOffset(keepPosition, direction, moveIndex);
			break;
		case 40: // 窓を半開きから開める
			// Starting at 39 makes the first applied step 40 (0.005), and the run stops after step
			// 48 (0.30).
			moveIndex = 39;
			windowStatus = 42;
			goto case 42;
		case 42: // 最大まで開ける
			moveIndex += 1;
			if (moveIndex > 48) {
				moveIndex = 48;
				windowStatus = 50;
			} else {
				transform.position = slidePositionOffset(keepPosition, direction, moveIndex);
			}
			break;
		case 50: // 自動閉め無し
			break;
		case 60: // 全開から、半開きに戻す(通常、キリのいいところで)
			moveIndex = 48;
			windowStatus = 62;
			goto case 62;
		case 62:
			moveIndex -= 1;
			// Steps 47 down to 39 are applied. Step 39 has offset 0, so the window is at rest
			// before the reset.
			if (moveIndex < 39) {
				moveIndex = 0;
				windowStatus = -1;
				goto case -1;
			}
			transform.position = slidePositionOffset(keepPosition, direction, moveIndex);
			break;
		case 70: // 半開きから、全開まで開けて、全閉へ
			moveIndex = 22;
			windowStatus = 72;
			goto case 72;
		case 72:
			moveIndex += 1;
			// The rattle applies steps 23 to 38. Step 38 is 0, so the window ends at its start
			// position and goes straight to idle.
			if (moveIndex > 38) {
				moveIndex = 0;
				windowStatus = 0;
				break;
			}
			transform.position = slidePositionOffset(keepPosition, direction, moveIndex);
			break;
		default :
			break;
		}
		
		return;
	}
	
	// 窓の移動方向を指定できる
	private Vector3 slidePositionOffset(Vector3 basePosition, int offsetDirection, int offsetIndex) {
		Vector3 returnPosition = basePosition;
		
		if (offsetIndex < 0 || offsetIndex > 48) {
			return returnPosition;
		}
		
		switch (offsetDirection) {
		case 1: // Z軸+方向に移動する
			// Offsets use world axes, not the window's local axes, so the tag must match how the
			// window lies in the scene.
			returnPosition.z += slideOffset[offsetIndex];
			break;
		case 3: // Z軸-方向に移動する
			returnPosition.z -= slideOffset[offsetIndex];
			break;
		case 5: // X軸+方向に移動する
			returnPosition.x += slideOffset[offsetIndex];
			break;
		case 7: // X軸-方向に移動する
			returnPosition.x -= slideOffset[offsetIndex];
			break;
		default :
			break;
		}
		
		return returnPosition;
	}

	// サウンド
	public bool windowSound(AudioClip soundData) {
		// An unassigned clip plays nothing and returns false, but Update still changes state.
		if (soundData) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}
}
