namespace Selrinia.AVP
{
	/// <summary>
	/// 処理結果コードです。
	/// </summary>
	public class CommonException
	{
		/// <summary>正常終了</summary>
		public const int SELRINIA_SUCCESS = 0;
	}
}
