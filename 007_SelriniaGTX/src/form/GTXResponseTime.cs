/*
 * Runs the transmission-time tab, where the user picks a speed mode from one pulldown, reads that
 * mode from the device and writes it back. designDisplay must run first: it binds the
 * communication stack and database and fills the pulldown and cmbList_ in the same order from the
 * application's response-time list. collectdata then reads the device when needed and selects the
 * pulldown entry whose code equals the database's speed_mod. Leaving the tab, reading and writing
 * ask the user to confirm through preCheck or CheckMsg, and each successful read or write is
 * logged.
 */
using System;
using System.Text;
using System.Resources;
using System.Collections;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// 伝送時間タブ処理クラス（GTX）
    /// </summary>
    public class GTXResponseTime : GTXForm
    {
        /// <summary>
        /// 伝送時間設定
        /// </summary>
        private enum speedType : byte
        {
            /// <summary>速い</summary>
            highSpeed = 0x07,
            /// <summary>標準</summary>
            standard = 0x0A
        }

        #region メンバ変数宣言

        /// <summary>リソースマネージャー</summary>
        private ResourceManager rm_;
        /// <summary>ログ</summary>
        private LogOut log_;

        /// <summary>データベースクラス</summary>
        private GTXDatabase db_;
        /// <summary>通信スタッククラス</summary>
        private GTXCommunication com_;
        /// <summary>セッションコンテキスト</summary>
        private SessionContext session_;

        /// <summary>
        /// Combo entries held in the same order as the pulldown items, so a pulldown Listindex is
        /// also an index into this list; setData, getData and checkChange all rely on that match.
        /// </summary>
        private ArrayList cmbList_ = null;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <returns>なし</returns>
        public GTXResponseTime()
            : base()
        {
            // The resource manager supplies every caption and confirmation message used below by
            // its resource key.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            session_ = app_.getSession();

            //ログ(横取り用)
            log_ = LogOut.GetInstance();
            // Created empty here and refilled on every designDisplay call.
            cmbList_ = new ArrayList();
        }

        /// <summary>
        /// 伝送時間タブ初期画面表示
        /// 
        /// 画面でのスイッチ入力受付前に呼び出されます。
        /// 要求された画面を初期表示するための画面制御テーブルを生成します。
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool designDisplay()
        {
            // The communication stack and database are bound here, not in the constructor, so
            // designDisplay must run before collectdata, readStatus, writeStatus or any change
            // check, since all of them use com_ or db_.
            com_ = (GTXCommunication)comStack_;
            db_ = (GTXDatabase)comStack_.db;

            // The same resource string is the tab title and the text of label 0, which writeLog
            // later puts first in each log line.
            title_ = rm_.GetString("10398");

            // 画面表示のスタイルクラスを取得する。
            ScreenControl screenLabel = GetInstance();

            // Holds a single page, so page 0 below is the only page.
            ArrayList screenList = new ArrayList();

            // ラベル
            screenLabel.LabelList[0] = new ColControl(true,
                true, 0, rm_.GetString("10398"), 0, null, false, "0", "", "", "", "", 0);
            // Labels 1 to 4 start empty and are filled by selectChange from the chosen item's text
            // list.
            screenLabel.LabelList[1] = new ColControl(true,
                true, 0, "", 0, null, false, "0", "", "", "", "", 0);
            screenLabel.LabelList[2] = new ColControl(true,
                true, 0, "", 0, null, false, "0", "", "", "", "", 0);
            screenLabel.LabelList[3] = new ColControl(true,
                true, 0, "", 0, null, false, "0", "", "", "", "", 0);
            screenLabel.LabelList[4] = new ColControl(true,
                true, 0, "", 0, null, false, "0", "", "", "", "", 0);

            // プルダウン
            screenLabel.PullDownList[0] = new ColControl(true, true, 0,
                                                            "", 0, null, false, "", 
                                                            "", "", "", "", 0);

            // Clearing first keeps cmbList_ the same length and order as ListItem when the screen
            // is designed again; without it, old entries would shift the index mapping.
            cmbList_.Clear();
            ArrayList generalList = (ArrayList)app_.getAttribute(GTXConstant.APPLICATION_RESPONSE_TIME);
            // When the list is missing, ListItem is never set and cmbList_ stays empty, so setData
            // selects nothing and selectChange changes no label.
            if (generalList != null)
            {
                screenLabel.PullDownList[0].ListItem = new String[generalList.Count];
                for (int i = 0; i < generalList.Count; i++)
                {
                    screenLabel.PullDownList[0].ListItem[i] = ((ComboInfoMultiText)generalList[i]).name;
                    cmbList_.Add((ComboInfoMultiText)generalList[i]);
                }
            }

            // ボタン
            screenLabel.CmdButtonList[0] = new ColControl(true, true, 1,
                                                          rm_.GetString("10038"), 0, null, false, "", "", "", "", "", 0);
            screenLabel.CmdButtonList[1] = new ColControl(true, true, 1,
                                                          rm_.GetString("10039"), 0, null, false, "", "", "", "", "", 0);
            screenLabel.CmdButtonList[2] = new ColControl(true, true, 1,
                                                          rm_.GetString("10040"), 0, null, false, "", "", "", "", "", 0);
            screenLabel.CmdButtonList[3] = new ColControl(true, true, 1,
                                                          rm_.GetString("10041"), 0, null, false, "", "", "", "", "", 0);
            screenList.Add(screenLabel);

            // Publishing the list and resetting page to 0 lets screenControl point at the layout
            // built above.
            alScreenObject = screenList;
            page = 0;

            // 最初に指定されたページを表示
            screenControl = (GTXForm.ScreenControl)alScreenObject[page];
            return true;
        }

        /// <summary>
        /// 伝送時間初期画面表示：画面データ収集
        /// 
        /// 画面データを作成します。
        /// スイッチを操作する直前に画面データを収集します。  
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool collectdata()
        {
            bool bRet = true;
            // The device is read only when the database flag is unset; otherwise the speed_mod
            // already held in the database is shown.
            if (!db_.high_speed_mode_config_readflg)
            {
                if (!readStatus())
                {
                    bRet = false;
                }
            }

            // On a failed read the pulldown is not updated and nothing is logged.
            if (bRet)
            {
                setData();
                writeLog();
            }
            return bRet;
        }

        /// <summary>
        /// 伝送時間タブ初期画面表示：画面表示
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool show()
        {
            return true;
        }

        /// <summary>
        /// 速い/標準の切り替え
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します。(0-2)</param>
        /// <returns>処理成否</returns>
        public override int selectChange(int index)
        {
            int iRet = 0;

            if (index == 0)//速い/標準
            {
                // 表示内容作成
                int selindex = screenControl.PullDownList[0].Listindex;
                // Guards against no selection (-1) and an index past the cached entries.
                if (selindex >= 0 && cmbList_.Count > selindex)
                {
                    ComboInfoMultiText info = (ComboInfoMultiText)cmbList_[selindex];
                    // Copies at most four texts into labels 1 to 4, since label 0 is the title.
                    // For example, an item with three texts fills labels 1 to 3, and label 4 keeps
                    // whatever text it had before.
                    for (int i = 0; i < info.TextList.Count && i < 4; i++)
                    {
                        screenControl.LabelList[i + 1].Value = (string)info.TextList[i];
                    }
                }
            }
            return iRet;
        }

        /// <summary>
        /// メニューシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-2)</param>
        /// <returns>処理成否</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 横書きボタン押下時の処理実装
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します(0-3)</param>
        /// <returns>処理成否</returns>
        public override int btnCommand_Click(int index)
        {
            int iRet = 0;
            bool ret = false;

            // iRet becomes 1 only when the user leaves the tab; every other button returns 0.
            switch (index)
            {
                case 0://戻る
                    // preCheck asks for confirmation only when the pulldown differs from the
                    // device value; with no change it returns 0 at once.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        iRet = 1;
                    }
                    break;
                case 1://読込
                    // Reading over an unsaved selection asks message 1 first, so a changed
                    // pulldown is replaced only after the user answers Yes.
                    if (preCheck(1) == 0)
                    {
                        ret = readStatus();
                        if (ret)
                        {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 2://書込
                    // Writing always asks for confirmation, whether or not the selection has
                    // changed.
                    if (CheckMsg(rm_.GetString("10205")) == 0)
                    {
                        ret = writeStatus();
                        // After a write only the log is written; the pulldown is left as the user
                        // set it.
                        if (ret)
                        {
                            writeLog();
                        }
                    }
                    break;
                case 3:
                    // The result of nonVol is not used, and the return value stays 0.
                    ret = nonVol();
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// ホームシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-2)</param>
        /// <returns>処理成否</returns>
        public override int btnHome_Click(int index)
        {
            // Returns 1 when the selection differs from the device value and the user answers No,
            // otherwise 0; the same holds for the summary, setting and view sheets below.
            return preCheck(0);
        }

        /// <summary>
        /// サマリーシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-2)</param>
        /// <returns>処理成否</returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// セッティングシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-2)</param>
        /// <returns>処理成否</returns>
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// ビューシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-2)</param>
        /// <returns>処理成否</returns>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 伝送時間取扱説明書参照
        /// </summary>
        /// <returns>なし</returns>
        public override void dispManual()
        {
            string path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, GTXConstant.MANUAL_RESPONSE_TIME);
        }

        /// <summary>
        /// テンキー呼び出し用のパラメータ情報を保持する
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>なし</returns>
        public override void setInputPadInfo(int index)
        {
            return;
        }

        /// <summary>
        /// 状態読み込み
        /// </summary>
        /// <returns>処理成否</returns>
        private bool readStatus()
        {
            bool result = false;
            
            com_.showProgress(CommunicationStack.PROGRESS_STATE_SHOW_READ);
            ulong date;
            // The date output is ignored; on success the value read is expected in the database,
            // where setData reads speed_mod.
            if (com_.read_high_speed_mode_configuration(false, 1, out date))
            {
                result = true;
            }
            // The progress display is closed whether or not the read succeeded.
            com_.closeProgress();
            return result;
        }

        /// <summary>
        /// 状態書き込み
        /// </summary>
        /// <returns>処理成否</returns>
        private bool writeStatus()
        {
            bool result = false;

            // 書込処理中
            com_.showProgress(CommunicationStack.PROGRESS_STATE_SHOW_READ);

            byte mode;
            // The mode to write is the code of the pulldown entry that is selected now.
            getData(out mode);

            ulong date;
            // The device's date output is discarded here, as in readStatus.
            if (com_.write_high_speed_mode_configuration(1, mode, out date))
            {
                result = true;
            }
            // 書込処理完了（消去）
            com_.closeProgress();
            return result;
            
        }

        /// <summary>
        /// 操作ログ設定処理
        /// </summary>
        /// <returns>なし</returns>
        private void writeLog()
        {
            StringBuilder msg = new StringBuilder();
            msg.Append(screenControl.LabelList[0].Value).Append(" ");
            // Logs the title and the selected item's name, so a valid Listindex is needed before
            // writeLog is called.
            msg.Append(screenControl.PullDownList[0].ListItem[screenControl.PullDownList[0].Listindex]);
            log_.write_log(Title, msg.ToString());
        }

        /// <summary>
        /// 画面情報を生成して返します。
        /// </summary>
        /// <returns>画面情報</returns>
        public ScreenControl GetInstance()
        {
            ScreenControl ret = new ScreenControl();
            // The array sizes (5 labels, 1 pulldown, 4 buttons) must cover every index that
            // designDisplay and selectChange write to.
            ret.LabelList = new ColControl[5];
            ret.PullDownList = new ColControl[1];
            ret.CmdButtonList = new ColControl[4];

            return ret;
        }

        #region プライベートメソッド

        /// <summary>
        /// プリメニュー画面へ遷移します。
        /// </summary>
        /// <returns>なし</returns>
        private void prevMenu()
        {
            //画面遷移する
            SessionContext session = app_.getSession();
            // Only the next-display attribute is set here; the move to the function menu is driven
            // by that session value.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

        private void setData()
        {
            // Before designDisplay has bound the database, the pulldown selection is left
            // untouched.
            if (db_ == null)
            {
                return;
            }

            for (int i = 0; i < cmbList_.Count; i++)
            {
                ComboInfo info = (ComboInfo)cmbList_[i];
                // Convert.ToByte throws when a code is outside 0 to 255, so entry codes must fit
                // in a byte.
                byte mode = System.Convert.ToByte(info.code);
                // Selects the first entry whose code matches. For example, with codes [7, 10] and
                // speed_mod 10, Listindex becomes 1; if nothing matches, Listindex keeps its
                // previous value.
                if (db_.speed_mod == mode)
                {
                    screenControl.PullDownList[0].Listindex = i;
                    return;
                }
            }
        }

        private void getData(out byte speedMode)
        {
            int selindex;
            int selcode;
            byte mode;
            selindex = screenControl.PullDownList[0].Listindex;
            // Uses the current Listindex directly, so a valid selection must exist in cmbList_.
            selcode = ((ComboInfo)cmbList_[selindex]).code;
            mode = System.Convert.ToByte(selcode);
            speedMode = mode;
        }
        /// <summary>
        /// 画面の設定値が機器の値から変更されているか
        /// </summary>
        /// <returns>変更されているか</returns>
        private bool checkChange()
        {
            bool ischeck = false;
            int selindex;
            int selcode;
            byte mode;
            selindex = screenControl.PullDownList[0].Listindex;
            selcode = ((ComboInfo)cmbList_[selindex]).code;
            mode = System.Convert.ToByte(selcode);
            // Reports a change only when the selected code differs from the speed_mod the database
            // last held.
            if (db_.speed_mod != mode)
            {
                ischeck = true;
            }
            return ischeck;
        }

        /// <summary>
        /// 入力値確認
        /// </summary>
        /// 
        /// <param name="msgNo">確認メッセージ番号</param>
        /// <returns>0：成功 ／  1：失敗</returns>
        private int preCheck(int msgNo)
        {
            int iRet = 0;
            bool ret = true;

            ret = checkChange();

            if (ret)
            {
                // The confirmation dialog is shown only when something has changed; otherwise 0
                // means proceed.
                iRet = CheckMsg(msgNo);
            }

            return iRet;

        }

        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        /// 
        /// <param name="msg">確認メッセージ</param>
        /// <returns>0：はい ／ 1：いいえ</returns>
        private int CheckMsg(string msg)
        {
            int iRet = 0;
            // The default button is the second one, so pressing Enter at once gives No and returns
            // 1.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                // Each answer is logged with the question text followed by the Yes or No resource
                // string.
                this.log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }
            else
            {
                iRet = 1;
                this.log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            return iRet;

        }

        /// <summary>
        /// 確認メッセージ表示
        /// </summary>
        /// 
        /// <param name="msgNo">確認メッセージ番号</param>
        /// <returns>0：はい ／ 1：いいえ</returns>
        private int CheckMsg(int msgNo)
        {
            string str = "";
            switch (msgNo)
            {
                // Message 0 is used when leaving the tab and message 1 before a read; any other
                // number shows an empty question.
                case 0:
                    str = rm_.GetString("10165");
                    break;
                case 1:
                    str = rm_.GetString("10341");
                    break;
            }
            return CheckMsg(str);
        }
        /// <summary>
        /// Always returns 0 and runs no change check.
        /// </summary>
        public override int checkBack()
        {
            return 0;
        }
        #endregion
    }

}
