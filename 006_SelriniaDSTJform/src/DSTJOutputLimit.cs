/*
 * Edits the device's lower and upper output limits in two numeric text rows. lo_ and hi_ keep the
 * text shown after the last read or write, and checkChange compares the boxes against them.
 * preCheck uses that comparison to ask for confirmation before leaving the form or re-reading over
 * edited values. collectdata shows the database's stored limits when output_limit_readflg is set
 * and reads the device otherwise. writeOutputLimit asks for confirmation, scales the entered text
 * down by 100 and writes both limits.
 */
using System;
using System.Resources;
using System.Windows.Forms;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// Summary description for DSTJOutputLimit.
	/// </summary>
	public class DSTJOutputLimit : SeparateSetting
	{
		private ResourceManager	rm;
		private LogOut log;
		/// <summary>
		/// Text of the two mid values as last read or written; checkChange compares the boxes
		/// against this baseline.
		/// </summary>
		private string		lo_				= "";
		private string		hi_				= "";
		
		public DSTJOutputLimit()
		{
			rm	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log	= LogOut.GetInstance();
		}

		public override bool show()
		{
			return false;
		}
		
		public override int cmdButton_Click(int index)
		{
			// Returns 1 only when leaving for the previous menu; index 2 writes without a change
			// check, and any index not listed returns 0.
			int ret		= 0;
			bool result;

			switch(index)
			{
				case 0:	// return
					if(preCheck(0) == 0)
					{
						prevMenu();
						ret	= 1;
					}
					break;
				
				case 1:	// readdata
					if(preCheck(1) == 0)
					{
						result = readData();
						if(result)
						{
							writeLog();
						}
					}
					break;
				
				case 2:	// writedata
					writeOutputLimit();
					break;
				
				case 3:
					nonVol();
					break;
			}
			return ret;
		}
		
		public override int midButton_Click(int index)
		{
			// not use
			return 0;
		}
		
		public override int midCombobox_Change(int index)
		{
			// not use
			return 0;
		}
		
		public override int rightButton_Click(int index)
		{
			return 0;
		}

		public override int rightCombobox_Change(int index)
		{
			// not use
			return 0;
		}

		
		
		public override void timerRenew()
		{
			//nop;
		}

		public override bool collectdata()
		{
			bool ret	= false;
			
			DSTJDatabase sdb	= (DSTJDatabase)comStack_.db;

			if(!sdb.output_limit_readflg)
			{
				ret = readData();
			}
			else
			{
				// Stored limits are shown without device access; lo_ and hi_ are taken from the
				// displayed text, so they match exactly what checkChange reads later.
				DataSet(sdb.getOutputLimitLo(), sdb.getOutputLimitHi());
				lo_	= getMidValue(0);
				hi_ = getMidValue(1);
				ret = true;
			}

			// set information
			if(ret)
			{
				writeLog();
			}
			else
			{
				prevMenu();
			}

			return ret;
		}

		// data read
		private bool readData()
		{
			bool ret		= false;
			comStack_.showProgress(1);
			
			ulong status;
			float lo;
			float hi;
			// Both limits come from one read_output_limit call; on failure nothing is shown and
			// lo_ and hi_ keep their old text.
			if(comStack_.read_output_limit(true, 1, out status, out lo, out hi))
			{
				DataSet(lo, hi);
				lo_	= getMidValue(0);
				hi_ = getMidValue(1);
				
				ret	= true;
			}
			comStack_.closeProgress();

			return ret;
		}
		
		// data set
		private void DataSet(float  lo, float  hi)
		{
			DSTJDatabase sdb	= (DSTJDatabase)comStack_.db;
			// The float values are turned into display text by the database's getOutputLimitLo and
			// getOutputLimitHi overloads.
			setMidValue(0, sdb.getOutputLimitLo(lo));
			setMidValue(1, sdb.getOutputLimitHi(hi));
		}
		
		// Design display data
		public override bool designDisplay()
		{
			// タイトル
			title_		= rm.GetString("10061");		// 出力上・下限

			// 項目＆コントロール＆値
			createRows(0, rm.GetString("10168"),
						RowSetting.ColControl.DataType.numtext,
						RowSetting.ColControl.DataType.label);
			setRightLabelCaption(0, rm.GetString("10013"));	// unit

			createRows(1, rm.GetString("10167"),
						RowSetting.ColControl.DataType.numtext,
						RowSetting.ColControl.DataType.label);
			setRightLabelCaption(1, rm.GetString("10013"));	// unit

			// ボタン		
			cmdButton_	= new string[]{	rm.GetString("10038"),// collect data
												rm.GetString("10039"),// reflect
												rm.GetString("10040"),// write
												rm.GetString("10041"),			// recycle button
											};

			return false;
		}
		private int preCheck(int msgNo)
		{
			// Returns 0 when nothing changed or the user answers Yes, and 1 when they decline; the
			// navigation button handlers pass this value on.
			int ret		= 0;
			
			// at change
			if(checkChange())
			{
				return CheckMsg(msgNo);
				
			}
			return ret;
		}
		
		private int CheckMsg(int msgNo)
		{
			int ret		= 0;
			String msgStr	= "";
			// msgNo 0 is used before navigation and 1 before re-reading; any other number leaves
			// an empty question. No is the default button, and either answer is logged with 10079
			// or 10080.
			switch(msgNo)
			{
				// change message
				case 0:
					msgStr	= rm.GetString("10165");
					break;
					
				// change message
				case 1:
					msgStr	= rm.GetString("10341");
					break;
			}
			if(CommonCommand.QuestionMessage(msgStr, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(title_, msgStr + ", " + rm.GetString("10079"));
			}
			else
			{
				ret		= 1;
				// write ng
				log.write_log(title_, msgStr + ", " + rm.GetString("10080"));
			}
			return ret;
		}
		
		// manual display
		public override void dispManual()
		{
			String devDir	= getFilePath(Constant.DEVICE_DSTJ);
			manualShow(devDir, Constant.MANUAL_OUTPUT_LIMIT);
		}
		
		public override int btnHome_Click(int index)
		{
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
		
		private bool checkChange()
		{
			bool	flg		= true;
			
			// Plain string comparison of the current text, so any edit, even retyping 5 as 5.0,
			// counts as a change.
			if(getMidValue(0) == lo_ && getMidValue(1) == hi_)
			{
				flg			= false;
			}
			
			return flg;
		}
		
		private void writeOutputLimit()
		{
			ulong status;
			bool flg = false;

			if(CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log( Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				
				comStack_.showProgress(1);
				
				
				// The entered text is divided by 100 before writing, e.g. 5.00 becomes 0.05;
				// double.Parse throws on text that is not a number.
				double setLo = double.Parse(getMidValue(0))/100;

				double setHi = double.Parse(getMidValue(1))/100;
				
								
				if(comStack_.write_output_limit(1, setLo, setHi, out status 
)
					)
				{
					// On success, the scaled values are redisplayed through DataSet.
					DataSet((float)setLo, (float)setHi);
					
					flg = true;
				}
				
				comStack_.closeProgress();

				// lo_ and hi_ are refreshed whether or not the write succeeded, so the current
				// text then counts as unchanged.
				lo_	= getMidValue(0);
				hi_ = getMidValue(1);

				if(flg)
				{
					writeLog();
				}
			}
			else
			{
				log.write_log( Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
			}
		}
		private void writeLog()
		{
			string	str;
			// Logs both rows with their text-box values and unit captions, tagged with the
			// database id.
			str	= getTitle(0) + " " + getMidValue(0) + " " + getRightLabelCaption(0);
			str	= str + ", ";
			str	= str + getTitle(1) + " " + getMidValue(1) + " " + getRightLabelCaption(1);
			log.Tag		= comStack_.db.id;
			log.write_log( Title, str );
		}
	}
}
