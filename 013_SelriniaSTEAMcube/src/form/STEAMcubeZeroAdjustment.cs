/*
 * Runs the zero adjustment screen: it shows one measured flow value with its unit, lets the user
 * re-read it, and performs a zero adjustment of the input. designDisplay must run before any
 * reading, because it fetches db_ and com_ from comStack_ and fills the label slots that setData
 * and writeLog later use. collectdata and command button 1 both go through readCommand, which
 * reads the flow, shows it and logs it. Menu button 2 asks for two confirmations, and a third when
 * the measured input is not near zero. It then corrects the input and re-reads the flow to show
 * the new value. Most other overrides do nothing and return a fixed value.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using Selrinia.STEAMcube.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// STEAMcubeZeroAdjustmentクラスの概要です
    /// </summary>
    public class STEAMcubeZeroAdjustment : STEAMcubeThreeColumnsForm
    {
        private System.Resources.ResourceManager rm_;
        private Selrinia.Comm.SFCabst.LogOut log_;
        private Selrinia.STEAMcube.form.STEAMcubeForm.ScreenControl sc_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
        /// <summary>
        /// STEAMcubeZeroAdjustmentクラスの新しいインスタンスを初期化します
        /// </summary>
        public STEAMcubeZeroAdjustment()
        {
            // The resource manager is taken in the constructor so every later message and caption
            // lookup can use it.
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();
        }
        /// <summary>
        /// AppFormクラスのshowをオーバーライドします
        /// </summary>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// AppFormクラスのdesignDisplayをオーバーライドします
        /// </summary>
        /// <returns>画面表示の設定の成否</returns>
        public override bool designDisplay()
        {
            // com_ is comStack_ itself viewed as STEAMcubeCommunication, so progress calls on
            // comStack_ and device calls on com_ go to the same object.
            db_ = (STEAMcubeDatabase)comStack_.db;
            com_ = (STEAMcubeCommunication)comStack_;
            title_ = rm_.GetString("10399");//zeroAdjustment

            GetInstance();
            ArrayList alScreenObject = new ArrayList();
            //設定値描画
            sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10445"), 0, null, false, "0", "", "", "", "", 0);//flowMeasurementValue
            // Label slots 0, 7 and 14 form one row: caption, value and unit. setData fills slots 7
            // and 14, and writeLog joins all three.
            sc_.LabelList[7] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[14] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);
            // Button slot 2 is the execute button; btnMenu_Click acts only when index is 2.
            sc_.ButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10446"), 0, null, false, "0", "", "", "", "", 0);//execute
            // Command slots 0, 1 and 3 match the cases handled in btnCommand_Click.
            sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);//zeroAdjustment
            sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);//flowRateValue
            sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);//NON-VOL
            alScreenObject.Add(sc_);

            // The screen has a single page, so page 0 makes sc_ the active screenControl.
            this.alScreenObject = alScreenObject;
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];

            return false;
        }
        /// <summary>
        /// Reads and displays the current flow, and returns whether the read succeeded.
        /// </summary>
        public override bool collectdata()
        {
            return readCommand();
        }
        /// <summary>
        /// AppFormクラスのbtnMenu_Clickをオーバーライドします
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            // f_comm_result becomes true only when both the correction and the flow read that
            // follows it succeed; only then is the display refreshed.
            bool f_comm_result = false;
            float pc_data = 0.0f;
            float flow = 0.0f;
            ulong uVal = 0x00;
            if (index == 2)
            {
                //本当にゼロ点調整値を実行しますか？
                if (CommonCommand.QuestionMessage(rm_.GetString("10447"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Each confirmation is logged as its question text followed by resource 10079
                    // when answered Yes, or 10080 otherwise.
                    log_.write_log(title_, rm_.GetString("10447") + ", " + rm_.GetString("10079"));
                    //もう一度確認します。よろしいですか？
                    if (CommonCommand.QuestionMessage(rm_.GetString("10448"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log_.write_log(title_, rm_.GetString("10448") + ", " + rm_.GetString("10079"));
                        // No return happens between showing the progress and closeProgress below,
                        // so the progress is closed on every path through this block.
                        this.comStack_.showProgress(3);
                        // The float read into pc_data decides whether an extra warning is needed;
                        // if this read fails, no correction is attempted.
                        if (this.comStack_.readInput(1, out uVal, out pc_data))
                        {
                            bool f_continue = true;
                            // For example, a pc_data of -0.07 gives |-0.07| = 0.07, which is at
                            // least 0.05, so a third confirmation is asked; 0.03 skips it.
                            if (Math.Abs((double)pc_data) >= 0.05)
                            {
                                if (CommonCommand.QuestionMessage(rm_.GetString("10449"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    log_.write_log(title_, rm_.GetString("10449") + ", " + rm_.GetString("10079"));
                                }
                                else
                                {
                                    log_.write_log(title_, rm_.GetString("10449") + ", " + rm_.GetString("10080"));
                                    f_continue = false;
                                }
                            }
                            // The && short-circuits, so correct_input is not sent when the user
                            // declined the warning.
                            if (f_continue && com_.correct_input(1, out uVal))
                            {
                                log_.write_log(this.Title, rm_.GetString("10450"));
                                // The flow is re-read after the correction to show its effect; if
                                // this read fails, the display keeps the old value even though the
                                // correction was sent.
                                if (com_.read_flow_value_direct(true, 1, out uVal, out flow))
                                    f_comm_result = true;
                            }
                        }
                        this.comStack_.closeProgress();
                        if (f_comm_result)
                        {
                            setData(flow);
                            this.writeLog();
                        }
                    }
                    else
                    {
                        log_.write_log(title_, rm_.GetString("10448") + ", " + rm_.GetString("10080"));
                    }
                }
                else
                {
                    log_.write_log(title_, rm_.GetString("10447") + ", " + rm_.GetString("10080"));
                }
            }
            // The result is 0 whatever happened, so the caller cannot tell success from
            // cancellation.
            return 0;
        }
        /// <summary>
        /// AppFormクラスのbtnCommand_Clickをオーバーライドします
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            // Case 0 does no work here and only returns 2 to the caller; every other index returns
            // 0.
            int ret = 0;
            switch (index)
            {
                case 0://ゼロ点調整
                    ret = 2;
                    break;
                case 1://計測値の取得
                    readCommand();
                    break;
                case 3://不揮発メモリ
                    nonVol();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// AppFormスクラスのselectChange関数をオーバーライド
        /// </summary>
        /// <param name="index">変更された選択列のインデックス</param>
        /// <returns>ret : 値変更時の処理を行ったかを返す値</returns>
        public override int selectChange(int index)
        {
            return 0;
        }
        /// <summary>
        /// AppFormスクラスのdispManualをオーバーライド
        /// </summary>
        public override void dispManual()
        {
            // Opens the device manual at the zero adjustment section.
            string manualPath = getFilePath(Constant.DEVICE_STEAMcube);
            manualShow(manualPath, STEAMcubeConstant.MANUAL_ZERO_ADJUSTMENT);//ゼロ点調整
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }

        public override void setInputPadInfo(int index)
        {
        }
        #region program

        /// <summary>
        /// 制御コマンド実行
        /// </summary>
        /// <returns></returns>
        private bool readCommand()
        {
            // The initial true is always replaced by the result of the read.
            bool f_result = true;
            // The progress shown here is closed before the result is checked, so it closes whether
            // or not the read succeeds.
            this.comStack_.showProgress(1);
            ulong uVal = 0x00;
            float flow = 0.0f;
            f_result = com_.read_flow_value_direct(true, 1, out uVal, out flow);
            this.comStack_.closeProgress();
            if (f_result)
            {
                setData(flow);
                this.writeLog();
            }
            return f_result;
        }
        /// <summary>
        /// データ取得結果の設定
        /// </summary>
        /// <param name="flow_value"></param>
        private void setData(float flow_value)
        {
            // The flow is widened to double for formatting, and the unit name is fetched next to
            // it so value and unit are set together.
            sc_.LabelList[7].Value = db_.getFlowValueString(Convert.ToDouble(flow_value));
            sc_.LabelList[14].Value = db_.getUnitName_FlowValue();
        }
        /// <summary>
        /// Builds a line of caption, trimmed value and unit separated by spaces; for example, a
        /// value label holding "  1.25" is written as "1.25".
        /// </summary>
        private void writeLog()
        {
            //流量計測値取得
            string str = sc_.LabelList[0].Value + " " + sc_.LabelList[7].Value.Trim() + " "
                + sc_.LabelList[14].Value;
            log_.write_log(Title, str);
        }

        #endregion
        /// <summary>
        /// 戻り値チェック
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            // No back-navigation check is needed on this screen, so it always returns 0.
            return 0;
        }
        /// <summary>
        /// DP流量を入力する
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override bool setDPInputMode(double input)
        {
            // DP flow input is ignored here and reported as accepted.
            return true;
        }
        /// <summary>
        /// PP流量を入力する
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override bool setPPInputMode(double input)
        {
            // PP flow input is likewise ignored and reported as accepted.
            return true;
        }
        /// <summary>
        /// キャリブレーション画面終了時に呼ばれる
        /// </summary>
        /// <returns></returns>
        public override int clearCalibMode()
        {
            // There is no calibration state to clear on this screen.
            return 0;
        }
    }
}
