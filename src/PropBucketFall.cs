/*
 * Holds a done flag and plays a given clip once through this object's AudioSource. It returns
 * false without playing when the clip is null.
 */
using UnityEngine;

//使用しないかも
//対象Prefab＞後で指定してもらうGirl Prefab
//What   : プレーヤーキャラクター、女の子Prefab
//How to : 
//     (1)線形：変更したいコライダーから変更先のコライダーへ連絡線を接続。
//          2.もしくは、3.の作業を繰り返します。
//     (2)独立：変更したいコライダーの近くにコライダーを置きます。
//     (3)右クリックしてメニュー表示の中から「プレハブを追加」選択。
//     (4)「コンポーネントを追加」＞「Script」＞「ColliderHelper」を選択。
//【各パラメタ：値の説明】
//done  ：
public class PropBucketFall : MonoBehaviour {

    public bool done = false;

    public bool bucketSound(AudioClip soundData){
        if(soundData){
            audio.clip = soundData;
            audio.loop = false;
            audio.Play();

            return (true);

        }
        return (false);
    }

}
