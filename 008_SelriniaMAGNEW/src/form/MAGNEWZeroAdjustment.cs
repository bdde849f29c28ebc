/*
 * Runs a zero-adjustment screen for a device reached through the communication stack, reading its
 * output and showing output, flow and unit labels that are also logged. designDisplay builds the
 * one page of controls, readCommand loads values, and the menu buttons start an automatic zero run
 * or a manual adjustment. Panel 0, hidden at start, flags a manual adjustment in progress:
 * processManualZero shows it, and each navigation handler must get past manualAdjustBack, which
 * ends it on the device. output_ holds the latest output read by any step and feeds setData, and
 * manualMode_ carries the started mode into later up, down and end writes.
 */
using System;
using System.Resources;
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;
using System.Threading;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// summary of MAGNEWZeroAdjustment.
	/// </summary>
    public class MAGNEWZeroAdjustment : MAGNEWPnlZeroAdjustmentForm
	{

        /// <summary>
        /// Values 0 to 3 go out as the kind argument of write_manualzero: UP and DOWN from
        /// writeManualZero, START from startManualZero and END from adjustEnd; btnMenu_Click also
        /// passes UP and DOWN as mode values 0 and 1.
        /// </summary>
        private enum ZERO_ADJUST_KIND
        {
            UP,
            DOWN,
            START,
            END
        }

        /// <summary>
        /// Values 0 to 2 match the mode handed to processManualZero and select its question text in
        /// getMessage.
        /// </summary>
        private enum ZERO_ADJUST_MODE
        {
            ONE,
            TWO,
            THREE
        }

		/// <summary>
		/// resource reading object of panel kind.
		/// </summary>
		private ResourceManager rm_ = null;

		/// <summary>
		/// log output object of panel kind.
		/// </summary>
		private LogOut log_ = null;

		/// <summary>
		/// converter object
		/// </summary>
		private MAGNEWDatabase db_ = null;

		/// <summary>
		/// order control of panel
		/// </summary>
		private MAGNEWForm.ScreenControl sc_ = null;

        /// <summary>
        /// Same object as comStack_, cast in designDisplay, so it stays null until designDisplay
        /// has run.
        /// </summary>
        private MAGNEWCommunication com_ = null;

        /// <summary>
        /// Window disabled by showPad while the wait dialog is up; closePad re-enables it and sets
        /// this back to null.
        /// </summary>
        private System.Windows.Forms.Form parent_;

        /// <summary>
        /// manual adjustment mode
        /// </summary>
        private int manualMode_ = 0;

        /// <summary>
        /// 自動ゼロ調整時の待機時間
        /// </summary>
        private static readonly int SLEEP_TIME = 20000;

        /// <summary>
        /// Wait dialog; each caller creates a new one before showPad, and closePad disposes it and
        /// sets it to null.
        /// </summary>
        private frmMAGNEWWaitProc pad_;

        /// <summary>
        /// Start time of an automatic zero run, used to stop retrying after 180 seconds.
        /// </summary>
        private DateTime openTime_;

        /// <summary>
        /// Latest device output, overwritten by every readOutput call here and turned into the
        /// output and flow labels by setData.
        /// </summary>
        private float output_ = 0;

		/// <summary>
		/// constructor
		/// </summary>
        public MAGNEWZeroAdjustment()
			: base()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();

			sc_ = GetInstance();
		}

		/// <summary>
		/// screen initialization
		/// </summary>
		/// <returns>true = goto next screen ( or write out ), false = goto before screen</returns>
		public override bool designDisplay()
		{
            // Every later handler reaches the device and the stored values through these two casts
            // of comStack_.
            com_ = (MAGNEWCommunication)comStack_;
			db_  = (MAGNEWDatabase)comStack_.db;

			title_ = rm_.GetString("30004");


			ArrayList _al = new ArrayList();

			// Panel 0 starts hidden; its Visible flag later marks a running manual adjustment.
			sc_.PanelList[0] = new MAGNEWForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.PanelList[0].Visible = false;
			
			// Labels 0 and 1 hold row captions, 2 and 3 receive the output and flow values from
			// setData, 4 is a fixed caption and 5 gets the unit name.
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30051"), 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[4] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "", 0);
			
			sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30052"), 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[5] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);
			
			sc_.ButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("30075"), 0, null, false, "0", "", "", "", "", 0);
			sc_.ButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("30076"), 0, null, false, "0", "", "", "", "", 0);
			
            sc_.ButtonList[4] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("30291"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[5] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("30292"), 0, null, false, "0", "", "", "", "", 0);

            // For DeviceType 1, buttons 4 and 5 stay visible but are disabled.
            if (db_.DeviceType == 1)
            {
                sc_.ButtonList[4].Enabled = false;
                sc_.ButtonList[5].Enabled = false;
            }

            sc_.LabelList[6] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30077"), 0, null, false, "0", "", "", "", "", 0);
            // Label 7 is filled with the manual mode number, mode plus one, by processManualZero.
            sc_.LabelList[7] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);
            
            sc_.ButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10303"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[3] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10304"), 0, null, false, "0", "", "", "", "", 0);
			
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);

			// Only one page is built, so page 0 is the sole entry of alScreenObject.
			_al.Add(sc_);

			alScreenObject = _al;
			page = 0;

			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

			return false;
		}

		/// <summary>
		/// show the manual.
		/// </summary>
		public override void dispManual()
		{
			string _filePath = getFilePath( MAGNEWConstant.DEVICE_MAGNEW );
			manualShow( _filePath, MAGNEWConstant.MANUAL_ZERO_ADJUSTMENT );
		}

		/// <summary>
		/// collect data
		/// </summary>
		/// <returns>true = normal</returns>
		public override bool collectdata()
		{
			// Passes false so values whose read flags in db_ are already set are skipped.
			return readCommand(false);
		}

		/// <summary>
		/// collect screen data
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// Button Event method
		/// </summary>
		/// <param name="index">Button index </param>
		/// <returns>goto screen's index</returns>
		public override int btnCommand_Click(int index)
		{
			int id = 0;

			switch(index)
			{
				case 0:
                    // With no manual adjustment shown, the handler returns 2 at once without any
                    // device access.
                    if (!sc_.PanelList[0].Visible)
                    {
                        return 2;
                    }
                    // The panel is hidden only when adjustEnd succeeds; if the user cancels, the
                    // adjustment stays open and 0 is returned.
                    if (adjustEnd())
                    {
                        sc_.PanelList[0].Visible = false;
                    }
					break;

				case 1:
                    // true forces every value to be read again whatever the flags in db_ say; the
                    // result is not used here.
                    readCommand(true);
					break;
			}

			return id;
		}

		/// <summary>
		/// Button Event method
		/// </summary>
		/// <param name="index">Button index </param>
		/// <returns>goto screen's index</returns>
		public override int btnMenu_Click(int index)
		{
            int id = index;

            switch (id)
            {
                case 0:
                    // Menu index 0 runs automatic zero, indexes 1, 4 and 5 start a manual
                    // adjustment with mode 0, 1 and 2, and indexes 2 and 3 send the UP and DOWN
                    // writes with the stored manualMode_.
                    processAutoZero();
                    break;
                case 1:
                    processManualZero((int)ZERO_ADJUST_KIND.UP);
                    break;
                case 2:
                    writeManualZero((int)ZERO_ADJUST_KIND.UP);
                    break;
                case 3:
                    writeManualZero((int)ZERO_ADJUST_KIND.DOWN);
                    break;
                case 4:
                    processManualZero((int)ZERO_ADJUST_KIND.DOWN);
                    break;
                case 5:
                    processManualZero((int)ZERO_ADJUST_MODE.THREE);
                    break;
            }

			return 0;
		}

		/// <summary>
		/// Button index event method.
		/// </summary>
		/// <param name="index">Button index </param>
		/// <returns>goto screen's index</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// method of HOME selected.
		/// </summary>
		/// <param name="index">home Button index</param>
		/// <returns>goto screen's index</returns>
		/// 
		public override int btnHome_Click(int index)
		{
            int id = 0;

            // Only home button 1 checks for a running manual adjustment; other indexes return 0 at
            // once.
            if (index == 1)
            {
                if (!manualAdjustBack())
                {
                    id = 1;
                }
            }
            return id;
		}

		/// <summary>
		/// method of Summary selected.
		/// </summary>
		/// <param name="index">summary Button index </param>
		/// <returns>goto screen's index</returns>
		public override int btnSummary_Click(int index)
		{
            int id = 0;

            // Returns 1 when the user refuses to end a running manual adjustment, 0 otherwise.
            if (!manualAdjustBack())
            {
                id = 1;
            }
            return id;
		}

		/// <summary>
		/// method of Setting selected.
		/// </summary>
		/// <param name="index">Setting Button index </param>
		/// <returns>goto screen's index</returns>
		public override int btnSetting_Click(int index)
		{
            int id = 0;

            if (!manualAdjustBack())
            {
                id = 1;
            }
            return id;
		}

		/// <summary>
		/// method of View selected.
		/// </summary>
		/// <param name="index">View Button index</param>
		/// <returns>goto screen's index</returns>
		public override int btnView_Click(int index)
		{
            int id = 0;
            if (index == 1)
            {
                if (!manualAdjustBack())
                {
                    id = 1;
                }
            }
            return id;
		}

        /// <summary>
        /// Returns true when no manual adjustment is shown or adjustEnd accepts ending it; the
        /// panel itself is not hidden here.
        /// </summary>
        private bool manualAdjustBack()
        {
            bool rt = true;
            if (sc_.PanelList[0].Visible)
            {
                rt = adjustEnd();
            }
            return rt;
        }

        /// <summary>
        /// readFlag true reads every value; false skips each span value whose db_ read flag is
        /// already true, while the output in slot 0 is never skipped. Example: with only
        /// range1_readflg true, the output, the span 2 step and the unit are handled and span 1 is
        /// skipped.
        /// </summary>
        private bool readCommand(bool readFlag)
        {
            bool rt = true;

            int _cnt = 0;

            bool[] _flg = null;

            if (readFlag)
            {
                _flg = new bool[]{ 
                    false,
                    false,
                    false,
                    false
                };
            }
            else
            {
                _flg = new bool[] { 
                    false,
                    db_.range1_readflg,
                    db_.range2_readflg,
                    db_.range_unit_readflg,
                };
            }



            // If the count is zero, no progress dialog is shown and no read runs, but setData and
            // writeLog still run on the existing output_.
            _cnt = comStack_.getProgressCount(_flg);

            if (_cnt > 0)
            {
                comStack_.showProgress(_cnt);

                for (int i = 0; i < _flg.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            ulong _err;
                            // Slot 0 ignores its flag, so the output is read on every pass.
                            rt = com_.readOutput((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err, out output_);
                            break;

                        case 1:
                            if (!_flg[i])
                            {
                                rt = com_.read_span1_value(true, (int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err);
                            }
                            break;

                        case 2:
                            if (!_flg[i])
                            {
                                // Span 2 is read only for DeviceType 1; other types just advance
                                // the progress display for that step.
                                if (db_.DeviceType == 1)
                                {
                                    rt = com_.read_span2_value(true, (int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err);
                                }
                                else
                                {
                                    comStack_.setProgressValue();
                                }
                            }
                            break;

                        case 3:
                            if (!_flg[i])
                            {
                                rt = com_.read_span_unit(true, (int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err);
                            }
                            break;
                    }
                    // The first failed read stops the loop so later values are not read, and the
                    // progress dialog is still closed below.
                    if (!rt)
                    {
                        break;
                    }
                }

                comStack_.closeProgress();
            }
            // Labels and the log are updated only when every attempted read succeeded.
            if (rt)
            {
                setData();
                writeLog();
            }
            return rt;
        }

        private void processAutoZero()
        {
            // The dialog is created before the questions; if the user declines, it is never shown.
            pad_ = new frmMAGNEWWaitProc();

            // Both questions, with the second button as default, must be answered Yes; each answer
            // is logged with the question text.
            if (CommonCommand.QuestionMessage(rm_.GetString("30222"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("30222") + ", " + rm_.GetString("10079"));

                if (CommonCommand.QuestionMessage(rm_.GetString("30223"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log_.write_log(title_, rm_.GetString("30223") + ", " + rm_.GetString("10079"));

                    showPad(rm_.GetString("30224") + "\r\n" + rm_.GetString("30201"));

                    openTime_ = DateTime.Now;
                    int _rt = 0;
                    // execAutoZero gives 0 for success, 1 and 2 for device error states and 3 for
                    // other failures; 2 is retried. Once more than 180 seconds have passed since
                    // openTime_, a 1 or 2 becomes 4 and the loop ends. Example: a 2 returned 185
                    // seconds in yields 4 and the timeout message, while a 1 before then ends the
                    // loop with 1.
                    do
                    {
                        _rt = execAutoZero();

                        TimeSpan _span = DateTime.Now - openTime_;
                        if (_span.TotalSeconds > 180)
                        {
                            if (_rt == 1 || _rt == 2)
                            {
                                _rt = 4;
                                break;
                            }
                        }

                    } while (_rt == 2);

                    bool _chk = true;
                    // Only a successful run re-reads the output; if that read fails, no message or
                    // log is written.
                    if (_rt == 0)
                    {
                        _chk = reCollectData();
                    }

                    // The dialog is closed and the window enabled before any message box appears.
                    closePad();

                    if (_chk)
                    {
                        dispMessage(_rt);
                        writeLog();
                    }
                }
                else
                {
                    log_.write_log(title_, rm_.GetString("30223") + ", " + rm_.GetString("10080"));
                }
            }
            else
            {
                log_.write_log(title_, rm_.GetString("30222") + ", " + rm_.GetString("10080"));
            }
        }

        private void processManualZero(int mode)
        {
            bool _rt = true;
            if (CommonCommand.QuestionMessage(rm_.GetString("30222"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("30222") + ", " + rm_.GetString("10079"));

                // Example: menu index 5 passes mode 2, so label 7 reads 3.
                int _modeNo = mode + 1;
                string _text = getMessage(mode);
                if (CommonCommand.QuestionMessage(_text, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log_.write_log(Title, _text + ", " + rm_.GetString("10079"));
                    // DeviceType 0 starts the adjustment on the device, which also sets
                    // manualMode_; other types only read the current output and leave manualMode_
                    // unchanged.
                    if (db_.DeviceType == 0)
                    {
                        _rt = startManualZero(mode);
                    }
                    else
                    {
                        _rt = readOutput();
                    }

                    if (_rt)
                    {
                        // Showing the panel marks the adjustment as running for the command and
                        // navigation handlers.
                        sc_.PanelList[0].Visible = true;
                        sc_.LabelList[7].Value = _modeNo.ToString();
                        setData();
                    }
                }
                else
                {
                    log_.write_log(Title, _text + ", " + rm_.GetString("10080"));
                }
            }
            else
            {
                log_.write_log(title_, rm_.GetString("30222") + ", " + rm_.GetString("10080"));
            }
        }

        /// <summary>
        /// メッセージ文字列取得
        /// </summary>
        /// <param name="mode">モード値</param>
        /// <returns>メッセージ文字列</returns>
        private string getMessage(int mode)
        {
            // Any mode outside 0 to 2 gives an empty question text.
            string rt = "";
            if (mode == (int)ZERO_ADJUST_MODE.ONE)
            {
                rt = rm_.GetString("30293");
            }
            else if ((int)ZERO_ADJUST_MODE.TWO == mode)
            {
                rt = rm_.GetString("30295");

            }
            else if ((int)ZERO_ADJUST_MODE.THREE == mode)
            {
                rt = rm_.GetString("30296");

            }

            return rt;
        }

        private bool startManualZero(int mode)
        {
            bool _rt = false;
            ulong _err = 0;
            pad_ = new frmMAGNEWWaitProc();
            showPad(rm_.GetString("30298"));

            // Two progress steps cover the START write and the output read; if the write fails,
            // the read and the wait are skipped.
            comStack_.showProgress(2, false);
            if (com_.write_manualzero((int)MAGNEWCommunication.FC_SCAN.NORMAL, (int)ZERO_ADJUST_KIND.START, mode, out _err))
            {
                // The wait runs on the calling thread, so that thread does nothing else for
                // SLEEP_TIME.
                Thread.Sleep(SLEEP_TIME);
                if (com_.readOutput((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err, out output_))
                {
                    _rt = true;
                }
            }

            comStack_.closeProgress();

            if (_rt)
            {
                manualMode_ = mode;
            }

            closePad();
            return _rt;
        }

        private void showPad(string message)
        {
            // Expects pad_ to be created by the caller; the active window is stored so closePad
            // restores that same window.
            parent_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);

            parent_.Enabled = false;
            parent_.Update();
            setMenuItemEnabled(parent_, false);

            pad_.Message = message;
            pad_.Show();
            pad_.Update();
        }

        private void closePad()
        {
            // Does nothing when no dialog is open, so a second call has no effect.
            if (pad_ != null)
            {
                if (parent_ != null)
                {
                    parent_.Enabled = true;
                    setMenuItemEnabled(parent_, true);
                    parent_.Refresh();
                    parent_.BringToFront();

                    parent_ = null;
                }

                pad_.Visible = false;
                pad_.Close();
                pad_.Dispose();
                pad_ = null;
            }
        }

        private int execAutoZero()
        {
            int rt = 0;

            ulong _err = 0;
            // The judge flag and the two state masks are set only for this call and cleared
            // afterwards, so other reads run without them.
            com_.JudgeErrFlg = true;
            com_.ThrowState = new long[] { 1024L, 8192L };

            comStack_.showProgress(1, false);
            if (!com_.execute_autozero((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err))
            {
                // With ThrowErrFlg set, the result is 1 when _err has the ThrowState[0] bit (1024)
                // set, else 2; without it, 3. Example: _err 9216 (1024 plus 8192) gives 1, and
                // _err 8192 gives 2; ThrowState[1] plays no part in this test.
                if (com_.ThrowErrFlg)
                {
                    if (((long)_err & com_.ThrowState[0]) == com_.ThrowState[0])
                    {
                        rt = 1;
                    }
                    else
                    {
                        rt = 2;
                    }
                }
                else
                {
                    rt = 3;
                }
            }

            com_.JudgeErrFlg = false;
            com_.ThrowState = null;
            comStack_.closeProgress();

            return rt;
        }

        /// <summary>
        /// Re-reads the output after a successful automatic run and refreshes labels only when the
        /// read works.
        /// </summary>
        private bool reCollectData()
        {
            bool rt = true;
            ulong _err = 0;

            comStack_.showProgress(1, false);
            if (!com_.readOutput((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err, out output_))
            {
                rt = false;
            }

            comStack_.closeProgress();

            if (rt)
            {
                setData();
            }

            return rt;
        }

        private void dispMessage(int msgNo)
        {
            // Codes 2 and 3 show and log nothing; 0 shows information, and 1 and 4 show error
            // messages.
            switch (msgNo)
            {
                case 0:
                    CommonCommand.InformationMessage(rm_.GetString("30225"), "");
                    log_.write_log(Title, rm_.GetString("30225") + ", " + rm_.GetString("10232"));
                    break;

                case 1:
                    CommonCommand.ErrorMessage(rm_.GetString("30226"), "");
                    log_.write_log(Title, rm_.GetString("30226") + ", " + rm_.GetString("10232"));
                    break;

                case 2:
                case 3:
                    break;

                case 4:
                    CommonCommand.ErrorMessage(rm_.GetString("30227"), "");
                    log_.write_log(Title, rm_.GetString("30227") + ", " + rm_.GetString("10232"));
                    break;
            }
        }

        /// <summary>
        /// kind is UP (0) or DOWN (1) and the mode is the stored manualMode_; the write and the
        /// following output read share two progress steps, and logs and labels change only if both
        /// succeed.
        /// </summary>
        private bool writeManualZero(int kind)
        {
            bool rt = false;
            ulong _err = 0;

            comStack_.showProgress(2);
            if (com_.write_manualzero((int)MAGNEWCommunication.FC_SCAN.NORMAL, kind, manualMode_, out _err))
            {
                if (com_.readOutput((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err, out output_))
                {
                    rt = true;
                }
            }

            comStack_.closeProgress();

            if (rt)
            {
                writeManualZeroLog(kind);

                setData();
                writeLog();
            }
            return rt;
        }

        private void setData()
        {
            // Output and flow come from the same output_, with flow also using the range from db_,
            // so both labels reflect one reading.
            sc_.LabelList[2].Value = db_.getOutput(output_);

            sc_.LabelList[3].Value = db_.getFlow(output_, db_.getGSRange());
			
            sc_.LabelList[5].Value = db_.getUnitName(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
        }

        private void writeLog()
        {
            string _str = "";
            // The line reads caption, value and caption for the output row, then a comma and the
            // flow row ending with its unit.
            string _log1 = sc_.LabelList[0].Value + " " + sc_.LabelList[2].Value + " " + sc_.LabelList[4].Value;
            string _log2 = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value;

            _str = _log1 + _log2;

            log_.write_log(Title, _str);
        }

        private void writeManualZeroLog(int kind)
        {
            string[] _name = new string[]{
                rm_.GetString("30299"),
                rm_.GetString("30300")
            };

            // kind must be 0 or 1 to index the two names; the chosen name is appended to the
            // caption of label 6.
            string _str = rm_.GetString("30077") + _name[kind];

            log_.write_log(Title, _str);
        }

        private void setMenuItemEnabled(Form pForm, bool flg)
        {
            // Items whose trimmed text is empty are left unchanged.
            for (int i = 0; i < pForm.Menu.MenuItems.Count; i++)
            {
                if (parent_.Menu.MenuItems[i].Text.Trim().Length > 0)
                {
                    parent_.Menu.MenuItems[i].Enabled = flg;
                }
            }
        }

        private bool adjustEnd()
        {
            bool rt = true;

            // Only DeviceType 0 asks the user and sends the END write; any other type returns true
            // at once.
            if (db_.DeviceType == 0)
            {
                string _msg = rm_.GetString("30294");
                if (CommonCommand.QuestionMessage(_msg, "",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    ulong _err = 0;
                    log_.write_log(title_, rm_.GetString("30294") + ", " + rm_.GetString("10232"));
                    comStack_.showProgress(1);
                    // The END write's result is not checked, so OK returns true whatever the
                    // device answers.
                    com_.write_manualzero((int)MAGNEWCommunication.FC_SCAN.NORMAL, (int)ZERO_ADJUST_KIND.END, manualMode_, out _err);
                    comStack_.closeProgress();
                }
                else
                {
                    // Cancel keeps the adjustment running, so callers return 1 or keep the panel
                    // shown.
                    log_.write_log(title_, rm_.GetString("30294") + ", " + rm_.GetString("10175"));
                    rt = false;
                }
            }
            return rt;
        }

        /// <summary>
        /// Reads the output into output_ under one progress step without touching labels; callers
        /// run setData afterwards.
        /// </summary>
        private bool readOutput()
        {
            bool rt = true;
            ulong _err = 0;

            comStack_.showProgress(1);
            if (!com_.readOutput((int)MAGNEWCommunication.FC_SCAN.NORMAL, out _err, out output_))
            {
                rt = false;
            }

            comStack_.closeProgress();

            return rt;
        }
    }
}
