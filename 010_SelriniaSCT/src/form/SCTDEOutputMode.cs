/*
 * Drives a screen that shows, sets and clears three output channels, PV1, PV2 and PV3, on a device
 * reached through comStack_. designDisplay fills the shared screen control sc_ with one button,
 * one name label, one unit label and one value text box per channel, plus three command buttons.
 * collectdata and reRead read the channel values into temporaries, copy them into ot_, ot_pp_ and
 * ot_pt_ only when every needed read succeeds, and then call setData to format the text boxes and
 * writeLog to record them. The clear and set paths write to the device and then reread the second
 * status, and setData uses bits of db_.status2[2] to decide which channel buttons stay enabled.
 * Each communicating method first re-fetches com_ and db_ from comStack_, so the values it uses
 * come from the current stack and not from an earlier call.
 */
using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.SCT.form;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using Selrinia.SCT;

namespace Selrinia.SCT.form
{
    public class SCTDEOutputMode : SCTDEOutputModeForm
    {
        /// <summary>扉リソースマネージャ	</summary>	
        private ResourceManager rm_;

        /// <summary>
        /// Shared logger; every confirmation, cancellation, result and value summary on this screen
        /// is written with this.Title as the source.
        /// </summary>
        private LogOut log_;

        /// <summary>
        /// Device database taken from comStack_.db; it supplies each channel's on/off mode, the
        /// formula setting, the status2 bytes and the getOutput text formatting for a raw value.
        /// </summary>
        private SCTDatabase db_;

        /// <summary>
        /// Single screen-control object whose ButtonList, LabelList, TextBoxList and CmdButtonList
        /// slots are filled by designDisplay and updated by the read, clear and set paths; index n
        /// of ButtonList, LabelList (0-2) and TextBoxList always refers to channel PV(n+1).
        /// </summary>
        private SCTForm.ScreenControl sc_;
        /// <summary>
        /// Holds comStack_ cast to SCTCommunication, so com_ and comStack_ are the same object;
        /// progress calls made through either one act on that single instance.
        /// </summary>
        private SCTCommunication com_;

        /// <summary>
        /// Last committed raw output values for PV1, PV2 and PV3; setData turns them into text with
        /// db_.getOutput, and the clearPVn methods overwrite them directly through out parameters.
        /// </summary>
        protected float ot_ = 0.0f;
        protected float ot_pp_ = 0.0f;
        protected float ot_pt_ = 0.0f;

        /// <summary>
        /// Passed, lower first, as the to/from message arguments of all three value text boxes in
        /// designDisplay; nothing else in this class reads them.
        /// </summary>
        private string LOWER_ = "-199.97";
        private string UPPER_ = "199.97";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTDEOutputMode()
        {
            // The resource manager comes from an application attribute and supplies every title,
            // message and placeholder string that this class uses by numeric key.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();

        }


