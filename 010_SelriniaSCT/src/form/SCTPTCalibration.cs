/*
 * Drives a PT calibration screen. It lays out fixed labels and buttons, and when data is collected
 * it enters the device's calibration mode and reads the current output. It then lets the user run
 * a lower-range correction, a span correction or a correction reset, each after a confirmation
 * dialog. Every device exchange casts comStack_ to SCTCommunication and sits between showProgress
 * and closeProgress. Values read land in the SCTDatabase from comStack_.db and in ot_, and setData
 * copies them into label slots 4 to 9, which writeLog then records, so both run only after a
 * successful read. The clear command and the summary and setting buttons all go through
 * clearCalibMode, which tolerates a not-set-mode error bit and refuses while the device reports
 * auto-setting.
 */
using System;
using System.Collections;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Resources;
using System.Windows.Forms;
using System.Timers;


namespace Selrinia.SCT.form
{
	public class SCTPTCalibration : SCTPTCalibrationForm
	{

		/// <summary>校正モードの対象（PT）</summary>
		private enum DEVICE_INFO { DEVICE_SCT = 3 }
		/// <summary>設定解除時にスルーするエラービット（設定無し）</summary>
		private enum DeviceStatusVal : long { ERR206_NOTSETMODE = 0x0400 }

		//--- Local Variable Definitions ---
		private System.Resources.ResourceManager rm_;
		/// <summary>
		/// Every confirmation answer and device outcome on this screen is logged through this
		/// instance, with the screen title as the source.
		/// </summary>
		private LogOut log_;
		/// <summary>
		/// Reloaded from comStack_.db by corrLRV, clearCalibMode and setData right before use,
		/// instead of being kept from construction.
		/// </summary>
		private SCTDatabase db_;
		/// <summary>
		/// The single page of controls. designDisplay fills its lists, and setData and writeLog
		/// address LabelList by fixed index, so the slot layout in designDisplay must stay in step
		/// with both.
		/// </summary>
		private SCTForm.ScreenControl sc_;
		/// <summary>
		/// Re-cast from comStack_ at the start of every method that talks to the device.
		/// </summary>
		private SCTCommunication com_;
		/// <summary>
		/// Last output value from a successful readOutput. It changes only when that read succeeds,
		/// and setData formats it into label slot 7.
		/// </summary>
		protected float ot_ = 0f;
        
		/// <summary>
		/// Only fetches the resource manager, logger and screen control; labels and buttons are not
		/// built until designDisplay runs.
		/// </summary>
		public SCTPTCalibration()
		{
			////--- Create resource manager ---
			rm_ = (System.Resources.ResourceManager)app_.getAttribute(
				Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            ////--- Create new instance of screen control ---
			sc_ = this.GetInstance();

		}

        //*********************************************************
		// Function Name  : designDisplay
		// Parameters     : 
		// Function       : set up display form
		// Return Code    : true/false
		//*********************************************************
		public override bool designDisplay()
		{
			// Builds one page: three menu buttons whose indexes match corrLRV, corrURV and
			// resetCorr in btnMenu_Click, caption slots 0 to 3 and 10, and value slots 4 to 9,
			// which are left blank for setData.
			title_ = rm_.GetString("20008");
			ArrayList alScreenObject = new ArrayList();
			//---SET BUTTONLIST DATA ---
			sc_.ButtonList[0] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20085"),0, null, false,"0","","","","",0f);
			sc_.ButtonList[1] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20086"),0, null, false,"0","","","","",0f);
			sc_.ButtonList[2] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20081"),0, null, false,"0","","","","",0f);
			//--- SET LABELLIST DATA ---
			sc_.LabelList[0] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20028"),  0, null, false,"0","","","","",0f);
			sc_.LabelList[1] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20029"),  0, null, false,"0","","","","",0f);
			sc_.LabelList[2] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20030"),  0, null, false,"0","","","","",0f);
			sc_.LabelList[3] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("20152"),  0, null, false,"0","","","","",0f);
			// Slots 4 to 9 start empty; setData fills them with sensor type, LRV, URV, output and
			// the unit name, which is used twice.
			sc_.LabelList[4] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
			sc_.LabelList[5] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
			sc_.LabelList[6] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
			sc_.LabelList[7] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
			sc_.LabelList[8] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
			sc_.LabelList[9] = new SCTForm.ColControl(
				true, true, 1, "",  0, null, false,"0","","","","",0f);
            // Slot 10 is the caption that writeLog appends after the output value.
            sc_.LabelList[10] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10013"),  0, null, false,"0","","","","",0f);
            //--- SET CMD BUTTON LIST DATA ---
			sc_.CmdButtonList[0] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10038"), 0,null,false,"0","","","","", 0f);
			// Command button indexes line up with btnCommand_Click: index 0 reaches the clear-mode
			// path and index 1 the re-read.
			sc_.CmdButtonList[1] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10039"), 0,null ,false,"0","","","","", 0f);
            sc_.CmdButtonList[2] = new SCTForm.ColControl(
				true, true, 1, rm_.GetString("10041"), 0,null ,false,"0","","","","", 0f);

			// The screen has exactly one page, so page 0 is selected and screenControl refers to
			// sc_.
			alScreenObject.Add(sc_);
			this.alScreenObject= alScreenObject;
			page = 0;
			screenControl = (SCTForm.ScreenControl)alScreenObject[page];
			return false;
		}

