/*
 * Shows the instrument's tag number as an editable field, reads it again from the instrument, and
 * writes an edited tag back. The field is filled from the communication database by DataSet, and
 * DataSet runs after each successful read or write. Before leaving the screen or reading again,
 * preCheck compares the field with the stored tag and, when they differ, asks whether to discard
 * the edit. A write first passes checkInput, which allows at most eight bytes and then checks the
 * characters, and then needs a Yes to a confirmation before writeId is sent. Every answer to the
 * confirmations and every validation error is logged.
 */
namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// 計器No 表示・入力・書込画面。
    /// </summary>
    using System;
    using System.Resources;

    using Selrinia.Comm.Datalink.SFNComm;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.com;
    using Selrinia.Comm.SFCabst.form;

    public class STEAMcubeTAG : SeparateSetting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeTAG()
            : base()
        {
            // Uses the resource manager that the current-value screen's constructor publishes as
            // APPLICATION_DEVICE_RESMNG.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        ResourceManager rm;
        LogOut log;

	    /// <summary>
	    ///	可視メソッド
	    /// </summary>
	    /// <returns>可視時はtrue,不可視はfalse</returns>
	    public override bool show()
	    {
    	    return false;
	    }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int cmdButton_Click(int index)
        {
            switch (index)
            {
                case 0: // 戻る
                    // preCheck returns 0 when the field is unchanged or the user agrees to discard
                    // the edit; only then does the screen go back and return 1, otherwise it stays
                    // and returns 0.
                    if (preCheck(0) == 0) {
                        prevMenu();
                        return 1;
                    }
                    return 0;

                case 1:  // 読込
                    // Reading from the instrument would overwrite the field, so an unsaved edit
                    // must be confirmed as discarded first.
                    if (preCheck(1) == 0) {
                        collectdata1();
                    }
                    break;
                    
                case 2: // 書込
                    // An input that fails validation is never written; checkInput has already
                    // shown and logged the error.
                    if (checkInput())
                    {
                        // The tag is written upper-cased and trimmed, the same form checkInput validates.
                        writeTag(getMidValue(1).ToUpper().Trim());
                    }
                    break;

                case 3:// 不揮発性メモリに保存
                    nonVol();
                    break;
            }
            
            return 0;
        }
        
        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int rightButton_Click(int index)
        {
            if (index == 3) show();        // 戻る
            return 0;
        }

        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        #region 画面基本ボタン処理
        public override int btnHome_Click(int index)
        {
            // Each navigation button returns preCheck's result: 0 when nothing was edited or the
            // edit was discarded, and 1 when the user chose to keep the edit.
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }
        #endregion

        /// <summary>
        /// データセット
        /// </summary>
        private void DataSet()
        {
            SfnDatabase db = comStack_.db;
            FLP fp = new FLP();
            // Trailing padding is removed from the stored tag, and preCheck compares against the
            // same trimmed form, so an untouched field counts as unchanged.
            setMidValue(1, db.id.TrimEnd());
            writeLog();
        }

	    /// <summary>
	    ///	画面表示データ収集処理
	    /// </summary>
	    /// <returns></returns>
	    public override bool collectdata()
        {
            // Shows the tag already held in the database, without communication; collectdata1 is
            // the variant that reads the tag from the instrument first.
            DataSet();
		    return true;
	    }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool collectdata1()
        {
            bool isSuccess = false;
            // プログレスバーの表示
            comStack_.showProgress(1);
            ulong id;

            // アドレスチェックのみ
            if (comStack_.readId(true, 1, out id))
            {
                isSuccess = true;
            }

            // プログレスバーを閉じる
            comStack_.closeProgress();
            if (isSuccess)
            {
                DataSet();
            }
            return isSuccess;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            this.title_ = rm.GetString("10054");

            createRows(1, "", RowSetting.ColControl.DataType.text, RowSetting.ColControl.DataType.label);

            // タグナンバー
            setTitle(0, rm.GetString("10084"));

            // 入力チェック
            setTitle(2, rm.GetString("10294"));
            setTitle(3, rm.GetString("10295"));
            // バイリンガル
            setTitle(4, rm.GetString("10333"));
            setTitle(5, rm.GetString("10334"));

            // The four captions match cases 0 to 3 of cmdButton_Click.
            this.cmdButton_ = new string[] { rm.GetString("10038"), rm.GetString("10039"), rm.GetString("10040"), rm.GetString("10041") };

            return false;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        private void writeTag(string id)
        {
            // 確認メッセージ
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // Yes
            {
                // The question and the Yes or No answer are logged with the same two strings that
                // CheckMsg appends.
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
                // プログレスバーの表示
                comStack_.showProgress(1);
                ulong msgNo;

                // msgNo is 0 after a successful write. Only then is the field refilled from the
                // database; on any other value the typed text stays.
                comStack_.writeId(1, id, out msgNo);

                // プログレスバーを閉じる
                comStack_.closeProgress();

                // 通信エラーチェック
                if (msgNo == 0)
                {
                    // 画面データを再読込
                    DataSet();
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            int ret = 0;

            SfnDatabase db = comStack_.db;

            // タグナンバー未変更チェック
            string msg = db.id.TrimEnd();
            // The field is compared as typed, not upper-cased or trimmed. For example, a stored
            // "ABC" against a typed "abc" counts as a change and asks the user.
            if (!msg.Equals(getMidValue(1)))
            {
                return CheckMsg(msgNo);
            } 

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string msg = "";

            // preCheck passes only 0 or 1, so msg always gets one of the two questions.
            switch (msgNo)
            {
                case 0: // 戻るキーで、「修正された内容をキャンセルしますか？」
                    msg = rm.GetString("10165");
                    break;
                case 1: // 読込キーで、「修正内容を無視して計器から読み込みますか？」
                    msg = rm.GetString("10341");
                    break;
            }

            // 確認メッセージ
            if (CommonCommand.QuestionMessage(msg, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) // Yes
            {
                log.write_log(title_, msg + ", " + rm.GetString("10079"));
            }
            else
            {
                // Answering No returns 1, which keeps the user on the screen with the edit; Yes
                // returns 0 and lets the caller continue.
                ret = 1;
                log.write_log(title_, msg + ", " + rm.GetString("10080"));
            }

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool checkInput()
        {
            bool ret = false;
            
            // タグチェック、デバイスIDチェック
            string msg = "";
            // The check uses the upper-cased, trimmed value. The write uses the same upper-cased,
            // trimmed value.
            string data = getMidValue(1).ToUpper().Trim();
            string errChar = null;

            // 入力データ文字チェック
            if (StringUtil.encode().GetByteCount(data) > 8)
            {
                msg = rm.GetString("10264");
            }
            else if (Check.checkHankakuEisu(data, out errChar) == false)
            {
                msg = rm.GetString("10257");
            }
            else
            {
                ret = true;
            }

            // エラーメッセージ
            if (ret == false)
            {
                // The error is shown and logged with the same message text.
                CommonCommand.ErrorMessage(msg, "");
                log.write_log(base.Title, msg + ", " + rm.GetString("10232"));
            }

            return ret;
        }

        /// <summary>
        /// マニュアル表示処理
        /// </summary>
        public override void dispManual()
        {
            //マニュアルファイルパス取得
            string fn = getFilePath(Constant.DEVICE_STEAMcube);
            //マニュアル表示
            manualShow(fn, Constant.MANUAL_TAG);
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        private void writeLog()
        {
            //タグナンバーログ収集処理
            log.write_log(Title, getMidLabelCaption(1) + " " + getMidValue(1));
        }

        /// <summary>
        /// 繰り返し処理
        /// </summary>
        public override void timerRenew()
        {
        }
    }
}
