/*
 * Holds inspector-set data for one path-arrow event marker: names that identify it, pass it on to
 * other events or exclude others, plus flags, a facing rotation and timing values. It has no
 * methods, so the values do nothing until other components read them.
 */
using UnityEngine;

//対象Prefab＞矢印オブジェクト(inPrefab)
//What   : 移動矢印-イベント
//How to : 
//     (1)対象Prefabにこのコンポーネントを追加します。
//     (2)矢印オブジェクトを作り、そのオブジェクトにこのコンポーネントを追加します。
//【各パラメタ：値の説明】
//eventName : 自分のイベント名        ：内部イベント名
//disabled : 
//revive : 
//relayEventName1 : 接続先イベント名1  ：内部イベント名
//relayEventName2 : 接続先イベント名2  ：内部イベント名
//relayEventName3 : 接続先イベント名3  ：内部イベント名
//relayEventName4 : 接続先イベント名4  ：内部イベント名
//relayEventName5 : 接続先イベント名5  ：内部イベント名

public class MarkingArrow : MonoBehaviour
{
        //内部イベント名
        public string eventName = "";  //自分のイベント名
        public bool disabled = false;  //無効状態なら「ON」
        public bool revive = false;    //移動矢印ゴーストをリバイブさせる
        /// <summary>
        /// Relay and exclusive slots that are not used keep their empty-string default.
        /// </summary>
        public string relayEventName1 = "";  //接続先イベント名1
        public string relayEventName2 = "";  //接続先イベント名2
        public string relayEventName3 = "";  //接続先イベント名3
        public string relayEventName4 = "";  //接続先イベント名4
        public string relayEventName5 = "";  //接続先イベント名5

        public string notEventName1 = "";    //排他イベント名１
        public string notEventName2 = "";    //排他イベント名２

        public float useRotation = 0f;  //マーカ・オブジェクトａ　（矢印の位置付きイベントのとき、この変数は必要 ）
                                        //キャラクター向き
        public int repeat = 0;         //0.リピート無 １．リピート有
        public int IntervalTime = 0;   //インターバル時間



        //====== ２５５以後は、警備ねえちゃんのミッション用 ======
        public int randomEvent = 0;                  //ランダムイベント START
        //====== ２５５以後は、警備ねえちゃんのミッション用 End ======
}