		//*********************************************************
		// Function Name  : dispManual
		// Parameters     : none
		// Function       : display Manual
		// Return Code    : none
		//*********************************************************
		public override void dispManual()
		{

			// The file path is resolved for the SCT device, and MANUAL_PT_CALIBRATION selects the
			// entry within it.
			string sManualPath = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(sManualPath,SCTConstant.MANUAL_PT_CALIBRATION);
		}

        //*********************************************************
		// Function Name  : collectdata
		// Parameters     : none
		// Function       : コレクトデータ
		// Return Code    : bool 
		//*********************************************************
        public override bool collectdata()
        {
            bool blRet = false;                     // 戻り値
            float st = 0f;                          // センサ値入力電圧
            ulong errorCode;                        // エラーコード
            // collectdata may be the first method to touch the device, so com_ is set here from
            // comStack_.
            com_ = (SCTCommunication)comStack_;     // 通信用オブジェクト

			//---通信開始---
			comStack_.showProgress(3);
            // Three chained device calls, matching showProgress(3): enter calibration mode for
            // DEVICE_SCT, read the output, then read the second status. Each runs only if the one
            // before succeeded, and ot_ is committed only after all three pass, so a partial
            // failure keeps the previous value.
            if (com_.set_calibration_mode(1,(int)DEVICE_INFO.DEVICE_SCT,out errorCode))
            {
                // Logged as soon as calibration mode is entered, even if the following reads fail.
                log_.write_log(this.Title, rm_.GetString("20071"));
                if (((CommunicationStack)com_).readOutput(1, out errorCode, out st))
                {
                    if (com_.read_second_status(true, 1, out errorCode))
                    {
                        ot_ = st;
                        blRet = true;
                    }
                }
            }
			// Progress is closed on every path before the result is acted on.
			comStack_.closeProgress();
			//---通信に成功した場合はデータセット、ログファイル出力を行う---
			if (blRet)
			{
				setData();
                writeLog();
			}
			else
			{
				// On any failed step the user sees a message and a log line is written; the labels
				// keep their previous contents.
				backHome();
			}
			return blRet;
		}

		//*********************************************************
		// Function Name  : show
		// Parameters     : none
		// Function       : 収集処理メソッド
		// Return Code    : bool 
		//*********************************************************
		public override bool show()
		{
			//--- Not Implement ---
			return false;	
		}

