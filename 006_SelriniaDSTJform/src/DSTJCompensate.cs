/*
 * Edits and transfers one numeric height value for the device, kept in textBox[3]. textBox[0]
 * holds the last value read or sent, and inputChk compares the two before leaving or saving. The
 * command buttons read the height (collectdata1), write the edited value (collectdata3 through
 * sendData) or read an input value. That input value is turned into a height with the flange
 * factor picked in pullDown[7] (collectdata2). Menu indices 10 to 12 switch the screen between the
 * height view and the flange selection view by toggling visibility.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.DSTJ.form
{
    public class DSTJCompensate : CorrectForm
    {

        // リソース
        private ResourceManager rm;

        // コンストラクタ
        public DSTJCompensate()
        {
            // All captions and messages come from this resource manager, so it has to be set
            // before designDisplay runs.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// 保存・表示データの収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {

            // DataSet loads the stored height into textBox[3], then the copy into textBox[0] makes
            // both values equal, so inputChk does not prompt right after a refresh.
            DataSet();
            // 一応コピー
            textBox[0].Value = textBox[3].Value;
            return true;
        }

        /// <summary>
        /// 最終入力の表示
        /// </summary>
        public override bool designDisplay()
        {
            // Builds every control that the click handlers later index, so this has to run before
            // any of them; topButton[10], topButton[11] and pullDown[7] are created with their
            // flag false and are later shown through Visible.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // タイトル表示
            title_ = rm.GetString("10169");

            // topbutton
            topButton[9] = new ColControl(rm.GetString("10189"), "", 1, true, 0, null);				// GTCOMGTS_639 2009/12/07
            topButton[10] = new ColControl(rm.GetString("10175"), "", 1, false, 0, null);          // GTCOMGTS_639 2009/12/07
            topButton[11] = new ColControl(rm.GetString("10232"), "", 1, false, 0, null);          // GTCOMGTS_639 2009/12/07

            // commandbutton
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[1] = new ColControl(rm.GetString("10039"), "", 1, true, 0, null);
            commandButton[2] = new ColControl(rm.GetString("10040"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);	// ボタン４つの時のみ使われる（それ以外は非表示）

            label[16] = new ColControl(rm.GetString("10255"), "", 0, true, 0, null);       // GTCOMGTS_604 2009/11/09
            label[14] = new ColControl(rm.GetString("10195"), "", 0, true, 0, null);
            label[12] = new ColControl(rm.GetString("10196"), "", 1, true, 0, null);
            label[15] = new ColControl(rm.GetString("10197"), "", 0, true, 0, null);
            // Thirteen flags, all enabled, except that index 7 is cleared below when db.conf_damp
            // is 128 or more.
            ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true };

            if (db.conf_damp >= 128)
            {
                ButtonEnabled[7] = false;
            }
            textBox[3] = new ColControl("", "", 2, true, 0, null);
            // The label list and the factor list are parallel by position; FlangeDataSet reads the
            // factor at the index selected in the label list.
            string[] flangeDamper1 = 
				{
					rm.GetString("10177"),	// '（無し）
					rm.GetString("10178"),	// 'DN50
					rm.GetString("10179"),	// '2B
					rm.GetString("10180"),	// 'DN80
					rm.GetString("10181"),	// '3B
					rm.GetString("10182")	// '4B
				};
            string[] flangeDamper2 = 
				{
					"0.935",
					"1.07",
					"1.07",
					"1.09",
					"1.87",
					"0.873"
				};
            pullDown[7] = new ColControl("", "", 0, false, 0, flangeDamper1);
            // pullDown[0] is never shown and only serves as a lookup table; for example, selection
            // index 3 in pullDown[7] yields the factor "1.09".
            pullDown[0] = new ColControl("", "", 0, false, 0, flangeDamper2);

            // The input pad range of -30 to 30 matches the bounds enforced by checkFlangeSpan.
            InputPad_min = -30;
            InputPad_max = 30;
            return true;
        }

        /// <summary>
        /// Indices 10, 11 and 12 switch to the flange view, back to the height view, or fetch the
        /// flange-based value, and each returns 2; any other index returns 0.
        /// </summary>
        public override int btnMenu_Click(int index)
        {
            int ret = index;
            switch (ret)
            {
                // トップボタン「フランジスパン入力」
                case 10:
                    btnMenuClick10();
                    return 2;

                    // トップボタン「入力画面表示」
                case 11:
                    btnMenuClick11();
                    return 2;

                    // トップボタン「ﾌﾗﾝｼﾞ使用時推奨ﾀﾞﾝﾊﾟ定数取得」
                case 12:
                    btnMenuClick12();
                    return 2;

                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 only when the back command passes its check and moves on; every other path
        /// returns 0 and stays on this screen.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            int ret = index;
            switch (ret)
            {
                // コマンドボタン「戻る」
                case 1:
                    // 「遠隔シール」へ行く
                    // 「戻る」を押した時、リモートシールを表示する
                    if (!inputChk(0))
                    {
                        // When the edited value differs from textBox[0] and the user declines, the
                        // handler leaves without changing screens.
                        break;
                    }
                    // Stores the remote seal form and nextCorrect in the session so that the
                    // caller can open that screen after the 1 is returned.
                    displayRemoteSeal();
                    return 1;

                    // コマンドボタン「保存・設定」
                case 2:
                    if (!inputChk(1))
                    {
                        break;
                    }
                    // Reloading from the device replaces the edited textBox[3] value, so inputChk
                    // asks for confirmation first when the two values differ.
                    collectdata1();
                    break;

                    // コマンドボタン「入力値送信」
                case 3:
                    // sendData asks its own Yes/No question, so no inputChk is run here.
                    sendData();
                    break;

                    // コマンドボタン「設定値取得」
                case 4:
                    nonVol();
                    break;

            }
            return 0;
        }

        /// <summary>
        /// ｺﾏﾝﾄﾞ表示
        /// </summary>
        private void btnMenuClick10()
        {
            // Flange view: hides the height widgets and all four command buttons, relabels
            // label[14] and shows the flange selection list along with the two flange menu
            // buttons.
            topButton[9].Visible = false;
            topButton[10].Visible = true;
            topButton[11].Visible = true;
            commandButton[0].Visible = false;
            commandButton[1].Visible = false;
            commandButton[2].Visible = false;
            commandButton[3].Visible = false;

            label[14].Caption = rm.GetString("10233");
            label[12].Visible = false;
            label[15].Visible = false;
            textBox[3].Visible = false;
            pullDown[7].Visible = true;
        }

        /// <summary>
        /// 本体標準ﾌﾗﾝｼﾞ使用
        /// </summary>
        private void btnMenuClick11()
        {
            // Restores the height view exactly as built by designDisplay and undoes every
            // visibility change made by btnMenuClick10.
            topButton[9].Visible = true;
            topButton[10].Visible = false;
            topButton[11].Visible = false;
            commandButton[0].Visible = true;
            commandButton[1].Visible = true;
            commandButton[2].Visible = true;
            commandButton[3].Visible = true;

            label[14].Caption = rm.GetString("10195");
            label[12].Visible = true;
            label[15].Visible = true;
            textBox[3].Visible = true;
            pullDown[7].Visible = false;
        }

        /// <summary>
        /// ﾌﾗﾝｼﾞ使用ﾀﾞﾝﾊﾟ取得
        /// </summary>
        private void btnMenuClick12()
        {
            // On Yes, the value is read and converted before the screen returns to the height
            // view; on No, it returns to the same view with textBox[3] unchanged.
            if (CommonCommand.QuestionMessage(rm.GetString("10204"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10079"));
                collectdata2();
            }
            else
            {
                write_log(rm.GetString("10204") + ", " + rm.GetString("10080"));
            }

            // Set menu button
            topButton[9].Visible = true;
            // Visibility is reset on both branches so that the screen never stays in the flange
            // view after this prompt.
            topButton[10].Visible = false;
            topButton[11].Visible = false;

            // Set command button
            commandButton[0].Visible = true;
            commandButton[1].Visible = true;
            commandButton[2].Visible = true;
            commandButton[3].Visible = true;

            // Set label value
            label[14].Caption = rm.GetString("10195");
            label[12].Visible = true;
            label[15].Visible = true;

            // Set textbox
            textBox[3].Visible = true;

            // Set pd
            pullDown[7].Visible = false;

        }

        /// <summary>
        /// フランジスパン入力 -30.0 &lt; X &lt; 30.0
        /// </summary>
        /// <returns>OK?</returns>
        private bool checkFlangeSpan()
        {
            // Non-numeric text is not rejected here and returns true. A numeric value outside
            // -30.0 to 30.0, such as -31, shows the matching warning, traces it with ", OK" and
            // returns false; the bounds themselves are accepted.
            bool result = true;
            double iValue = 0;

            string s = textBox[3].Value.Trim();
            if (Check.checkIsNumeric(s))
            {
                iValue = double.Parse(s);

                if (iValue < -30.0)
                {
                    result = false;

                    // ログ出力
                    write_log(rm.GetString("10379") + ", OK");
                    // NGメッセージ
                    CommonCommand.InformationMessage(rm.GetString("10379"), "");
                }
                else if (iValue > 30.0)
                {
                    result = false;

                    // ログ出力
                    write_log(rm.GetString("10380") + ", OK");
                    // NGメッセージ
                    CommonCommand.InformationMessage(rm.GetString("10380"), "");
                }

            }
            return result;
        }

        /// <summary>
        /// ﾃﾞｰﾀ送信
        /// </summary>
        private void sendData()
        {
            // On Yes, an empty or null textBox[3] is sent as 0. textBox[0] is updated to the
            // edited text before the write, whatever the write returns.
            if (CommonCommand.QuestionMessage(rm.GetString("10205"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));
                double iValue = 0;
                if (textBox[3].Value != null && !"".Equals(textBox[3].Value))
                {
                    iValue = Convert.ToDouble(textBox[3].Value);
                }
                // GTCOMGTS_641 2009/12/07 データ不一致時のハングアップ対策
                textBox[0].Value = textBox[3].Value;

                if (collectdata3(iValue))
                {
                    return;
                }
            }
            else
            {
                write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
            }
        }


        /// <summary>
        /// ﾃﾞｰﾀ搬送
        /// 計装高さ
        /// </summary>
        /// <returns></returns>
        public bool collectdata1()
        {
            // Reads the height into the database. DataSet refreshes textBox[3] whenever ulRet is
            // 0, independent of the boolean return, which is what this method reports.
            bool flag = false;
            comStack_.showProgress(1);	// progressbarの表示変更

            ulong ulRet = 0;
            if (comStack_.read_height(true, 1, true, out ulRet))	// GTCOMGTS_648 2009/12/11
            {
                flag = true;
            }

            comStack_.closeProgress();
            if (ulRet == 0)
            {
                // 設定値を表示
                DataSet();
            }
            return flag;
        }

        /// <summary>
        /// ﾌﾗﾝｼﾞ使用ﾀﾞﾝﾊﾟ定数搬送
        /// </summary>
        /// <returns></returns>
        public bool collectdata2()
        {
            bool flag = false;
            comStack_.showProgress(1);	// progressbarの表示変更

            ulong ulRet = 0;
            float input = 0;
            if (comStack_.readInput(1, out ulRet, out input))
            {
                flag = true;
            }

            comStack_.closeProgress();
            // FlangeDataSet runs only when ulRet is 0 and uses the input that readInput produced.
            if (ulRet == 0)
            {
                // 設定値を表示
                FlangeDataSet(input);

                write_log(rm.GetString("10189"));
            }
            return flag;
        }

        /// <summary>
        /// ﾃﾞｰﾀ送信
        /// </summary>
        /// <returns></returns>
        public bool collectdata3(double he)
        {
            // Writes he through write_height. The trace line with the textBox[3] text is only
            // written when the call returns true, and that result is returned.
            bool flag = false;

            comStack_.showProgress(1);	// progressbarの表示変更

            ulong ulRet = 0;
            if (comStack_.write_height(1, he, out ulRet))
            {
                flag = true;
            }

            comStack_.closeProgress();
            if (flag)
            {
                write_log(rm.GetString("10040") + ", " + rm.GetString("10196") + ":" + textBox[3].Value + " " + rm.GetString("10197"));
            }
            return flag;
        }

        private void DataSet()
        {

            // Formats db.height with FLP2SFNString and shows it in textBox[3] without touching
            // textBox[0].
            DSTJDatabase db = (DSTJDatabase)comStack_.db;

            // 計装高さ
            string str = db.height.FLP2SFNString();
            //Trace出力
            textBox[3].Value = str;
            write_log(rm.GetString("10196") + ":" + str + " " + rm.GetString("10197"));

        }

        private void FlangeDataSet(float inp)
        {
            DSTJDatabase db = (DSTJDatabase)comStack_.db;
            FLP flp = new FLP();

            double ganma = 0;
            // Reads the factor from pullDown[0] at the position currently selected in pullDown[7],
            // so the two lists must stay the same length and order.
            ganma = Convert.ToDouble(pullDown[0].ListItem[pullDown[7].Listindex]);

            // Height = inp × url × 25.4 ÷ factor ÷ 1000; for example, inp 2, url 10 and factor
            // 1.07 give 508 ÷ 1.07 ≈ 474.77, then ≈ 0.4748.
            string str = flp.Convert2SFNString((inp * db.url.FLP2Double() * 25.4) / ganma / 1000.0);
            textBox[3].Value = str;
            write_log(rm.GetString("10196") + ":" + str + " " + rm.GetString("10197"));

        }

        /// <summary>
        /// Returns true when the last read or sent value and the edited value are numerically
        /// equal, so "1.5" and "1.50" match. Otherwise the user is asked with the kind 0 (back) or
        /// kind 1 (save) text, and true is returned only on Yes.
        /// </summary>
        private bool inputChk(int kind)
        {
            bool flagr = true;
            double sv = 0;
            double nv = 0;
            string svstr = textBox[0].Value;
            string nvstr = textBox[3].Value;
            if (svstr != null && !"".Equals(svstr))
            {
                sv = Convert.ToDouble(svstr);
            }
            if (nvstr != null && !"".Equals(nvstr))
            {
                nv = Convert.ToDouble(nvstr);
            }

            string mess = "";
            if (kind == 0)
            {
                mess = rm.GetString("10231");
            }
            else if (kind == 1)
            {
                mess = rm.GetString("10341");		// 「設定値を入力画面に反映しますか？」
            }
            if (sv != nv)
            {
                // 「反映しますか」
                if (CommonCommand.QuestionMessage(mess, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    write_log(mess + ", " + rm.GetString("10079"));
                }
                else
                {
                    flagr = false;
                    write_log(mess + ", " + rm.GetString("10080"));
                }
            }
            return flagr;
        }

        private void displayHighPressurePosition()
        {
            // Sets the same two session keys as displayRemoteSeal, but with the high-pressure
            // position form and nextHighPress.
            SessionContext ss = app_.getSession();
            ss.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHighPressurePosition);
            ss.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHighPress);
        }

        private void displayRemoteSeal()
        {
            SessionContext ss = app_.getSession();
            ss.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRemoteSeal);
            ss.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        public override void dispManual()
        {
            string dir = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(dir, Constant.MANUAL_REMOTE);
        }

        /// <summary>
        /// Traceログ出力
        /// </summary>
        /// <param name="str">文字列</param>
        private void write_log(string str)
        {
            LogOut lg = LogOut.GetInstance();
            lg.write_log(Title, str);
        }

        /// <summary>
        /// 選択画面（個別）変更時コントロール
        /// </summary>
        /// <returns></returns>
        public override int selectChange()
        {
            return 0;
        }

        public override bool show()
        {
            return false;
        }

        public override int selectChange(int index)
        {
            return 0;
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
