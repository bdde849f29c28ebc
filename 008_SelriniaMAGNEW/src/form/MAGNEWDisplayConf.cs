/*
 * Shows and edits what the device display presents: the main display item, the two sub-display
 * values for that item shown as text, and, on 4W devices, two decimal-place settings.
 * designDisplay sets up one page and binds com_ and db_; readCommand fetches the alarm
 * configuration block and, on 4W only, the decimal places, then setData fills the screen through
 * setSubDisplay and setDecimalPlace. The Enabled state of labels 3 and 4 acts as the shared marker
 * of which decimal combos are in use, and sendData, writeLog and preCheck all read it. preCheck
 * asks for confirmation before leaving or reloading only when the screen differs from db_.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.MAGNEW.form;


namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// Screen class for the display settings; its handlers return continue, cancel or view codes to
    /// the shared form logic.
    /// </summary>
    public class MAGNEWDisplayConf : MAGNEWPnlTwoColsForm
    {
        //リソース
        private ResourceManager rm_;

        //デバッグログ
        private LogOut log_;

        //マグネトデータベース
        private MAGNEWDatabase db_;

        //MAGNEW通信
        private MAGNEWCommunication com_;

        //画面情報
        private ScreenControl sc_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWDisplayConf()
        {
            // The constructor takes only the resource manager, logger and screen holder; com_ and
            // db_ are bound in designDisplay.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();
        }

        /// <summary>
        /// フォーム初期表示イベント
        /// </summary>
        public override bool designDisplay()
        {
            // Every later method that talks to the device or reads db_ depends on these
            // assignments.
            com_     = (MAGNEWCommunication)comStack_;
            db_      = (MAGNEWDatabase)comStack_.db;
            int type = db_.DeviceType;
            //タイトル
            this.title_ = rm_.GetString("30003");

            //ラベル
            ArrayList alObject = new ArrayList();

            //「Display E1 Setup」のみハードコードで設定
            float sizeMatch = 0f;
            // Only a 4W device on a US-English OS gets the 7.75 size for the sub-display labels.
            // Otherwise 0 is passed.
            if (type == (int)MAGNEWConstant.DEVICE.TYPE_4W &&
                Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                sizeMatch = 7.75f;
            }

            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("30047"), 0, null, false, "0", "", "", "", "");
            string[] displayList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_DISPLAY);
            sc_.PullDownList[0] = new ColControl(true, true, 0, "", 0, displayList, false, "0", "", "", "", "");
            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("30048"), 0, null, false, "0", "", "", "", "");
            // Labels 8 and 9 have no fixed text; setSubDisplay fills them with the sub-display
            // values for the selected item.
            sc_.LabelList[8] = new ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", sizeMatch );
            sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("30049"), 0, null, false, "0", "", "", "", "");
            sc_.LabelList[9] = new ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", sizeMatch);
            sc_.LabelList[3] = new ColControl(true, true, 0, rm_.GetString("30050"), 0, null, false, "0", "", "", "", "");
            // Both decimal-place combos share this list, so one Listindex-to-code mapping serves
            // both.
            string[] decimalList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_DECIMAL_PLACE);
            sc_.PullDownList[3] = new ColControl(true, true, 0, "", 0, decimalList, false, "0", "", "", "", "");
            // A 2W device never uses the first decimal combo. Nothing later in this class enables
            // it for 2W, because setDecimalPlace acts only on 4W.
            if (type == (int)MAGNEWConstant.DEVICE.TYPE_2W)
            {
                sc_.LabelList[3].Enabled = false;
                sc_.PullDownList[3].Enabled = false;
            }
            sc_.LabelList[4] = new ColControl(true, true, 0, rm_.GetString("30089"), 0, null, false, "0", "", "", "", "");
            sc_.PullDownList[4] = new ColControl(true, true, 0, "", 0, decimalList, false, "0", "", "", "", "");
            // The second decimal combo is used only on a 4W device that is not in single range.
            if (type == (int)MAGNEWConstant.DEVICE.TYPE_2W ||
                (type == (int)MAGNEWConstant.DEVICE.TYPE_4W && db_.getRangeIndex() == (int)MAGNEWConstant.RANGE.SINGLE_RANGE))
            {
                sc_.LabelList[4].Enabled = false;
                sc_.PullDownList[4].Enabled = false;
            }

            //コマンドボタン
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "");
            // Button order sets the btnCommand_Click indexes: 0 returns to the menu, 1 reloads, 2
            // sends.
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "");
            sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "");

            //描画データ作成
            alObject.Add(sc_);

            // One ScreenControl makes one page, so page stays 0.
            alScreenObject = alObject;

            //ページ番号
            page = 0;

            //表示している画面
            screenControl = (ScreenControl)this.alScreenObject[this.page];

            // false: designing the screen does not trigger a transition.
            return false;
        }

        /// <summary>
        /// マニュアル表示機能
        /// </summary>
        public override void dispManual()
        {
            string manualFilepath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            // Opens the manual file at the display configuration section.
            manualShow(manualFilepath, MAGNEWConstant.MANUAL_DISPLAY_CONF);
        }

        /// <summary>
        /// 機器データ収集処理
        /// </summary>
        /// <returns>true：正常、false：エラー</returns>
        public override bool collectdata()
        {
            // Passes false so reads already recorded in db_ are skipped.
            return readCommand(false);
        }

        /// <summary>
        /// フォーム初期表示
        /// </summary>
        /// <returns>true：画面表示する、false：画面表示しない</returns>
        public override bool show()
        {
            // Returning false means the form does not request a display of its own here.
            return false;
        }

        /// <summary>
        /// コマンド初期設定ボタンクリックイベント
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>画面遷移先インデックス</returns>
        public override int btnCommand_Click(int index)
        {
            // Stays on this screen unless case 0 passes preCheck.
            int nextView = (int)Constant.ViewName.DUMMY;

            switch (index)
            {
                case 0:
                    // A nonzero result from preCheck means the user cancelled, so the view does
                    // not change.
                    if (preCheck(0) == 0)
                    {
                        nextView = (int)Constant.ViewName.VIEW_CMD_MENU;
                    }
                    break;

                case 1:
                    if (preCheck(1) == 0)
                    {
                        // Reload ignores the cached read flags and asks the device again for both
                        // blocks.
                        readCommand(true);
                    }
                    break;

                case 2:
                    // sendData asks its own overwrite question, so no preCheck runs before it.
                    sendData();
                    break;
            }

            return nextView;
        }

        /// <summary>
        /// SETUPメニューボタンクリックイベント
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>メニューインデックス</returns>
        public override int btnMenu_Click(int index)
        {
            // Every menu button index leads to SETUP.
            int nextMenu = (int)Constant.MenuName.SETUP;
            return nextMenu;
        }

        /// <summary>
        /// コンボチェンジイベント
        /// </summary>
        /// <param name="index">コンボボックスインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int selectChange(int index)
        {
            //(index==0)：ComboBox0※表示項目コンボ
            if (index == 0)
            {
                //指定された表示に対し、ユーザ設定値を画面に反映
                int code = db_.getComboCode(MAGNEWConstant.APPLICATION_DISPLAY, sc_.PullDownList[0].Listindex);
                // The sub-displays must be set before the decimal places: setSubDisplay may
                // disable the decimal controls, and setDecimalPlace may enable them again for the
                // rate item on 4W.
                setSubDisplay(code);
                setDecimalPlace(code);
            }

            //共通処理へ
            return (int)Constant.RetProcess.CONTINUE;
        }

        /// <summary>
        /// HOMEタブクリックイベント
        /// </summary>
        /// <param name="index">タブページインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int btnHome_Click(int index)
        {
            // Tab switches ask about unsaved edits using message 0.
            return preCheck(0);
        }

        /// <summary>
        /// Summaryタブクリックイベント
        /// </summary>
        /// <param name="index">タブページインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// Settingタブクリックイベント
        /// </summary>
        /// <param name="index">タブページインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// Viewタブクリックイベント
        /// </summary>
        /// <param name="index">タブページインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 画面が呼び出される直前の処理(入力パッド呼出前のみ)
        /// </summary>
        /// <param name="index">項目インデックス</param>
        public override void setInputPadInfo(int index)
        {
        }

        /// <summary>
        /// リードコマンド実行
        /// </summary>
        /// <param name="readFlag">ボタンクリックフラグ</param>
        /// <returns>処理結果(true：正常、false：エラー)</returns>
        private bool readCommand(bool readFlag)
        {
            // result starts true, so when the progress count is zero setData still runs from db_
            // alone.
            bool result = true;
            int progressCount = 0;
            bool[] flgList = null;

            //リトライ時の通信処理成否管理
            if (readFlag)
            {
                // Reload: both flags are false, so both blocks are read again.
                bool[] bRet = { false, false };
                flgList = bRet;
            }
            else
            {
                // A true flag means db_ already holds that block.
                bool[] bRet = { db_.alarm_conf_readflg, 
                                db_.decimal_point_readflg   };
                flgList = bRet;
            }

            //進捗画面のプログレスバー設定値（通信回数分）を取得
            progressCount = comStack_.getProgressCount(flgList);

            // Zero means both blocks are cached, so there is no progress dialog and no device
            // traffic.
            if (progressCount > 0)
            {
                //進捗画面オープン
                comStack_.showProgress(progressCount);

                //読み込んだパラメータ数分通信
                for (int i = 0; i < flgList.Length; ++i)
                {
                    switch (i)
                    {
                        case 0:     //プロトコル④　かつ　画面項目①〜③
                            if (!flgList[i])
                            {
                                //アドレス1、ニモ1
                                ulong retSumCheck = 0;
                                // Reads the block whose first byte setData and sendData treat as
                                // the display item.
                                result = com_.read_alarm_conf(true, 0x01, out retSumCheck);
                            }
                            break;

                        case 1:     //プロトコル⑰　かつ　画面項目④〜⑤
                            if (!flgList[i])
                            {
                                // Only a 4W device is asked for decimal places.
                                if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
                                {
                                    //アドレス1、ニモ1
                                    ulong retSumCheck = 0;
                                    result = com_.read_decimal_place(0x01, out retSumCheck);
                                }
                                else
                                {
                                    // On other devices the skipped read still advances the
                                    // progress bar one step, so it reaches the count that
                                    // getProgressCount gave.
                                    comStack_.setProgressValue();
                                }
                            }
                            break;
                    }

                    // Stops at the first failed read; the screen is not refreshed and nothing is
                    // logged.
                    if (!result) break;
                }

                //進捗画面クローズ
                comStack_.closeProgress();
            }

            //取得した値を画面に反映する
            if (result)
            {
                setData();

                //ログ出力
                writeLog();
            }

            return result;
        }

        /// <summary>
        /// ライトコマンド実行
        /// </summary>
        /// <returns>処理結果(True：正常、False：エラー)</returns>
        private bool sendData()
        {
            // Stays false if the user declines or any write fails.
            bool result = false;

            //『機器の設定を上書きしますか？』
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                //ログ出力
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                //プログレスバーのカウント設定
                comStack_.showProgress(2);


                //プロトコル④データ生成
                int length = db_.alarm_conf.Length;
                // The outgoing block has the same length as the stored one. Only byte 0 comes from
                // the screen; bytes 1 onward are copied from db_.alarm_conf.
                byte[] data = new byte[length];

                //対象:ComboBox0※表示項目コンボ
                data[0] = db_.getComboCode(MAGNEWConstant.APPLICATION_DISPLAY, sc_.PullDownList[0].Listindex);

                //Lines08～16
                for (int i = 1; i < length; ++i)
                {
                    data[i] = db_.alarm_conf[i];
                }

                //プロトコル④
                ulong retSumCheck = 0;
                // The decimal places are sent only after the display item has been written
                // successfully.
                if (com_.write_alarm_conf(0x01, data, out retSumCheck))
                {
                    //表示対象に対する小数点設定を変更する設定を行った場合
                    if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W && 
                        sc_.LabelList[3].Enabled == true)
                    {
                        //対象:ComboBox1※小数点設定コンボ1
                        byte b1 = db_.getComboCode(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, sc_.PullDownList[3].Listindex);

                        //対象:ComboBox2※小数点設定コンボ2
                        byte b2 = 0x00;

                        //Line60
                        if (sc_.LabelList[4].Enabled == true)
                        {
                            // The second byte comes from the combo only when it is enabled.
                            // Otherwise the stored value is sent back, so it does not change.
                            b2 = db_.getComboCode(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, sc_.PullDownList[4].Listindex);
                        }
                        else
                        {
                            //Addr030
                            b2 = db_.decimal_point[1];
                        }
                        //プロトコル⑰データ生成
                        byte[] retVal3 = new byte[2] { b1, b2 };

                        //プロトコル⑰
                        if (com_.write_decimal_place(0x01, retVal3, out retSumCheck))
                        {
                            // A failed decimal place write leaves result false, even though the
                            // display item write has already succeeded.
                            result = true;
                        }
                    }
                    else
                    {
                        // No decimal write is needed, so the second progress step is advanced by
                        // hand and the send counts as a success.
                        comStack_.setProgressValue();
                        result = true;
                    }
                }

                //進捗画面を閉じる
                comStack_.closeProgress();
                
                // The summary is logged only when everything sent was accepted.
                if (result)
                {
                    //ログ出力
                    writeLog();
                }
            }
            else
            {
                //ログ出力
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            return result;
        }

        /// <summary>
        /// データを読込み、画面に反映する
        /// </summary>
        private void setData()
        {
            //Addr051～Addr60
            int code = db_.getDisplayIndex();

            //表示項目
            sc_.PullDownList[0].Listindex = code;

            // setData passes getDisplayIndex directly as both the combo index and the code for the
            // two helpers.
            setSubDisplay(code);

            setDecimalPlace(code);
        }

        /// <summary>
        /// Fills labels 8 and 9 with the two sub-display values for code. When code is not the rate
        /// item, it disables the decimal controls.
        /// </summary>
        private void setSubDisplay(int code)
        {
            //指定された表示に対し、ユーザ設定値を画面に反映
            sc_.LabelList[8].Value = db_.getSubDisplayUp(code);
            sc_.LabelList[9].Value = db_.getSubDisplayDown(code);

            // The decimal controls apply only to the rate item; for any other item all four are
            // disabled here.
            if (code != (int)Constant.DisplayIndex.DISPLAY_RATE)
            {
                //小数点表示
                sc_.LabelList[3].Enabled = false;
                sc_.LabelList[4].Enabled = false;

                sc_.PullDownList[3].Enabled = false;
                sc_.PullDownList[4].Enabled = false;
            }
        }

        /// <summary>
        /// Acts only on 4W devices. It sets which decimal combos are enabled from the display code
        /// and the range, then loads the stored decimal values into the enabled ones.
        /// </summary>
        private void setDecimalPlace(int code)
        {
            //MAG-NEW4の場合
            if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
            {
                // A non-rate item disables all four decimal controls, whatever the range.
                if (code != (int)Constant.DisplayIndex.DISPLAY_RATE)
                {
                    //小数点表示
                    sc_.LabelList[3].Enabled = false;
                    sc_.LabelList[4].Enabled = false;

                    sc_.PullDownList[3].Enabled = false;
                    sc_.PullDownList[4].Enabled = false;
                }
                else if (db_.getRangeIndex() != (int)MAGNEWConstant.RANGE.SINGLE_RANGE)
                {
                    // Rate item on a multi-range 4W device: both decimal combos apply.
                    sc_.LabelList[3].Enabled = true;
                    sc_.LabelList[4].Enabled = true;

                    sc_.PullDownList[3].Enabled = true;
                    sc_.PullDownList[4].Enabled = true;
                }
                else
                {
                    // Rate item on a single-range device: only the first combo is enabled. The
                    // second keeps its earlier state, so it stays disabled if it was disabled
                    // before.
                    sc_.LabelList[3].Enabled = true;

                    sc_.PullDownList[3].Enabled = true;
                }

                if (sc_.LabelList[3].Enabled == true)
                {
                    // decimal_point[0] belongs to the first combo and decimal_point[1] to the
                    // second, the same order sendData writes.
                    sc_.PullDownList[3].Listindex = db_.getComboIndex(
                        MAGNEWConstant.APPLICATION_DECIMAL_PLACE,
                        db_.decimal_point[0]);
                }

                if (sc_.LabelList[4].Enabled == true)
                {
                    sc_.PullDownList[4].Listindex = db_.getComboIndex(
                        MAGNEWConstant.APPLICATION_DECIMAL_PLACE,
                        db_.decimal_point[1]);
                }
            }
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        private void writeLog()
        {
            //ログ出力
            string logStr = "";
            // Logs the display item and the two sub-display texts every time. The decimal settings
            // appear only on a 4W device and only for combos whose labels are enabled.
            string str_0  = sc_.LabelList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
            string str_1  = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[8].Value;
            string str_2  = ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[9].Value;
            string str_3  = "";
            string str_4  = "";
            if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
            {
                if (sc_.LabelList[3].Enabled == true)
                {
                    str_3 = ", " + sc_.LabelList[3].Value + " " + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
                }
                if (sc_.LabelList[4].Enabled == true)
                {
                    str_4 = ", " + sc_.LabelList[4].Value + " " + sc_.PullDownList[4].ListItem[sc_.PullDownList[4].Listindex];
                }
            }
            logStr = str_0 + str_1 + str_2 + str_3 + str_4;

            // Both a successful read and a successful send write this same summary.
            log_.write_log(this.Title, logStr);
        }

        /// <summary>
        /// 画面の値を再送するかどうか判定する
        /// </summary>
        /// <param name="msgNo">表示メッセージ番号</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        private int preCheck(int msgNo)
        {
            // 0 lets the caller go on, either because nothing changed or because the user answered
            // Yes.
            int result = 0;
            int check = 0;
            bool ret = true;

            //対象:ComboBox0※表示項目コンボ
            check = db_.getDisplayIndex();

            //Addr051～Addr060
            if (check == sc_.PullDownList[0].Listindex)
            {
                bool same = true;

                //MAG-NEW4の場合
                if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
                {
                    // A decimal combo is compared only if its label is enabled; disabled combos
                    // count as unchanged.
                    if (sc_.LabelList[3].Enabled == true)
                    {
                        //対象:ComboBox1※小数点設定コンボ1
                        check = db_.getComboIndex(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, db_.decimal_point[0]);
                        same = (check == sc_.PullDownList[3].Listindex);
                    }

                    // The second decimal comparison is skipped once the first one already differs.
                    if (same && sc_.LabelList[4].Enabled == true)
                    {
                        //対象:ComboBox2※小数点設定コンボ2
                        check = db_.getComboIndex(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, db_.decimal_point[1]);
                        same = (check == sc_.PullDownList[4].Listindex);
                    }
                }

                if (same)
                {
                    // No differences, so no question is asked.
                    ret = false;
                }
            }

            if (ret)
            {
                // There are unsaved edits: the answer decides whether the caller goes on.
                result = CheckMsg(msgNo);
            }

            return result;
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msgNo">表示メッセージ番号</param>
        private int CheckMsg(int msgNo)
        {
            // Message 0 is asked before leaving and message 1 before reloading.
            int result = 0;
            string sMsg = "";

            switch (msgNo)
            {
                //'at setup'
                case 0:
                    sMsg = rm_.GetString("10165");
                    break;

                //'to send'
                case 1:
                    sMsg = rm_.GetString("10341");
                    break;
            }

            // The No button is the default, so a plain Enter keeps the user here with the edits
            // kept.
            if (CommonCommand.QuestionMessage(sMsg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, sMsg + ", " + rm_.GetString("10079"));
            }
            else
            {
                // Any answer other than Yes returns CANCELLED, which callers treat as a stop.
                result = (int)Constant.RetProcess.CANCELLED;
                log_.write_log(title_, sMsg + ", " + rm_.GetString("10080"));
            }

            return result;
        }
    }
}
