namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// Value 7 is unused on this device.
	/// </summary>
	public enum IME_MODE
	{
		IME_CODE = 0,		// 日本語入力を無効にする。英数キー モード 
		IME_ZENHIRA = 1,		// 漢字のみ入力可能(全角ひらがな) 
		IME_ZENKANA = 2,		// 全角カタカナ 
		IME_HANKANA = 3,		// 半角カタカナ 
		IME_ZENEISU = 4,		// 全角英数 
		IME_HANEIZU = 5,		// 半角英数 
		IME_ROMAN = 6,		// ローマ字入力モード 
		IME_NONCONV = 7,		// PCでの使用を想定しているため該当機能なし 
	}
}
