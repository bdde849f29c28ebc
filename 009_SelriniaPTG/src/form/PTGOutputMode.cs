/*
 * Drives the device's output to a fixed fraction (0, 0.25, 0.5, 0.75 or 1.0), to a percentage
 * taken from a label, or clears the output mode, then reads the output back and shows it. Each
 * fixed-mode and clear action asks for confirmation and logs the question with the answer. It then
 * sends the command, reads the output into ot_ and redraws through DataSet before logging the
 * result. Back and the end view run checkBack, which reads the device status and offers to clear
 * the output mode when one status bit is set. The resource manager comes from the application
 * attribute stored by PTGMonitor.designDisplay.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// 出力モード変更
    /// </summary>
    public class PTGOutputMode : TwoColumnsForm
    {
        /// <summary>
        /// Read from the application attribute in the constructor, so that attribute must be set
        /// before this form is created; every caption and log text here comes from it.
        /// </summary>
        private ResourceManager rm_;
        private LogOut log;
        /// <summary>
        /// Last output read back from the device, replaced only by a read that succeeds; DataSet
        /// formats it.
        /// </summary>
        protected float ot_ = 0.0f;                    //出力値

        public PTGOutputMode()
            : base()
        {
            SessionContext ssctx = app_.getSession();

            // The log object is the shared instance from LogOut.GetInstance, not the session's log
            // attribute used by the monitor form.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();

        }

        public override bool show()
        {
            return false;
        }

        //=================================================================================
        // 関数名  ：btnMenu_Click
        // 機能概要：メニューボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnMenu_Click(int index)
        {
            // Buttons 0 to 4 pass a fixed fraction and the resource text naming that choice, which
            // goes into the confirmation message. Only button 5 can move to the next form, and
            // only when setAnyValue succeeds. The results of setOutput and clearOutput are not
            // used.
            switch (index)
            {
                case (int)TopButton.TOP_BTN_0:
                    // モードを0モードにする
                    setOutput(0.0, rm_.GetString("10328"));
                    break;
                case (int)TopButton.TOP_BTN_1:
                    // モードを0.25モードにする
                    setOutput(0.25, rm_.GetString("10329"));
                    break;
                case (int)TopButton.TOP_BTN_2:
                    // モードを0.5モードにする
                    setOutput(0.5, rm_.GetString("10330"));
                    break;
                case (int)TopButton.TOP_BTN_3:
                    // モードを0.75モードにする
                    setOutput(0.75, rm_.GetString("10331"));
                    break;
                case (int)TopButton.TOP_BTN_4:
                    // モードを1.0モードにする
                    setOutput(1.0, rm_.GetString("10332"));
                    break;
                case (int)TopButton.TOP_BTN_5:
                    if (setAnyValue() == true)
                    {
                        return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_NEXTFORM;
                    }
                    break;
                case (int)TopButton.TOP_BTN_9:
                    // オフ
                    clearOutput();
                    break;
                default:
                    break;
            }
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnCommand_Click
        // 機能概要：サブメニュー押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnCommand_Click(int index)
        {
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            // Back runs checkBack and then leaves whatever checkBack returns; renew rereads the
            // output and stays on the form even if the read fails.
            switch (index)
            {
                // 戻る
                case (int)CommandButton.COMMAND_BTN_0:
                    checkBack();
                    prevMenu();
                    dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_PREVIOUSFORM;
                    break;
                // 再
                case (int)CommandButton.COMMAND_BTN_1:
                    collectdata1();
                    break;
                default:
                    break;
            }
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：btnHome_Click
        // 機能概要：ホームボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnHome_Click(int index)
        {
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            // The end view runs the same exit check as back but keeps this form shown; the home
            // view does nothing.
            switch (index)
            {
                // ビュー
                case (int)HomeView.VIEW_ETC_HOME:
                    break;
                // 終了
                case (int)HomeView.VIEW_ETC_END:
                    checkBack();
                    break;
                default:
                    break;
            }
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：btnSetting_Click
        // 機能概要：設定ボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnSetting_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnSummary_Click
        // 機能概要：サマリボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnSummary_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnView_Click
        // 機能概要：ビューボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        public override int btnView_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：setOutput
        // 機能概要：出力モード設定
        // 引数　　：mode：モード値
        // 　　　　：msg ：メッセージ
        // 戻り値　：設定結果(true:設定成功、false:設定失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        private bool setOutput(double mode, String msg)
        {
            // 出力
            bool setResult = false;
            // Declining is logged with answer 10080 and still returns true, so false means only
            // that the send or the readback failed. The second button is made the default of the
            // question.
            ulong data;
            float ot;
            if (CommonCommand.QuestionMessage(string.Format(rm_.GetString("10224"), msg).ToString() + "\n" +
                                        rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // YesButtonが押された
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() +
                        " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

                comStack_.showProgress(2);
                // The output is read back only if the mode command succeeded, and data from both
                // calls is discarded.
                if (comStack_.set_output_mode(1, mode, out data) == true
                    && comStack_.readOutput(1, out data, out ot) == true)
                {
                    ot_ = ot;
                    DataSet();
                    setResult = true;
                }
                comStack_.closeProgress();

                if (setResult == true)
                {
                    // The success entry gives the mode as a percentage between resources 10225 and
                    // 10393, for example 0.25 becomes "25" and 1.0 becomes "100". writeLog then
                    // adds the displayed output.
                    log.write_log(Title, rm_.GetString("10225") + " " + (mode * 100).ToString() + rm_.GetString("10393"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, string.Format(rm_.GetString("10224"), msg).ToString() +
                        " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                setResult = true;
            }
            return setResult;
        }

        //=================================================================================
        // 関数名  ：clearOutput
        // 機能概要：出力モードクリア
        // 引数　　：なし
        // 戻り値　：設定結果(true:設定成功、false:設定失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        private bool clearOutput()
        {
            // Same confirm, log, send and readback sequence as setOutput, using clr_output_mode
            // and resources 10226 and 10227; declining also returns true.
            bool clearResult = false;
            ulong data;
            float ot;
            if (CommonCommand.QuestionMessage(rm_.GetString("10226")
                           + "\n" + rm_.GetString("10161"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // YesButtonが押された
                log.write_log(title_, rm_.GetString("10226")
                        + " " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));
                comStack_.showProgress(2);
                if (comStack_.clr_output_mode(1, out data) == true
                    && comStack_.readOutput(1, out data, out ot) == true)
                {
                    ot_ = ot;
                    DataSet();
                    clearResult = true;
                }
                comStack_.closeProgress();

                if (clearResult == true)
                {
                    log.write_log(Title, rm_.GetString("10227"));
                    writeLog();
                }
            }
            else
            {
                log.write_log(title_, rm_.GetString("10226")
                        + " " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                clearResult = true;
            }

            return clearResult;
        }

        //=================================================================================
        // 関数名  ：collectdata
        // 機能概要：画面データを読み込む
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        public override bool collectdata()
        {
            // Entry read of the output only. A failed read leaves the form through prevMenu and
            // returns false; a good one logs the displayed value.
            bool readResult = false;
            ulong data;
            float ot;

            comStack_.showProgress(1);
            if (comStack_.readOutput(1, out data, out ot) == true)
            {
                ot_ = ot;
                DataSet();
                readResult = true;
            }
            comStack_.closeProgress();

            if (readResult == false)
            {
                prevMenu();
            }
            else
            {
                writeLog();
            }
            return readResult;
        }

        //=================================================================================
        // 関数名  ：collectdata1
        // 機能概要：画面データを読み込む
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        protected bool collectdata1()
        {
            // Same read as collectdata, used by the renew button, but a failure leaves the form
            // open and writes no log.
            bool readResult = false;
            ulong data;
            float ot;

            comStack_.showProgress(1);
            if (comStack_.readOutput(1, out data, out ot) == true)
            {
                ot_ = ot;
                DataSet();
                readResult = true;
            }
            comStack_.closeProgress();

            if (readResult == true)
            {
                writeLog();
            }
            return readResult;
        }

        //=================================================================================
        // 関数名  ：DataSet
        // 機能概要：読み込んだデータを画面データに変換する
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        private void DataSet()
        {
            // Same range test as the monitor form. The text from db.getOutput must parse as a
            // number. Values from -199.97 to 199.97 inclusive show as that text, while for example
            // 250 shows OVER_FLOW. Only the LS_OUTPUT_MODE_2 label changes.
            PTGDatabase db = (PTGDatabase)comStack_.db;
            string str = db.getOutput(ot_);
            double str_db = Convert.ToDouble(str);

            if (-199.97 <= str_db && 199.97 >= str_db)
            {
                label[(int)CorrectLabel.LS_OUTPUT_MODE_2].Caption = db.getOutput(ot_);
            }
            else
            {
                label[(int)CorrectLabel.LS_OUTPUT_MODE_2].Caption = PTGConstant.OVER_FLOW;
            }
        }

        //=================================================================================
        // 関数名  ：designDisplay
        // 機能概要：画面の初期設定を行う
        // 引数　　：なし
        // 戻り値　：false
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        public override bool designDisplay()
        {
            //タイトル文字列
            title_ = rm_.GetString("10066");

            // Three command-bar captions are set but only the first has text, while commandButton
            // gets slots 0 and 1 below.
            txtCommandButton = new String[] {
                rm_.GetString("10038"),            // 戻る
                "",
                ""
            };

            // Top buttons are filled at slots 0 to 5 and 9; btnMenu_Click has cases TOP_BTN_0 to
            // TOP_BTN_5 and TOP_BTN_9.
            topButton[0] = new ColControl(rm_.GetString("10217"), "", 1, true);
            topButton[1] = new ColControl(rm_.GetString("10218"), "", 1, true);
            topButton[2] = new ColControl(rm_.GetString("10219"), "", 1, true);
            topButton[3] = new ColControl(rm_.GetString("10220"), "", 1, true);
            topButton[4] = new ColControl(rm_.GetString("10221"), "", 1, true);
            topButton[5] = new ColControl(rm_.GetString("10222"), "", 1, true);
            topButton[9] = new ColControl(rm_.GetString("10223"), "", 1, true);
            // The output shows as three labels: caption 10008, the value label filled by DataSet,
            // then caption 10201.
            label[(int)CorrectLabel.LABEL_STAR] = new ColControl(rm_.GetString("10008"), "", 0, true);
            label[(int)CorrectLabel.LS_OUTPUT_MODE_2] = new ColControl("", "", 2, true);
            label[(int)CorrectLabel.LABEL_PERCENT] = new ColControl(rm_.GetString("10201"), "", 0, true);
            commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true);
            commandButton[1] = new ColControl(
                rm_.GetString("10039")
                , ""
                , 1
                , true
            );
            return false;
        }

        //=================================================================================
        // 関数名  ：dispManual
        // 機能概要：取扱説明書を表示する
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/26
        //=================================================================================
        public override void dispManual()
        {
            string filepath = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(filepath, Constant.MANUAL_OUTPUTMODE);
        }

        //=================================================================================
        // 関数名  ：checkBack
        // 機能概要：終了時のチェック処理
        // 引数　　：なし
        // 戻り値　：true:成功、false:失敗
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        private bool checkBack()
        {
            // Exit check used by back and the end view; both callers ignore its result. A failed
            // status read returns false with no prompt. Otherwise byte 1 of db.status is masked
            // with 8. For example, a byte of 0x0C gives 8 and brings up the clear prompt, while
            // 0x04 gives 0 and returns true at once. db.status must hold at least two bytes after
            // readStatus.
            PTGDatabase db = (PTGDatabase)this.comStack_.db;
            ulong data;
            bool traFg = false;
            bool comFg = true;
            byte val;
            int res;

            //通信
            comStack_.showProgress(1);
            if (comStack_.readStatus(true, 1, out data) == false)
            {
                comFg = false;
            }
            comStack_.closeProgress();

            //ステータス取得
            if (comFg == true)
            {

                byte[] compId = db.status;
                val = compId[1];
                res = val & 8;

                //判定
                if (res == 8)
                {
                    // Declining is logged and still returns true; only a failed clear command
                    // turns the result false.
                    if (CommonCommand.QuestionMessage(rm_.GetString("10315"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        log.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10079"));
                        //通信
                        comStack_.showProgress(1);
                        // No readback follows this clear, so ot_ and the displayed output keep
                        // their previous value.
                        if (comStack_.clr_output_mode(1, out data) == false)
                        {
                            comFg = false;
                        }
                        comStack_.closeProgress();
                        if (comFg == true)
                        {
                            log.write_log(Title, rm_.GetString("10227"));
                        }
                    }
                    else
                    {
                        log.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10080"));
                    }
                }
                traFg = comFg;
            }

            return traFg;
        }

        //=================================================================================
        // 関数名  ：setAnyValue
        // 機能概要：任意出力モード設定
        // 引数　　：なし
        // 戻り値　：設定結果(true:設定成功、false:設定失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/08/20
        //=================================================================================
        private bool setAnyValue()
        {
            // There is no confirmation here. The caption of TOP_LABEL_7 is taken as a percentage
            // and divided by 100, so "40" sends 0.4. That caption must parse with double.Parse,
            // which throws on text that is not a number.
            bool setResult = false;
            ulong data;
            float ot;
            double val = double.Parse(label[(int)TopLabel.TOP_LABEL_7].Caption) / 100;
            comStack_.showProgress(2);
            if (comStack_.set_output_mode(1, val, out data) == true
                && comStack_.readOutput(1, out data, out ot) == true)
            {
                ot_ = ot;
                DataSet();
                setResult = true;
            }
            comStack_.closeProgress();

            // A failed send or readback calls prevMenu and returns false. Success logs the
            // displayed value and returns true, which btnMenu_Click turns into NEXTFORM.
            if (setResult == false)
            {
                prevMenu();
            }
            else
            {
                writeLog();
            }

            return setResult;
        }

        //=================================================================================
        // 関数名  ：writeLog
        // 機能概要：ログ書き出し
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        private void writeLog()
        {
            // Logs label[1]'s caption, framed by the same two resource strings designDisplay puts
            // on LABEL_STAR and LABEL_PERCENT.
            log.write_log(Title, rm_.GetString("10008") + " " + label[1].Caption + " " + rm_.GetString("10201"));
        }
    }
}
