/*
 * Edits two memo lines kept in the device's four scratch pads: line one is pad 1 followed by pad
 * 2, and line two is pad 3 followed by pad 4. collectdata reads only the pads not yet flagged as
 * read in the shared database, while the read command re-reads all four; DataSet then joins the
 * pads into the two text boxes and logs them. The write command validates the input, asks for
 * confirmation, and writes each line as two eight-character halves. Leaving through the command,
 * home, setting, summary or view buttons first compares the boxes with the stored values and asks
 * before discarding edits.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// Cӏ(ALTJ)N饹
	/// </summary>
	public class ALTJMemo : CorrectForm
	{
		#region Private Member
		//Ұق̃^
		private ResourceManager rm;
		private LogOut log;
		#endregion

		#region Constractor
		/// <summary>
		/// RXgN^
		/// </summary>
		public ALTJMemo() : base()
		{
			// The resource manager and log are fetched once here and used for the captions,
			// messages and log entries of this form.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}
		#endregion

		#region Public s
		/// <summary>
		/// t@[UF\oʂ̕\
		/// </summary>
		/// <returns>
		///	bool...TRUE:	OK(pự)
		///			 FALSE:	NG(dmNG)
		/// </returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ֐FR}hN̏B{ɌʁjB
		/// </summary>
		/// <returns>int 0...下位では使われない。下で使っているお約束。</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ֐FR}hN̏B{{^jB
		/// </summary>
		/// <param name="index">R}h{^̃CfbNX</param>
		/// <returns>int 0...I / 1...ʑJ(ĕK\)</returns>
		public override int btnCommand_Click(int index)
		{
			// Returns 1 only when the form actually goes back to the previous menu; every other
			// path returns 0.
			int ret = 0;
			switch(index)
			{
				case 1:
					// preCheck(0) returns 0 when nothing changed or the user agreed to discard the
					// edits, so only then does the form go back.
					if(preCheck(0) == 0)
					{
						base.prevMenu();
						ret = 1;
					}
					break;
				case 2:	//ǂݍ
					// preCheck(1) asks before unsaved edits are replaced by a fresh read.
					if(preCheck(1) == 0)
					{
						collectdata1();
					}
					break;
				case 3:
					// Nothing is written unless both lines pass checkInput, which has already
					// shown its own error on failure.
					if(checkInput())
					{
						writeMemo();
					}
					break;
				case 4:	//NonVolatilè
					base.nonVol();
					break;
			}
			return ret;
		}

		/// <summary>
		/// ֐FR{{ŐύXꂽۂɎs鏈
		/// </summary>
		/// <returns>
		///	int...0: 
		/// </returns>
		public override int selectChange()
		{
			return 0;
		}

		/// <summary>
		/// @\\
		/// </summary>
		/// <returns>
		///	bool...TRUE:	OK(pự)
		///			 FALSE:	NG(dmNG)
		/// </returns>
		public override bool collectdata()
		{
			bool retValue = false;

			// Each readflg marks a pad already read into the shared database, so only missing pads
			// are read from the device; when all four flags are set, nothing is read.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			// @\𐔓x\ȂɃXOʐM̖@
			if (   db.scratch1_readflg && db.scratch2_readflg
				&& db.scratch3_readflg && db.scratch4_readflg)
			{
				retValue = true;
			}
			else
			{
				// The progress bar has four steps. A pad that is already read advances it with
				// setProgressValue instead of being read.
				comStack_.showProgress(4);

				ulong addr = 0;
				if (db.scratch1_readflg == false)
				{
					// A failed read closes the progress bar and returns false at once, so the
					// remaining pads are not read.
					if(comStack_.read_scr_pad1(true, 1, out addr) == false)
					{
						comStack_.closeProgress();
						return false;
					}
				}
				else
				{
					comStack_.setProgressValue();
				}
				if (db.scratch2_readflg == false)
				{
					if(comStack_.read_scr_pad2(true, 1, out addr) == false)
					{
						comStack_.closeProgress();
						return false;
					}
				}
				else
				{
					comStack_.setProgressValue();
				}
				if (db.scratch3_readflg == false)
				{
					if(comStack_.read_scr_pad3(true, 1, out addr) == false)
					{
						comStack_.closeProgress();
						return false;
					}
				}
				else
				{
					comStack_.setProgressValue();
				}
				if (db.scratch4_readflg == false)
				{
					if(comStack_.read_scr_pad4(true, 1, out addr) == false)
					{
						comStack_.closeProgress();
						return false;
					}
				}
				else
				{
					comStack_.setProgressValue();
				}
		
				retValue = true;
				comStack_.closeProgress();
			}

			// ʕ\ߋ̏
			if (retValue == true)
			{
				// DataSet fills the text boxes from the database copies of the pads.
				DataSet();
			}
			else
			{
				base.prevMenu();
			}

			return retValue;
		}

		/// <summary>
		/// @\\
		/// </summary>
		private bool collectdata1()
		{
			bool retValue = false;

			// Unlike collectdata, it ignores the read flags and reads all four pads again. The &&
			// chain stops at the first failed read, and the boxes are refreshed only when all four
			// reads succeed.
			comStack_.showProgress(4);
			ulong addr = 0;
			if (comStack_.read_scr_pad1(true, 1, out addr)
				&& comStack_.read_scr_pad2(true, 1, out addr)
				&& comStack_.read_scr_pad3(true, 1, out addr)
				&& comStack_.read_scr_pad4(true, 1, out addr))
			{
				retValue = true;
			}

			comStack_.closeProgress();

			// ʕߋ̏
			if (retValue == true)
			{
				DataSet();
			}

			return retValue;
		}

		/// <summary>
		/// @\̏
		/// </summary>
		/// <returns>
		///	bool...TRUE:	OK
		///			 FALSE:	NG
		/// </returns>
		public override bool designDisplay()
		{
			title_ = rm.GetString("10062");

			// C֘Ȁ
			label[10]	= new ColControl(rm.GetString("10011"),	"", (int)ctll.LABEL, true, 0, null);
			// Text boxes 4 and 5 hold memo lines one and two; DataSet, checkChange, checkInput and
			// writeMemo all use these two indexes.
			textBox[4] = new ColControl(	"",						"", (int)ctll.TEXTBOX_STR, true, 0, null);
			label[12]	= new ColControl(rm.GetString("10012"),	"", (int)ctll.LABEL, true, 0, null);
			textBox[5] = new ColControl(	"",						"", (int)ctll.TEXTBOX_STR, true, 0, null);
			
			label[23]	= new ColControl(rm.GetString("10294"), "", (int)ctll.LABEL, true, 0, null);
			label[24]	= new ColControl(rm.GetString("10295"),	"", (int)ctll.LABEL, true, 0, null);

			// R}h{^
			commandButton[0] = new ColControl(rm.GetString("10038"), "", (int)ctll.BUTTONALL, true, 0, null  );
			commandButton[1] = new ColControl(rm.GetString("10039"), "", (int)ctll.BUTTONALL, true, 0, null  );
			commandButton[2] = new ColControl(rm.GetString("10040"),  "", (int)ctll.BUTTONALL, true, 0, null  );
			commandButton[3] = new ColControl(rm.GetString("10041"),  "", (int)ctll.BUTTONALL, true, 0, null  );

			return false;
		}

		/// <summary>
		/// }jAĂяo𖈉N
		/// </summary>
		public override void dispManual()
		{
			string manualfolder = base.getFilePath(ALTJConstant.DEVICE_ALTJ);
			base.manualShow(manualfolder, Constant.MANUAL_MEMO);
		}

		#endregion
		#region Private Method

		/// <summary>
		/// dl̊e̒lގl̒lɐݒE\mFB
		/// </summary>
		private void DataSet()
		{
			// Each line is the first pad plus the trailing-trimmed second pad. For example, pad 1
			// "ABCDEFGH" and pad 2 "IJ      " give "ABCDEFGHIJ".
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			string record1 		= "" ;
			string record2 		= "" ;

			// VOfԍ
			string scr1 = db.getScratch2().TrimEnd();
			string scr2 = db.getScratch4().TrimEnd();

			if (scr1.Trim().Length == 0)
			{
				scr1 = scr1.Trim();
			}

			if(scr2.Trim().Length == 0)
			{
				scr2 = scr2.Trim();
			}

			record1 = db.getScratch1() + scr1;
			record2 = db.getScratch3() + scr2;

			// The final TrimEnd also strips the first pad when the second is empty; for example,
			// pad 1 "AB      " with an empty pad 2 gives "AB".
			textBox[4].Value = record1.TrimEnd();
			textBox[5].Value = record2.TrimEnd();

			// OOo
			WriteLog();
		}

		/// <summary>
		/// [U̓ݒ[_Ɠltݒl[_rΔ擾B
		///	Ⴆ΁AƂΐs̕ς悢Cӏ̑rΔB
		/// </summary>
		/// <returns> bool	true:ႤƂȂ
		///					false: ܂܂̒lȂ
		/// </returns>
		private bool checkChange()
		{
			// Returns true when either text box differs from the stored lines, which are rebuilt
			// as in DataSet and also stripped of NUL characters; when both match, it returns
			// false.
			bool ret = true;

			// db
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			string comment1 	= "" ;
			string comment2 	= "" ;

			// VOfԍ
			string scr1 = db.getScratch2().TrimEnd();
			string scr2 = db.getScratch4().TrimEnd();

			if (scr1.Trim().Length == 0)
			{
				scr1 = scr1.Trim();
			}

			if(scr2.Trim().Length == 0)
			{
				scr2 = scr2.Trim();
			}

			comment1 = db.getScratch1() + scr1;
			comment2 = db.getScratch3() + scr2;

			// CÕXy[XoŒЈ΍
			comment1 = comment1.Replace("\0", "").TrimEnd();
			comment2 = comment2.Replace("\0", "").TrimEnd();

			// rΔ
			if (comment1 == null || comment1.Equals(textBox[4].Value))
			{
				if (comment2 == null || comment2.Equals(textBox[5].Value))
				{
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// ݒ̏
		/// </summary>
		private void writeMemo()
		{
			ulong addr = 0;

			bool retValue = false;
			// Both lines are uppercased before writing, so the device always receives uppercase
			// text.
			string record1 = textBox[4].Value.ToUpper();
			string record2 = textBox[5].Value.ToUpper();

			//mF
			if(CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				//OB
				log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				
				//ݒ
				//VOpbg̓o(prƘAֈႦǋǍ݂ł悤)
				comStack_.showProgress(4);
				// Each line is padded to 16 characters and split into two eight-character halves.
				// For example, "MEMO" becomes "MEMO" plus twelve spaces, so pad 1 gets "MEMO    "
				// and pad 2 gets eight spaces. The padding also keeps Substring(8,8) in range for
				// short input.
				record1 = record1.PadRight(16);
				record2 = record2.PadRight(16);
				
				// Writing stops at the first failure, leaving the later pads unwritten, and the
				// boxes are refreshed from the database only after all four writes succeed.
				if(comStack_.write_scr_pad1(1,record1.Substring(0,8),out addr)
					&& comStack_.write_scr_pad2(1,record1.Substring(8,8),out addr)
					&& comStack_.write_scr_pad3(1,record2.Substring(0,8),out addr)
					&& comStack_.write_scr_pad4(1,record2.Substring(8,8),out addr))
				{
					retValue = true;
				}

				comStack_.closeProgress();

				// pbg̐ݒ
				if(retValue == true)
				{
					DataSet();
				}
			}
			else
			{
				//OÏ݉
				log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
			}

		}

		/// <summary>
		/// OB
		/// </summary>
		private void WriteLog()
		{
			// Logs both memo lines as they currently appear in the text boxes, each after its
			// label text.
			string wLog;
			wLog = rm.GetString("10011") + " " + textBox[4].Value + ", ";
			wLog = wLog + rm.GetString("10012") + " " + textBox[5].Value;
			log.write_log(Title, wLog);
		}

        /// <summary>
        /// ͂̃`FbNvnB
        /// </summary>
        /// <param name="msgNo">O`FbNpbZ[W̃Cfbqbg0̂Ƃ͒baZ[W\
        /// 										1͓o^{^pbZ[Wo</param>
        /// <returns> int	0:ɕύX̂ꍇ
        ///					1:ύX[UɃCZ藝Ƃ
        /// </returns>
        private int preCheck(int msgNo)
        {
			// Returns 0 when nothing changed or the user answered Yes, and 1 when the user
			// declined; btnCommand_Click goes back or re-reads only on 0.
			int ret = 0;

			//IɃ`FbŗL薳ð
			if(checkChange())
			{
				ret = CheckMsg(msgNo);
			}
			return ret;
		}

		/// <summary>
		/// OĚbZ[WoB
		/// </summary>
		/// <param name="msgNo">bZ[WԍB0=vO,1=o^</param>
		/// <returns>i߁jint 1...[UType@OɃCZ藝
		///				    0...ύX
		/// </returns>
		private int CheckMsg(int msgNo)
		{
			int ret = 0;
			string msg  = "";

			// msgNo 0 is passed when leaving the form and 1 before a re-read; any other value
			// leaves msg at its initial value. The answer is logged either way.
			switch(msgNo)
			{
				case 0:
					msg =	rm.GetString("10165");	//O ͂ĒĂďo
					break;
				case 1:
					msg =	rm.GetString("10341");	//͓eύX܂
					break;
			}

			// bZ[WREtȂłǂƂ͕Q̂
			// ύXꂽꍇ
			if(CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(title_, msg + ", " + rm.GetString("10079"));
			}
			// ύXȂꍇ
			else
			{
				ret = 1;
				log.write_log(title_, msg + ", " + rm.GetString("10080"));
			}

			return ret;
		}

		/// <summary>
		/// [UCv邩
		/// </summary>
		/// <returns>bool	TRUE:OK,悴
		///					FALSE:NG,͂ĂȂ
		/// </returns>
		private bool checkInput()
		{
			bool ret = false;
			string mode = "";
			// Both lines are uppercased and trimmed, then checked in order, line one first. The
			// first failure picks the error text naming the offending line, and line two is not
			// checked after a line-one failure.
			string c1 = textBox[4].Value.ToUpper().Trim();
			string c2 = textBox[5].Value.ToUpper().Trim();

			int 	c1ByteCount = 0;
			int 	c2ByteCount = 0;
			//C͈̓`FbN
			c1ByteCount = StringUtil.encode().GetByteCount(c1);
			// A byte count above the character count under StringUtil.encode means some character
			// takes more than one byte; this is rejected before the length test.
			if(c1ByteCount > c1.Length) 
			{
				mode = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";	//S p
			}
			else if(c1ByteCount > 16)
			{
				// The limit is 16 bytes per line, the same 16 characters that writeMemo splits
				// across two pads.
				mode = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";	//8oCg 
			}
			else if(Check.checkHankakuEisu(c1, out mode) == false)
			{
				// checkHankakuEisu writes into mode, but a failure replaces that text with the
				// resource message.
				mode = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";	//SĂɂ  
			}
			else
			{
				//C͈̓`FbN
				c2ByteCount = StringUtil.encode().GetByteCount(c2);
				if(c2ByteCount > c2.Length) 
				{
					mode = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";	//S p
				}
				else if(c2ByteCount > 16)
				{
					mode = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";	//8oCg 
				}
				else if(Check.checkHankakuEisu(c2, out mode) == false)
				{
					mode = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";	//SĂɂ  
				}
				else ret = true;
			}
			
			if(!ret)
			{
				// Only a failure shows an error and writes a log entry; success is silent.
				CommonCommand.ErrorMessage(mode, "");	//lăWg 
				log.write_log(Title, mode + ", " + rm.GetString("10232"));
			}
			return ret;
		}

		public override int selectChange(int index)
		{
			return 0;
		}

		public override int btnHome_Click(int index)
		{
			// Home, setting, summary and view all return preCheck(0), so each reports 1 when the
			// user declines to discard edits.
			return preCheck(0);
		}

		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}
		#endregion
	}
}
