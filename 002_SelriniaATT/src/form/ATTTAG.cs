/*
 * Edits the device tag (ID) shown in row 1 and writes it back to the device. collectdata and
 * DataSet copy the stored id, with trailing spaces trimmed, into the editable value. writeTag
 * sends an uppercased, trimmed entry to the device after checkInput passes and the user confirms.
 * Before going back, re-reading or switching screens, preCheck compares the edited value with the
 * stored id and asks for confirmation when they differ; a No answer yields 1, which the navigation
 * handlers return. Confirmation answers, input errors and displayed values are written to the
 * LogOut instance.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// ATTTAG‚ÌŠT—v‚Ìà–¾‚Å‚·B
	/// </summary>
	public class ATTTAG : SeparateSetting
	{
		/// <summary>ƒŠƒ\[ƒX</summary>
		private ResourceManager rm;
		/// <summary>ƒƒOİ’èƒNƒ‰ƒX</summary>
		private LogOut log;

		public ATTTAG()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Unlike the version screen, logging goes through the instance from
			// LogOut.GetInstance() rather than the session attribute.
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// •\¦‚·‚é‘O‚ÉŒÄ‚Î‚ê‚é
		/// </summary>
		/// <returns>continue‚Ífalse/continue‚µ‚È‚©‚Á‚½‚çtrue</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ƒ{ƒ^ƒ“ƒNƒŠƒbƒN
		/// </summary>
		public override int cmdButton_Click(int index)
		{
			// Only case 0 can return 1, and only when preCheck reports 0; every other path returns
			// 0.
			int chk = 0;
			switch(index)
			{
			case 0:
				// ‚THŒÌ
				chk = preCheck(0);
				if(chk == 0)
				{
					prevMenu();
					return 1;
				}
				break;
			case 1:
				// ‚RŒÌ
				chk = preCheck(1);
				if(chk == 0)
				{
					collectdata1();
				}
				break;
			case 2:
				// SON
				if(checkInput() == true)
				{
					// The value is uppercased and trimmed exactly as checkInput validated it, so
					// an entry "ab12 " is checked and written as "AB12".
					writeTag(getMidValue(1).ToUpper().Trim());
				}
				break;
			case 3:
				// NV
				nonVol();
				break;
			}
			return 0;
		}

		/// <summary>
		/// ’†‰›ƒRƒ“ƒ{ƒ{ƒbƒNƒX•ÏX
		/// </summary>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ’†‰›ƒRƒ“ƒ{ƒ{ƒbƒNƒX•ÏX
		/// </summary>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// ‰Eƒƒjƒ…[ˆÚ“®
		/// </summary>
		public override int rightButton_Click(int index)
		{
			// NV
			if(index == 3)
			{
				// ÄÝ’è
				show();
			}
			return 0;
		}

		/// <summary>
		/// ‰EƒRƒ“ƒ{ƒ{ƒbƒNƒX•ÏX
		/// </summary>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>D[DataSet
		/// </summary>
		/// <returns></returns>
		private void DataSet()
		{
			// TrimEnd strips the padding, e.g. a stored "AB12    " shows as "AB12", which keeps
			// preCheck's comparison from seeing a change on an untouched row.
			SfnDatabase selriniaDb = comStack_.db;
			FLP fm = new FLP();
			//TAG1
			this.setMidValue(1, selriniaDb.id.TrimEnd());

			// log
			writeLog();
		}
		/// <summary>TAG1e[^æ“¾</summary>
		public override bool collectdata()
		{
			DataSet();
			
			return true;
		}
		/// <summary>.TAG1e[^æ“¾ Šî–{ŽæW</summary>
		/// <returns></returns>
		private bool collectdata1()
		{
			Boolean result = false;
			ATTDatabase db = (ATTDatabase)comStack_.db;

			ulong selriniaError = 0;
			// Mode 1 reads only the id and mode 0 the whole basic database; any other mode skips
			// the device and counts as success, so row 1 is refreshed from the current database.
			int mode = comStack_.Mode;
			comStack_.showProgress(1);
			if(mode == 1)
			{
				// HOME
				if(comStack_.readId(true, 1, out selriniaError) == true)
				{
					result = true;
				}
			}
			else if(mode == 0)
			{
				// VIEW
				if(comStack_.readBasicDatabase(true, 1, out selriniaError) == true)
				{
					result = true;
				}
			}
			else
			{
				result = true;
			}
			comStack_.closeProgress();
			// DataSet runs after the progress dialog closes and only on success, so a failed read
			// leaves the edited value on screen.
			if(result == true)
			{
				DataSet();
			}
			
			return result;
		}

		/// <summary>
		/// ƒfƒUƒCƒ“İ’èŽž‚Ì•\Ž¦
		/// </summary>
		public override bool designDisplay()
		{
			title_ = rm.GetString("10054");	// TAGİ’è

			// Row 0 is created with a text value and a label; DataSet and writeLog work on row 1's
			// value and label caption.
			this.createRows(1, "", RowSetting.ColControl.DataType.text, RowSetting.ColControl.DataType.label);	// TAG 1

			this.setTitle(0, rm.GetString("10084"));	// TAG 1
			this.setTitle(2, rm.GetString("10294"));
			this.setTitle(3, rm.GetString("10295"));
			this.setTitle(4, rm.GetString("10327"));	// “•Ó‰“ Decimal
			this.setTitle(5, rm.GetString("10328"));	// “•Ó‰“ Hexadecimal


			// The four captions line up with cases 0 to 3 of cmdButton_Click.
			this.cmdButton_ = new string[4] {rm.GetString("10038"),rm.GetString("10039"),rm.GetString("10040"),rm.GetString("10041")};
			return false;
		}

		/// <summary>id‚ğ‘‚«ž‚Ş</summary>
		/// <param name="id">id</param>
		private void writeTag(string id)
		{
			ulong selriniaError = 0;
			Boolean result = false;
			// Only a Yes answer writes; both answers are logged with the same question plus the
			// matching answer string, and row 1 is reloaded only when writeId succeeds.
			if(CommonCommand.QuestionMessage(rm.GetString("10078"), rm.GetString("20067") , MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				//Š®—¹
				log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				comStack_.showProgress(1);
				if(comStack_.writeId(1, id, out selriniaError) == true)
				{
					result = true;
				}
				comStack_.closeProgress();
				if(result == true)
				{
					DataSet();
				}
			}
			else
			{
				// ‚µ‚È‚¢
				log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
			}
		}

		/// <summary>“ü—Í“à—e‚ğƒ`ƒFƒbƒN</summary>
		/// <returns></returns>
		private Int32 preCheck(int msgNo)
		{
			Int32 ret = 0;
			SfnDatabase selriniaDb = comStack_.db;
			// The stored id is trimmed but the row value is compared as entered, so typing "ab12"
			// against a stored "AB12" counts as a change and prompts.
			if(selriniaDb.id.TrimEnd().Equals(getMidValue(1)) == false)
			{
				// Item1
				return CheckMsg(msgNo);
			}
			return ret;
		}

		/// <summary>‘‚«ž‚Ý‚é‚©‚Ç‚¤‚©ˆÓŽ¯‚ğ•s‚·‚é?</summary>
		/// <returns></returns>
		private Int32 CheckMsg(int msgNo)
		{
			Int32 ret = 0;
			string message = "";
			// A msgNo other than 0 or 1 leaves the message empty while still asking.
			switch(msgNo)
			{
				case 0:
					message = rm.GetString("10165");
					break;
				case 1:
					// SONÝ’è
					message = rm.GetString("10331");
					break;
			}
			
			// Yes returns 0 so the caller proceeds; any other answer returns 1 and stops it.
			if(CommonCommand.QuestionMessage(message, rm.GetString("20067") , MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				//Š®—¹
				log.write_log(title_, message + ", " + rm.GetString("10079"));
			}
			else
			{
				// ‚µ‚È‚¢
				ret = 1;
				log.write_log(title_, message + ", " + rm.GetString("10080"));
			}
			return ret;
		}

		/// <summary>ID“ü—Í“à—e‚Ìƒ`ƒFƒbƒN</summary>
		/// <returns></returns>
		private bool checkInput()
		{
			// id “à—e
			bool isCheck = false;
			string message = "";
			string val = this.getMidValue(1).ToUpper().Trim();
			// The byte count under the StringUtil encoding must not exceed 8: eight single-byte
			// characters pass, nine fail, and multi-byte characters count more. Length is tested
			// first, so only one error is shown.
			if(StringUtil.encode().GetByteCount(val) > 8)
			{
				message = rm.GetString("10264");
			}
			else
			{
				string strError;
				// Only when the length passes is the character-class check run, and its own error
				// text is discarded in favour of the resource message.
				if(Check.checkHankakuEisu(val, out strError) == false)
				{
					message = rm.GetString("10257");	// ‘SŠpƒuƒƒbƒN‚ÌƒGƒ‰[
				}
				else
				{
					isCheck = true;
				}
			}
			if(isCheck == false)
			{
				//Input content error
				CommonCommand.ErrorMessage(message, "");
				// log
				log.write_log(this.Title, message + ", " + rm.GetString("10232"));
			}
			
			return isCheck;
		}

		/// <summary>
		/// ƒ}ƒjƒ…ƒAƒ‹•\Ž¦
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			this.manualShow(path, Constant.MANUAL_TAG);
		}

		/// <summary>log out</summary>
		private void writeLog()
		{
			// Logs row 1's label caption followed by its current value.
			log.write_log(this.Title, getMidLabelCaption(1) + " " + getMidValue(1));
		}

		public override void timerRenew()
		{
		}

		/// <summary>
		/// HOMEƒ{ƒ^ƒ“‰Ÿ‰º
		/// </summary>
		public override int btnHome_Click(int index)
		{
			// The navigation handlers pass preCheck's result on, so 1 means the user declined to
			// leave with an unsaved edit.
			return preCheck(0);
		}

		/// <summary>
		/// SETTINGƒ{ƒ^ƒ“‰Ÿ‰º
		/// </summary>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// SUMMARYƒ{ƒ^ƒ“‰Ÿ‰º
		/// </summary>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// VIEWƒ{ƒ^ƒ“‰Ÿ‰º
		/// </summary>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}
	}
}
