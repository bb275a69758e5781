/*
 * Animates a hinged door one step per frame. Other objects write a request into touch, Update
 * turns it into a windowStatus, and the animating states move moveIndex through openOffset and
 * rotate the door from the rotation saved in Start. Opening runs stop in holding states 20 and 50
 * until the next request. Closing runs end in state -1, which restores the start position and
 * returns to idle 0. The tag picks the axis and sign, but only the two y tags produce any
 * rotation.
 */
using UnityEngine;

public class SchoolToiletDoor : MonoBehaviour {

	public bool done = false;
	private Vector3 keepPosition;
	private Quaternion keepRotation;
	/// <summary>
	/// Degrees for each step, in three runs: 0-22 rise from 0 to 75, 23-39 swing slightly either
	/// side of 0, and 40-49 rise from 0 to 31. Each run starts or ends at 0, so a run that ends
	/// there leaves the door at its placed rotation.
	/// </summary>
	private float[] openOffset = new float[50];
	[SerializeField] private int moveIndex;
	/// <summary>
	/// The states are 0 idle, 10/12 opening to 75, 20 held, 30/32 closing from 20, 40/42 opening
	/// the 40-49 run, 50 held, 60/62 closing from 50, 70/72 the swing, and -1 reset.
	/// </summary>
	public int windowStatus = 0;
	[SerializeField] private int direction;
	[SerializeField] private SoundController scObj;
	/// <summary>
	/// Update clears this after reading it, so a request counts only if the current state accepts
	/// it.
	/// </summary>
	public int touch = 0;

	void Start () {
		// 初期設定
		keepPosition = transform.position;
		// Every frame rebuilds the rotation from this base instead of adding to the current one,
		// so steps never accumulate.
		keepRotation = transform.rotation;

		// ドアの開き角度設定
		openOffset[0] = 0;
		openOffset[1] = 1;
		openOffset[2] = 2;
		openOffset[3] = 4;
		openOffset[4] = 6;
		openOffset[5] = 9;
		openOffset[6] = 13;
		openOffset[7] = 18;
		openOffset[8] = 24;
		openOffset[9] = 31;
		openOffset[10] = 39;
		openOffset[11] = 48;
		openOffset[12] = 54;
		openOffset[13] = 59;
		openOffset[14] = 63;
		openOffset[15] = 66;
		openOffset[16] = 68;
		openOffset[17] = 70;
		openOffset[18] = 71;
		openOffset[19] = 72;
		openOffset[20] = 73;
		openOffset[21] = 74;
		openOffset[22] = 75;
		// ドア閉め音用
		openOffset[23] = 0;
		openOffset[24] = 0.5f;
		openOffset[25] = 1;
		openOffset[26] = 0.5f;
		openOffset[27] = 0;
		openOffset[28] = -0.4f;
		openOffset[29] = -0.8f;
		openOffset[30] = -0.4f;
		openOffset[31] = 0;
		openOffset[32] = 0.6f;
		openOffset[33] = 1.2f;
		openOffset[34] = 0.6f;
		openOffset[35] = 0;
		openOffset[36] = -0.3f;
		openOffset[37] = -0.6f;
		openOffset[38] = -0.3f;
		openOffset[39] = 0;
		// ドア跳ね返り用
		openOffset[40] = 0;
		openOffset[41] = 1;
		openOffset[42] = 2;
		openOffset[43] = 4;
		openOffset[44] = 6;
		openOffset[45] = 9;
		openOffset[46] = 13;
		openOffset[47] = 18;
		openOffset[48] = 24;
		openOffset[49] = 31;

		// オブジェクト取り扱い
		touch = 0;

		// ドアの空く方向判断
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
		case "y_Pos_Open":
			direction = 9;
			break;
		case "y_Neg_Open":
			direction = 11;
			break;
		default :
			direction = 0;
			break;
		}

