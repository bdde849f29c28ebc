/*
 * Separate-setting screen that puts the device into output mode at a typed percentage, or clears
 * that mode. designDisplay lays out a numeric entry row with a % label and a row of two buttons.
 * Middle button 1 runs Set, right button 1 runs clear, and command button 0 runs prev to return to
 * the output mode display. Set and clear each wrap one device call in a one-step progress dialog
 * and log on success. The Home handler for the general view summary runs checkBack, which reads
 * status and offers to clear the mode when a status bit is set.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    //============================================================
    // Output変更/出力値設定
    //============================================================
    public class GTXSetAnyValue : SeparateSetting
    {
        /// <summary>
        /// Cached in the constructor from app_, so app_ must already be available by the time this
        /// constructor body runs.
        /// </summary>
        private ResourceManager rm_ = null;
        private LogOut log_ = null;

        public GTXSetAnyValue()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }

        #region show
        //================================================
        public override bool show()
        {
            return false;
        }
        #endregion
        #region cmdButton_Click
        //================================================
        public override int cmdButton_Click(int index)
        {
            // Index 0 calls prev and returns 1. Any other index calls write_log, which has an
            // empty body, and returns 0.
            switch (index)
            {
                case 0:
                    prev();
                    return 1;
                default:
                    write_log();
                    break;
            }
            return 0;
        }
        #endregion
        #region midButton_Click
        //================================================
        public override int midButton_Click(int index)
        {
            switch (index)
            {
                case 1:
                    Set();
                    break;
            }
            return 0;
        }
        #endregion
        #region midCombobox_Change
        //================================================
        public override int midCombobox_Change(int index)
        {
            return 0;
        }
        #endregion

        #region rightButton_Click
        //================================================
        public override int rightButton_Click(int index)
        {
            // Only index 1 triggers clear; write_log runs after any index.
            switch (index)
            {
                case 1:
                    clear();
                    break;
            }
            write_log();
            return 0;
        }
        #endregion
        #region rightCombobox_Change
        //================================================
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }
        #endregion

        #region データ収集
        //================================================
        public override bool collectdata()
        {
            return true;
        }
        #endregion
        #region designDisplay
        //================================================= designDisplay
        public override bool designDisplay()
        {
            title_ = rm_.GetString("10066");
            // Row 0 pairs a numeric text entry with a right-hand label set to "%". Row 1 holds two
            // buttons whose captions come from resources 10235 and 10236.
            createRows(0, rm_.GetString("10234"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            createRows(1, "", RowSetting.ColControl.DataType.button, RowSetting.ColControl.DataType.button);
            setRightLabelCaption(0, "%");
            setMidValue(1, rm_.GetString("10235"));
            setRightValue(1, rm_.GetString("10236"));
            // Only the first of the four command button captions is non-empty.
            cmdButton_ = new string[] { rm_.GetString("10038"), "", "", "" };

            return false;
        }
        #endregion

        #region write_log
        //================================================
        private void write_log()
        {
        }
        #endregion
        #region dispManual
        //================================================= dispManual
        public override void dispManual()
        {
            string filePath = getFilePath( Constant.DEVICE_GTX );
            manualShow( filePath, Constant.MANUAL_OUTPUTMODE );
        }
        #endregion
        #region timerRenew
        //================================================= timerRenew
        public override void timerRenew()
        {
        }
        #endregion
        #region Set
        //===================================================================
        // 結果が非出力設定なっている状態で出力設定を行う
        //===================================================================
        private bool Set()
        {
            // An empty entry shows error 10229 and makes no device call.
            bool ret = false;
            if (getMidValue(0).Equals(""))
            {
                CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
            }
            else
            {
                ulong errcode;
                // Percent is converted to a fraction, so for example 25 becomes 0.25. Non-numeric
                // text shows the same error as an empty entry; the value is not range-checked here.
                double setval;
                if (!double.TryParse(getMidValue(0), out setval))
                {
                    CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
                    return ret;
                }
                // For example, an entry of "25" becomes 0.25, which is passed to set_output_mode.
                setval = setval / 100.0f;
                comStack_.showProgress(1);
                if (comStack_.set_output_mode(1, setval, out errcode))
                {
                    ret = true;
                }
                comStack_.closeProgress();
                if (ret)
                {
                    // The log uses the entry text as typed, not the converted fraction.
                    log_.write_log(Title, rm_.GetString("10225") + " " + getMidValue(0) +" "+ rm_.GetString("10201"));
                }
            }

            return ret;
        }
        #endregion
        #region clear
        //===================================================================
        // 結果が非出力設定状態の場合はメッセージを表示し、非出力設定を
        // クリアする
        //===================================================================
        private bool clear()
        {
            // Asks for confirmation, then calls clr_output_mode, and empties the entry only after
            // a successful clear. Declining returns true, the same as success.
            bool ret = false;
            ulong errcode;

            if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("10226")+", "+ rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (comStack_.clr_output_mode(1, out errcode))
                {
                    setMidValue(0, "");
                    ret = true;
                }
                comStack_.closeProgress();
                if (ret)
                {
                    log_.write_log(Title, rm_.GetString("10227"));
                }
            }
            else
            {
                log_.write_log(title_, rm_.GetString("10226") + ", " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                ret = true;
            }

            return ret;
        }
        #endregion
        #region prev
        //===================================================================
        // 表示画面設定／前へ
        //===================================================================
        private void prev()
        {
            // Does not switch screens itself. It stores the output mode display and the two-column
            // layout in the session for the next form, and cmdButton_Click then returns 1.
            SessionContext sessionContext = app_.getSession();
            sessionContext.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
            sessionContext.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);

        }
        #endregion
        #region checkBack
        //===================================================================
        // チェック：戻る
        //===================================================================
        private bool checkBack()
        {
            // Reads the status from the device first; the two progress steps cover that read and
            // the clear. If bit value 8 of status byte 1 is set, it asks whether to clear output
            // mode.
            GTXDatabase dbcom = (GTXDatabase)comStack_.db;
            ulong errcode;
            bool ret = false;

            bool fg_chgmode = false;

            comStack_.showProgress(2);
            if (comStack_.readStatus(true, 1, out errcode))
            {
                // 固着チェック
                byte[] buf = dbcom.status;
                byte type = buf[1];
                int chk = 8;
                int ng = type & chk;
                if (ng == chk)
                {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log_.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10079"));
                        if (!comStack_.clr_output_mode(1, out errcode))
                        {
                            goto ExitFunction;
                        }
                        fg_chgmode = true;
                    }
                    else
                    {
                        // Declining advances the progress past the clear step it skips.
                        comStack_.setProgressValue();
                        log_.write_log(title_, rm_.GetString("10315")+", "+rm_.GetString("10080"));
                    }
                }
                else
                {
                    comStack_.setProgressValue();
                }
                // ret is true whether the mode was cleared or the user declined; it is false only
                // when readStatus or clr_output_mode fails.
                ret = true;
            }

        ExitFunction:
            comStack_.closeProgress();

            if (fg_chgmode) {
                log_.write_log(Title, rm_.GetString("10227"));
            }

            return ret;
        }
        #endregion
        #region btnHome_Click
        //================================================
        public override int btnHome_Click(int index)
        {
            // Always returns noAction. For the general view summary it runs checkBack first and
            // ignores its result.
            int retCode = (int)displayForms.noAction;
            switch ( (displayForms)index )
            {
                case displayForms.displayGeneralInfo:
                    retCode = (int)displayForms.noAction;
                    break;
                case displayForms.displayGeneralViewSummary:
                    checkBack();
                    retCode = (int)displayForms.noAction;
                    break;
            }
            return retCode;
        }
        #endregion
        #region cmdSetting_Click
        //=================================================
        public override int btnSetting_Click(int index)
        {
            // Setting, Summary and View take no action from this screen.
            return (int)displayForms.noAction;
        }
        #endregion
        #region cmdSummary_Click
        //=================================================
        public override int btnSummary_Click(int index)
        {
            return (int)displayForms.noAction;
        }
        #endregion
        #region cmdView_Click
        //=================================================
        public override int btnView_Click(int index)
        {
            return (int)displayForms.noAction;
        }
        #endregion
    }
}
