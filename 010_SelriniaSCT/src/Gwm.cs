namespace Selrinia.SCT
{
	/// <summary>
	/// 画面のボタン処理結果
	/// </summary>
	internal class Gwm
	{
		/// <summary>
		/// RT_KEY_OFF:再表示、RT_KEY_END:初期画面へ、RT_KEY_MENU:終了
		/// </summary>
		internal enum ButtonResult
		{
			RT_KEY_OFF = 1,
			RT_KEY_END = 2,
			RT_KEY_MENU = 9
		}
	}
}
