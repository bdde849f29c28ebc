namespace Selrinia.Comm.SELRINIA
{
	using System.Windows.Forms;
	// Summary:
	//     項目が描画されるときに発生するイベントを処理するメソッドを表します。
	//
	// Parameters:
	//   e:
	//     描画する項目に関する情報を含む DrawItemEventArgs
	//     イベント データ。

	/// <summary>
	/// <para>項目が描画されるときに発生するイベントを処理するメソッドを表します。</para>
	/// </summary>
	/// <remarks>
	/// 	コントロールが OwnerDrawMode プロパティに設定されているときにだけ、項目が描画されるときに DrawItem イベントを発生します。
	/// </remarks>
	public delegate void DrawItemEventHandler(object sender, DrawItemEventArgs e);
}
