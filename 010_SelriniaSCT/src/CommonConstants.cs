namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// 画面共通の定数
	/// </summary>
	internal class CommonConstants
	{
		/// <summary>空文字(メッセージボックスのキャプション)</summary>
		public const string BLANK = "";
		/// <summary>下位7ビットのマスク</summary>
		public const byte LOW_ORDER_7_BIT = 0x7f;
		/// <summary>入力パッドのモード(小数入力)</summary>
		public const string CHAR_STRING_2 = "2";
	}
}
