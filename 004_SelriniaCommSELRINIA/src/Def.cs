namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// 個別画面の定義
	/// </summary>
	public class Def
	{
		/// <summary>
		/// 右ボタンの行番号（SeparateSetting.rightButton_Click の引数）
		/// </summary>
		public enum ActNumber
		{
			Right8 = 7,
		}
	}
}
