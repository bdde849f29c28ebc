/*
 * Sets the device to a fixed output at a percentage the user types, and clears that mode again.
 * designDisplay builds a numeric input row with a "%" label and a row of two buttons. Button 1 in
 * the middle column runs Set, which parses the text, divides it by 100 and sends set_output_mode.
 * Button 1 in the right column runs clear after confirmation. prev stores session keys that lead
 * back to the output mode screen. btnHome_Click(9) runs checkBack, which reads the status and
 * offers to leave output mode when its bit is set; show and collectdata make no device request.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// 任意出力値設定フォーム
    /// </summary>
    public class PTGSetAnyValue : SeparateSetting
    {
        /// <summary>
        /// Device resource manager for captions and messages; log_ is the shared log instance.
        /// </summary>
        ResourceManager rm_;            //リソース管理
        LogOut log_;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PTGSetAnyValue()
        {
            // Both are fetched once here and reused by every handler.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }

        /// <summary>
        /// 表示処理(表示前処理)
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        ///  Buttton クリックイベント。
        /// </summary>
        /// <param name="index">
        ///  クリックしたボタン
        /// </param>
        /// <returns>
        /// 表示画面番号
        /// </returns>
        public override int cmdButton_Click(int index)
        {
            // Index 0 sets up the return to the output mode screen and reports 1; every other
            // index stays on this screen and reports 0.
            switch (index)
            {
                // 戻る
                case 0:
                    prev();
                    return 1;

                // 設定
                default:
                    write_log();
                    break;
            }
            return 0;
        }

        public override int midButton_Click(int index)
        {
            // Only button 1 triggers an action; the return value of Set is not used, so the screen
            // stays the same whether or not the device accepted the value.
            switch (index)
            {
                // 設定
                case 1:
                    Set();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 選択変更時アクション(1行目)
        /// </summary>
        /// <param name="index">
        /// 押下したボタンの位置
        /// </param>
        /// <returns>遷移先ID(変更なし)</returns>
        public override int midCombobox_Change(int index)
        {
            //なし
            return 0;
        }

        /// <summary>
        ///  Buttton クリックイベント。
        /// </summary>
        /// <param name="index">
        ///  クリックしたボタン
        /// </param>
        /// <returns>
        /// 表示画面番号
        /// </returns>
        public override int rightButton_Click(int index)
        {
            switch (index)
            {
                // 消去
                case 1:
                    // Button 1 in the right column clears output mode; the log call below runs for
                    // every index.
                    clear();
                    break;
            }
            write_log();

            return 0;
        }
        /// <summary>
        /// 選択変更時アクション(3行目)
        /// </summary>
        /// <param name="index">
        /// 押下したボタンの位置
        /// </param>
        /// <returns>遷移先ID(変更なし)</returns>
        public override int rightCombobox_Change(int index)
        {
            //なし
            return 0;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <returns>true(何もしない)</returns>
        public override bool collectdata()
        {
            // Returns true without a device request, so opening this screen never fails.
            return true;
        }

        /// <summary>
        /// 表示切替え
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            title_ = rm_.GetString("10066");
            // Row 0 takes the percentage in a numeric text box, with "%" shown to its right.
            createRows(0, rm_.GetString("10234"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);
            // Row 1 holds the two action buttons that midButton_Click and rightButton_Click
            // handle.
            createRows(1, "", RowSetting.ColControl.DataType.button, RowSetting.ColControl.DataType.button);

            setRightLabelCaption(0, "%");
            setMidValue(1, rm_.GetString("10235"));
            setRightValue(1, rm_.GetString("10236"));

            // Buttton Label
            cmdButton_ = new string[] {rm_.GetString("10038"),  //子メニュー
                ""
                , ""
                , ""
            };
            
            return false;
        }

        /// <summary>
        /// ログを書く
        /// </summary>
        private void write_log()
        {
        }

        /// <summary>
        /// マニュアルを表示
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(path, Constant.MANUAL_OUTPUTMODE);
        }

        /// <summary>
        /// 周期的に呼ばれるロジック
        /// </summary>
        public override void timerRenew()
        {

        }

        /// <summary>
        /// 設定
        /// </summary>
        private bool Set()
        {
            bool ret = false;

            // An empty input or text that is not a number shows an error and sends nothing.
            if (getMidValue(0).Equals(""))
            {
                // 値を入力して下さい。
                CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
            }
            else
            {
                ulong code;
                double val;
                // TryParse rejects text that is not a number, for example "12a", with the same
                // message as an empty field.
                if (!double.TryParse(getMidValue(0), out val))
                {
                    // 値を入力して下さい。
                    CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
                    return ret;
                }
                // The typed value is a percentage; for example, "25" is sent to the device as
                // 0.25.
                val = val / 100;
                comStack_.showProgress(1);
                // ret becomes true only when the device accepts the command.
                if (comStack_.set_output_mode(1, val, out code))
                {
                    ret = true;
                }
                comStack_.closeProgress();
                if (ret == true)
                {
                    // The log records the text exactly as typed, not the parsed value.
                    log_.write_log(Title, rm_.GetString("10225") + " " + getMidValue(0) + " " + rm_.GetString("10201"));
                }
            }

            return ret;
        }

        /// <summary>
        /// 消去
        /// </summary>
        private bool clear()
        {
            bool res = false;
            ulong code;

            // The question joins two resource texts on separate lines and defaults to No.
            if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" +
                            rm_.GetString("10161"), "",
                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("10226") + ", " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(1);
                if (comStack_.clr_output_mode(1, out code))
                {
                    // The input field is emptied only after the device confirms the clear.
                    setMidValue(0, "");
                    res = true;
                }
                comStack_.closeProgress();
                if (res)
                {
                    log_.write_log(Title, rm_.GetString("10227"));
                }
            }
            else
            {
                log_.write_log(title_,
                          rm_.GetString("10226") + ", " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                // Declining counts as success, so res is false only when the clear command fails.
                res = true;
            }
            return res;
        }

        /// <summary>
        /// 前の画面に戻る
        /// </summary>
        private void prev()
        {
            SessionContext session = app_.getSession();
            // Both session keys are set so the next screen shown is the output mode screen this
            // setting screen is reached from.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);       //リレーアップ
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
        }

        /// <summary>
        /// 出力調整モードの場合、通常モードへ戻します
        /// </summary>
        /// <returns></returns>
        private bool checkBack()
        {
            PTGDatabase db = (PTGDatabase)comStack_.db;
            ulong code;
            bool retcode = false;
            bool setMod = false;

            // Two progress steps cover the status read and the optional clear.
            comStack_.showProgress(2);
            // Unlike the adjustment screen, this method reads a fresh status before testing it.
            if (comStack_.readStatus(true, 1, out code))
            {
                byte[] status = db.status;
                byte val1 = status[1];
                int eff_mask = 0x08;
                // Bit 0x08 of status byte 1 marks output mode; without it there is nothing to undo
                // and the method returns true.
                if ((val1 & eff_mask) == eff_mask)
                {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10315"), "", MessageBoxDefaultButton.Button2) ==
                       DialogResult.Yes)
                    {
                        log_.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10079"));
                        // retcode stays false if the clear fails, as it does when the status read
                        // fails.
                        if (comStack_.clr_output_mode(1, out code))
                        {
                            setMod = true;
                            retcode = true;
                        }
                    }
                    else
                    {
                        // Skipping the clear completes the progress bar before it is closed.
                        comStack_.setProgressValue();
                        log_.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10080"));
                        retcode = true;
                    }
                }
                else
                {
                    comStack_.setProgressValue();
                    retcode = true;
                }
            }
            comStack_.closeProgress();

            // Completion is logged after the progress display closes.
            if (setMod)
            {
                log_.write_log(Title, rm_.GetString("10227"));
            }

            return retcode;
        }

        public override int btnHome_Click(int index)
        {
            int ret = 0;
            switch (index)
            {
                //基本
                case 0:
                    ret = 0;
                    break;

                //戻る
                case 9:
                    // The result of checkBack is ignored, and index 9 always reports screen 0.
                    checkBack();
                    ret = 0;
                    break;
            }
            return ret;
        }
        public override int btnSetting_Click(int index)
        { return 0; }
        public override int btnSummary_Click(int index)
        { return 0; }
        public override int btnView_Click(int index)
        { return 0; }
    }
}
