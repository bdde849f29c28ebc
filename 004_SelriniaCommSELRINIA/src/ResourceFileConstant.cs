namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// THICK 機種の画面タイトルのリソースID（機種リソース）
	/// </summary>
	public class ResourceFileConstant
	{
		/// <summary>高速画面タイトル</summary>
		public const string MSG_WORD_IRAN_HIGH_SPEED = "10000";
	}
}
