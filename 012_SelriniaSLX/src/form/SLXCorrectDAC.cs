/*
 * Drives the SLX DA adjustment screen. The user picks zero or span adjustment, the device output
 * mode is set for it, and increase and decrease buttons step the chosen correction. The screen
 * state lives in its controls: a visible topButton[0] means no mode is active, and the COL_LB5
 * caption, copied from the chosen mode's button text, tells fnc_inc and fnc_dec which command to
 * send. Leaving an active mode asks for confirmation and clears the output mode; through the
 * return button, the screen is left only if that clear succeeds. show and collectdata read nothing
 * and return false.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SLX.form
{
	#region SLX ＤＡ調整
	/// <summary>
	/// SLX ＤＡ調整メニュー表示クラスです。
	/// </summary>
	public class SLXCorrectDAC : CorrectForm
	{
		/// <summary>リソースマネージャ</summary>
		private ResourceManager rm;
		/// <summary>
		/// Result of the last clrOutMode call made by prevMenu2; btnCommand_Click reads it right
		/// after that call to decide whether to leave.
		/// </summary>
		private bool outModeCleared;
		/// <summary>ログ書込オブジェクト</summary>
		private LogOut			log;
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SLXCorrectDAC()
		{
			// リソースマネージャ取得
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}
		/// <summary>
		/// 画面表示
		/// </summary>
		public override bool show()
		{
			// No device read happens on display; values change only through the menu buttons.
			return false;
		}

		/// <summary>
		/// データ反映処理
		/// </summary>
		private void DataSet()
		{
			return ;
		}
		/// <summary>
		/// データ収集
		/// </summary>
		public override bool collectdata()
		{
			return false;
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual(){
			string	path	= getFilePath(Constant.DEVICE_SLX);
			manualShow(path, Constant.MANUAL_CORRDAC);
		}
		
		/// <summary>
		/// 画面のラベル・文字設定
		/// </summary>
		public override bool designDisplay()
		{
			// タイトル切り替え
			title_ = rm.GetString("10138");

			// Initial layout: both mode buttons are visible, which is the mode-selection state
			// tested by btnCommand_Click and btnHome_Click.
			topButton[0] = new ColControl(
				rm.GetString("10139"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
			);
			topButton[1] = new ColControl(
				rm.GetString("10140"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
			);
			commandButton[0] = 
				new ColControl(
				rm.GetString("10038"), 	// 文言
				"",                      		// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,                    	// 表示、非表示
				0,                       		// プルダウンリストのデフォルト値
				null                     		// プルダウンリスト
			);
			
			return false;
		}
		/// <summary>
		/// Switches to the adjusting state once setOutMode has succeeded: the mode buttons are
		/// hidden, and the increase and decrease buttons appear in slots 4 and 5.
		/// </summary>
		private bool designDisplay2(int btnIndex)
		{
			// タイトル切り替え
			title_ = rm.GetString("10138");

			topButton[0] = new ColControl(
				rm.GetString("10139"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				false,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
			);
			topButton[1] = new ColControl(
				rm.GetString("10140"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				false,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
			);
			// 増加・減少操作
			topButton[4] = new ColControl(
				rm.GetString("10303"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.CENTER,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			topButton[5] = new ColControl(
				rm.GetString("10304"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.CENTER,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			commandButton[0] = 
				new ColControl(
				rm.GetString("10038"), 	// 文言
				"",                      		// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,                    	// 表示、非表示
				0,                       		// プルダウンリストのデフォルト値
				null                     		// プルダウンリスト
				);

			// 説明文表示
			if(btnIndex == SLXConstant.BTN_ALL){
				// The explanation label takes exactly the mode button's text, and fnc_inc and
				// fnc_dec compare against that text, so both must use the same resource key. Any
				// other btnIndex leaves COL_LB5 unchanged.
				label[SLXConstant.COL_LB5]		=	// 説明文
					new ColControl(
					rm.GetString("10139"),	// ラベル文言
					"",							// データ仮名入力規制
					(int)SLXConstant.ALIGNMENT.LEFT,	// ラベル文言表示位置
					true,						// データ表示、非表示
					0,							// データ文言表示位置 該当しない場合は0
					null							// 該当しない場合はnull
				);
			}
			else if(btnIndex == SLXConstant.BTN_ALL + 1){
				label[SLXConstant.COL_LB5]		=	// 説明文
					new ColControl(
					rm.GetString("10140"),	// ラベル文言
					"",							// データ仮名入力規制
					(int)SLXConstant.ALIGNMENT.LEFT,	// ラベル文言表示位置
					true,						// データ表示、非表示
					0,							// データ文言表示位置 該当しない場合は0
					null							// 該当しない場合はnull
				);
			}

			return false;
		}

		/// <summary>
		/// 画面左上、色付きボタン処理
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnMenu_Click(int index)
		{
			// Every path returns BTN_DEFAULT, so no navigation is requested from here.
			int ret = SLXConstant.BTN_DEFAULT;
			switch(index){
				case SLXConstant.BTN_ALL:
					// 本当に設定しますか？
					if(CommonCommand.QuestionMessage(rm.GetString("10338"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK){
						//設定開始ログ
						log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10232"));
						// The layout switches only if the device accepted the output mode;
						// otherwise the mode buttons stay and the user can choose again.
						if(this.setOutMode(SLXConstant.SLX_ZEROADJUST)){
							this.designDisplay2(SLXConstant.BTN_ALL);
						}
					}
					else{
						log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10175"));
					}
					break;
				case SLXConstant.BTN_ALL + 1:
					// 本当に設定しますか？
					if(CommonCommand.QuestionMessage(rm.GetString("10339"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK){
						//設定開始ログ
						log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10232"));
						if(this.setOutMode(SLXConstant.SLX_SPANADJUST)){
							this.designDisplay2(SLXConstant.BTN_ALL + 1);
						}
					}
					else{
						log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10175"));
					}
					break;
				// Increase and decrease act on whichever mode the COL_LB5 caption names.
				case SLXConstant.CORR_BTN_INCR:
					this.fnc_inc();
					break;
				case SLXConstant.CORR_BTN_DECR:
					this.fnc_dec();
					break;
			}
			return SLXConstant.BTN_DEFAULT;
		}

		/// <summary>
		/// 画面左下、右下のボタン処理
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnCommand_Click(int index)
		{
			int		ret = SLXConstant.BTN_DEFAULT;
			switch(index){
				// H/W　メニューへ戻る
				case SLXConstant.BTN_COMMAND_RETURN:
					// 機能選択中
					if(base.topButton[0].Visible){
						base.prevMenu();
						ret = SLXConstant.BTN_COMMAND_RETURN;
					}
					// 本当に終了しますか？
					else{
						// In an active mode, OK is required before clearing; Cancel is logged,
						// keeps the screen and returns BTN_DEFAULT.
						if(CommonCommand.QuestionMessage(rm.GetString("10340"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK){
							// 	終了動作ログ
							log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
							// The output mode is cleared before leaving; the main menu is set as
							// the next screen only when the clear succeeds.
							this.prevMenu2();
							if(outModeCleared){
								ret = SLXConstant.BTN_COMMAND_RETURN;
							}
						}
						else{
							log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
						}
					}
					break;
				// These command buttons are accepted but do nothing on this screen.
				case SLXConstant.BTN_COMMAND_AUTOSET:
					break;
				case SLXConstant.BTN_COMMAND_SELECT:
					break;
				case SLXConstant.BTN_COMMAND_DETAIL:
					break;
			}
			return ret;
		}
		/// <summary>
		/// プルダウンリスト選択処理
		/// </summary>
		public override int selectChange()
		{
			return SLXConstant.BTN_DEFAULT;
		}
		/// <summary>
		/// 前画面へ戻る
		/// </summary>
		protected void prevMenu2(){
			//正常終了した場合、確定操作を解除しメインメニューへ戻る
			//処理終了時操作量解除設定
			outModeCleared = this.clrOutMode();
			// After a failed clear, no next display is set, and outModeCleared tells the caller to
			// stay.
			if(!outModeCleared){
				return;
			}
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
		}

		/// <summary>
		/// 増加ボタン
		/// </summary>
		private bool fnc_inc(){
			bool	ret = false;
			// The mode is found by comparing the label caption with the two mode button texts; if
			// neither matches, nothing is sent and false is returned. Only a successful step is
			// logged.
			if(label[SLXConstant.COL_LB5].Caption.Equals(rm.GetString("10139"))){
				//プログレスバー表示処理
				comStack_.showProgress(1);
				ulong errorCode;
				if(comStack_.inc_dac_zero_corr(1, out errorCode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log.write_log(Title, rm.GetString("10141"));
				}
			}
			else if(label[SLXConstant.COL_LB5].Caption.Equals(rm.GetString("10140"))){
				//プログレスバー表示処理
				comStack_.showProgress(1);
				ulong errorCode;
				if(comStack_.inc_dac_span_corr(1, out errorCode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log.write_log(Title, rm.GetString("10143"));
				}
			}
			return ret;
		}

		/// <summary>
		/// 減少ボタン
		/// </summary>
		private bool fnc_dec(){
			bool	ret = false;
			// Mirrors fnc_inc with the decrease commands and their own log texts.
			if(label[SLXConstant.COL_LB5].Caption.Equals(rm.GetString("10139"))){
				//プログレスバー表示処理
				comStack_.showProgress(1);
				ulong errorCode;
				if(comStack_.decr_dac_zero_corr(1, out errorCode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log.write_log(Title, rm.GetString("10142"));
				}
			}
			else if(label[SLXConstant.COL_LB5].Caption.Equals(rm.GetString("10140"))){
				//プログレスバー表示処理
				comStack_.showProgress(1);
				ulong errorCode;
				if(comStack_.decr_dac_span_corr(1, out errorCode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log.write_log(Title, rm.GetString("10144"));
				}
			}
			return ret;
		}

		/// <summary>
		/// 操作条件を設定する
		/// </summary>
		private bool setOutMode(double output)
		{
			// Wraps a single set_output_mode on channel 1 in a one-step progress bar and returns
			// whether the device accepted it; output is the mode constant chosen in btnMenu_Click.
			bool ret = false;
			//プログレスバー表示処理
			comStack_.showProgress(1);
			ulong	errorCode;
			if(comStack_.set_output_mode(1, output, out errorCode)){
				ret = true;
			}
			comStack_.closeProgress();
			return ret;
		}

		/// <summary>
		/// 操作条件を解除する
		/// </summary>
		private bool clrOutMode()
		{
			// Counterpart of setOutMode for clr_output_mode; each caller decides whether a failure
			// blocks leaving the screen.
			bool ret = false;
			//プログレスバー表示処理
			comStack_.showProgress(1);
			ulong	errorCode;
			if(comStack_.clr_output_mode(1, out errorCode)){
				ret = true;
			}
			comStack_.closeProgress();
			return ret;
		}

		/// <summary>
		/// プルダウンリストの値を変更
		/// </summary>
		/// <param name="index">プルダウンリストID</param>
		public override int selectChange(int index){return SLXConstant.BTN_DEFAULT;}
		/// <summary>
		/// 白色ボタン処理（画面左上）
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnHome_Click(int index)
		{
			// Only BTN_HIST with a mode active asks first. OK clears the output mode and returns
			// BTN_DEFAULT whether or not the clear succeeds; Cancel returns 2. Any other case
			// returns BTN_DEFAULT without asking.
			int ret = SLXConstant.BTN_DEFAULT;
			if(index == SLXConstant.BTN_HIST && !base.topButton[0].Visible){
				if(CommonCommand.QuestionMessage(rm.GetString("10340"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.OK){
					// 	終了動作ログ
					log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
					//正常終了した場合、確定操作を解除する
					//処理終了時操作量解除設定
					this.clrOutMode();
				}
				else{
					// ナビゲーション処理を抑止
					ret = 2;
					log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
				}
			}
			return ret;
		}
		/// <summary>
		/// 白色ボタン処理（画面上）
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnSetting_Click(int index){return SLXConstant.BTN_DEFAULT;}
		/// <summary>
		/// 白色ボタン処理（画面上）
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnSummary_Click(int index){return SLXConstant.BTN_DEFAULT;}
	
		/// <summary>
		/// 白色ボタン処理（画面上）
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnView_Click(int index){return SLXConstant.BTN_DEFAULT;}
	}
	#endregion
}