        /// <summary>
        /// 画面情報取得
        /// </summary>
        /// <returns>bool：false 固定</returns>
		public override bool designDisplay() {

            // db_ is fetched here because designDisplay can run before any communicating method
            // has set it.
            db_ = (SCTDatabase)comStack_.db;
            //タイトル
            title_ = rm_.GetString("20017");


            // Holds a single page; only sc_ is added. In the lists below, ButtonList 0-2 are the
            // per-channel clear buttons, LabelList 0-2 are the channel names, LabelList 3-5 are
            // the unit labels sharing resource 10013, and TextBoxList 0-2 are the value boxes.
            // Only the text boxes use bIsEnableDependChange true with mode "2" and take their
            // channel name as szItemIsEnable.
            ArrayList alObj = new ArrayList();

            //出力モード1(ボタン)
            sc_.ButtonList[0] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20139"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力モード2(ボタン)
            sc_.ButtonList[1] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20139"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力モード3(ボタン)
            sc_.ButtonList[2] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20139"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)


            //出力モード1表示項目
            sc_.LabelList[0] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20042"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力モード2表示項目
            sc_.LabelList[1] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20043"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力モード3表示項目
            sc_.LabelList[2] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("20044"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力値単位
            //PV1
            sc_.LabelList[3] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("10013"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //PV2
            sc_.LabelList[4] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("10013"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //PV3
            sc_.LabelList[5] = new SCTForm.ColControl( true,//bInitialize
                true,//bEnabled
                1,//iRow
                rm_.GetString("10013"),//szTitle
                0,//iObjCode
                null,//aiEnableMode
                false,//bIsEnableDependChange
                "0",//szEnableModeAll
                "",//szItemIsEnable
                "",//szToMessage
                "",//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //出力モード1
            sc_.TextBoxList[0] = new SCTForm.ColControl(true,//bInitialize
                true,//bEnabled
                2,//iRow
                "",//szTitle
                0,//iObjCode
                null,//aiEnableMode
                true,//bIsEnableDependChange
                "2",//szEnableModeAll
                rm_.GetString("20042"),//szItemIsEnable
                LOWER_,//szToMessage
                UPPER_,//szFromMessage
                "",//szOverMessage
                0.0f);//Min)
            //出力モード2
            sc_.TextBoxList[1] = new SCTForm.ColControl(true,//bInitialize
                true,//bEnabled
                2,//iRow
                "",//szTitle
                0,//iObjCode
                null,//aiEnableMode
                true,//bIsEnableDependChange
                "2",//szEnableModeAll
                rm_.GetString("20043"),//szItemIsEnable
                LOWER_,//szToMessage
                UPPER_,//szFromMessage
                "",//szOverMessage
                0.0f);//Min)
            //出力モード3
            sc_.TextBoxList[2] = new SCTForm.ColControl(true,//bInitialize
                true,//bEnabled
                2,//iRow
                "",//szTitle
                0,//iObjCode
                null,//aiEnableMode
                true,//bIsEnableDependChange
                "2",//szEnableModeAll
                rm_.GetString("20044"),//szItemIsEnable
                LOWER_,//szToMessage
                UPPER_,//szFromMessage
                "",//szOverMessage
                0.0f);//Min)

            //操作ボタン
            sc_.CmdButtonList[0] = new SCTForm.ColControl(
                true,										//bInitialize,
                true,										//,bEnabled,
                1,											//,iRow,
                rm_.GetString("10038"),						//,szTitle,
                0,											//,iObjCode,
                null,										//,aszShowMenuItem,
                false,										//,bIsEnableDependChange,
                 "0",										//,szEnableModeAll,
                 "",										//,szItemIsEnable,
                 "",										//,szToMessage,
                 "",										//,szFromMessage,
                 "",										//,szOverMessage
                0.0f);										//,fMin

            // Command button titled by resource 10039; the three command buttons differ only in
            // their title keys.
            sc_.CmdButtonList[1] = new SCTForm.ColControl(
                true,										//bInitialize,
                true,										//,bEnabled,
                1,											//,iRow,
                rm_.GetString("10039"),						//,szTitle,
                0,											//,iObjCode,
                null,										//,aszShowMenuItem,
                false,										//,bIsEnableDependChange,
                 "0",										//,szEnableModeAll,
                 "",										//,szItemIsEnable,
                 "",										//,szToMessage,
                 "",										//,szFromMessage,
                 "",										//,szOverMessage
                0.0f);										//,fMin

            // Command button titled by resource 10041.
            sc_.CmdButtonList[2] = new SCTForm.ColControl(
                true,										//bInitialize,
                true,										//,bEnabled,
                1,											//,iRow,
                rm_.GetString("10041"),						//,szTitle,
                0,											//,iObjCode,
                null,										//,aszShowMenuItem,
                false,										//,bIsEnableDependChange,
                 "0",										//,szEnableModeAll,
                 "",										//,szItemIsEnable,
                 "",										//,szToMessage,
                 "",										//,szFromMessage,
                 "",										//,szOverMessage
                0.0f);										//,fMin

            // sc_ goes into the page list before the channel adjustments below, which keep
            // changing it through the same sc_ field.
            alObj.Add(sc_);


            //出力モード設定
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_OFF)
            {
                // A PV2 channel whose mode is off gets the placeholder text 10212 and disabled
                // text box and button; writeLog later uses that same placeholder to leave the
                // channel out of the log line.
                sc_.TextBoxList[1].Value = rm_.GetString("10212");
                sc_.TextBoxList[1].Enabled = false;
                sc_.ButtonList[1].Enabled = false;
            }
            // The same treatment for PV3 when its mode is off.
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_OFF)
            {
                sc_.TextBoxList[2].Value = rm_.GetString("10212");
                sc_.TextBoxList[2].Enabled = false;
                sc_.ButtonList[2].Enabled = false;
            }


            //計算式設定
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                // With the saturated-steam formula, PV3 is greyed out completely, including its
                // name label (2) and unit label (5), whatever its output mode; this can repeat the
                // PV3 changes made just above.
                sc_.LabelList[2].Enabled = false;
                sc_.TextBoxList[2].Value = rm_.GetString("10212");
                sc_.TextBoxList[2].Enabled = false;
                sc_.LabelList[5].Enabled = false;
                sc_.ButtonList[2].Enabled = false;
            }

            // A channel whose name label is already black has its clear button disabled; setData
            // and a successful clearPVn paint a label black for a channel with nothing to clear.
            if (sc_.LabelList[0].FontColor == System.Drawing.Color.Black)
            {
                sc_.ButtonList[0].Enabled = false;
            }
            if (sc_.LabelList[1].FontColor == System.Drawing.Color.Black)
            {
                sc_.ButtonList[1].Enabled = false;
            }
            if (sc_.LabelList[2].FontColor == System.Drawing.Color.Black)
            {
                sc_.ButtonList[2].Enabled = false;
            }

            //データ設定
            alScreenObject = alObj;
            // There is only one page, so page 0 selects sc_ as the active screenControl.
            page = 0;
            screenControl = (SCTForm.ScreenControl)(alScreenObject[page]);


            // Always false.
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // The manual file path is resolved for the SCT device, and the topic key selects the
            // output-mode section of that manual.
            String path = getFilePath(SCTConstant.DEVICE_SCT);
            base.manualShow(path, SCTConstant.MANUAL_DE_OUTPUT_MODE);
        }

        /// <summary>
        /// 画面データ採取
        /// </summary>
        /// <returns>bool</returns>
        public override bool collectdata()
        {
            // Values are read into the pre_ locals and copied to the fields only after every
            // needed read succeeds, so a failed read leaves the previous ot_ values in place.
            // Returns true only in that all-succeeded case.
            bool bSuccess = false;
            float pre_ot_ = 0.0f;
            float pre_ot_pp_ = 0.0f;
            float pre_ot_pt_ = 0.0f;
            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;


            // Three progress steps: PV1 always, then PV2 and PV3 either read or skipped.
            comStack_.showProgress(3);
            UInt64 key;

            // If the PV1 read fails, both inner blocks are skipped, bSuccess stays false and
            // control falls through to closeProgress; the screen is not refreshed and nothing is
            // logged.
            if (com_.readOutput(1, out key, out pre_ot_))
            {
                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_ON)
                {
                    if (com_.read_pp_output(true, 1, out key, out pre_ot_pp_))
                    {
                    }
                    else
                    {
                        // The progress window is closed before this early return so that a failed
                        // PV2 read does not leave it open; the committed fields and screen stay
                        // unchanged.
                        comStack_.closeProgress();
                        return bSuccess;
                    }
                }
                else
                {
                    // A PV2 channel that is off still advances the progress by one step, which
                    // keeps the step count matching the 3 passed to showProgress.
                    comStack_.setProgressValue();
                }

                if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_ON)
                {
                    if (com_.read_pt_output(true, 1, out key, out pre_ot_pt_))
                    {
                    }
                    else
                    {
                        comStack_.closeProgress();
                        return bSuccess;
                    }
                }
                else
                {
                    comStack_.setProgressValue();
                }

                // Commit point; a channel whose mode is off gets 0.0f here because its pre_ value
                // was never read.
                ot_ = pre_ot_;
                ot_pp_ = pre_ot_pp_;
                ot_pt_ = pre_ot_pt_;
                bSuccess = true;
            }

