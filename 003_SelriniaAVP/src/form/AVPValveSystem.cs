/*
 * Edits three positioner settings as two-choice pull-downs: action direction, CAM setting and
 * valve characteristic. Each choice maps to a bit flag in AVPDatabase. collectdata reads the
 * positioner configuration only when db.pg_conf_readflg is not set. DataSet then loads the
 * pull-downs, logs them and snapshots their indexes into cmbSelect. Send folds the choices back
 * into the action and valve-characteristic bytes, and navigation and Reload ask before dropping
 * edits that differ from the snapshot.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPValveSystem の概要の説明です。
	/// </summary>
	public class AVPValveSystem : Selrinia.Comm.SFCabst.form.CorrectForm
	{

		ResourceManager rm;			// リソースマネージャ
		LogOut log;					// ログアウトクラスのインスタンス
		AVPDatabase db;				// データベースクラスのインスタンス
		SessionContext session;		//セッション
		AVPCommunication com;		// 通信クラスのインスタンス

		// 変更チェック用 (選択値を格納)
		private int[] cmbSelect;

		public AVPValveSystem()
		{
			// リソースマネージャの取得
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// 操作ログクラスのインスタンスの取得
			log = LogOut.GetInstance();

			//セッション
			session = app_.getSession();
		}

		// 画面の表示
		public override bool designDisplay()
		{
			// db is set here and then used without reassignment by collectdata and valveSend, so
			// designDisplay has to run before them.
			db = (AVPDatabase)comStack_.db;
			// タイトルの取得
			title_= rm.GetString("10342");

			// リソースの取得
			string[] ActTxt = new string[] {rm.GetString("10343"),
										   rm.GetString("10344")};	//動作方向

			string[] ValveTxt = new string[] {rm.GetString("10345"),
											 rm.GetString("10346")};	// バルブ特性

			// Same two resource strings as ActTxt, used for the CAM setting list.
			string[] directTxt = new string[] {rm.GetString("10343"),
											  rm.GetString("10344")};	// CAM設定
			
			// *** ラベルの初期化
			label[10] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10347"), "", 1, true, 0, null);	// ラベル
			label[11] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10349"), "", 1, true, 0, null);	// ラベル
			label[12] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10348"), "", 1, true, 0, null);	// ラベル
		
			// *** プルダウンの初期化
			pullDown[3] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl("", "", 0, true,  db.getAct(), ActTxt);				// プルダウン(動作方向)
			pullDown[4] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl("", "", 0, true,  db.getPosIndex(), directTxt);		// プルダウン(CAM設定)
			pullDown[5] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl("", "", 0, true,  db.getValveIndex(), ValveTxt);	// プルダウン(バルブ特性)

			// *** コマンドボタンの初期化
			commandButton[0] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);	// ボタン(Back)
			commandButton[1] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10039"), "", 1, true, 0, null);	// ボタン(Reload)
			commandButton[2] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10040"), "", 1, true, 0, null);	// ボタン(Send)
			commandButton[3] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);	// ボタン(不揮発性メモリ反映)
			return false;
		}

		// マニュアルの表示
		public override void dispManual()
		{
			// ヘルプファイルパスの取得
			string basemanual = this.getFilePath(AVPConstant.DEVICE_AVP);

			// ヘルプファイルの表示
			manualShow(basemanual , AVPConstant.MANUAL_VALVE);

		}

		// データ収集
		public override bool collectdata()
		{
			com = (AVPCommunication)comStack_;
			bool rtn = false;

			// When pg_conf_readflg is set, communication is skipped and the values already in db
			// are used.
			if (!db.pg_conf_readflg) {

				// 通信処理
				comStack_.showProgress(1);
				ulong retvalue;
				if (com.read_positioner_conf(true, (byte)1, out retvalue)) {
					rtn = true;
				}
				comStack_.closeProgress();
			}
			else {
				rtn = true;

			}

			if (rtn) {
				this.DataSet();
			}
			else {
				// When the read fails, the screen goes back with prevMenu instead of loading the
				// pull-downs.
				this.prevMenu();
			}

			return rtn;
		}

		public override bool show() {
			return false;
		}

		// ファイルボタン
		public override int btnCommand_Click(int index) {

			int ret = 0;

			// 何れのボタンが押されているかチェック
			switch (index) {
				case 1:	// Back
					// Back leaves only when preCheck allows it; then prevMenu is called and 1 is
					// returned.
					if (preCheck(0) == 0) {
						this.prevMenu();
						ret = 1;
					}
					break;
				case 2:	// Reload
					if (preCheck(1) == 0) {
						this.collectdata1();
					}
					break;

				case 3:	// Send
					// Send has no preCheck; valveSend asks for its own confirmation.
					this.valveSend();
					break;

				case 4:
					this.nonVol();
					break;
			}			

			return ret;
		}

		//メニューボタン(無し)
		public override int btnMenu_Click(int index) {
			return 0;
		}

		// プルダウン
		public override int selectChange() {
			return 0;
		}
		// プルダウン
		public override int selectChange(int index) {
			return 0;
		}
		// Home
		public override int btnHome_Click(int index) {

			return preCheck(0);
		}

		// Setting
		public override int btnSetting_Click(int index) {
			return preCheck(0);
		}

		// Summary
		public override int btnSummary_Click(int index) {
			return preCheck(0);
		}

		// View
		public override int btnView_Click(int index) {
			return preCheck(0);
		}

		/// <summary>
		/// Unlike collectdata, this always reads and does not go back on failure; Reload ignores
		/// its result.
		/// </summary>
		public bool collectdata1() {
			com = (AVPCommunication)comStack_;
			bool rtn = false;

			// 通信処理
			comStack_.showProgress(1);
			ulong retvalue;
			if (com.read_positioner_conf(true, (byte)1, out retvalue)) {
				rtn = true;
			}
			comStack_.closeProgress();

			if (rtn) {
				this.DataSet();
			}

			return rtn;
		}	

		// send
		private bool valveSend() {
			com = (AVPCommunication)comStack_;

			// Masking with 0xee clears bits 0x10 and 0x01, so the additions below act as setting
			// those bits. E.g. p_a_action 0x13 becomes 0x02; with pull-down 3 at index 1 and
			// pull-down 4 at 0, the result is 0x12.
			byte action = (byte)((int)db.p_a_action & 0xee);	// プルダウンから値を取得するので初期化

			byte act = (byte) 0x00;
			byte pos = (byte) 0x00;
			if (this.pullDown[3].Listindex == 1) {
				// 方向が異なる
				act = (byte) 0x10;
			}

			if (this.pullDown[4].Listindex == 1) {
				pos = (byte)0x01;
			}

			action += (byte)(act + pos);

			// 0xbf clears only bit 0x40; e.g. 0x45 becomes 0x05, and index 1 on pull-down 5
			// restores it to 0x45.
			byte valveChara = (byte) ((int) db.valve_chara & 0xbf);	// プルダウンから値を取得するので初期化
			byte li = (byte) 0x00;
			if (this.pullDown[5].Listindex == 1) {
				// 特性が異なる
				li = (byte) 0x40;
			}
			valveChara += li;
 
			// 確認メッセージ
			bool wRtn = false;		// 最後に返す値

			if(CommonCommand.QuestionMessage(rm.GetString("10078"), "",MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				// 操作ログ出力
				log.write_log(this.title_, rm.GetString("10078") + ", " + rm.GetString("10079"));
				
				// 送信
				db.type_range_readflg = false;      // range_initデータが未取得であること。
				
				// 送信中の表示
				comStack_.showProgress(1);
				ulong retvalue;
				// 通信処理
				if (com.write_positioner_conf((byte)1, action, db.flow_chara, valveChara, db.control_conf, out retvalue)) {
					wRtn = true;
				}
				comStack_.closeProgress();

				if (wRtn) {
					// 通信が正常終了した場合は、取得した値を表示する。
					this.DataSet();
				}

			}
			else {
				// 操作ログ出力
				log.write_log(this.title_, rm.GetString("10078") + ", " + rm.GetString("10080"));
			}

			return wRtn;
		}

	

		private void DataSet() {

			db = (AVPDatabase)this.ComStack.db;

			// The indexes come straight from db's getters and must be 0 or 1 to index the two-item
			// ListItem arrays used in the log line.
			this.pullDown[3].Listindex = db.getAct();
			this.pullDown[4].Listindex = db.getPosIndex();
			this.pullDown[5].Listindex = db.getValveIndex();

			// 操作ログ出力
			log.write_log(title_,
				this.label[10].Caption + " " + this.pullDown[3].ListItem[this.pullDown[3].Listindex].ToString() + ", " +
				this.label[11].Caption + " " + this.pullDown[4].ListItem[this.pullDown[4].Listindex].ToString() + ", " +
				this.label[12].Caption + " " + this.pullDown[5].ListItem[this.pullDown[5].Listindex].ToString() );
			
			// 変更チェック用変数のデータ挿入
			cmbSelect = new int[] { this.pullDown[3].Listindex, this.pullDown[4].Listindex, this.pullDown[5].Listindex };
		}

		// 画面戻り時のデータチェック
		private bool checkChange() {
			bool wRtn = true;

			// 全ての値に対して変更があったか比較
			for (int i = 0; i < 3; i++) {
				// Returns true when all three indexes match, which is the opposite sense to the
				// cut-off screen; pullDown[3 + i] pairs with cmbSelect[i].
				if (cmbSelect[i] != this.pullDown[3 + i].Listindex) {
					// 変更あり
					wRtn = false;
					break;
				}
			}

			return wRtn;
		}

		/// <summary>
		/// 終了チェック
		/// </summary>
		/// <param name="msgNo"></param>
		private int preCheck(int msgNo) {
			int rtn = 0;
			// Asks only when checkChange found a difference; 0 means proceed and 1 means the user
			// chose No.
			if (!this.checkChange()) {
				return CheckMsg(msgNo);
			}
			return rtn;
		}
		
		/// <summary>
		/// ダイアログ表示
		/// </summary>
		/// <param name="msgNo"></param>
		private int CheckMsg(int msgNo) {

			int rtn = 0;
		
			// *** リソースの取得
			string msg = "";

			// msgNo 0 is used for Back and the Home, Setting, Summary and View buttons, and 1 for
			// Reload; other values give an empty message.
			switch (msgNo) {
				case 0:
					msg = rm.GetString("10165");	// 次画面へ遷移（未実行のデータがありますが、よろしいですか？）
					break;
				case 1:
					msg = rm.GetString("10600");	// 更新（未実行のデータがありますが、よろしいですか？）
					break;
				default:
					break;
			}

			if(CommonCommand.QuestionMessage(msg, "" ,MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				// 操作ログ出力
				log.write_log(this.title_, msg + ", " + rm.GetString("10079"));
			} else {
				// Noの場合
				rtn = 1;

				// 操作ログ出力
				log.write_log(this.title_, msg + ", " + rm.GetString("10080"));
			}
			return rtn;
		}


	}

}
