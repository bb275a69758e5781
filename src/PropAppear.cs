/*
 * Hides a prop at Start by moving it 1000 units down its local Y axis when disappear is set. It
 * lifts the prop back by the same amount on the first frame that both disappear and appear are
 * true.
 */
using UnityEngine;

//使用しないかも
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

public class PropAppear : MonoBehaviour {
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
                    this.transform.Translate(0.0f, 1000.0f, 0.0f) ;
                    // Clearing disappear makes the lift happen only once, even if appear stays
                    // true.
                    disappear = false;
            }
            
        }
}