		return;
	}

	void Update () {
		// タッチされたとき
		switch (touch) {
		case 1: // 強引に開ける
			if (windowStatus == 0) {
				doorToiletSound(scObj.doorToiletOpenClose);
				windowStatus = 10;
			} else if (windowStatus == 20) {
				doorToiletSound(scObj.doorToiletOpenClose);
				windowStatus = 30;
			} else if (windowStatus == 50) {
				doorToiletSound(scObj.doorToiletOpenClose);
				windowStatus = 60;
			}
			break;
		case 2: // 開き機能ロック時(必要ないかも?)
			if (windowStatus == 0) {
				doorToiletSound(scObj.doorToiletOpenClose);
				windowStatus = 40;
			}
			break;
		case 3: // 開き機能ロック時+解除
			if (windowStatus == 0) {
				doorToiletSound(scObj.windowGatagata);
				windowStatus = 70;
			}
			break;
		default :
			break;
		}
		touch = 0;
	
		// ドアを開ける
		switch (windowStatus) {
		// Resets position, not rotation; the closing paths rely on index 0 already giving the
		// placed rotation.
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
			// Example: the frames apply steps 1 to 22 (1 to 75 degrees). On the next frame the
			// index reaches 23, is clamped to 22, and the door holds in state 20 with no new
			// rotation write.
			if (moveIndex > 22) {
				moveIndex = 22;
				windowStatus = 20;
			} else {
				transform.rotation = openRotationOffset(keepRotation, direction, moveIndex);
			}
			break;
		case 20: // 自動閉め無し
			break;
		case 30: // ドアを全開から閉める(通常)
			moveIndex = 22;
			windowStatus = 32;
			goto case 32;
		case 32:
			// Closing applies steps 21 down to 0. Step 0 is 0 degrees, so the door is already back
			// at its placed rotation when the -1 reset runs.
			moveIndex -= 1;
			if (moveIndex < 0) {
				moveIndex = 0;
				windowStatus = -1;
				goto case -1;
			}
			transform.rotation = openRotationOffset(keepRotation, direction, moveIndex);
			break;
		case 40: // ドアを半開きから開める
			moveIndex = 40;
			windowStatus = 42;
			goto case 42;
		case 42: // 最大まで開ける
			moveIndex += 1;
			if (moveIndex > 49) {
				moveIndex = 49;
				windowStatus = 50;
			} else {
				transform.rotation = openRotationOffset(keepRotation, direction, moveIndex);
			}
			break;
		case 50: // 自動閉め無し
			break;
		case 60: // 全開から、半開きに戻す(通常、キリのいいところで)
			moveIndex = 49;
			windowStatus = 62;
			goto case 62;
		case 62:
			moveIndex -= 1;
			if (moveIndex < 40) {
				moveIndex = 0;
				windowStatus = -1;
				goto case -1;
			}
			transform.rotation = openRotationOffset(keepRotation, direction, moveIndex);
			break;
		case 70: // 半開きから、全開まで開けて、全閉へ
			moveIndex = 23;
			windowStatus = 72;
			goto case 72;
		case 72:
			moveIndex += 1;
			// The swing applies steps 24 to 39, and step 39 is 0 degrees, so it can go straight to
			// idle without the reset.
			if (moveIndex > 39) {
				moveIndex = 0;
				windowStatus = 0;
				break;
			}
			transform.rotation = openRotationOffset(keepRotation, direction, moveIndex);
			break;
		default :
			break;
		}

		return;
	}

	// ドアの開き方を指定できる
	private Quaternion openRotationOffset(Quaternion baseRotation, int offsetDirection, int offsetIndex) {
		Quaternion returnRotation = baseRotation;

		if (offsetIndex < 0 || offsetIndex > 49) {
			return returnRotation;
		}

		switch (offsetDirection) {
		case 9: // Yプラスで開く
			// Multiplying on the right turns the door about its own y axis; code 11 turns by the
			// same angle the other way.
			returnRotation = baseRotation * Quaternion.Euler(0f, openOffset[offsetIndex], 0f);
			break;
		case 11: // Yマイナスで開く
			returnRotation = baseRotation * Quaternion.Euler(0f, -openOffset[offsetIndex], 0f);
			break;
		default :
			break;
		}
		
		return returnRotation;
	}

	// サウンド
	public bool doorToiletSound(AudioClip soundData) {
		// A null or destroyed clip plays nothing and returns false, but Update still changes
		// state.
		if (soundData) {
			audio.clip = soundData;
			audio.loop = false;
			audio.Play();
			return true;
		}
		return false;
	}
}
