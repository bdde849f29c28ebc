/*
 * Lets the user pin the output at a typed percentage or release the pin. Row 0 is a numeric entry
 * with a unit caption. Row 1 holds the set button in the middle column and the release button in
 * the right column, so both click handlers act only on index 1. The back button returns to the
 * output mode screen through session attributes rather than prevMenu.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// 任意出力値設定画面（出力モード画面から開く）
	/// </summary>
	public class ATTSetAnyValue : SeparateSetting
	{
		private ResourceManager rm_;
		private LogOut log_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTSetAnyValue()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
		}

		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// データ取得（なし）
		/// </summary>
		public override bool collectdata()
		{
			// Returns true without reading, so the screen opens with an empty entry.
			return true;
		}

		/// <summary>
		/// 画面作成
		/// </summary>
		public override bool designDisplay()
		{
			title_ = rm_.GetString("10066");
			createRows(0, rm_.GetString("10008"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
			createRows(1, "", RowSetting.ColControl.DataType.button, RowSetting.ColControl.DataType.button);
			setRightLabelCaption(0, rm_.GetString("10201"));
			setMidValue(1, rm_.GetString("10222"));
			setRightValue(1, rm_.GetString("10223"));
			cmdButton_ = new string[] { rm_.GetString("10038"), "", "", "" };
			return false;
		}

		/// <summary>
		/// コマンドボタン（戻る：出力モード画面へ）
		/// </summary>
		public override int cmdButton_Click(int index)
		{
			if (index == 0)
			{
				SessionContext session = app_.getSession();
				// The display form and next-display kind stored in the session choose the screen
				// shown after this returns 1.
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 設定ボタン：入力値（%）で出力を確保する
		/// </summary>
		public override int midButton_Click(int index)
		{
			if (index != 1)
			{
				return 0;
			}
			double val;
			// Empty or non-numeric text shows error 10229 and sends nothing.
			if (getMidValue(0).Equals("") || !double.TryParse(getMidValue(0), out val))
			{
				CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
				return 0;
			}
			ulong code;
			comStack_.showProgress(1);
			// The entry is a percent, so "40" is sent as 0.4. No confirmation is asked before
			// sending.
			bool ret = comStack_.set_output_mode(1, val / 100, out code);
			comStack_.closeProgress();
			if (ret)
			{
				// Logged only on success, with the entry text as typed.
				log_.write_log(Title, rm_.GetString("10225") + " " + getMidValue(0) + rm_.GetString("10345"));
			}
			return 0;
		}

		/// <summary>
		/// 解除ボタン：確認のうえ出力確保を解除する
		/// </summary>
		public override int rightButton_Click(int index)
		{
			if (index != 1)
			{
				return 0;
			}
			// Declining logs the answer and leaves the output pinned.
			if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(title_, rm_.GetString("10226") + " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
				ulong code;
				comStack_.showProgress(1);
				bool ret = comStack_.clr_output_mode(1, out code);
				comStack_.closeProgress();
				if (ret)
				{
					// The entry box is cleared only after a successful release.
					setMidValue(0, "");
					log_.write_log(Title, rm_.GetString("10227"));
				}
			}
			else
			{
				log_.write_log(title_, rm_.GetString("10226") + " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
			}
			return 0;
		}

		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		public override void timerRenew()
		{
		}

		/// <summary>
		/// マニュアルを表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			manualShow(path, Constant.MANUAL_OUTPUTMODE);
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
