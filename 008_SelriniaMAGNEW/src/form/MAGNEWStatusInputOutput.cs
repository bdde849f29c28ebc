/*
 * Shows the digital input (DI) and digital output (DO) state of a MAGNEW device on a single-page
 * panel, and lets the user force DO1 or DO2 open or closed or clear output mode. designDisplay
 * builds the labels and buttons into sc_. collectdata reads status through readCommand, which
 * fills the screen with setData and logs it with writeLog. setData stores the hardware layout
 * value in code_, which getStatusCode needs, so a successful read must come before any output
 * command. The bold flags that setData puts on the OPEN and CLOSE buttons also serve as the DO
 * state that writeLog reads back. Navigation handlers go through checkBack, which offers to clear
 * output mode before leaving.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form
{
    public class MAGNEWStatusInputOutput : MAGNEWPnlThreeColsForm
    {
        /// <summary>
        /// Input status byte values. getStInput tests only for STATUS_DI_OPEN, so any other byte,
        /// STATUS_DI_CLOSE included, is shown as closed.
        /// </summary>
        private static readonly byte STATUS_DI_CLOSE = 0x00;
        private static readonly byte STATUS_DI_OPEN = 0x01;
        /// <summary>
        /// Output status nibble values. setBtnBold compares a status byte against them, and
        /// getStatusCode packs them into the high or low half of the command byte. A byte equal to
        /// neither leaves both the OPEN and CLOSE buttons unbold.
        /// </summary>
        private static readonly byte STATUS_DO_CLOSE = 0x04;
        private static readonly byte STATUS_DO_OPEN  = 0x05;

        private static readonly float FONTSIZE = 9.75f;

        /// <summary>
        /// Positions in sc_.ButtonList of the DO1 and DO2 OPEN buttons. Adding BUTTON_OUTPUT_CLOSE
        /// gives the matching CLOSE button: 2+7=9 and 3+7=10, the CLOSE buttons built in
        /// designDisplay.
        /// </summary>
        private static readonly int BUTTON_OUTPUT_OPEN1 = 2;
        private static readonly int BUTTON_OUTPUT_OPEN2 = 3;
        private static readonly int BUTTON_OUTPUT_CLOSE = 7;

        private System.Resources.ResourceManager rm_;
        private ScreenControl sc_;
        
        /// <summary>
        /// Set in collectdata by casting comStack_. readCommand, setStatusOutput, clearStatusOutput
        /// and checkBack all call through it.
        /// </summary>
        private MAGNEWCommunication com_;
        private LogOut log_;
        /// <summary>
        /// Layout selector taken from db_.getHwDido() in setData; 0, 1 and 2 choose which rows are
        /// shown and how getStatusCode packs its byte. It stays 0 until the first successful read.
        /// </summary>
        private int code_ = 0;
        private MAGNEWDatabase db_;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public MAGNEWStatusInputOutput()
        {
            // Resource manager from the application attribute supplies every caption and message;
            // sc_ is the screen description that designDisplay fills.
            rm_ = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();
        }

        /// <summary>
        /// 画面の生成
        /// </summary>
        /// <returns>処理結果（画面の生成）</returns>
        public override bool designDisplay()
        {
            // db_ is set here and then read by setData, getStatusCode and checkBack, so
            // designDisplay must run before data is collected.
            db_ = (MAGNEWDatabase)comStack_.db;

            float size = FONTSIZE;

            title_ = rm_.GetString("30011");

            ArrayList asc = new ArrayList();
            // OPEN buttons for DO1 and DO2 sit at positions 2 and 3, CLOSE buttons at 9 and 10,
            // and the output-mode release button at 12. btnMenu_Click's cases 3, 4, 10, 11 and 13
            // are each one above these list positions.
            sc_.ButtonList[2] = new ColControl(true, true, 1, rm_.GetString("30187"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[3] = new ColControl(true, true, 1, rm_.GetString("30187"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[9]  = new ColControl(true, true, 1, rm_.GetString("30188"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[10] = new ColControl(true, true, 1, rm_.GetString("30188"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[12] = new ColControl(true, true, 1, rm_.GetString("30273"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[12].Type = ColControl.DataType.longButton;

            // For the US OS language the four row captions shrink from 9.75 to 7.75 points. The
            // value labels below keep the full size.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                size = (FONTSIZE - 2F);
            }

            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("30182"), 0,    null, false, "0", "", "", "", "", size);
            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("30183"), 0,    null, false, "0", "", "", "", "", size);
            sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("30184"), 0,    null, false, "0", "", "", "", "", size);
            sc_.LabelList[3] = new ColControl(true, true, 0, rm_.GetString("30185"), 0,    null, false, "0", "", "", "", "", size);
            // Value labels 7 and 8 start empty; setData writes the DI1 and DI2 text into them
            // after each read.
            sc_.LabelList[7] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", FONTSIZE);
            sc_.LabelList[8] = new ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", FONTSIZE);

            // Command button 0 is handled as back and button 1 as re-read in btnCommand_Click.
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);

            // The screen has one page, so page 0 is the only entry and becomes screenControl.
            asc.Add(sc_);
            alScreenObject = asc;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[this.page];
            return false;
        }

        /// <summary>
        /// [取説]ボタン押下時の処理
        /// </summary>
        public override void dispManual()
        {
            // Looks up the device file path, then opens the manual section for this screen.
            String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

            base.manualShow(filePath, MAGNEWConstant.MANUAL_STATUS_INPUT_OUTPUT);
            return;
        }

        /// <summary>
        /// データ取得処理
        /// </summary>
        /// <returns>処理結果（処理結果（データ取得））</returns>
        public override bool collectdata()
        {
            // On a failed read the session is pointed back at the output check screen, and false
            // is returned to the caller.
            com_ = (MAGNEWCommunication)comStack_;
            bool ret = false;

            ret = readCommand();

            if (!ret)
            {
                // 戻るボタン押下時の処理
                prevMenu();
            }

            return ret;
        }

        /// <summary>
        /// 画面の表示
        /// </summary>
        /// <returns>処理結果（画面の表示）</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// コマンドボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタンのインデックス</param>
        /// <returns>結果（コマンドボタン押下時の処理）</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            // Back reports 1 only when checkBack lets the user leave. Read ignores the result,
            // because readCommand already skips the refresh on failure.
            switch (index)
            {
                // 戻る
                case 0:
                    if (checkBack())
                    {
                        prevMenu();
                        ret = 1;
                    }
                    break;
                // 読込み
                case 1:
                    readCommand();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// メニューボタン押下時の処理
        /// </summary>
        /// <param name="index">押下したボタンのインデックス</param>
        /// <returns>結果（メニューボタン押下時の処理）</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;

            // Each DO case passes its ST_OUT kind to setStatusOutput, which asks for confirmation
            // itself. Case 12 and any other index do nothing, and every path returns 0.
            switch (index)
            {
                case 3:
                    // DO1 open
                    setStatusOutput((int)ST_OUT.ONE_OPEN);
                    break;
                case 4:
                    // DO2 open
                    setStatusOutput((int)ST_OUT.TWO_OPEN);
                    break;
                case 10:
                    // DO1 close
                    setStatusOutput((int)ST_OUT.ONE_CLOSE);
                    break;
                case 11:
                    // DO2 close
                    setStatusOutput((int)ST_OUT.TWO_CLOSE);
                    break;
                case 13:
                    // DO解除
                    clearStatusOutput();
                    break;
                case 12:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// セレクトチェンジ
        /// </summary>
        /// <param name="index">コントロールのインデックス</param>
        /// <returns>処理結果（セレクトチェンジ）</returns>
        public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// 画面共通メニューボタン押下時の処理"その他"
        /// </summary>
        /// <param name="index">押下したボタンのインデックス</param>
        /// <returns>結果（画面共通メニューボタン押下時の処理がSessionFormPanelでの処理対象か）</returns>
        public override int btnHome_Click(int index)
        {
            int ret = 0;

            // Only index 1 is guarded. It returns 1 when checkBack refuses, meaning the user
            // cancelled clearing output mode; every other index returns 0.
            if (index == 1)
            {
                if (!checkBack())
                {
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// 画面共通メニューボタン押下時の処理"モデルSTD変更"
        /// </summary>
        /// <param name="index">押下したボタンのインデックス</param>
        /// <returns>結果</returns>
        public override int btnSummary_Click(int index)
        {
            int ret = 0;

            // Unlike the home and view handlers, every index is guarded by checkBack here.
            if (!checkBack())
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 画面基底処理"設定"
        /// </summary>
        /// <param name="index">押下したボタンのインデックス</param>
        /// <returns>結果</returns>
        public override int btnSetting_Click(int index)
        {
            int ret = 0;

            if (!checkBack())
            {
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// 画面共通メニューボタン押下時の処理"表示"
        /// </summary>
        /// <param name="index">押下したボタンのインデックス</param>
        /// <returns>結果</returns>
        public override int btnView_Click(int index)
        {
            int ret = 0;

            // Same rule as btnHome_Click: only index 1 runs checkBack.
            if ( index == 1)
            {
                if (!checkBack())
                {
                    ret = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// 入力画面表示時に各コントロールにデフォルトデータを設定
        /// </summary>
        /// <param name="index">設定先のコントロールのインデックス</param>
        public override void setInputPadInfo(int index)
        {
        }

        /// <summary>
        /// 通信
        /// </summary>
        private bool readCommand()
        {
            bool ret = true;
            ulong errCode = 0;

            // 表示切替し、プログレスバー表示
            comStack_.showProgress((int)Commands.READ_DIO_STATUS);

            // The progress bar is closed whether or not the read succeeds. The screen and log are
            // refreshed only on success, and errCode is not inspected.
            if (!com_.read_dio_status(true, 1, out errCode))
            {
                ret = false;
            }

            // プログレスバー非表示
            comStack_.closeProgress();

            if (ret) {
                setData();
                writeLog();
            }

            return ret;
        }

        /// <summary>
        /// データ表示
        /// </summary>
        private void setData() {

            // How the two status bytes are read depends on code_. With 0, the high byte is DI1 and
            // the low byte is DO1. With 1, they are DO1 and DO2. With 2, both are inputs. Example
            // for code_ 0: high 0x01 shows DI1 open, and low 0x05 bolds ButtonList[2]. Controls
            // are only disabled here, never re-enabled. A code_ outside 0 to 2 leaves both value
            // strings empty.
            byte statusHighBit = db_.getStatusHighBit();
            byte statusLowBit = db_.getStatusLowBit();
            code_ = db_.getHwDido();
            string  dio1 = "";
            string  dio2 = "";

            // Layout with one input and one output: the DI2 row and every DO2 control are turned
            // off.
            if (code_ == 0) {
                //DO=0
                dio1 = getStInput(statusHighBit);
                dio2 = rm_.GetString("10212");
                // 出力ボタンの強調表示
                setBtnBold(statusLowBit, BUTTON_OUTPUT_OPEN1);

                // DI2ラベルを非表示
                sc_.LabelList[1].Enabled = false;
                // -を表示
                sc_.LabelList[8].Align = 1;
                sc_.LabelList[8].Enabled = false;
                // DO2OPENボタン
                sc_.LabelList[3].Enabled = false;
                sc_.ButtonList[3].Enabled = false;
                // CLOSEボタン
                sc_.ButtonList[10].Enabled = false;

            } else if (code_ == 1) {
                //DO=1
                dio1 = rm_.GetString("10212");
                dio2 = rm_.GetString("10212");
                // 出力ボタンの強調表示
                if ( db_.DeviceType == 1 )  // Fn001のみ
                {
                    setBtnBold(statusHighBit, BUTTON_OUTPUT_OPEN1);
                    setBtnBold(statusLowBit, BUTTON_OUTPUT_OPEN2);
                } else {
                    setBtnBold(statusHighBit, BUTTON_OUTPUT_OPEN1);
                    // DO2OPENボタン
                    sc_.LabelList[3].Enabled = false;
                    sc_.ButtonList[3].Enabled = false;
                    // CLOSEボタン
                    sc_.ButtonList[10].Enabled = false;
                }

                // DI1ラベルを非表示
                sc_.LabelList[0].Enabled = false;
                // -を表示
                sc_.LabelList[7].Enabled = false;
                sc_.LabelList[7].Align = 1;
                // DI2ラベルを非表示
                sc_.LabelList[1].Enabled = false;
                // -を表示
                sc_.LabelList[8].Enabled = false;
                sc_.LabelList[8].Align = 1;

            } else if (code_ == 2) {
                //DO=2
                dio1 = getStInput(statusHighBit);
                dio2 = getStInput(statusLowBit);

                // DO1ラベルを非表示
                sc_.LabelList[2].Enabled = false;
                // DO1ボタンを非表示
                sc_.ButtonList[2].Enabled = false;
                sc_.ButtonList[9].Enabled = false;
                // DO2
                sc_.LabelList[3].Enabled = false;
                sc_.ButtonList[3].Enabled = false;
                sc_.ButtonList[10].Enabled = false;
                // 出力モード解除ボタンを非表示
                sc_.ButtonList[12].Enabled = false;

            }

            // DIの状態を表示
            sc_.LabelList[7].Value = dio1;
            sc_.LabelList[8].Value = dio2;
        }

        /// <summary>
        /// DI状態の文字列
        /// </summary>
        /// <param name="bit">DIの状態</param>
        /// <returns>状態の文字列</returns>
        private string getStInput(byte bit) {

            string ret = "";

            // Only an exact match with STATUS_DI_OPEN counts as open.
            if (bit == STATUS_DI_OPEN)
            {
                ret = rm_.GetString("30187");  // オープン
            }
            else
            {
                ret = rm_.GetString("30271");  // クローズ
            }

            return ret;
        }

        /// <summary>
        /// ボタン色
        /// </summary>
        /// <param name="bit">DOの状態</param>
        /// <param name="num">OPENボタンのインデックス</param>
        private void setBtnBold(byte bit, int num) {
            bool bold_open = false;
            bool bold_close = false;

            // Example: bit 0x05 with num 2 bolds ButtonList[2] and unbolds ButtonList[9]. Bit 0x04
            // does the reverse. Any other value clears both. getStOutLog later reads these flags
            // back.
            if (bit == STATUS_DO_OPEN)
            {
                //オープン
                bold_open = true;
                bold_close = false;
            }
            if (bit == STATUS_DO_CLOSE)
            {
                // クローズ
                bold_open = false;
                bold_close = true;
            }

            sc_.ButtonList[num].Bold = bold_open;
            sc_.ButtonList[num + BUTTON_OUTPUT_CLOSE].Bold = bold_close;
        }

        /// <summary>
        /// DO設定時の値
        /// </summary>
        /// <param name="kind">ステータス出力の種類</param>
        /// <returns>DOの設定値</returns>
        private byte getStatusCode(int kind) {
            // Builds one byte with the DO1 or high state in the upper nibble and the DO2 or low
            // state in the lower nibble. Example, code_ 0 and ONE_OPEN with high byte 0x01:
            // (0x01<<4)+0x05 = 0x15. Example, code_ 1 and ONE_OPEN with low byte 0x04:
            // (0x05<<4)+0x04 = 0x54. The byte cast keeps only the low 8 bits, so a status byte
            // above 0x0F loses its upper nibble. A ONE_* kind with code_ 2, or an unknown kind,
            // returns 0.
            byte ret = 0;
            byte statusHighBit = db_.getStatusHighBit();
            byte statusLowBit = db_.getStatusLowBit();

            if (kind == (int)ST_OUT.ONE_OPEN)
            {
                if (code_ == 0)
                {
                    //DO1オープン
                    ret = (byte)((statusHighBit << 4) + STATUS_DO_OPEN);
                }
                else if (code_ == 1)
                {
                    //DO1オープン
                    ret = (byte)((STATUS_DO_OPEN << 4) + statusLowBit);
                }
            }
            else if (kind == (int)ST_OUT.ONE_CLOSE)
            {
                if (code_ == 0)
                {

                    //DO1クローズ
                    ret = (byte)((statusHighBit << 4) + STATUS_DO_CLOSE);
                }
                else if (code_ == 1)
                {
                    //DO1クローズ
                    ret = (byte)((STATUS_DO_CLOSE << 4) + statusLowBit);
                }
            }
            else if (kind == (int)ST_OUT.TWO_OPEN)
            {
                //DO2オープン
                ret = (byte)((statusHighBit << 4) + STATUS_DO_OPEN);
            }
            else if (kind == (int)ST_OUT.TWO_CLOSE)
            {
                //DO2クローズ
                ret = (byte)((statusHighBit << 4) + STATUS_DO_CLOSE);
            }

            return ret;
        }

        /// <summary>
        /// 通信（ステータス出力設定処理）
        /// </summary>
        /// <param name="kind">ステータス出力</param>
        private void setStatusOutput(int kind)
        {
            // 出力メッセージを取得
            string message = getMsg(kind);
            // DOの設定値
            byte code = getStatusCode(kind);
            ulong errCode = 0;

            DialogResult ret;

            // The message and command byte are computed before the dialog, from the status of the
            // last read. The second button is the default, and the chosen answer is logged either
            // way.
            ret = CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2);

            if (DialogResult.Yes == ret)
            {

                log_.write_log(title_, message + ", " + rm_.GetString("10079"));

                // 表示切替し、プログレスバー表示
                comStack_.showProgress((int)Commands.SET_DIO_OUTPUT);

                // After a successful set, the status is re-read so setData rebolds the buttons.
                // Then the action and the new state are logged. If either call fails, the screen
                // is left as it was and only the progress bar is closed.
                if (com_.set_dio_output_mode(1, code, out errCode))
                {

                    if (com_.read_dio_status(true, 1, out errCode))
                    {
                        setData();
                        log_.write_log(base.Title, getStatusLog(kind));
                        writeLog();
                    }
                }

                // プログレスバー非表示
                comStack_.closeProgress();

            } else {
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));
            }
        }

        /// <summary>
        /// 通信（DO解除処理）
        /// </summary>
        private void clearStatusOutput()
        {
            DialogResult ret;
            ulong errCode = 0;

            // Same confirm, log and progress pattern as setStatusOutput. Here the screen is
            // refreshed only if the clear and both following reads succeed.
            ret = CommonCommand.QuestionMessage(rm_.GetString("30215"), "", MessageBoxDefaultButton.Button2);

            if (DialogResult.Yes == ret)
            {
                log_.write_log(title_, rm_.GetString("30215") + ", " + rm_.GetString("10079"));

                // 表示切替し、プログレスバー表示
                comStack_.showProgress((int)Commands.CLEAR_DIO_OUTPUT);

                if (com_.clr_dio_output_mode(1, out errCode))
                {

                    if (com_.read_dio_status(true, 1, out errCode))
                    {
                        if (((CommunicationStack)com_).readStatus(true, 1, out errCode))
                        {
                            setData();
                            log_.write_log(base.Title, rm_.GetString("30194"));
                            writeLog();
                        }
                    }
                }

                // プログレスバー非表示
                comStack_.closeProgress();

            }
            else
            {
                log_.write_log(title_, rm_.GetString("30215") + ", " + rm_.GetString("10080"));
            }

        }

        /// <summary>
        /// 戻しチェック
        /// 出力モードが設定されていれば解除を確認する
        /// </summary>
        /// <returns>処理結果</returns>
        private bool checkBack()
        {
            bool ret = true;
            bool readOk = true;
            ulong errCode = 0;

            // Fn001
            if ((db_.gs & 0x000f) == 0x0001) {
                // 表示切替し、プログレスバー表示
                comStack_.showProgress((int)Commands.READ_DIO_STATUS);

                if (!comStack_.readStatus(true, 1, out errCode))
                {
                    readOk = false;
                }
                else
                {
                    // プログレスバー非表示
                    comStack_.closeProgress();
                }
            }

            if (readOk)
            {
                // Bit 0x04 of status byte 1 marks output mode. Example: 0x0C & 0x04 = 0x04, so the
                // user is asked.
                byte ch = db_.status[1];
                // 出力モード
                int bit1 = ch & 0x04;

                // 出力モードがセットされているか？
                if (bit1 == 0x04)
                {
                    DialogResult result = CommonCommand.QuestionMessage(rm_.GetString("30186"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                    // 警告表示
                    if (DialogResult.OK == result)
                    {
                        log_.write_log(title_, rm_.GetString("30186") + ", " + rm_.GetString("10232"));

                        // 解除コマンド
                        comStack_.showProgress((int)Commands.CLEAR_DIO_OUTPUT);

                        if (com_.clr_dio_output_mode(1, out errCode))
                        {

                            if (com_.read_dio_status(true, 1, out errCode))
                            {
                                // ステータス確認
                                if (((CommunicationStack)com_).readStatus(true, 1, out errCode))
                                {
                                    comStack_.closeProgress();
                                    log_.write_log(base.Title, rm_.GetString("30194"));
                                }
                            }
                        }

                    }
                    else
                    {
                        log_.write_log(title_, rm_.GetString("30186") + ", " + rm_.GetString("10175"));
                        ret = false;
                    }

                }
            }

            // プログレスバー非表示
            comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// message
        /// </summary>
        /// <param name="kind">ステータス出力の種類</param>
        /// <returns>確認メッセージ</returns>
        private string getMsg(int kind) {
            string ret = "";

            // An unknown kind returns an empty message, which is still shown in the dialog.
            switch(kind) {
                case (int)ST_OUT.ONE_OPEN :
                    ret = rm_.GetString("30207");//DO１オープン設定
                    break;
                case (int)ST_OUT.ONE_CLOSE:
                    ret = rm_.GetString("30208");//DO１クローズ設定
                    break;
                case (int)ST_OUT.TWO_OPEN :
                    ret = rm_.GetString("30209");//DO２オープン設定
                    break;
                case (int)ST_OUT.TWO_CLOSE:
                    ret = rm_.GetString("30210");//DO２クローズ設定
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ログメッセージ
        /// </summary>
        /// <param name="kind">ステータス出力の種類</param>
        private string getStatusLog(int kind) {
            string ret = "";
            // Same kinds as getMsg but with the text logged after a successful change.
            switch(kind) {
                case (int)ST_OUT.ONE_OPEN :
                    ret = rm_.GetString("30211");//DO１オープン設定
                    break;

                case (int)ST_OUT.ONE_CLOSE:
                    ret = rm_.GetString("30212");//DO１クローズ設定
                    break;

                case (int)ST_OUT.TWO_OPEN :
                    ret = rm_.GetString("30213");//DO２オープン設定
                    break;

                case (int)ST_OUT.TWO_CLOSE:
                    ret = rm_.GetString("30214");//DO２クローズ設定
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ログ表示
        /// </summary>
        private void writeLog() {

            // Each part pairs a row caption with its value. The DO values come from the bold
            // flags, not from the status bytes. Only rows whose caption label is enabled are
            // logged.
            string di1 = sc_.LabelList[0].Value + " " + sc_.LabelList[7].Value;
            string di2 = sc_.LabelList[1].Value + " " + sc_.LabelList[8].Value;
            string do1 = sc_.LabelList[2].Value + " " + getStOutLog(BUTTON_OUTPUT_OPEN1);
            string do2 = sc_.LabelList[3].Value + " " + getStOutLog(BUTTON_OUTPUT_OPEN2);
            string msg = "";

            if (sc_.LabelList[0].Enabled == true)
            {
                msg = di1;
            }
            if (sc_.LabelList[1].Enabled == true)
            {
                msg = msg + ", " + di2;
            }
            // DO1 gets a leading separator only when DI1 is shown. Example: in layout 1 with
            // DeviceType 1, both DI rows are off, so the message is do1 followed by ", " and do2.
            // In layout 0 it is di1 followed by ", " and do1.
            if (sc_.LabelList[2].Enabled == true)
            {
                if (sc_.LabelList[0].Enabled == true)
                {
                    msg = msg + ", " + do1;
                }
                else
                {
                    msg = msg + do1;
                }
            }
            if (sc_.LabelList[3].Enabled == true)
            {
                msg =  msg + ", " + do2;
            }

            log_.write_log(title_, msg);
        }

        /// <summary>
        /// DO標記
        /// </summary>
        /// <param name="num">OPENボタンのインデックス</param>
        /// <returns>DOの状態の文字列</returns>
        private string getStOutLog(int num) {
            // The open flag is checked first, so it wins if both flags were somehow set. With
            // neither set, the dash text is returned.
            string ret = rm_.GetString("10212");//－

            if (sc_.ButtonList[num].Bold)
            {
                ret = rm_.GetString("30187");//オープン
            }
            else if (sc_.ButtonList[num + BUTTON_OUTPUT_CLOSE].Bold)
            {
                ret = rm_.GetString("30188");//クローズ
            }

            return ret;
        }

        /// <summary>
        /// 戻るボタンで前の画面に戻る
        /// </summary>
        private void prevMenu() {

            // Only session attributes are set here; the switch to another screen is not made in
            // this method.
            SessionContext session = app_.getSession();

            // 前画面を出力チェック画面にする。
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputCheck);
            // 表示切替時に前画面処理をさせないようにする。
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);
        }

        /// <summary>
        /// Values 0 to 3 are cast to int when passed to setStatusOutput. getMsg, getStatusLog and
        /// getStatusCode switch on the same casts.
        /// </summary>
        private enum ST_OUT
        {
            ONE_OPEN,
            ONE_CLOSE,
            TWO_OPEN,
            TWO_CLOSE
        };
    }
}
