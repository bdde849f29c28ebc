/*
 * Shows the device's indicator settings on a six-row settings screen, with a seventh row whose
 * button opens the indicator wizard. collectdata reads whichever of the meter configuration,
 * pressure unit and user unit strings are not yet marked as read. DataSet then derives each
 * caption from database fields, writes the chosen texts back into the database and logs them.
 * Several choices read back captions that are already set, so DataSet must set row 0 before row 1
 * and row 2 before rows 3 to 5.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXIndicatorクラスの概要の説明です。
	/// </summary>
	public class GTXIndicator:SeparateSetting
	{
		ResourceManager rm;
		LogOut log;
		GTXDatabase db = null;
		GTXCommunication com = null;
		SessionContext session;
		public GTXIndicator()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			session = app_.getSession();
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10057" );
			setTitle(0 , rm.GetString("10145") );
			setTitle(1 , rm.GetString("10146") );
			setTitle(2 , rm.GetString("10147") );
			setTitle(3 , rm.GetString("10148") );
			setTitle(4 , rm.GetString("10149") );
			setTitle(5 , rm.GetString("10407") );
			// Adds row 6 with a label in the middle and a button on the right; rightButton_Click
			// reacts only to this row.
			createRows( 6 , "" , RowSetting.ColControl.DataType.label ,RowSetting.ColControl.DataType.button);
			setRightValue( 6 , rm.GetString("10153") );
			// Index 2 has an empty caption, and cmdButton_Click has no case for it.
			cmdButton_ = new string[] { rm.GetString("10038") , rm.GetString("10039") , "" ,  rm.GetString("10041") };
			return false;
		}
	
		public override bool show()
		{
			return false;
		}

		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_GTX) ;
			manualShow( path, Constant.MANUAL_INDICATOR ) ;
		}

		public override void timerRenew()
		{
		}

		public override int rightCombobox_Change(int index)
		{
			return 0; 
		}

		//---------------------------
		// データ収集
		//---------------------------
		public override bool collectdata()
		{
			bool result = true;
			com = (GTXCommunication)comStack_;
			db = (GTXDatabase)comStack_.db;

			bool[] readFlags = new bool[] { db.meter_config_readflg , db.real_pressure_unit_readflg , db.user_define_unit_strings_readflg };
			// The count of blocks whose read flag is false; a count of zero skips the progress
			// window and all reads.
			int progressCount = comStack_.getProgressCount( readFlags );
			if( progressCount > 0 )
			{
				comStack_.showProgress( progressCount );
				ulong dum_error;
				// Each block is read only if its flag is false, in this order. The else-if chain
				// stops at the first failed read, so later blocks are not tried. Example: flags
				// false, true, false read the first and third blocks.
				if( !readFlags[0] && !com.read_meter_configuration( true , 1 , out dum_error) )
				{
					result = false;
				}
				else if( !readFlags[1] && !com.read_real_pressure_unit( true , 1 , out dum_error) )
				{
					result = false;
				}
				else if( !readFlags[2] && !com.read_user_define_unit_strings( true , 1 , out dum_error) )
				{
					result = false;
				}
				comStack_.closeProgress();
			}

			// On success the captions are built from the database; on failure the screen goes back
			// with prevMenu and collectdata returns false.
			if( result )
			{
				DataSet();
			}
			else
			{
				prevMenu();
			}
			return result;
		}

		public override int cmdButton_Click(int index)
		{
			switch( index )
			{
				case 0://戻る
					prevMenu();
					// Returns 1 right after prevMenu; the other cases fall through to 0.
					return 1;

				case 1://確定
					collectdata1();
					break;

				case 3://不揮発性メモリにコピー
					nonVol();
					break;
			}

			return 0;
		}

		public override int midButton_Click(int index)
		{
			return 0;
		}

		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		public override int rightButton_Click(int index)
		{
			int result = 0;

			// Only the wizard row, index 6, acts: it stores the wizard as the display form and
			// returns 2. Any other index returns 0.
			if( index == 6 )
			{
				session.setAttribute( Constant.SESSION_DISPLAYFORM , displayForms.displayIndicatorWizard);
				result = 2;
			}
			return result;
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

		private void DataSet()
		{
			db = (GTXDatabase)comStack_.db;
			// The row 0 caption depends on conf_damp: values below 128 give resource 10208, and
			// 128 and above give 10254. Row 1 then compares against that caption.
			string strDampType = "";
			string strPvType = "";
			string strPvUnit = "";
			string strPvLo = "";
			string strPvHi = "";
			string strQType = "";
			// コンペンション
			if ( db.conf_damp < 128 )
			{
				setMidLabelCaption(0, rm.GetString("10208"));		// Desc.Pressure
			}
			else
			{
				setMidLabelCaption(0, rm.GetString("10254"));		// Flow
			}
			// ダンピング
			strDampType = rm.GetString("10212");
			// Meter mode 2 keeps the default text 10212. Otherwise row 1 takes 10254 if row 0
			// shows 10254; failing that, it takes 10208 when meter_sqr is 0 and 10254 for any
			// other meter_sqr. Example: conf_damp 5, meter_mod 1 and meter_sqr 1 give 10254.
			if ( db.meter_mod != 2 )
			{
				if ( rm.GetString("10254").Equals(getMidLabelCaption(0)))
				{
					strDampType = rm.GetString("10254");
				}
				else if( db.meter_sqr == 0 )		// リニア
				{
					strDampType = rm.GetString("10208");
				}
				else						// 平方根
				{
					strDampType = rm.GetString("10254");
				}
			}
			setMidLabelCaption(1,strDampType);
			// Each chosen text is also stored in the database, as here with Display and below with
			// DispUnit, Eulo, Euhi and Exponent.
			db.Display = strDampType;

			// 測定値
			strPvType = rm.GetString("10013");		// Process Variable
			// 測定値の単位
			switch( db.meter_mod )
			{
				// Modes other than 1, 2 and 3 keep the default type text and an empty unit.
				case 1:		// 体積流量
					strPvType = rm.GetString("10013");		// Process Variable
					break;
				case 2:		// 積算量
					strPvType = rm.GetString("10461");		// Actual Pressure
					strPvUnit = db.getComboName( GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT , db.meter_realunit );
					break;
				case 3:		// 工業量
					strPvType = rm.GetString("10211");		// Engineering
					if( db.meter_eu == (byte)0x00 )		// 工業量単位　usrunitが0なら
					{
						// The user unit is the first seven bytes of meter_usrunit decoded as ASCII
						// and trimmed of whitespace; GetString throws if the array holds fewer
						// than seven bytes.
						strPvUnit = System.Text.Encoding.ASCII.GetString( db.meter_usrunit , 0 , 7 ).Trim();
					}
					else if( db.conf_damp >= 128 || db.meter_sqr == 1 )	 // コンペンションが体積流量か平方根演算かの時
					{
						// The flow unit table is used when conf_damp is 128 or more or meter_sqr
						// is 1; otherwise the engineering unit table below is used.
						strPvUnit = db.getComboName(  GTXConstant.APPLICATION_FLOW_UNIT , db.meter_eu ) ;
					}
					else	// コンペンションが体積流量じゃなくてリニアなら
					{
						strPvUnit = db.getComboName(  GTXConstant.APPLICATION_ENGINEERING_UNIT , db.meter_eu );
					}
					break;
			}
			setMidLabelCaption(2,strPvType);
			setRightLabelCaption(2,strPvUnit);
			db.DispUnit = strPvUnit;

			// 測定値の下限
			strPvLo = rm.GetString("10212");
			// 測定値の上限
			strPvHi = rm.GetString("10212");
			// True only when row 2 shows resource 10211, the caption that case 3 sets. The limits
			// then come from meter_eulo and meter_euhi through FLP2SFNString, and rows 3 and 4
			// repeat the unit.
			if( rm.GetString("10211").Equals(getMidLabelCaption(2)) )		// 工業量のとき
			{
				strPvLo = db.meter_eulo.FLP2SFNString();
				strPvHi = db.meter_euhi.FLP2SFNString();
				// Displays the unit of Engineering Unit.
				setRightLabelCaption(3, strPvUnit);
				setRightLabelCaption(4, strPvUnit);
			}
			else
			{
				setRightLabelCaption(3, "");
				setRightLabelCaption(4, "");
			}
			setMidLabelCaption(3,strPvLo);
			setMidLabelCaption(4,strPvHi);
			db.Eulo = strPvLo;
			db.Euhi = strPvHi;

			// 平方根演算指数
			strQType = rm.GetString("10212");
			db.Exponent = rm.GetString("10212");

			if( rm.GetString("10211").Equals(getMidLabelCaption(2)))		// 工業量のとき
			{
				// The exponent text is looked up from meter_idx only in the engineering case;
				// otherwise row 5 keeps the default text.
				strQType = db.getComboName(GTXConstant.APPLICATION_EXPONENT , db.meter_idx);
			}
			setMidLabelCaption(5,strQType);
			db.Exponent = strQType;


			this.WriteLog();
			return;
		}

		private bool collectdata1()
		{
			bool result = false;
			com = (GTXCommunication)comStack_;
			// Three progress steps cover the three reads. Each nested read runs only if the one
			// before it succeeded, and the window closes either way.
			comStack_.showProgress(3);
			
			ulong dum_error;
			if( com.read_meter_configuration( true , 1 , out dum_error) )
			{
				if( com.read_real_pressure_unit( true , 1 , out dum_error))
				{
					if( com.read_user_define_unit_strings( true , 1 , out dum_error))
					{
						result = true;
					}
				}
			}
			comStack_.closeProgress();

			// The captions are rebuilt from whatever the database holds, whether or not every read
			// succeeded.
			DataSet();

			return result;
		}

		private void WriteLog()
		{
			string strLog = "";

			// Builds one log line: for each of rows 0 to 5, the title, middle caption and right
			// caption are joined by spaces, and rows are separated by ", ".
			strLog += getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", ";
			strLog += getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", ";
			strLog += getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", ";
			strLog += getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", ";
			strLog += getTitle(4) + " " + getMidLabelCaption(4) + " " + getRightLabelCaption(4) + ", ";
			strLog += getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5);

			log.write_log( Title , strLog );
		}
	}
	
}
