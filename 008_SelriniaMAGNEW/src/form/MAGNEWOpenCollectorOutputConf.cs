/*
 * Shows and sends the open-collector output setting, which is byte 2 of the device's function-set
 * block. designDisplay must run first: it binds db_ and builds a single-page layout with one
 * labelled pull-down filled from the session combo list. collectdata reads the function set unless
 * it is already cached, then selects the matching pull-down entry. Send writes a copy of the whole
 * block with byte 2 replaced and, on success, updates the cached byte. preCheck compares the
 * selection with the cached code and asks before Exit or Refresh discard a change.
 */
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using System.Windows.Forms;

namespace Selrinia.MAGNEW.form
{
    public class MAGNEWOpenCollectorOutputConf : MAGNEWPnlThreeColsForm
    {
        ResourceManager rm_;

        /// <summary>
        /// db_ is assigned in designDisplay and com_ in collectdata; reading and sending both need
        /// them.
        /// </summary>
        MAGNEWDatabase db_;
        MAGNEWCommunication com_;
        LogOut log_;

        MAGNEWForm.ScreenControl sc_;

        public MAGNEWOpenCollectorOutputConf()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // Screen control whose label, pull-down and command-button lists make up this form's
            // only page.
            sc_ = GetInstance();
            log_ = LogOut.GetInstance();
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
        /// データの取得
        /// </summary>
		public override bool collectdata()
		{
            com_ = (MAGNEWCommunication)comStack_;

            // If the function set is already cached, the read is skipped and only the display and
            // log are refreshed.
            bool isSuccess = readOpenCollector(db_.func_set_readflg);

            return isSuccess;
		}

        /// <summary>
        /// オープンコレクタ出力設定を取得する
        /// </summary>
        /// <returns>結果 成功：true, 失敗：false</returns>
        private bool readOpenCollector(bool readFlg)
        {
            bool isSuccess = true;

            // false forces one read with a one-step progress dialog; true uses the cached block.
            if (!readFlg)
            {
                ulong status = 0;
                comStack_.showProgress(1);
                if (!com_.read_function_set(true, 1, out status))
                {
                    isSuccess = false;
                }
                comStack_.closeProgress();
            }

            // After a failed read the pull-down keeps its selection and nothing is logged.
            if (isSuccess)
            {
                setData();
                writeLog();
            }

            return isSuccess;
        }

        /// <summary>
        /// オープンコレクタ出力設定をデバイスに送信する
        /// </summary>
        /// <returns>結果 成功：true, 失敗：false</returns>
        private bool sendOpenCollector()
        {
            // Starts as true, so declining the question also returns true; false means only that
            // the write failed. btnCommand_Click does not use the result.
            bool isSuccess = true;

            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "",
                        MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
            {
                byte[] openCollector = editOpenCollector();
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                ulong status = 0;
                comStack_.showProgress(1);
                // The whole block is sent; every byte except 2 is as cached.
                if (!com_.write_func_set(1,openCollector,out status))
                {
                    isSuccess = false;
                }
                comStack_.closeProgress();

                if (isSuccess)
                {
                    // Only byte 2 of the cache is updated, because it is the only byte changed.
                    // writeLog then records the selection that was sent.
                    db_.func_set[2] = openCollector[2];
                    writeLog();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            return isSuccess;
        }

        /// <summary>
        /// オープンコレクタ出力設定を編集する
        /// </summary>
        /// <returns>送信するオープンコレクタ出力設定</returns>
        private byte[] editOpenCollector()
        {
            // This is a copy of the cached array, so byte 2 changes in the database only after the
            // write succeeds. After that, preCheck compares against the new value.
            byte[] openCollector = (byte[])db_.func_set.Clone();
            // The selected index is mapped to a device code through the open-collector combo
            // table, the reverse of the getComboIndex lookup used by setData and preCheck.
            openCollector[2] = db_.getComboCode(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, sc_.PullDownList[1].Listindex);
            return openCollector;
        }

        /// <summary>
        /// UIにオープンコレクタ出力設定を表示する
        /// </summary>
        private void setData()
        {
            // Selects the pull-down entry whose code matches the cached open-collector code.
            sc_.PullDownList[1].Listindex =
                db_.getComboIndex(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR,db_.getOpenCollectorCode());
        }

        /// <summary>
        /// 表示データの作成(サーバにて作成している前提)
        /// </summary>
        public override bool designDisplay()
        {
            // Binding db_ here is what lets collectdata check func_set_readflg afterwards.
            db_ = (MAGNEWDatabase)comStack_.db;


			ArrayList alScreenObject = new ArrayList();

            float pullDownHeight = 9.75f;

            // 画像データを定義
            // Screen No.0
            title_ = rm_.GetString("30026");

            sc_.LabelList[21] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30099"), 0, null,
                false, "0", "", "", "", "", 0f);
            string[] array = db_.getSessionComboList(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR);

            // The pull-down height defaults to 9.75 and is 7.75 when the OS language equals
            // Constant.PRM_LANG_US.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                pullDownHeight = 7.75f;
            }
            // PullDownList[1] is the form's only editable control; setData, editOpenCollector,
            // preCheck and writeLog all use index 1.
            sc_.PullDownList[1] = new MAGNEWForm.ColControl(true, true, 0, "", 0, array, false, "0", "", "", "", "", pullDownHeight);
            sc_.PullDownList[1].Type = MAGNEWForm.ColControl.DataType.longMidPullDown;

            // Command ボタン設定
            sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null,
                false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null,
                false, "0", "", "", "", "", 0f);
            sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null,
                false, "0", "", "", "", "", 0f);

