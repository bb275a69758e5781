/*
 * Supplies short UI strings in English or Japanese. Start fills a two-row table, with row 0
 * English and row 1 Japanese, and wordLine returns the entry for an index from the row that
 * langJapanese chooses.
 */
using UnityEngine;

public class WordData : MonoBehaviour {

	// 日本語モード参考&コード簡易ローカライズ対応
	private string[,] wd = null;
	public	int		langJapanese = 0; // スタート時に、日本語かどうか、１が日本語だよ

	void Start () {
		// 言語（纏めておかないと、後々の書き直しが面倒くさい）
		int idxEng = 0;
		// Twenty columns are allocated but only 0-15 are filled, so indexes 16-19 return null.
		int idxJap = 1;

		// 二次配列の確保
		wd= new string[2, 20];

		// データ設定
		wd[idxJap, 0] = "";
		wd[idxEng, 0] = "";
		// 1 … 紙切れが見つからない場合のガイダンス
		wd[idxJap, 1] = "紙切れを タッチして。";
		wd[idxEng, 1] = "Touch that paper.";
		// 2 … 出口を探してと言う意味
		wd[idxJap, 2] = "窓をあけて 外へ出て。";
		wd[idxEng, 2] = "Open Window and Go Outside.";
		// 3 … フリー版で一部行けない時。下2つエラーでない様に修正
		wd[idxJap, 3] = "（フリー版は ここから先に 進めません）";
		wd[idxEng, 3] = "This is FREE Version.\n\nYou cannot go any farther.";
		// 4 … アイテム全部見つけたときのガイダンス。下2つエラーでない様に修正
		wd[idxJap, 4] = "アイテムを すべて見つけた。\n\n入り口に 戻って。";
		wd[idxEng, 4] = "You found all the items.\n\nLet's come back to the entrance.";
		// 5 … 違うアイテム拾おうとした。エラーでない様に修正
		wd[idxJap, 5] = "そのアイテムは ちがう。";
		wd[idxEng, 5] = "This is the wrong item.";
		
		// 6-8 … アイテム名前
		wd[idxJap, 6] = "カスタネット";
		wd[idxEng, 6] = "Castanets";
		wd[idxJap, 7] = "ふで箱";
		wd[idxEng, 7] = "Pencilcases";
		wd[idxJap, 8] = "たて笛";
		wd[idxEng, 8] = "Recorders";
		// 9-10 … 追加でメッセージ
		wd[idxJap, 9] = "紙切れに メッセージが 書いてある。";
		wd[idxEng, 9] = "There is a message on the paper,";
		wd[idxJap, 10] = "……全部 見つけて ほしい……";
		wd[idxEng, 10] = "...Please find them all...";
		// 11,12 … 台詞用括弧
		wd[idxJap, 11] = "「";
		wd[idxEng, 11] = "”";
		wd[idxJap, 12] = "」";
		wd[idxEng, 12] = "”";
		// 13 … 猫ボイスガイダンス
		wd[idxJap, 13] = "猫をなでると アイテムのある方向を おしえてくれる。 ";
		wd[idxEng, 13] = "That Cat shows the direction of the item.";
		// 14 … 女の子ボイスメーッセージ
		wd[idxJap, 14] = "「私から 目を はなさないで」 ";
		wd[idxEng, 14] = "”LOOK! AT! ME!”";
		// 15 …  アイテム見つけないと開かない扉の注意ガイダンス
		wd[idxJap, 15] = "アイテムを 全部見つけなければ 開かない。 ";
		wd[idxEng, 15] = "This door does not open\n\nuntil you find all the items.";
	}

	public string wordLine(int i) {
		// An index of 20 or more throws IndexOutOfRangeException. A call made before Start has run
		// fails because wd is still null.
		if (i < 0) { return null; }
		// Only the value 1 selects Japanese. For example, wordLine(6) returns "Castanets" when
		// langJapanese is 0.
		if (langJapanese == 1) { return wd[1, i]; } // 日本語モードの場合
		else { return wd[0, i]; } // 通常
	}
}
