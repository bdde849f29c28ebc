/*
 * Shows the tag held in the basic database and writes a new one. Reading rereads the basic
 * database through ALTJPage.readBasic. Writing normalizes the entry, checks it with checkInput,
 * asks ALTJPage.confirm, then sends writeId. After either succeeds, DataSet copies comStack_.db.id
 * back into row 1 and logs it. The fourth command button calls nonVol.
 */
using System;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// タグ(ALTJ): ベーシックデータのタグを表示し、writeId で書き込む。
	/// </summary>
	public class ALTJTAG : SeparateSetting
	{
		private ResourceManager rm;
		private LogOut log;

		public ALTJTAG() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		public override bool show()
		{
			return false;
		}

		public override int cmdButton_Click(int index)
		{
			switch (index)
			{
				case 0:	//戻る
					prevMenu();
					return 1;
				case 1:	//読込
					if (ALTJPage.readBasic(comStack_))
					{
						DataSet();
					}
					break;
				case 2:	//書込
					// Uppercases, then trims, so " ab12 " is sent as "AB12".
					string id = getMidValue(1).ToUpper().Trim();
					// checkInput runs first, so an invalid tag shows its error without any
					// confirmation prompt.
					if (checkInput(id) && ALTJPage.confirm(Title))
					{
						ulong status;
						comStack_.showProgress(1);
						bool ret = comStack_.writeId(1, id, out status);
						comStack_.closeProgress();
						if (ret)
						{
							DataSet();
						}
					}
					break;
				case 3:	//NonVolatile
					nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 8バイト以内の半角英数か
		/// </summary>
		private bool checkInput(string id)
		{
			string msg = "";
			// The limit counts bytes of StringUtil.encode(), not characters, so an entry longer
			// than 8 bytes is rejected even with fewer characters.
			if (StringUtil.encode().GetByteCount(id) > 8)
			{
				msg = rm.GetString("10264");
			}
			else if (!Check.checkHankakuEisu(id, out msg))
			{
				msg = rm.GetString("10257");
			}
			else
			{
				return true;
			}
			CommonCommand.ErrorMessage(msg, "");
			// Every rejection is both shown and logged together with 10232.
			log.write_log(Title, msg + ", " + rm.GetString("10232"));
			return false;
		}

		private void DataSet()
		{
			setMidValue(1, comStack_.db.id);
			log.write_log(Title, getTitle(1) + " " + getMidValue(1));
		}

		/// <summary>
		/// No device read: this shows whatever id the database already holds.
		/// </summary>
		public override bool collectdata()
		{
			DataSet();
			return true;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10054");
			createRows(1, rm.GetString("10084"), RowSetting.ColControl.DataType.text, RowSetting.ColControl.DataType.label);
			setTitle(2, rm.GetString("10294"));
			setTitle(3, rm.GetString("10264"));
			cmdButton_ = new String[4] { rm.GetString("10038"), rm.GetString("10039"), rm.GetString("10040"), rm.GetString("10041") };
			return false;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_TAG);
		}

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
