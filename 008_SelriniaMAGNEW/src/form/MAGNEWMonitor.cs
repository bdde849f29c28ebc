/*
 * Displays live device readings in rows 0 to 5: flow rate, output, built-in counter, range 1,
 * range 2 and pulse weight. Row 6 holds a button that starts and stops cyclic refresh. collectdata
 * reads output, the totalizer and any settings not yet cached in MAGNEWDatabase; setData then
 * fills the rows and the full summary is logged. During cyclic refresh, each timerRenew call
 * rereads only output and totalizer, updates rows 0 to 2 and logs them. abortFlg_ and collectFlg_
 * keep a tick from starting reads after Stop or while another read runs.
 */
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// モニタ形式の画面を生成するフォームです。
	/// </summary>
    public class MAGNEWMonitor : SeparateSetting
    {
        /// <summary>
        /// Device resource manager; every title and caption is looked up from it by key.
        /// </summary>
        ResourceManager rm_;

        /// <summary>
        /// db_ and com_ stay null until collectdata assigns them from comStack_. setData, the log
        /// builders and the cyclic read path all depend on them, so collectdata must run first.
        /// </summary>
        MAGNEWDatabase db_;
        MAGNEWCommunication com_;

        #region サイクリック更新フィールド

        /// <summary> 停止フラグ </summary>
        private bool abortFlg_ = false;

        /// <summary> データ取得フラグ </summary>
        private bool collectFlg_ = false;

        #endregion

		public MAGNEWMonitor()
        {
            // Fetched from the application attributes once, at construction.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

        /// <summary>
        /// Showメソッド
        /// 表示時に使用する
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// メニューボタン 選択
        /// </summary>
        /// <param name="index">押下したボタンのindex。左から0～</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int cmdButton_Click(int index)
        {
            // Only button 0, the one command button given a caption in designDisplay, leaves the
            // form; it returns 1.
            int no = 0;
            if (index == 0)
            {
                base.prevMenu();
                no = 1;
            }
            return no;
        }

        /// <summary>
        /// ミッドカラム　ボタン　選択
        /// </summary>
        /// <param name="index">押下したボタンのindex。左から0～</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ミッドカラム　コンボボックス　変更
        /// </summary>
        /// <param name="index">コンボボックスのindex。左から0～</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// ライトカラム　ボタン　選択
        /// </summary>
        /// <param name="index">押下したボタンのindex。左から0～</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int rightButton_Click(int index)
        {
            int no = 0;

            // Each press of the row 6 button toggles between starting and stopping cyclic refresh.
            // Both branches return 3.
            if (index == 6)
            {
            	// サイクリック更新用イベント
                TimerInterval = 2000;
                BtnKind = 2;
                // comFlg false means cyclic refresh is idle. Starting clears abortFlg_, shows
                // caption 30272 and disables all four command buttons while reads repeat.
                if (comFlg == false)
                {
                    abortFlg_ = false;
                    setRightValue(6, rm_.GetString("30272"));
                    comFlg = true;
                    setCmdBtnEnabled(false);
                }
                else
                {
                    // Stopping sets abortFlg_, so a tick that has not yet begun a read skips it.
                    // It also restores the start caption 30088 and re-enables the command buttons.
                    abortFlg_ = true;
                    comFlg = false;
                    setRightValue(6, rm_.GetString("30088"));
                    setCmdBtnEnabled(true);
                }
                no = 3;
            }
            return no;
        }
        /// <summary>
        /// ライトカラム　コンボボックス　変更
        /// </summary>
        /// <param name="index">コンボボックスのindex。左から0～</param>
        /// <returns>遷移先を識別するコード</returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// データの取得
        /// </summary>
		public override bool collectdata()
		{
            // Binds the shared communication stack and its database; the cyclic path reuses these
            // fields later.
            com_ = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;

            bool isSuccess = false;
            bool isLine = true;
            // Every read below uses destination 1 and isLine true.
            int destination = 1;
            float output = 0;
            string gsRange = "";
            ulong status = 0;
            // readFlgs lists the read steps in the order they are performed, and cnt walks through
            // it, so a new step must be inserted at the matching position. Entries 0 and 2, output
            // and built-in counter, are always false because those values are read every time.
            bool[] readFlgs =
            {
                false,                  //output
                db_.func_set_readflg,   //function set(flow rate simulation)
                false,                  //build in counter
                db_.range1_readflg,     //range1
                db_.range2_readflg,     //range2
                db_.range_unit_readflg, //eu range unit
                db_.pulse_weight_value_readflg, //pulse weight value
                db_.pulse_weight_unit_readflg   //pulse weight unit
            };

            int cnt = 0;
            // The step count comes from com_.getProgressCount over these flags. Skipped reads that
            // call setProgressValue still advance the bar.
            int count = com_.getProgressCount(readFlgs);

            comStack_.showProgress(count);

            // Output is always read first. gsRange is taken from the database right after this
            // read and paired with this output value for display.
            if (comStack_.readOutput(destination, out status, out output))
            {
                gsRange = db_.getGSRange();
                bool isRead = true;

                // cnt goes from 0 to 1 here. readFlgs[1], the function set, is then tested and cnt
                // moves to 2.
                cnt++;
                if (!readFlgs[cnt++])
                {
                    // Only DeviceType 1 reads the function set. Any other type skips the read and
                    // just advances the progress bar.
                    if (db_.DeviceType == 1)
                    {
                        // VTX only
                        isRead = com_.read_function_set(isLine, destination, out status);
                    }
                    else
                    {
                        // entry only
                        comStack_.setProgressValue();
                    }
                }
                // The totalizer is read every time, but only if the function set step succeeded.
                // If either fails, isSuccess stays false and no later reads happen.
                if (isRead && com_.read_10digits_totalizer_value(isLine,destination, out status))
                {
                    // cnt moves past index 2 (counter) to 3. The next tests check range 1, range
                    // 2, range unit, pulse weight value and pulse weight unit, which are indices 3
                    // to 7.
                    cnt++;

                    if (!readFlgs[cnt++])
                    {
                        isRead = com_.read_span1_value(isLine,destination, out status);
                    }

                    // Each later step runs only if every earlier one succeeded. Range 2, like the
                    // function set, is read only for DeviceType 1.
                    if (isRead && !readFlgs[cnt++])
                    {
                        if (db_.DeviceType == 1)
                        {
                            // VTX only
                            isRead = com_.read_span2_value(isLine,destination, out status);
                        }
                        else
                        {
                            // entry only
                            comStack_.setProgressValue();
                        }
                    }

                    if (isRead && !readFlgs[cnt++])
                    {
                        isRead = com_.read_span_unit(isLine,destination, out status);
                    }

                    if (isRead && !readFlgs[cnt++])
                    {
                        isRead = com_.read_pulse_weight_value(isLine,destination, out status);
                    }

                    // The last test uses cnt without ++, ending at index 7, the final entry of the
                    // array.
                    if (isRead && !readFlgs[cnt])
                    {
                        isRead = com_.read_pulse_weight_unit(isLine,destination, out status);
                    }

                    isSuccess = isRead;
                }
            }

            comStack_.closeProgress();

            if (isSuccess)
            {
                setData(output, gsRange);

                // ログ出力
                writeLog(editLog());
            }
            else
            {
                // Any failed read sends the form back to the previous menu, and nothing is
                // displayed or logged.
                this.prevMenu();
            } 

            return isSuccess;
		}


        /// <summary>
        /// 表示データの作成(サーバにて作成している前提)
        /// </summary>
        public override bool designDisplay()
        {
            // 画面タイトルを設定
            base.Title = rm_.GetString("10063");

            // タイトルを設定
            setTitle(0, rm_.GetString("30027"));
            setTitle(1, rm_.GetString("30028"));
            setTitle(2, rm_.GetString("30029"));
            setTitle(3, rm_.GetString("30030"));
            setTitle(4, rm_.GetString("30031"));
            setTitle(5, rm_.GetString("30032"));

            //最終行にボタンを生成
            createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);

            // 最終行にキャプションを設定
            setRightValue(6, rm_.GetString("30088"));

            // ボタンの設定
            cmdButton_ = new string[4] { rm_.GetString("10038"), "", "", "" };

            return false;
        }

        /// <summary>
        /// 取得したデータでUIを更新する
        /// </summary>
        /// <param name="output">output値</param>
        /// <param name="gsRange">range range</param>
        private void setData(float output, string gsRange)
        {
            // Flow
            setFlowAndTotalized(output, gsRange);

            // The range 1 unit is range_unit looked up in the PEU unit list. The same string is
            // reused for range 2 unless it is blanked below.
            string unit;

            // Range1
            unit = db_.getUnitName(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
            // 中
            setMidLabelCaption(3, db_.getRangeValue1());
            // 右
            setRightLabelCaption(3, unit);

            // Range2
            string value = db_.getRangeValue2();
            int align = 2;
            // With range index 0, row 4 shows "-" with no unit, alignment 1 instead of 2, and its
            // middle cell disabled. editLog checks that disabled cell to leave range 2 out of the
            // log.
            if (db_.getRangeIndex() == 0)
            {
                // localの時は"-"表示
                value = "-";
                unit = "";
                align = 1;
                // 中表示を非表示に
                setMidEnabled(4,false);
            }
            // When DeviceType is 0, the row 4 left cell is disabled; this check is independent of
            // the range index.
            if (db_.DeviceType == 0)
            {
                setLeftEnabled(4, false);
            }
            // 中
            setMidAlign(4, align);
            setMidLabelCaption(4, value);
            // 右
            setRightLabelCaption(4, unit);

            // PKW
            setMidLabelCaption(5, db_.getPulseWeight());
            // 右
            setRightLabelCaption(5, db_.getUnitName(db_.pulse_weight_unit, MAGNEWConstant.APPLICATION_UNITS_PULSE));

        }

        /// <summary>
        /// 取得したoutputでflowとtotalizedを更新する
        /// </summary>
        /// <param name="output">現在のoutput値</param>
        /// <param name="gsRange">input時のgsRangeの値</param>
        private void setFlowAndTotalized(float output, string gsRange)
        {
            // Flow
            setMidLabelCaption(0, db_.getFlow(output, gsRange));
            // Flow uses the same PEU unit as range 1.
            setRightLabelCaption(0, db_.getUnitName(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU));

            // Output
            setMidLabelCaption(1, db_.getOutput(output));
            // The output unit is message 10201, with gsRange appended only when the range index is
            // not 0.
            string unit = rm_.GetString("10201");
            if (db_.getRangeIndex() != 0)
            {
                unit += gsRange;
            }
            setRightLabelCaption(1, unit);

            // Built-in counter
            setMidLabelCaption(2, db_.getBuiltInCounter());
        }

        /// <summary>
        /// ログに出力する文字列を編集する
        /// </summary>
        /// <returns>ログに出力する文字列</returns>
        private string editLog()
        {
            LogOut log = LogOut.GetInstance();
            string str = "";

            //ログに書き込む("Range1 / Range2 / PKW")
            string range1 = ", " + getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3);
            string range2 = ", " + getTitle(4) + " " + getMidLabelCaption(4) + " " + getRightLabelCaption(4);
            string pkw = ", " + getTitle(5) + " " + getMidLabelCaption(5) + " " + getRightLabelCaption(5);

            str = editLogFlowTotalized();
            str = str + range1;
            if (getMidEnabled(4))
            {
                str = str + range2;
            }
            str = str + pkw;

            return str;
        }

        /// <summary>
        /// ログ出力が必須のflowとtotalizedをまとめたログに出力する文字列を編集する
        /// </summary>
        /// <returns>ログに出力する文字列</returns>
        private string editLogFlowTotalized()
        {
            string str = "";

            //ログに書き込む("Flow rate / Output / Built-in counter")
            string flowRate = getTitle(0) + " " + getMidLabelCaption(0).Trim() + " " + getRightLabelCaption(0);
            // The result reads "title value unit, title value unit, title value". Only the flow
            // value is trimmed. This string alone is logged on each cyclic tick.
            string output = ", " + getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1);
            string builtInCounter = ", " + getTitle(2) + " " + getMidLabelCaption(2);

            str = flowRate;
            str = str + output;
            str = str + builtInCounter;

            return str;
        }

 		/// <summary>
		/// ログ記録処理
		/// </summary>
		/// <param name="logMessage">ログ出力メッセージ</param>
		private void writeLog(string logMessage)
		{
			// ログ出力クラスのオブジェクトを取得
			LogOut log = LogOut.GetInstance();
            // Entries are logged under the current screen title.
            log.write_log(Title, logMessage);
		}
    	
        /// <summary>
        /// マニュアル表示用のデータを指定し、表示する。
        /// </summary>
        public override void dispManual()
        {
            // Opens the monitor page of the device manual.
            string filepath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            this.manualShow(filepath, MAGNEWConstant.MANUAL_MONITOR);
        }

        /// <summary>
        /// サイクリック更新用画面表示メソッド
        /// </summary> 
        public override void timerRenew()
        {
            // A false result also covers a tick arriving after Stop set abortFlg_. Either way the
            // cyclic state is reset and the start caption restored; readCyclicUpdate has already
            // re-enabled the command buttons.
            bool isSuccess = readCyclicUpdate();

            if (isSuccess)
            {
                writeLog(editLogFlowTotalized());
            }
            else
            {
                abortFlg_ = true;
                comFlg = false;
                this.setRightValue(6, rm_.GetString("30088"));
            }
        }

        /// <summary>
        /// サイクリック更新用通信処理
        /// </summary>
        /// <returns> 結果 成功：true, 失敗：false</returns>
        private bool readCyclicUpdate()
        {
            bool isSuccess = false;
            bool isLine = true;
            int destination = 1;
            // Two progress steps, one for each read below.
            comStack_.showProgress(2,false);
            string gsRange = "";
            float output = 0.0f;
            ulong status = 0;

            // 通信が終了するギリギリで停止ボタンが押下されると、次の画面描画処理でエラーが出るため、処理を追加
            // - collectFlgによる通信重複防止
            if (abortFlg_ == false && collectFlg_ == false)
            {
                // collectFlg_ is set only while each read runs and is cleared whatever the result.
                // A tick that starts while another read is running therefore skips all reads and
                // returns false.
                collectFlg_ = true;
                if (!comStack_.readOutput(destination, out status, out output))
                {
                    collectFlg_ = false;
                }
                else
                {
                    collectFlg_ = false;
                    gsRange = db_.getGSRange();

                    // If Stop is pressed between the two reads, the totalizer is skipped and
                    // isSuccess stays false. Rows 0 to 2 then keep their old values instead of
                    // pairing a new output with an old total.
                    if (abortFlg_ == false && collectFlg_ == false)
                    {
                        collectFlg_ = true;
                        if (!com_.read_10digits_totalizer_value(isLine, destination, out status))
                        {
                            collectFlg_ = false;
                        }
                        else
                        {
                            collectFlg_ = false;
                            isSuccess = true;
                        }
                    }
                }
            }
            comStack_.closeProgress();

            if (isSuccess)
            {
                setFlowAndTotalized(output, gsRange);
            }
            else
            {
                // Any failed or skipped tick re-enables the command buttons.
                setCmdBtnEnabled(true);
            }

            return isSuccess;
        }

        /// <summary>
        /// Homeボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnHome_Click(int index)
        {
            // Navigation buttons on this form return 0 without any prompt; Setting, Summary and
            // View below do the same.
            return 0;
        }

        /// <summary>
        /// Settingボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Summaryボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Viewボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ボタンの有効・無効の一括変更処理
        /// サイクリック更新のボタンは無効になり、サイクリック停止のボタンは有効になる。
        /// その他のボタンはすべて無効になるため、その処理を追加
        /// </summary>
        private void setCmdBtnEnabled(bool flg)
        {
            // Covers the four command-button slots that match the four-entry cmdButton_ array
            // built in designDisplay.
            for (int i = 0; i < 4; i++)
            {
                cmdBtnEnabled_[i] = flg;
            }
        }
        
    }
}
