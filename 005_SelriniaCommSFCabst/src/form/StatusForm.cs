using System.Collections;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// StatusForm の概要の説明です。
	/// </summary>
	/// <remarks>
	/// ステータス表示画面
	/// </remarks>
	public abstract class StatusForm : FormBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StatusForm()
		{
		}

		/// <summary>
		/// 開発者モード用画面を表示するメソッド
		/// 何もしない
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			return false;
		}

		#region abstractメソッド
		/// <summary>ステータス表示行の取得</summary>
		/// <returns>ステータス表示文字列のArrayList</returns>
		abstract public ArrayList getStatus();
		/// <summary>マニュアル表示</summary>
		abstract public void dispManual();
		#endregion abstractメソッド
	}
}
