/*
 * Displays the device's output value and its DP, PP and PT inputs, once on demand or repeatedly
 * through timerRenew after monitoring is started. designDisplay must run first: it binds db_,
 * builds the rows and records the formula in volValue_. For saturated steam it disables the PT
 * row, so the PT read is skipped and left out of the log. readData performs a one-shot read, while
 * timerRenew uses readData2, whose abortFlg_ and collectFlg_ checks skip reads once monitoring is
 * stopped or a read is in progress. Both paths fill the float fields, render them through setData
 * and log every shown row.
 */
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
    public class SCTMonitor : SeparateSetting
    {

        // リソースマネージャ
        private ResourceManager rm_ = null;

        /// <summary>
        /// These hold the latest readings, filled through the out parameters of the read calls and
        /// formatted by db_ when displayed.
        /// </summary>
        protected float output_ = 0;
        protected float input_dp_ = 0;
        protected float input_pp_ = 0;
        protected float input_pt_ = 0;
        private SCTDatabase db_ = null;
        /// <summary>
        /// Raised for the duration of each read in readData2; a step does not start while it is
        /// set.
        /// </summary>
        private bool collectFlg_ = false;
        /// <summary>
        /// Set when monitoring is stopped or a timed read fails, which makes readData2 skip all
        /// reads. Cleared when monitoring starts.
        /// </summary>
        private bool abortFlg_ = false;
        /// <summary>
        /// Formula recorded in designDisplay. FOMULAR_SATURATED_STEAM means no PT value is read,
        /// shown or logged.
        /// </summary>
        private int volValue_ = 0;

        // 通信
        SCTCommunication com_ = null;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCTMonitor()
        {

            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// 画面の表示メソッド。
        /// </summary>
        /// <returns>true:一つ前のメニューに戻る</returns>
        public override bool show()
        {

            // Returning false means showing this screen never by itself returns to the previous
            // menu.
            return false;
        }

        /// <summary>
        /// コマンド
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int cmdButton_Click(int index)
        {

            int ret = 0;
            switch (index)
            {
                case 0:
                    // prevの画面を表示
                    prevMenu();

                    // Returns 1 after moving to the previous menu; designDisplay labels only
                    // command button 0.
                    ret = 1;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 中央ボタン処理
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int midButton_Click(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// 中央コンボ選択変更処理
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int midCombobox_Change(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// 右ボタンの処理
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns>3:表示内容の更新あり 0:表示内容の更新なし</returns>
        public override int rightButton_Click(int index)
        {
            // A separate ResourceManager is built from ResourceInfo.getResourceName(), independent
            // of rm_, to supply the start and stop labels.
            System.Reflection.Assembly asm = GetType().Assembly;
            ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), asm);
            // Row 3's button performs a single read and log and returns 0, so no forced redraw
            // follows.
            if (index == 3)
            {
                // 表示
                bool r = readData();
                if (r)
                {
                    writeLog();
                }
            }
            else if (index == 5)
            {
                // Each press of row 5's button toggles monitoring. Starting clears abortFlg_,
                // switches the label to stop and disables the command buttons. Stopping sets
                // abortFlg_ so that readData2 skips its reads.
                TimerInterval = 2000;
                BtnKind = 1;

                if (comFlg == false)
                {
                    abortFlg_ = false;
                    setRightValue(5, rm.GetString("10015"));	// 停止
                    comFlg = true;
                    setCmdBtnEnabled(false);
                }
                else
                {
                    abortFlg_ = true;
                    comFlg = false;
                    setRightValue(5, rm.GetString("10014"));	// 開始
                    setCmdBtnEnabled(true);
                }

                // Returning 3 requests a redraw so the new label and button states appear.
                return 3;
            }

            return 0;
        }

        /// <summary>
        /// 右コンボ選択変更処理
        /// </summary>
        /// <param name="index">項目番号</param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            // 未使用
            return 0;
        }

        /// <summary>
        /// 出力値、入力値を画面表示させる
        /// </summary>
        private void setData()
        {
            // 出力値
            setMidLabelCaption(0, db_.getOutput(output_));
            setData2();
        }

        private void setData2()
        {

            // DP and PP are formatted with the units currently held in db_.
            setMidLabelCaption(1, db_.getInput_DP(db_.Unit_DP, input_dp_));
            setMidLabelCaption(2, db_.getInput_PP(db_.Unit_PP, input_pp_));
            string	strVal = rm_.GetString("20123");
            // For saturated steam, the PT caption shows a fixed resource text instead of a value.
            if (volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                strVal = db_.getInput_PT(db_.Unit_PT, input_pt_);
            }
            setMidLabelCaption(3, strVal);
        }

        /// <summary>
        /// データ収集
        /// </summary>
        public override bool collectdata()
        {
            bool ret = false;
            ret = readData();
            if (ret)
            {
                writeLog();
            }
            else
            {
                // If the initial read fails, the screen returns to the previous menu.
                prevMenu();
            }

            return ret;
        }

        /// <summary>
        /// 設定テーブルにデータを設定します。
        /// </summary>
        /// <returns>false:描画なし</returns>
		// throws ResourceException  (リソースバンドルが見つからない場合)
        public override bool designDisplay()
        {
            db_ = (SCTDatabase)comStack_.db;
            title_ = rm_.GetString("10063");
            setTitle(0, rm_.GetString("20152"));
            setRightLabelCaption(0, rm_.GetString("10013"));

            setTitle(1, rm_.GetString("20031"));
            setRightLabelCaption(1, db_.getUnitName_DP(db_.Unit_DP));

            setTitle(2, rm_.GetString("20032"));
            setRightLabelCaption(2, db_.getUnitName_PP(db_.Unit_PP));

            setTitle(3, rm_.GetString("20033"));
            string	strUnit = db_.getUnitName_PT(db_.Unit_PT);
            // The formula is captured once here; readData, readData2, setData2 and writeLog all
            // branch on it.
            volValue_ = db_.getFomular();
            if (volValue_ == SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                setLeftEnabled(3, false);
                setMidEnabled(3, false);
                setRightEnabled(3, false);
                strUnit = "";
            }
            setRightLabelCaption(3, strUnit);

            //下側ボタン
            createRows(5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            setRightValue(5, rm_.GetString("10014"));

            // Only the first command button has a label; index 0 is the one cmdButton_Click
            // handles.
            this.cmdButton_ = new string[]{rm_.GetString("10038"),"","","" };

            return false;
        }

        /// <summary>
        /// log出力
        /// </summary>
        private void writeLog()
        {
            // The log object comes from the session attribute on each call rather than from a
            // field.
            SessionContext ssn = app_.getSession();
            LogOut log = (LogOut)ssn.getAttribute(Constant.SESSION_LOG_OBJECT);
            string msg = getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", ";
            msg += getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", ";
            msg += getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2);
            // The PT row is logged only when it was read and shown.
            if (volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
            {
                msg += ", " + getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3);
            }
            log.write_log(Title, msg);
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            // ファイルのパス
            string strPath = getFilePath(SCTConstant.DEVICE_SCT);

            // マニュアル表示
            manualShow(strPath, SCTConstant.MANUAL_MONITOR);
        }


        /// <summary>
        /// 表示用の定期更新を行います。
        /// </summary>
        public override void timerRenew()
        {
            bool r = readData2();
            if (r)
            {
                writeLog();
            }
            else
            {
                System.Reflection.Assembly asm = GetType().Assembly;
                ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), asm);
                // A failed timed read stops monitoring as if stop had been pressed: abortFlg_ is
                // set, comFlg is cleared and the button label reverts to start.
                abortFlg_ = true;
                comFlg = false;
                setRightValue(5, rm.GetString("10014"));
            }
        }

        /// <summary>
        /// データ読込み
        /// </summary>
        /// <returns></returns>
        private bool readData()
        {
            bool ret = false;
            
            // com_ is bound again on every call, so readData needs no earlier binding of it.
            com_ = (SCTCommunication)comStack_;
            
            // The four progress steps are output, DP, PP and PT. For saturated steam, the PT step
            // is advanced without a read.
            comStack_.showProgress(4);
            
            ulong sub;
            
            // Each read runs only after the previous one succeeded. The values are displayed and
            // true is returned only when all reads succeed.
            if (comStack_.readOutput(1, out sub, out output_))
            {
                if (comStack_.readInput(1, out sub, out input_dp_))
                {

                    if (com_.read_pp_input(true, 1, out sub, out input_pp_) == true)
                    {
                        bool ok = true;

						if (volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
						{
							// 入力圧力値PT
							ok = com_.read_pt_input(true, 1, out sub, out input_pt_);
						}
						else
						{
							comStack_.setProgressValue();
						}

						if (ok)
						{
							setData();
							ret = true;
						}
					}
            	}
        	}

            // The progress bar is closed on every path, whether the reads succeeded or failed.
            comStack_.closeProgress();

            return ret;
        }

        /// <summary>
        /// データ読込み
        /// </summary>
        /// <returns></returns>
        private bool readData2()
        {
			com_ = (SCTCommunication)comStack_;

			bool ret = false;
			ulong er_sub_code;

			comStack_.showProgress(4, false);

            // Each step runs only while monitoring is not aborted and no read is in progress; once
            // ok is false, every later step is skipped. The order here is DP, output, PP, PT.
            bool ok = (abortFlg_ == false && collectFlg_ == false);
            if (ok)
            {
				// collectFlg_ is raised around each call, so a readData2 call that starts while a
				// read is in progress skips its reads.
				collectFlg_ = true;
				ok = comStack_.readInput(1, out er_sub_code, out input_dp_);
				collectFlg_ = false;
			}

            if (ok && abortFlg_ == false && collectFlg_ == false)
            {
				collectFlg_ = true;
				ok = comStack_.readOutput(1, out er_sub_code, out output_);
				collectFlg_ = false;
			}
            else
            {
                ok = false;
            }

            if (ok && abortFlg_ == false && collectFlg_ == false)
            {
				collectFlg_ = true;
				ok = com_.read_pp_input(true, 1, out er_sub_code, out input_pp_);
				collectFlg_ = false;
			}
            else
            {
                ok = false;
            }

			if (ok && abortFlg_ == false && collectFlg_ == false)
			{
				collectFlg_ = true;
				if (volValue_ != SCTConstant.FOMULAR_SATURATED_STEAM)
				{
                	// 入力圧力値PT
               		ok = com_.read_pt_input(true, 1, out er_sub_code, out input_pt_);
				}
				else
				{
					comStack_.setProgressValue();
				}
				collectFlg_ = false;

				if (ok)
				{
					setData();
					ret = true;
				}
			}

			comStack_.closeProgress();
			// On failure the command buttons are enabled again so the screen can be left.
			if (!ret)
			{
				setCmdBtnEnabled(true);
			}

			return ret;
        }


        /// <summary>
        /// 「Home」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // On this screen the menu buttons return 0 without any confirmation.
            return 0;
        }

        /// <summary>
        /// 「Setting」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 「Summary」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 「View」：メニューボタン処理
        /// </summary>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Enables or disables command buttons 0 to 3 together; this locks them while monitoring
        /// runs and unlocks them when it stops or fails.
        /// </summary>
        private void setCmdBtnEnabled(bool	flg)
        {
        	int	ii;

            for (ii = 0;ii < 4;ii ++)
            {
                cmdBtnEnabled_[ii] = flg;
            }
        }
    }
}
