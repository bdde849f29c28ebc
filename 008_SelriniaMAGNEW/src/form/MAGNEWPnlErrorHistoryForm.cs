/*
 * Abstract base for the error-history screen. GetInstance builds a new ScreenControl with one
 * button, sixteen labels and four command buttons, all created with the same placeholder
 * arguments; a subclass replaces them entry by entry in designDisplay. The four abstract handlers
 * make each subclass decide what the home-row buttons return.
 */
using System.Windows.Forms;
using System.Resources;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWPnlErrorHistoryForm.
	/// </summary>
	public abstract class MAGNEWPnlErrorHistoryForm : MAGNEWForm
	{
		public MAGNEWPnlErrorHistoryForm()
		{
		}

		/// <summary>
		/// 各画面データ管理
		/// </summary>
		/// <returns>ScreenControl</returns>
		public MAGNEWForm.ScreenControl GetInstance()
		{
			//各項目で使用する変数
			MAGNEWForm.ScreenControl ret = new MAGNEWForm.ScreenControl();
			// The array sizes fix how many entries a subclass can assign. Indexes past 0 for
			// ButtonList, 15 for LabelList and 3 for CmdButtonList would throw.
			ret.ButtonList = new MAGNEWForm.ColControl[]
			{
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
			};
			// Sixteen labels fit the error history layout: eight number labels followed by eight
			// value labels.
			ret.LabelList = new MAGNEWForm.ColControl[]
			{
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
			};
			// Four command-button slots are created, and the error-history screen assigns only the
			// first two, so the last two keep these placeholders.
			ret.CmdButtonList = new MAGNEWForm.ColControl[]
			{
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)
			};
            
			// A new object is built on each call, so every screen instance gets its own set of
			// controls.
			return ret;
		}//end mehod.GetInstance

		//ホームボタン処理
		public abstract int btnHome_Click(int index);

		//前を見るボタン処理
		public abstract int btnSummary_Click(int index);

		//設定ボタン処理
		public abstract int btnSetting_Click(int index);

		//確認ボタン処理
		public abstract int btnView_Click(int index);
	}
}
