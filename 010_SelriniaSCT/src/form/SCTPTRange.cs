/*
 * Shows and edits a PT input range. designDisplay builds captions, editable LRV and URV text
 * boxes, read-only span, URL and LRL values in the unit Unit_PT reports, and fixes the allowed
 * limits lower_ and upper_. setData copies the current range from the database into those
 * controls, and changeCheck compares the text boxes with the database text to detect unsaved
 * edits. Navigation buttons and the re-read command pass through preCheck, which asks before edits
 * are discarded. The check command runs checkInputValue, then inputCheck converts the values and
 * sendLrvSpan writes them and refreshes. designDisplay must run first, since it is the only place
 * db_ is assigned.
 */
using System;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;


namespace Selrinia.SCT.form
{
	public class SCTPTRange : SCTRangeForm
	{
		/////--- Local Variable Definitions ---
		private System.Resources.ResourceManager rm_;
		private LogOut log_;
		/// <summary>
		/// Assigned only in designDisplay and read by setData, changeCheck and inputCheck, so
		/// designDisplay has to run before any of them.
		/// </summary>
		private SCTDatabase db_;
		private SCTForm.ScreenControl sc_;
        /// <summary>
        /// Allowed input limits kept as text, chosen per unit and OS language in designDisplay;
        /// checkInputValue parses them again on every check.
        /// </summary>
        string lower_ = "";                         // 下限幅
        string upper_ = "";                         // 上限幅

		public SCTPTRange()
		{
			////--- Create resource manager ---
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(
				Constant.APPLICATION_DEVICE_RESMNG);
			log_= LogOut.GetInstance();
			////--- Create new instance of screen control ---
			this.sc_ = this.GetInstance();
		}

        //*********************************************************
		// Function Name  : show
		// Parameters     : none
		// Function       : 収集
		// Return Code    : bool
		//*********************************************************
		public override  bool show()
		{
			//--- Not Implement ---
			return false;
		}

		
		//*********************************************************
		// Function Name  : btnCommand_Click
		// Parameters     : int index
		// Function       : コマンドボタンクリック
		// Return Code    : int 
		//*********************************************************
		public override  int btnCommand_Click(int index)
		{
			// Only command 0 sets a return value: 2 when preCheck allows leaving (no edits, or the
			// user agreed to drop them), otherwise 0.
			int iRet = 0;

			switch(index)
			{
				case 0:     //--- データ書込み処理 ---
                    if (preCheck(0) == 0)
                    {
						iRet = 2;
					}
                    break;

				case 1:
                    // Re-reading overwrites the text boxes, so when edits exist the user is first
                    // asked with message 1.
                    if (preCheck(1) == 0)
                    {
                        collectdata2();
                    }
                    break;

                case 2:     //--- データチェック ---
                    // The write path starts only after both text boxes pass the limit check.
                    if (checkInputValue())
                    {
                        inputCheck();
                    }
                    break;

				case 3:     //--- 不揮発保存 --- 
					nonVol();
					break;
                default:
                    break;
			}
			return iRet;
		}

		//*********************************************************
		// Function Name  : btnMenu_Click
		// Parameters     : int index           
		// Function       : 上部メニューボタンクリック
		// Return Code    : int 
		//*********************************************************
		public override  int btnMenu_Click(int index)
		{
			return 0;
		}

		//*********************************************************
		// Function Name  : btnSummary_Click
		// Parameters     : int index           
		// Function       : サマリ画面への遷移時
		// Return Code    : int 
		//*********************************************************
		public override int btnSummary_Click(int index)
		{
			//--- Check changes ---
			return preCheck(0);
		}

		//*********************************************************
		// Function Name  : btnHome_Click
		// Parameters     : int index          
		// Function       : ホーム画面に遷移した時
		// Return Code    : int 
		//*********************************************************
		public override int btnHome_Click(int index)
		{
			//--- Check changes ---
			int iRet = preCheck(0);
			// 0 when nothing changed or the user agreed to drop the edits, 1 when the user
			// declined.
			return iRet;
		}
		
