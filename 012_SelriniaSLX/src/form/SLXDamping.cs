/*
 * Shows and edits one damping setting as a ten-entry pull-down, and reads or sends it through the
 * shared communication stack. The setting sits in the low seven bits of db.conf_damp. setdata and
 * checkChange1 turn it into a list index by searching a table whose entries rise by 3, so index i
 * holds 3*i. writeDamping turns the index back into that code and keeps the top bit as stored.
 * pullDownIndex holds the index last loaded from the database. Once a send sets writeFlg, preCheck
 * compares against a fresh look at the database instead. Leaving or reloading asks for
 * confirmation only when the selection differs.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXDamping の概要の説明です。
	/// </summary>
	public class SLXDamping : CorrectForm
	{
		/// <summary>
		/// Taken from the application attributes in the constructor. Every caption, prompt and log
		/// text on this screen is looked up from it by numeric key.
		/// </summary>
		private System.Resources.ResourceManager rm;

		/// <summary>
		/// Index matched from the database by setdata. It starts at 0 and keeps its previous value
		/// when no table entry matches. checkChange compares the current selection against it.
		/// </summary>
		private int pullDownIndex = 0;
		/// <summary>
		/// Index matched by checkChange1 each time it runs. It is only consulted after writeFlg has
		/// become true.
		/// </summary>
		private int pullDownIndex1 = 0;
		/// <summary>
		/// Set to true after any send the user confirms, and never cleared on this form. From then
		/// on preCheck uses checkChange1 instead of checkChange.
		/// </summary>
		private bool writeFlg = false;

		private SLXDatabase db;
		private LogOut log = null;

		public SLXDamping()
		{
			// The attribute is cast directly, so a stored object of another type throws
			// InvalidCastException here.
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// 画面移行時チェック
		/// </summary>
		/// <returns>画面を表示できるかどうか</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// 初期データ設定
		/// </summary>
		/// <returns>成功・失敗</returns>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>
		/// データ設定
		/// </summary>
		/// <returns>成功・失敗</returns>
		private bool setdata()
		{
 			this.db = (SLXDatabase)comStack_.db;
            // Bit 7 is dropped here because writeDamping carries it over separately. For example,
            // conf_damp 0x89 gives 0x09, which matches damp[3] and selects the "2" entry.
            byte disp = (byte)(db.conf_damp & 0x7f);
            byte[] damp = {	(byte)(0x00),	// 01 段差なし
							(byte)(0x03),	// 02 0.5
							(byte)(0x06),	// 03 1.0
							(byte)(0x09),	// 04 2.0
							(byte)(0x0C),	// 05 3.0
							(byte)(0x0F),	// 06 4.0
							(byte)(0x12),	// 07 5.0
							(byte)(0x15),	// 08 10.0
							(byte)(0x18),	// 09 50.0
							(byte)(0x1B),	// 10 100
		                    };
            byte lack = 0x7F;
            byte data;
            if (disp > lack)
            {
                data = (byte)(lack & disp);
            }
            else
            {
                data = disp;
            }
            // Linear search over the ten codes. A value between or above them, such as 0x04 or
            // 0x1E, matches nothing and leaves pullDownIndex as it was.
            for (int i = 0; i < 10; i++)
            {
                byte setting = damp[i];
                if (data ==
                    setting)
                {
                    this.pullDownIndex = i;
                    break;
                }
            }
			return (false);
		}

		/// <summary>
		/// Reads the damping value from the device, refreshes pullDownIndex and the pull-down
		/// selection, and logs the shown value. If read_conf_damp fails, nothing on screen changes,
		/// nothing is logged and false is returned.
		/// </summary>
		private bool collectdata1()
		{
			bool ret = false;

				comStack_.showProgress(1);
				ulong errRet;
				// 減衰力設定
				if (comStack_.read_conf_damp(true, SLXConstant.DEV_SOFTWARE_1, out errRet))
				{
					ret = true;
					// データを設定
					this.setdata();
					// コンボボックスに表示
					this.pullDown[8].Listindex = this.pullDownIndex;
				}

				// The progress dialog is closed on both the success and the failure path.
				comStack_.closeProgress();

			if(ret)
			{ 
				// The log line is the label caption, the selected list text and the unit string.
				// For example, index 3 writes caption, " 2 ", then the unit.
				this.log.write_log(this.Title, label[9].Caption + " " + this.pullDown[8].ListItem[this.pullDownIndex] + " " + rm.GetString("10238"));
			}
			return ret;
		}

		private void DataSet()
		{
			SLXDatabase db = (SLXDatabase)comStack_.db;
            byte disp = (byte)(db.conf_damp & 0x7f);
			// Logs the masked value as a decimal number. For example, conf_damp 0x8C logs "12".
			this.log.write_log(this.Title, disp.ToString());
		}

		/// <summary>
		/// setdata runs first, so pullDownIndex is already derived from the database when the
		/// pull-down is built and selected below.
		/// </summary>
		public override bool designDisplay()
		{
			this.setdata();

			//----------------------
			// このフォームの動作
			//----------------------
			this.title_ = this.rm.GetString("10058");

			//----------------------
			// ラベル
			//----------------------
			// 減衰力設定
			this.label[9] = new ColControl(this.rm.GetString("10237"), "", 0, true, 0, null);
			//----------------------
			// プルダウン
			//----------------------
			// 減衰力設定
			string[] data = new string[10]{
											  "0",		// 01 段差なし
											  "0.5",	// 02 0.5
											  "1",		// 03 1.0
											  "2",		// 04 2.0
											  "3",		// 05 3.0
											  "4",		// 06 4.0
											  "5",		// 07 5.0
											  "10",		// 08 10.0
											  "50",		// 09 50.0
											  "100",	// 10 100
			                              };
			// The ten display strings must keep the same order as the damp codes in setdata and
			// the cases in writeDamping. Slot 8 of pullDown and slots 9 and 18 of label are the
			// ones the rest of this class reads.
			this.pullDown[8] = new ColControl("", "", 1, true, 0, data);
			this.pullDown[8].Listindex = this.pullDownIndex;

			//----------------------
			// 単位
			//----------------------
			// mm/s
			this.label[18] = new ColControl(rm.GetString("10238"), "", 1, true, 0, null);

			//----------------------
			// コマンドボタン
			//----------------------
			// 前画面
			this.commandButton[0] = new ColControl(this.rm.GetString("10038"), "", 1, true, 0, null);
			// データ読込
			this.commandButton[1] = new ColControl(this.rm.GetString("10039"), "", 1, true, 0, null);
			// データ送信
			this.commandButton[2] = new ColControl(this.rm.GetString("10040"), "", 1, true, 0, null);

			// pullDownIndex is in 0..9 here because it only ever holds a loop index from the
			// ten-entry search.
			log.write_log(this.Title, label[9].Caption + " " + this.pullDown[8].ListItem[this.pullDownIndex] + " " + rm.GetString("10238"));

			return false;
		}

		/// <summary>
		/// メインメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// コマンドボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns>設定処理に成功・失敗</returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;
			// Command indices 1 to 3 are back, reload and send, and any other index does nothing.
			// Only a back that preCheck lets through returns 1.
			switch (index)
			{
				case 1:		// 前画面
                    if (preCheck(0) == 0)
                    {
                        this.prevMenu();
                        ret = 1;
                    }
					break;
				case 2:		// データ読込
                    if (preCheck(1) == 0)
                    {
                        // The result is ignored. After a failed read the pull-down keeps whatever
                        // the user had selected.
                        collectdata1();
                    }
					break;
				case 3:		// データ送信
					// Send asks its own confirmation inside writeDamping, so it does not go
					// through preCheck.
					writeDamping();
					break;
			}

			return ret;
		}

		/// <summary>
		/// ディスプレイの選択値が変化した時の動作
		/// </summary>
		/// <returns>設定処理に成功・失敗</returns>
		private bool checkChange()
		{
			bool ret = true;

			// True when the selection differs from the index setdata last derived. collectdata1
			// and designDisplay keep that index current.
			int idx = this.pullDown[8].Listindex;
			if (idx == this.pullDownIndex)
				ret = false;

			return ret;
		}


        /// <summary>
        /// ディスプレイの選択値が変化した時の動作
        /// </summary>
        /// <returns>設定処理に成功・失敗</returns>
        private bool checkChange1()
        {
            bool ret = true;

            // Unlike checkChange, the baseline is re-derived from db.conf_damp at call time and
            // stored in pullDownIndex1. An unmatched value leaves pullDownIndex1 at its previous
            // match.
            this.db = (SLXDatabase)comStack_.db;

            byte disp = (byte)(db.conf_damp & 0x7f);
            byte[] damp = {	(byte)(0x00),	// 01 段差なし
							(byte)(0x03),	// 02 0.5
							(byte)(0x06),	// 03 1.0
							(byte)(0x09),	// 04 2.0
							(byte)(0x0C),	// 05 3.0
							(byte)(0x0F),	// 06 4.0
							(byte)(0x12),	// 07 5.0
							(byte)(0x15),	// 08 10.0
							(byte)(0x18),	// 09 50.0
							(byte)(0x1B),	// 10 100
		                    };
            byte data;
            data = disp;

            for (int i = 0; i < 10; i++)
            {
                byte setting = damp[i];
                if (data ==
                    setting)
                {
                    this.pullDownIndex1 = i;
                    break;
                }
            }

            int idx = this.pullDown[8].Listindex;
            if (idx == this.pullDownIndex1)
                ret = false;

            return ret;
        }


		/// <summary>
		/// コンボボックス選択値が変化したときの動作
		/// </summary>
		/// <returns>設定処理に成功・失敗</returns>
		public override int selectChange()
		{
			return 0;
		}

		/// <summary>
		/// 減衰力設定値送信ボタンがクリックされた時の動作
		/// </summary>
		private void writeDamping()
		{
			// 送信しますか？
			if(CommonCommand.QuestionMessage(rm.GetString("10078"), "",
				System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
			{
				// The prompt is logged together with the yes text. The else branch logs it with
				// the no text and sends nothing.
				log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));
				comStack_.showProgress(1);
				ulong retCode;
				// プルダウンのインデックスを取得する
				int push = this.pullDown[8].Listindex;
				this.db = (SLXDatabase)comStack_.db;
				//↓書き込むデータの上位ビットをセットする
                byte data = (byte)(db.conf_damp & 0x80);
                byte setData = (byte)(0x00);

				//指定のデータを書き込む
				switch(push)
				{
					// Index i yields 3*i, the reverse of the table search in setdata. Any index
					// outside 0..9 leaves setData at 0x00.
					case 0:
                        setData = (byte)(0x00);		// 01 段差なし
						break;
					case 1:
                        setData = (byte)(0x03);		// 02 0.5
						break;
					case 2:
                        setData = (byte)(0x06);		// 03 1.0
						break;
					case 3:
                        setData = (byte)(0x09);		// 04 2.0
						break;
					case 4:
                        setData = (byte)(0x0C);		// 05 3.0
						break;
					case 5:
                        setData = (byte)(0x0F);		// 06 4.0
						break;
					case 6:
                        setData = (byte)(0x12);		// 07 5.0
						break;
					case 7:
                        setData = (byte)(0x15);		// 08 10.0
						break;
					case 8:
                        setData = (byte)(0x18);		// 09 50.0
						break;
					case 9:
                        setData = (byte)(0x1B);		// 10 100
						break;
				}

				//----------------------
				// 減衰力設定
				//----------------------
                bool written = comStack_.write_conf_damping(SLXConstant.DEV_SOFTWARE_1, (byte)(data + setData), out retCode);

				// Set whether or not the write succeeded; the change is logged only when it was
				// written (comm_exec reports a failure).
				this.writeFlg = true;
				// writeFlg is already true at this point, whatever written holds, so later checks
				// compare against the database.
				comStack_.closeProgress();
				if (written)
				{
					// Logs with push, the index that was sent, so the log names the value written.
					this.log.write_log(Title, label[9].Caption + " " + pullDown[8].ListItem[push] + " " + rm.GetString("10238"));
				}
			}
			else	//No
			{
				log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
			}
		}

		/// <summary>
		/// 操作説明書ボタンクリック動作
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath( Constant.DEVICE_SLX );
			manualShow(filePath, Constant.MANUAL_DAMPING);
		}

		/// <summary>
		/// コンボボックス選択値が変化したときの動作
		/// </summary>
		/// <returns>設定処理に成功・失敗</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// 変更の確認用メッセージを表示する
		/// </summary>
		/// <param name="msgNo">表示するメッセージ</param>
		/// <returns>0…続行  1…キャンセル</returns>
		private int preCheck(int msgNo)
		{
			int ret = 0;
			// Returns 0 to go on and 1 when the user declines. With no detected change, it returns
			// 0 without showing a dialog.
			if (this.writeFlg == true)
			{
                    if (checkChange1())
                    {
						ret = CheckMsg(msgNo);
					}
					else
					{
						ret = 0;
					}
			}
			else
			{
				if (checkChange())
				{
					ret = CheckMsg(msgNo);
				}
			}

			return ret;
		}

		/// <summary>
		/// 確認メッセージ
		/// </summary>
		/// <param name="msgNo"></param>
		/// <returns>0…yesを選択した時  1…noを選択した時</returns>
		private int CheckMsg(int msgNo)
		{
			int ret = 0;
			string msg = "";
			// msgNo 0 or 1 picks the prompt. Any other number leaves msg empty and the dialog is
			// still shown.
			switch (msgNo)
			{
					// 前画面へ戻る
				case 0: msg = rm.GetString("10165"); break;
					// データ読込
				case 1: msg = rm.GetString("10341"); break;
			}
			// メッセージボックスでスイッチを操作する事を確認
			if (CommonCommand.QuestionMessage( msg, "",
				System.Windows.Forms.MessageBoxDefaultButton.Button2) ==System.Windows.Forms.DialogResult.Yes)
			{
				// Both answers are logged with the prompt. Any result other than Yes returns 1.
				log.write_log(this.title_, msg + ", " + this.rm.GetString("10079"));
			}
			else
			{
				ret = 1;
				log.write_log(this.title_, msg + ", " + this.rm.GetString("10080"));
			}

			return ret;
		}




		#region FormBase クラスのメンバ

		/// <summary>
		/// メインメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
			int ret = 0;

			// Each menu button returns the preCheck result directly, where 1 means the user
			// declined to leave with an unsent change.
			ret = this.preCheck(0);

			return ret;
		}

		/// <summary>
		/// 機能モードメニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			int ret = 0;

			ret = this.preCheck(0);

			return ret;
		}

		/// <summary>
		/// 初期設定メニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			int ret = 0;

			ret = this.preCheck(0);

			return ret;
		}

		/// <summary>
		/// データ表示メニューボタンクリック動作
		/// </summary>
		/// <param name="index">index配列の添え字</param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			int ret = 0;

			ret = this.preCheck(0);

			return ret;
		}

		#endregion
	}
}
