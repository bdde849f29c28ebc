/*
 * Reads and writes the damping time as a pull-down of ten entries. Entry i stands for code i × 3
 * in the low seven bits of conf_damp, and the top bit is carried through on writes. Read reloads
 * the basic data and resets the pull-down from it. Write asks for confirmation, then sends the top
 * bit merged with the new code. Both show the database value in the log.
 */
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// ダンピング(ALTJ): conf_damp の下位7ビットは 0x00,0x03..0x1b の10段階 (3 刻み)、
	/// 最上位ビットは書込み時にそのまま残す。
	/// </summary>
	public class ALTJDamping : CorrectForm
	{
		/// <summary>
		/// The list position is the code divided by 3, so the ten entries cover codes 0 through 27.
		/// </summary>
		internal static readonly string[] TIMES = { "0", "0.16", "0.32", "0.48", "1", "2", "4", "8", "16", "32" };
		private ResourceManager rm;
		private LogOut log;

		public ALTJDamping() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// 計器のダンピング値のプルダウン位置
		/// </summary>
		private int dampIndex()
		{
			// Integer division sends any code between steps to the lower step. For example,
			// conf_damp 0x8C keeps 12, which gives index 4, shown as "1".
			return (comStack_.db.conf_damp & 0x7f) / 3;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10058");
			label[9] = new ColControl(rm.GetString("10058"), "", (int)ctll.LABEL, true, 0, null);
			pullDown[8] = new ColControl("", "", (int)ctll.LABEL, true, dampIndex(), TIMES);
			label[18] = new ColControl(rm.GetString("10238"), "", (int)ctll.LABEL, true, 0, null);
			commandButton[0] = new ColControl(rm.GetString("10038"), "", (int)ctll.BUTTONALL, true, 0, null);
			commandButton[1] = new ColControl(rm.GetString("10039"), "", (int)ctll.BUTTONALL, true, 0, null);
			commandButton[2] = new ColControl(rm.GetString("10040"), "", (int)ctll.BUTTONALL, true, 0, null);
			commandButton[3] = new ColControl(rm.GetString("10041"), "", (int)ctll.BUTTONALL, true, 0, null);
			return false;
		}

		public override bool collectdata()
		{
			writeLog();
			return true;
		}

		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				case 1:	//戻る
					prevMenu();
					return 1;
				case 2:	//読込
					if (ALTJPage.readBasic(comStack_))
					{
						pullDown[8].Listindex = dampIndex();
						writeLog();
					}
					break;
				case 3:	//書込
					if (ALTJPage.confirm(Title))
					{
						ulong status;
						// For example, conf_damp 0x80 with list index 6 gives 0x80 | 18 = 0x92.
						byte damp = (byte)((comStack_.db.conf_damp & 0x80) | (pullDown[8].Listindex * 3));
						comStack_.showProgress(1);
						bool ret = comStack_.write_conf_damping(1, damp, out status);
						comStack_.closeProgress();
						if (ret)
						{
							// writeLog logs the conf_damp value held in the database, not the
							// pull-down selection.
							writeLog();
						}
					}
					break;
				case 4:	//NonVolatile
					nonVol();
					break;
			}
			return 0;
		}

		private void writeLog()
		{
			log.write_log(Title, Title + " " + TIMES[dampIndex()] + " " + rm.GetString("10238"));
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_DAMPING);
		}

		public override bool show() { return false; }
		public override int btnMenu_Click(int index) { return 0; }
		public override int selectChange() { return 0; }
		public override int selectChange(int index) { return 0; }
		public override int btnHome_Click(int index) { return 0; }
		public override int btnSetting_Click(int index) { return 0; }
		public override int btnSummary_Click(int index) { return 0; }
		public override int btnView_Click(int index) { return 0; }
	}
}
