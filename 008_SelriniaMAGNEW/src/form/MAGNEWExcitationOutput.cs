/*
 * Drives two device settings screens and defines an abstract screen base. The excitation screen
 * reads the device status and shows either the locally tracked excitation mode or a fixed text,
 * depending on bit 7 of status byte 1. It lets the user set or clear the excitation mode on the
 * device after a yes/no dialog, and when the user leaves it offers to clear that bit. The
 * fail-safe direction screen fills four drop-downs from device data and warns about unsaved
 * changes by comparing them with the stored codes. It packs the selections into one byte and
 * writes that byte back. The excitation screen binds its communication and database fields in
 * readCommand, the fail-safe screen in designDisplay; each device call is wrapped in showProgress
 * and closeProgress and logged under the screen title.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;
namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// 弊社励磁操作一覧確認ボタンを押下
    /// </summary>
    public class MAGNEWExcitationOutput : MAGNEWPnlOutputForm
    {
        //**************************************************
        // リソースマネージャ
        // (KEY:リソース番号 Value:リソース内容)
        //**************************************************
        private ResourceManager rm_;

        /// <summary>
        /// Screen layout from the inherited GetInstance; designDisplay fills its buttons and
        /// labels, LabelList[22] is the value cell rewritten by setData and setData2, and writeLog
        /// reads labels 21 and 22.
        /// </summary>
        private MAGNEWForm.ScreenControl sc_;

        /// <summary>
        /// Assigned only in readCommand from comStack_.db, so checkExcitationBit and checkBack
        /// depend on readCommand having run first, as collectdata does before anything else.
        /// </summary>
        private MAGNEWDatabase db_;

        //**************************************************
        // ログ出力クラス
        //**************************************************
        private LogOut log_;

        /// <summary>
        /// Also assigned only in readCommand; setExcitationOutput, clearExcitationOutput and
        /// checkBack reach the device through it.
        /// </summary>
        private MAGNEWCommunication com_;

        /// <summary>
        /// Last excitation mode set from this screen, an EXCITATION value used as an index into
        /// mode_ and into the array built in setExcitationOutput; it is never read from the device,
        /// and it goes back to STD after a clear or when setData(false) finds status bit 7 off.
        /// </summary>
        private int excitationMode_ = (int)EXCITATION.STD;

        /// <summary>
        /// Display strings indexed by EXCITATION: positions 0 to 2 use the same resource keys as
        /// menu buttons 0 to 2, and position 3 holds the text shown for STD.
        /// </summary>
        private string[] mode_ = null;

        /// <summary>
        /// 弊社過去の励磁操作一覧取得画面定義
        /// </summary>
        public MAGNEWExcitationOutput() 
        {

            // リソースマネージャを取得
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            //LogOut取得
            log_ = LogOut.GetInstance();

            // 画面情報構築
            sc_ = GetInstance();

            // 励磁状態の表示文字列
            mode_ = new string[] { rm_.GetString("30189"),
                        rm_.GetString("30190"),
                        rm_.GetString("30191"),
                        rm_.GetString("30221")
            };
        }

        /// <summary>
        /// 過去の励磁操作一覧確認画面初期化の実装
        /// </summary>
        public override bool designDisplay()
        {
            // The title also serves as the log category for every write_log call on this screen.
            title_ = rm_.GetString("30012");

            // 画面情報を作成して返す
            System.Collections.ArrayList alScreen = new System.Collections.ArrayList();

            // The captions of menu buttons 0 to 2 use the same resource keys as mode_[0] to
            // mode_[2]; btnMenu_Click handles indexes 1, 2, 3 and 10 for the three set actions and
            // the clear action.
            sc_.ButtonList[0] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("30189"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[1] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("30190"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[2] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("30191"), 0, null, false, "0", "", "", "", "", 0);
            sc_.ButtonList[9] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("30273"), 0, null, false, "0", "", "", "", "", 0);


            // Label 21 is the fixed caption and label 22 the value cell, which stays empty until
            // setData writes a mode text; writeLog joins the two.
            sc_.LabelList[21] = new MAGNEWForm.ColControl(true, true, 0,
                rm_.GetString("30192"), 0, null, false, "0", "", "", "", "", 0);

            sc_.LabelList[22] = new MAGNEWForm.ColControl(true, true, 0,
                "", 0, null, false, "0", "", "", "", "", 0);

            // 処理ボタン
            sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            // btnCommand_Click acts on index 1 (leave through checkBack) and index 2 (re-read the
            // status and redraw with setData(false)).
            sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1,
                rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);


            // The layout holds a single page, so page 0 is the only valid index into
            // alScreenObject.
            alScreen.Add(sc_);

            alScreenObject = alScreen;

            // 初期化
            page = 0;
            screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

            // Returns false, as the fail-safe screen's designDisplay does.
            return false;
        }

        //******************************************
        // マニュアル表示
        //******************************************
        public override void dispManual()
        {
            // The folder comes from the device constant and the topic from
            // MANUAL_EXCITATION_OUTPUT, the same pattern the fail-safe screen uses with its own
            // key.
            string filePath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            manualShow(filePath, MAGNEWConstant.MANUAL_EXCITATION_OUTPUT);
        }

        //******************************************
        // 過去の励磁操作一覧画面値取得の実装
        //******************************************
        public override bool collectdata()
        {
            bool ret = false;

            // The status read must come first, because it binds db_, which setData needs to check
            // bit 7. On failure the screen is not filled; the session is set to return to the
            // parent menu and false is returned.
            ret = readCommand();
            if (ret)
            {
                // true marks the first read: with bit 7 on the 10212 text replaces the mode, with
                // bit 7 off mode_[excitationMode_] is shown, which on a fresh screen is mode_[3]
                // for STD.
                setData(true);
                writeLog();
            }
            else
            {
                // prevMenu only writes session attributes, so the caller still gets false and
                // decides what to do with it.
                prevMenu();
            }

            return ret;
        }

        //******************************************
        // 次のフォームを呼び出す
        //******************************************
        public override bool show()
        {
            // Always false; the only route away that this class sets up is through the session
            // attributes written in prevMenu.
            return false;
        }

        //******************************************
        // 処理ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnCommand_Click(int index)
        {
            // 0 is the default result; 1 is returned only when checkBack returns false, and any
            // index other than 1 or 2 does nothing.
            int ret = 0;
            switch (index)
            {
                case 1:
                    // checkBack may read the device and show a dialog before it answers.
                    if (checkBack())
                    {
                        //親メニューに戻る。
                        prevMenu();
                    }
                    else
                    {
                        ret = 1;
                    }
                    break;
                case 2:
                    // Re-read path: a failed read leaves the label as it was and writes no log
                    // line.
                    if (readCommand())
                    {
                        // false means a re-read: with bit 7 off the tracked mode resets to STD,
                        // with it on the last mode set here stays. Example: after choosing Y_X
                        // (1), a re-read with bit 7 on shows mode_[1]; with bit 7 off it shows
                        // mode_[3].
                        setData(false);
                        writeLog();
                    }
                    break;
            }
            return ret;
        }

        //******************************************
        // メニューボタン押下時
        // @param index メニューボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnMenu_Click(int index)
        {
            // The result is 0 for every index and every dialog answer.
            int ret = 0;
            switch (index)
            {
                // Index n from 1 to 3 passes EXCITATION value n-1: X_Y, Y_X or OFF.
                case 1:
                    setExcitationOutput((int)EXCITATION.X_Y);
                    break;
                case 2:
                    setExcitationOutput((int)EXCITATION.Y_X);
                    break;
                case 3:
                    setExcitationOutput((int)EXCITATION.OFF);
                    break;
                case 10:
                    // Index 10 clears the mode on the device instead of setting one.
                    clearExcitationOutput();
                    break;
            }
            return ret;
        }

        //******************************************
        // コンボボックス変更時
        // @param index コンボボックスインデックス
        // @return 処理結果
        //******************************************
        public override int selectChange(int index)
        {
            // Always 0; this screen builds no drop-downs.
            return 0;
        }

        //******************************************
        // 🏠ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnHome_Click(int index)
        {
            int ret = 0;
            // Only index 1 runs checkBack; any other index returns 0 without a check, and 1 is
            // returned when the user cancels.
            if (index == 1)
            {
                if (checkBack() == false)
                {
                    ret = 1;
                }
            }
            return ret;
        }

        //******************************************
        // 📋）ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnSummary_Click(int index)
        {
            int ret = 0;
            // Unlike the home and view handlers, this runs checkBack for every index; 1 means the
            // user cancelled.
            if (checkBack() == false)
            {
                ret = 1;
            }
            return ret;
        }

        //******************************************
        // ⚙(設定)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnSetting_Click(int index)
        {
            int ret = 0;
            // Same rule as the summary handler: checkBack for every index, 1 on cancel.
            if (checkBack() == false)
            {
                ret = 1;
            }
            return ret;
        }

        //******************************************
        // 📋(表示)ボタンボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnView_Click(int index)
        {
            int ret = 0;
            // Same rule as the home handler: only index 1 is checked.
            if (index == 1)
            {
                if (checkBack() == false)
                {
                    ret = 1;
                }
            }
            return ret;
        }

        //******************************************
        // 入力補助キーパッドの設定
        // @param index ボタンインデックス
        //******************************************
        public override void setInputPadInfo(int index)
        {
        }

        //******************************************
        // コマンド送信
        // @return true/false {@link boolean}
        //******************************************
        private bool readCommand()
        {
            // Both fields are bound on each call, before the read, so they are set even when the
            // read itself fails.
            com_ = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;

            bool ret = true;
            // The status value returned through out is not used; only the success flag matters
            // here.
            ulong readStatus = 0;

            // One progress step for the single read; closeProgress runs whether or not the read
            // succeeded.
            comStack_.showProgress(1);
            // 通信エラー
            if (! ((CommunicationStack)comStack_).readStatus(true, 1, out readStatus))
            {
                ret = false;
            }

            comStack_.closeProgress();
            return ret;
        }
        //******************************************
        // 弊社ステータス1-7:励磁操作履歴更新済み
        //******************************************
        private bool checkExcitationBit()
        {
            bool ret = false;

            // Tests bit 7 (mask 0x80) of status byte index 1 and ignores the other bits. Example:
            // 0xC2 & 0x80 = 0x80 gives true; 0x7F & 0x80 = 0 gives false.
            byte status = db_.status[1];
            int status71 = 0x80;
            int status7 = (int)status & status71;
            if (status7 == status71)
            {
                ret = true;
            }

            return ret;
        }
        //******************************************
        // 画面設定処理
        // @param {bool} comFlag true：通信処理を実行した場合、false：通信処理を実行していない場合
        //******************************************
        private void setData(bool comFlag) 
        {
            // Writes one value into label 22, either the 10212 text or an entry of mode_, chosen
            // from comFlag and bit 7 as traced below.
            string mode = "";

            //取得内容は1件なので、ステータスにより状態を表示する。
            // 弊社ステータス1-7:励磁操作履歴更新済み
            //******************************************
            bool isUpdate = checkExcitationBit();
            if (comFlag)
            {
                if (isUpdate)
                {
                    mode = rm_.GetString("10212");  //無し
                }
                else
                {
                    // Bit 7 off on the first read shows the mode this screen last set, or STD if
                    // none was set.
                    mode = mode_[excitationMode_];
                }
            }
            else
            {
                if (isUpdate == false)
                {
                    // On a re-read, bit 7 off discards the locally tracked mode.
                    excitationMode_ = (int)EXCITATION.STD;
                }
                mode = mode_[excitationMode_];
            }
            // Only label 22 changes; the callers log it right after through writeLog.
            sc_.LabelList[22].Value = mode;
        }
        //******************************************
        // 画面設定処理
        //******************************************
        private void setData2()
        {
            // Used after a successful set or clear, where no status read has happened, so bit 7 is
            // not consulted.
            sc_.LabelList[22].Value = mode_[excitationMode_];
        }
        //******************************************
        // 励磁状態設定 
        // @param kind 設定値
        //******************************************
        private void setExcitationOutput(int kind) 
        {
            // Stays true unless the device call fails; only then are excitationMode_ and the label
            // left unchanged.
            bool reading = true;
            //　小文字で表示させる為変換
            string default_note = rm_.GetString("30191");
            // The OFF text is lower-cased only when the OS language matches PRM_LANG_US, and only
            // in the sentences built here and their log lines; mode_ keeps the original case for
            // the label.
            if (Selrinia.Comm.SFCabst.Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                default_note = default_note.ToLower();
            }
            // Same order as mode_ and EXCITATION, so kind indexes it directly; btnMenu_Click
            // passes 0 to 2, and a value outside 0 to 3 would throw.
            string[] s = {rm_.GetString("30189"),
                        rm_.GetString("30190"),
                        default_note,
                        rm_.GetString("30221")
        };
            // The chosen text is placed into the 30216 format string, and that one message is used
            // for the dialog and both answer logs.
            string message = string.Format(rm_.GetString("30216"), s[kind]).ToString();  //30216(pri30214)「{0}に設定します。よろしいですか？」
            // Button2 is the default; only a Yes answer sends anything to the device.
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2)==DialogResult.Yes)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10079"));  //10079      はい

                comStack_.showProgress(1);

                // The out value is discarded; only the boolean result decides whether the screen
                // changes.
                if (!com_.set_ex_check_mode(1, kind, out _))
                {
                    reading = false;
                }
                comStack_.closeProgress();

                if (reading)
                {
                    // The local mode changes only after the device accepted it, so this method
                    // never shows a value the device rejected.
                    excitationMode_ = kind;
                    setData2();
                    // Built from the same s array as the question, so the US lower-case text
                    // appears here too.
                    log_.write_log(title_, string.Format(rm_.GetString("30217"), s[excitationMode_]).ToString());  //30217(pri30215)「{0}に変更しました」
                }
            }
            else
            {
                // A No answer is logged with the question text and nothing is sent.
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));  //10080   いいえ
            }
        }
        //******************************************
        // 励磁状態クリア 
        //******************************************
        private void clearExcitationOutput() 
        {
            // Mirrors setExcitationOutput without a kind: on Yes it calls clr_ex_check_mode, and
            // only on success resets excitationMode_ to STD and shows mode_[3].
            bool reading = true;
            if (CommonCommand.QuestionMessage(rm_.GetString("30219"), "", MessageBoxDefaultButton.Button2)==DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("30219") + ", " + rm_.GetString("10079"));  //10079      はい

                comStack_.showProgress(1);

                // The out value is discarded; a failed clear writes no completion log and keeps
                // the current label.
                if (!com_.clr_ex_check_mode(1, out _))
                {
                    reading = false;
                }
                comStack_.closeProgress();

                if (reading)
                {
                    excitationMode_ = (int)EXCITATION.STD;
                    setData2();
                    log_.write_log(title_, rm_.GetString("30220"));
                }
            }
            else
            {
                log_.write_log(title_, rm_.GetString("30219") + ", " + rm_.GetString("10080"));  //10080   いいえ
            }
            comStack_.closeProgress();
        }
        //******************************************
        // 状態チェック
        //******************************************
        private bool checkBack()
        {
            // ret starts true, meaning leaving is allowed; it becomes false only when the user
            // cancels the bit-7 prompt.
            bool ret = true;
            bool cleared = true;
            // Stays true when no re-read is needed, so the bit check then uses the status already
            // in db_.
            bool readOk = true;
            //発停が未取集の場合は、通信で取得
            // (開始)日時属性取得状態「0:未取得, 1:日時属性取得中, 2:日時属性取得完了」
            //******************************************
            int statusGs = db_.gs & 0x0f;
            ulong readStatus = 0;
            // Only a low nibble of exactly 1 re-reads the status first. Example: gs 0x21 masks to
            // 0x01 and triggers a read, while 0x20 or 0x22 skip it; the upper bits are ignored.
            if (statusGs == 0x01)
            {
                comStack_.showProgress(1);
                readOk = ((CommunicationStack)comStack_).readStatus(true, 1, out readStatus);
                // On failure this progress is left for the closeProgress at the end of the method.
                if (readOk)
                {
                    comStack_.closeProgress();
                }
            }

            // 弊社ステータス1-7:励磁操作履歴更新済み
            //******************************************
            if (readOk && checkExcitationBit())
            {
                // 30193(pri30155)「未閲覧の更新情報がありますが内容を確認しましたか？
                //（このままにしておくと無くなってしまいます）);
                if (CommonCommand.QuestionMessage(rm_.GetString("30193"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)==DialogResult.OK)
                {
                    // OK clears the flag on the device; ret stays true even if that clear fails,
                    // and only the completion log is skipped in that case.
                    log_.write_log(title_, rm_.GetString("30193") + ", " + rm_.GetString("10232"));  //10232                       はい

                    comStack_.showProgress(1);

                    // Same device call as clearExcitationOutput, but excitationMode_ and the label
                    // are not touched here.
                    if (!com_.clr_ex_check_mode(1, out _))
                    {
                        cleared = false;
                    }
                    comStack_.closeProgress();

                    if (cleared)
                    {
                        log_.write_log(title_, rm_.GetString("30220"));    //30220(pri30218) {0}は無しになりました。
                    }
                }
                else
                {
                    log_.write_log(title_, rm_.GetString("30193") + ", " + rm_.GetString("10175"));  //10175                        いいえ
                    // Cancel keeps the user on the screen; the click handlers turn this into
                    // result 1.
                    ret = false;
                }
            }

            // Reached on every path; when the re-read failed, the bit-7 prompt was skipped and ret
            // is still true, so leaving is allowed.
            comStack_.closeProgress();
            return ret;
        }
        //******************************************
        // ログ出力
        //******************************************
        private void writeLog()
        {
            // One line: caption label 21, a space, then value label 22.
            log_.write_log(title_, sc_.LabelList[21].Value + " " + sc_.LabelList[22].Value); //過去の励磁操作
        }
        //******************************************
        // 親メニュー画面へ遷移
        //******************************************
        private void prevMenu()
        {
            // Only writes two session attributes; it does not switch screens itself.
            SessionContext ss = app_.getSession();
            ss.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputCheck);      //「出力点検」
            ss.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);   //「次へ、親メニュー画面へ遷移」
        }
        //**************************************************
        // 励磁状態の定義
        // (0:X→Y 1:Y→X 2:オフ 3:標準)
        //***************************************************
        private enum EXCITATION {
            /// <summary>
            /// The values double as indexes into mode_ and into the array built in
            /// setExcitationOutput, so they must stay 0 to 3 in the same order as those arrays.
            /// </summary>
            X_Y = 0,
            Y_X = 1,
            OFF = 2,
            STD = 3
        }
    }
    //************************************************************
    // クラス概要：MAGNEW フェイルセーフ動作方向
    //************************************************************
    public class MAGNEWFailSafeDir : MAGNEWPnlTwoColsForm
    {
        /// <summary>
        /// Resource keys for the title and the four row captions, read in designDisplay.
        /// </summary>
        private static readonly string RESOURCE_NO_TITLE = "30019";
        /// <summary>アナログ出力 </summary>
        private static readonly string RESOURCE_NO_ANALOGUE_OUT = "30095";
        /// <summary>パルス出力</summary>
        private static readonly string RESOURCE_NO_PULSE_OUT = "30096";
        /// <summary>接点1出力</summary>
        private static readonly string RESOURCE_NO_CONTACT1_OUT = "30097";
        /// <summary>接点2出力</summary>
        private static readonly string RESOURCE_NO_CONTACT2_OUT = "30098";

        //**************************************************
        // リソースマネージャ
        // (KEY:リソース番号 Value:リソース内容)
        //**************************************************
        private ResourceManager rm_;

        //**************************************************
        // ログ出力クラス
        //**************************************************
        private LogOut log_;

        /// <summary>
        /// Assigned in designDisplay, so every other method here relies on designDisplay having run
        /// first.
        /// </summary>
        private MAGNEWDatabase db_;

        /// <summary>
        /// Rows 0 to 3 pair LabelList[i] with PullDownList[i] for analog, pulse, contact 1 and
        /// contact 2; setData may disable rows 2 and 3.
        /// </summary>
        private MAGNEWForm.ScreenControl sc_;

        private MAGNEWCommunication com_;

        //**************************************************
        // フェイルセーフ動作方向クラス構築
        //**************************************************
        public MAGNEWFailSafeDir()
        {
            // リソースマネージャを取得
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            //LogOut取得
            log_ = LogOut.GetInstance();

            // 画面情報構築
            sc_ = GetInstance();
        }

        //**************************************************
        // フェイルセーフ動作方向確認画面初期化の実装
        //**************************************************
        public override bool designDisplay()
        {
            // 画面情報を作成して返す 
            System.Collections.ArrayList alScreen = new System.Collections.ArrayList();
            // com_ and db_ are bound here rather than in readCommand, before the combo lists are
            // read from db_.
            com_ = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;
            // Passed as the last ColControl argument of the four caption labels: 7.75 when the OS
            // language matches PRM_LANG_US, otherwise 0.
            float fontHeight = 0;
            title_ = rm_.GetString(RESOURCE_NO_TITLE);          // 30019[フェイルセーフ動作方向]

            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                fontHeight = 7.75F;
            }

            //アナログ出力
            sc_.LabelList[0] = new ColControl(true, true, 0,
                    rm_.GetString(RESOURCE_NO_ANALOGUE_OUT), 0, null, false, "0", "", "", "", "", fontHeight);       // 30095
            // Each drop-down's items come from db_.getSessionComboList; setData and preCheck work
            // with indexes into these lists.
            string[] combolist = db_.getSessionComboList(MAGNEWConstant.APPLICATION_FAIL_ANALOG);
            sc_.PullDownList[0] = new ColControl(true, true, 0,
                    "", 0, combolist, false, "0", "", "", "", "", 0);

            //パルス出力
            sc_.LabelList[1] = new ColControl(true, true, 0,
                    rm_.GetString(RESOURCE_NO_PULSE_OUT), 0, null, false, "0", "", "", "", "", fontHeight);       // 30096
            // DeviceType 0 takes the PULSE2 list, any other value the PULSE list.
            if (db_.DeviceType == 0)
            {
                combolist = db_.getSessionComboList(MAGNEWConstant.APPLICATION_FAIL_PULSE2);
            }
            else
            {
                combolist = db_.getSessionComboList(MAGNEWConstant.APPLICATION_FAIL_PULSE);
            }
            sc_.PullDownList[1] = new ColControl(true, true, 0,
                    "", 0, combolist, false, "0", "", "", "", "", 0);

            //接点出力1
            sc_.LabelList[2] = new ColControl(true, true, 0,
                    rm_.GetString(RESOURCE_NO_CONTACT1_OUT), 0, null, false, "0", "", "", "", "", fontHeight);// 30097
            combolist = db_.getSessionComboList(MAGNEWConstant.APPLICATION_FAIL_STATUS1);
            sc_.PullDownList[2] = new ColControl(true, true, 0,
                    "", 0, combolist, false, "0", "", "", "", "", 0);

            //接点出力2
            sc_.LabelList[3] = new ColControl(true, true, 0,
                    rm_.GetString(RESOURCE_NO_CONTACT2_OUT), 0, null, false, "0", "", "", "", "", fontHeight);// 30098
            combolist = db_.getSessionComboList(MAGNEWConstant.APPLICATION_FAIL_STATUS2);
            sc_.PullDownList[3] = new ColControl(true, true, 0,
                    "", 0, combolist, false, "0", "", "", "", "", 0);

            // 処理ボタン
            sc_.CmdButtonList[0] = new ColControl(true, true, 1,
                    rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
            // Three command buttons; btnCommand_Click handles index 0 (leave check), 1 (confirm,
            // then re-read) and 2 (send).
            sc_.CmdButtonList[1] = new ColControl(true, true, 1,
                    rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
            sc_.CmdButtonList[2] = new ColControl(true, true, 1,
                    rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);

            alScreen.Add(sc_);

            alScreenObject = alScreen;
            // 初期化
            page = 0;
            // Single page, as on the excitation screen.
            screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

            return false; // 前・次ボタン表示しない。ただし遷移先はある
        }

        //**************************************************
        // マニュアル表示
        //**************************************************
        public override void dispManual()
        {
            string filePath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            manualShow(filePath, MAGNEWConstant.MANUAL_FAILSAFEDIR);
        }

        //******************************************
        // フェイルセーフ動作方向画面値取得
        // @return true/false {@link boolean}
        //******************************************
        public override bool collectdata()
        {
            // false lets readCommand use db_.fs_dir_readflg to decide whether the device must be
            // read; the screen is filled when no read was needed or the read succeeded.
            return readCommand(false);
        }

        //**************************************************
        // 次のフォームを呼び出す
        //**************************************************
        public override bool show()
        {
            return false;
        }

        //**************************************************
        // 処理ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //**************************************************
        public override int btnCommand_Click(int index)
        {
            // Returns 2 only for index 0 when preCheck allows it; indexes 1 and 2 return 0, and
            // sendData's result is not passed on.
            int ret = 0;

            switch (index)
            {
                case 0:
                    if (preCheck(0) == 0)
                    {
                        ret = 2;
                    }
                    break;
                case 1:
                    // Asks with message 1 before discarding edits; the re-read result is ignored.
                    if (preCheck(1) == 0)
                    {
                        // true puts false into the flag array given to getProgressCount.
                        readCommand(true);
                    }
                    break;
                case 2:
                    sendData();
                    break;
            }
            return ret;
        }

        //**************************************************
        // メニューボタン押下時
        // @param index メニューボタンインデックス
        // @return 処理結果
        //**************************************************
        public override int btnMenu_Click(int index)
        {
            // Always 0; this screen builds no menu buttons.
            return 0;
        }

        //**************************************************
        // コンボボックス変更時
        // @param index コンボボックスインデックス
        // @return 処理結果
        //**************************************************
        public override int selectChange(int index)
        {
            return 0;
        }

        //******************************************
        // 🏠ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnHome_Click(int index)
        {
            // All four navigation handlers ignore the index and share one rule: 0 when nothing
            // changed or the user confirms, 1 when the user answers No.
            return preCheck(0);
        }

        //******************************************
        // (📋)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        //******************************************
        // (⚙)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        //******************************************
        // (📋)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //******************************************
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        //******************************************
        // 入力補助キーパッドの設定
        // @param index ボタンインデックス
        //******************************************
        public override void setInputPadInfo(int index)
        {
        }

        //**************************************************
        // 前の画面へ遷移前処理（通信実行前に行うべき処理）
        // @param int msgNo 確認メッセージ識別値。0:変更未保存、1:再読込確認
        // @return 0:続行、 1:中止
        //**************************************************
        private int preCheck(int msgNo)
        {
            // Compares each stored device code, converted to its combo index, with the current
            // selection, stopping at the first difference; disabled contact rows are skipped.
            int ret = 0;

            // 全て変更が無ければ確認メッセージを表示せずに前画面へ
            int isCode = 0;
            bool confirm = true;
            // Example: the stored analog code maps to index 1 and the drop-down also shows 1, so
            // the pulse row is compared next; had it shown 0, confirm would stay true and the
            // dialog would appear.
            isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_ANALOG, db_.getFailAnalogCode());
            if (isCode == sc_.PullDownList[0].Listindex)
            {
                isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_PULSE, db_.getFailPulseCode());
                if (isCode == sc_.PullDownList[1].Listindex)
                {
                    bool same = true;
                    if (sc_.LabelList[2].Enabled)
                    {
                        isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_STATUS1, db_.getFailStatus1Code());
                        if (isCode != sc_.PullDownList[2].Listindex)
                        {
                            same = false;
                        }
                    }
                    if (same && sc_.LabelList[3].Enabled)
                    {
                        isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_STATUS2, db_.getFailStatus2Code());
                        if (isCode != sc_.PullDownList[3].Listindex)
                        {
                            same = false;
                        }
                    }
                    if (same)
                    {
                        // Only when every checked row matches is the dialog skipped and 0 returned
                        // directly.
                        confirm = false;
                    }
                }
            }
            if (confirm)
            {
                // CheckMsg returns 0 for Yes and 1 for any other answer.
                ret = CheckMsg(msgNo);
            }
            return ret;
        }
        
        /// <summary>
        /// コマンド送信
        /// </summary>
        private bool readCommand(bool reading)
        {
            // ret stays true when no read is needed, so setData then fills the screen from what
            // db_ already holds.
            bool ret = true;
            int intcnt = 0;
            bool[] newFlg = null;

            if (reading)
            {
                newFlg = new bool[] { false };
            }
            else
            {
                newFlg = new bool[] { db_.fs_dir_readflg };
            }
            // The count from getProgressCount decides whether a read happens and is also passed to
            // showProgress; 0 skips communication.
            intcnt = comStack_.getProgressCount(newFlg);

            if (intcnt > 0)
            {
                comStack_.showProgress(intcnt);
                // The out value is discarded; on failure setData and writeLog are skipped and
                // false is returned.
                if (!com_.read_fail_safe_direction(true, 1, out _))
                {
                    ret = false;
                }
                comStack_.closeProgress();
            }
            if (ret)
            {
                setData();
                writeLog();
            }
            
            return ret;
        }
        //**************************************************
        // 参照データを画面部品にセットする。
        //**************************************************
        private void setData()
        {
            int isCode = 0;
            int isIdx = 0;

            // Stored codes are turned into list positions through getComboIndex, the inverse of
            // the getComboCode lookup in getSendData.
            isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_ANALOG, db_.getFailAnalogCode());
            sc_.PullDownList[0].Listindex = isCode;

            isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_PULSE, db_.getFailPulseCode());
            sc_.PullDownList[1].Listindex = isCode;              

            
            // getHwDido together with DeviceType decides which contact rows exist. Examples:
            // DeviceType 1 with 1 keeps both rows; DeviceType 1 with 2 or 3 disables both;
            // DeviceType 0 keeps contact 1 and disables contact 2.
            isIdx = db_.getHwDido();
            //接点1出力が無い場合
            if (db_.DeviceType == 1 && (isIdx == 2 || isIdx == 3))
            {
                // Enabled is only set to false in this class, so a row disabled once stays
                // disabled on later reads of the same instance.
                sc_.LabelList[2].Enabled = false;
                sc_.PullDownList[2].Enabled = false;
            }
            else
            {
                // A disabled row keeps whatever Listindex it had; preCheck, getSendData and
                // writeLog all skip disabled rows by checking LabelList[i].Enabled.
                isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_STATUS1, db_.getFailStatus1Code());
                sc_.PullDownList[2].Listindex = isCode;
            }

            //接点2出力がある場合
            if (db_.DeviceType == 1 && isIdx == 1)
            {
                isCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_FAIL_STATUS2, db_.getFailStatus2Code());
                sc_.PullDownList[3].Listindex = isCode;
            }
            else
            {
                sc_.LabelList[3].Enabled = false;
                sc_.PullDownList[3].Enabled = false;
            }
        }

        //**************************************************
        // フェイルセーフ動作方向をDBに格納後、送信を行う
        //**************************************************
        private bool sendData()
        {
            bool ret = false;

            // The 30319 notice is shown and logged before the confirmation, whatever the user
            // answers next.
            string message = rm_.GetString("30319");
            CommonCommand.InformationMessage(message, "");      // 一時的なメッセージ表示として必要
            // Commas become @ so the logged line holds only the comma added before the answer
            // text.
            message = message.Replace(",", "@");
            log_.write_log(Title, message + ", " + rm_.GetString("10232")); // 10232 はい

            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2)==DialogResult.Yes)    // 10078    変更してよろしいですか？
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079")); // 10079 はい

                // One progress step around the single write; the result is returned, but
                // btnCommand_Click ignores it.
                comStack_.showProgress(1);

                // Packed from the current selections, with disabled rows falling back to the codes
                // last read.
                byte sendByte = getSendData();
                ret = com_.write_fail_safe_direction(1, sendByte, out _);
                
                comStack_.closeProgress();
                if (ret)
                {
                    // Logs the selections only after a successful write.
                    writeLog();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080")); // 10080 いいえ
            }
            return ret;
        }

        //**************************************************
        // 送信データを取得する
        //**************************************************
        private byte getSendData()
        {
            // Builds the byte by ORing each code into place with no masking: analog at bit 0,
            // pulse shifted by 2, contact 1 by 4 and contact 2 by 5.
            byte sendData = 0;
            byte localByte = 0;

            localByte = db_.getComboCode(MAGNEWConstant.APPLICATION_FAIL_ANALOG, sc_.PullDownList[0].Listindex);
            sendData = (byte)(sendData | localByte);

            localByte = db_.getComboCode(MAGNEWConstant.APPLICATION_FAIL_PULSE, sc_.PullDownList[1].Listindex);
            sendData = (byte)(sendData | (localByte << 2));

            // 入力禁止の場合、設定しない。
            if (sc_.LabelList[2].Enabled)
            {
                localByte = db_.getComboCode(MAGNEWConstant.APPLICATION_FAIL_STATUS1, sc_.PullDownList[2].Listindex);
            }
            else
            {
                // A disabled row resends the last-read code instead of a selection, cast to byte.
                localByte = (byte)db_.getFailStatus1Code(); // 通信で取得した値を再度送信
            }
            // Example: analog 1, pulse 2, contact 1 code 1 and contact 2 code 1 give 0x01 | 0x08 |
            // 0x10 | 0x20 = 0x39. Each code must fit below the next field's shift; a contact 1
            // code of 2 would set bit 5, the contact 2 position.
            sendData = (byte)(sendData | (localByte << 4));

            // 入力禁止の場合、設定しない。
            if (sc_.LabelList[3].Enabled)
            {
                localByte = db_.getComboCode(MAGNEWConstant.APPLICATION_FAIL_STATUS2, sc_.PullDownList[3].Listindex);
            }
            else
            {
                localByte = (byte)db_.getFailStatus2Code(); // 通信で取得した値を再度送信
            }
            sendData = (byte)(sendData | (localByte << 5));

            return sendData;
        }

        //****************************************************
        // 確認メッセージを表示し、結果を返す
        // @param int msgNo 警告メッセージ識別
        // @return 0:続行 1:中止
        //****************************************************
        private int CheckMsg(int msgNo)
        {
            // msgNo 0 shows 10165 and 1 shows 10341; any other value leaves the text empty but
            // still shows the dialog.
            int ret = 0;
            string mes = "";
                        
            switch (msgNo)  
            {
                case 0:
                    mes = rm_.GetString("10165");   // 10165「変更は保存されていません。」
                    break;
                case 1:
                    mes = rm_.GetString("10341");   // 10341 よろしいですか?
                    break;
            }

            // Button2 is the default; only an explicit Yes continues.
            if (CommonCommand.QuestionMessage(mes, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, mes + ", " + rm_.GetString("10079"));//「10079      はい」
            }
            else
            {
                // Any answer other than Yes cancels: 1 is returned, which preCheck passes on.
                ret = 1;
                log_.write_log(title_, mes + ", " + rm_.GetString("10080"));//10080        いいえ
            }
            return ret;

        }

        //******************************************
        // ログ出力
        //******************************************
        private void writeLog()
        {
            string workString = "";

            // Each part is a caption plus the selected ListItem entry; Listindex must be a valid
            // index into ListItem or the lookup throws.
            workString = sc_.LabelList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex]; 
            workString = workString + ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex] ;
            // Disabled contact rows are left out, matching what preCheck compares and what
            // getSendData takes from the screen.
            if (sc_.LabelList[2].Enabled)
            {
                workString = workString + ", " + sc_.LabelList[2].Value + " " + sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex];
            }
            if (sc_.LabelList[3].Enabled)
            {
                workString = workString + ", " + sc_.LabelList[3].Value + " " + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
            }
            log_.write_log(Title, workString);    //フェイルセーフ動作方向
        }
    }

    //**************************************************
    // クラス概要：TV フロー方向ベース処理
    // 備　　　考：TV側の処理に合わせて親クラスにメソッドを追加していく
    //           （MenuForm.ColControlが引数に複数あるメソッドはここで定義する）
    //**************************************************
    public abstract class MAGNEWPnlFlowDirectionForm : MAGNEWForm
    {
        //**************************************************
        // 🏠ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //**************************************************
        public abstract int btnHome_Click(int index);

        //**************************************************
        // (📋)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //**************************************************
        public abstract int btnSummary_Click(int index);

        //**************************************************
        // (⚙)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //**************************************************
        public abstract int btnSetting_Click(int index);

        //**************************************************
        // (📋)ボタン押下時
        // @param index ボタンインデックス
        // @return 処理結果
        //**************************************************
        public abstract int btnView_Click(int index);

        /// <summary>
        /// Needs no setup; layout comes from GetInstance.
        /// </summary>
        public MAGNEWPnlFlowDirectionForm()
        {
        }

        // TV共通処理
        public ScreenControl GetInstance()
        {
            // Returns a new ScreenControl on each call, so each caller fills its own copy.
            ScreenControl screenControl = new ScreenControl();
            // Two labels, two drop-downs and four command buttons, each created with false as the
            // first ColControl argument and "1" in the string slot; indexes past these lengths
            // would throw.
            screenControl.LabelList = new ColControl[]
            {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            screenControl.PullDownList = new ColControl[]
            {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            screenControl.CmdButtonList = new ColControl[]
            {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            return screenControl;
        }
    }
}
