/*
 * Runs a 4–20 mA output calibration screen. The zero and full-scale menu buttons ask for
 * confirmation, put the device into output mode at 0.0 or 1.0, and on success redraw with (+)/(−)
 * buttons and a label[9] caption naming the chosen correction. The (+)/(−) handlers compare that
 * caption with the two choice strings to decide whether to step the zero or the span correction,
 * and each device command is wrapped in showProgress/closeProgress. Leaving through Back or the
 * home, setting, summary or view buttons asks for confirmation and clears output mode first, and
 * the code treats a hidden topButton[0] as meaning output mode is on.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form{
	/// <summary>
	/// SCT4_20mACalib の概要の説明です。
	/// </summary>
	public class SCT4_20mACalib : CorrectForm{
		private ResourceManager rm_;
		private LogOut log_;

		public SCT4_20mACalib()
		{
			// Every caption, prompt and log text in this screen is looked up in this resource
			// manager by string key.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();

		}

		public override bool show(){
			return false;
		}

		//手動表示
		private void DataSet(){
		}

		public override bool collectdata(){
			return false;
		}

		public override void dispManual(){
			string path = getFilePath(SCTConstant.DEVICE_SCT);
			base.manualShow(path, SCTConstant.MANUAL_4_20MA_CALIB);
		}

		/// <summary>
		/// Initial layout: the two correction choices sit at top buttons 0 and 1, with command
		/// buttons 0 and 3; the (+)/(−) buttons at indices 4 and 5 are only added by
		/// designDisplay2.
		/// </summary>
		public override bool designDisplay(){
			title_ = rm_.GetString("10138");	
			topButton[0] = new ColControl(rm_.GetString("10139"), "", 1, true, 0, null);
			topButton[1] = new ColControl(rm_.GetString("10140"), "", 1, true, 0, null);
			commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm_.GetString("10041"), "", 1, true, 0, null);
			return false;
		}

		/// <summary>
		/// Layout after output mode is entered: the two choices are rebuilt with the fourth
		/// argument false and (+)/(−) are added at 4 and 5. label[9] gets the caption of the chosen
		/// correction, where btnIndex 1 means zero and 2 means full scale; any other value leaves
		/// label[9] untouched.
		/// </summary>
		private bool designDisplay2(int btnIndex){
			title_ = rm_.GetString("10138");
			topButton[0] = new ColControl(rm_.GetString("10139"), "", 1, false, 0, null);
			topButton[1] = new ColControl(rm_.GetString("10140"), "", 1, false, 0, null);
			topButton[4] = new ColControl(rm_.GetString("10303"), "", 2, true, 0, null);
			topButton[5] = new ColControl(rm_.GetString("10304"), "", 2, true, 0, null);
			commandButton[0] = new ColControl(rm_.GetString("10038"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm_.GetString("10041"), "", 1, true, 0, null);
			if(btnIndex == 1){
				label[9] = new ColControl(rm_.GetString("10139"), "", 1, true, 0, null);
			}else if(btnIndex == 2){
				label[9] = new ColControl(rm_.GetString("10140"), "", 1, true, 0, null);
			}
			return false;
		}

		//メニューボタンクリック処理
		public override int btnMenu_Click(int index){
			int ret = index;

			// Menu indices are 1 zero correction, 2 full-scale correction, 5 (+) and 6 (−); any
			// other index is ignored, and 0 is returned in every case.
			switch(ret){
				case 1: //ゼロ補正（4mA設定)
					if(CommonCommand.QuestionMessage(rm_.GetString("10338"), "",MessageBoxButtons.OKCancel,MessageBoxIcon.Information,MessageBoxDefaultButton.Button2)== DialogResult.OK){
						log_.write_log(this.Title, rm_.GetString("10338") + ", " + rm_.GetString("10232"));
						// 0.0 goes with the 4 mA zero step. The layout switches only if both the
						// mode command and the status read succeed, so on failure the choice
						// buttons stay as they were.
						if(setOutMode(0.0)){
							designDisplay2(1);
						}
					} else {
				        log_.write_log(this.Title, rm_.GetString("10338") + ", " + rm_.GetString("10175"));
					}
					break;

				case 2: //フルスケール補正（20mA設定）
					if(CommonCommand.QuestionMessage(rm_.GetString("10339"), "",MessageBoxButtons.OKCancel,MessageBoxIcon.Information,MessageBoxDefaultButton.Button2)== DialogResult.OK){
                        log_.write_log(this.Title, rm_.GetString("10339") + ", " + rm_.GetString("10232"));
						// 1.0 goes with the 20 mA full-scale step, with the same all-or-nothing
						// switch of layout as the zero case.
						if(setOutMode(1.0)){
							designDisplay2(2);
						}
					} else {
	                    log_.write_log(this.Title, rm_.GetString("10339") + ", " + rm_.GetString("10175"));
					}
					break;
				case 5: //（+）
					fnc_inc();
					break;
				case 6: //（－）
					fnc_dec();
					break;
				default:
					break;
			}
			return 0;
		}

		//コマンドボタンクリック処理
		public override int btnCommand_Click(int index){
			int ret = 0;
			int i = index;
			// Only index 4 (save through nonVol) and index 9 (back) do anything; 1 to 3 and any
			// other index return 0.
			switch(i) {
				case 4: //保存
					nonVol();
					break;
				case 9: //戻る
					// A visible topButton[0] means output mode was never entered, so back goes
					// straight to the previous menu and returns 1.
					if(topButton[0].Visible){
						prevMenu();
						ret = 1;
					} else {
				        // Otherwise output mode has to be cleared first. OK returns prevMenu2's
				        // result of 1 or 2, while Cancel logs and returns 3.
				        if(CommonCommand.QuestionMessage(rm_.GetString("10340"), "",MessageBoxButtons.OKCancel,MessageBoxIcon.Information,MessageBoxDefaultButton.Button2)== DialogResult.OK){
					        log_.write_log(this.Title,  rm_.GetString("10340") + ", " + rm_.GetString("10232"));
						    ret = prevMenu2();
						} else {
	                        log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10175"));
							ret = 3;
						}
					}
					break;
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				default:
					break;
			}
			return ret;
		}

		public override int selectChange() {
			return 0;
		}

		/// <summary>
		/// Clears output mode and, on success, stores this screen and nextCorrect in the session
		/// and returns 1. If clearing fails, it shows and logs a message and returns 2 without
		/// writing the session.
		/// </summary>
		protected int prevMenu2(){
			int ret = 0;


			SessionContext session = app_.getSession();
			if(clrOutMode()){
				session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.display4_20mACalib);
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.Comm.SFCabst.NextDisplayForm.nextCorrect);
				ret = 1;
			} else {
				CommonCommand.InformationMessage(rm_.GetString("20148"), "");
				log_.write_log(this.Title, rm_.GetString("20148") + ", " + rm_.GetString("10232") );
				ret = 2;
			}
			return ret;
		}

		/// <summary>
		/// Steps the active correction up by one through the device. A label[9] caption that
		/// matches neither choice string returns false without any device call.
		/// </summary>
		private bool fnc_inc(){
			ulong errcode;

			bool ret = false;
			if(label[9].Caption.Equals(rm_.GetString("10139"))){
				//ゼロ補正
				comStack_.showProgress(1);
				if(comStack_.inc_dac_zero_corr(1, out errcode)){
					ret = true;
				}
				// closeProgress runs whether the command succeeded or not, so it always pairs with
				// the showProgress(1) above; only a success is logged.
				comStack_.closeProgress();
				if(ret){
					log_.write_log(this.Title, rm_.GetString("10141") );
				}
			} else if(label[9].Caption.Equals(rm_.GetString("10140"))){
				//フルスケール補正
				comStack_.showProgress(1);
				if(comStack_.inc_dac_span_corr(1, out errcode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log_.write_log(this.Title, rm_.GetString("10143") );
				}
			}
			return ret;
		}

		/// <summary>
		/// Mirror of fnc_inc that uses the decrement commands and their own log strings.
		/// </summary>
		private bool fnc_dec(){
			ulong errcode;

			bool ret = false;
			if(label[9].Caption.Equals(rm_.GetString("10139"))){
				//ゼロ補正
				comStack_.showProgress(1);
				if(comStack_.decr_dac_zero_corr(1, out errcode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log_.write_log(this.Title, rm_.GetString("10142") );
				}
			} else if(label[9].Caption.Equals(rm_.GetString("10140"))){
				//フルスケール補正
				comStack_.showProgress(1);
				if(comStack_.decr_dac_span_corr(1, out errcode)){
					ret = true;
				}
				comStack_.closeProgress();
				if(ret){
					log_.write_log(this.Title, rm_.GetString("10144") );
				}
			}

			return ret;
		}

		//出力モードにする
		private bool setOutMode(double output){
			// Puts the device into output mode at the given level and then reads the second
			// status. The result is true only if both calls succeed, and the status read is
			// skipped when the mode command fails.
			bool ret = false;
			ulong errcode;

			// read_second_status is reached through SCTCommunication, so comStack_ is cast; the
			// cast throws if comStack_ is of another type.
			SCTCommunication v9com = (SCTCommunication)this.comStack_;			
			comStack_.showProgress(2);
			if(comStack_.set_output_mode(1, output, out errcode)){
				if(v9com.read_second_status(true, 1, out errcode)){
					ret = true;
				}
			}
			comStack_.closeProgress();
			return ret;
		}

		//出力モードを解除する
		private bool clrOutMode(){
			// Same two-step pattern as setOutMode but using clr_output_mode; Back and
			// checkBackHome use its result to decide whether leaving may go ahead.
			bool ret = false;
			ulong errcode;

			SCTCommunication v9com = (SCTCommunication)this.comStack_;			
			comStack_.showProgress(2);
			if(comStack_.clr_output_mode(1, out errcode)){
				if(v9com.read_second_status(true, 1, out errcode)){
					ret = true;
				}
			}
			comStack_.closeProgress();
			return ret;
		}

		public override int selectChange(int index) {
			return 0;
		}

		/// <summary>
		/// Only index 9 while output mode is on asks to clear it. Passing false suppresses the
		/// failure message, so the caller sees only the return code.
		/// </summary>
		public override int btnHome_Click(int index){
			int ret = 0;
			if(index == 9 && !topButton[0].Visible){
				ret = checkBackHome(false);
			}
			return ret;
		}

		/// <summary>
		/// Index 9 runs the same leave check as home, but with the failure message shown.
		/// </summary>
		public override int btnSetting_Click(int index){
			int ret = 0;
			if(index == 9){
				ret = checkBackHome(true);
			}
			return ret;
		}

		public override int btnSummary_Click(int index){
			int ret = 0;
			if(index == 9){
				ret = checkBackHome(true);
			}
			return ret;
		}

		public override int btnView_Click(int index){
			int ret = 0;
			if(index == 9){
				ret = checkBackHome(true);
			}
			return ret;
		}

		/// <summary>
		/// Returns 0 when output mode is off or was cleared, 1 when clearing failed (with a message
		/// only when flag is true), and 2 when the user cancels.
		/// </summary>
		private int checkBackHome(bool flag){
			int ret = 0;
			if(!topButton[0].Visible){
		        if(CommonCommand.QuestionMessage(rm_.GetString("10340"), "",MessageBoxButtons.OKCancel,MessageBoxIcon.Information,MessageBoxDefaultButton.Button2)== DialogResult.OK){
			        log_.write_log(this.Title,  rm_.GetString("10340") + ", " + rm_.GetString("10232"));
				    if(!clrOutMode()){
						if(flag){
							CommonCommand.InformationMessage(rm_.GetString("20204"), "");
							log_.write_log(this.Title, rm_.GetString("20204") + ", " + rm_.GetString("10232") );
						}
						ret = 1;
					}
				} else {
	                log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10175"));
					ret = 2;
				}
			}
			return ret;
		}
	}
}
