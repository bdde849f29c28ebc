/*
 * Runs a two-stage screen that calibrates the device's 4-20 mA current output. In the first stage
 * only the 4 mA and 20 mA adjust buttons and the back command are shown. When one of those buttons
 * is confirmed, the form puts the device into a fixed output mode through the communication stack.
 * It then calls designDisplay2, which hides the two buttons, shows plus and minus buttons, and
 * writes the chosen target into label 0. The plus and minus handlers read that label to choose
 * between zero and span correction. The Visible flag of button 0 is the shared state that tells
 * the back command and checkBack which stage is active, and so whether the output mode must be
 * cleared before leaving.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// クラス：4-20mA 校正フォーム
	/// </summary>
	public class MAGNEW4_20mACalib : MAGNEWPnl4_20mACalibForm
	{
		/// <summary>
		/// Fetched once in the constructor; every caption and log text on this screen is looked up
		/// through it by string key.
		/// </summary>
		private		ResourceManager			rm_;
		/// <summary>
		/// The single ScreenControl this form edits in place. designDisplay and designDisplay2
		/// replace its entries, and the handlers read ButtonList[0].Visible and LabelList[0].Value
		/// back from it.
		/// </summary>
		private		ScreenControl			sc_;
		private		LogOut					log_;
		/// <summary>
		/// Assigned in designDisplay from comStack_. The calibration helpers cast it to
		/// CommunicationStack before each device call, so designDisplay must run before any button
		/// handler that talks to the device.
		/// </summary>
		private		MAGNEWCommunication		com_;
		/// <summary>
		/// Used by prevMenu and prevMenu2 to record which screen is shown next.
		/// </summary>
		private		SessionContext			session_;

		/// <summary>
		/// 基本条件コンストラクタ
		/// </summary>
		public MAGNEW4_20mACalib()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			session_ = app_.getSession();
			log_ = LogOut.GetInstance();
			// GetInstance from the MAGNEWPnl4_20mACalibForm base returns a new template with four
			// buttons, one label and four command buttons, all hidden; designDisplay then makes
			// the needed entries visible.
			sc_ = GetInstance();
		}

		/// <summary>
		/// 画面表示設計
		/// </summary>
		/// <returns>設計処理結果</returns>
		public override bool designDisplay()
		{
			// Must precede every calibration call: fnc_inc, fnc_dec, setOutMode and clrOutMode all
			// go through com_.
			this.com_ = (MAGNEWCommunication)this.comStack_;
			//基本条件共通画面デザイン
			title_ = rm_.GetString("10138");			//画面タイトル

			//変数初期化
			ArrayList		alScreenObjectWk = new ArrayList();

			// Buttons 0 and 1 start visible with centred text (align 1). Button 0 being visible is
			// what btnCommand_Click and checkBack read as the first stage, with no output mode
			// set.
			sc_.ButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10139"), 0, null,
															  false, "0", "", "", "", "",0);
			sc_.ButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10140"), 0, null,
															  false, "0", "", "", "", "",0);
			// Only command button 0 (back) is made visible; entries 1 to 3 of the template stay
			// hidden.
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null,
															  false, "0", "", "", "", "",0);
			// The form has exactly one page: the list holds only sc_, so alScreenObject[0] and
			// screenControl both refer to the object the handlers later change.
			alScreenObjectWk.Add(sc_);

			//表示クラスの配列をIndex指定（プロパティ経由で格納）
			alScreenObject = alScreenObjectWk;
			//BIndex0番目のクラス配列を指定
			page = 0;
			///BIndex0番目を代入（プロパティ経由で格納）
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];


			return false;
		}

		/// <summary>
		/// 画面のボタン押下時処理
		/// </summary>
		/// <param name="btnIndex">ボタンのインデックス</param>
		private bool designDisplay2(int btnIndex)
		{
			//基本条件共通画面デザイン
			title_ = rm_.GetString("10138");			//画面タイトル

			//表示文字設定
			sc_.ButtonList[0] = new MAGNEWForm.ColControl(false, true, 1, rm_.GetString("10139"), 0, null,
															  false, "0", "", "", "", "",0);
			// Hiding buttons 0 and 1 switches the form into the adjustment stage. From here the
			// back command and checkBack treat the output mode as active and ask before leaving.
			sc_.ButtonList[1] = new MAGNEWForm.ColControl(false, true, 1, rm_.GetString("10140"), 0, null,
															  false, "0", "", "", "", "",0);
			// Buttons 2 and 3 (plus and minus) become visible only here, which happens only after
			// setOutMode succeeded.
			sc_.ButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10303"), 0, null,
															  false, "0", "", "", "", "",0);
			sc_.ButtonList[3] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10304"), 0, null,
															  false, "0", "", "", "", "",0);
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null,
															  false, "0", "", "", "", "",0);

			string str = "";
			// btnIndex 1 comes from the 4 mA button and selects its caption; any other value
			// selects the 20 mA caption. Example: the 20 mA button calls designDisplay2(0x02), so
			// label 0 receives the text of key 10140.
			if (btnIndex == 1)
			{
				str = rm_.GetString("10139");
			}
			else
			{
				str = rm_.GetString("10140");
			}
			// Label 0 holds exactly the caption text of the chosen button. fnc_inc and fnc_dec
			// compare against key 10139, so the label and the button must use the same key.
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0 , str, 0, null,
													   false, "0", "", "", "", "",0);

			return false;
		}


		/// <summary>
		/// 機器別マニュアル表示処理
		/// </summary>
		public override void dispManual()
		{
			//機器情報ファイルパス取得
			String fileName = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			//マニュアルの起動
			manualShow(fileName, MAGNEWConstant.MANUAL_4_20MA_CALIB);						//0CAL設定画面4-20mA 校正マニュアル
		}

		/// <summary>
		/// 入力データ収集
		/// </summary>
		/// <returns>収集結果</returns>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>
		/// 画面表示データ設定
		/// </summary>
		/// <returns>設定結果</returns>
		public override bool show()
		{
			return false;
		}


		/// <summary>
		/// 画面のボタン押下時処理
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		public override int btnCommand_Click(int index)
		{
			// Returns 1 when the back command records a next screen and 0 otherwise, including
			// when the user cancels.
			int rt = 0;
			switch (index)
			{
				case 0: //←戻るボタン

					// First stage: no output mode is active, so the form returns to the
					// calibration menu without asking.
					if (sc_.ButtonList[0].Visible == true)
					{
						//ノーマル モードへ
						prevMenu();
						rt = 1;
					}
					else
					{
						//戻る時の処理（出力量をクリアなど）	
						DialogResult drbtn2_retorn;
						// Second stage: the default button is Cancel (Button2), so pressing Enter
						// keeps both the output mode and the screen.
						drbtn2_retorn = CommonCommand.QuestionMessage(rm_.GetString("10340"), "", 
																		MessageBoxButtons.OKCancel,
																		MessageBoxIcon.Information,
																		MessageBoxDefaultButton.Button2);

						if (drbtn2_retorn == DialogResult.OK)
						{
							log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10232"));

							// The output mode is cleared before the next screen is recorded;
							// prevMenu2 then sets next4_20mACalib as the next display.
							clrOutMode();

							prevMenu2();
							rt = 1;
						}
						else
						{
							// On Cancel only the refusal is logged, and rt stays 0.
							log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10175"));
						}
					}

					break;

				default:
					break;
			}

			return rt;
		}

		/// <summary>
		/// メニューボタン押下時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			// Whatever the index, the method returns 0.
			int rt = index;
			switch (rt)
			{
				case 0: //４mA 付近の値を調整ボタン
					//出力を設定してよいか確認するメッセージ
					DialogResult drbtn4;
					// Nothing is sent to the device unless the user presses OK; Cancel is the
					// default button.
					drbtn4 = CommonCommand.QuestionMessage(rm_.GetString("10338"), "", 
															MessageBoxButtons.OKCancel,
															MessageBoxIcon.Information,
															MessageBoxDefaultButton.Button2);

					if (drbtn4 == DialogResult.OK)
					{
						log_.write_log(this.Title, rm_.GetString("10338") + ", " + rm_.GetString("10232"));

						// The screen moves to the adjustment stage only when the device accepted
						// the output mode; on failure the first-stage buttons stay as they were.
						// The 4 mA side passes 0 and the 20 mA side passes 1.
						if (this.setOutMode(0) == true)
						{
							//画面表示制御
							this.designDisplay2(0x01);
						}
					}
					else
					{
						log_.write_log(this.Title, rm_.GetString("10338") + ", " + rm_.GetString("10175"));
					}					

					break;

				case 1: //２０mA 付近の値を調整ボタン
					//出力を設定してよいか確認するメッセージ
					DialogResult drbtn5;
					drbtn5 = CommonCommand.QuestionMessage(rm_.GetString("10339"), "", 
														   MessageBoxButtons.OKCancel,
														   MessageBoxIcon.Information,
														   MessageBoxDefaultButton.Button2);

					if (drbtn5 == DialogResult.OK)
					{
						log_.write_log(this.Title, rm_.GetString("10339") + ", " + rm_.GetString("10232"));

						if (this.setOutMode(1) == true)
						{
							//画面表示制御
							this.designDisplay2(0x02);
						}
					}
					else
					{
						log_.write_log(this.Title, rm_.GetString("10339") + ", " + rm_.GetString("10175"));
					}					

					break;

				case 2: //＋ボタン

					//出力量の加算
					fnc_inc();
					break;

				case 3: //−ボタン

					//出力量の減算
					fnc_dec();
					break;

				default:
					break;
			}

			return 0;
		}

		/// <summary>
		/// ラジオボタン、ドロップダウンリスト、チェックボックスの選択変更時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// ホームボタン押下時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{ 
			// Only index 1 runs the leave check; any other index returns 0 without asking. Returns
			// 1 when the user cancels the clear-output prompt.
			int rt = 0;

			//戻る時の処理（出力量をクリアなど）	
			if (index == 1)
			{
				if (checkBack() == false)
				{
					rt = 1;
				}
			}

			return rt;
		}

		/// <summary>
		/// サマリーボタン押下時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			int rt = 0;

			// Unlike the home and view handlers, this check runs for every index.
			if (checkBack() == false)
			{
				rt = 1;
			}

			return rt;
		}

		/// <summary>
		/// 設定ボタン押下時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{ 
			int rt = 0;

			if (checkBack() == false)
			{
				rt = 1;
			}

			return rt;
		}

		/// <summary>
		/// 表示ボタン押下時処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{ 
			int rt = 0;

			//戻る時の処理（出力量をクリアなど）	
			if (index == 1)
			{
				if (checkBack() == false)
				{
					rt = 1;
				}
			}

			return rt;
		}

		#region その他メソッド
		/// <summary>
		/// MagPort, MagFlo通常画面へ戻る処理
		/// </summary>
		private void prevMenu()
		{
			// Records the calibration form and a child menu as the next screen without any device
			// call, because this path runs only when no output mode is set.
			session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
			session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextChildMenu);
		}

		/// <summary>
		/// MagPort, MagFlo（４mA,２０mA）画面へ戻る処理
		/// </summary>
		protected void prevMenu2()
		{
			// Sets only the next-display attribute and leaves SESSION_DISPLAYFORM unchanged.
			session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.next4_20mACalib);
		}

		/// <summary>
		/// 出力量の加算処理（４or２０mAキャリブレーション）
		/// </summary>
		private bool fnc_inc()
		{
			bool bRt = false;

			// The label text, not a separate flag, selects the correction. If it equals key 10139
			// (the 4 mA caption), the zero correction goes up one step; otherwise the span
			// correction does.
			string str = sc_.LabelList[0].Value;
			string logStr = "";
			// The progress indicator is opened before the device call and closed after it on both
			// paths.
			this.comStack_.showProgress(1);
			if (str.Equals(rm_.GetString("10139")))
			{
				//４mAのキャリブレーション出力量を＋する
                ulong errorStatus_ = 0;
                if (((CommunicationStack)com_).inc_dac_zero_corr(1, out errorStatus_) == true)
				{
					logStr = rm_.GetString("10141");
					bRt = true;
				}
			}
			else
			{
				//２０mAのキャリブレーション出力量を＋する
                ulong errorStatus_ = 0;
                if (((CommunicationStack)com_).inc_dac_span_corr(1, out errorStatus_) == true)
				{
					logStr = rm_.GetString("10143");
					bRt = true;
				}
			}
			this.comStack_.closeProgress();

			// Logs only when the device call reported success; on failure the method returns false
			// with no log entry.
			if (bRt == true)
			{
				log_.write_log(this.Title, logStr);
			}

			return bRt;
		}

		/// <summary>
		/// 出力量の減算処理（４or２０mAキャリブレーション）
		/// </summary>
		private bool fnc_dec()
		{
			bool bRt = false;

			// Mirrors fnc_inc, but steps the zero or span correction down by one.
			string str = sc_.LabelList[0].Value;
			string logStr = "";
			this.comStack_.showProgress(1);
			if (str.Equals(rm_.GetString("10139")))
			{
				//４mAのキャリブレーション出力量を−する
                ulong errorStatus_ = 0;
                if (((CommunicationStack)com_).decr_dac_zero_corr(1, out errorStatus_) == true)
                {
					logStr = rm_.GetString("10142");
					bRt = true;
				}
			}
			else
			{
				//２０mAのキャリブレーション出力量を−する
                ulong errorStatus_ = 0;
                if (((CommunicationStack)com_).decr_dac_span_corr(1, out errorStatus_) == true)
                {
					logStr = rm_.GetString("10144");
					bRt = true;
				}
			}
			this.comStack_.closeProgress();

			if (bRt == true)
			{
				log_.write_log(this.Title, logStr);
			}

			return bRt;
		}

		/// <summary>
		/// 出力量設定処理
		/// </summary>
		/// <param name="output"></param>
		/// <returns></returns>
		private bool setOutMode(double output)
		{
			// Returns true unless set_output_mode returns false; errorStatus_ is received but not
			// examined.
			bool bRt = true;

			this.comStack_.showProgress(1);
			ulong errorStatus_ = 0;
            if (((CommunicationStack)com_).set_output_mode(1, output, out errorStatus_) == false)
			{
				bRt = false;
			}
			this.comStack_.closeProgress();

			return bRt;
		}

		/// <summary>
		/// OutPut Mode解除処理
		/// </summary>
		/// <returns></returns>
		private bool clrOutMode()
		{
			// Returns true unless clr_output_mode returns false, with the progress indicator shown
			// around the call.
			bool bRt = true;

			this.comStack_.showProgress(1);
            ulong errorStatus_ = 0;
            if (((CommunicationStack)com_).clr_output_mode(1 , out errorStatus_) == false)
            {
				bRt = false;
			}
			this.comStack_.closeProgress();

			return bRt;
		}

		/// <summary>
		/// 戻る時の処理（出力量をクリアなど）
		/// </summary>
		/// <returns></returns>
		private bool checkBack()
		{
			// Returns true when leaving may go ahead: either the first stage is shown, or the user
			// pressed OK and the output mode was cleared. Returns false only when the user cancels
			// in the second stage.
			bool bRt = true;

			if (sc_.ButtonList[0].Visible == false)
			{
				//戻る時の処理（出力量をクリアなど）	
				DialogResult drbtn2_retorn;
				drbtn2_retorn = CommonCommand.QuestionMessage(rm_.GetString("10340"), "", 
															  MessageBoxButtons.OKCancel,
															  MessageBoxIcon.Information,
															  MessageBoxDefaultButton.Button2);

				if (drbtn2_retorn == DialogResult.OK)
				{
					log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10232"));

					clrOutMode();
				}
				else
				{
					log_.write_log(this.Title, rm_.GetString("10340") + ", " + rm_.GetString("10175"));
					bRt = false;
				}
			}

			return bRt;
		}
		#endregion
	}
}
