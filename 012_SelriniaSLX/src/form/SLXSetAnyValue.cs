/*
 * Screen that sends one percentage value to the device as an output mode and can clear it again,
 * laid out through the SeparateSetting base. designDisplay builds an entry row and a row with two
 * buttons. The mid button handler sends the entry through Set, and the right button handler
 * confirms and clears through clear. Lower button 0 goes back by writing session attributes. Set,
 * clear and checkBack each wrap their device call between showProgress and closeProgress on the
 * shared comStack_, and log the outcome through the shared LogOut instance. Home button index 9
 * runs checkBack, which reads the status and may offer to clear the mode.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// 任意設定
    /// </summary>
    public class SLXSetAnyValue : SeparateSetting
    {
        /// <summary>
        /// Resource manager taken from the application attributes in the constructor; every
        /// caption, message and log text on this screen is looked up from it by key.
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// Shared log writer obtained once from LogOut.GetInstance and used by Set, clear and
        /// checkBack.
        /// </summary>
        private LogOut log_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SLXSetAnyValue()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }

        /// <summary>
        /// getDataからfalseが帰ってきたら実行する
        /// </summary>
        /// <returns>ModeLess rtn</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 下部ボタンを指定した場合
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int cmdButton_Click(int index)
        {
            int rtn;
            // Index 0, the only lower button given a caption in designDisplay, leaves the screen
            // and returns 1; every other index only calls write_log and returns 0.
            switch (index)
            {
                case 0:
                    // 終了
                    prev();
                    rtn = 1;
                    break;
                default:
                    write_log();
                    rtn = 0;
                    break;

            }
            return rtn;
        }

        /// <summary>
        /// 真ん中のボタンを指定した場合
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int midButton_Click(int index)
        {
            // Only index 1 acts, by sending the entry through Set; the handler returns 0 whatever
            // Set returns.
            switch (index)
            {
                case 1:
                    // 設定
                    Set();
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 真ん中のコンボボックスの値を変更した場合
        /// </summary>
        /// <param name="index">テキストボックスのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// 右のボタンを指定した場合
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int rightButton_Click(int index)
        {
            // Index 1 runs clear, which asks for confirmation first; write_log runs afterwards for
            // every index, including ones that do nothing.
            switch (index)
            {
                case 1:	//解除
                    clear();
                    break;
                default:
                    break;
            }
            write_log();
            return 0;
        }
        /// <summary>
        /// 右のコンボボックスの値を変更した場合
        /// </summary>
        /// <param name="index">テキストボックスのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// データ収集する
        /// </summary>
        /// <returns>true:成功　false:失敗</returns>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// コンストラクタで生成したデクリメンターに画面の表示情報を追加する。
        /// </summary>
        /// <returns>表示情報の生成に成功したらtrue、失敗したらfalse</returns>
        public override bool designDisplay()
        {

            //この画面のタイトル設定。タイトルを表示しない場合は見える位置に設定しない
            title_ = rm_.GetString("10066");

            // Row 0 is a numeric text entry with a label to its right; the label gets a percent
            // sign below, and Set reads the entry back through getMidValue(0).
            createRows(0, rm_.GetString("10234"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);


            // Row 1 holds two buttons whose captions are set by setMidValue and setRightValue
            // below; the click handlers for index 1 run Set and clear.
            createRows(1, "", RowSetting.ColControl.DataType.button, RowSetting.ColControl.DataType.button);

            setRightLabelCaption(0, "%");

            //設定中、解除中の名称を見られるようにコントロールとは別に文字列をクリエイトしている
            setMidValue(1, rm_.GetString("10235"));
            setRightValue(1, rm_.GetString("10236"));

            //cmdButton_にセットした分だけ下部ボタンが生成される
            cmdButton_ = new string[4] {
					rm_.GetString("10038") ,
					"",
					"",
					"" };


            //必ずfalseを返却する
            return false;

        }

        /// <summary>
        /// 更新画面ログ出力メソッド
        /// </summary>
        void write_log()
        {
        }

        /// <summary>
        /// 操作ガイドの表示を行う
        /// 万一試験体の取説がない場合は何も表示しない
        /// </summary>
        public override void dispManual()
        {
            string filePath = getFilePath(Constant.DEVICE_SLX);
            this.manualShow(filePath, Constant.MANUAL_OUTPUTMODE);
        }
        /// <summary>
        /// 表示時間の更新タイマーから呼ばれる
        /// </summary>
        public override void timerRenew()
        {
            //今回はすべて自画面での設定が反映される画面なので何もしない
        }

        /// <summary>
        /// 設定
        /// </summary>
        /// <returns>bool 実行結果</returns>
        bool Set()
        {
            bool ret = false;
            // An empty entry shows message 10229 and returns false without any device traffic.
            if (getMidValue(0).Equals(""))
            {
                CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
            }
            else
            {
                ulong seqno = 0;
                // The entry is in percent and is sent as a fraction, so an entry of 50 goes out as
                // 0.5. Non-numeric text shows the same error as an empty entry.
                double longValue;
                if (!double.TryParse(getMidValue(0), out longValue))
                {
                    CommonCommand.ErrorMessage(rm_.GetString("10229"), "");
                    return false;
                }
                longValue = longValue / 100;

                // The progress display is closed after the call whether it succeeded or not, so
                // closeProgress stays outside the if.
                comStack_.showProgress(1);

                if (comStack_.set_output_mode(1, longValue, out seqno))
                {
                    ret = true;
                }
                comStack_.closeProgress();
                if (ret == true)
                {
                    // The log records the text as typed, for example 50, not the fraction 0.5 that
                    // was sent to the device.
                    log_.write_log(base.Title, rm_.GetString("10225") + " " + getMidValue(0) + " " + rm_.GetString("10201"));
                }
            }
            return ret;
        }

        /// <summary>
        /// 解除
        /// </summary>
        /// <returns>bool 実行結果</returns>
        bool clear()
        {
            bool ret = false;

            // The confirmation defaults to the second button, so pressing Enter does not clear;
            // the choice is logged with either the OK or the cancel text.
            if (CommonCommand.QuestionMessage(rm_.GetString("10226") + "\n" + rm_.GetString("10161"),
                "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, rm_.GetString("10226") + ", " + rm_.GetString("10161") + ", " + rm_.GetString("10079"));

                ulong seqno = 0;
                comStack_.showProgress(1);
                // Only a successful clear empties the entry in row 0, so a failed clear leaves the
                // previous value visible.
                if (comStack_.clr_output_mode(1, out seqno))
                {
                    base.setMidValue(0, "");
                    ret = true;
                }
                comStack_.closeProgress();

                if (ret == true)
                {
                    log_.write_log(base.Title, rm_.GetString("10227"));
                }
            }
            else
            {
                log_.write_log(title_, rm_.GetString("10226") + ", " + rm_.GetString("10161") + ", " + rm_.GetString("10080"));
                // Declining counts as a successful outcome: ret is true even though nothing was
                // sent.
                ret = true;
            }
            return ret;

        }

        /// <summary>
        /// 表示する前の画面に戻る
        /// </summary>
        void prev()
        {
            // 表示する前に戻る
            SessionContext session = app_.getSession();

            // Two session attributes pick where to go next: the display form to show and the
            // layout that follows it.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);

        }

        bool checkBack()
        {
            // The shared database is cast to SLXDatabase to reach its raw status bytes, which are
            // read only after readStatus succeeds.
            SLXDatabase db = (SLXDatabase)comStack_.db;
            ulong seqno;
            bool rtn = false;
            bool clr = false;
            comStack_.showProgress(2);

            // If the status read fails, no question is asked and the method returns false.
            if (comStack_.readStatus(true, 1, out seqno))
            {
                byte[] statusData = db.status;

                int posi = 1;
                int bit = 16;

                // Tests the bit with value 16 in the second status byte: a byte of 0x13 gives 0x13
                // & 0x10 = 0x10, so the question is asked, while 0x0F gives 0 and nothing is
                // asked.
                int bitValue = ((int)statusData[posi]) & bit;

                if (bitValue == bit)
                {
                    if (CommonCommand.QuestionMessage(rm_.GetString("10315"),
                    "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {

                        log_.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10079"));


                        // The clear is sent while the progress display is open; clr records
                        // success so that the success line is logged only after the display
                        // closes.
                        if (comStack_.clr_output_mode(1, out seqno))
                        {
                            clr = true;
                            rtn = true;
                        }
                    }
                    else
                    {
                        // Where no clear is sent, setProgressValue is called instead, and the
                        // method still returns true.
                        comStack_.setProgressValue();

                        log_.write_log(title_, rm_.GetString("10315") + ", " + rm_.GetString("10080"));

                        rtn = true;
                    }
                }
                else
                {
                    comStack_.setProgressValue();
                    rtn = true;
                }
            }

            comStack_.closeProgress();

            if (clr == true)
            {
                log_.write_log(base.Title, rm_.GetString("10227"));
            }

            return rtn;

        }

        /// <summary>
        /// ボタン処理
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int btnHome_Click(int index)
        {
            Int32 rtn = 0;

            switch (index)
            {
                case 0:

                    rtn = 0;
                    break;
                case 9:
                    // Index 9 runs the status check; its result is not used, and the handler
                    // returns 0 for every index.
                    checkBack();
                    rtn = 0;
                    break;

            }
            return rtn;
        }

        /// <summary>
        /// ボタン処理
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ボタン処理
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ボタン処理
        /// </summary>
        /// <param name="index">ボタンのインデックス名</param>
        /// <returns>lbControl処理</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

    }
}
