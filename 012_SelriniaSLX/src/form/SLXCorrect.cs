/*
 * Drives the SLX calibration screen. designDisplay builds the buttons, label columns and unit
 * pull-down. show and collectdata fill the present-value and input captions from the device, and
 * the colored menu buttons run the LRV and URV adjustments. Every device exchange goes through
 * comStack_ on channel 1 and its database, between showProgress and closeProgress. DataSet is the
 * one place that turns raw output and input into captions and logs them. A failed collectdata
 * sends the user back to the previous menu, while an adjustment reports only through the log and a
 * follow-up re-read prompt.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SLX.form
{
	#region SLX 校正
	/// <summary>
	/// SLX 校正メニュー表示クラスです。
	/// </summary>
	public class SLXCorrect : CorrectForm
	{
		/// <summary>校正値履歴保存先フォルダ名</summary>
		private const string STR_HISTORY_DIR	= "\\My Documents\\CPadCorrSLX";
		// リソースマネージャー
		private ResourceManager rm;
		/// <summary>
		/// Kept from the constructor for collectdata and checkBack; write_log and
		/// correspond_write_log call LogOut.GetInstance again themselves.
		/// </summary>
		private LogOut	log;
        /// <summary>
        /// When true, the next DataSet call skips its log write. DataSet clears the flag on every
        /// call, so the skip lasts exactly one call. show sets it right after its own DataSet, so
        /// the first DataSet after show, for example from selectChange, is not logged.
        /// </summary>
        private bool unitChgFlg = false;
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SLXCorrect()
		{
			// リソースマネージャ取得
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// rm must be non-null once construction ends: every caption, prompt and log text in
			// this class is read through rm.GetString.
			log = LogOut.GetInstance();
		}
		
		/// <summary>
		/// 画面表示
		/// </summary>
		public override bool show()
		{
			// Restores the screen from the database without a device read: both the pull-down
			// selection and the captions use db.Unit, so the unit chosen earlier is shown again.
			SLXDatabase db = (SLXDatabase)comStack_.db;
			// 単位設定
			pullDown[2].Listindex = db.Unit;
			// Index 2 of pullDown is the unit pull-down, the same one the other methods reach
			// through SLXConstant.INDEX_UNIT.
			pullDown[2].RecycleFlg = true;
			// Output and Input are the values stored by the last collection, so the captions come
			// back without talking to the device.
			this.DataSet(Output, Input, db.Unit);
            this.unitChgFlg = true;

			// ボタン有効フラグ・処理セット
			setButtonEnabled3();
			return true;
		}
		/// <summary>
		/// データ収集
		/// </summary>
		public override bool collectdata()
		{
			// ret becomes true only when the flow reaches its end; any failed exchange or declined
			// prompt leaves it false, and the exitloop block then leaves the screen.
			bool		ret = false;
			// errCode is overwritten by each exchange, so at exitloop it holds the code of the
			// last call made and decides whether the captions are refreshed.
			ulong		errCode	= 0;
			float 		input	= 0;
			float 		output	= 0;
			bool		isLog	= false;

			SLXDatabase db = (SLXDatabase)comStack_.db;
			//プログレスバー表示処理
			comStack_.showProgress(7);

			// Output is read before input; if readOutput fails, && skips readInput, nothing else
			// is sent, and the screen returns to the previous menu.
			if(	// 操作量取得
				comStack_.readOutput(1, out errCode, out output)&&
				// 入力値取得
				comStack_.readInput(1, out errCode, out input)){
				// Gravity is read only while gravity_readflg is false; once it is set, the read is
				// skipped and only the progress bar is advanced instead.
				if(db.gravity_readflg == false){
					if(!((SLXCommunication)comStack_).read_gravity(false, 1, out errCode)){
						goto exitloop;
					}
				}
				else{
					comStack_.setProgressValue();
				}
				
				// The error branch needs every bit of SLX_GRAVITY_ERROR set in db.gs; with only
				// some of its bits set, the status check is skipped.
				if((db.gs & SLXConstant.SLX_GRAVITY_ERROR) == SLXConstant.SLX_GRAVITY_ERROR){
					if(comStack_.readStatus(true, 1, out errCode)){
						// db.status has just been refreshed by readStatus; the byte at
						// SLX_STATUS_OFFSET is then tested for PRM_BIT4.
						byte[] Status = db.status;
						byte OutputMode = Status[SLXConstant.SLX_STATUS_OFFSET];
						int bit = SLXConstant.PRM_BIT4;
						if((OutputMode & (int)bit) == (int)bit){
							// Yes clears the output mode and then reads input and output again, so
							// the captions show the values after the clear. isLog adds the clear
							// message to the log at exitloop.
							if(CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
								log.write_log(Title, rm.GetString("10319")+ "\n" + rm.GetString("10079"));
								if(
									// 操作量解除
									comStack_.clr_output_mode(1, out	errCode)&&
									// 入力値取得
									comStack_.readInput(1, out errCode, out input)&&
									// 操作量取得
									comStack_.readOutput(1, out errCode, out output)
									){
									isLog = true;
								}
								else{
									goto exitloop;
								}
							}
							else{
								// Declining counts as a failure: ret stays false, so exitloop
								// returns to the previous menu.
								log.write_log(Title, rm.GetString("10319")+ ", " + rm.GetString("10080"));
								comStack_.setProgressValue(100);
								goto exitloop;
							}
						}
						else{
							comStack_.setProgressValue(100);
						}
					}
					else{
						goto exitloop;
					}
				}
				else{
					comStack_.setProgressValue(100);
				}
				// Reached only when every exchange on the taken path succeeded and the prompt, if
				// shown, was accepted.
				ret = true;
			}
			else{
				goto exitloop;
			}

			// Every path, including each goto, arrives here, so the progress bar is closed before
			// any log entry, caption update or navigation.
			exitloop:
				// プログレスバー消去処理
				comStack_.closeProgress();
				
				//図のエラー表示処理
				if(ret){
					if(isLog){
						log.write_log(Title, rm.GetString("10227"));
					}
					// Captions use the pull-down's current index, not db.Unit, for the input
					// conversion.
					if(errCode == 0){
						Output = output;
						Input = input;
						DataSet(output, input, pullDown[2].Listindex);
					}
				}
				else{
					// A failed collection leaves through the same path as the return button, which
					// calls prevMenu.
					btnCommand_Click(SLXConstant.BTN_COMMAND_RETURN);
				}
			
			return ret;
			
		}
		/// <summary>
		/// データ収集
		/// </summary>
		private bool collectdata5()
		{
			// Lighter re-read, used by the read button and after a successful adjustment. It reads
			// only output and input with two progress steps, and it does no gravity or status
			// check and no navigation on failure.
			bool		ret = false;
			
			// プログレスバー表示
			comStack_.showProgress(2);
			ulong		errCode	= 0;
			float 		input	= 0;
			float 		output	= 0;
			if(
				// 操作量取得
				comStack_.readOutput(1, out errCode, out output)&&
				// 入力値取得
				comStack_.readInput(1, out errCode, out input)){
				ret = true;
			}
			// プログレスバー消去
			comStack_.closeProgress();
			
			//エラー表示処理
			if(errCode == 0){
				// If readOutput fails, && skips readInput and errCode keeps the readOutput code.
				// The captions update only when that last code is zero, whatever ret is.
				Output = output;
				Input = input;
				DataSet(output, input, pullDown[2].Listindex);
			}
			
			return ret;
		}

		/// <summary>
		/// 画面のラベル・文字設定
		/// </summary>
		public override bool designDisplay()
		{
			// Builds the full layout: four menu buttons, two command buttons, the label columns,
			// and a unit pull-down filled from the application's unit list.
			SLXDatabase db = (SLXDatabase)comStack_.db;
			// セッション取得
			SessionContext session = app_.getSession();
			// タイトル表示
			title_ = rm.GetString("10065");
			
			topButton[0] = new ColControl(
				rm.GetString("10114"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			topButton[1] = new ColControl(
				rm.GetString("10115"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			topButton[2] = new ColControl(
				rm.GetString("10443"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			topButton[3] = new ColControl(
				rm.GetString("10444"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0,							// プルダウンリストのデフォルト値
				null									// プルダウンリスト
				);
			// All fourteen flags start enabled. setButtonEnabled3 then overrides only CORR_BTN_O,
			// so it has to run after this array exists.
			ButtonEnabled = new bool[]{
				true, true, true, true, true, true, true,
				true, true, true, true, true, true, true
			};
			// ボタン有効フラグ・処理セット
			setButtonEnabled3();

			//画面左下のボタン表示をセット
			commandButton[0] = 
				new ColControl(
				rm.GetString("10038"),	// 文言
				"",							// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,						// 表示、非表示
				0, 						// プルダウンリストのデフォルト値
				null							// プルダウンリスト
				);
			//画面右下のボタン表示をセット
			commandButton[1] = 
				new ColControl(
				rm.GetString("10039"), 	// 文言
				"",                      		// 仮名入力規制
				(int)SLXConstant.ALIGNMENT.LEFT,				// 文言表示位置
				true,                    	// 表示、非表示
				0,                       		// プルダウンリストのデフォルト値
				null                     		// プルダウンリスト
				);
			//表の表示フィールドをセット
			label[SLXConstant.COL_LB1]		=	// 現在値
				new ColControl(
				rm.GetString("10008"),	// ラベル文言
				"",							// データ仮名入力規制
				(int)SLXConstant.ALIGNMENT.RIGHT,	// ラベル文言表示位置
				true,						// データ表示、非表示
				0,							// データ文言表示位置 該当しない場合は0
				null							// 該当しない場合はnull
				);
			// COL_NUM and COL_UINPUT1 start with empty captions; DataSet fills them with the
			// output text and the converted input.
			label[SLXConstant.COL_NUM]		=	// 現在値の値
				new ColControl(
				"",						// 該当しない場合は""
				"",						// 該当しない場合は""
				(int)SLXConstant.ALIGNMENT.CENTER,	// 該当しない場合は0
				true,						// 該当しない場合は0
				0,							// 該当しない場合は0
				null					// 該当しない場合はnull
				);
			label[SLXConstant.COL_LB3]		=	// 入力値
				new ColControl(
				rm.GetString("10013"),	// ラベル文言
				"",							// データ仮名入力規制
				(int)SLXConstant.ALIGNMENT.RIGHT,	// ラベル文言表示位置
				true,						// データ表示、非表示
				0,							// データ文言表示位置 該当しない場合は0
				null							// 該当しない場合はnull
				);
			label[SLXConstant.COL_LB2]		=	// 単位
				new ColControl(
				rm.GetString("10009"),	// ラベル文言
				"",							// データ仮名入力規制
				(int)SLXConstant.ALIGNMENT.RIGHT,	// ラベル文言表示位置
				true,						// データ表示、非表示
				0,							// データ文言表示位置 該当しない場合は0
				null							// 該当しない場合はnull
				);
			label[SLXConstant.COL_UINPUT1]		=	// 入力値の値
				new ColControl(
				"",						// 該当しない場合は""
				"",						// 該当しない場合は""
				(int)SLXConstant.ALIGNMENT.CENTER,	// 該当しない場合は0
				true,						// 該当しない場合は0
				0,							// 該当しない場合は0
				null					// 該当しない場合はnull
				);
			// FIXED_UNIT shows the unit as plain text in place of the pull-down when the OS
			// language check below matches.
			label[SLXConstant.FIXED_UNIT]	=	// 単位
				new ColControl(
				"",						// 該当しない場合は""
				"",						// 該当しない場合は""
				(int)SLXConstant.ALIGNMENT.RIGHT,	// 該当しない場合は0
				true,						// 該当しない場合は0
				0,							// 該当しない場合は0
				null					// 該当しない場合はnull
				);

			// 単位表示プルダウンを機能毎に変更する。
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			// dispUnit keeps the order of the units list, so a pull-down index is also an index
			// into units; selectChange relies on this.
			String[] dispUnit = new String[units.Count];
			for(int i=0;i<units.Count;i++){
				dispUnit[i] = ((Unit)units[i]).selriniaName;
			}
			// 単位
			pullDown[SLXConstant.INDEX_UNIT] =
				new ColControl(
				"",						// 該当しない場合は""
				"",						// 該当しない場合は""
				(int)SLXConstant.ALIGNMENT.RIGHT,	// 該当しない場合は0
				true,					// 該当しない場合は0
				db.Unit,				// 該当しない場合は0
				dispUnit	// 該当しない場合はnull
				);
			// 現在選択されている単位
			String nowUnit = dispUnit[db.Unit];
			// db.Unit must be a valid index into the units list, or the dispUnit lookup above
			// throws. On a PRM_LANG_JP system the pull-down is hidden and the fixed label shows
			// the unit; otherwise the fixed label is hidden.
			if(Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())){
				pullDown[SLXConstant.INDEX_UNIT].Visible = false;
				label[SLXConstant.FIXED_UNIT].Caption = nowUnit;
			}
			else{
				label[SLXConstant.FIXED_UNIT].Visible = false;
			}
			return true;
		}
		/// <summary>
		/// 画面左上、色付きボタン処理
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnMenu_Click(int index)
		{
			// Returns 2 only for the third button, which switches the session display form; every
			// other index, unknown ones included, returns 0.
			int ret = 0;
			switch(index){
				// LRV調整
				case SLXConstant.BTN_ALL:
					btnMenuClick1();
					break;
				// URV調整
				case SLXConstant.BTN_ALL + 1:
					btnMenuClick2();
					break;
				// 基準調整
				case SLXConstant.BTN_ALL + 2:
					btnMenuClick3();
					ret = 2;
					break;
                // サポート
                case SLXConstant.BTN_ALL + 3:
                    btnMenuClick4();
                    break;
			}
			return ret;
		}
		/// <summary>
		/// 画面左下、右下のボタン処理
		/// </summary>
		/// <param name="index">ボタンID</param>
		public override int btnCommand_Click(int index)
		{
			// Return calls prevMenu and reports BTN_COMMAND_RETURN. Read re-reads the values
			// through collectdata5. Every other index does nothing and returns BTN_DEFAULT.
			int		ret = index;
			switch(ret){
				// H/W　メニューへ戻る
				case SLXConstant.BTN_COMMAND_RETURN:
					base.prevMenu();
					return SLXConstant.BTN_COMMAND_RETURN;
				// 読込
				case SLXConstant.BTN_COMMAND_AUTOSET:
					collectdata5();
					break;
			}
			return SLXConstant.BTN_DEFAULT;
		}
		/// <summary>
		/// プルダウンリスト選択処理
		/// </summary>
		public override int selectChange()
		{
			// Captions are redrawn with the newly chosen index before db.Unit is updated; DataSet
			// takes the index as an argument, so the order does not change the result. The
			// matching Unit object goes to the session and its index to db.Unit, which show and
			// designDisplay read later.
			DataSet(Output, Input, pullDown[SLXConstant.INDEX_UNIT].Listindex);
			SLXDatabase db = (SLXDatabase)comStack_.db;
			SessionContext session = app_.getSession();
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			Unit choice_units = (Unit) units[pullDown[SLXConstant.INDEX_UNIT].Listindex];
			session.setAttribute(Constant.SESSION_CURRENT_UNIT,choice_units);
			db.Unit = pullDown[SLXConstant.INDEX_UNIT].Listindex;
			return SLXConstant.BTN_DEFAULT;
		}
		/// <summary>
		/// ボタン機能１
		/// </summary>
		private void btnMenuClick1()
		{
			// Both answers are logged as the question text plus the suffix for that answer (10079
			// after Yes, 10080 after No); only Yes starts the LRV adjustment.
			if(CommonCommand.QuestionMessage(rm.GetString("10118"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
				this.correspond_write_log(rm.GetString("10118")+ ", " + rm.GetString("10079"));
				collectLRV();
			}
			else{
				this.correspond_write_log(rm.GetString("10118")+ ", " + rm.GetString("10080"));
			}
		}
		/// <summary>
		/// LRV調整を行う。
		/// </summary>
		public bool collectLRV()
		{
			// Reads the input angle, then repeats the LRV correction ADJUST_LRV_EXEC_COUNT times
			// while summing the sens_lo readings, and writes their mean with write_sens_lo. ret is
			// true only if the angle read, every correction, every read and the write all succeed.
			bool			ret = false;
			ulong			errorCode	= 0;
			comStack_.db.lrv.FLP2Double();
			comStack_.db.span.FLP2Double();
			SLXDatabase ourDb = (SLXDatabase)comStack_.db;
			SLXCommunication commStack = (SLXCommunication)comStack_;
			comStack_.showProgress(8);
			double angle;
			// If the angle read fails, nothing is corrected and control falls through to exitloop
			// with ret false.
			if(commStack.read_input_angle(false, 1, out angle, out errorCode)){
				// An angle of 5 or more in either direction needs confirmation: -6.0 or 5.0 asks,
				// 4.9 proceeds. Declining ends the adjustment before any correction is sent.
				if(Math.Abs(angle) >= 5){
					if(CommonCommand.QuestionMessage(rm.GetString("10122"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
						correspond_write_log(rm.GetString("10122")+ ", " + rm.GetString("10079"));
					}
					else{
						correspond_write_log(rm.GetString("10122")+ ", " + rm.GetString("10080"));
						goto exitloop;
					}
				}

				double sumLRV = 0;
				bool fatalerror = false;
				// Each pass sends one correction and then reads sens_lo, so the sum holds one
				// reading per correction. The first failure stops the loop, and nothing is
				// written.
				for(int i=0;i<SLXConstant.ADJUST_LRV_EXEC_COUNT;i++){
					if(!comStack_.correct_lrv(1, out errorCode)){
						fatalerror = true;
						break;
					}
					if(!commStack.read_sens_lo(false, 1, out errorCode)){
						fatalerror = true;
						break;
					}
					sumLRV += ourDb.sens_lo.FLP2Double();
				}

				if(!fatalerror){
					double writeData = 0;
					// The mean is written, and an infinite result is replaced by 0. For example,
					// with three passes reading 1.0, 1.2 and 1.4, the sum 3.6 gives a mean of 1.2.
					if(!Double.IsInfinity(sumLRV / SLXConstant.ADJUST_LRV_EXEC_COUNT) && !Double.IsNegativeInfinity(sumLRV / SLXConstant.ADJUST_LRV_EXEC_COUNT)){
						writeData = sumLRV / SLXConstant.ADJUST_LRV_EXEC_COUNT;
					}
					if(commStack.write_sens_lo(1, writeData, out errorCode)){
						ret = true;
					}
				}
			}
			exitloop:
			// プログレスバー消去
			comStack_.closeProgress();
			
			// After success, the user may re-read the values through collectdata5; either answer
			// is logged.
			if(ret){
				correspond_write_log(rm.GetString("10124"));
				if(CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
					correspond_write_log(rm.GetString("10121")+ ", " + rm.GetString("10079"));
					collectdata5();
				}
				else{
					correspond_write_log(rm.GetString("10121")+ ", " + rm.GetString("10080"));
				}
			}

			return ret;
		}
		/// <summary>
		/// ボタン機能２
		/// </summary>
		private void btnMenuClick2()
		{
			if(CommonCommand.QuestionMessage(rm.GetString("10119"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
				this.correspond_write_log(rm.GetString("10119")+ ", " + rm.GetString("10079"));
				correctURV();
			}
			else{
				this.correspond_write_log(rm.GetString("10119")+ ", " + rm.GetString("10080"));
			}
		}
		/// <summary>
		/// URV調整を行う。
		/// </summary>
		private bool correctURV()
		{
			// Same sequence as collectLRV, but with correct_span, sens_sp, ADJUST_URV_EXEC_COUNT
			// and a different angle window; sumLRV here sums span readings.
			bool			ret = false;
			ulong			errorCode	= 0;
			comStack_.db.lrv.FLP2Double();
			comStack_.db.span.FLP2Double();
			SLXDatabase ourDb = (SLXDatabase)comStack_.db;
			SLXCommunication commStack = (SLXCommunication)comStack_;
			comStack_.showProgress(8);
			double angle;
			if(commStack.read_input_angle(false, 1, out angle, out errorCode)){
				// Confirmation is needed when the absolute angle is below 0.1 or above 3.2: 2.0
				// passes silently, while 0.05 or -3.5 asks. The bounds 0.1 and 3.2 themselves
				// pass.
				if(Math.Abs(angle) < 0.1 || 3.2 < Math.Abs(angle)){
					if(CommonCommand.QuestionMessage(rm.GetString("10445"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
						correspond_write_log(rm.GetString("10445")+ ", " + rm.GetString("10079"));
					}
					else{
						correspond_write_log(rm.GetString("10445")+ ", " + rm.GetString("10080"));
						goto exitloop;
					}
				}

				double sumLRV = 0;
				bool fatalerror = false;
				for(int i=0;i<SLXConstant.ADJUST_URV_EXEC_COUNT;i++){
					if(!comStack_.correct_span(1, out errorCode)){
						fatalerror = true;
						break;
					}
					if(!commStack.read_sens_sp(false, 1, out errorCode)){
						fatalerror = true;
						break;
					}
					sumLRV += ourDb.sens_sp.FLP2Double();
				}

				// As in collectLRV, a failure inside the loop skips the write, so a partial sum is
				// never written.
				if(!fatalerror){
					double writeData = 0;
					if(!Double.IsInfinity(sumLRV / SLXConstant.ADJUST_URV_EXEC_COUNT) && !Double.IsNegativeInfinity(sumLRV / SLXConstant.ADJUST_URV_EXEC_COUNT)){
						writeData = sumLRV / SLXConstant.ADJUST_URV_EXEC_COUNT;
					}
					if(commStack.write_sens_sp(1, writeData, out errorCode)){
						ret = true;
					}
				}
			}
			exitloop:
			// プログレスバー消去
			comStack_.closeProgress();
			
			if(ret){
				correspond_write_log(rm.GetString("10125"));
				if(CommonCommand.QuestionMessage(rm.GetString("10121"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
					correspond_write_log(rm.GetString("10121")+ ", " + rm.GetString("10079"));
					collectdata5();
				}
				else{
					correspond_write_log(rm.GetString("10121")+ ", " + rm.GetString("10080"));
				}
			}

			return ret;
		}
		/// <summary>
		/// ボタン機能３
		/// </summary>
		private void btnMenuClick3()
		{
			// セッション取得
			SessionContext session = app_.getSession();
			// タイトル切り替え
			session.setAttribute(Constant.SESSION_DISPLAYFORM, (int)displayForms.displayCalibrationWizard);
		}

		/// <summary>
		/// ボタン機能４
		/// </summary>
		private void btnMenuClick4()
		{
            // The support dialog is modal and disposed once it closes, so each click builds a new
            // instance.
            frmSupport frm = new frmSupport();
            frm.ShowDialog();
            frm.Dispose();
		}

		/// <summary>
		/// CALC/REINTボタン有効・無効処理
		/// </summary>
		private void setButtonEnabled3()
		{
			// CORR_BTN_O is enabled only when the session value is a string other than "" and "0";
			// a missing value disables it.
			SessionContext session = app_.getSession();
			string extCalc = (string)session.getAttribute(SLXConstant.SESSION_CORRECT_CALC);
			bool bExtFlg = true;
			if(extCalc == null || "".Equals(extCalc) || "0".Equals(extCalc)){
				bExtFlg = false;
			}
			ButtonEnabled[SLXConstant.CORR_BTN_O]		=	bExtFlg;
		}
		/// <summary>
		/// データ反映処理
		/// </summary>
		private void DataSet(float ot, float inp, int selectIndex)
		{
			SLXDatabase db = (SLXDatabase)comStack_.db;
			string sOutput = db.getOutput(ot);
			double dOutput = Convert.ToDouble(sOutput);
			if(-199.97 <= dOutput && 199.97 >= dOutput){
				label[SLXConstant.COL_NUM].Caption = sOutput;
			}
			else{
				label[SLXConstant.COL_NUM].Caption = Constant.OVER_FLOW;
			}
			// The input is converted for selectIndex, the pull-down choice passed in, which may
			// differ from db.Unit during selectChange.
			label[SLXConstant.COL_UINPUT1].Caption = db.getInput(selectIndex, inp);
			// GCOM単位変換前出力ログと比較するために変換前ログ出力(記述場所注意！)
			if(unitChgFlg == false){
				this.write_log();
			}
            this.unitChgFlg = false;
		}
		
		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual(){
			// Resolves the SLX manual path and shows it with the MANUAL_CORRECT entry.
			string	path	= getFilePath(Constant.DEVICE_SLX);
			manualShow(path, Constant.MANUAL_CORRECT);
		}
		/// <summary>
		/// log出力
		/// </summary>
		private void write_log()
		{
			// Builds one line from the captions now on screen and the selected pull-down item, so
			// it reflects whatever DataSet set last.
			LogOut log = LogOut.GetInstance();
			log.write_log(
				Title,
				rm.GetString("10008")			// "現在値"
				+" "
				+label[SLXConstant.COL_NUM].Caption
				+" "
				+rm.GetString("10013")		// "入力値"
				+", "
				+rm.GetString("10009")			// "単位"
				+" "
				+label[SLXConstant.COL_UINPUT1].Caption
				+" "
				+pullDown[SLXConstant.INDEX_UNIT].ListItem[pullDown[SLXConstant.INDEX_UNIT].Listindex]
				
				);
		}

		/// <summary>
		/// log出力
		/// </summary>
		private void correspond_write_log(String str)
		{
			LogOut log = LogOut.GetInstance();
			log.write_log(Title, str);
		}

		/// <summary>
		/// 戻る際のリバース状態チェック
		/// リバース状態の場合は確認の上解除する
		/// </summary>
		private bool checkBack()
		{
			// Tests db.status as last read, without reading it again. Returns false only when the
			// user accepts and the output-mode clear fails; a declined prompt or an unset bit
			// returns true.
			SLXDatabase db = (SLXDatabase)comStack_.db;
			bool ret = true;
			byte[] Status = db.status;
			byte OutputMode = Status[SLXConstant.SLX_STATUS_OFFSET];
			int bit = SLXConstant.PRM_BIT4;
			if((OutputMode & (int)bit) == (int)bit){
				if(CommonCommand.QuestionMessage(rm.GetString("10315"), "", MessageBoxDefaultButton.Button1) == DialogResult.Yes){
					log.write_log(title_, rm.GetString("10315")+ ", " + rm.GetString("10079"));
					//プログレスバー表示処理
					comStack_.showProgress(1);
					ulong errorCode;
					// 操作量解除
					if(!comStack_.clr_output_mode(1, out	errorCode)){
						ret = false;
					}
					comStack_.closeProgress();
					if(ret){
						log.write_log(Title, rm.GetString("10227"));
					}
				}
				else{
					log.write_log(title_, rm.GetString("10315")+ ", " + rm.GetString("10080"));
					ret = true;
				}
			}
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
			// BTN_HIST runs checkBack first but returns BTN_HOME whatever it answers; BTN_HOME
			// passes straight through, and any other index gives BTN_DEFAULT.
			int ret = SLXConstant.BTN_DEFAULT;
			switch(index){
				case SLXConstant.BTN_HOME:
					ret = SLXConstant.BTN_HOME;
					break;
				case SLXConstant.BTN_HIST:
					checkBack();	// REV.1.05よりReverse解除をチェックするように変更
					ret = SLXConstant.BTN_HOME;
					break;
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
