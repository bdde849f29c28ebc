/*
 * Shows the peak values a STEAMcube device holds for flow, DP and PP on a three-column screen. It
 * lets the user reset the flow peak and switch the PP display unit. designDisplay fills the
 * ScreenControl held in sc_ with captions, value cells, units, a reset button and command buttons,
 * and installs it as the only page. readCommand fetches the peaks, plus the PP basis when the
 * database has not read it yet. setData turns the stored peaks into display strings, and writeLog
 * records what is shown. The peaks stay in fields, so a PP unit change re-converts pp_peak_
 * without talking to the device.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.STEAMcube.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubePeek : STEAMcubeThreeColumnsForm
    {
        private ResourceManager rm_;
        private LogOut log_;
        private SessionContext session_;
        private STEAMcubeForm.ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;

        /// <summary>
        /// Peaks from the last successful read_peak. read_peak overwrites all four at once, even
        /// when it is called from the reset path.
        /// </summary>
        private double flow_peak_ = 0;
        private double dp_peak_ = 0;
        private double pp_peak_ = 0;
        private double pt_peak_ = 0;
        /// <summary>
        /// Unit_PP index the PP cell was last rendered with; selectChange compares against it so an
        /// unchanged choice does not re-render.
        /// </summary>
        private int beforeUnit_PP = 0;

        public STEAMcubePeek()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            sc_ = GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        public override bool designDisplay()
        {
            // The database and communication casts are taken from comStack_ here, so the handlers
            // rely on designDisplay having run.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10560");
            GetInstance();
            ArrayList alist = new ArrayList();

            //ピーク・フロー値
            sc_.LabelList[0] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                rm_.GetString("10561"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            // Indices pair as r, r+7 and r+14. Row 1 uses LabelList 1, 8 and 15, row 2 uses 2, 9
            // and 16, and row 3 uses 3, 10 and PullDownList[3]. The value cells 8, 9 and 10 are
            // built with 2 as the third argument; captions and units use 0.
            sc_.LabelList[1] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                " " + rm_.GetString("10562"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            sc_.LabelList[8] = new STEAMcubeForm.ColControl
            (
                true, true, 2,
                "", 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            sc_.LabelList[15] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                "", 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            sc_.LabelList[2] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                " " + rm_.GetString("10563"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            sc_.LabelList[9] = new STEAMcubeForm.ColControl
            (
                true, true, 2,
                "", 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            sc_.LabelList[16] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                rm_.GetString("10475"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            sc_.LabelList[3] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                " " + rm_.GetString("10564"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            sc_.LabelList[10] = new STEAMcubeForm.ColControl
            (
                true, true, 2,
                "", 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            // The pull-down starts at the database's current Unit_PP, the same index setData
            // converts with, so the unit shown matches the value.
            string[] ppUnits = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);
            sc_.PullDownList[3] = new STEAMcubeForm.ColControl
            (
                true, true, 0,
                "",
                db_.Unit_PP,
                ppUnits, false,
                "0", "", "", "", "", 0.0f
            );

            //RESET ボタン
            sc_.ButtonList[5] = new STEAMcubeForm.ColControl
            (
                true, true,
                1,
                rm_.GetString("10566"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            // This is the reset button; btnMenu_Click acts only on index 5.
            sc_.ButtonList[5].Type = STEAMcubeForm.ColControl.DataType.longButton;

            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl
            (
                true, true,
                1,
                rm_.GetString("10038"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl
            (
                true, true,
                1,
                rm_.GetString("10039"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );
            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl
            (
                true, true,
                1,
                rm_.GetString("10041"), 0, null, false,
                "0", "", "", "", "", 0.0f
            );

            // The one ScreenControl is the only page, so page 0 is the whole screen.
            alist.Add(sc_);
            alScreenObject = alist;
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];

            return false;
        }

        public override bool collectdata()
        {
            // prevMenu here is this class's private method, which only sets the session's display
            // form.
            bool flg = readCommand();
            //通信失敗時は、ターミナルメニューに戻る
            if (flg == false)
            {
                prevMenu();
            }

            return flg;
        }

        public override int btnMenu_Click(int index)
        {
            bool flg = false;
            if (index == 5)
            {
                // The question defaults to the second button. Yes resets the flow peak and
                // re-reads all peaks under a two-step progress; a cancel is only logged.
                if (CommonCommand.QuestionMessage(rm_.GetString("10567"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log_.write_log(title_, rm_.GetString("10567") + ", " + rm_.GetString("10079"));

                    comStack_.showProgress(2);
                    ulong ref_k40 = 0;
                    // The reset is logged as soon as it succeeds, even if the following read_peak
                    // fails. The cells and log line are refreshed only when both succeed.
                    if (com_.reset_flow_peak(1, out ref_k40))
                    {
                        log_.write_log(base.Title, rm_.GetString("10638"));
                        if (com_.read_peak(true, 1, out ref_k40, out flow_peak_, out dp_peak_, out pp_peak_, out pt_peak_))
                        {
                            flg = true;
                        }
                    }
                    comStack_.closeProgress();

                    if (flg)
                    {
                        setData();
                        writeLog();
                    }
                }
                else
                {
                    log_.write_log(title_, rm_.GetString("10567") + ", " + rm_.GetString("10080"));
                }
            }
            // Returns APP_BTN_RESULT_DO_NONE whatever the index or outcome.
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }
        public override int btnCommand_Click(int index)
        {
            int ret = STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            switch (index)
            {
                case 0: //<<
                    prevMenu();
                    ret = STEAMcubeConstant.APP_NEXTDO_PREVMENU;
                    break;

                case 1: //REFRESH
                    // The result of readCommand is not checked, so a failed refresh stays on this
                    // screen, unlike in collectdata.
                    readCommand();
                    break;

                case 3:
                    nonVol();
                    break;
            }
            return ret;
        }

        public override int selectChange(int index)
        {
            Selrinia.Comm.Datalink.SFNComm.FLP flp = new FLP();
            if (index == 3)
            {
                // The new choice is stored in the database before the comparison, so the
                // conversion uses it. pp_peak_ is not changed here, so switching units back and
                // forth converts from the same value each time.
                db_.Unit_PP = sc_.PullDownList[3].Listindex;
                //前回の単位が異なる場合のみ、ラベルの変更を行う
                if (beforeUnit_PP != db_.Unit_PP)
                {
                    sc_.LabelList[10].Value = db_.getInput_PP(db_.Unit_PP, pp_peak_);
                }
                beforeUnit_PP = db_.Unit_PP;
            }
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            // Opens the peak flow values section of the manual found under the device file path.
            base.manualShow(path, STEAMcubeConstant.MANUAL_PEAK_FLOW_VALUES);
        }

        public override int btnHome_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        public override int btnSummary_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }
        public override int btnSetting_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }
        public override int btnView_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        public override void setInputPadInfo(int index)
        {
        }

        public override int checkBack()
        {
            // Returns CHECK_BACK_NOERR without any exchange with the device.
            return STEAMcubeConstant.CHECK_BACK_NOERR;
        }

        public override bool setDPInputMode(double input)
        {
            return true;
        }

        public override bool setPPInputMode(double input)
        {
            return true;
        }

        public override int clearCalibMode()
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /** 
         * Read Command Message送出
         * @return 処理成否
         */
        private bool readCommand()
        {
            bool flg = false;
            ulong ref_k40 = 0;

            //通信回数を計算し進捗表示を行う
            int tcnt = 1;
            // Progress counts one exchange for read_peak, plus one for the PP basis when the
            // database has not read it yet.
            if (db_.pp_url_readflg == false)
            {
                tcnt = 2;
            }
            comStack_.showProgress(tcnt);

            if (com_.read_peak(true, 1, out ref_k40, out flow_peak_, out dp_peak_, out pp_peak_, out pt_peak_))
            {
                //PP単位読込
                byte[] ppb;
                // || short-circuits: with pp_url_readflg set, the basis read is skipped. flg needs
                // the peak read and, when it runs, the basis read to succeed.
                if (db_.pp_url_readflg || (com_.read_pp_basic_database(false, 1, out ref_k40, out ppb) == true))
                {
                    flg = true;
                }
            }

            comStack_.closeProgress();

            if (flg)
            {
                setData();
                writeLog();
            }
            return flg;
        }

        /**
         * 画面へ設定（共通）
         */
        private void setData()
        {
            FLP flp = new FLP();
            // The flow peak is scaled by the coefficient of the database's flow unit, or by 1.0
            // when no unit info is found. For example, 12.5 with coefficient 60 becomes 750 before
            // Convert2SFNString formats it.
            UnitInfo Units = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, (int)db_.flow_value_unit);

            double myDoubleValue = 1.0;
            if (Units != null)
            {
                myDoubleValue = Units.coefficient;
            }
            sc_.LabelList[8].Value = flp.Convert2SFNString(flow_peak_ * myDoubleValue);
            sc_.LabelList[15].Value = db_.getUnitName_FlowValue();
            // getInput receives 1 and the DP peak narrowed to float, and PP is converted with the
            // selected Unit_PP. beforeUnit_PP is then synced so selectChange compares against the
            // unit now shown.
            sc_.LabelList[9].Value = db_.getInput(1, (float)dp_peak_);
            sc_.LabelList[10].Value = db_.getInput_PP(db_.Unit_PP, pp_peak_);
            beforeUnit_PP = db_.Unit_PP;
        }

        /**
         * ログファイル出力を行う
         */
        private void writeLog()
        {
            string txt = "";
            // One line from the heading and the three rows. Values are trimmed, and the PP unit is
            // the text of the pull-down's selected item, e.g. "Head, Flow 750 U1, DP 1.2 U2, PP
            // 3.4 U3".
            txt = sc_.LabelList[0].Value;
            txt += ", " + sc_.LabelList[1].Value + " "
                    + sc_.LabelList[8].Value.Trim() + " " + sc_.LabelList[15].Value;
            txt += ", " + sc_.LabelList[2].Value + " " 
                    + sc_.LabelList[9].Value.Trim() + " " + sc_.LabelList[16].Value;
            txt += ", " + sc_.LabelList[3].Value + " "
                            + sc_.LabelList[10].Value.Trim() + " "
                            + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
            log_.write_log(base.Title, txt);
        }

        private void prevMenu()
        {
            // Calls to prevMenu inside this class reach this method, which only records
            // displayRange under SESSION_DISPLAYFORM in the session.
            session_.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
        }
    }
}
