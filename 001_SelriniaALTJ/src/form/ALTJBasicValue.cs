/*
 * Shows one value from the basic database on a single line, with Back and Read buttons. A subclass
 * supplies the resource ID for the title, the manual page and value(). Read reloads the basic data
 * from the device, redraws the line and logs it. Nothing on these screens writes to the device.
 */
using System;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// ベーシックデータベースの値を1行表示する画面 (フェールセーフ方向、SWバージョン)。
	/// 読込ボタンでベーシックデータを読み直す。書込みはない。
	/// </summary>
	public abstract class ALTJBasicValue : SeparateSetting
	{
		protected ResourceManager rm;
		private LogOut log;
		private string titleId_;
		private string manual_;

		/// <param name="titleId">タイトル(項目名)のリソースID</param>
		/// <param name="manual">マニュアルのページ</param>
		protected ALTJBasicValue(string titleId, string manual) : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			titleId_ = titleId;
			manual_ = manual;
		}

		/// <summary>
		/// 表示する値
		/// </summary>
		protected abstract string value();

		public override int cmdButton_Click(int index)
		{
			switch (index)
			{
				case 0:	//戻る
					prevMenu();
					// A return of 1 corresponds to returnMenuForm.
					return 1;
				case 1:	//読込
					// If the read fails, the line keeps the value it showed before.
					if (ALTJPage.readBasic(comStack_))
					{
						collectdata();
					}
					break;
			}
			return 0;
		}

		public override bool collectdata()
		{
			setMidLabelCaption(0, value());
			log.write_log(Title, getTitle(0) + " " + getMidLabelCaption(0));
			return true;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString(titleId_);
			setTitle(0, rm.GetString(titleId_));
			// Only slots 0 (Back) and 1 (Read) have captions, which match the two cases in
			// cmdButton_Click.
			cmdButton_ = new String[4] { rm.GetString("10038"), rm.GetString("10039"), "", "" };
			return false;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), manual_);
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

	/// <summary>
	/// フェールセーフ方向(ALTJ): type_range のビット4 (0: ダウンスケール, 1: アップスケール)。
	/// 方向は計器側で決まり、この画面からは書き込まない。
	/// </summary>
	public class ALTJFailSafeDir : ALTJBasicValue
	{
		public ALTJFailSafeDir() : base("10060", Constant.MANUAL_FAIL_SAFE_DIR)
		{
		}

		protected override string value()
		{
			// Only bit 4 is tested. For example, type_range 0x52 has that bit set and shows
			// resource 10262.
			return rm.GetString((comStack_.db.type_range & 0x10) == 0 ? "10261" : "10262");
		}
	}

	/// <summary>
	/// SWバージョン(ALTJ): sw_ver は版数の100倍 (102 = Ver.1.02、機能選択メニューのメモ判定と同じ)。
	/// </summary>
	public class ALTJSWVersion : ALTJBasicValue
	{
		public ALTJSWVersion() : base("10069", Constant.MANUAL_SWVERSION)
		{
		}

		protected override string value()
		{
			// Dividing by 100.0 gives two decimals, so sw_ver 215 is shown as "2.15".
			return (comStack_.db.sw_ver / 100.0).ToString("F2");
		}
	}
}