            comStack_.closeProgress();

            if (bSuccess)
            {
                // setData must run first, because writeLog builds its text from the text box
                // values that setData has just written.
                setData();
                writeLog();
            }

            return bSuccess;
        }
        /// <summary>
        /// show does no work here and always returns false.
        /// </summary>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// ボタンクリック時の処理
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            // iRet is only changed by the clear case; the read and transfer commands always return
            // 0 whatever their outcome. No case handles index 2.
            int iRet = 0;
            switch (index)
            {
                case 0: //出力モードクリア
                    iRet = clearOutputMode();
                    // 2 from clearOutputMode means a status read, a channel clear or the closing
                    // status read failed; the user is told and the failure is logged. 1
                    // (cancelled) and 0 pass through silently.
                    if (iRet == 2)
                    {
                        CommonCommand.InformationMessage(rm_.GetString("20204"), "");
                        log_.write_log(this.Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
                    }
                    break;
                case 1: //読込
                    // The bool returned by reRead is ignored; on failure the screen keeps its old
                    // values.
                    reRead();
                    break;
                case 3: //不揮発へ転送
                    nonVol();
                    break;
                default:
                    break;
            }
            return iRet;
        }


        /// <summary>
        /// クリア処理
        /// </summary>
        public override int clearOutputMode()
        {
            // Starts at 2 (failure), so any path that does not reach one of the later assignments
            // reports failure: a failed status read, a failed clear or a failed closing status
            // read.
            int iRet = 2;
            bool bJudge = true;
            ulong key;

            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            // The status is read fresh only when gs is 1. Otherwise the status2 already
            // held in db_ is used.
            if (db_.gs == 1)
            {
                
                // This block is reached only when gs is 1. It has a single progress step for the
                // one status read and closes its own window before the separate clear progress
                // opens.
                comStack_.showProgress(1);

                if (!com_.read_second_status(true, 1, out key))
                {
                    // With bJudge false the whole clear block is skipped and 2 is returned, with
                    // no question shown.
                    bJudge = false;
                }
           
                comStack_.closeProgress();
            }

            if (bJudge)
            {
                // Bits 4, 5 and 6 of status byte 2 flag PV1, PV2 and PV3. For example, bit2 = 0x30
                // gives pv1 = 1, pv2 = 1 and pv3 = 0, so only PV1 and PV2 are cleared below.
                byte bit2 = db_.status2[2];
                int pv1 = (bit2 & 0x10) >> 4;
                int pv2 = (bit2 & 0x20) >> 5;
                int pv3 = (bit2 & 0x40) >> 6;

                // If no flag is set there is nothing to clear, and the method returns 0 without
                // asking the user.
                if ((pv1 == 1) || (pv2 == 1) || (pv3 == 1))
                {
                    // OK/Cancel dialog whose default button is the second one, Cancel, so pressing
                    // Enter does not start the clear.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10226"), "", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                    {
                        log_.write_log(this.Title, rm_.GetString("10226") + ", " + rm_.GetString("10232"));
                        // Four progress steps: one per channel, clear or skip, and one for the
                        // closing status read.
                        comStack_.showProgress(4);
                        //ｴﾗｰ廃棄
                        com_.JudgeErrFlg = true;
                        // While JudgeErrFlg is set with this ThrowState, a clear that fails may
                        // raise com_.ThrowErrFlg instead; judgeClear then counts it as done.
                        com_.ThrowState = new long[] { 512L };

                        bool bContinue = true;

                        // The clears run in the fixed order PV1, PV2, PV3. When one fails in a way
                        // judgeClear does not accept, bContinue becomes false and the remaining
                        // channels are neither cleared nor counted on the progress bar.
                        if (pv1 == 1)
                        {
                            bContinue = judgeClear(com_.clr_output_mode(1, out key));
                        }
                        else
                        {
                            comStack_.setProgressValue();
                        }

                        // PV2 is attempted only after PV1 has been cleared, or skipped because its
                        // flag was clear.
                        if (bContinue)
                        {
                            if (pv2 == 1)
                            {
                                bContinue = judgeClear(com_.clr_pp_output_mode(1, out key));
                            }
                            else
                            {
                                comStack_.setProgressValue();
                            }
                        }

                        // PV3 is attempted only when both earlier steps let the chain continue.
                        if (bContinue)
                        {
                            if (pv3 == 1)
                            {
                                bContinue = judgeClear(com_.clr_pt_output_mode(1, out key));
                            }
                            else
                            {
                                comStack_.setProgressValue();
                            }
                        }

                        // The completion message is logged only when all three channel steps have
                        // passed.
                        if (bContinue)
                        {
                            log_.write_log(this.Title, rm_.GetString("20151"));
                        }

                        //ｴﾗｰ廃棄解除
                        com_.JudgeErrFlg = false;
                        // The discard settings are reset before the status read, so that read
                        // reports errors in the normal way; they are reset on both the success and
                        // the failure path.
                        com_.ThrowState = null;

                        //ステータス読込
                        if (bContinue && com_.read_second_status(true, 1, out key))
                        {
                            // 0 requires the whole clear chain to pass and the fresh status read
                            // to succeed; otherwise iRet keeps its initial 2.
                            iRet = 0;
                        }

                        comStack_.closeProgress();
                    }
                    else
                    {
                        // Cancelling writes the question together with the cancel text to the log
                        // and returns 1.
                        log_.write_log(this.Title, rm_.GetString("10226") + ", " + rm_.GetString("10175"));
                        iRet = 1;
                    }
                }
                else
                {
                    // No channel flag was set, so nothing was cleared and the result counts as
                    // success.
                    iRet = 0;
                }
            }
            return iRet;
        }

        /// <summary>
        /// クリア結果判定（続行可否）
        /// </summary>
        private bool judgeClear(bool bCleared)
        {
            // Decides whether the clear chain in clearOutputMode goes on after one channel's clear
            // call.
            if (bCleared)
            {
                return true;
            }
            // A failed clear that raised ThrowErrFlg under the discard settings still counts as
            // handled. The progress is advanced here because the chain would otherwise fall a step
            // behind; the instance is the same one that comStack_ refers to.
            if (com_.ThrowErrFlg)
            {
                com_.setProgressValue();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ボタンクリック時の処理
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // Menu index 0, 1 or 2 clears the matching channel alone; any other index returns 0
            // and does nothing.
            int iRet = 0;
            switch (index)
            {
                case 0: //出力モード１クリア
                    iRet = clearPV1();
                    break;
                case 1: //出力モード２クリア
                    iRet = clearPV2();
                    break;
                case 2: //出力モード３クリア
                    iRet = clearPV3();
                    break;
                default:
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// 出力モード１クリア処理
        /// </summary>
        private int clearPV1()
        {
            // Returns 0 on success, 1 when the user declines and 2 when the clear, the PV1 read or
            // the status read fails. Only on 0 is the PV1 row updated and the values logged.
            int iRet = 0;
            string btnVal = "";

            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            // Yes/No question whose default is the second button; only Yes goes on.
            if (CommonCommand.QuestionMessage(rm_.GetString("20142"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(this.Title, rm_.GetString("20142") + ", " + rm_.GetString("10079"));
                // Three progress steps: the clear, the PV1 read and the status read.
                comStack_.showProgress(3);
                //ｴﾗｰ廃棄
                com_.JudgeErrFlg = true;
                com_.ThrowState = new long[] { 512L };

                ulong key;
                bool bCleared = true;

                // A failed clear with ThrowErrFlg raised is accepted as cleared and advances the
                // progress by hand; without the flag the clear counts as failed.
                if (!com_.clr_output_mode(1, out key))
                {
                    if (com_.ThrowErrFlg)
                    {
                        com_.setProgressValue();
                    }
                    else
                    {
                        bCleared = false;
                    }
                }

                //ｴﾗｰ廃棄解除
                com_.JudgeErrFlg = false;
                com_.ThrowState = null;

                // After a clear, the PV1 value is read straight into ot_, so the field is updated
                // even if the status read after it fails and iRet becomes 2.
                if (!bCleared)
                {
                    iRet = 2;
                }
                //出力値読込
                else if (com_.readOutput(1, out key, out ot_))
                {
                    //ステータス読込
                    if (com_.read_second_status(true, 1, out key))
                    {
                    }
                    else
                    {
                        iRet = 2;
                    }
                }
                else
                {
                    iRet = 2;
                }
                comStack_.closeProgress();

                // After success, the PV1 label turns black and its button is disabled, the same
                // look setData gives a channel whose status bit is 0.
                if (iRet == 0)
                {
                    log_.write_log(this.Title, rm_.GetString("20145"));
                    sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
                    sc_.ButtonList[0].Enabled = false;
                    //出力値
                    btnVal = db_.getOutput(ot_);
                    // Check.checkIsNumeric runs before double.Parse, so Parse is reached only for
                    // numeric text. A value of zero or more gets a leading space, so "12.34" is
                    // shown as " 12.34" while "-5.00" stays as it is.
                    if ((Check.checkIsNumeric(btnVal)) && (double.Parse(btnVal) >= 0))
                    {
                        btnVal = " " + btnVal;
                    }
                    sc_.TextBoxList[0].Value = btnVal;

                    //ログ記録
                    writeLog();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("20142") + ", " + rm_.GetString("10080"));
                iRet = 1;
            }
            return iRet;
        }

        /// <summary>
        /// 出力モード２クリア処理
        /// </summary>
        private int clearPV2()
        {
            // Same flow as clearPV1, applied to PV2: it uses the pp clear and read calls, updates
            // ot_pp_, and refreshes row 1 with the 20143, 20146 and 10080 messages.
            int iRet = 0;
            string btnVal = "";

            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            if (CommonCommand.QuestionMessage(rm_.GetString("20143"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(this.Title, rm_.GetString("20143") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(3);
                //ｴﾗｰ廃棄
                com_.JudgeErrFlg = true;
                com_.ThrowState = new long[] { 512L };


                ulong key;
                bool bCleared = true;

                // A clear failure with ThrowErrFlg raised counts as success, exactly as in
                // clearPV1.
                if (!com_.clr_pp_output_mode(1, out key))
                {
                    if (com_.ThrowErrFlg)
                    {
                        com_.setProgressValue();
                    }
                    else
                    {
                        bCleared = false;
                    }
                }
                //ｴﾗｰ廃棄解除
                com_.JudgeErrFlg = false;
                com_.ThrowState = null;

                if (!bCleared)
                {
                    iRet = 2;
                }
                //出力２値読込
                else if (!com_.read_pp_output(true, 1, out key, out ot_pp_))
                {
                    iRet = 2;
                }
                else
                {
                    //ステータス読込
                    if (com_.read_second_status(true, 1, out key))
                    {
                    }
                    else
                    {
                        iRet = 2;
                    }
                }
                comStack_.closeProgress();

                if (iRet == 0)
                {
                    log_.write_log(this.Title, rm_.GetString("20146"));
                    sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
                    sc_.ButtonList[1].Enabled = false;
                    //出力２値
                    btnVal = db_.getOutput(ot_pp_);
                    if ((Check.checkIsNumeric(btnVal)) && (double.Parse(btnVal) >= 0))
                    {
                        btnVal = " " + btnVal;
                    }
                    sc_.TextBoxList[1].Value = btnVal;
                    //ログ記録
                    writeLog();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("20143") + ", " + rm_.GetString("10080"));
                iRet = 1;
            }
            return iRet;
        }

        /// <summary>
        /// 出力モード３クリア処理
        /// </summary>
        private int clearPV3()
        {
            // Same contract as clearPV1 for PV3, using the pt calls and ot_pt_ and refreshing row
            // 2; it returns 0, 1 or 2.
            int iRet = 0;
            string btnVal = "";

            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            if (CommonCommand.QuestionMessage(rm_.GetString("20144"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(this.Title, rm_.GetString("20144") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(3);
                //ｴﾗｰ廃棄
                com_.JudgeErrFlg = true;
                com_.ThrowState = new long[] { 512L };


                ulong key;
                bool bCleared = true;

                // Unlike clearPV1 and clearPV2, the error-discard flags here are reset inside the
                // branches.
                if (!com_.clr_pt_output_mode(1, out key))
                {
                    // When the flag is raised, the discard settings stay on until one of the
                    // branches of the read below resets them.
                    if (com_.ThrowErrFlg)
                    {
                        com_.setProgressValue();
                    }
                    else
                    {
                        //ｴﾗｰ廃棄解除
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;
                        iRet = 2;
                        bCleared = false;
                    }
                }

                // A clear that failed without ThrowErrFlg has already reset the discard settings
                // and set iRet to 2, so the read and status steps are skipped.
                if (bCleared)
                {
                    //出力３値読込
                    if (!com_.read_pt_output(true, 1, out key, out ot_pt_))
                    {
                        //ｴﾗｰ廃棄解除
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;
                        iRet = 2;
                    }
                    else
                    {
                        //ｴﾗｰ廃棄解除
                        com_.JudgeErrFlg = false;
                        com_.ThrowState = null;

                        //ステータス読込
                        if (com_.read_second_status(true, 1, out key))
                        {
                        }
                        else
                        {
                            iRet = 2;
                        }
                    }
                }
                // The progress window is closed on every path of the confirmed branch before the
                // result is used.
                comStack_.closeProgress();

                if (iRet == 0)
                {
                    log_.write_log(this.Title, rm_.GetString("20147"));
                    sc_.LabelList[2].FontColor = System.Drawing.Color.Black;
                    sc_.ButtonList[2].Enabled = false;
                    //出力３値
                    btnVal = db_.getOutput(ot_pt_);
                    if ((Check.checkIsNumeric(btnVal)) && (double.Parse(btnVal) >= 0))
                    {
                        btnVal = " " + btnVal;
                    }
                    sc_.TextBoxList[2].Value = btnVal;
                    //ログ記録
                    writeLog();
                }
            }
            else
            {
                log_.write_log(this.Title, rm_.GetString("20144") + ", " + rm_.GetString("10080"));
                iRet = 1;
            }
            return iRet;
        }
        /// <summary>
        /// メニュー変更処理
        /// </summary>
        public override int selectChange(int index)
        {
            // Changing the menu selection does no work here and always returns 0.
            return 0;
        }

        /// <summary>
        /// ＨＯＭＥ処理
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// サマリー処理
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            // Before the summary view, clearOutputMode runs and may ask the user to clear any
            // channel flagged in status2. A result of 2 gets the same message and log entry as the
            // clear command.
            int iRet = clearOutputMode();
            if (iRet == 2)
            {
                CommonCommand.InformationMessage(rm_.GetString("20204"), "");
                log_.write_log(this.Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
            }
            return iRet;
        }

        /// <summary>
        /// 外部設定値表示処理
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            // The external settings view goes through the same clear-and-report step as the
            // summary view.
            int iRet = clearOutputMode();
            if (iRet == 2)
            {
                CommonCommand.InformationMessage(rm_.GetString("20204"), "");
                log_.write_log(this.Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
            }
            return iRet;
        }

        /// <summary>
        /// 波形グラフ表示処理
        /// </summary>
        public override int btnView_Click(int index)
        {
            // The waveform view does no work here and always returns 0.
            return 0;
        }

        /// <summary>
        /// 読込
        /// </summary>
        private bool reRead()
        {
            //返信値
            bool bSuccess = false;
            //出力値
            float pre_ot_ = 0.0f;
            // Same staged read-and-commit pattern as collectdata, except that the second status is
            // read first. This refreshes db_.status2 before setData uses its channel bits.
            float pre_ot_pp_ = 0.0f;
            float pre_ot_pt_ = 0.0f;

            //通信部準備
            com_ = (SCTCommunication)comStack_;
            db_ = (SCTDatabase)comStack_.db;

            // Four progress steps: the status read, PV1, and PV2 and PV3 either read or skipped.
            comStack_.showProgress(4);
            UInt64 key;


            // If the status read fails, no output values are read and the method returns false
            // after closing the progress window.
            if (com_.read_second_status(true, 1, out key))
            {
                if (com_.readOutput(1, out key, out pre_ot_))
                {
                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_ON)
                    {
                        if (com_.read_pp_output(true, 1, out key, out pre_ot_pp_))
                        {
                        }
                        else
                        {
                            comStack_.closeProgress();
                            return bSuccess;
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }

                    if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_ON)
                    {
                        if (com_.read_pt_output(true, 1, out key, out pre_ot_pt_))
                        {
                        }
                        else
                        {
                            comStack_.closeProgress();
                            return bSuccess;
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue();
                    }

                    // The fields change only here, after every required read has succeeded.
                    ot_ = pre_ot_;
                    ot_pp_ = pre_ot_pp_;
                    ot_pt_ = pre_ot_pt_;
                    bSuccess = true;
                }
            }

            comStack_.closeProgress();

            if (bSuccess)
            {
                setData();
                writeLog();
            }

            return bSuccess;
        }

        /// <summary>
        /// 画面データ設定
        /// </summary>
        private void setData()
        {
            // Rebuilds the three value boxes from the committed ot_ fields, then sets which
            // channel buttons stay enabled from the status bits. It makes no device call, so it
            // uses whatever status2 the last read left in db_.
            db_ = (SCTDatabase)comStack_.db;

            string btnVal = ""; string btnVal2 = ""; string btnVal3 = "";

            // The same leading-space rule as in clearPV1: text that is numeric and zero or more
            // gets a space in front.
            btnVal = db_.getOutput(ot_);
            if ((Check.checkIsNumeric(btnVal)) && (double.Parse(btnVal) >= 0))
            {
                btnVal = " " + btnVal;
            }
            sc_.TextBoxList[0].Value = btnVal;

            // A channel whose mode is on shows its formatted value; one whose mode is off shows
            // the 10212 placeholder and has its box and button disabled.
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV2) == SCTConstant.OUTPUT_ON)
            {
                btnVal2 = db_.getOutput(ot_pp_);
                if ((Check.checkIsNumeric(btnVal2)) && (double.Parse(btnVal2) >= 0))
                {
                    btnVal2 = " " + btnVal2;
                }
                sc_.TextBoxList[1].Value = btnVal2;
            }
            else
            {
                sc_.TextBoxList[1].Value = rm_.GetString("10212");
                sc_.TextBoxList[1].Enabled = false;
                sc_.ButtonList[1].Enabled = false;
            }
            if (db_.getOutPutMode(SCTConstant.OUTPUT_MODE_PV3) == SCTConstant.OUTPUT_ON)
            {
                btnVal3 = db_.getOutput(ot_pt_);
                if ((Check.checkIsNumeric(btnVal3)) && (double.Parse(btnVal3) >= 0))
                {
                    btnVal3 = " " + btnVal3;
                }
                sc_.TextBoxList[2].Value = btnVal3;
            }
            else
            {
                sc_.TextBoxList[2].Value = rm_.GetString("10212");
                sc_.TextBoxList[2].Enabled = false;
                sc_.ButtonList[2].Enabled = false;
            }
            //計算式設定
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                // Saturated steam overrides any PV3 value written above with the placeholder and
                // greys out the PV3 row, including its unit label.
                sc_.LabelList[2].Enabled = false;
                sc_.TextBoxList[2].Value = rm_.GetString("10212");
                sc_.TextBoxList[2].Enabled = false;
                sc_.LabelList[5].Enabled = false;
            }
            // The bit layout matches clearOutputMode: 0x10, 0x20 and 0x40 flag PV1, PV2 and PV3. A
            // clear bit (0) marks the channel black with its clear button disabled, and a set bit
            // leaves the row as it is.
            byte bit2 = db_.status2[2];
            int pv1 = (bit2 & 0x10) >> 4;
            int pv2 = (bit2 & 0x20) >> 5;
            int pv3 = (bit2 & 0x40) >> 6;
            //出力モード１
            if (pv1 == 0)
            {
                sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
                sc_.ButtonList[0].Enabled = false;
            }
            //出力モード２
            if (pv2 == 0)
            {
                sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
                sc_.ButtonList[1].Enabled = false;
            }
            //出力モード３
            if (pv3 == 0)
            {
                sc_.LabelList[2].FontColor = System.Drawing.Color.Black;
                sc_.ButtonList[2].Enabled = false;
            }
        }

        /// <summary>
        /// ログ記録
        /// </summary>
        private void writeLog()
        {
            // Builds one log line of the form name value unit for each channel, joined with ", ",
            // and writes it as a single entry.
            string strLog = "";
            string strLog1 = "";
            string strLog2 = "";
            string strLog3 = "";

            strLog1 = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.LabelList[3].Value;
            strLog2 = ", " + sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[4].Value;
            strLog3 = ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[2].Value + " " + sc_.LabelList[5].Value;
            // A channel whose box holds the 10212 placeholder is left out. For example, with PV2
            // off the line holds only the PV1 and PV3 segments; if PV1 is the one left out, the
            // line starts with the ", " prefix of the next segment.
            if (!rm_.GetString("10212").Equals(sc_.TextBoxList[0].Value))
            {
                strLog = strLog1;
            }
            if (!rm_.GetString("10212").Equals(sc_.TextBoxList[1].Value))
            {
                strLog = strLog + strLog2;
            }
            if (!rm_.GetString("10212").Equals(sc_.TextBoxList[2].Value))
            {
                strLog = strLog + strLog3;
            }

            // The line is written even when all three segments were left out, which gives an empty
            // entry.
            log_.write_log(this.Title, strLog);
        }

        /// <summary>
        /// 出力モードセット時の処理
        /// </summary>
        public override bool setOutputMode(int index, double output)
        {
            // Returns true only when the user confirms, the device set for the indexed channel
            // succeeds and the following status read succeeds; every other path returns false.
            bool bret = false;
            string spName = "";
            string spName2 = "";

            //通信部準備
            com_ = (SCTCommunication)comStack_;

            // Index 0, 1 or 2 selects the channel's confirmation text (spName) and completion text
            // (spName2), both containing output as typed. Other indexes leave both texts empty.
            switch (index)
            {
                case 0: //出力モード１設定
                    spName = rm_.GetString("20160") + output.ToString() + rm_.GetString("20163");
                    spName2 = rm_.GetString("20164") + " " + output.ToString() + rm_.GetString("20279");
                    break;
                case 1: //出力モード２設定
                    spName = rm_.GetString("20161") + output.ToString() + rm_.GetString("20163");
                    spName2 = rm_.GetString("20165") + " " + output.ToString() + rm_.GetString("20279");
                    break;
                case 2: //出力モード３設定
                    spName = rm_.GetString("20162") + output.ToString() + rm_.GetString("20163");
                    spName2 = rm_.GetString("20166") + " " + output.ToString() + rm_.GetString("20279");
                    break;
                default:
                    break;
            }

            // Yes/No confirmation with No as the default button; the answer is logged either way.
            if (CommonCommand.QuestionMessage(spName, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {//'ＹＥＳ'

                log_.write_log(this.Title, spName + ", " + rm_.GetString("10079"));
                comStack_.showProgress(2);
                // The value sent to the device is output divided by 100; for example, an entry of
                // 12.5 is sent as 0.125, while the messages show the undivided 12.5.
                ulong key;
                //出力
                double setval = output / 100;
                bool bSet = true;

                if (index == 0)
                {
                    bSet = com_.set_output_mode(1, setval, out key);
                }
                else if (index == 1)
                {
                    bSet = com_.set_pp_output_mode(1, setval, out key);
                }
                else if (index == 2)
                {
                    bSet = com_.set_pt_output_mode(1, setval, out key);
                }

                // After a successful set, the channel label turns orange and its clear button is
                // enabled; this is the opposite of the black, disabled state that a clear
                // produces.
                if (bSet)
                {
                    log_.write_log(this.Title, spName2);
                    sc_.LabelList[index].FontColor = System.Drawing.Color.Orange;
                    sc_.ButtonList[index].Enabled = true;

                    //ステータス読込
                    if (com_.read_second_status(true, 1, out key))
                    {
                        // The status is reread so that db_.status2 shows the new mode. If this
                        // read fails, the screen keeps the orange state but the method returns
                        // false.
                        bret = true;
                    }
                }
                comStack_.closeProgress();
            }
            else
            {
                // Declining writes the question together with the cancel text to the log, sends
                // nothing to the device and returns false.
                log_.write_log(this.Title, spName + ", " + rm_.GetString("10080"));
            }

            return bret;
        }
    }
}
