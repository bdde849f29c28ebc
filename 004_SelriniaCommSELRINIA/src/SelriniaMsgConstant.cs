namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// THIN/THICK 機種の画面タイトルのリソースID（SELRINIA リソース）
	/// </summary>
	public class SelriniaMsgConstant
	{
		/// <summary>S6 画面タイトル</summary>
		public const string MSG_WORD_THIN_S6 = "00285";
		/// <summary>S62 画面タイトル</summary>
		public const string MSG_THIN_S62 = "00286";
	}
}
