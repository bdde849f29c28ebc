/*
 * Lets the operator view and change whether the device uses the ideal-gas or the saturated-steam
 * formula. collectdata binds db_ and com_ from comStack_ and then calls setData, which maps the
 * stored formula onto pull-down index 0 or 1. setData, checkChange and sendData all depend on that
 * binding having run first. The Read button re-reads the volmass status and refreshes the
 * pull-down. Execute rewrites the two low bits of volmass after two confirmations, then repeats
 * NVM writes and switches mode. Back and the menu buttons first go through preCheck, which asks
 * before leaving if the pull-down differs from the stored formula.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Threading;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

using log = Selrinia.Comm.SFCabst.LogOut;

namespace Selrinia.SCT.form
{
    public class SCTMeasuringGas : SCTCompensationForm
	{
        // コンボボックスの項目
        private enum COB_ITEM { IDEAL_GAS, SATURATED_STEAM };

        // リソースマネージャ
        private ResourceManager rm_ = null;

        // ログ
        private log log_ = null;

        /// <summary>
        /// Database object taken from comStack_ in collectdata; it is null until then, so setData,
        /// checkChange and sendData must not run before collectdata.
        /// </summary>
        private SCTDatabase db_ = null;

        // 画面外層
        private SCTForm.ScreenControl sc_ = null;

        // 通信
        private SCTCommunication com_ = null;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTMeasuringGas()
        {
            // リソースマネージャの取得
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // ログ
            log_ = log.GetInstance();

            // 画面外層作成
            sc_ = GetInstance();
        }


        /// <summary>
        /// 画面の表示メソッド
        /// </summary>
        /// <returns>true:一つ前のメニューに戻る</returns>
        public override bool show()
        {
            // Returning false means showing this screen never by itself returns to the previous
            // menu.
            return false;
        }

        /// <summary>
        /// 選択変更
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// メニュー
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// 入力ボタン設定
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override void setInputPadInfo(int index)
        {
            // 未使用
        }


        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // ファイルのパス取得
            string strPath = getFilePath(SCTConstant.DEVICE_SCT);

            // マニュアル表示
            manualShow(strPath, SCTConstant.MANUAL_MEASURING_GAS);
        }

        /// <summary>
        /// 「Home」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // Home, Summary, Setting and View all return preCheck(0). The result is 0 when the
            // pull-down still matches the stored formula or the user agrees to leave, and 1 when
            // the user declines.
            return preCheck(0);
        }

        /// <summary>
        /// 「Summary」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 「Setting」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 「View」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 画面を表示するために必要な情報を構築し
        /// 表示フォームのコントロールを作成する
        /// </summary>
        /// <returns>false:描画なし</returns>
        // throws ResourceException
        public override bool designDisplay()
        {
            // コンボボックス作成
            ArrayList cbList = new ArrayList();
            // Item order must match COB_ITEM: index 0 is IDEAL_GAS and index 1 is SATURATED_STEAM.
            // setData, checkChange and sendData all rely on this order.
            string[] csArr =
			{
				rm_.GetString("20185"),
				rm_.GetString("20186")
			};

            // タイトルの取得
            title_ = rm_.GetString("20016");

            // The caption of this label also starts every log line written by setData.
            sc_.LabelList[0] =
                new SCTForm.ColControl(true, true, 1, rm_.GetString("20184"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.PullDownList[0] =
                new SCTForm.ColControl(true, true, 0, "", 0, csArr, false, "0", "", "", "", "", 0f);
            // Command buttons 0 to 3 created here are the indices 0 to 3 handled in
            // btnCommand_Click.
            sc_.CmdButtonList[0] =
                new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[1] =
                new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[2] =
                new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[3] =
                new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0f);
            // The form has a single page, so alScreenObject holds only sc_ and page 0 selects it.
            cbList.Add(sc_);
            alScreenObject = cbList;
            page = 0;
            screenControl = (SCTForm.ScreenControl)alScreenObject[page];

            return false;
        }

        /// <summary>
        /// データ収集
        /// </summary>
        public override bool collectdata()
        {
            // These casts bind the database and communication objects that every later method
            // uses. setData then sets the pull-down from the stored formula.
            db_ = (SCTDatabase)comStack_.db;
            com_ = (SCTCommunication)comStack_;

            setData();

            return true;
        }


        /// <summary>
        /// コマンドボタンの処理
        /// コマンドボタンが押されると通知される
        /// </summary>
        /// <param name="index">コマンドボタンのindex</param>
        /// <returns>0:戻らないのでそのまま描画
        ///        1:前のメニューに戻る
        ///        2:終了
        ///        3:戻らないが描画更新</returns>
        public override int btnCommand_Click(int index)
        {
            // ret stays 0 (redraw without leaving) unless a case below sets it to 2, which ends
            // the screen according to the return contract above.
            int ret = 0;
            switch (index)
            {
                case 0:
                    // 戻る
                    if (preCheck(0) == 0)
                    {
                        // The screen ends only when nothing changed or the user accepted
                        // discarding the selection.
                        ret = 2;
                    }
                    break;
                case 1:
                    // 読込み
                    if (preCheck(1) == 0)
                    {
                        // The pull-down is refreshed from the database only after a successful
                        // read; after a failure the current selection stays as it is.
                        if (readData())
                        {
                            setData();
                        }
                    }
                    break;
                case 2:
                    // 実行
                    if (sendData())
                    {
                        // Execute runs without preCheck because sending the selection is the
                        // action itself. The screen closes only when sendData returns true.
                        ret = 2;
                    }
                    break;
                case 3:
                    // 不揮発
                    nonVol();
                    break;
                default:
                    break;
            }

            return ret;
        }


        /// <summary>
        /// データ読込み
        /// </summary>
        /// <returns></returns>
        private bool readData()
        {
            bool ret = false;
            ulong rcd;

            // A one-step progress bar wraps the single read and is closed whether or not the read
            // succeeds.
            comStack_.showProgress(1);

            // Only the boolean result decides success; the code in rcd is not examined.
            if (com_.read_volmass_status(true, 1, out rcd))
            {
                ret = true;
            }
            comStack_.closeProgress();

            return ret;
        }


        /// <summary>
        /// データセット
        /// </summary>
        private void setData()
        {
            // Every formula other than FOMULAR_SATURATED_STEAM is shown as the first item, so
            // index and log text default to item 0.
            int index = 0;
            string log = rm_.GetString("20185");

            // Mulvalue解析
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                index = 1;
                log = rm_.GetString("20186");
            }

            sc_.PullDownList[0].Listindex = index;
            // The log line is the label caption followed by the name of the item now selected.
            writeLog(sc_.LabelList[0].Value + " " + log);
        }


        /// <summary>
        /// データ送信
        /// </summary>
        /// <returns></returns>
        private bool sendData()
        {
            bool ret = false;
            // Masking with 0xFC keeps all volmass bits except the low two, which are rebuilt below
            // from the selection.
            byte data = (byte)(db_.volmass & 0xFC);
            byte mv1 = 2;
            byte mv0 = 0;
            string msg = rm_.GetString("20187");
            string nvmmsg = rm_.GetString("20190");

            // Mulvalue0:10、1:00
            if (sc_.PullDownList[0].Listindex == (int)COB_ITEM.IDEAL_GAS)
            {
                // The confirmation and completion texts follow the selected item; the values set
                // above belong to the saturated-steam case.
                msg = rm_.GetString("20188");
                nvmmsg = rm_.GetString("20191");
                mv1 = 0;
                // For ideal gas, bit 1 is cleared and bit 0 keeps its current value; for saturated
                // steam, bit 1 is set and bit 0 is cleared. Example: volmass 0x07 gives data 0x04,
                // so steam writes 0x06 and ideal gas writes 0x05.
                mv0 = (byte)(db_.volmass & 0x01);
            }

            // 確認メッセージダイアログ
            if (CommonCommand.QuestionMessage(msg,
                      "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // bnvm becomes true only after the volmass write, the NVM loop and the mode switch
                // have all succeeded. It gates the completion log and dialog. Both confirmations
                // default to No; declining either logs the refusal and returns false without
                // writing.
                bool bnvm = false;

                // ログを出力する
                writeLog(msg + ", " + rm_.GetString("10079"));

                // 再確認メッセージダイアログ
                if (CommonCommand.QuestionMessage(rm_.GetString("20277"),
                     "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // ログを出力する
                    writeLog(rm_.GetString("20277") + ", " + rm_.GetString("10079"));

                    // A three-step progress bar is advanced once per NVM pass and closed below on
                    // the normal path.
                    comStack_.showProgress(3);
                    ulong rcd = 0;
                    ulong sub;
                    unchecked
                    {
                        // The sum is at most 0xFE (data at most 0xFC, plus at most 2), so the byte
                        // cast keeps every bit.
                        byte wdata = (byte)(data + mv1 + mv0);

                        if (com_.write_volmass_status(1, wdata, out rcd))
                        {
                            ret = true;
                            // writeNVM is repeated while it reports rcd 1, with a progress step
                            // and a 3-second pause each time. Any other rcd ends the loop as
                            // finished. A failed call ends it with ret false, which also skips the
                            // mode switch.
                            while (true)
                            {
                                // 書込み
                                if (!comStack_.writeNVM(1, out sub, out rcd))
                                {
                                    ret = false;
                                    break;
                                }

                                if (rcd != 1)
                                    break;

                                comStack_.setAddProgressValue();
                                Thread.Sleep(3000);
                            }

                            if (ret)
                            {
                                // モード変更
                                if (!comStack_.write_switch_mode(1, out rcd))
                                {
                                    comStack_.closeProgress();
                                    return true;
                                }
                                // After the mode switch, the code waits 8 seconds before treating
                                // the write as complete.
                                Thread.Sleep(8000);

                                bnvm = true;
                            }
                        }
                    }
                    comStack_.closeProgress();

                    if (bnvm)
                    {
                        // ログを出力する
                        writeLog(nvmmsg);

                        // 情報メッセージダイアログ
                        CommonCommand.InformationMessage(rm_.GetString("20189"), "");
                        writeLog(rm_.GetString("20189") + ", " + rm_.GetString("10232"));
						
                        // When this line is reached, the NVM sequence has completed and the
                        // information dialog has been shown and logged.
                        ret = true;
                    }
                }
                else
                {
                    // ログを出力する
                    writeLog(rm_.GetString("20277") + ", " + rm_.GetString("10080"));
                }
            }
            else
            {
                // ログを出力する
                writeLog(msg + ", " + rm_.GetString("10080"));
            }

            return ret;
        }


        /// <summary>
        /// log出力
        /// </summary>
        /// <param name="msg">メッセージ</param>
        private void writeLog(string msg)
        {
            // Every log line passes the screen title as its first argument.
            log_.write_log(Title, msg);
        }



        /// <summary>
        /// 前チェック
        /// </summary>
        /// <param name="msgNo">メッセージ配列番号</param>
        /// <returns>0:OK 1:BACK</returns>
        private int preCheck(int msgNo)
        {
            int ret = 0;

            // 変更データの有無をチェックする
            if (checkChange())
            {
                // The dialog appears only when the selection differs from the stored formula;
                // otherwise 0 is returned without asking.
                return checkMsg(msgNo);
            }

            return ret;
        }


        /// <summary>
        /// 変更データの有無をチェックする
        /// </summary>
        /// <returns></returns>
        private bool checkChange()
        {
            bool ret = true;
            int index = 0;

            // This mapping must mirror setData: saturated steam is index 1 and any other formula
            // is index 0.
            if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                index = 1;
            }

            // Equal indices mean there is no unsaved change.
            if (index == sc_.PullDownList[0].Listindex)
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// 確認メッセージダイアログ
        /// </summary>
        /// <param name="msgNo">メッセージ配列番号</param>
        private int checkMsg(int msgNo)
        {
            int ret = 0;
            string strMsg = "";

            // Only message numbers 0 and 1 have texts. Any other number leaves strMsg empty, but
            // the dialog is still shown.
            switch (msgNo)
            {
                // 初期化処理
                case 0:
                    strMsg = rm_.GetString("10165");
                    break;

                // 読込み
                case 1:
                    strMsg = rm_.GetString("10341");
                    break;

                default:
                    break;
            }

            // No is the default button; any answer other than Yes returns 1 and logs the refusal.
            if (CommonCommand.QuestionMessage(strMsg,
                "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                writeLog(strMsg + ", " + rm_.GetString("10079"));
            }
            else
            {
                ret = 1;
                writeLog(strMsg + ", " + rm_.GetString("10080"));
            }

            return ret;
        }

    }
}
