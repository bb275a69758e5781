/*
 * Stores branch data for one path-arrow turn point: its name and index, the names of neighboring
 * points, and ghost settings such as state, speed, mesh kind and scale. It has no methods.
 */
using System;
using UnityEngine;

//対象Prefab＞矢印オブジェクト(inPrefab)
//What   : 移動矢印-分岐
//How to : 
//     (1)対象Prefabにこのコンポーネントを追加します。
//     (2)矢印オブジェクトを作り、そのオブジェクトにこのコンポーネントを追加します。
//【各パラメタ：値の説明】
//turnPointName : ターンポイント名
//toNext        : 次の経路ポイント名（ターンポイント名＋番号） 
//toPrev        : 前の経路ポイント名（ターンポイント名＋番号）
//turnPointIndex : 矢印オブジェクトのターンポイント名末尾にある番号（ターンポイント名＋番号：この形は、番号無と値０が同じ） 

public class MarkingArrowTurn : MonoBehaviour
{
    public String turnPointName = "";    //ターンポイント名
    /// <summary>
    /// Has eight slots, each null rather than empty until assigned, since a new string array starts
    /// with null elements.
    /// </summary>
    public String[] nextPointName = new String[8];
    public String toNext = "";      //次の経路ポイント名（ターンポイント名＋番号） 
    public String toPrev = ""; //前の経路ポイント名（ターンポイント名＋番号）

    public int turnPointIndex = 0;  //矢印オブジェクトのターンポイント名末尾にある番号（ターンポイント名＋番号：この形は、番号無と値０が同じ）
    public int ghostState = 0;
    public int ghostColorSwitch = 0;
    public float ghostRunLength = 0.1f;
    public float ghostLifeTime = 0.0f;
    public float ghostRunSpeed;
    public int ghostKindMesh;
    public float ghostScale;

}
