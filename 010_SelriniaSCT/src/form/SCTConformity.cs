/*
 * Shows a four-row conformity summary whose middle captions come from the SCTDatabase getters
 * getConformity, getCutoff, getDropout and getFlowMode. designDisplay builds the titles, rows and
 * buttons. collectdata then reads the low-flow cutoff block from the device unless the database
 * already holds it, and DataSet copies the values onto the screen and logs them. The refresh
 * button rereads through collectdata1. The right-hand button of row 4 hands over to the conformity
 * wizard through the session, and the last command button writes to non-volatile memory.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTConformity の概要の説明です。
	/// </summary>
	public class SCTConformity : SeparateSetting
	{
		// リソースマネージャの定義
		private ResourceManager rm;
		LogOut log;
		/// <summary>
		/// Re-fetched from comStack_.db before each use, so it refers to whatever database the
		/// communication stack currently holds.
		/// </summary>
		private SCTDatabase db = null;
		SessionContext session;
		/// <summary>
		/// 
		/// </summary>
		public SCTConformity() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
			session = app_.getSession();

		}
        
		// 画面表示
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int cmdButton_Click(int index)
		{
			// Index 0 leaves the screen and asks for a redraw, 1 rereads from the device, and 3
			// writes to non-volatile memory. Index 2 has an empty caption in designDisplay and,
			// like any other index, falls through to RESULT_NONE.
			switch(index)
			{
				case 0: //戻る
					prevMenu();
					return SCTConstant.RESULT_SHOW;
				case 1: //最新の情報
					collectdata1();
					break;
				case 3: //不揮発メモリへ書込み
					nonVol();
					break;
			}
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midButton_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midCombobox_Change(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightButton_Click(int index)
		{
			int retValue = SCTConstant.RESULT_NONE;
			// Only the button that designDisplay gives a caption at ROW_4 opens the wizard. The
			// form identifier is stored in the session under SESSION_DISPLAYFORM before
			// RESULT_WIZARD_FORM is returned.
			if(index == 4)
			{
				//ウザード遷移の為に保存
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayConformityWizard);
				setFirstWizard();
				retValue = SCTConstant.RESULT_WIZARD_FORM;//ウザードの初期メニューへ遷移
			}
			return retValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightCombobox_Change(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			bool ret = false;
			db = (SCTDatabase)comStack_.db;
			// When lfcm_readflg is already true, no device read is made and the values held in db
			// are displayed.
			if(db.lfcm_readflg == false)
			{
				ulong exist_slave;
				comStack_.showProgress(SCTConstant._COL_PROGMAX1);
				if(comStack_.readLowflowCutoff(
					true,
					SCTConstant.ADDRESS,
					out exist_slave) == true)
				{
					// The progress window is closed after the read whether it succeeds or
					// fails.
					comStack_.closeProgress();
                    ret = true;
				}
				else
				{
					comStack_.closeProgress();
				}
			}
            else
            {
                ret = true;
            }
			// If the read fails, the screen is left through prevMenu instead of being filled, and
			// false is returned.
			if(ret == true)
			{
			   DataSet();
			}
			else
			{
				prevMenu();
			}
			return ret;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			title_ = rm.GetString(SCTConstant.CAPTION_10059 );
			setTitle(0,rm.GetString(SCTConstant.CAPTION_10145));
			setTitle(1,rm.GetString(SCTConstant.CAPTION_10150));
			setTitle(2,rm.GetString(SCTConstant.CAPTION_10151));
			setTitle(3,rm.GetString(SCTConstant.CAPTION_10152));


            // Creates _COL_MAX rows, each with a label in the middle column and a button in the
            // right column. Only ROW_4 gets a right-hand caption.
            createRows(SCTConstant._COL_MAX, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			
			setRightValue(SCTConstant.ROW_4 ,rm.GetString(SCTConstant.CAPTION_10153));

			// There are four command-button captions. The third is empty, which matches the
			// unhandled index 2 in cmdButton_Click.
			cmdButton_ = new string[] { rm.GetString(SCTConstant.CAPTION_10038) ,
										   rm.GetString(SCTConstant.CAPTION_10039) ,
										   "" ,
										   rm.GetString(SCTConstant.CAPTION_10041)
									   };

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		public override void dispManual()
		{
			manualShow(getFilePath(SCTConstant.DEVICE_SCT),
				SCTConstant.MANUAL_CONFORMITY);
		}

		/// <summary>
		/// 
		/// </summary>
		public override void timerRenew()
		{
		}

		#region "nonimplement"

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		#endregion

		#region "Local functions"

		/// <summary>
		///
		/// </summary>
		public void setFirstWizard()
		{
		}
		// 画面データ設定
		/// <summary>
		/// 
		/// </summary>
		private void DataSet()
		{
			db = (SCTDatabase)comStack_.db;
			setMidLabelCaption(0, db.getConformity());
			setMidLabelCaption(1, db.getCutoff());
			// Caption CAPTION_10013 is put beside the cutoff value only when the cutoff text
			// differs from CAPTION_10212. Otherwise the right label of row 1 keeps what it held.
			if(!(getMidLabelCaption(1).Equals(rm.GetString(SCTConstant.CAPTION_10212))))
			{
				setRightLabelCaption(1, rm.GetString(SCTConstant.CAPTION_10013));
			}
			setMidLabelCaption(2, db.getDropout());
			setMidLabelCaption(3, db.getFlowMode());
			/** Log Output */
			WriteLog();

		}


		/// <summary>
		/// 同じ記号があったかのチェック
		/// </summary>
		/// <returns></returns>
		private bool SonzaiCheck(string text, string kigou)
		{
			// IndexOf returns -1 only when kigou is absent. An empty kigou is found at position 0,
			// so the result is true.
			int count = text.IndexOf(kigou);
			if (count == -1)
			{
				return false;
			}
			return true;
		}                                    


		/// <summary>
		/// 画面データ取得
		/// </summary>
		private bool collectdata1()
		{
			bool ret = false;
			ulong exist_slave;
			// The first read depends on the communication mode. For any other mode, readOk stays
			// true and only the low-flow cutoff is read.
			int comm = comStack_.Mode;
			comStack_.showProgress(2);
			bool readOk = true;
			if(comm == SCTConstant.MODE_FUNCBLOCK)
			{
				readOk = comStack_.readBasicDatabase(
					true,
					SCTConstant.ADDRESS,
					out exist_slave);
			}
			else if(comm == SCTConstant.MODE_PARAMETER)
			{
				readOk = comStack_.read_conf_damp(
					true,
					SCTConstant.ADDRESS,
					out exist_slave);
			}
			// The cutoff read is skipped when the first read failed, and its own result is not
			// checked.
			if(readOk == true)
			{
				comStack_.readLowflowCutoff(
					true,
					SCTConstant.ADDRESS,
					out exist_slave);
			}
			comStack_.closeProgress();

			// DataSet runs whether or not the reads succeeded, so the screen shows whatever db
			// holds afterwards.
			DataSet();
			return ret;

		}
		/// <summary>
		/// Builds one log line of "title mid right" for rows 0 to 3, joined by ", " with no
		/// separator after the last row, for example "T0 a b, T1 c d, T2 e f, T3 g h". The line is
		/// written under the form's Title.
		/// </summary>
		private void WriteLog()
		{
			string str ="";
			string strtmp = str;
			string[] strtmp1= {strtmp, getTitle(0), " ", getMidLabelCaption(0)," ", getRightLabelCaption(0), ", "};
			str = String.Concat(strtmp1);
			strtmp = str;
			strtmp1 = new string[]{strtmp, getTitle(1), " ",getMidLabelCaption(1), " ", getRightLabelCaption(1), ", "};
			str = String.Concat(strtmp1);
			strtmp = str;
			strtmp1 = new string[]{strtmp, getTitle(2), " ",getMidLabelCaption(2), " ", getRightLabelCaption(2), ", "};
			str = String.Concat(strtmp1);
            strtmp = str;
			strtmp1 = new string[]{strtmp, getTitle(3), " ",getMidLabelCaption(3), " ", getRightLabelCaption(3)};
			str = String.Concat(strtmp1);
			log.write_log(Title, str);

		}
		#endregion


	}
}
