/*
 * Shows and edits two travel cut-off values as text boxes, filled with db.getTravelCutOff applied
 * to db.shut_hi and db.shut_lo. collectdata and Reload fetch the values through
 * read_travel_cut_off, and only on success does DataSet copy them from the shared AVPDatabase into
 * the boxes and log them. Send checks both boxes, asks for confirmation, then writes them divided
 * by 100. Before leaving or reloading, preCheck compares the boxes with the database and asks the
 * user when they differ.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form {
	/// <summary>
	/// AVPTravelCutOff の概要の説明です。
	/// </summary>
	public class AVPTravelCutOff : AVPTravelCutOffForm {
		
		ResourceManager rm;			// リソースマネージャ
		LogOut log ;				// ログアウトクラスのインスタンス
		AVPDatabase db;				// データベースクラスのインスタンス
		SessionContext session;		//セッション

		/// <summary>
		/// Screen layout from GetInstance; designDisplay fills its slots, and the other methods
		/// read the two values from TextBoxList[0] and TextBoxList[1].
		/// </summary>
		private AVPForm.ScreenControl sc;

		public AVPTravelCutOff()
		{
			// リソースマネージャの取得
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();		// ログアウトクラスのインスタンス
			session = app_.getSession();	//セッション

			sc = GetInstance();
		}


		// 画面表示選択
		public override bool show() {
			return false;
		}


	
		// Home移動
		public override int btnHome_Click(int index) {
			// preCheck returns 0 when nothing changed or the user confirms leaving, and 1 when
			// they decline, so Home, Summary, Setting and View all share this result.
			return preCheck(0);
		}

		// Summary
		public override int btnSummary_Click(int index) {
			return preCheck(0);
		}

		// Setting
		public override int btnSetting_Click(int index) {
			return preCheck(0);
		}

		// View
		public override int btnView_Click(int index) {
			return preCheck(0);
		}
		// モード選択(なさそう)
		public override int btnMenu_Click(int index) {
			return 0;
		}

		// ファイルボタン
		public override int btnCommand_Click(int index) {
			int ret = 0;

			// Index follows CmdButtonList order from designDisplay: 1 Back, 2 Reload, 3 Send, 4
			// the button built from resource 10041.
			switch (index) {
				case 1:		// 戻る
					if (preCheck(0) == 0) {
						// 2 is returned only when leaving is allowed; a declined dialog leaves ret
						// at 0.
						ret = 2;  
					}
					break;

				case 2:		// リロード
					// preCheck(1) selects the reload wording; after a Yes, the fresh read
					// overwrites any unsent edits.
					if (preCheck(1) == 0) {
						collectdata1();
					}
					break;

				case 3:		// 送信
					// checkInput runs first, so the double.Parse calls in writeTravel only see
					// text that passed Check.CheckDouble.
					if (checkInput()) {
						writeTravel();
					}
					break;

				case 4:
					this.nonVol();
					break;
			}			
			return ret;
		}

		// コンボボックスの値変更(なさそう)
		public override int selectChange(int index) {
			return 0;
		}

		// トラベルカットオフ伝文受信
		public override bool collectdata() {

			// db is fetched again from comStack_ on each call rather than kept from the
			// constructor.
			db = (AVPDatabase)comStack_.db;

			bool rtn = false;
			ulong retvalue;
			AVPCommunication com_ = (AVPCommunication)comStack_;

			// 通信
			this.comStack_.showProgress(1);
			// A progress indicator wraps the read and is closed whether or not the read succeeds.
			if (com_.read_travel_cut_off(true, (byte)1, out retvalue)) {
				rtn = true;
			}
			this.comStack_.closeProgress();

			// 受信成功時はデータを設定
			if (rtn) {
				// On failure DataSet is skipped, so the boxes keep whatever they showed before.
				this.DataSet();
			}

			return (rtn);
		}

		/// <summary>
		/// Same read as collectdata, used by Reload, which ignores the returned flag.
		/// </summary>
		private bool collectdata1() {
			bool rtn = false;
			ulong retvalue;
			AVPCommunication com_ = (AVPCommunication)comStack_;
			db = (AVPDatabase)comStack_.db;

			// 通信
			comStack_.showProgress(1);
			if (com_.read_travel_cut_off(true, (byte)1, out retvalue)) {
				rtn = true;
			}
			comStack_.closeProgress();

			// 受信成功時はデータを設定
			if (rtn) {
				this.DataSet();
			}

			return (rtn);
		}



		// 伝文送信
		private void writeTravel() {

			ulong retvalue;
			bool rtn = false;

			// 確認メッセージ
			string okMsg = rm.GetString("10078");	// 送信
			// Only a Yes answer sends; both answers are logged with the 10078 text.
			if(CommonCommand.QuestionMessage(rm.GetString("10078"), "" ,MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				
				log.write_log(Title,okMsg + ", " + rm.GetString("10079"));

				AVPCommunication com_ = (AVPCommunication)comStack_;

				comStack_.showProgress(1);
				double sh, op;
				// Box text is divided by 100, e.g. "1250" gives 12.5; box 0 becomes sh and box 1
				// becomes op.
				sh = (double.Parse(sc.TextBoxList[0].Value) / 100 );
				op = (double.Parse(sc.TextBoxList[1].Value) / 100 );

				// op is passed before sh, so the second box's value is the first value argument.
				if (com_.write_travel_cut_off((byte)1, op, sh, out retvalue)) {
					rtn = true;
				}
				comStack_.closeProgress();

				if (rtn) {
					// DataSet reloads the boxes from db and logs them, after which checkChange
					// sees the boxes equal to the db strings.
					this.DataSet();
				}
			}
			else {

				log.write_log(Title,okMsg + ", " + rm.GetString("10080"));
			}
		}

		// データの設定
		private void DataSet() {

			db = (AVPDatabase)comStack_.db;

			// Box 0 shows shut_hi and box 1 shows shut_lo, each through FLP2Double and
			// getTravelCutOff; checkChange uses the same conversion, so these strings are the
			// reference for spotting edits.
			sc.TextBoxList[0].Value = db.getTravelCutOff(db.shut_hi.FLP2Double());
			sc.TextBoxList[1].Value = db.getTravelCutOff(db.shut_lo.FLP2Double());

			this.writeLog();
		}

		//画面設計
		public override bool designDisplay() {
			title_= rm.GetString("10356");	// タイトル

			// テキスト
			ArrayList vInData = new ArrayList();

			// LabelList[0], TextBoxList[0] and LabelList[2] make the first row, and LabelList[1],
			// TextBoxList[1] and LabelList[3] the second; both trailing labels use resource 10013.
			sc.LabelList[0]		= new AVPForm.ColControl(true, true, 1, rm.GetString("10357"), 0, null, false, "0",  "", "", "", "", 0.0f);
			sc.TextBoxList[0]	= new AVPForm.ColControl(true, true, 2, "", 0, null, true, "4",  rm.GetString("10357"), "-19999", "19999", "", 0.0f);
			sc.LabelList[2]		= new AVPForm.ColControl(true, true, 1,  rm.GetString("10013"), 0, null, false, "0",  "", "", "", "", 0.0f);

			sc.LabelList[1]		= new AVPForm.ColControl(true, true, 1, rm.GetString("10358"), 0, null, false, "0",  "", "", "", "", 0.0f);
			sc.TextBoxList[1]	= new AVPForm.ColControl(true, true, 2, "", 0, null, true, "4",  rm.GetString("10358"), "-19999", "19999", "", 0.0f);
			sc.LabelList[3]		= new AVPForm.ColControl(true, true, 1,  rm.GetString("10013"), 0, null, false, "0",  "", "", "", "", 0.0f);

			// コマンドボタン
			sc.CmdButtonList[0]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10038"),		0, null, false, "0",  "", "", "", "", 0.0f);		// 戻る
			sc.CmdButtonList[1]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10039"),		0, null, false, "0",  "", "", "", "", 0.0f);		// リロード
			sc.CmdButtonList[2]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10040"),		0, null, false, "0",  "", "", "", "", 0.0f);		// 送信
			sc.CmdButtonList[3]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10041"),		0, null, false, "0",  "", "", "", "", 0.0f);		// 不揮発性メモリ反映

			// 変数に格納
			vInData.Add(sc);

			// A single ScreenControl is stored as page 0 and made the current screenControl.
			alScreenObject = vInData;
			page = 0;
			screenControl = (AVPForm.ScreenControl)this.alScreenObject[this.page];
			return false;
		}

		// データチェック
		private bool checkChange() {

			db = (AVPDatabase)comStack_.db;

			string wSh;
			string wOp;

			wSh = db.getTravelCutOff(db.shut_hi.FLP2Double());
			wOp = db.getTravelCutOff(db.shut_lo.FLP2Double());

			bool rtn = true;

			// 全ての値に対して変更があったか比較
			if (wSh.Equals(sc.TextBoxList[0].Value) && wOp.Equals(sc.TextBoxList[1].Value)) { 
				// 変更なし
				rtn = false;
			}

			return rtn;
		}

		// 操作ログIN	
		private void writeLog() {

			// *** リソースからテキストの取得
			string wCutOff_sh;		// SHUT
			string wCutOff_op;		// OPEN
			string wCutOff;

			// 変数への値の代入
			wCutOff_sh = rm.GetString("10357");						// CutOffのシャットの値
			// Builds a log line of the form "<10357 text> <box 0>, <10358 text> <box 1>".
			wCutOff_sh = wCutOff_sh + " " + sc.TextBoxList[0].Value + ", ";

			wCutOff_op = rm.GetString("10358");						// CutOffのオープンの値
			wCutOff_op = wCutOff_op + " " + sc.TextBoxList[1].Value;

			wCutOff = wCutOff_sh + wCutOff_op;

			// コマンド実行時の操作ログを取得する
			string wtitle = this.Title;

			// ログの実行
			log.write_log(wtitle,wCutOff);

		}

		// 終了チェック
		private int preCheck(int msgNo) {
			int rtn = 0;
			// The dialog appears only when checkChange reports an edit; otherwise 0 is returned
			// without asking.
			if (checkChange()) {
				return CheckMsg(msgNo);
			}
			return rtn;
		}
		// ダイアログ表示
		private int CheckMsg(int msgNo) {
			int rtn = 0;
			string msg = "";

			// msgNo 0 is the leave-screen wording and 1 the reload wording; any other value shows
			// an empty message.
			switch (msgNo) {
				case 0:
					msg = rm.GetString("10165");	// 次画面へ遷移（未実行のデータがありますが、よろしいですか？）
					break;
				case 1:
					msg = rm.GetString("10600");	// 更新（未実行のデータがありますが、よろしいですか？）
					break;
				default :
					break;
			}
			// Yes returns 0 so the caller proceeds; No returns 1 so the caller stays. Both answers
			// are logged.
			if(CommonCommand.QuestionMessage(msg, "" ,MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				this.log.write_log(this.title_,msg + ", " + rm.GetString("10079"));
			} else {
				// Noの場合
				rtn = 1;
				this.log.write_log(this.title_,msg + ", " + rm.GetString("10080"));
			}
			return rtn;
		}

		//データチェック
		private bool checkInput() {

			double ret_sh, ret_op;
			bool rtn = false;
			
			// *** エラーメッセージ
			string ErrMsg = "";

			// テキストボックスの入力チェック
			if (!Check.CheckDouble(sc.TextBoxList[0].Value, out ret_sh)) {
				ErrMsg = rm.GetString("10098") +"(" + rm.GetString("10357") + ")";
			}
			else if (!Check.CheckDouble(sc.TextBoxList[1].Value, out ret_op)) {
				ErrMsg = rm.GetString("10098") +"(" + rm.GetString("10358") + ")";
			}
			else {
				// 入力値が正常
				rtn = true;
			}

			if (!rtn) {
				// エラーメッセージの表示
				CommonCommand.ErrorMessage(ErrMsg,"");
				// The error is shown and logged, and nothing is sent.
				log.write_log(Title,ErrMsg + ", " + rm.GetString("10232"));
			}
			return rtn;
		}

		// マニュアルの表示
		public override void dispManual() {

			// ヘルプファイルパスの取得
			string basemanual = this.getFilePath(AVPConstant.DEVICE_AVP);

			// ヘルプファイルの表示
			this.manualShow(basemanual, AVPConstant.MANUAL_TRAVEL_CUTOFF);	// Travel Cutoff Calibration
		}
	}
}
