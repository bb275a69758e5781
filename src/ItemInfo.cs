/*
 * Declares an attribute that takes a Type and keeps nothing, and a HUD panel that shows a count
 * such as "3 / 10" beside an icon. The canvas starts hidden. itemInfoChange fills in the text and
 * sprite and then shows the panel, while eraseItemInfo only hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}

public class ItemInfo : MonoBehaviour {

    [SerializeField] Text textItemLine;  //テキスト表示オブジェクト
    [SerializeField] Image imageItemLine;  //画像表示オブジェクト
    [SerializeField] Canvas canvasItemLine;  //ＧＵＩ表示オブジェクト
    int raderInterval = 100; //レーダーバーOFF状態からの切り替え停止時間
    int raderIntervalCount = 0; //レーダーバーOFF状態からの切り替え停止時間
    [SerializeField] Sprite [] lookingItems;

    // Use this for initialization
    void Start () {
        canvasItemLine.enabled = false;
        textItemLine.text = string.Empty;
        imageItemLine.sprite = lookingItems[0];
    }

    public void itemInfoChange(int itemCountNow, int itemCount, int idxItem = 0)
    {
        textItemLine.text = itemCountNow.ToString() + " / " + itemCount.ToString();
        // idxItem indexes lookingItems, and Start also needs that array to hold at least one
        // sprite.
        imageItemLine.sprite = lookingItems[idxItem];
        canvasItemLine.enabled = true;
    }
    public void eraseItemInfo()
    {
        canvasItemLine.enabled = false;
    }
}
