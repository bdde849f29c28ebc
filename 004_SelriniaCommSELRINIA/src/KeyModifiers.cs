namespace Selrinia.Comm.SELRINIA
{
	using System;

	/// <summary>
	/// <para>Alt、Control、Shift、および Windows キー修飾子の組み合わせを指定します。</para>
	/// </summary>
	/// <remarks>
	/// <para>
	///  本来なら System.Windows.Forms.Keys 側に定義されているべきものだが、
	///  System.Windows.Forms.dll で 以下のメソッド実行時にのみエラー（MissMethodException ）
	/// </para>
	/// <code>
    ///  System.Windows.Forms.Keys.Modifiers.get を実行
	/// </code>
	/// <para>
	/// が発生するため、ここで定義する。
	/// </para>
	/// </remarks>
	[Flags]
	public enum KeyModifiers 
	{
		/// <summary>キー修飾子が押されていません。</summary>
		None		= 0,

		/// <summary>[Alt] キー修飾子が押されます。</summary>
		Alt			= 1,

		/// <summary>[Ctrl] キー修飾子が押されます。</summary>
		Control		= 2,

		/// <summary>[Shift] キー修飾子が押されます。</summary>
		Shift		= 4,

		/// <summary>[Windows] キー修飾子が押されます。</summary>
		Windows		= 8,

		/// <summary>キーの Modifier 値（wks.msg_lParam）。</summary>
		Modkeyup	= 0x00001000
			
	}
}
