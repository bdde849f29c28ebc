namespace Selrinia.Comm.SELRINIA
{
	using System;

	/// <summary>
	/// <para>指定した領域で描画される項目の状態を指定します。</para>
	/// </summary>
	[Flags]
	public enum DrawItemState 
	{  // Flags enum is appropriate.

		/// <summary>
		///		項目は選択されておらず、フォーカスがありません。
		/// </summary>
		None	 = 0,
		/// <summary>
		///		項目は選択されています。
		/// </summary>
		Selected = 1,
		/// <summary>
		///		項目は使用不可です。
		/// </summary>
		Disabled = 4,
		/// <summary>
		///		項目はフォーカスがあります。
		/// </summary>
		Focus    = 16,

	}
}
