/*
 * With disappear set, Start sinks the object 1000 units along its own Y axis, and Update raises it
 * the same distance once appear is also true.
 */
using UnityEngine;

//対象Prefab＞上記のPrefab のルートＰｒｅｆａｂ
//What   : プロップ出現
//How to : 
//     (1)線形：変更したいコライダーから変更先のコライダーへ連絡線を接続。
//          2.もしくは、3.の作業を繰り返します。
//     (2)独立：変更したいコライダーの近くにコライダーを置きます。
//     (3)右クリックしてメニュー表示の中から「プレハブを追加」選択。
//     (4)「コンポーネントを追加」＞「Script」＞「ColliderHelper」を選択。
//【各パラメタ：値の説明】
//disappear   ：初期は’消えています'
//appear　   ：初期でプロップが最初から存在していたら、位置情報にマイナス指定する

public class PropBlackboardMoji : MonoBehaviour {
    public bool disappear = false;　//false なら、常に出現状態（初期状態）)、true なら、消える。ただし'appear'がtrueにされたら、そのタイミングで出現状態。
    public bool appear = false;         //true なら、出現状態。'baby'がtrueの時、falseにして、赤ちゃん再生成のタイミングにする。
       
        // Use this for initialization
        void Start () {
           if(disappear == true){
                this.transform.Translate(0.0f, -1000.0f, 0.0f) ;
            }
        }
    
        // Update is called once per frame
        void Update () {
            if((disappear == true)&&(appear == true)){
                    // Both moves use local axes, so they cancel only if the rotation did not
                    // change between them.
                    this.transform.Translate(0.0f, 1000.0f, 0.0f) ;
                    disappear = false;
            }
            
        }
}