		//*********************************************************
		// Function Name  : btnCommand_Click
		// Parameters     : int index 
		// Function       : command button click event
		// Return Code    : int 
		//*********************************************************
		public override int btnCommand_Click(int index)
		{
			int iRet = 0;
			// Only the clear command sets a return value: 0 after a clear, 1 on failure or cancel,
			// 2 when auto-setting blocks it. Re-read and non-volatile save leave it at 0.
			switch(index)
			{
                case 0:     //--- 設定解除 ---
                    iRet = clearCalibMode();
                    if (iRet == 0)
                    {
                        // Goes back to the calibration menu only when clearCalibMode returned 0;
                        // on 1 or 2 the screen stays.
                        prevMenu();
                    }
                    break;

				case 1:		//--- 再読み込み ---
                    // The boolean from reRead is not used; on failure the labels simply stay as
                    // they were.
                    reRead();
					break;

				case 3:		//--- 不揮発保存 --- 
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
		// Function       : button menu click event
		// Return Code    : int
		//*********************************************************
		public override int btnMenu_Click(int index)
		{
            // The results of the three correction routines are discarded and this handler always
            // returns 0; each routine reports its outcome only through the log and the refreshed
            // labels.
            switch (index)
            {
                case 0:
                    corrLRV();
                    break;

                case 1:
                    corrURV();
                    break;

                case 2:
                    resetCorr();
                    break;

                default:
                    break;
            }
            return 0;

		}

        //********************************************************
        // Function Name  : corrLRV
        // Parameters     : なし
        // Function       : PT校正（下限値）
        // Return Code    : bool
        //*********************************************************
        private bool corrLRV()
        {
            // Starts true, so declining the first question returns true; it turns false only when
            // a device call fails.
            bool blRet = true;              // 戻り値
            float st = 0f;                  // センサ値入力電圧
            float pti = 0f;                 // LRV入力電圧
			// Stays 0 when the input read fails, which keeps the over-limit question below from
			// appearing.
			double difference = 0d;		    // 入力電圧差
            // Set only when a correction command succeeded, and gates the offer to re-read the
            // output.
            bool flg = false;               // 成否フラグ
            ulong errorCode;                // エラーコード
            com_ = (SCTCommunication)comStack_;
            // Reloaded here because the stored LRV is compared with the live input below.
            db_ = (SCTDatabase)comStack_.db;

            //--- PT校正（下限値）を実行しますか？ ---
            if (DialogResult.Yes == CommonCommand.QuestionMessage(
                  rm_.GetString("20274"), "", MessageBoxDefaultButton.Button2))
            {
                log_.write_log(this.Title, rm_.GetString("20274") + ", " + rm_.GetString("10079"));

                //--- 通信開始 ---
                comStack_.showProgress(2);
                // Two device steps are counted, reading the input and then correcting, hence
                // showProgress(2).
                if (com_.read_pt_input(true, 1, out errorCode, out pti))
                {
                    //--- 入力差分を計算 ---
                    difference = System.Math.Abs(db_.pt_lrv.FLP2Double() - pti);

                    //--- 校正設定 ---
                    if (difference <= 0.05)
                    {
                        // Within the 0.05 tolerance the correction is sent at once. For example, a
                        // stored LRV of 4.00 and an input of 4.03 give 0.03, so no extra question
                        // is asked.
                        if (com_.correct_pt_lrv(1, out errorCode))
                        {
                            log_.write_log(this.Title, rm_.GetString("20100"));
                            flg = true;
                        }
                        else
                        {
                            blRet = false;
                        }
                    }
                    else
                    {
                        // When the difference exceeds 0.05 the correction call is skipped here,
                        // and the progress is advanced in its place before closing.
                        comStack_.setProgressValue();
                    }

                }
                else
                {
                    blRet = false;
                }
                // Closed before the over-limit question; if that question is accepted, it opens
                // its own one-step progress.
                comStack_.closeProgress();

                //--- 入力差分が校正限度を超えていた場合、警告メッセージを表示 ---
                if (blRet && difference > 0.05)
                {
                    //--- 校正限度を超えているが、設定しますか？ ---
                    if (DialogResult.Yes == CommonCommand.QuestionMessage(
                        rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2))
                    {
                        // Reached after the user accepts a difference above 0.05, for example a
                        // stored 4.00 against an input of 4.10, which gives 0.10.
                        log_.write_log(this.Title, rm_.GetString("10122") + ", " + rm_.GetString("10079"));

                        //--- 通信開始 ---
                        comStack_.showProgress(1);
                        if (com_.correct_pt_lrv(1, out errorCode))
                        {
                            log_.write_log(this.Title, rm_.GetString("20100"));
                            flg = true;
                        }
                        else
                        {
                            blRet = false;
                        }
                        comStack_.closeProgress();
                    }
                    else
                    {
                        // Declining leaves flg false, so no output re-read is offered. blRet stays
                        // true, so setData and writeLog still refresh from the current data.
                        log_.write_log(this.Title, rm_.GetString("10122") + ", " + rm_.GetString("10080"));
                    }
                }
                
                //--- データ更新 ---
                if (flg)
                {
                    //--- センサ入力値を読み込みますか？ ---
                    if (DialogResult.Yes == CommonCommand.QuestionMessage(
                        rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2))
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

                        //--- 通信開始 ---
                        comStack_.showProgress(1);
                        // One-step progress for the optional output re-read; ot_ changes only if
                        // the read succeeds.
                        if (((CommunicationStack)com_).readOutput(1, out errorCode, out st))
                        {
                            ot_ = st;
                        }
                        else
                        {
                            // A failed re-read suppresses the refresh and log line below, even
                            // though the correction itself succeeded.
                            blRet = false;
                        }
                        comStack_.closeProgress();

                    }
                    else
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                }
                // The refresh runs whenever no device call failed, which includes the cases where
                // the user declined the over-limit write or the re-read.
                if (blRet)
                {
                    setData();
                    writeLog();
                }
            }
            else
            {
                // Declining the first question makes no device call and returns true.
                log_.write_log(this.Title, rm_.GetString("20274") + ", " + rm_.GetString("10080"));
            }

            return blRet;
        }

        //********************************************************
        // Function Name  : corrURV
        // Parameters     : なし
        // Function       : PT校正（上限値）
        // Return Code    : bool
        //*********************************************************
        private bool corrURV()
        {
            // Same shape as corrLRV without the input comparison: one span correction, then an
            // optional output re-read, then refresh and log.
            bool blRet = true;              // 戻り値
            float st = 0f;                  // センサ値入力電圧
            ulong errorCode;                // エラーコード
            com_ = (SCTCommunication)comStack_;

            //--- PT校正（上限値）を実行しますか？ ---
            if (DialogResult.Yes == CommonCommand.QuestionMessage(
                  rm_.GetString("20093"), "", MessageBoxDefaultButton.Button2))
            {
                log_.write_log(this.Title, rm_.GetString("20093") + ", " + rm_.GetString("10079"));

                //--- 通信開始 ---
                comStack_.showProgress(1);
                // Only one device call is made, so the progress counts one step.
                if (!com_.correct_pt_span(1, out errorCode))
                {
                    blRet = false;
                }
                comStack_.closeProgress();
                if (blRet)
                {
                    // Unlike corrLRV's decline path, a failed span correction skips the re-read
                    // offer and the refresh entirely.
                    log_.write_log(this.Title, rm_.GetString("20096"));

                    //--- センサ入力値を読み込みますか？ ---
                    if (DialogResult.Yes == CommonCommand.QuestionMessage(
                        rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2))
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

                        //--- 通信開始 ---
                        comStack_.showProgress(1);
                        if (((CommunicationStack)com_).readOutput(1, out errorCode, out st))
                        {
                            ot_ = st;
                        }
                        else
                        {
                            // A failed output read leaves ot_ unchanged and blocks the refresh
                            // below.
                            blRet = false;
                        }
                        comStack_.closeProgress();

                    }
                    else
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                    if (blRet)
                    {
                        setData();
                        writeLog();
                    }

                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("20093") + ", " + rm_.GetString("10080"));
            }

            return blRet;
        }

