/*
 * Shows the device's totalized value with its unit and lets the user reset it. designDisplay
 * places a value row, a reset button in button slot 2 and three command buttons on the shared
 * ScreenControl. collectdata and the re-read command both go through readCommand, which reads the
 * total directly and, on success, fills the labels with setData and logs them with writeLog. The
 * reset button, handled in btnMenu_Click, asks for confirmation, resets the total, reads it back
 * and refreshes the screen in the same way. Home, Summary, Setting and View return PROC_NONE
 * without asking for confirmation.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using STEAMcubeForm = Selrinia.STEAMcube.form.STEAMcubeForm;
using ColControl = Selrinia.STEAMcube.form.STEAMcubeForm.ColControl;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// 積算値リセット
    /// <para>Flow Setting - Totalized value reset </para>
    /// </summary>
    // [pm.totalflow_rst_stm/manualView.php] STEAMcube
    public class STEAMcubeTotalizedValueReset : STEAMcubeThreeColumnsForm
    {
        /// <summary>
        /// リソースファイルハンドル
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// ログハンドル
        /// </summary>
        private LogOut log_ = LogOut.GetInstance();
        /// <summary>
        /// 画面インスタンス
        /// </summary>
        private STEAMcubeForm.ScreenControl sc_;
        /// <summary>
        /// データベース
        /// </summary>
        private STEAMcubeDatabase db_;
        /// <summary>
        /// 通信クラス
        /// </summary>
        private STEAMcubeCommunication com_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeTotalizedValueReset()
        {
            // The database and communication objects are bound only in designDisplay, so that
            // method must run before any read or reset.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            sc_ = GetInstance();
        }

        /// <summary>
        /// シーケンスの切替を行う
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            db_ = (STEAMcubeDatabase)this.comStack_.db;
            com_ = (STEAMcubeCommunication)this.comStack_;
            title_ = rm_.GetString("10432");

            GetInstance();
            ArrayList list = new ArrayList();

            // 積算値
            sc_.LabelList[0] = new ColControl(true, true, 0,
                rm_.GetString("10451"), 0, null, false, "0", "", "", "", "", 0);

            // Label 7 (alignment 2) shows the total and label 14 its unit; setData fills both and
            // writeLog reads them.
            sc_.LabelList[7] = new ColControl(true, true, 2, "",
                0, null, false, "0", "", "", "", "", 0);
            sc_.LabelList[14] = new ColControl(true, true, 0, "",
                0, null, false, "0", "", "", "", "", 0);

            // STEAMcube+は積算値リセットボタンを表示する
            sc_.ButtonList[2] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10452"),
                0, null, false, "0", "", "", "", "", 0);

            // コマンドボタン
            sc_.CmdButtonList[0] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10038"),
                0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10039"),
                0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[3] = new ColControl(true, true, (int)STEAMcubeConstant.ALIGNMENT.CENTER, rm_.GetString("10041"),
                0, null, false, "0", "", "", "", "", 0);

            list.Add(sc_);
            alScreenObject = list;
            page = 0;
            screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[page];
            return false;
        }

        /// <summary>
        /// 取得処理の実施
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            return readCommand();
        }

        /// <summary>
        /// Acts only on index 2. After confirmation it shows progress 2, resets the total and reads
        /// it back only if the reset succeeded. The screen is refreshed only when both calls
        /// succeed; the progress indicator is closed either way. It always returns PROC_NONE,
        /// whatever the outcome.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            bool flg = false;
            int flow_total = 0;

            if (index == 2)
            {
                // 再確認
                if (CommonCommand.QuestionMessage(rm_.GetString("10453"), ""
                        , MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // ログ出力(再確認OK)
                    log_.write_log(title_, rm_.GetString("10453") + ", "
                            + rm_.GetString("10079"));

                    comStack_.showProgress(2);

                    // 積算値リセット
                    UInt64 status = 0;
                    if (com_.reset_flow_total(1, out status))
                    {
                        // The reset is logged as soon as it succeeds, even if the following
                        // read-back fails.
                        log_.write_log(base.Title, rm_.GetString("10454"));

                        // 積算値
                        if (com_.read_flow_total_direct(true, 1, out status, out flow_total))
                        {
                            flg = true;
                        }
                    }
                    comStack_.closeProgress();

                    if (flg)
                    {
                        this.setData(flow_total);

                        this.writeLog();
                    }
                }
                else
                {
                    // ログ出力(再確認Cancel)
                    log_.write_log(title_, rm_.GetString("10453") + ", "
                            + rm_.GetString("10080"));
                }
            }

            return Constant.PROC_NONE;
        }

        /// <summary>
        /// Index 0 returns 2 without any confirmation, index 1 re-reads the total and index 3 calls
        /// nonVol; every other index returns PROC_NONE.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int result = Constant.PROC_NONE;
            switch (index)
            {
                case 0:
                    result = 2;
                    break;

                case 1:
                    this.readCommand();
                    break;

                case 3:
                    nonVol();
                    break;
            }
            return result;
        }

        public override int selectChange(int index)
        {
            return Constant.PROC_NONE;
        }

        /// <summary>
        /// マニュアルページを表示する。
        /// </summary>
        public override void dispManual()
        {
            String path = this.getFilePath(Constant.DEVICE_STEAMcube);

            this.manualShow(path, STEAMcubeConstant.MANUAL_TOTAL_FLOW_AMT_RESET);
        }

        public override int btnHome_Click(int index)
        {
            return Constant.PROC_NONE;
        }

        public override int btnSummary_Click(int index)
        {
            return Constant.PROC_NONE;
        }

        public override int btnSetting_Click(int index)
        {
            return Constant.PROC_NONE;
        }

        public override int btnView_Click(int index)
        {
            return Constant.PROC_NONE;
        }

        /// <summary>
        /// 追加しない
        /// </summary>
        /// <param name="index"></param>
        public override void setInputPadInfo(int index)
        {

        }

        #region 動作メソッド

        /// <summary>
        /// 取得処理を実行する。
        /// </summary>
        /// <returns>実行結果、TRUEで成功、FALSEで失敗</returns>
        private bool readCommand()
        {
            // The status output is not checked; success is the boolean returned by the direct
            // read.
            bool retVal = true;

            int flow_total   = 0;   // 積算値

            // プログレス表示
            comStack_.showProgress(1);

            UInt64 status = 0;
            // 積算値
            retVal = com_.read_flow_total_direct(true, 1, out status, out flow_total);

            // プログレス非表示
            comStack_.closeProgress();

            // 取得出来た場合
            if (retVal)
            {
                // writeLog reads the labels that setData has just filled, so the order matters.
                this.setData(flow_total);      // 値を設定

                this.writeLog();               // ログ出力
            }

            return retVal;
        }

        /// <summary>
        /// 画面にデータを設定する。
        /// </summary>
        /// <param name="flow_total">積算値</param>
        private void setData(int flow_total)
        {
            // The integer total is shown with a plain ToString, and the unit name comes from the
            // database.
            sc_.LabelList[7].Value = flow_total.ToString();
            sc_.LabelList[14].Value = db_.getUnitName_FlowTotal();
        }

        /// <summary>
        /// ログ出力を行う
        /// </summary>
        private void writeLog()
        {
            String data = "";

            // Logs a single line "caption total unit"; for a total of 1234, the middle part is
            // "1234".
            data = sc_.LabelList[0].Value + " " + sc_.LabelList[7].Value.Trim() + " " + sc_.LabelList[14].Value;

            // ログ出力
            log_.write_log(base.Title, data);
        }

        /// <summary>
        /// 戻る時にチェック
        /// <para>入力をボタンで戻ると初期化されるため</para>
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            /* なし */
            return Constant.PROC_NONE;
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
            return Constant.PROC_NONE;
        }
        #endregion
    }
}
