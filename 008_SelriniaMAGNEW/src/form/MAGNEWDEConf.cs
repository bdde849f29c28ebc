/*
 * Drives a settings screen for three device values, a data range mode, a decimal position and a PV
 * output, each shown as a pulldown in pullDown[3] to pullDown[5] beside the captions label[10] to
 * label[12]. designDisplay must run first, because it takes com_ and db_ from comStack_ and builds
 * every control from resource strings and database getters. collectdata and the read button go
 * through readCommand; setData then copies the database values onto the pulldowns and snapshots
 * them in cmbSelect_, and writeLog records them. Sending packs the three selections into one byte
 * for com_.write_de_conf, and every navigation handler first asks preCheck, which compares the
 * screen against cmbSelect_.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;

using Selrinia.Comm.SFCabst.com;

using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
    /// タイトル: 窓口組込みクラス名“MAGNEW”用 DE計設定クラス<BR>
	/// 説明	: DE計設定に関するクラス<p>
    /// ファイル名: MAGNEWDEConf.cs<BR>
	/// </summary>
	public class MAGNEWDEConf : CorrectForm
	{
        /// <summary>出力するリソース。</summary>
        private ResourceManager rm_;
        /// <summary>ログクラス</summary>
        private LogOut log_;
        /// <summary>データベース情報</summary>
        private MAGNEWDatabase db_;
        /// <summary>データリンクレイヤ</summary>
        private MAGNEWCommunication com_;
        /// <summary>コンボボックスが選択された時保持する配列。</summary>
        private int[] cmbSelect_;

        /// <summary>
        /// DE計設定クラスのコンストラクタ
        /// </summary>
		public MAGNEWDEConf() : base()
        {
            // Every caption, list item and message on this screen is read from this resource
            // manager, so it is fetched from the application attributes at construction, before
            // designDisplay needs it.
            rm_ = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }
        /// <summary>
        /// (形式  public boolean designDisplay())<br>
        /// 画面の部品を設計し、フォームを表示する。
        /// </summary>
        /// <returns>フォーム画面設計の正否</returns>
        public override bool designDisplay()
        {		
            // The communication stack and its database are bound here rather than in the
            // constructor, so setData, readCommand, fncSend and the rest rely on designDisplay
            // having run first; both casts throw InvalidCastException if comStack_ or its db is
            // not the MAGNEW type.
            com_  = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;

            // 画面タイトル
            title_ = rm_.GetString("30276");

            // データ範囲モード選択
            string[] arPul ={ rm_.GetString("20192"),
                              rm_.GetString("20193"),
                              rm_.GetString("20194"),
                              rm_.GetString("20195"),
                              rm_.GetString("20196"),
                              rm_.GetString("20197")
                          };
			// Each caption in label[10] to label[12] pairs with the pulldown in pullDown[3] to
			// pullDown[5]; writeLog prints them in those pairs and checkChange walks pullDown[3 +
			// i] for i from 0 to 2, so these slots must stay aligned.
			label[10] = new ColControl(rm_.GetString("10154"), "", 0, true, 0, null);
			// The database mode value seeds the initial selection, and setData later assigns the
			// same getter result, cast to int, as Listindex, so the value serves as a position in
			// these six items.
			pullDown[3] = new ColControl("", "", 0, true, db_.getFSMode(), arPul);		// データ範囲モード

            // 小数点位置選択
			arPul = new string[]{   rm_.GetString("30269") ,
                                    rm_.GetString("30270")
                                };
			label[11] = new ColControl(rm_.GetString("10155"), "", 0, true, 0, null);
			// Two decimal-position choices; db_.getDEFormat() is used as the index into them in
			// the same way.
			pullDown[4] = new ColControl("", "", 0, true, db_.getDEFormat(), arPul);	// 小数点位置

            // PV出力選択
			arPul = new string[] { rm_.GetString("10316") , 
                                   rm_.GetString("10317") , 
                                   rm_.GetString("10318")
                                  };
			label[12] = new ColControl(rm_.GetString("10156"), "", 0, true, 0, null);
			// Three PV output choices; this is the pulldown that btnCommand_Click checks for no
			// selection before sending.
			pullDown[5] = new ColControl("", "", 0, true, db_.getPVType(), arPul);		// PV出力

            // 機能選択
			commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);
			commandButton[1] = new ColControl(rm_.GetString("10039"), "", 1, true, 0, null);
			commandButton[2] = new ColControl(rm_.GetString("10040"), "", 1, true, 0, null);

            return false; 
        }

        /// <summary>
        /// (形式 public void dispManual())<br>
        /// 操作マニュアルを表示する。
        /// </summary>
		public override void dispManual()
        {
            // パスを含めたマニュアルファイル名
            string fullManualName = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            // マニュアル表示
			manualShow(fullManualName, MAGNEWConstant.MANUAL_DE_CONF);
        }

        /// <summary>
        /// (形式 public void collectdata())<br>
        /// メニューのデータ収集を行う。
        /// </summary>
        /// <returns>データ収集の正否</returns>
		public override bool collectdata()
        {
            bool ret = false;
			// A non-forced read lets the database read flag decide whether the device is queried
			// at all; on success the screen and the snapshot are refreshed and logged.
			ret = readCommand(false);

			if (ret)
            {
                setData();
				writeLog();
			}
            else
            {
				// When reading fails the screen is left through the same path as the back menu
				// button, which calls prevMenu.
				btnMenu_Click(1);	
			}
			return ret;
        }

        /// <summary>
        /// (形式 public boolean show())<br>
        /// 表示する前にボタンの文字を変える、Enableを見る。
        /// </summary>
        /// <returns></returns>
		public override bool show()
        {
            return false;	
        }

        /// <summary>
        /// (形式 public int btnCommand_Click(int index))<br>
        /// 機能ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">押された機能ボタンの番号</param>
        /// <returns>押された結果</returns>
		public override int btnCommand_Click( int index )
        {
            // Only the back case returns a non-zero value, 1, after prevMenu; reading and sending
            // return 0 whatever their outcome.
            int ret = 0;
            switch (index)
            {
                case 1:							// 戻る
                    // preCheck(0) yields 0 when the selections match the snapshot or the user
                    // confirms, so declining keeps the user on this screen.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        ret = 1;
                    }
                    break;
                case 2:							// 読込
                    if (preCheck(1) == 0)
                    {
                        if (readCommand(true))
                        {
                            setData();
                            writeLog();
                        }
                    }
                    break;
                case 3:							// 送信
                    // Only the PV output pulldown is checked for -1, meaning no item chosen;
                    // sending stops with an error message so getDEConf1 never receives -1 for it.
                    if(pullDown[5].Listindex == -1)		// 未選択が可能なためcheck
                    {
                        CommonCommand.ErrorMessage(rm_.GetString("10293"), "");	// エラー表示
                        break;
                    }
                    // fncSend returns true only after a confirmed, successful write, so the
                    // settings log is written only then.
                    if (fncSend())
                    {
                        writeLog();
                    }
                    break;
            }
			return ret;
        }

        /// <summary>
        /// (形式 public int btnMenu_Click(int index))<br>
        /// メニューボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">操作番号</param>
        /// <returns>押された結果</returns>
		public override int btnMenu_Click( int index )
		{
			int ret = index;
            // The return value is 1 for every index; only index 1 triggers prevMenu.
            if (ret == 1)
            {				// 戻る
				prevMenu();
			}
			return 1;
		}
		
        /// <summary>
        /// (形式 public int selectChange())<br>
        /// コンボボックスの値が変わった時処理を行う。
        /// </summary>
        /// <returns>押された結果</returns>
        public override int selectChange()
        {
            return 0;
		}

        /// <summary>
        /// (形式 public int selectChange())<br>
        /// コンボボックスの値が変わった時処理を行う。
        /// </summary>
        /// <param name="index">ブロック番号</param>
        /// <returns>押された結果</returns>
		public override int selectChange(int index)
        {
            return 0;
        }

        /// <summary>
        /// (形式 public int btnHone_Click(int))<br>
        /// HOMEボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnHome_Click( int index)
        {
            // Returns 0 when nothing changed or the user confirms leaving, and 1 when the user
            // declines; the summary, setting and view handlers below follow the same rule.
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnSummary_Click(int))<br>
        /// 要約ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnSummary_Click( int index)
        {
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnSetting_Click(int))<br>
        /// 設定ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnSetting_Click( int index)
        {
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnView_Click(int))<br>
        /// 表示ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnView_Click( int index)
        {
            return preCheck(0);
		}

        /// <summary>
        /// (形式 private bool readCommand())<br>
        /// 必要な通信コマンドを送信し、DBに取得する。
        /// </summary>
        /// <returns></returns>
		private bool readCommand(bool readFlag)
        {
            // Stays true unless the device request is made and fails, so a read that needs no
            // communication still counts as success.
            bool ret = true;
            // 1.プログレスバー
            int dataCount = 0;
            bool[] setData;
            // 通信実行判定
			if (readFlag)
            {
				// 強制
                setData = new bool[1];
				// Forced reads pass false regardless of the database flag, while on-demand reads
				// pass db_.de_conf_readflg; the count getProgressCount derives from this array is
				// what showProgress receives as its step count.
				setData[0] = false;
			}
            else
            {
				// 必要時
                setData = new bool[1];
				setData[0] = db_.de_conf_readflg;
            }
			dataCount = comStack_.getProgressCount(setData);
			// A count of zero skips the progress bar and the request entirely, leaving ret true.
			if(dataCount > 0)
            {
				comStack_.showProgress(dataCount);

				// 2.DE計設定要求
                ulong result;
                // Only the success flag of the DE settings request is examined, not the result
                // code, and closeProgress runs whether or not the request succeeded.
                if (!com_.read_de_conf(true, 1, out result))
                {
                    ret = false;
                }
				comStack_.closeProgress();

			}
            return ret;
        }

        /// <summary>
        /// (形式 private bool fncSend())<br>
        /// 必要な通信コマンドを送信し、DBに値を更新する。
        /// </summary>
        /// <returns>送信の正否</returns>
        private bool fncSend()
        {
            bool flg = false;
            // Button2 is made the default so the first button is not preselected; only a
            // DialogResult.Yes answer proceeds, and every other answer takes the cancel branch.
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            { // YES  ---> 設定変更ログ に "①確認:Yes　②送信"  を出力。
                log_.write_log(title_, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                // db_.getDEConf1 packs the three selection indexes, in the order range mode,
                // decimal position, PV output, into the single byte that write_de_conf sends.
                byte btout = db_.getDEConf1(pullDown[3].Listindex, pullDown[4].Listindex, pullDown[5].Listindex);
				comStack_.showProgress(1);
                ulong result;
                // Only a successful write sets flg; the progress bar is closed either way.
                if (com_.write_de_conf(1, btout, out result))
                {
                    flg = true; //送信完了。
                }
				comStack_.closeProgress();
                // The snapshot takes the current selections even when the write failed, so
                // afterwards preCheck treats them as unchanged and asks no confirmation.
                cmbSelect_ = new int[]{
									pullDown[3].Listindex,
									pullDown[4].Listindex,
									pullDown[5].Listindex
									};
            }
            else
            { // NO  ---> 設定変更ログ に "①確認:No　②送信キャンセル"  を出力。
                // A declined send is logged with the cancel text and returns false, so
                // btnCommand_Click writes no settings log.
                log_.write_log(title_, rm_.GetString("10078") + ", " + rm_.GetString("10080"));   
            }
            return flg;
        }
        
        /// <summary>
        /// (形式 private void setData())<br>
        /// 画面に表示する値を取得するDBのメソッドを呼び、
        /// フォームにデータを表示する。
        /// </summary>
        private void setData()
        {
			// The database getters supply the list positions directly, so each pulldown's item
			// order must follow the device's value order; replacing the snapshot afterwards makes
			// preCheck see no change.
			pullDown[3].Listindex = (int)db_.getFSMode();	// データ範囲モード
			pullDown[4].Listindex = (int)db_.getDEFormat();	// 小数点位置
			pullDown[5].Listindex = (int)db_.getPVType();	// PV出力
            cmbSelect_ = new int[]{ 
									pullDown[3].Listindex, 
									pullDown[4].Listindex,
									pullDown[5].Listindex
								  };
        }

        /// <summary>
        /// (形式 private void writeLog())<br>
        /// 画面の設定内容をログに出力する。
        /// </summary>
        private void writeLog()
        {
            // Captions for the log come from this table rather than from the pulldown items, and
            // entries 4 to 6 use different resource keys from the range mode list in
            // designDisplay; the table must keep six entries in the same order as that list.
            string[] subMode = { rm_.GetString("20192"),	// モード1
                                 rm_.GetString("20193"),	// モード2
                                 rm_.GetString("20194"),	// モード3
                                 rm_.GetString("30111"),	// モード4
                                 rm_.GetString("30112"),	// モード5
                                 rm_.GetString("30113")		// モード6
                               };
			// Each value is looked up by its pulldown's current index, so all three pulldowns need
			// a selection when this runs.
			log_.write_log(title_, 
                label[10].Caption + " " + subMode[pullDown[3].Listindex].ToString() +				    // データ範囲モード
                ", " + label[11].Caption + " " + pullDown[4].ListItem[pullDown[4].Listindex].ToString() +	// 小数点位置
                ", " + label[12].Caption + " " + pullDown[5].ListItem[pullDown[5].Listindex].ToString()	// PV出力
                );
        }
		
        /// <summary>
        /// (形式 private int preCheck(int)<br>
        /// ボタンを押された時、データの確認する。
        /// </summary>
        /// <param name="msgNo">メッセージの番号</param>
        /// <returns></returns>
		private int preCheck(int msgNo)
        {
            int ret = 0;
            // checkChange returns true when nothing differs from the snapshot; then no question is
            // asked and 0 is returned.
            if (!checkChange())
            {
				ret = CheckMsg(msgNo);
			}
			return ret;
        }
		
        /// <summary>
        /// (形式 private boolean checkChange()<br>
        /// 選択内容が保持した値から変わっていないか確認する。
        /// </summary>
        /// <returns></returns>
		private bool checkChange()
        {
            bool ret = true;
            // Stops at the first difference; for example a snapshot of {2, 0, 1} against
            // selections {2, 1, 1} fails at i = 1 and returns false. cmbSelect_ is filled only by
            // setData or fncSend, so one of them must run before this.
            for(int i=0;i<3;i++)
            {
                if (cmbSelect_[i] != pullDown[3+i].Listindex)
                {
                    ret = false;
                    break;
				}
			}
            return ret;
        }
		
        /// <summary>
        /// (形式 private int CheckMsg(int)<br>
        /// エラーメッセージを表示して、CheckMassageボックスを呼ぶ。
        /// </summary>
        /// <param name="msgNo">メッセージ番号</param>
        /// <returns></returns>
		private int CheckMsg(int msgNo)
        {
            int ret = 0;
            string errMsg = "";

            // Number 0 is used by the back and navigation handlers and 1 by the read button; any
            // other number leaves the question text empty.
            switch (msgNo)
            {
                case 0:
                    errMsg = rm_.GetString("10165");
                    break;
                case 1:
                    errMsg = rm_.GetString("10341");
                    break;
            }
            // 実行の確認メッセージ表示
            if (CommonCommand.QuestionMessage(errMsg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                // Yes keeps ret at 0 so the caller goes ahead, and the answer is logged together
                // with the question text.
                log_.write_log(title_, errMsg + ", " + rm_.GetString("10079"));
            } else {		// No
                // Any other answer returns 1, which every caller treats as cancel.
                ret = 1;
                log_.write_log(title_, errMsg + ", " + rm_.GetString("10080"));
			}
			return ret;
        }
    }
}
