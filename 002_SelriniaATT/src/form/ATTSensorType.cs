using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// センサタイプ設定画面。SN の下位5ビット（ATTDatabase.getSnName の区分）を選んで送信する。
	/// </summary>
	public class ATTSensorType : CorrectForm
	{
		/// <summary>選択肢の名称（ATTDatabase.getSnName と同じ）</summary>
		private static readonly string[] names = { "T/C-J", "T/C-K", "T/C-T", "T/C-S", "T/C-R", "T/C-E", "T/C-B", "T/C-N", "JPt100", "Pt100", "mV" };
		/// <summary>選択肢の SN 下位5ビット</summary>
		private static readonly byte[] codes = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0b, 0x11, 0x0d };

		private System.Resources.ResourceManager rm_;
		private LogOut log_;

		public ATTSensorType()
		{
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
		}

		public override bool show()
		{
			return false;
		}

		public override bool designDisplay()
		{
			Title = rm_.GetString("10268");

			commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);
			commandButton[1] = new ColControl(rm_.GetString("10039"), "", 1, true, 0, null);
			commandButton[2] = new ColControl(rm_.GetString("10040"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm_.GetString("10041"), "", 1, true, 0, null);

			label[10] = new ColControl(rm_.GetString("10268"), "", 0, true, 0, null);
			pullDown[11] = new ColControl("", "", 1, true, getIndex(), names);
			return true;
		}

		/// <summary>
		/// 伝送器の SN に当たる選択肢の位置（該当なしは0）
		/// </summary>
		private int getIndex()
		{
			ATTDatabase db = (ATTDatabase)comStack_.db;
			int index = System.Array.IndexOf(names, db.getSnName());
			return index < 0 ? 0 : index;
		}

		public override bool collectdata()
		{
			write_log();
			return true;
		}

		/// <summary>
		/// 基本データベースと（通常モードでは）代替データベースを読み直す
		/// </summary>
		private bool readData()
		{
			bool fResult = false;
			ulong status;

			comStack_.showProgress(2);
			if (comStack_.readBasicDatabase(true, 1, out status))
			{
				fResult = comStack_.Mode != 0 || comStack_.readAltDatabase1(true, 1, out status);
			}
			comStack_.closeProgress();

			if (fResult)
			{
				pullDown[11].Listindex = getIndex();
				write_log();
			}
			return fResult;
		}

		/// <summary>
		/// 確認のうえ、選んだセンサタイプを送信する（SN の上位3ビットはそのまま）
		/// </summary>
		private bool send()
		{
			bool fResult = false;
			if (CommonCommand.QuestionMessage(rm_.GetString("10205"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("10205") + ", " + rm_.GetString("10079"));

				ulong status;
				byte sn = (byte)((comStack_.db.sn & 0xE0) | codes[pullDown[11].Listindex]);

				comStack_.showProgress(1);
				fResult = comStack_.write_stt_config(1, comStack_.db.ft, sn, out status);
				comStack_.closeProgress();

				if (fResult) write_log();
			}
			else
			{
				log_.write_log(Title, rm_.GetString("10205") + ", " + rm_.GetString("10080"));
			}
			return fResult;
		}

		public override void dispManual()
		{
			string filePath = getFilePath(Constant.DEVICE_ATT);
			manualShow(filePath, Constant.MANUAL_SET);
		}

		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				case 1:	// 戻る
					prevMenu();
					return 1;
				case 2:	// 読込
					readData();
					break;
				case 3:	// 送信
					send();
					break;
				case 4:
					nonVol();
					break;
			}
			return 0;
		}

		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		public override int selectChange()
		{
			return 0;
		}

		public override int selectChange(int index)
		{
			return 0;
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

		private void write_log()
		{
			log_.write_log(Title, label[10].Caption + " " + pullDown[11].ListItem[pullDown[11].Listindex]);
		}
	}
}
