namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// ソフトウェアキーボード（SIP）の表示指定（sipOn の引数）
	/// </summary>
	public enum DEVICE
	{
		/// <summary>非表示</summary>
		SIP_OFF = 0,
		/// <summary>表示</summary>
		SIP = 1,
	}
}
