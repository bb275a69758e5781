/*
 * Lowers a camera while this trigger overlaps one of a fixed list of low room prefabs, and raises
 * it again afterwards. headHeight counts the drop still allowed and starts at headDownHeight. Each
 * OnTriggerStay call steps the camera down by headDownSpeed, and FixedUpdate steps it back up when
 * no such call has set headLowNow since the previous physics step.
 */
using UnityEngine;

//カメラ配下＞後でつける空のオブジェクト
//What   : プレーヤーが大きく成長した時の動き（頭をぶつけない）
//How to : 
//     (1)指定したPrefab配下にこのコンポーネントを直接つけます。

public class PlayerHead : MonoBehaviour
{
	[SerializeField] float headDownHeight;
    [SerializeField] float headDownSpeed;
	Vector3 headDown;
	float headHeight;
	bool headLowNow;
	[SerializeField] GameObject camObj;
        
        // Use this for initialization
        void Start () {
			headDown = new Vector3(0.0f, headDownSpeed, 0.0f);
			headHeight = headDownHeight;
			headLowNow = false;
        }
    
        // FixedUpdate is called once per physics step, before its OnTriggerStay calls
        void FixedUpdate () {
			if (!headLowNow && (headHeight < headDownHeight)) {
				headHeight = headHeight + headDownSpeed;
                camObj.transform.localPosition = camObj.transform.localPosition + headDown;
			}
			headLowNow = false;
        }
    
		void OnTriggerStay (Collider col) {
			if(col.gameObject){
				bool nameChk=false;
				switch(col.gameObject.name){
					case "prefab_School_Room_w2d2":
					case "prefab_School_Room_W2d2b1":
					case "prefab_School_Rouka_w2":
					case "prefab_School_Rouka_d2":
					case "prefab_School_Rouka_w2d2":
					case "prefab_School_Toilet_d1":
					case "prefab_School_Entrance":
					{
						nameChk = true;
						break;
					}
					default:
					break;
				}
				
				if(nameChk == true){
					headLowNow = true;
					// For example, with height 0.5 and speed 0.3 the value goes 0.5, 0.2, -0.1 and
					// then stops. Rising replays 0.2 and 0.5, so the camera returns exactly to its
					// start.
					if(headHeight>0){
						headHeight = headHeight - headDownSpeed;
						camObj.transform.localPosition = camObj.transform.localPosition - headDown;
					}
				}
			}
		}
    
}