        //********************************************************
        // Function Name  : resetCorr
        // Parameters     : なし
        // Function       : PT校正リセット
        // Return Code    : bool
        //*********************************************************
        private bool resetCorr()
        {
            // Mirrors corrURV with correct_pt_reset as the device command, followed by the same
            // optional re-read and refresh.
            bool blRet = true;              // 戻り値
            float st = 0f;                  // センサ値入力電圧
            ulong errorCode;                // エラーコード
            com_ = (SCTCommunication)comStack_;

            //--- PT校正リセットを実行しますか？ ---
            if (DialogResult.Yes == CommonCommand.QuestionMessage(
                  rm_.GetString("20087"), "", MessageBoxDefaultButton.Button2))
            {
                log_.write_log(this.Title, rm_.GetString("20087") + ", " + rm_.GetString("10079"));

                //--- 通信開始 ---
                comStack_.showProgress(1);
                if (!com_.correct_pt_reset(1, out errorCode))
                {
                    // A failed reset skips the re-read question, the refresh and the log line.
                    blRet = false;
                }
                comStack_.closeProgress();
                if (blRet)
                {
                    log_.write_log(this.Title, rm_.GetString("20090"));

                    //--- センサ入力値を読み込みますか？ ---
                    if (DialogResult.Yes == CommonCommand.QuestionMessage(
                        rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2))
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

                        //--- 通信開始 ---
                        comStack_.showProgress(1);
                        if (((CommunicationStack)com_).readOutput(1, out errorCode, out st))
                        {
                            ot_ = st;
                        }
                        else
                        {
                            blRet = false;
                        }
                        comStack_.closeProgress();

                    }
                    else
                    {
                        log_.write_log(this.Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
                    }
                    if (blRet)
                    {
                        setData();
                        writeLog();
                    }

                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("20087") + ", " + rm_.GetString("10080"));
            }

            return blRet;
        }