		//*********************************************************
		// Function Name  : btnSetting_Click
		// Parameters     : int index        
		// Function       : 設定画面への遷移時
		// Return Code    : int 
		//*********************************************************
		public override int btnSetting_Click(int index)
		{
			//--- Check changes ---
			return preCheck(0);
		}

		//*********************************************************
		// Function Name  : btnView_Click
		// Parameters     : int  index        
		// Function       : 表示画面への遷移時
		// Return Code    : int 
		//*********************************************************
		public override int btnView_Click(int index)
		{
			//--- Check changes ---
			return preCheck(0);
		}

		//*********************************************************
		// Function Name  : collectdata
		// Parameters     : none
		// Function       : 収集
		// Return Code    : bool
		//*********************************************************
		public override bool collectdata()
		{
            bool blRet = true;
		
            // Fills the controls from data already in the database without a device call, then
            // logs them.
            setData();
            write_log();
			return blRet;
		}

        //*********************************************************
        // Function Name  : collectdata2
        // Parameters     : none
        // Function       : 再読み込み
        // Return Code    : bool
        //*********************************************************
        public bool collectdata2()
        {
            bool blRet = false;
            ulong errorCode;

            SCTCommunication com = (SCTCommunication)comStack_;
            comStack_.showProgress(1);
            // A single range read (one progress step). On success the controls, including any
            // edited text boxes, are overwritten and the result is logged.
            if (com.read_pt_lrvspan(true, 1, out errorCode))
            {
                // 設定値更新
                setData();
                blRet = true;
            }
            comStack_.closeProgress();
            if (blRet)
            {
                write_log();
            }
            return blRet;
                
        }


		//*********************************************************
		// Function Name  : designDisplay
		// Parameters     : none
		// Function       : データ表示処理
		// Return Code    : bool
		///*********************************************************
		public override bool designDisplay()
		{
            // db_ is assigned here and nowhere else in this class.
            db_ = (SCTDatabase)comStack_.db;
            string pt_unit = "";
            // The unit index selects both the unit caption shown on all five rows and the entry in
            // the limit tables.
            int iLrvUnit = db_.Unit_PT;
            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();
            // messageresource ファイルに設定されている単位略号を取得する
            pt_unit = db_.getUnitName_PT(iLrvUnit);

			title_ = rm_.GetString("20015");
			//--- Label list data ---
			//--- LRV ---
			sc_.LabelList[0] = new SCTForm.ColControl(
				true, true, 1,rm_.GetString("20029"), 
				0, null, false,"0","","","","",0f);
			//--- URV ---
			sc_.LabelList[1] = new SCTForm.ColControl(
				true, true, 1,rm_.GetString("20030"),
				0, null, false,"0","","","","",0f);
			//--- Span ---
			sc_.LabelList[2] = new SCTForm.ColControl(
				true, true, 1,rm_.GetString("20171"),
				0, null, false,"0","","","","",0f);
			//--- URL ---
			sc_.LabelList[3] = new SCTForm.ColControl(
				true, true, 1,rm_.GetString("20172"),
				0, null, false,"0","","","","",0f);
            //--- LRL ---
            sc_.LabelList[4] = new SCTForm.ColControl(
                true, true, 1, rm_.GetString("20173"),
                0, null, false, "0", "", "", "", "", 0f);

            //--- Span value ---
            sc_.LabelList[5] = new SCTForm.ColControl(
				true, true, 1, "",
				0, null, false,"0","","","","",0f);
			//--- URL value ---
			sc_.LabelList[6] = new SCTForm.ColControl(
				true, true, 1,"",
				0, null, false,"0","","","","",0f);
            //--- LRL value ---
            sc_.LabelList[7] = new SCTForm.ColControl(
				true, true, 1, "",
				0, null, false,"0","","","","",0f);
            //--- LRV Unit ---
			sc_.LabelList[8] = new SCTForm.ColControl(
				true, true, 1, pt_unit,
				0, null, false,"0","","","","",0f);
			//--- URV Unit ---
			sc_.LabelList[9] = new SCTForm.ColControl(
				true, true, 1, pt_unit,
				0, null, false,"0","","","","",0f);
			//--- Span Unit ---
			sc_.LabelList[10] = new SCTForm.ColControl(
				true, true, 1, pt_unit,
				0, null, false,"0","","","","",0f);
                //--- URL Unit ---
            sc_.LabelList[11] = new SCTForm.ColControl(
                true, true, 1, pt_unit,
                0, null, false, "0", "", "", "", "", 0f);
                //--- LRL Unit ---
            sc_.LabelList[12] = new SCTForm.ColControl(
                true, true, 1, pt_unit,
                0, null, false, "0", "", "", "", "", 0f);

            // ----------------------------------------------------------
			//--- Textbox list data ---
            // 入力レンジ上下限値
            lower_ = SCTConstant.PT100_LOWER_US[iLrvUnit].ToString();
            upper_ = SCTConstant.PT100_UPPER_US[iLrvUnit].ToString();
            // The US limit tables are the default; the JP tables replace them when the OS language
            // equals PRM_LANG_JP.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                // 入力レンジ上下限値・日本語
                lower_ = SCTConstant.PT100_LOWER_JP[iLrvUnit].ToString();
                upper_ = SCTConstant.PT100_UPPER_JP[iLrvUnit].ToString();
            }
			//--- LRV ---
			sc_.TextBoxList[0] = new SCTForm.ColControl(
				true, true, 2, "",0,null, true, "3", rm_.GetString("20029"), lower_, upper_, "", 0f);

