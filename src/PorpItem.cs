/*
 * Flies a collected item to the object named CameraBeforePosition and then destroys it. Setting
 * statsItem to 1 plays the pickup sound, records the start point and plays an easing clip. State
 * 10 then places the item each frame between start and target by varEasing until endEasing turns
 * true. Values of 0 or below keep the item idle.
 */
using UnityEngine;

//対象Prefab＞ColliderがついてるアイテムPrefab
//What   : ColliderHelper
//How to : 
//     (1)線形：変更したいコライダーから変更先のコライダーへ連絡線を接続。
//          2.もしくは、3.の作業を繰り返します。
//     (2)独立：変更したいコライダーの近くにコライダーを置きます。
//     (3)右クリックしてメニュー表示の中から「プレハブを追加」選択。
//     (4)「コンポーネントを追加」＞「Script」＞「ColliderHelper」を選択。
//【各パラメタ：値の説明】
//statsItem   ：初期状態値を１以下にしてください。、朝２で、始動
//fromPosition: 
//toPosition  : 
//fromRotation: 
//toRotation  : 
//soundGetItem  :アイテムゲット時の音

public class PorpItem : MonoBehaviour {
  public int statsItem = 0;　//初期状態値を１以下にしてください。、
  public Vector3 fromPosition = Vector3.zero;
  public Vector3 toPosition = Vector3.zero;
  public Vector3 fromRotation = Vector3.zero;
  public Vector3 toRotation = Vector3.zero;
  GameObject toPositionObj = null;
  public AudioClip soundGetItem;  //アイテムゲット時の音
        
    [SerializeField] float varEasing;    //正規化からのコールバック回数
    [SerializeField] bool endEasing;   //コールバック終った時

    [SerializeField] float scaleIncrese = 1.5f;    

    // Use this for initialization
    void Start () {
            // Found once by name, and if the object is absent, state 10 fails when it reads its
            // position.
            toPositionObj = GameObject.Find("CameraBeforePosition");
        }

    // Update is called once per frame
    void Update () {
        if(statsItem <= 0)
            return;
            
        switch(statsItem)
        {
            case 1:
                itemSound(soundGetItem);    //アイテムゲット
                fromPosition = this.transform.position;
                endEasing = false;
                varEasing = 0;
                // Only the object named prefab_PaperFromGhost uses its own easing clip, and every
                // other item plays VarEasing_1.
                if(name != "prefab_PaperFromGhost"){
                            animation.Stop();
                            animation["VarEasing_1"].time = 0.0f;
                            animation["VarEasing_1"].speed = 1;
                            animation.Play("VarEasing_1");
                            
                }else{
                            animation.Stop();
                            animation["Paper_FromGhost_Easing"].time = 0.0f;
                            animation["Paper_FromGhost_Easing"].speed = 1;
                            animation.Play("Paper_FromGhost_Easing");
                }

                // Moving to state 10 right away keeps the sound and clip from restarting on the
                // next frame.
                statsItem = 10;
                break;
            case 10:

                if(endEasing)
                {

                    statsItem = 99;
                    Destroy(this.gameObject);

                }else
                {
                    // The target is read every frame, so the item follows a moving camera.
                    this.transform.position = cube(fromPosition,toPositionObj.transform.position,varEasing); //加速したあと減速して止める
                }
                break;
            case 99:
                Destroy(this.gameObject);
                break;
            default:
                break;
        }
    }
        
    Vector3 cube (Vector3 positionFrom, Vector3 positionTo, float easing) {
        // Gives an unclamped linear blend: from (0,0,0) to (2,4,0) at 0.5 the result is (1,2,0),
        // and an easing value above 1 overshoots the target.
        return (positionFrom + (positionTo - positionFrom) * easing);
    }

    Vector3 scaleInc (float easing) {
        return new Vector3(scaleIncrese,scaleIncrese,scaleIncrese);
    }

     bool itemSound(AudioClip soundData){
        // A null clip plays nothing and returns false. Otherwise the AudioSource plays the clip
        // once.
        if(soundData){
            audio.clip = soundData;
            audio.loop = false;
            audio.Play();

            return (true);

        }
        return (false);
    }
}
