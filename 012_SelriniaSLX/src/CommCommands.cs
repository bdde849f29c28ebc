using System;

namespace Selrinia.SLX
{
	/// <summary>
	/// 通信モードの定義
	/// </summary>
	public class CommCommands
	{
		// 自動送信（DE）モード：通信ｽﾀｯｸの Mode が 1 の時
		public const int MODE_AUTO = 1;
	}
}
