using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// ALTJUnit: 単位選択の有無を返すクラス。
	/// This model offers no unit choice when it is started: the range screens choose the unit in
	/// their own combo box, so the home screen never shows a dialog for it.
	/// </summary>
	public class ALTJUnit : ChooseUnit
	{
		/// <summary>
		/// 機能: コンストラクタ
		/// </summary>
		public ALTJUnit()
		{
		}

		/// <summary>
		/// HasChooseUnit
		/// </summary>
		/// <returns>false: 伝送器単位選択機能がない</returns>
		public override bool HasChooseUnit()
		{
			return false;
		}

		/// <summary>
		/// IsChoosed
		/// </summary>
		/// <returns>true: 選ぶものがないので選択済み</returns>
		public override bool IsChoosed()
		{
			return true;
		}

		/// <summary>
		/// ShowDialog: 表示する単位設定画面はない
		/// </summary>
		public override DialogResult ShowDialog()
		{
			return DialogResult.None;
		}

		/// <summary>
		/// GetMenuText
		/// </summary>
		/// <returns>メニュー用文字列(なし)</returns>
		public override string GetMenuText()
		{
			return "";
		}

		/// <summary>
		/// Dispose: 破棄する画面はない
		/// </summary>
		public override void Dispose()
		{
		}
	}
}
