using System;

namespace Selrinia.SLX
{
	/// <summary>
	/// ボタンイベントの処理結果
	/// </summary>
	public enum DisplayResult
	{
		CONTINUE	= 0,				// 再描画が必要
		END			= 1,				// 再描画なし（前画面へ戻る）
		OTHER_FORM	= 2					// 別画面起動
	}
}
