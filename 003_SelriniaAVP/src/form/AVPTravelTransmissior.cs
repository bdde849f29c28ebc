/*
 * A navigation screen with two menu buttons and two command buttons and no data of its own:
 * collectdata reports success without any communication, and DataSet is empty. The menu buttons
 * only write two session attributes, one naming the form to show and one for SESSION_NEXT_DISPLAY.
 * Back returns 2 without any change check.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form {
	/// <summary>
	/// AVPTravelTransmissior の概要の説明です。
	/// </summary>
	public class AVPTravelTransmissior : AVPTravelTransmissiorForm {
		ResourceManager rm;			// リソースマネージャ
		LogOut log ;				// ログアウトクラスのインスタンス
		SessionContext session;		// セッションコンテキスト

		/// <summary>
		/// Filled by designDisplay with two menu buttons, three labels and two command buttons,
		/// stored as the only page.
		/// </summary>
		private AVPForm.ScreenControl sc;

		public AVPTravelTransmissior()
		{
			// リソースマネージャの取得
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			log = LogOut.GetInstance();		// ログアウトクラスのインスタンス
			session = app_.getSession();	// セッションの取得

			sc = GetInstance();
		}

		// 画面表示選択
		public override bool show() {
			return false;
		}

		// データ設定
		private void DataSet() {}

		// データ収集
		public override bool collectdata() {
			return true;
		}

		// マニュアル表示
		public override void dispManual() {

			// ヘルプファイルパスの取得
			string basemanual = this.getFilePath(AVPConstant.DEVICE_AVP);

			// ヘルプファイルの表示
			this.manualShow(basemanual, AVPConstant.MANUAL_TRAVEL_TRANS);
		}

		// 画面設計
		public override bool designDisplay() {

			title_= rm.GetString("10324");	//Travel Transmissior
			
			// テキスト
			ArrayList vInData = new ArrayList();

			sc.ButtonList[0] = new AVPForm.ColControl(true, true, 1, rm.GetString("10529"),	0, null, false, "0",  "", "", "", "", 0.0f);		// Read DAC Value
			sc.ButtonList[1] = new AVPForm.ColControl(true, true, 1, rm.GetString("10530"),	0, null, false, "0",  "", "", "", "", 0.0f);		// Dummy Input

			sc.LabelList[0]	= new AVPForm.ColControl(true, true, 0, rm.GetString("10627"), 0, null, false, "0",  "", "", "", "", 0.0f);
			sc.LabelList[1]	= new AVPForm.ColControl(true, true, 0, rm.GetString("10628"), 0, null, false, "0",  "", "", "", "", 0.0f);
			sc.LabelList[2]	= new AVPForm.ColControl(true, true, 0, rm.GetString("10629"), 0, null, false, "0",  "", "", "", "", 0.0f);

			// コマンドボタン
			sc.CmdButtonList[0]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10038"),	0, null, false, "0",  "", "", "", "", 0.0f);		// 戻る
			sc.CmdButtonList[1]	= new AVPForm.ColControl(true, true, 1, rm.GetString("10041"),	0, null, false, "0",  "", "", "", "", 0.0f);		// 不揮発性メモリ反映

			// 変数に格納
			vInData.Add(sc);

			alScreenObject = vInData;
			page = 0;
			screenControl = (AVPForm.ScreenControl)this.alScreenObject[this.page];
			return false;
		}

		// モード選択
		public override int btnMenu_Click(int index) {

			// Index follows ButtonList order: 1 is the button from resource 10529 and 2 the one
			// from 10530; any other value does nothing, and the method always returns 0.
			switch (index) {
				case 1:	// read DAC
					dispAny(1); 
					break;
				case 2:	// dummy input
					dispAny(2);  
					break;
			}			
			return 0;
			
		}

		// ファイルボタン
		public override int btnCommand_Click(int index) {
			int ret = 0;

			switch (index) {
				case 1:	// 戻る
					// No preCheck is made here; this screen has no text boxes or pull-downs to
					// check.
					ret = 2;  
					break;
				case 2:	// 不揮発性メモリ反映
					this.nonVol();
					break;
			}			
			return ret;
		}

		// コンボボックスの値変更
		public override int selectChange(int index) {
			return 0;
		}

		// 「モード選択」の選択内容によって、「Correct DAC Value」from
		// 「Dummy Input 」fromの何れかを表示
		private void dispAny(int index) {

			// A local session shadows the session field; both come from app_.getSession().
			SessionContext session = app_.getSession();

			// correct DAC値決定ボタン押下時
			if (index == 1) {
				// correct DAC値決定
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrectDAC);
				// （予め決められた、次に実際に表示するformを識別するID）
				// ボタンが押下された場合の遷移先を設定
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTravelTransmissior);
			}

			// Dummy Input決定押下時
			if (index == 2) {
				// Dummy Input
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputModeGiji);
				// Index 2 pairs displayOutputModeGiji with nextDummyInput; the two attributes are
				// always set together for the chosen index.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDummyInput);
			}
		}
	}
}
