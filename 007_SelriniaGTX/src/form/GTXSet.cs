/*
 * Drives a settings screen for the device's output, LRV, URV and real pressure unit, built on
 * CorrectForm. designDisplay builds the captions, buttons and the unit pull-down. collectdata,
 * collectdata2 and collectdata3 read values from the device through comStack_ into output_ and the
 * shared database. DataSet copies those values into labels 1, 4, 7 and 8 and logs what is shown
 * unless unitChgFlg suppresses it. Menu handlers run the LRV, URV and set-output adjustments; each
 * confirms with the user, calls the device, optionally re-reads the output and redisplays.
 * Navigation and read handlers first pass through preCheck, which prompts only when the pull-down
 * unit differs from the unit held in the database.
 */
using System;

using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    public class GTXSet : CorrectForm
    {
        /// <summary>
        /// Logger obtained once in the constructor; several methods also call LogOut.GetInstance
        /// again into a local variable.
        /// </summary>
        LogOut log = null;

        /// <summary>
        /// When true, the next DataSet call skips writeLog and then clears the flag, so only one
        /// display refresh goes unlogged.
        /// </summary>
        private bool unitChgFlg = false;

        public GTXSet()
        {
            log = LogOut.GetInstance();
        }
        #region \83\81\83\8d\83b\83h
        public override bool show()
        {
            // Setting the flag here means the first DataSet after the screen is shown, for example
            // from collectdata, refreshes the labels without writing a log line.
            unitChgFlg = true;
            return false;
        }
        #endregion
        #region \95\\8e¦\8fó\91Ô\90Ý\92è
        //================================================================
        // ­\81¡\8b¦\82è\92l
        //================================================================
        private void DataSet(float ot, int selectIndex)
        {
            // DataSet fills the display from an output reading and a pull-down index. Label 1 gets
            // the formatted output, labels 4 and 7 get the LRV and URV strings for that index, and
            // label 8 and the pull-down get the unit.
            GTXDatabase db = (GTXDatabase)comStack_.db;

            #region \83A\83\93\83_\81[\83t\83\8d\81[
            // The output is formatted by the database and parsed back only to test its range. For
            // example, 200.5 shows Constant.OVER_FLOW, while -199.97 is still shown as read.
            string outval = db.getOutput(ot);
            double dparam = System.Convert.ToDouble(outval);

            if (-199.97 <= dparam && 199.97 >= dparam)
            {
                label[1].Caption = db.getOutput(ot);
            }
            else
            {
                label[1].Caption = Constant.OVER_FLOW;
            }
            #endregion

            // Both limits are fetched for selectIndex, so picking another unit in the pull-down
            // re-renders them from the database for that index.
            label[4].Caption = db.getLRV(selectIndex);
            label[7].Caption = db.getURV(selectIndex);
            label[8].Caption = pullDown[1].ListItem[selectIndex];
            pullDown[1].Listindex = selectIndex;

            // Logging runs after all captions are set, so writeLog records the new values.
            if (!unitChgFlg)
            {
                writeLog();
            }
            unitChgFlg = false;
        }
        //================================================================
        // #DONE1
        // \83{\83^\83\93\82ð\89\9F\82µ\82½\8ee
        //================================================================
        public override bool collectdata()
        {
            // Reads the output. When bit 0 of db.gs is set, it also reads the status, and if bit
            // value 8 of status byte 1 is set it asks before clearing output mode and reading
            // again. On success output_ is stored and DataSet redisplays with the current
            // pull-down index. A failure or a No answer acts as the Back button.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            GTXDatabase db = (GTXDatabase)comStack_.db;
            bool ret = false;
            bool fg_chgmode = false;

            // The four progress steps match the most device calls this path can make: output read,
            // status read, clear and re-read.
            comStack_.showProgress(4);
            ulong errcode = 0;
            float output;

            if (comStack_.readOutput(1, out errcode, out output))
            {
                // \8fÅ\8fÝ\83`\83F\83b\83N
                int alg = db.gs & 1;
                // Status is checked only when the low bit of db.gs is 1; otherwise the first
                // reading is used as is.
                if (alg == 1)
                {
                    if (!comStack_.readStatus(true, 1, out errcode))
                    {
                        goto function_exit;
                    }

                    // db.status is read only after readStatus has succeeded.
                    byte[] buf = db.status;
                    byte type = buf[1];
                    int chk = 8;
                    int ng = type & chk;
                    // The question defaults to No (Button2), so pressing Enter declines the clear.
                    if (ng == chk)
                    {
                        if (CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10079"));

                            if (!comStack_.clr_output_mode(1, out errcode))
                            {
                                goto function_exit;
                            }
                            // The flag lets the completion message 10227 be logged after the
                            // progress dialog closes, even if the following re-read fails.
                            fg_chgmode = true;

                            // Re-read because the first reading was taken before output mode was
                            // cleared.
                            if (comStack_.readOutput(1, out errcode, out output) == false)
                            {
                                goto function_exit;
                            }
                        }
                        else
                        {
                            log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
                            // Declining fills the progress bar and exits with ret still false, so
                            // the form falls back to Back.
                            comStack_.setProgressValue(100);
                            goto function_exit;
                        }
                    }
                    else
                    {
                        comStack_.setProgressValue(100);
                    }
                }
                else
                {
                    comStack_.setProgressValue(100);
                }
                // output_ changes only here; every failure path leaves the previous reading in
                // place.
                output_ = output;
                ret = true;
            }

        // Every path, success or failure, reaches this label, so the progress dialog is closed
        // once.
        function_exit:
            comStack_.closeProgress();
            if (fg_chgmode)
            {
                log.write_log(Title, rm.GetString("10227"));
            }

            if (ret)
            {
                DataSet(output_ , pullDown[1].Listindex);	// \95\\8e¦\8fó\91Ô\90Ý\92è
            }
            else
            {
                // On failure the Back handler runs, which may itself prompt through preCheck(0)
                // before leaving.
                btnCommand_Click((int)GTXDispButton.Back);
            }

            return ret;
        }
        #endregion

        #region \83Z\83b\83g\83{\83^\83\93\82ð\89\9F\82µ\82½\8ee
        //===============================================================
        // #DONE2
        // \83Z\83b\83g\83{\83^\83\93\82ð\89\9F\82µ\82½\8ee
        //===============================================================
        public bool collectdata2()
        {
            // Reads the output, the LRV/span and the real pressure unit in that order. The &&
            // chain stops at the first failed read and skips the rest, and the display then stays
            // unchanged.
            bool ret = false;
            GTXDatabase db = (GTXDatabase)comStack_.db;
            GTXCommunication gtxcom = (GTXCommunication)comStack_;

            comStack_.showProgress(3);
            ulong errcode = 0;
            float output;
            if (comStack_.readOutput(1, out errcode, out output)
                    && comStack_.readLRVSpan(true, 1, out errcode)
                    && gtxcom.read_real_pressure_unit(true, 1, out errcode))
            {
                output_ = output;
                ret = true;
            }
            comStack_.closeProgress();
            if (ret)
            {
                // The index comes from db.meter_realunit rather than the pull-down. This resets
                // the pull-down to the unit stored in the database and drops any unsent selection.
                DataSet(output_, db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, (int)db.meter_realunit));	// \95\\8e¦\8fó\91Ô\90Ý\92è
            }

            return ret;
        }
        #endregion
        #region \96Ú\95W\92l\8d¡\89ñ\8fo\97Í\8fÆ\8d\87\8f\83
        //===============================================================
        // #DONE9
        // @brief
        // \96Ú\95W\92l \8d¡\89ñ\8fo\97Í\8fÆ\8d\87\8fË\8ff
        // @retval true \90³\8fí
        // @retval false \88Ù\8fí
        //===============================================================
        public bool collectdata3()
        {
            // Makes a single output read in a one-step progress dialog and stores output_ only on
            // success. It does not redisplay; callers call DataSet afterwards.
            bool ret = false;

            comStack_.showProgress(1);
            {
                ulong errcode = 0;
                float output;
                if (comStack_.readOutput(1, out errcode, out output) == false)
                    goto function_exit;

                output_ = output;
                ret = true;
            }
            function_exit:
            comStack_.closeProgress();
            return ret;
        }
        #endregion
        #region LRV Adjustment

        //===============================================================
        // #DONE4
        // LRV Adjustment
        //===============================================================
        private bool setLrv()
        {
		    // Confirms and then calls set_lrv. It then offers to re-read the output through
		    // collectdata3, and either way DataSet redisplays output_, which is the previous
		    // reading if the user declines. Declining the first question returns true.
		    LogOut log = LogOut.GetInstance();
		    ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		    ulong errcode;
		    bool ret = false;

			if( CommonCommand.QuestionMessage( rm.GetString( "10130" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
			    log.write_log( Title, rm.GetString( "10130" ) + ", " + rm.GetString( "10079" ) );

				comStack_.showProgress(1);
				if(comStack_.set_lrv( 1, out errcode ) == false)
				{
				    return false;
				}
				comStack_.closeProgress();

			    log.write_log( Title, rm.GetString( "10134" ) );
				// The same follow-up question, key 10451, is asked after setLrv, setUrv and
				// setOutput.
				if( CommonCommand.QuestionMessage( rm.GetString( "10451" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
				{
				    log.write_log( Title, rm.GetString( "10451" ) + ", " + rm.GetString( "10079" ) );
					ret = collectdata3();
				}
				else{
				    log.write_log( Title, rm.GetString( "10451" ) + ", " + rm.GetString( "10080" ) );
					ret = true;
				}
                DataSet( output_, pullDown[1].Listindex );	// Display setting
            }
			else{
			    log.write_log( Title, rm.GetString( "10130" ) + ", " + rm.GetString( "10080" ) );
				ret = true;
			}

		    return ret;
        }
        #endregion
        #region URV Adjustment
        //===============================================================
        // #DONE5
        // URV Adjustment
        //===============================================================
        private bool setUrv()
        {
            // Same flow as setLrv but calls set_span. Declining the first question leaves ret
            // false, so this method returns false in that case.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut log = LogOut.GetInstance();
            ulong errcode;
            bool ret = false;

            if (CommonCommand.QuestionMessage(rm.GetString("10131"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10079"));

                comStack_.showProgress(1);
                if (comStack_.set_span(1, out errcode) == false)
                {
                    return false;
                }
                comStack_.closeProgress();

                log.write_log(Title, rm.GetString("10135"));
                if (CommonCommand.QuestionMessage(rm.GetString("10451"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10451") + ", " + rm.GetString("10079"));
                    ret = collectdata3();
                }
                else
                {
                    log.write_log(title_, rm.GetString("10451") + ", " + rm.GetString("10080"));
                    ret = true;
                }
                DataSet(output_, pullDown[1].Listindex);	// Display setting
            }
            else
            {
                log.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10080"));
            }

            return ret;
        }
        #endregion
        #region Output\92l\82ð™\92è
        //===============================================================
        // #DONE6
        // Output\92l\82ð™\92è
        //===============================================================
        private bool setOutput()
        {
            // Reads the output; if its magnitude is 1.9997 or more, it applies set_lrv and reads
            // again, and shows error 10321 if the value is still that large. It then derives an
            // LRV from label 5's text divided by 100 and the reading, using db.getLRVforSetOutput,
            // and writes it together with the span held in the database.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut log = LogOut.GetInstance();
            bool ret = false;
            ulong errcode;
            float output;
            double value;
            GTXDatabase db = (GTXDatabase)comStack_.db;

            comStack_.showProgress(4);
            if (comStack_.readOutput(1, out errcode, out output) == false)
            {
                goto function_exit;
            }
            output_ = output;
            // For example, a reading of 2.1 or -2.0 triggers set_lrv, while 1.5 goes straight to
            // the calculation.
            if (Math.Abs(output) >= 1.9997)
            {
                if (comStack_.set_lrv(1, out errcode) == false)
                {
                    goto function_exit;
                }
                if (comStack_.readOutput(1, out errcode, out output) == false)
                {
                    goto function_exit;
                }
                output_ = output;
                if (Math.Abs(output) >= 1.9997)
                {
                    CommonCommand.ErrorMessage(rm.GetString("10321"), "");
                    goto function_exit;
                }
            }
            else
            {
                // The two calls move the four-step progress past the set_lrv and re-read steps
                // that this branch skips.
                comStack_.setProgressValue();
                comStack_.setProgressValue();
            }
            // For example, a caption of "50" gives 0.5, which is passed with output_ to the
            // database calculation.
            value = db.getLRVforSetOutput(double.Parse(label[5].Caption) / 100.0f, output_);
            // The span is taken from db.span through FLP2Double and written back with the new LRV
            // value.
            if (comStack_.writeLRVSpan(1, value, base.ComStack.db.span.FLP2Double(), out errcode) == true)
            {
                ret = true;
            }
            // All paths close the progress dialog here; ret is true only if writeLRVSpan
            // succeeded, and only then does the follow-up question appear.
            function_exit:
            comStack_.closeProgress();
            if (ret)
            {
                log.write_log(Title, rm.GetString("10136"));
                if (CommonCommand.QuestionMessage(rm.GetString("10451"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10451") + ", " + rm.GetString("10079"));
                    // ret takes the re-read result, so a failed re-read makes setOutput return
                    // false and btnMenu_Click returns NoAction.
                    ret = collectdata3();
                }
                else
                {
                    log.write_log(title_, rm.GetString("10451") + ", " + rm.GetString("10080"));
                    ret = true;
                }

                DataSet(output_, pullDown[1].Listindex);	// Display setting
            }

            return ret;
        }
        #endregion
        #region \83}\83j\83\85\83A\83\8b\95\\8e¦
        //=========================================
        // \83}\83j\83\85\83A\83\8b\95\\8e¦\8ee
        //=========================================
        public override void dispManual()
        {
            // Opens the device manual at the MANUAL_SET section.
            string filePath = getFilePath(Constant.DEVICE_GTX);
            manualShow(filePath, Constant.MANUAL_SET);
        }
        #endregion
        #region designDisplay
        //================================================= designDisplay
        public override bool designDisplay()
        {
            // Builds the title, top buttons, command buttons and labels from resource strings.
            // Labels 1, 4, 7 and 8 start blank and are filled by DataSet. Pull-down 1 lists the
            // session unit list and starts at the index of db.meter_realunit.
            GTXDatabase db = (GTXDatabase)comStack_.db;
            string[] unitList = db.getSessionComboList(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT);
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            title_ = rm.GetString("10064");
            topButton[0] = new ColControl(rm.GetString("10127"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10128"), "", 1, true, 0, null);
            topButton[2] = new ColControl(rm.GetString("10129"), "", 1, true, 0, null);

            #region NonVol button
            // Thirteen flags, all enabled; index 2 is disabled when db.conf_damp is 128 or more.
            ButtonEnabled = new bool[]{ true, true, true, true, true, true, true, true, true, true, true, true, true };
            if (db.conf_damp >= 128)
                ButtonEnabled[2] = false;
            #endregion

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            label[0] = new ColControl(rm.GetString("10008"), "", 0, true, 0, null);
            label[1] = new ColControl("", "", 2, true, 0, null);
            label[2] = new ColControl(rm.GetString("10013"), "", 0, true, 0, null);
            label[3] = new ColControl(rm.GetString("10006"), "", 0, true, 0, null);
            label[4] = new ColControl("", "", 2, true, 0, null);
            label[6] = new ColControl(rm.GetString("10010"), "", 0, true, 0, null);
            label[7] = new ColControl("", "", 2, true, 0, null);
            label[8] = new ColControl("", "", 0, true, 0, null);
            pullDown[1] = new ColControl("", "", 0, true, db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, (int)db.meter_realunit), unitList);

            return false;
        }
        #endregion
        #region MENU\83{\83^\83\93\8fð\8e®
        //================================ btnMenu\83{\83^\83\93\8fð\8e®
        public override int btnMenu_Click(int index)
        {
            // Only a successful setOutput returns the Adjustment menu. The LRV and URV results are
            // ignored, and every other case returns NoAction.
            switch ((GTXDispButtonMenu)index)
            {
                case GTXDispButtonMenu.Adjustment000:	// LRV Adjustment
                    setLrv();
                    break;
                case GTXDispButtonMenu.Adjustment002:	// URV Adjustment
                    setUrv();
                    break;
                case GTXDispButtonMenu.Adjustment003:	// Set Output
                    if (setOutput())	return (int)GTXDispMenu.Adjustment;
                    break;
            }
            return (int)GTXDispMenu.NoAction;
        }
        #endregion
        #region CMD\83{\83^\83\93\8fð\8e®
        //================================ btnCommand\83{\83^\83\93\8fð\8e®
        public override int btnCommand_Click(int index)
        {
            // Back and Read go through preCheck first and continue only on a result of 0; Write
            // and NonVol run directly.
            switch ((GTXDispButton)index)
            {
                case GTXDispButton.Back:
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        // After prevMenu, Back returns the Menu value instead of NoAction.
                        return (int)GTXDispButton.Menu;
                    }
                    break;
                case GTXDispButton.Read:	// "F-1 Inquiry" due\90f
                    if (preCheck(1) == 0)
                        collectdata2();
                    break;
                case GTXDispButton.Write:	// "e-1 Set" due
                    sendData();
                    break;
                case GTXDispButton.NonVol:
                    nonVol();
                    break;
            }
            return (int)GTXDispMenu.NoAction;
        }
        #endregion
        #region \83R\83\93\83{\83\8a\83X\83g\83\8b\95Ï\8dX\8fð\8e®
        public override int selectChange() {
            // A pull-down change redisplays the limits for the new index using the Output
            // property; the change is logged unless unitChgFlg is set.
            DataSet( Output, pullDown[1].Listindex );
            return 0;
        }
        #endregion

        #region \83\8d\83O\8f\91\82«\8d\9e\82Ý
        private void writeLog()
        {
            // Writes one log line joining label captions 0 to 4, the selected pull-down item and
            // labels 6 to 8, separated by spaces and commas.
            LogOut log = LogOut.GetInstance();

            log.write_log(title_
                , label[0].Caption + " " + label[1].Caption + " " + label[2].Caption + ", " + label[3].Caption + " " + label[4].Caption + " " + pullDown[1].ListItem[pullDown[1].Listindex] + ", " + label[6].Caption + " " + label[7].Caption + " " + label[8].Caption);
        }
        #endregion

        #region \83p\83X\83`\83F\83b\83N \96ß\82è
        //================================================================
        // \83p\83X\83`\83F\83b\83N:\96ß\82è
        //================================================================
        private bool checkBack()
        {
            // Tests db.status as currently held, since no readStatus call is made here. If bit
            // value 8 of byte 1 is set, it asks whether to clear output mode and logs 10227 after
            // a successful clear. It returns false only when the clear fails.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            GTXDatabase dbcom = (GTXDatabase)comStack_.db;
            bool ret = true;

            // \8fÅ\8fÝ\83`\83F\83b\83N
            byte[] statusBuf = dbcom.status;
            byte statusByte = statusBuf[1];
            int chk = 8;
            int stsChk = statusByte & chk;
            if (stsChk == chk)
            {
                if (CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    comStack_.showProgress(1);
                    ulong errcode;
                    if (!comStack_.clr_output_mode(1, out errcode))
                    {
                        ret = false;
                    }
                    comStack_.closeProgress();
                    if (ret)
                    {
                        log.write_log(Title, rm.GetString("10227"));
                    }
                }
                else
                {
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10080"));
                    ret = true;
                }

            }

            return ret;
        }
        #endregion

        /// <summary>
        /// The indexed overload does nothing and returns 0.
        /// </summary>
        public override int selectChange(int index){
            return 0;
        }

        #region cmdHome_Click
        public override int btnHome_Click(int index)
        {
            // Returns the preCheck result. checkBack runs only when preCheck allows leaving and
            // the target is the general view summary, and its result does not affect the return
            // value.
            int ret = preCheck(0);
            if (ret == 0 && index == (int)displayForms.displayGeneralViewSummary)
            {
                checkBack();
            }

            return ret;
        }
        #endregion
        #region cmdSetting_Click
        public override int btnSetting_Click(int index)
        {
            // Setting, Summary and View need only the preCheck(0) confirmation.
            return preCheck(0);
        }
        #endregion
        #region cmdSummary_Click
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }
        #endregion
        #region cmdView_Click
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
        #endregion

        #region sendData
        //===============================================================
        // #DONE10
        // \83Z\83b\83g\83{\83^\83\93\82ð\89\9F\82µ\82½\8ee
        //===============================================================
        private bool sendData()
        {
            // After confirmation, converts the selected pull-down index to a device code with
            // getComboCode and writes it. On success DataSet redisplays output_ with the selected
            // unit and logs it. A refusal or a failed write returns false.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            GTXDatabase db = (GTXDatabase)comStack_.db;
            GTXCommunication gtxcom = (GTXCommunication)comStack_;
            bool ret = true;

            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(1);
                byte setData = db.getComboCode(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, pullDown[1].Listindex);
                if (gtxcom.write_real_pressure_unit(1, setData, out ulong errcode) == false)
                {
                    ret = false;
                }
                comStack_.closeProgress();

                if (ret)
                {
                    DataSet(output_, pullDown[1].Listindex);	// \95\\8e¦\8fó\91Ô\90Ý\92è
                }
            }
            else
            {
                ret = false;
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }

            return ret;
        }
        #endregion
        #region PreCheck
        //#DONE1
        int preCheck(int msgNo)
        {
            // Compares the pull-down index with the index of the unit stored in the database. If
            // they match, it returns NoAction without prompting; otherwise CheckMsg asks. For
            // example, a stored index of 2 with the pull-down at 3 prompts.
            GTXDatabase db = (GTXDatabase)comStack_.db;
            int ret = (int)GTXDispMenu.NoAction;
            int chk = 0;
            bool fg_chk = true;

            chk = db.getComboIndex(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, (int)db.meter_realunit);
            if (chk == pullDown[1].Listindex){
                fg_chk = false;
            }

            if (fg_chk){
                ret = CheckMsg(msgNo);
            }

            return ret;
        }

        /// <summary>
        /// CheckMsg
        /// </summary>
        /// <returns></returns>
        int CheckMsg(int msgNo)
        {
            // msgNo 0 selects message 10165 and msgNo 1 selects 10341. A Yes answer keeps
            // NoAction, and No returns 1, which callers treat as stop. Each answer is logged with
            // the message and resource 10079 or 10080.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            int ret = (int)GTXDispMenu.NoAction;
            string msg = "";

            switch (msgNo)
            {
                case 0://\8c\88\92è\83{\83^\83\93\89Ÿ\89º\82Å\95Ï\89»\82·\82é\95Ï\90\94\82Ì\95K\97v\8dÅ\90¬\8c\84
                    msg = rm.GetString("10165");
                    break;
                case 1://	\8bK\92èLRV
                    msg = rm.GetString("10341");
                    break;
            }
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }

            return ret;
        }
        #endregion
    }
}