		//*********************************************************
		// Function Name  : selectChange
		// Parameters     : int index           
		// Function       : selectChange event
		// Return Code    : int 
		//*********************************************************
		public override int selectChange(int index)
		{
            return 0;
		}

        //*********************************************************
		// Function Name  : btnHome_Click
		// Parameters     : int index           
		// Function       : button home click event
		// Return Code    : int 
		//*********************************************************
		public override int btnHome_Click(int index)
		{
            return 0;
		}
		
		//*********************************************************
		// Function Name  : btnSummary_Click
		// Parameters     : int index          
		// Function       : button summary click event
		// Return Code    : int 
		//*********************************************************
		public override int btnSummary_Click(int index)
		{
			// Runs the clear-calibration-mode dialog and passes its code (0, 1 or 2) back to the
			// caller.
			return clearCalibMode();

		}

		//*********************************************************
		// Function Name  : btnSetting_Click
		// Parameters     : int index       
		// Function       : button setting click event
		// Return Code    : int 
		//*********************************************************
		public override int btnSetting_Click(int index)
		{
			// Same as the summary button: the clear-mode code is returned unchanged.
			return clearCalibMode();
		}

		//*********************************************************
		// Function Name  : btnView_Click
		// Parameters     : int index         
		// Function       : buttoon view click event
		// Return Code    : int 
		//*********************************************************
		public override int btnView_Click(int index)
		{
            return 0;
		}

		
		//*********************************************************
		// Function Name  : prevMenu
		// Parameters     : なし
		// Function       : 前メニューへのラインクリア処理
		// Return Code    : なし
		//*********************************************************
		protected void prevMenu()
		{
			// Points both the form to display and the next-display target in the session at the
			// calibration menu.
			SessionContext session = app_.getSession();
			//--- Display Calibration menu ---
			session.setAttribute(Constant.SESSION_DISPLAYFORM, 
				displayForms.displayCalibration);
			//--- Next display Calibration menu---
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, 
				NextDisplayForm.nextCalibration);
		}

