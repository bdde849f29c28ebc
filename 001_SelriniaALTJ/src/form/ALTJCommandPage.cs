/*
 * Shared base for correction screens whose top buttons each send one command. A subclass gives the
 * title ID, one resource ID per top button, send(i) for button i, and refresh() to read the device
 * and fill the rows under the buttons. A press asks for confirmation, sends the command behind a
 * progress display, then logs the button name and refreshes, but only if the send succeeded. The
 * bottom buttons are Back, Read and Non-volatile.
 */
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 計器に印加した入力で値を決める補正画面 (調整、校正) の共通部分。
	/// 上部ボタン i は書込み確認のあと send(i) を計器に送り、refresh() で結果を読み直して表示する。
	/// </summary>
	public abstract class ALTJCommandPage : CorrectForm
	{
		protected ResourceManager rm;
		protected LogOut log;
		private string titleId_;
		private string[] buttonIds_;

		/// <param name="titleId">タイトルのリソースID</param>
		/// <param name="buttonIds">上部ボタンのリソースID</param>
		protected ALTJCommandPage(string titleId, string[] buttonIds) : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			titleId_ = titleId;
			buttonIds_ = buttonIds;
		}

		/// <summary>
		/// 上部ボタン index (0..) のコマンドを送る
		/// </summary>
		protected abstract bool send(int index);

		/// <summary>
		/// 計器から読み直して表示する
		/// </summary>
		protected abstract bool refresh();

		public override bool designDisplay()
		{
			title_ = rm.GetString(titleId_);
			// Slots beyond the subclass's button count keep the default false, so they stay
			// disabled.
			ButtonEnabled = new bool[topButton.Length];
			for (int i = 0; i < buttonIds_.Length; i++)
			{
				topButton[i] = new ColControl(rm.GetString(buttonIds_[i]), "", (int)ctll.BUTTONALL, true, 0, null);
				ButtonEnabled[i] = true;
			}
			// Slot 2 is left empty because the commands are sent from the top buttons. Handler
			// indexes are one more than the slot numbers: slot 0 (Back) is case 1 and slot 3 is
			// case 4.
			commandButton[0] = new ColControl(rm.GetString("10038"), "", (int)ctll.BUTTONALL, true, 0, null);
			commandButton[1] = new ColControl(rm.GetString("10039"), "", (int)ctll.BUTTONALL, true, 0, null);
			commandButton[3] = new ColControl(rm.GetString("10041"), "", (int)ctll.BUTTONALL, true, 0, null);
			return false;
		}

		public override bool collectdata()
		{
			return refresh();
		}

		public override int btnMenu_Click(int index)
		{
			// Top-button indexes start at 1. For calibration, index 3 runs send(2), which is the
			// reset command, and any index above the button count is ignored.
			if (index >= 1 && index <= buttonIds_.Length && ALTJPage.confirm(Title))
			{
				comStack_.showProgress(1);
				bool ret = send(index - 1);
				comStack_.closeProgress();
				if (ret)
				{
					log.write_log(Title, rm.GetString(buttonIds_[index - 1]));
					refresh();
				}
			}
			return 0;
		}

		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				case 1:	//戻る
					prevMenu();
					return 1;
				case 2:	//読込
					refresh();
					break;
				case 4:	//NonVolatile
					nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 行 row (0: 上段, 1: 下段) に項目名と値を、上部ボタンの下の行に表示する
		/// </summary>
		/// <returns>ログ用の "項目名 値"</returns>
		protected string setRow(int row, string title, string value)
		{
			// Rows start just below the top buttons. With three buttons, row 0 puts the title in
			// label[13] and the value in label[20]; adjustment's row 1 with two buttons lands on
			// the same labels.
			int line = buttonIds_.Length + row;
			label[10 + line] = new ColControl(title, "", (int)ctll.LABEL, true, 0, null);
			label[17 + line] = new ColControl(value, "", (int)ctll.LABEL, true, 0, null);
			return title + " " + value;
		}

		public override bool show() { return false; }
		public override int selectChange() { return 0; }
		public override int selectChange(int index) { return 0; }
		public override int btnHome_Click(int index) { return 0; }
		public override int btnSetting_Click(int index) { return 0; }
		public override int btnSummary_Click(int index) { return 0; }
		public override int btnView_Click(int index) { return 0; }
	}

	/// <summary>
	/// 調整(ALTJ): 印加した入力を LRV または URV にする (set_lrv 0x14, set_span 0x24)。
	/// </summary>
	public class ALTJAdjustment : ALTJCommandPage
	{
		public ALTJAdjustment() : base("10064", new string[] { "10134", "10135" })
		{
		}

		protected override bool send(int index)
		{
			ulong status;
			// Index 0 sends the LRV command 0x14 and any other index sends 0x24. The pb argument
			// is ignored by ALTJCommunication's overrides.
			return index == 0 ? comStack_.set_lrv(1, out status) : comStack_.set_span(1, out status);
		}

		protected override bool refresh()
		{
			// Both rows come from the reloaded basic data. URV is (lrv + span) × url ×
			// coefficient, so lrv 0, span 0.5, url 100 and coefficient 1 give 50.
			bool ret = ALTJPage.readBasic(comStack_);
			if (ret)
			{
				ALTJDatabase db = (ALTJDatabase)comStack_.db;
				string unit = " " + db.getUnitName(db.Unit, Constant.APPLICATION_UNITS);
				log.write_log(Title, setRow(0, rm.GetString("10006"), db.getLRV(db.Unit) + unit) + ", " + setRow(1, rm.GetString("10010"), db.getURV(db.Unit) + unit));
			}
			return ret;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_SET);
		}
	}

	/// <summary>
	/// 校正(ALTJ): 印加した入力で LRV/URV 点を校正する (correct_lrv 0x15, correct_span 0x25)、
	/// 校正のリセット (correct_reset 0xE5)。
	/// </summary>
	public class ALTJCalibration : ALTJCommandPage
	{
		public ALTJCalibration() : base("10065", new string[] { "10118", "10119", "10120" })
		{
		}

		protected override bool send(int index)
		{
			ulong status;
			switch (index)
			{
				case 0:
					return comStack_.correct_lrv(1, out status);
				case 1:
					return comStack_.correct_span(1, out status);
				// Index 2 reaches correct_reset, which comes from SfnBasic and is not overridden
				// in ALTJCommunication.
				default:
					return comStack_.correct_reset(1, out status);
			}
		}

		protected override bool refresh()
		{
			ulong status;
			float inp;
			// Calibration rereads only the applied input, not the basic data. This read has its
			// own progress display because btnMenu_Click has already closed its own before refresh
			// runs.
			comStack_.showProgress(1);
			bool ret = comStack_.readInput(1, out status, out inp);
			comStack_.closeProgress();
			if (ret)
			{
				ALTJDatabase db = (ALTJDatabase)comStack_.db;
				// The input fraction is scaled by url and the unit coefficient before it is
				// formatted.
				log.write_log(Title, setRow(0, rm.GetString("10009"), db.getInput(db.Unit, inp) + " " + db.getUnitName(db.Unit, Constant.APPLICATION_UNITS)));
			}
			return ret;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_CORRECT);
		}
	}
}
