using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// ChooseUnit の概要の説明です。
	/// </summary>
    /// <remarks>
    /// 接続変更画面
    /// </remarks>    
	public abstract class ChooseUnit : FormBase
	{
		/// <summary>
		/// メニュー文字列取得
		/// </summary>
		/// <returns>接続変更メニュー文字列</returns>
		public abstract string GetMenuText();
		/// <summary>
		/// コンストラクタ
		/// 何もしない
		/// </summary>
		public ChooseUnit()
		{
		}

        #region 画面表示メソッド
		/// <summary>　
		/// 表示移動時に呼び出すメソッド
		/// 何もしない
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool show()
		{
			// Always false, so show(parent) reports failure for this screen; display is left to
			// ShowDialog.
			return false;
		}
		/// <summary>
		/// 開発者モード用画面を表示するメソッド
		/// 何もしない
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			// designDisplay and collectdata do nothing here either and always report failure.
			return false;
		}
		/// <summary>
		/// データ収集画面
		/// 何もしない
		/// </summary>
		/// <returns>常にfalse</returns>		
		public override bool collectdata()
		{
			return false;
		}
        #endregion 
		/// <summary>
		/// 画面ダイアログを表示するメソッド
		/// </summary>
		abstract public DialogResult ShowDialog();
		/// <summary>
		/// 選択ユニットの有無を通知するメソッド
		/// </summary>
		/// <returns>選択ユニットの有無</returns>
		abstract public bool HasChooseUnit();
		/// <summary>
		/// 選択されているかどうか
		/// </summary>
		/// <returns>選択されているかどうか</returns>
		abstract public bool IsChoosed();
		/// <summary>
		/// 画面を破棄するメソッド
		/// </summary>
		abstract public void Dispose();
	}
}
