/*
 * Shows a read-only summary of output settings derived from the database's conf_damp, sw_ver and
 * low-flow cutoff fields lfcm and lfcv. collectdata reads the low-flow cutoff from the device when
 * sw_ver is 50 or more and lfcm_readflg is not set. collectdata1 re-reads on demand. DataSet turns
 * the stored fields into captions for rows 0 to 3 and logs them. The row 4 button hands over to
 * the output wizard through the session.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// Summary description for DSTJOutput.
	/// </summary>
	public class DSTJOutput : SeparateSetting
	{
		private ResourceManager	rm;
		private LogOut log;
		private DSTJDatabase	db;

		private SessionContext session;
		
		public DSTJOutput()
		{
			// rm is the ResourceManager that DSTJMonitor.designDisplay stores under
			// APPLICATION_DEVICE_RESMNG; it is read once, here at construction.
			rm	= (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log	= LogOut.GetInstance();
			session		= app_.getSession();
		}

		public override bool show()
		{
			return false;
		}
		
		public override int cmdButton_Click(int index)
		{
			// Index 1 re-reads the settings through collectdata1; index 0 goes back and returns 1.
			switch(index)
			{
				case 0:
					prevMenu();
					return 1;
				
				case 1:
					collectdata1();
					break;
				
				case 3:
					nonVol();
					break;
			}
			return 0;
		}
		
		
		// 中カラムボタン
		public override int midButton_Click(int index)
		{
			return 0;
		}
		
		
		// 中カラムコンボ
		public override int midCombobox_Change(int index)
		{
			return 0;
		}
		
		// 右カラムボタン
		public override int rightButton_Click(int index)
		{
			// Only the row 4 button acts: it sets the session's display form to the output wizard
			// and returns 2; other indexes return 0.
			int returnValue		= 0;

			if(index == 4)
			{
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputWizard);

				// ウィザード初期値取得
				setFirstWizard();
				
				returnValue = 2;
			}

			return returnValue;
		}

		// 右カラムコンボ
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}
		
		public override bool collectdata()
		{
			bool ret	= true;
			// db is assigned here; collectdata1 reads db.sw_ver before DataSet reassigns db, so it
			// relies on this having run first.
			db			= (DSTJDatabase)comStack_.db;

			// The low-flow cutoff is read only for sw_ver 50 or more and only while lfcm_readflg
			// is false; otherwise DataSet works from the fields already stored.
			if(db.sw_ver >= 50 && !db.lfcm_readflg)
			{
				comStack_.showProgress(1);

				ulong status;
				if(!comStack_.readLowflowCutoff(true, 1, out status))
				{
					ret = false;
				}
				else
				{
					comStack_.closeProgress();
				}
			}

			// set information
			if(ret)
			{
				DataSet();
			}
			else
			{
				prevMenu();
			}

			return ret;
		}

		// display design
		public override bool designDisplay()
		{
			// title
			title_		= rm.GetString("10059");		// device output

			// display
			setTitle(0, rm.GetString("10145"));				
			setTitle(1, rm.GetString("10150"));
			setTitle(2, rm.GetString("10151"));
			setTitle(3, rm.GetString("10152"));

			createRows(4, "",								
						RowSetting.ColControl.DataType.label,
						RowSetting.ColControl.DataType.button);
			setRightValue(4, rm.GetString("10153"));
			// button		
			cmdButton_	= new string[]{	rm.GetString("10038"),// collect data
											rm.GetString("10039"),// reflect
											"",
											rm.GetString("10041")				// recycle button
				};

			return false;
		}

		// manual display
		public override void dispManual()
		{
			String devDir	= getFilePath(Constant.DEVICE_DSTJ);
			manualShow(devDir, Constant.MANUAL_OUTPUT);
		}

		public override void timerRenew()
		{
			// nop;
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
		
		// ウィザード初期値取得
		public void setFirstWizard()
		{
		}
		
		private void DataSet()
		{
			db	= (DSTJDatabase)comStack_.db;
			
			// conf_damp below 128 and 128 or above select between two sets of captions, and rows 1
			// to 3 repeat the same split.
			if(db.conf_damp < 128)
			{
				setMidLabelCaption(0, rm.GetString("10208"));
			}
			else if(db.conf_damp >= 128)
			{
				setMidLabelCaption(0, rm.GetString("10254"));
			}

			// 比例　Gain
			if(db.conf_damp < 128)
			{
				setMidLabelCaption(1, rm.GetString("10212"));
				
				setRightLabelCaption(1, "");
			}
			else if(db.conf_damp >= 128)
			{
				// With conf_damp 128 or above, sw_ver 49 or lower and an lfcm of 255 both get
				// fixed text; only otherwise is the cutoff value shown.
				if(db.sw_ver <= 49)
				{
					setMidLabelCaption(1, rm.GetString("10213"));
				}
				else if(db.sw_ver >= 50)
				{
					if(db.lfcm == 255)
					{
						setMidLabelCaption(1, rm.GetString("10213"));
					}
					else
					{
						// Rounds lfcv times 100 to two decimals, halves away from zero: 0.012345
						// gives 1.2345, then 123.45 + 0.5 is floored to 123 and shown as 1.23;
						// -0.012345 gives -1.23 through Ceiling.
						double wkM	= Math.Pow(10, 2);
						double wkD		= db.lfcv.FLP2Double() * 100;
				
						double val		= (wkD > 0) ? Math.Floor((wkD * wkM) + 0.5) / wkM : Math.Ceiling((wkD * wkM) - 0.5) / wkM;

						setMidLabelCaption(1, val.ToString("F2"));
					}
				}
				
				setRightLabelCaption(1, rm.GetString("10013"));
			}
			
			// 比例　低流量無効
			byte mask		= (byte)(db.lfcm & 0x01);
			// Bit 0 of lfcm selects row 2's text: 0 gives 10214 and 1 gives 10208; an lfcm of 255
			// also shows 10208.
			if(db.conf_damp < 128)
			{
				setMidLabelCaption(2, rm.GetString("10212"));
			}
			else if(db.conf_damp >= 128)
			{
				if(db.sw_ver <= 49)
				{
					setMidLabelCaption(2, rm.GetString("10208"));
				}
				else if(db.sw_ver >= 50)
				{
					if(db.lfcm == 255)
					{
						setMidLabelCaption(2, rm.GetString("10208"));
					}
					else
					{
						if(mask == 0)
						{
							setMidLabelCaption(2, rm.GetString("10214"));
						}
						else if(mask == 1)
						{
							setMidLabelCaption(2, rm.GetString("10208"));
						}
					}
				}
			}
			
			// 方形　低流量無効
			mask		= (byte)(db.lfcm & 0x02);
			// Row 3 tests bit 1, so mask is 0 or 2: 0 and an lfcm of 255 show 10215, while 2 shows
			// 10258.
			if(db.conf_damp < 128)
			{
				setMidLabelCaption(3, rm.GetString("10212"));
			}
			else if(db.conf_damp >= 128)
			{
				if(db.sw_ver <= 49)
				{
					setMidLabelCaption(3, rm.GetString("10215"));
				}
				else if(db.sw_ver >= 50)
				{
					if(db.lfcm == 255)
					{
						setMidLabelCaption(3, rm.GetString("10215"));
					}
					else
					{
						if(mask == 0)
						{
							setMidLabelCaption(3, rm.GetString("10215"));
						}
						else if(mask == 2)
						{
							setMidLabelCaption(3, rm.GetString("10258"));
						}
					}
				}
			}
			
			// The version is passed to the base form after the captions are set, and then the four
			// rows are logged.
			base.Sw_ver = db.sw_ver;
			
			WriteLog();
		}
		
		private bool SonzaiCheck( String text, String kigou )
		{
			// True when kigou occurs anywhere in text, false when IndexOf returns -1.
			if( text.IndexOf( kigou ) == -1 )
			{
				return false;
			}
			return true;
		}
		
		private bool collectdata1()
		{
			bool result = false;

			ulong status;

			int mode	= comStack_.Mode;
			// The progress count matches the number of reads: two when the low-flow cutoff
			// follows, one otherwise.
			if(db.sw_ver >= 50){
				comStack_.showProgress(2);
			}else{
				comStack_.showProgress(1);
			}
			
			// offline mode
			if(mode == 0)
			{
				// Mode 0 reads the whole basic database and mode 1 only conf_damp; the low-flow
				// cutoff follows only when that first read succeeds. Any other mode reads nothing.
				if(comStack_.readBasicDatabase(true, 1, out status))
				{
					if(db.sw_ver >= 50)
					{
						comStack_.readLowflowCutoff(true, 1, out status);
					}
				}
			}
				// online mode
			else if(mode == 1)
			{
				if(comStack_.read_conf_damp(true, 1, out status))
				{
					if(db.sw_ver >= 50)
					{
						comStack_.readLowflowCutoff(true, 1, out status);
					}
				}
			}
			comStack_.closeProgress();
			// DataSet runs even when the reads fail, so the captions then show whatever fields db
			// already holds.
			DataSet();
			return result;
		}

		// write log
		private void WriteLog()
		{
			string writeMsg = "";
			// Joins the title, value and unit caption of rows 0 to 3; unlike the other forms, this
			// one does not set log.Tag.
			writeMsg = writeMsg + getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", ";
			writeMsg = writeMsg + getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", ";
			writeMsg = writeMsg + getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", ";
			writeMsg = writeMsg + getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) ;



			log.write_log( Title, writeMsg);
		}
	}
}