			//--- URV ---
			sc_.TextBoxList[1] = new SCTForm.ColControl(
				true, true, 2,"",0,null, true, "3", rm_.GetString("20030"), lower_, upper_, "", 0f);

			//--- Command button list data ---
			sc_.CmdButtonList[0] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10038"), 0,
				null,false, "0", "", "", "", "", 0f);
			// Four command buttons indexed as btnCommand_Click expects: 1 re-reads, 2 checks and
			// writes, 3 saves to non-volatile memory.
			sc_.CmdButtonList[1] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10039"), 0,
				null, false, "0", "", "", "", "", 0f);
			sc_.CmdButtonList[2] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10040"), 0,
				null, false, "0", "", "", "", "", 0f);
			sc_.CmdButtonList[3] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10041"), 0,
				null, false, "0", "", "", "", "", 0f);

			//--- Add screen control ---
			alScreenObject.Add(sc_);
			//--- Save the display parameter ---
			this.alScreenObject = alScreenObject;
			this.page = 0;
			// Single page, so page 0 is the only entry.
			this.screenControl = (SCTForm.ScreenControl)alScreenObject[page];
			return false;
		}

		//*********************************************************
		// Function Name  : dispManual
		// Parameters     : none
		// Function       : マニュアル表示
		// Return Code    : none
		//*********************************************************
		public override void dispManual()
        {

            string sManualPath = getFilePath(SCTConstant.DEVICE_SCT);
            // MANUAL_PT_RANGE selects the entry within the SCT device manual path.
            manualShow(sManualPath, SCTConstant.MANUAL_PT_RANGE);
		}

		//*********************************************************
		// Function Name  : selectChange
		// Parameters     : int index
		// Function       : セレクトボックス切替イベント
		// Return Code    : int 
		//*********************************************************
		public override int selectChange(int index)
		{
			return 0;
		}

		//*********************************************************
		// Function Name  : setInputPadInfo
		// Parameters     : int index
		// Function       : Inputpad Set value Button click event
		// Return Code    : non
		//*********************************************************
		public override void setInputPadInfo(int index)
		{
            //--- 実装不要 ---
		}

		//*********************************************************
		// Function Name  : setData
		// Parameters     : none
		// Function       : データのセット
		// Return Code    : none
		//*********************************************************
		private void setData()
		{
            ////--- lrv unit ---
            int iLrvUnit = db_.Unit_PT;

            // Text boxes receive the formatted range text, which is the same text changeCheck
            // later compares them against.
            sc_.TextBoxList[0].Value = db_.getLRV_PT(iLrvUnit);//--- LRV ---
            sc_.TextBoxList[1].Value = db_.getURV_PT(iLrvUnit);//--- URV ---
            sc_.LabelList[5].Value = db_.getSPAN_PT(iLrvUnit);//--- Span ---
            sc_.LabelList[6].Value = db_.getURL_PT(iLrvUnit);//--- URL ---
            sc_.LabelList[7].Value = db_.getLRL_PT(iLrvUnit);//--- LRL ---

            // 設定値退避
            Work1 = db_.getLRVPTDouble(iLrvUnit);
            // Work1 and Work2 keep the current range as numbers alongside the text shown.
            Work2 = db_.getURVPTDouble(iLrvUnit);

		}

		//*********************************************************
		// Function Name  : preCheck
		// Parameters     : none
		// Function       : 変更チェック+メッセージ確認
		// Return Code    : int 
		//*********************************************************
		private int preCheck(int msgNo)
		{
			int iRet = 0;
			// changeCheck returns 1 when nothing changed, so the result is 0 without a question;
			// otherwise the answer from checkMsg decides.
			if (changeCheck() == 0)
			{
				iRet = checkMsg(msgNo);
			}
			return iRet;
		}

		//*********************************************************
		// Function Name  : checkMsg
		// Parameters     : none
		// Function       : メッセージ確認
		// Return Code    : int 
		//*********************************************************
		private int checkMsg(int msgNo)
		{
			int iRet = 0;
			string message = "";			
			// msgNo 0 is used for screen changes and 1 for the re-read; any other value leaves the
			// message empty.
			switch(msgNo)
			{
				case 0:
					//--- 画面遷移で未設定の変更はクリアされますが、よろしいですか？ ---
					message = rm_.GetString("10165");
				break;
                case 1:

                    //--- 未設定の変更は破棄されますが、よろしいですか？ ---
                    message = rm_.GetString("10341");
                    break;
			}
			// Yes gives 0 and any other answer gives 1; both answers are logged together with the
			// message.
			if (CommonCommand.QuestionMessage(message,
                "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10079"));
                iRet = 0;
            }
            else
            {
                iRet = 1;
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));
            }
			return iRet;
		}

		//*********************************************************
		// Function Name  : changeCheck
		// Parameters     : none
		// Function       : 変更チェック
		// Return Code    : int 
		//*********************************************************
		private int changeCheck()
		{
			int iRet = 0;
            // Compares text, not numbers. A database LRV of "0.0" against a typed "0" counts as a
            // change, while both boxes matching their database text gives 1 (unchanged).
            if (db_.getLRV_PT(db_.Unit_PT).Equals(sc_.TextBoxList[0].Value) &&
				db_.getURV_PT(db_.Unit_PT).Equals(sc_.TextBoxList[1].Value))
            {
                iRet = 1;
			}
			else
			{
                iRet = 0;
			}
			return iRet;
		}

		//*********************************************************
		// Function Name  : inputCheck
		// Parameters     : なし
		// Function       : inputCheck
		// Return Code    : bool
		//*********************************************************
		protected bool inputCheck()
		{
			bool blRet = false;
            double v_LS, v_SPAN;
            int iLrvUnit = db_.Unit_PT;

            //--- 書込みデータを取得 ---
            v_LS = db_.getValue_LRVPT(iLrvUnit, work1);
            v_SPAN = db_.getValue_SPANPT(iLrvUnit, work2, v_LS);

            if (DialogResult.Yes == CommonCommand.QuestionMessage(
                rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2))
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                // Only a successful write is followed by a log line with the refreshed values.
                if (sendLrvSpan(v_LS, v_SPAN))
                {
                    write_log();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            // Returns true whatever the user answered and whether or not the write succeeded.
            blRet = true;
			return blRet;
		}

        //*****************************************************************
        // Function Name  : sendLrvSpan
        // Parameters     : double lrv, double span
        // Function       : レンジ設定書込み
        // Return Code    : bool
        //*****************************************************************
        protected bool sendLrvSpan(double lrv, double span)
        {
            bool blRet = false;
            ulong errorCode;

            ////--- センサ情報オブジェクト生成 ---
            SCTCommunication sct = (SCTCommunication)comStack_;
            comStack_.showProgress(1);
            // One device write, one progress step. On success the controls are refilled from db_;
            // otherwise they keep the user's text.
            if (sct.write_pt_lrvspan(1,lrv,span, out errorCode))
            {
                setData();
                blRet = true;
            }
            comStack_.closeProgress();
            return blRet;
        }
     

        //*********************************************************
		// Function Name  : write_log
		// Parameters     : none
		// Function       : write log message
		// Return Code    : none
		//*********************************************************
		private void write_log()
		{
            // One line of five caption-value-unit groups: LRV and URV from the text boxes, then
            // span, URL and LRL from the value labels, with units from slots 8 to 12.
            log_.write_log(this.Title,
                sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.LabelList[8].Value + ", "
                + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[9].Value + ", "
                + sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[10].Value + ", "
                + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value + " " + sc_.LabelList[11].Value + ", "
                + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value + " " + sc_.LabelList[12].Value);
        }
		
        //*********************************************************
        // Function Name  : checkInputValue
        // Parameters     : なし
        // Function       : 入力チェック処理
        // Return Code    : boolean
        //*********************************************************
        private bool checkInputValue()
        {
            bool blRet = false;
            string status = "";

            // The overflow marker is text, so it is tested before any parsing. LRV is checked
            // before URV, so only the first problem found is reported.
            if (sc_.TextBoxList[0].Value.Trim().Equals(SCTConstant.OVER_FLOW))
            {
                //--- 入力範囲を超えています。 ---
                status = string.Format(rm_.GetString("20283"), rm_.GetString("20029")); //下限値
            }
            else if (sc_.TextBoxList[1].Value.Trim().Equals(SCTConstant.OVER_FLOW))
            {
                //--- 入力範囲を超えています。 ---
                status = string.Format(rm_.GetString("20283"), rm_.GetString("20030")); //上限値
            }
            else
            {
                // Both boxes are parsed with double.Parse directly, so by this point their text
                // must be numeric in the current culture.
                double inputLrv = double.Parse(sc_.TextBoxList[0].Value.Trim());        //PT_lrv
                double inputUrv = double.Parse(sc_.TextBoxList[1].Value.Trim());        //PT_urv
                double parseLower = double.Parse(lower_);
                double parseUpper = double.Parse(upper_);

                // Limits are inclusive. With lower_ "0" and upper_ "100", an LRV of 100 passes
                // while 100.5 fails as an LRV error.
                if (parseLower > inputLrv || inputLrv > parseUpper)
                {
                    //--- 入力範囲を超えています。 ---
                    status = string.Format(rm_.GetString("20283"), rm_.GetString("20029")); //下限値
                }
                else if (parseLower > inputUrv || inputUrv > parseUpper)
                {
                    //--- 入力範囲を超えています。 ---
                    status = string.Format(rm_.GetString("20283"), rm_.GetString("20030")); //上限値
                }
                else
                {
                    blRet = true;
                }
            }

            // Any failure shows a message naming the field and logs it; the caller then skips the
            // write.
            if (!blRet)
            {
                CommonCommand.InformationMessage(
                        status, "");
                log_.write_log(Title, status
                    + ", " + rm_.GetString("10232"));
            }


            return blRet;
        }
    
	}
}
