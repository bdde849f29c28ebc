/*
 * Reads the device's output and input through the shared communication stack and shows them on a
 * two-row settings form, logging each successful reading. designDisplay fixes the row titles, the
 * output unit caption and the back and read buttons. collectdata formats the raw floats with
 * ALTJDatabase and takes the input unit from db.Unit.
 */
using System;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// モニタ(ALTJ): 出力(%)と入力(選択単位)を計器から読んで表示する。
	/// </summary>
	public class ALTJMonitor : SeparateSetting
	{
		private ResourceManager rm;
		private LogOut log;

		public ALTJMonitor() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// Returns 1 only after going back; reading and any other index return 0.
		/// </summary>
		public override int cmdButton_Click(int index)
		{
			switch (index)
			{
				case 0:	//戻る
					prevMenu();
					return 1;
				case 1:	//読込
					collectdata();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 出力と入力を読み、画面に設定する。
		/// </summary>
		public override bool collectdata()
		{
			ulong status;
			float outp = 0;
			float inp = 0;
			comStack_.showProgress(2);
			// readInput runs only when readOutput succeeded, so a failed output read leaves both
			// rows untouched. The progress count of 2 matches the two reads.
			bool ret = comStack_.readOutput(1, out status, out outp) && comStack_.readInput(1, out status, out inp);
			comStack_.closeProgress();
			if (ret)
			{
				ALTJDatabase db = (ALTJDatabase)comStack_.db;
				setMidLabelCaption(0, db.getOutput(outp));
				// The input text and its unit caption both use db.Unit, so the number and the unit
				// shown always agree.
				setMidLabelCaption(1, db.getInput(db.Unit, inp));
				setRightLabelCaption(1, db.getUnitName(db.Unit, Constant.APPLICATION_UNITS));
				// Right caption 0 is the fixed caption set in designDisplay. The log line is
				// written only for a successful read.
				log.write_log(Title, getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", " +
								getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1));
			}
			return ret;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10063");
			setTitle(0, rm.GetString("10008"));
			setRightLabelCaption(0, rm.GetString("10013"));
			setTitle(1, rm.GetString("10009"));
			cmdButton_ = new String[4] { rm.GetString("10038"), rm.GetString("10039"), "", "" };
			return false;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_MONITOR);
		}

		public override bool show() { return false; }
		public override int midButton_Click(int index) { return 0; }
		public override int midCombobox_Change(int index) { return 0; }
		public override int rightButton_Click(int index) { return 0; }
		public override int rightCombobox_Change(int index) { return 0; }
		public override int btnHome_Click(int index) { return 0; }
		public override int btnSetting_Click(int index) { return 0; }
		public override int btnSummary_Click(int index) { return 0; }
		public override int btnView_Click(int index) { return 0; }
		public override void timerRenew() { }
	}
}