        /// <summary>
        /// Confirms with OK/Cancel, clears the device's calibration mode, then checks the second
        /// status. Returns 1 when cancelled or when the clear fails with an error other than the
        /// tolerated bit, 2 when status bit 2 is set, and 0 otherwise.
        /// </summary>
        public override int clearCalibMode()
        {
            int iRet = 0;
            ulong errorCode;

            com_ = (SCTCommunication)comStack_;
            // Reloaded because status2 is read from it after read_second_status.
            db_ = (SCTDatabase)comStack_.db;
            //--- 設定解除を実行しますか？ ---
            if (DialogResult.OK == CommonCommand.QuestionMessage(
                rm_.GetString("20068"), "", 
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button2))
            {
                log_.write_log(Title, rm_.GetString("20068") + ", " + rm_.GetString("10232"));
                //--- 通信開始 ---
                comStack_.showProgress(2);

                //--- 通信エラーポップアップ制御用フラグ（フラグ有効時通信エラーは通知されない） ---
                com_.JudgeErrFlg = true;

                //--- スルー可能なエラービット情報（設定解除では設定無し中のエラー発生はスルー） ---
                com_.ThrowState = new long[1] { (long)DeviceStatusVal.ERR206_NOTSETMODE };

                // ThrowState lists the single bit 0x0400 that the clear may report without
                // counting as a failure, and ThrowErrFlg is checked afterwards to tell a tolerated
                // failure from a real one.
                if (!com_.clr_calibration_mode(1, (int)DEVICE_INFO.DEVICE_SCT, out errorCode))
                {
                    // 設定解除時、設定無しのエラーの場合は続行させる
                    if (com_.ThrowErrFlg)
                    {
                        // A tolerated failure is treated as cleared, and the progress is advanced
                        // by hand.
                        comStack_.setProgressValue();
                    }
                    else
                    {
                        // 上記以外
                        // 通信状態のリセット処理
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;

                        // リターンコード退避
                        iRet = 1;
                    }
                }

                // Both the successful and the tolerated path reset JudgeErrFlg and ThrowState
                // here, before read_second_status, so the relaxed error handling covers only the
                // clear command.
                if (iRet == 0)
                {
                    // 通信状態のリセット処理
                    com_.JudgeErrFlg = false;
                    com_.ThrowState = null;

                    if (com_.read_second_status(true, 1, out errorCode))
                    {
                        // Bit 2 of status2[1] flags auto-setting. A byte of 0x06 gives (0x06 &
                        // 0x04) >> 2 = 1 and blocks the clear, while 0x03 gives 0.
                        byte status = db_.status2[1];
                        if ((status & 0x04) >> 2 == 1)
                        {
                            //--- 自動設定中のため、設定解除ができませんでした。 ---
                            CommonCommand.InformationMessage(
                                rm_.GetString("20148"), "");
                            log_.write_log(Title, rm_.GetString("20148") + ", " + rm_.GetString("10232"));
                            //--- 応答はあったが、設定自動設定中のため設定解除不可 ---
                            iRet = 2;
                        }
                    }
                }
                //--- 通信終了 ---
                comStack_.closeProgress();

                // The success line is logged only when neither an error nor the auto-setting state
                // was detected.
                if (iRet == 0)
                {
                    log_.write_log(Title, rm_.GetString("20267"));
                }

            }
            else
            {
                log_.write_log(Title, rm_.GetString("20068") + ", " + rm_.GetString("10175"));
                // Cancelling counts as 1, so btnCommand_Click keeps the screen open.
                iRet = 1;
            }
            return iRet;
        }
	
