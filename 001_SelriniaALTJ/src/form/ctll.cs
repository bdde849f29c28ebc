namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 補正画面コントロールの表示位置 (CorrectForm.ColControl の align):
	/// 0 左寄せ, 1 中央寄せ, 2 右寄せ
	/// </summary>
	public enum ctll
	{
		LABEL = 0,			// ラベル
		BUTTONALL = 1,		// ボタン
		TEXTBOX_STR = 2,	// 文字列テキストボックス
	}
}
