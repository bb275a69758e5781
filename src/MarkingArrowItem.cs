/*
 * Tags a path-arrow object with one flag, indispensable, and holds no behavior.
 */
using UnityEngine;

//対象Prefab＞矢印オブジェクト(inPrefab)
//What   : 移動矢印-アイテム格納
//How to : 
//     (1)対象Prefabにこのコンポーネントを追加します。
//     (2)矢印オブジェクトを作り、そのオブジェクトにこのコンポーネントを追加します。
//【各パラメタ：値の説明】
//indispensable : 必須アイテム（このアイテムで隣接する矢印の進行が決まりますよ） 

public class MarkingArrowItem : MonoBehaviour
{
    public bool indispensable = false;
}