        //****************************************************************************
        // Function Name  : reRead
        // Parameters     : なし
        // Function       : 再読み込み処理
        // Return Code    : bool
        //*****************************************************************************
        private bool reRead()
        {
            bool blRet = false;
            float st = 0f;
            ulong errorCode;
            com_ = (SCTCommunication)comStack_;

            // Reads the range, the output and the second status in that order, three steps
            // matching showProgress(3). Unlike collectdata, a failure shows no message and leaves
            // the labels untouched.
            comStack_.showProgress(3);
            //--- PT下限値/上限値の読込 ---
            if (com_.read_pt_lrvspan(true, 1, out errorCode))
            {
                //--- 設定値読込 ---
                if (((CommunicationStack)com_).readOutput(1, out errorCode, out st))
                {
                    //--- 運転モード1更新 ---
                    if (com_.read_second_status(true, 1, out errorCode))
                    {
                        ot_ = st;
                        blRet = true;
                    }
                }
            }
            comStack_.closeProgress();
            //--- 通信に成功した場合はデータセット、ログファイル出力を行う ---
            if (blRet)
            {
                setData();
                writeLog();
            }
            return blRet;
        }

        //*********************************************************
        // Function Name  : setData
        // Parameters     : 
        // Function       : Set up sensor data
        // Return Code    : none 
        //*********************************************************
        private void setData()
        {
            ////--- Sensor type ---
            db_ = (SCTDatabase)comStack_.db;

            // Every value is formatted in the unit currently reported by Unit_PT of the freshly
            // reloaded database.
            sc_.LabelList[4].Value = db_.getPTSensorType();
            sc_.LabelList[5].Value = db_.getLRV_PT(db_.Unit_PT);
            sc_.LabelList[6].Value = db_.getURV_PT(db_.Unit_PT);
            // ot_ is the raw value from the last successful readOutput; getOutput turns it into
            // display text.
            sc_.LabelList[7].Value = db_.getOutput(ot_);
            sc_.LabelList[8].Value = db_.getUnitName_PT(db_.Unit_PT);
            // Slot 9 repeats the unit for the URV row, so writeLog can print a unit after both LRV
            // and URV.
            sc_.LabelList[9].Value = sc_.LabelList[8].Value;
        }
        
        //*********************************************************
        // Function Name  : backHome
        // Parameters     : 
        // Function       : back home menu
        // Return Code    : none
        //*********************************************************
        private void backHome()
        {
            // Shows the message and logs it; nothing here changes the labels or the session.
            CommonCommand.InformationMessage(
                rm_.GetString("20204"), "");
            log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));

        }


        //*********************************************************
        // Function Name  : writeLog
        // Parameters     : none
        // Function       : ログ書込み
        // Return Code    : none
        //*********************************************************
        private void writeLog()
        {
            string sStr1 = "";
            // Builds one line of four groups separated by commas: sensor type, then LRV, URV and
            // output, each with its caption and a unit slot. The indexes must match designDisplay
            // and setData.
            string sStr2 = sc_.LabelList[0].Value + " " + sc_.LabelList[4].Value;
            string sStr3 = ", " + sc_.LabelList[1].Value + " "
                                + sc_.LabelList[5].Value + " " + sc_.LabelList[8].Value;
            string sStr4 = ", " + sc_.LabelList[2].Value + " "
                                + sc_.LabelList[6].Value + " " + sc_.LabelList[9].Value;
            string sStr5 = ", " + sc_.LabelList[3].Value + " "
                                + sc_.LabelList[7].Value + " " + sc_.LabelList[10].Value;

            sStr1 = sStr2;
            sStr1 += sStr3;
            sStr1 += sStr4;
            sStr1 += sStr5;
            log_.write_log(Title, sStr1);
        }
        
	}
}
