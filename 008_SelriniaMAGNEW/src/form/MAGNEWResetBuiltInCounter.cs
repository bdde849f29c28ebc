/*
 * Reads and resets the device's 10-digit totalizer and shows its current value next to an editable
 * reset value. designDisplay takes the communication and database objects from comStack_ and
 * builds one page of labels, a text box and buttons. The device is read by readCommand, which runs
 * from collectdata or the Read command. The reset is done by resetBuiltInCounter from menu index
 * 0. After either succeeds, setData copies the database's reset and counter values into the
 * controls and writeLog records them. preCheck sits in front of the footer and command handlers
 * and asks for confirmation only when the text box differs from the stored reset value.
 * designDisplay must run before any of this, because db_ and com_ are only assigned there.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// MAGNEWResetBuiltInCounter の概要の説明です。
	/// </summary>
	public class MAGNEWResetBuiltInCounter : MAGNEWPnlResetBuiltInCounterForm
	{
        /// <summary>
        /// Resource strings for the title, labels and prompts, looked up by numeric key. The
        /// constructor takes them from the application's attribute store.
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// Shared logger. Every confirmation answer, and each successful read or reset, is written
        /// through it under the screen title.
        /// </summary>
        private Selrinia.Comm.SFCabst.LogOut log_;
        /// <summary>
        /// Database object of the communication stack, assigned in designDisplay. It supplies the
        /// device type, the built-in code, the stored reset value and the counter text.
        /// </summary>
        private MAGNEWDatabase db_;
        /// <summary>
        /// Screen control whose button, label and text box lists are filled in designDisplay and
        /// read back by setData, writeLog, preCheck and getTotalRestart.
        /// </summary>
        private MAGNEWForm.ScreenControl sc_;
        /// <summary>
        /// comStack_ cast to the device-specific communication type, assigned in designDisplay.
        /// Every totalizer read, write and reset call goes through it.
        /// </summary>
        private MAGNEWCommunication com_;

        /// <summary>
        /// inputpad初期表示値
        /// </summary>
        static private readonly string INPUTPAD_MIN_RESET_VALUE_2W = "00000000";
        /// <summary>
        /// Ten-digit lower bound, used when DeviceType is 1 and the built-in code is not 3. The
        /// eight-digit value above is the default minimum.
        /// </summary>
        static private readonly string INPUTPAD_MIN_RESET_VALUE_4W = "0000000000";

        /// <summary>
        /// inputpad最大値
        /// </summary>
        static private readonly string INPUTPAD_MAX_RESET_VALUE_2W = "99999999";
        /// <summary>
        /// Ten-digit upper bound, used whenever DeviceType is 1. For any other device type the
        /// eight-digit maximum above applies.
        /// </summary>
        static private readonly string INPUTPAD_MAX_RESET_VALUE_4W = "9999999999";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWResetBuiltInCounter()
		{
            // The cast below assumes the attribute stored under this key is a ResourceManager.
            string root = Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG;
            rm_ = (ResourceManager)app_.getAttribute( root );
            log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();

            // The screen control comes from the base class here, but its control lists are only
            // populated later, in designDisplay.
            sc_ = GetInstance();
            // Create the screen control
        }

        /// <summary>
        /// 画面表示処理
        /// </summary>
        /// <returns>false：終了 、 true :表示</returns>
        public override bool designDisplay()
        {
            //通信クラス取得
            com_ = (MAGNEWCommunication)comStack_;
            //データベース初期化
            db_ = (MAGNEWDatabase)comStack_.db;

            // Every caption on this screen is fetched from rm_ by key. ResourceManager.GetString
            // returns null for a key it does not contain.
            title_ = rm_.GetString( "30005" );     // タイトル

            // Holds the single page built by this method, so alScreenObject ends up with exactly
            // one entry.
            System.Collections.ArrayList arraylist = new System.Collections.ArrayList();	// Create the Array List

            // Create each col control
            //ボタンの設定
            sc_.ButtonList[0] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                1,                                    // Type
                rm_.GetString("30100"),      // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //現在値ラベル
            //ラベルの設定
            sc_.LabelList[1] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                rm_.GetString("30101"),   // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //reset値入力用テキストボックスの設定
            string maxlen = "10";
            //リセット値最小値
            string min = INPUTPAD_MIN_RESET_VALUE_2W;
            //リセット値最大値
            string max = INPUTPAD_MAX_RESET_VALUE_2W;

            // Input limits depend on the device. DeviceType 1 gets maxlen "7" and maximum
            // "9999999999", with minimum "-999999999" when getBuiltInCode() is 3 and "0000000000"
            // otherwise. Any other type keeps maxlen "10" and range "00000000" to "99999999".
            // Example: DeviceType 1 with code 3 yields min "-999999999" and max "9999999999".
            if (db_.DeviceType == 1)
            {
                //文字列長さ
                maxlen = "7";
                //テキストボックス最小値
                if (db_.getBuiltInCode() == 3)
                {
                    // Built-in code 3 is the only case here that allows a negative minimum; the
                    // literal is nine digits plus a sign.
                    min = "-999999999";
                }
                else
                {
                    min = INPUTPAD_MIN_RESET_VALUE_4W;
                }

                //テキストボックス最大値
                max = INPUTPAD_MAX_RESET_VALUE_4W;
            }
            // The one input box. getTotalRestart sends its Value as the reset value, and preCheck
            // compares its Value with the stored reset value. The InStr argument reuses resource
            // 30101, the same text as the current-value label.
            sc_.TextBoxList[0] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                2,                                    // Type
                String.Empty,                                   // Label
                0,                                  // Need
                null,                               // ValCheck
                true,                              // Value
                maxlen,                               // ItemCount
                rm_.GetString("30101"),
                min,
                max,
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //積算値ラベル
            //ラベルの設定
            sc_.LabelList[0] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                rm_.GetString("30102"),      // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );
            //対象値ラベル
            //ラベルの設定
            sc_.LabelList[2] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                String.Empty,                             // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //ボタンの設定（Read）
            sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                1,                                    // Type
                rm_.GetString("10038"),     // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //ボタンの設定（Reset）
            sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                1,                                    // Type
                rm_.GetString("10039"),     // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            // alScreenObject, page and screenControl are set together, so screenControl refers to
            // page 0, the only page.
            arraylist.Add(sc_);			                            // Put the controls to the arraylist

            alScreenObject = arraylist;                             // Put the arraylist to the array
            page = 0;                                                // First page
            screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];	// Screen Control
            // Every path through this method returns false.
            return(false);
        }

		/// <summary>
		/// マニュアル画面表示メソッド
		/// </summary>
		/// <returns></returns>
		public override void dispManual()
		{
            // The manual location is resolved for this device family before the screen-specific
            // manual name is passed on.
            string path = this.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            //各画面に対応したMANUAL名を渡す。
            manualShow(path, MAGNEWConstant.MANUAL_RESET_BUILT_IN_COUNTER);
		}

		/// <summary>
		/// データ収集処理
		/// </summary>
		/// <returns>なし</returns>
		public override bool collectdata()
		{
            // Passes readFlag false, so readCommand may skip re-reading the restart value when the
            // database's total_restart_readflg is set.
            return readCommand(false);
		}

		/// <summary>
		/// データ表示処理
		/// </summary>
		/// <returns>なし</returns>
		public override bool show()
		{
			// Nothing is refreshed here. setData updates the controls directly after reads and
			// resets.
			return(false);
		}

		/// <summary>
		/// ファンクションボタン処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			// ret stays 0 unless the index-0 check passes.
			int ret = 0;

			switch(index)
			{
				// Index 0 returns 2 only when preCheck(0) returns 0, meaning the box matched the
				// stored value or the user confirmed. A declined prompt leaves 0.
				case 0:	//リセット
					if(preCheck(0) == 0)
					{
						ret = 2;
					}
					break;

				// Index 1 reads with readFlag true, which makes both device reads run. The result
				// of readCommand is discarded and ret stays 0.
				case 1:	//リード
					//リードのチェック
					if(preCheck(1) == 0)
					{
						//データ収集
						readCommand(true);
					}
					break;
			}

			return(ret);
		}

		/// <summary>
		/// メニュークリック処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			// Menu index 0 starts the two-prompt reset sequence. Its boolean result is ignored,
			// and 0 is returned for every index.
			if(index == 0)		//リセット
			{
				resetBuiltInCounter();
			}
			return(0);
		}

		/// <summary>
		/// 遷移先画面表示メソッド
		/// </summary>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			return(0);
		}

		/// <summary>
		/// HOMEフッター処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
            // Returns 0 when the text box equals the stored reset value or the user confirms the
            // prompt, and 1 when the user declines. The SUMMARY, SETTING and VIEW footers use the
            // same check.
            return preCheck(0);
		}

		/// <summary>
		/// SUMMARYフッター処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
            return preCheck(0);
		}

		/// <summary>
		/// SETTINGフッター処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
            return preCheck(0);
		}

		/// <summary>
		/// VIEWフッター処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
            return preCheck(0);
		}

		/// <summary>
		/// inputPad初期設定パラメータ
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override void setInputPadInfo(int index)
		{
		}

        /// <summary>
        /// デバイスからデータを収集する。
        /// </summary>
        /// <returns>true:成功 ,false:失敗</returns>
        private bool readCommand(bool readFlag)
        {
            // ret starts true. If getProgressCount returns zero, no read runs and the method still
            // calls setData and writeLog with the database's current values.
            bool ret = true;
            int count = 0;
            bool[] readItems = null;
            // Both branches create a two-entry array, one entry per read step. With readFlag true
            // both entries stay false, so both reads run.
            if (readFlag)
            {
                readItems = new bool[2];
            }
            else
            {
                readItems = new bool[2];
                // Only entry 1 is preset. Example: total_restart_readflg true gives {false, true},
                // so only the totalizer value is read.
                readItems[1] = db_.total_restart_readflg;
            }
            // The same array decides the count. The loop runs only for a positive count, and that
            // count is also passed to showProgress.
            count = comStack_.getProgressCount( readItems );
            if ( count > 0 )
            {
                comStack_.showProgress( count );	// プログレス開始
                for ( int i = 0 ; i < readItems.Length; i++ )
                {
                    switch (i)
                    {
                        //積算現在値
                        case 0:
                            ulong err = 0;
                            // The current totalizer value is always read first. err receives a
                            // device error code that is not examined here.
                            ret = com_.read_10digits_totalizer_value(true, 1, out err);
                            break;
                        //積算リセット戻し値
                        case 1:
                            // A true entry means skip, so the restart value is read only when the
                            // entry is false.
                            if (!readItems[i])
                            {
                                ret = com_.read_10digits_totalizer_restart_value(true, 1, out err);
                            }
                            break;
                    }
                    // The first failed read ends the loop, leaving later steps unread and ret
                    // false.
                    if (!ret)
                    {
                        break;
                    }
                }
                // The progress display is closed whether the loop finished or stopped early.
                comStack_.closeProgress();	// プログレス終了
            }

            // The controls and the log are updated only when every attempted read succeeded.
            if (ret)
            {
                setData();
                writeLog();
            }
            return ret;
        }

		/// <summary>
		/// 内積調整実行処理
		/// </summary>
		/// <returns></returns>
		public bool resetBuiltInCounter()
		{
			// retFlag ends true when the user declines either prompt or when all three device
			// steps succeed. It stays false only when a device step fails.
			bool retFlag = false;

			// First of two confirmations. Both prompts are shown with the second button as
			// default.
			if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("30114"), "", MessageBoxDefaultButton.Button2) ==  DialogResult.Yes)
			{
                // Each answer is logged as the prompt text followed by resource 10079 for Yes or
                // 10080 for No.
                log_.write_log(base.Title, rm_.GetString("30114") + ", " + rm_.GetString("10079"));

				if(Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm_.GetString("30115"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
                    log_.write_log(base.Title, rm_.GetString("30115") + ", " + rm_.GetString("10079"));

                    // Progress is opened with 3, one for each of the write, reset and read calls
                    // below.
                    comStack_.showProgress(3);
                    ulong err = 0;
                    // The reset value is taken from the text box before any device call is made.
                    byte[] targetData = getTotalRestart();
                    // Write the restart value, execute the reset, then read the totalizer back.
                    // Each call runs only if the previous one returned true, so one failure skips
                    // the remaining steps.
                    if (com_.write_10digits_totalizer_restart_value(1,
                            targetData, out err))
                    {
                        if (com_.execute_10digits_totalizer_reset(1, out err))
                        {
                            // err is cleared so the read-back does not start from the reset step's
                            // error code.
                            err = 0;
                            if (com_.read_10digits_totalizer_value(true,
                            1, out err))
                            {
                                retFlag = true;
                            }
                        }
                    }
                    // Progress closes whether or not the device steps succeeded.
                    comStack_.closeProgress();	// プログレス終了
                    // The display refresh and the log entry happen only after all three steps
                    // succeeded.
                    if (retFlag)
                    {
                        setData();
                        writeLog();
                    }
				}
				else
				{
                    log_.write_log(base.Title, rm_.GetString("30115") + ", " + rm_.GetString("10080"));
                    // Declining counts as success, so a cancelled reset returns true.
                    retFlag = true;
				}
			}
			else
			{
                log_.write_log(base.Title, rm_.GetString("30114") + ", " + rm_.GetString("10080"));
				retFlag = true;
			}
			
			return(retFlag);
		}

        /// <summary>
        /// リセット値を取得する。
        /// </summary>
        /// <returns>リセット値</returns>
        private byte[] getTotalRestart()
        {
            // Surrounding spaces are trimmed before conversion. The resulting bytes are what
            // write_10digits_totalizer_restart_value sends.
            return db_.getBCDToByte(sc_.TextBoxList[0].Value.Trim());
        }

        /// <summary>
        /// 積算値、積算リセット戻し値を表示する
        /// </summary>
        private void setData()
        {
            // Replaces whatever the user typed with the database's reset value. After a read or
            // reset the box therefore matches the stored value, and preCheck stops prompting.
            sc_.TextBoxList[0].Value = db_.getResetValue();
            sc_.LabelList[2].Value = db_.getBuiltInCounter();
        }

        /// <summary>
        /// リセットログを出力する
        /// </summary>
        private void writeLog()
        {
            string message = "";
            // Builds "<label0> <label2>, <label1> <text box>". Labels 0 and 1 hold resource
            // captions, while label 2 and the box hold setData values. Example: captions A and B,
            // counter 123 and reset 0 give "A 123, B 0".
            string builtMessage = sc_.LabelList[0].Value + " " + sc_.LabelList[2].Value;
            string memoMessage = ", " + sc_.LabelList[1].Value + " " 
                + sc_.TextBoxList[0].Value.Trim();
            message = builtMessage;
            message += memoMessage;
            log_.write_log(base.Title, message);
        }

        /// <summary>
        /// リセットボタン押下時のチェック
        /// </summary>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            // Returns 0 without a prompt when the box holds exactly the stored reset value. The
            // comparison is untrimmed, so " 100" differs from "100". Otherwise the method returns
            // CheckMsg's answer.
            int ret = 0;
            bool compare = true;
            //現在保持しているリセット値を取得
            string targetValue = db_.getResetValue();
            //③と④が試用な値かを判断
            if (targetValue.Equals(sc_.TextBoxList[0].Value))
            {
                //③リセット値と④積算戻し値が等しい場合は終了とする
                compare = false;
            }

            if (compare)
            {
                // msgNo selects the prompt text in CheckMsg: 0 uses resource 10165 and 1 uses
                // resource 10341.
                ret = CheckMsg(msgNo);
            }
            return ret;
        }

        /// <summary>
        /// リセットボタン押下時のチェック
        /// </summary>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            // Returns 0 for Yes and 1 for any other answer. The answer is logged under title_
            // either way.
            int ret = 0;
            string message = "";
            switch (msgNo)
            {
                //リセット開始チェック
                case 0:
                    message = rm_.GetString("10165");
                    break;
                //リード開始チェック
                case 1:
                    message = rm_.GetString("10341");
                    break;
                // Any other msgNo leaves the message empty, but the prompt is still shown and
                // logged.
                default:
                    break;
            }

            if (Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(message, "",
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10079"));
            }
            else
            {
                ret = 1;
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));
            }
            
            return ret;
        }
	}
}
