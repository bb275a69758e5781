/*
 * Draws a translucent ghost figure. Each frame it scales an inspector color by RGB and alpha caps
 * and writes the result to the material. Color-mode codes restart alpha animation clips, and
 * mesh-kind codes swap among meshGhostStand, meshGhostSit and meshGhostScal. Start sets every clip
 * to normal speed and shows the standing mesh, so color and mesh changes should come after Start.
 */
using UnityEngine;

//使用しないかも
//対象Prefab＞後で指定してもらうコレ prefab_X_MeshGhostGirlRun.prefab
//What   : 移動ゴースト
//How to : 
//     (1)線形：変更したいコライダーから変更先のコライダーへ連絡線を接続。
//          2.もしくは、3.の作業を繰り返します。
//     (2)独立：変更したいコライダーの近くにコライダーを置きます。
//     (3)右クリックしてメニュー表示の中から「プレハブを追加」選択。
//     (4)「コンポーネントを追加」＞「Script」＞「ColliderHelper」を選択。
//【各パラメタ：値の説明】
//ghostColor  ：ゴーストのＲＧＢＡ（赤、青、緑、明度値）

public class MeshGhostGirlRun : MonoBehaviour
{
    [SerializeField] Color ghostColor;                  //ゴーストのＲＧＢＡ（赤、青、緑、明度値）
    [SerializeField] Mesh meshGhostStand; //ゴーストＭＥＳＨ
    [SerializeField] Mesh meshGhostSit; //ゴーストＭＥＳＨ
    [SerializeField] Mesh meshGhostScal; //ゴーストＭＥＳＨ　

    /// <summary>
    /// ghostMeshChange fetches it again before each swap.
    /// </summary>
    MeshFilter meshFilter;

    [SerializeField] float ghostColorAlphaMax = 0.3f;        //ゴーストのＲＧＢＡ（明度値最大値）
    [SerializeField] float ghostColorRGBMax = 1.0f;       //ゴーストのＲＧＢＡ（赤、青、緑、最大明度値）

    // Use this for initialization
    void Start () {
        // Each clip named here must exist on the Animation component, because the lookups are used
        // directly.
        animation["Ghost_Alpha_AlwaysOn"].speed = 1;
        animation["Ghost_Alpha_AlwaysOff"].speed = 1;

        animation["Ghost_Alpha_Flash_1"].speed = 1;
        animation["Ghost_Alpha_Flash_2"].speed = 1;
        animation["Ghost_Alpha_AlwaysOn_bibi_1"].speed = 1;

        animation["Ghost_Alpha_FadeIn_1sec"].speed = 1;
        animation["Ghost_Alpha_Catch"].speed = 1;
        meshFilter = GetComponent<MeshFilter>();
        meshFilter.mesh = this.meshGhostStand;
    }

    // Update is called once per frame
    void Update () {
        // For example, ghostColor (1, 0.5, 0.5, 1) with an RGB cap of 1 and an alpha cap of 0.3
        // gives (1, 0.5, 0.5, 0.3), so full alpha is still drawn at 0.3.
        Color shaderColor = new Color(ghostColor.r*ghostColorRGBMax, ghostColor.g*ghostColorRGBMax, ghostColor.b*ghostColorRGBMax, ghostColor.a * ghostColorAlphaMax);

        // The material's shader must expose _Color for this call to have any effect.
        renderer.material.SetColor ("_Color", shaderColor);

    }

    public void ghostColorChange(int colorMode)
    {
        // Each known code rewinds its clip to time 0 before Play, so calling again restarts the
        // clip even in mid-play. Codes other than 1, 2, 11, 12, 21 and 90 change nothing.
        switch(colorMode){
                case 1:
                //オン
                    animation["Ghost_Alpha_AlwaysOn"].time = 0.0f;
                    animation.Play("Ghost_Alpha_AlwaysOn");
                break;
                case 2:
                //オフ
                    animation["Ghost_Alpha_AlwaysOff"].time = 0.0f;
                    animation.Play("Ghost_Alpha_AlwaysOff");
                break;

                //点滅(autoR時折)
                case 11:
                    animation["Ghost_Alpha_Flash_1"].time = 0.0f;
                    animation.Play("Ghost_Alpha_Flash_1");
                break;
                //点滅(AlertPeople時)
                case 12:
                    animation["Ghost_Alpha_Flash_2"].time = 0.0f;
                    animation.Play("Ghost_Alpha_Flash_2");
                break;
                //オン
                case 21:
                    animation["Ghost_Alpha_AlwaysOn_bibi_1"].time = 0.0f;
                    animation.Play("Ghost_Alpha_AlwaysOn_bibi_1");
                break;
                //捕まえて
                case 90:
                    animation["Ghost_Alpha_Catch"].time = 0.0f;
                    animation.Play("Ghost_Alpha_Catch");
                break;
                default:
                break;
        }
    }
    
    
    public void ghostMeshChange(int kindMesh){
            
            // 1 selects meshGhostStand, 2 selects meshGhostSit and 3 selects meshGhostScal. Any
            // other value keeps the current mesh.
            switch(kindMesh){
                case 1:
                    meshFilter = GetComponent<MeshFilter>();
                    this.meshFilter.mesh = this.meshGhostStand;
                break;
                case 2:
                    meshFilter = GetComponent<MeshFilter>();
                    this.meshFilter.mesh = this.meshGhostSit;
                break;
                case 3:
                    meshFilter = GetComponent<MeshFilter>();
                    this.meshFilter.mesh = this.meshGhostScal;
                break;
                default:
                break;
            }
            
    }
}