            // There is a single page, so page 0 and screenControl both refer to sc_.
            alScreenObject.Add(sc_);
			this.alScreenObject = alScreenObject;

			this.page = 0;
			this.screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];

            return false;
        }

        ///  <summary>
		/// メニューボタン 選択処理
		/// </summary>
		/// <param name="index">ボタン番号</param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 下カラム　ボタン　選択
		/// </summary>
		/// <param name="index">押下したボタンのindex。左から0～</param>
		/// <returns>遷移先を識別するコード</returns>
		public override int btnCommand_Click(int index)
		{
			// Exit returns 6 only when preCheck allows leaving; every other path returns 0.
			int no = 0;

			switch(index)
			{
				// Exitボタン押下時
				case 0:
					//画面遷移前の整合性チェック処理
					if(preCheck(0)==0)
					{
						//一つ前の表示を表示
						no=6;
					}
					break;

				// Refreshボタン押下時
				case 1:
					// 画面遷移前の整合性チェック処理
					if(preCheck(1)==0)
					{
						// Refresh passes false so the function set is read again even if cached.
						readOpenCollector(false);
					}
					break;

				// Sendボタン押下時
				case 2:
					// Send skips the change check; sendOpenCollector asks its own confirmation
					// question.
					sendOpenCollector();
					break;
			}
			return no;
		}

		/// <summary>
		/// マニュアル表示用のデータを指定し、表示する。
		/// </summary>
		public override void dispManual()
		{
            string filepath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            this.manualShow(filepath, MAGNEWConstant.MUNUAL_OPEN_COLLECTOR_OUTPUT_CONF);
		}

		/// <summary>
		/// 右カラムのコンボボックスが変更された際の処理
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>遷移先を識別するコード</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// ユーザ設定ソフトパッドデータ生成
		/// </summary>
		/// <param name="index">行番号</param>
		public override void setInputPadInfo(int index)
		{
		}

		/// <summary>
		///  遷移前の整合性チェック
		/// </summary>
		/// <param name="msgNo"></param>
		private int preCheck(int msgNo)
		{
            // Only the selection index is compared. For example, if the cached code maps to index
            // 2 and the user picked 3, the prompt appears and 1 is returned only if the user
            // declines.
            bool isChange = true;
			int no=0;

			//前回表示内容と変わっているか判定処理
			int valFirst = db_.getComboIndex(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR,db_.getOpenCollectorCode());
			if(sc_.PullDownList[1].Listindex == valFirst)
			{
				isChange = false;
			}

			//変更を検出しなかったら、メッセージcheckMsgは表示しない。
			if(isChange)
			{
				no = CheckMsg(msgNo);
			}

			return no;
		}

		/// <summary>
		/// 遷移前の整合性チェック メッセージ表示処理
		/// </summary>
		/// <param name="msgNo">メッセージ番号</param>
		/// <returns></returns>
		private int CheckMsg(int msgNo)
		{
			int no = 0;
			string sts = "";

			// msgNo 0 is used by Exit and navigation, 1 by Refresh. Another value would leave sts
			// empty.
			switch(msgNo)
			{
				// 値が変更されています。変更を破棄しますか？
				case 0:
					sts = rm_.GetString("10165");
                    break;

                //通信の設定が変更されています。変更を破棄しますか？
	            case 1:
					sts = rm_.GetString("10341");
					break;
			}

            // Yes keeps 0 and logs with 10079. Any other answer returns 1 and logs with 10080.
            if (CommonCommand.QuestionMessage(sts, "",
                MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                //ログ出力
                log_.write_log(title_, sts + ", " + rm_.GetString("10079"));
            }
            else
            {
                no = 1;
                //ログ出力
                log_.write_log(title_, sts + ", " + rm_.GetString("10080"));
            }

            return no;
		}

		/// <summary>
		/// ログ記録処理
		/// </summary>
		private void writeLog()
		{
			// Logs the label caption followed by the text of the selected pull-down item.
			log_.write_log(title_, sc_.LabelList[21].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex]);
		}

        /// <summary>
        /// Homeボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnHome_Click(int index)
        {
            int no = 0;
            // A 1 from preCheck keeps the user on this form; Setting, Summary and View below work
            // the same way.
            no = preCheck(0);
            return no;
        }

        /// <summary>
        /// Settingボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnSetting_Click(int index)
        {
            int no = 0;
            no = preCheck(0);
            return no;
        }

        /// <summary>
        /// Summaryボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnSummary_Click(int index)
        {
            int no = 0;
            no = preCheck(0);
            return no;
        }

        /// <summary>
        /// Viewボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>0：未押下、1：押下</returns>
        public override int btnView_Click(int index)
        {
            int no = 0;
            no = preCheck(0);
            return no;
        }
    }
}
