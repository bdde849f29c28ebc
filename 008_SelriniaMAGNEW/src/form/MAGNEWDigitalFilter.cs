/*
 * Shows and edits the device's digital filter settings: damping, averaging mode with its
 * moving-average time, and spike cut method with its cut level and cut time. designDisplay lays
 * out a single page and binds com_ and db_; collectdata and the reload button call readCommand,
 * which queries the device for each parameter not yet read and then copies the values from db_
 * into the controls through setData. The send button runs sendData, which packs the screen values
 * into byte arrays and writes damping, averaging and spike cut in that order. Before leaving or
 * reloading, preCheck compares the screen with db_ and asks for confirmation only if they differ.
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
    /// Screen class for the digital filter settings; its handlers return codes that tell the shared
    /// form logic whether to continue, cancel or change view.
    /// </summary>
    public class MAGNEWDigitalFilter : MAGNEWPnlTwoColsForm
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

        //↓↓↓↓↓入力ダンピング外部化 add-str 2013/11/25
        private static readonly string INPUTPAD_MIN_DAMPING_2W = "0.5";
        /// <summary>
        /// Lower bound for the damping input: designDisplay picks the 4W value for a TYPE_4W device
        /// and the 2W value for any other type.
        /// </summary>
        private static readonly string INPUTPAD_MIN_DAMPING_4W = "0.1";
        //↑↑↑↑↑入力ダンピング外部化 add-end 2013/11/25

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWDigitalFilter()
        {
            // The constructor takes only the resource manager, logger and screen holder; the
            // communication and database objects are bound later, in designDisplay.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            sc_ = GetInstance();
        }

        /// <summary>
        /// 表示部品設計
        /// </summary>
        /// <returns>true：画面遷移あり、false：画面遷移なし</returns>
        public override bool designDisplay()
        {
            // com_ and db_ are set only here, so every method that reads or writes the device or
            // db_ depends on designDisplay having run first.
            com_ = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;
            //タイトル
            this.title_ = rm_.GetString("30020");

            //ラベル
            ArrayList alObject = new ArrayList();

            // Row indexes tie the lists together: row 0 is damping, 1 averaging mode, 2 averaging
            // time, 3 spike cut method, 4 cut level, 5 cut time. changeData, setData, preCheck and
            // writeLog all address controls by these numbers.
            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("30006"), 0, null, false, "0", "", "", "", "");
            //↓↓↓↓↓入力ダンピング外部化 add-str 2013/11/25
            string inputMinValue = INPUTPAD_MIN_DAMPING_2W;
            // For example, a TYPE_4W device allows a damping value down to 0.1; every other type
            // stops at 0.5. The upper value is 199.9 in both cases.
            if (db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
            {
                inputMinValue = INPUTPAD_MIN_DAMPING_4W;
            }
            sc_.TextBoxList[0] = new ColControl(true, true, 2, "", 0, null, true, "3", rm_.GetString("30006"), inputMinValue, "199.9", "");
            //↑↑↑↑↑入力ダンピング外部化 add-end 2013/11/25
            sc_.LabelList[14] = new ColControl(true, true, 1, rm_.GetString("10238"), 0, null, false, "0", "", "", "", "");
            sc_.LabelList[1] = new ColControl(true, true, 0, rm_.GetString("30172"), 0, null, false, "0", "", "", "", "");
            // The position of an entry in this list is the Listindex that getComboCode and
            // getComboIndex translate to and from the device code.
            string[] averageList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_AVERAGE);
            sc_.PullDownList[1] = new ColControl(true, true, 0, "", 0, averageList, false, "0", "", "", "", "");
            sc_.LabelList[2] = new ColControl(true, true, 0, rm_.GetString("30173"), 0, null, false, "0", "", "", "", "");
            // The averaging time box takes values from 1.0 to 30.0. getAverageValue later converts
            // that text into two bytes.
            sc_.TextBoxList[2] = new ColControl(true, true, 2, "", 0, null, true, "3", rm_.GetString("30173"), "1.0", "30.0", "");
            sc_.LabelList[3] = new ColControl(true, true, 0, rm_.GetString("30174"), 0, null, false, "0", "", "", "", "");
            string[] spikeList = db_.getSessionComboList(MAGNEWConstant.APPLICATION_SPIKE_CUT);
            sc_.PullDownList[3] = new ColControl(true, true, 0, "", 0, spikeList, false, "0", "", "", "", "");
            sc_.LabelList[4] = new ColControl(true, true, 0, rm_.GetString("30175"), 0, null, false, "0", "", "", "", "");
            // The cut level goes up to 99.9 and the cut time below starts at 0.0, so both fit the
            // d.d or dd.d text that getSpikeValue encodes.
            sc_.TextBoxList[4] = new ColControl(true, true, 2, "", 0, null, true, "3", rm_.GetString("30175"), "1.0", "99.9", "");
            sc_.LabelList[5] = new ColControl(true, true, 0, rm_.GetString("30176"), 0, null, false, "0", "", "", "", "");
            sc_.TextBoxList[5] = new ColControl(true, true, 2, "", 0, null, true, "3", rm_.GetString("30176"), "0.0", "99.9", "");
            //↓↓↓↓↓本リソース修正 2013/11/25
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                // On a Japanese OS the labels for rows 4 and 5 get smaller fonts than the other
                // labels, probably so their text fits.
                sc_.LabelList[4].FontSize = 8.75f;
                sc_.LabelList[5].FontSize = 9.75f;
            }
            //↑↑↑↑↑本リソース修正 2013/11/25

            //コマンドボタン
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "");
            // Button order sets the indexes in btnCommand_Click: 0 goes back to the menu, 1
            // reloads from the device, and 2 sends to the device.
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "");
            sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "");

            //描画データ作成
            alObject.Add(sc_);

            // The screen has one page, so page 0 is the only entry in alScreenObject.
            alScreenObject = alObject;

            //ページ番号
            page = 0;

            //表示している画面
            screenControl = (ScreenControl)this.alScreenObject[this.page];

            // Returning false means designing the layout triggers no screen change.
            return false;
        }

        /// <summary>
        /// マニュアル表示機能
        /// </summary>
        public override void dispManual()
        {
            // Opens the manual file for this device at the digital filter section.
            string manualFilepath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            manualShow(manualFilepath, MAGNEWConstant.MANUAL_DIGITAL_FILTER);
        }

        /// <summary>
        /// 機器データ収集処理
        /// </summary>
        /// <returns>true：正常、false：エラー</returns>
        public override bool collectdata()
        {
            // Passing false lets readCommand skip parameters whose read flags in db_ are already
            // set.
            return readCommand(false);
        }

        /// <summary>
        /// フォーム初期表示
        /// </summary>
        /// <returns>true：画面表示する、false：画面表示しない</returns>
        public override bool show()
        {
            // Returning false here means the form does not request a display of its own at this
            // point.
            return false;
        }

        /// <summary>
        /// コマンド初期設定ボタンクリックイベント
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>画面遷移先インデックス</returns>
        public override int btnCommand_Click(int index)
        {
            // DUMMY means stay on this screen; only case 0 changes it.
            int nextView = (int)Constant.ViewName.DUMMY;

            switch (index)
            {
                // Go back to the command menu. If the user declines the unsaved-changes question,
                // preCheck returns nonzero and the view stays.
                case 0:
                    if (preCheck(0) == 0)
                    {
                        nextView = (int)Constant.ViewName.VIEW_CMD_MENU;
                    }
                    break;

                // Reload every parameter from the device. This case passes readFlag true, so the
                // cached read flags are ignored.
                case 1:
                    if (preCheck(1) == 0)
                    {
                        readCommand(true);
                    }
                    break;

                // Send works without preCheck, because sendData asks its own overwrite question.
                case 2:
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
            // Whatever the index, the menu button always leads to the SETUP menu.
            return (int)Constant.MenuName.SETUP;
        }

        /// <summary>
        /// コンボチェンジイベント
        /// </summary>
        /// <param name="index">コンボボックスインデックス</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        public override int selectChange(int index)
        {
            // index is the pulldown row; only rows 1 and 3 change which input boxes are enabled.
            changeData(index);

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
            // Each tab switch asks to discard unsaved edits with message 0. A nonzero return stops
            // the switch.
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
        //↓↓↓↓↓入力ダンピング外部化 add-str 2013/11/25
        public override void setInputPadInfo(int index)
        {
        }
        //↑↑↑↑↑入力ダンピング外部化 add-end 2013/11/25

        /// <summary>
        /// リードコマンド実行
        /// </summary>
        /// <param name="readFlag">ボタンクリックフラグ</param>
        /// <returns>処理結果(true：正常、false：エラー)</returns>
        private bool readCommand(bool readFlag)
        {
            // result starts true, so when nothing has to be read the screen is still filled from
            // the values already in db_.
            bool result = true;
            int progressCount = 0;
            bool[] flgList = null;

            //リトライ時の通信処理成否管理
            if (readFlag)
            {
                // Reload button: every flag is false, so all three parameters are read again.
                bool[] bRet = { false, false, false };
                flgList = bRet;
            }
            else
            {
                // A true flag means db_ already holds that parameter, so the matching read below
                // is skipped.
                bool[] bRet = { db_.real_damp_readflg,
                                db_.average_readflg,
                                db_.spike_cut_readflg };
                flgList = bRet;
            }

            //進捗画面のプログレスバー設定値（通信回数分）を取得
            progressCount = comStack_.getProgressCount(flgList);

            // A count of zero means nothing needs to be read, and the progress dialog is never
            // opened.
            if (progressCount > 0)
            {
                //進捗画面オープン
                comStack_.showProgress(progressCount);

                //読み込んだパラメータ数分通信
                if (!flgList[0])
                {
                    //アドレス1、ニモ1
                    ulong retSumCheck = 0;
                    // The three reads run in order, damping, averaging, spike cut; each later one
                    // runs only if the previous read succeeded.
                    result = com_.read_real_damping(true, 0x01, out retSumCheck);
                }

                if (result && !flgList[1])
                {
                    //アドレス1、ニモ1
                    ulong retSumCheck = 0;
                    result = com_.read_average(0x01, out retSumCheck);
                }

                if (result && !flgList[2])
                {
                    //アドレス1、ニモ1
                    ulong retSumCheck = 0;
                    result = com_.read_auto_spike_cut(0x01, out retSumCheck);
                }

                //進捗画面クローズ
                comStack_.closeProgress();
            }

            //取得した値を画面に反映する
            if (result)
            {
                // Controls are refreshed only on success. A failed read leaves the previous screen
                // values and skips the log.
                setData();

                //ログ出力
                writeLog();
            }

            return result;
        }

        /// <summary>
        /// ライトコマンド実行
        /// </summary>
        /// <returns>処理結果(true：正常、false：エラー)</returns>
        private bool sendData()
        {
            // Declining the overwrite question returns false without talking to the device.
            bool result = false;

            //『機器の設定を上書きしますか？』
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                //ログ出力
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                //プログレスバーのカウント設定
                comStack_.showProgress(3);

                //取得した値を機器に送信する
                double data0 = double.Parse(sc_.TextBoxList[0].Value.Trim());
                ulong retSumCheck = 0;
                // Each write depends on the previous one succeeding. If averaging fails, spike cut
                // is never sent and result stays false.
                if (com_.write_real_damping(0x01, data0, out retSumCheck))
                {
                    //平均化処理情報の入力データ取得
                    byte[] data1 = getAverageValue();

                    //通信処理
                    if (com_.write_average(0x01, data1, out retSumCheck))
                    {
                        // db_ keeps the averaging bytes only after the device accepts them, so
                        // preCheck and setData compare against what was actually sent.
                        db_.average = data1;
                        //スパイクカット処理情報の入力データ取得
                        byte[] data2 = getSpikeValue();

                        //通信処理
                        if (com_.write_auto_spike_cut(0x01, data2, out retSumCheck))
                        {
                            // Success needs all three writes to succeed.
                            db_.spike_cut = data2;
                            result = true;
                        }
                    }
                }

                //進捗画面を閉じる
                comStack_.closeProgress();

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
        /// 平均化処理情報の入力データ取得
        /// </summary>
        /// <returns>機器へ送信する入力データ３Byte</returns>
        private byte[] getAverageValue()
        {
            // Starts from a copy of the stored block, so bytes this screen does not edit are sent
            // back unchanged.
            byte[] data = (byte[])db_.average.Clone();

            //平均化形態
            data[0] = db_.getComboCode(MAGNEWConstant.APPLICATION_AVERAGE, sc_.PullDownList[1].Listindex);

            //移動平均時間
            if (sc_.PullDownList[1].Listindex == (int)MAGNEWConstant.AVERAGE.ON)
            {
                string sTime = sc_.TextBoxList[2].Value.Trim();
                byte[] time = new byte[2]{0x00, 0x00};
                // The time text is expected in d.d or dd.d form. The whole-number digits go into
                // byte 0 and the tenths digit into the high nibble of byte 1.
                if (double.Parse(sTime) < 10)
                {
                    // Example: "5.5" gives byte 0 = 0x05 and byte 1 = 5 << 4 = 0x50.
                    time[0] = byte.Parse(sTime.Substring(0,1));
                    time[1] = (byte)(int.Parse(sTime.Substring(2,1)) << 4);
                }
                else
                {
                    // Example: "12.3" gives byte 0 = (1 << 4) + 2 = 0x12 and byte 1 = 3 << 4 =
                    // 0x30. The two digits are packed one per nibble.
                    time[0] = (byte)((int.Parse(sTime.Substring(0,1)) << 4) + int.Parse(sTime.Substring(1,1)));
                    time[1] = (byte)(int.Parse(sTime.Substring(3,1)) << 4);
                }
                data[1] = time[0];
                data[2] = time[1];
            }

            // If averaging is not ON, bytes 1 and 2 keep their stored values and only the mode
            // byte changes.
            return data;
        }

        /// <summary>
        /// スパイクカット処理情報の入力データ取得
        /// </summary>
        /// <returns>機器へ送信する入力データ６Byte</returns>
        private byte[] getSpikeValue()
        {
            // Byte 1 holds the method code; bytes 2-3 hold the cut time and bytes 4-5 the cut
            // level. Other bytes come from the stored copy.
            byte[] data = (byte[])db_.spike_cut.Clone();

            //スパイクカット方法
            data[1] = db_.getComboCode(MAGNEWConstant.APPLICATION_SPIKE_CUT, sc_.PullDownList[3].Listindex);

            //02:しきい値方式
            if (sc_.PullDownList[3].Listindex == (int)MAGNEWConstant.SPIKE_CUT.MANUAL)
            {
                //カットレベル設定
                string sLevel = sc_.TextBoxList[4].Value.Trim();
                byte[] level = new byte[2] { 0x00, 0x00 };
                // Same nibble packing as the averaging time. For example, "25.0" becomes 0x25,
                // 0x00 and "7.5" becomes 0x07, 0x50.
                if (double.Parse(sLevel) < 10)
                {
                    level[0] = byte.Parse(sLevel.Substring(0, 1));
                    level[1] = (byte)(int.Parse(sLevel.Substring(2, 1)) << 4);
                }
                else
                {
                    level[0] = (byte)((int.Parse(sLevel.Substring(0, 1)) << 4) + int.Parse(sLevel.Substring(1, 1)));
                    level[1] = (byte)(int.Parse(sLevel.Substring(3, 1)) << 4);
                }
                // The level goes after the time in the block, even though it is read from the
                // screen first.
                data[4] = level[0];
                data[5] = level[1];

                //カット時間設定
                string sTime = sc_.TextBoxList[5].Value.Trim();
                byte[] time = new byte[2] { 0x00, 0x00 };
                if (double.Parse(sTime) < 10)
                {
                    time[0] = byte.Parse(sTime.Substring(0, 1));
                    time[1] = (byte)(int.Parse(sTime.Substring(2, 1)) << 4);
                }
                else
                {
                    time[0] = (byte)((int.Parse(sTime.Substring(0, 1)) << 4) + int.Parse(sTime.Substring(1, 1)));
                    time[1] = (byte)(int.Parse(sTime.Substring(3, 1)) << 4);
                }
                // If the method is not MANUAL, the stored level and time bytes are sent as they
                // are.
                data[2] = time[0];
                data[3] = time[1];
            }

            return data;
        }

        /// <summary>
        /// データを読込み、画面に反映する
        /// </summary>
        private void setData()
        {
            //ダンピング値設定
            sc_.TextBoxList[0].Value = db_.getDamping();

            //平均化形態設定
            sc_.PullDownList[1].Listindex = db_.getComboIndex(MAGNEWConstant.APPLICATION_AVERAGE,
                                                              db_.getAverageCode(db_.average));
            // A disabled box shows resource text 10212 in place of a value. writeLog and preCheck
            // skip it by checking Enabled or the selected mode.
            if (sc_.PullDownList[1].Listindex == (int)MAGNEWConstant.AVERAGE.ON)
            {
                sc_.TextBoxList[2].Enabled = true;
                sc_.TextBoxList[2].Value = db_.getAveragingTime(db_.average);
            }
            else
            {
                sc_.TextBoxList[2].Enabled = false;
                // Resource text 10212 fills boxes that do not apply to the selected mode.
                sc_.TextBoxList[2].Value = rm_.GetString("10212");
            }

            //スパイクカット設定
            sc_.PullDownList[3].Listindex = db_.getComboIndex(MAGNEWConstant.APPLICATION_SPIKE_CUT,
                                                              db_.getSpikeCutCode(db_.spike_cut));
            //02:しきい値方式
            if (sc_.PullDownList[3].Listindex == (int)MAGNEWConstant.SPIKE_CUT.MANUAL)
            {
                //カットレベル設定
                sc_.TextBoxList[4].Enabled = true;
                sc_.TextBoxList[4].Value = db_.getSpikeCutLevel(db_.spike_cut);

                //カット時間設定
                sc_.TextBoxList[5].Enabled = true;
                sc_.TextBoxList[5].Value = db_.getSpikeCutTime(db_.spike_cut);
            }
            else
            {
                sc_.TextBoxList[4].Enabled = false;
                sc_.TextBoxList[4].Value = rm_.GetString("10212");

                sc_.TextBoxList[5].Enabled = false;
                sc_.TextBoxList[5].Value = rm_.GetString("10212");
            }
        }

        /// <summary>
        /// 選択変更時の入力項目制御
        /// </summary>
        /// <param name="index">コンボボックスのインデックス</param>
        private void changeData(int index)
        {
            // On a mode change the boxes are refilled from db_, not from earlier edits. Switching
            // averaging OFF and back ON brings back the device value.
            switch (index)
            {
                //平均化形態
                case 1:
                    if (sc_.PullDownList[1].Listindex == (int)MAGNEWConstant.AVERAGE.ON)
                    {
                        sc_.TextBoxList[2].Enabled = true;
                        // The value comes from the stored averaging block, not from whatever the
                        // box held before it was disabled.
                        sc_.TextBoxList[2].Value = db_.getAveragingTime(db_.average);
                    }
                    else
                    {
                        sc_.TextBoxList[2].Enabled = false;
                        sc_.TextBoxList[2].Value = rm_.GetString("10212");
                    }
                    break;

                //スパイクカット方法
                case 3:
                    //02:しきい値方式
                    if (sc_.PullDownList[3].Listindex == (int)MAGNEWConstant.SPIKE_CUT.MANUAL)
                    {
                        //カットレベル設定
                        sc_.TextBoxList[4].Enabled = true;
                        // The cut level and cut time are reloaded from the stored spike cut block.
                        sc_.TextBoxList[4].Value = db_.getSpikeCutLevel(db_.spike_cut);

                        //カット時間設定
                        sc_.TextBoxList[5].Enabled = true;
                        sc_.TextBoxList[5].Value = db_.getSpikeCutTime(db_.spike_cut);
                    }
                    else
                    {
                        sc_.TextBoxList[4].Enabled = false;
                        sc_.TextBoxList[4].Value = rm_.GetString("10212");

                        sc_.TextBoxList[5].Enabled = false;
                        sc_.TextBoxList[5].Value = rm_.GetString("10212");
                    }
                    break;
            }
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        private void writeLog()
        {
            //ログ出力
            string logStr = "";
            // Builds one log line of label and value pairs. Rows whose boxes are disabled are left
            // out, so the line lists only settings that apply.
            string str_0 = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value.Trim() + " " + sc_.LabelList[14].Value;
            string str_1 = ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
            string str_mobile = "";
            if (sc_.TextBoxList[2].Enabled)
            {
                str_mobile = ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[2].Value.Trim();
            }
            string str_3 = ", " + sc_.LabelList[3].Value + " " + sc_.PullDownList[3].ListItem[sc_.PullDownList[3].Listindex];
            string str_4 = "";
            if (sc_.TextBoxList[4].Enabled)
            {
                str_4 = ", " + sc_.LabelList[4].Value + " " + sc_.TextBoxList[4].Value.Trim();
            }
            string str_5 = "";
            if (sc_.TextBoxList[5].Enabled)
            {
                str_5 = ", " + sc_.LabelList[5].Value + " " + sc_.TextBoxList[5].Value.Trim();
            }
            logStr = str_0 + str_1 + str_mobile + str_3 + str_4 + str_5;

            // Both a successful read and a successful send log this same summary.
            log_.write_log(this.Title, logStr);
        }

        /// <summary>
        /// 画面の値を再送するかどうか判定する
        /// </summary>
        /// <param name="msgNo">表示メッセージ番号</param>
        /// <returns>0：共通処理へ、0以外：処理終了</returns>
        private int preCheck(int msgNo)
        {
            // result 0 means go on. Both the Yes answer and the case of no differences lead there.
            int result = 0;
            int check = 0;
            bool ret = true;

            //ダンピング値判定
            if (db_.getDamping().Equals(sc_.TextBoxList[0].Value))
            {
                //平均化形態判定
                check = db_.getComboIndex(MAGNEWConstant.APPLICATION_AVERAGE, db_.getAverageCode(db_.average));
                // Values are compared as strings. A box holding "1" does not match a stored "1.0"
                // and counts as a change.
                if (check == sc_.PullDownList[1].Listindex)
                {
                    //移動平均時間判定
                    bool sameTime = true;
                    // The averaging time is compared only when averaging is ON, because otherwise
                    // the box shows placeholder text.
                    if (sc_.PullDownList[1].Listindex == (int)MAGNEWConstant.AVERAGE.ON)
                    {
                        string sTime = db_.getAveragingTime(db_.average);
                        sameTime = sTime.Equals(sc_.TextBoxList[2].Value);
                    }

                    if (sameTime)
                    {
                        //スパイクカット方法判定
                        check = db_.getComboIndex(MAGNEWConstant.APPLICATION_SPIKE_CUT, db_.getSpikeCutCode(db_.spike_cut));
                        if (check == sc_.PullDownList[3].Listindex)
                        {
                            bool sameSpike = true;
                            // The cut level and cut time matter only for the MANUAL method; for
                            // other methods they count as unchanged.
                            if (sc_.PullDownList[3].Listindex == (int)MAGNEWConstant.SPIKE_CUT.MANUAL)
                            {
                                string sTemp1 = db_.getSpikeCutLevel(db_.spike_cut);
                                sameSpike = sTemp1.Equals(sc_.TextBoxList[4].Value);

                                if (sameSpike)
                                {
                                    string sTemp2 = db_.getSpikeCutTime(db_.spike_cut);
                                    sameSpike = sTemp2.Equals(sc_.TextBoxList[5].Value);
                                }
                            }

                            if (sameSpike)
                            {
                                // Every field matches the device, so the question is skipped.
                                ret = false;
                            }
                        }
                    }
                }
            }

            if (ret)
            {
                // There are unsaved differences, so the user is asked and the answer decides the
                // return value.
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
            // Message 0 is asked before leaving the screen and message 1 before reloading.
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

            // The No button is the default, so just pressing Enter keeps the user on the screen
            // with the edits kept.
            if (CommonCommand.QuestionMessage(sMsg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, sMsg + ", " + rm_.GetString("10079"));
            }
            else
            {
                // Any answer other than Yes returns CANCELLED, and callers treat that nonzero
                // value as a stop.
                result = (int)Constant.RetProcess.CANCELLED;
                log_.write_log(title_, sMsg + ", " + rm_.GetString("10080"));
            }

            return result;
        }
    }
}
