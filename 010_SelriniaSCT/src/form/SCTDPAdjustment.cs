/*
 * Drives a screen that shows a device's DP range (lower and upper range values with their unit)
 * and its output value, and lets the user set the lower or upper value from the device's present
 * state. designDisplay fills the label, button and command lists of the one ScreenControl held in
 * sc_. collectdata switches the device into calibration mode, reads the output and status, then
 * writes them to the labels through setData and logs them through writeLog. The LRV and URV menu
 * handlers and the reload command follow the same read-then-refresh path, and ot_ carries the last
 * output read between them. The previous-menu, summary and setting buttons first run
 * clearCalibMode; its result code lets the previous-menu handler decide whether to move on, and
 * the summary and setting handlers return it to their caller.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// DP調整画面の動作を記述したクラスです。
	/// </summary>
	public class SCTDPAdjustment : SCTDPAdjustmentForm
	{
		private ResourceManager rm_;
		private LogOut log_;

		// SlaveStationDatabaseクラス
		private SCTDatabase db_;
		// ScreenControlクラス
		private SCTForm.ScreenControl sc_;
		// SCTCommunicationクラス
		private SCTCommunication com_;

		// 出力値
		protected float ot_ = 0;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SCTDPAdjustment()
		{
			// All screen and log texts are looked up through rm_ by key, so it must be set before
			// designDisplay or any handler runs.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			// designDisplay overwrites entries of this control's lists by index, so the lists from
			// GetInstance must already be long enough for every index used below.
			sc_ = GetInstance();
		}
		/// <summary>
		/// 画面構成を定義するメソッドです。
		/// </summary>
		public override bool designDisplay()
		{
			title_ = rm_.GetString("20002");

			ArrayList wrkAL = new ArrayList();

			// Only two menu buttons are filled; btnMenu_Click acts on index 0 (LRV) and 1 (URV).
			sc_.ButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20018"), 0, null, false, "0", "", "", "", "", 0);
			sc_.ButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20019"), 0, null, false, "0", "", "", "", "", 0);

			// Labels 0 to 2 and 8 hold captions; labels 3 to 7 start empty and setData fills them
			// with LRV, URV, output and the unit twice. writeLog reads them back in caption,
			// value, unit order.
			sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20020"), 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20021"), 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20152"), 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[3] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[4] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[5] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[6] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[7] = new SCTForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
			sc_.LabelList[8] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "", 0);

			sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

			// The screen has a single page: this ScreenControl is the only entry in
			// alScreenObject, so page 0 selects it.
			wrkAL.Add(sc_);

			alScreenObject = wrkAL;

			page = 0;

			screenControl = (SCTForm.ScreenControl)alScreenObject[page];

			return false;
		}
		/// <summary>
		/// 画面起動時に表示するマニュアルを指定するメソッドです。
		/// </summary>
		public override void dispManual()
		{
			// マニュアルディレクトリの取得
			String AppPath = getFilePath(SCTConstant.DEVICE_SCT);
			// マニュアルの表示
			manualShow(AppPath, SCTConstant.MANUAL_DP_ADJUSTMENT);
		}
		/// <summary>
		///  データ収集用メソッド
		/// </summary>
		public override bool collectdata()
		{
			// rslt becomes true only when all three device calls succeed, and ot is copied into
			// ot_ only then, so a partial failure leaves the earlier ot_ unchanged.
			bool rslt = false;
			float ot = 0;
			ulong errCode = 0;

			com_ = (SCTCommunication)comStack_;
			
			// The progress count matches the three device calls that follow; closeProgress runs
			// whether or not they succeed.
			comStack_.showProgress(3);

			// モード変更
			if (com_.set_calibration_mode(1, 1, out errCode))
			{
				// LRVスパン設定中
				log_.write_log(Title, rm_.GetString("20069"));

				// アナログ出力値及びステータス取得
				if (com_.readOutput(1, out errCode, out ot))
				{
					// 機器状態[上位画面参照]取得
					if (com_.read_second_status(true, 1, out errCode))
					{
						ot_ = ot;
						rslt = true;
					}
				}
			}
			comStack_.closeProgress();

			// データ収集正常終了
			if (rslt == true)
			{
				// 画面反映
				setData();
				// ログ出力
				writeLog();
			}
			// データ収集異常終了
			else
			{
				// ホーム画面に遷移
				backHome();
			}

			return rslt;
		}
		/// <summary>
		/// mainメソッド
		/// </summary>
		public override bool show()
		{
			// Does nothing itself; the screen's work is done in collectdata and the button
			// handlers.
			return false;
		}
		/// <summary>
		/// 画面遷移系ボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			// 0 means success; only the previous-menu case can change it, to clearCalibMode's code
			// (1 cancelled or failed, 2 calibration paused).
			int errorKind = 0;
			int i_index = index;

			switch (i_index)
			{
				case 0://前メニュー
					errorKind = clearCalibMode();
					if(errorKind == 0){
						// The next-screen session attributes are set only when calibration mode
						// was cleared with result 0.
						prevMenu();
					}
					break;
				case 1://再読込
					reRead();
					break;
				case 3://不揮発書き込み
					nonVol();
					break;
			}
			return errorKind;
		}
		/// <summary>
		/// メニュー押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnMenu_Click(int index)
		{
			int i_index = index;

			switch (i_index)
			{
				case 0://LRV
					readLRV();	
					break;
				case 1://URV
					readURV();
					break;
			}
			return 0;
		}
		/// <summary>
		/// LRV値入力メソッドです。
		/// </summary>
		private bool readLRV()
		{
			// rslt starts true, so declining the second question leaves it true and the screen is
			// refreshed with the ot_ value read earlier.
			bool rslt = true;
			float ot = 0;
			ulong errCode = 0;

			com_ = (SCTCommunication)comStack_;

			// The first question confirms setting the LRV with the second button as default; each
			// answer is logged together with the question text.
			if (CommonCommand.QuestionMessage(rm_.GetString("20051") , "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20051") + ", " + rm_.GetString("10079"));

				comStack_.showProgress(1);

				// set_lrv is the only write here; if it fails, no output is read and the screen is
				// not refreshed.
				if (!com_.set_lrv(1, out errCode))
				{
					rslt = false;
				}
				else
				{
					log_.write_log(Title, rm_.GetString("20053"));
				}

				comStack_.closeProgress();

				if(rslt == true){

					// After a successful set, a second question asks whether to read the output
					// again; only Yes reads the device.
					if (CommonCommand.QuestionMessage(rm_.GetString("20275"),"", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
					{
						log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

						comStack_.showProgress(1);
						// アナログ出力値及びステータス取得
						if (!com_.readOutput(1, out errCode, out ot))
						{
							rslt = false;
						}
						else
						{
							ot_ = ot;
						}
						comStack_.closeProgress();
					}
					else
					{
						log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
					}

					if (rslt == true)
					{
						setData();
						writeLog();
					}
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20051") + ", " + rm_.GetString("10080"));
			}
			return rslt;
		}
		/// <summary>
		/// URV値入力メソッドです。
		/// </summary>
		private bool readURV()
		{
			// Mirrors readLRV with set_span instead of set_lrv; rslt and both questions follow the
			// same rules.
			bool rslt = true;
			float ot = 0;
			ulong errCode = 0;

			com_ = (SCTCommunication)comStack_;

			if (CommonCommand.QuestionMessage(rm_.GetString("20054"), "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20054") + ", " + rm_.GetString("10079"));

				comStack_.showProgress(1);

				if (!com_.set_span(1, out errCode))
				{
					rslt = false;
				}
				else
				{
					log_.write_log(Title, rm_.GetString("20055"));
				}

				comStack_.closeProgress();

				if (rslt == true)
				{

					if (CommonCommand.QuestionMessage(rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
					{
						log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10079"));

						comStack_.showProgress(1);
						// アナログ出力値及びステータス取得
						if (!com_.readOutput(1, out errCode, out ot))
						{
							rslt = false;
						}
						else
						{
							ot_ = ot;
						}
						comStack_.closeProgress();
					}
					else
					{
						log_.write_log(Title, rm_.GetString("20275") + ", " + rm_.GetString("10080"));
					}

					if (rslt == true)
					{
						setData();
						writeLog();
					}
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20054") + ", " + rm_.GetString("10080"));
			}
			return rslt;
		}
		/// <summary>
		/// 画面遷移系以外の各コンボボックスの選択値が変更された際のイベント処理を記述したメソッドです。
		/// </summary>
		public override int selectChange(int index)
		{

			return 0;
		}
		/// <summary>
		/// 機能メニューのホームボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnHome_Click(int index)
		{

			return 0;
		}
		/// <summary>
		/// 機能メニューのサマリボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnSummary_Click(int index)
		{

			return clearCalibMode();
		}
		/// <summary>
		/// 機能メニューの各種設定ボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnSetting_Click(int index)
		{

			return clearCalibMode();
		}
		/// <summary>
		/// 機能メニューの参照ボタン押下時の処理を記述したメソッドです。
		/// </summary>
		public override int btnView_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// 前メニュー処理メソッド
		/// </summary>
		protected void prevMenu()
		{
			SessionContext sessionCtx = app_.getSession();
			sessionCtx.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAdjustment);
			sessionCtx.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAdjustment);
		}
		/// <summary>
		/// 校正モード解除を行う処理を記述したメソッドです。
		/// </summary>
		public override int clearCalibMode()
		{
			// Result code: 0 cleared with bit 0 of status2[1] clear, 1 cancelled by the user or
			// the clear command failed, 2 cleared but that bit set.
			int errorKind = 0;
			byte calib_run_mode;
			ulong errCode = 0;

			// 初期化

			com_ = (SCTCommunication)comStack_;
			// status2 is read from this object after read_second_status succeeds.
			db_ = (SCTDatabase)comStack_.db;

			// 校正モード解除メッセージ
			if (CommonCommand.QuestionMessage(rm_.GetString("20056"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				// 校正モード解除
				log_.write_log(Title, rm_.GetString("20056") + ", " + rm_.GetString("10232"));

				comStack_.showProgress(2);

				// 通信異常停止フラグON
				com_.JudgeErrFlg = true;
				// JudgeErrFlg and ThrowState are set only around clr_calibration_mode. If that
				// call fails while ThrowErrFlg is set, it is not counted as an error and the
				// progress bar is completed instead.
				com_.ThrowState = new long[]{0x0400};

				bool cleared = true;

				if (!com_.clr_calibration_mode(1, 1, out errCode))
				{
					// 0x0400要求時の例外発生確認
					if (com_.ThrowErrFlg)
					{
						// プログレスバー完了
						comStack_.setProgressValue();
					}
					else
					{
						cleared = false;
					}
				}

				// Reset before read_second_status so these settings apply only to the clear
				// command.
				com_.JudgeErrFlg = false;
				com_.ThrowState = null;

				if (!cleared)
				{
					// エラー
					errorKind = 1;
				}
				// 機器状態[上位画面参照]取得
				else if (com_.read_second_status(true, 1, out errCode))
				{
					// 校正一時停止中か
					calib_run_mode = (byte)(db_.status2[1] & 0x01);

					// Example: status2[1] = 0x03 gives 0x03 & 0x01 = 1, so the message is shown
					// and the result becomes 2 even though the clear succeeded.
					if (calib_run_mode == 1)
					{
						CommonCommand.InformationMessage(rm_.GetString("20148"), "");
						log_.write_log(Title, rm_.GetString("20148") + ", " + rm_.GetString("10232"));
						errorKind = 2;
					}
				}

				comStack_.closeProgress();

				// The completion log is written only for result 0.
				if (errorKind == 0)
				{
					log_.write_log(Title, rm_.GetString("20265"));
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20056") + ", " + rm_.GetString("10175"));
				// Cancelling counts as 1, so the previous-menu handler stays on this screen.
				errorKind = 1;
			}
			return errorKind;
		}
		/// <summary>
		/// DPレンジ、出力値設定を行う処理を記述したメソッドです。
		/// </summary>
		private bool reRead()
		{
			// Same three-step pattern as collectdata, but readLRVSpan replaces the mode change,
			// and a failure only skips the refresh instead of showing the backHome message.
			bool rslt = false;
			float ot = 0;
			ulong errCode = 0;

			com_ = (SCTCommunication)comStack_;

			comStack_.showProgress(3);

			if (com_.readLRVSpan(true, 1, out errCode))
			{
				if (com_.readOutput(1, out errCode, out ot))
				{
					// 機器状態[上位画面参照]取得
					if (com_.read_second_status(true, 1, out errCode))
					{
						ot_ = ot;
						rslt = true;
					}
				}
			}

			comStack_.closeProgress();

			if (rslt == true)
			{
				// 画面反映
				setData();
				// ログ出力
				writeLog();
			}

			return rslt;
		}

		/// <summary>
		/// Copies LRV, URV and the unit name for db_.Unit_DP, and the output from ot_, into labels
		/// 3 to 7; label 7 repeats label 6, so LRV and URV always show the same unit.
		/// </summary>
		private void setData()
		{
			// Taken from comStack_ on each call, so the labels use its current database object.
			db_ = (SCTDatabase)comStack_.db;

			// DPレンジ、出力値設定LRV
			sc_.LabelList[3].Value = db_.getLRV(db_.Unit_DP);
			// DPレンジ、出力値設定URV
			sc_.LabelList[4].Value = db_.getURV(db_.Unit_DP);
			// DPレンジ、出力値設定出力値
			sc_.LabelList[5].Value = db_.getOutput(ot_);
			// DPレンジ、出力値設定LRV単位
			sc_.LabelList[6].Value = db_.getUnitName_DP(db_.Unit_DP);
			// DPレンジ、出力値設定URV単位
			sc_.LabelList[7].Value = sc_.LabelList[6].Value;

		}

		/// <summary>
		/// DPレンジ、出力値のLRVとURVのデータ設定
		/// </summary>
		private void setLrvUrvData()
		{
			// DPレンジ、出力値設定LRV
			sc_.LabelList[3].Value = db_.getLRV(db_.Unit_DP);
			// DPレンジ、出力値設定URV
			sc_.LabelList[4].Value = db_.getURV(db_.Unit_DP);
			// DPレンジ、出力値設定LRV単位
			sc_.LabelList[6].Value = db_.getUnitName_DP(db_.Unit_DP);
			// DPレンジ、出力値設定URV単位
			sc_.LabelList[7].Value = sc_.LabelList[6].Value;
		}
		/// <summary>
		/// DPレンジ、出力値の出力値のデータ設定
		/// </summary>
		private void setOutputData()
		{
			// DPレンジ、出力値設定出力値
			sc_.LabelList[5].Value = db_.getOutput(ot_);
		}
		/// <summary>
		/// 通信異常発生時のエラーメッセージ及び、遷移先変更処理を記述したメソッドです。
		/// </summary>
		private void backHome()
		{
			// 通信異常でホーム画面に戻します。
			CommonCommand.InformationMessage(rm_.GetString("20204") , "");
			// Only shows and logs the message; no session attribute for the next screen is set
			// here.
			log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
		}
		/// <summary>
		/// パラメータ設定完了ログの記述を行う処理を記述したメソッドです。
		/// </summary>
		private void writeLog()
		{
			// Builds one log line; with captions A, B, C, values 0.0, 100.0, 50.0, unit kPa and
			// label 8 text D it gives "A 0.0 kPa, B 100.0 kPa, C 50.0 D".
			string temp = "";

			string disp_lrv = sc_.LabelList[0].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value;
			string disp_urv = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value;
			string disp_val = ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[8].Value;

			temp = disp_lrv;
			temp += disp_urv;
			temp += disp_val;

			log_.write_log(Title, temp);
		}
		/// <summary>
		/// LRV、URVログの記述を行う処理を記述したメソッドです。
		/// </summary>
		private void writeLrvUrvLog()
		{
			// Same format as writeLog without the output part.
			string temp = "";

			string disp_lrv = sc_.LabelList[0].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value;
			string disp_urv = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value;

			temp = disp_lrv;
			temp += disp_urv;

			log_.write_log(Title, temp);
		}
		/// <summary>
		/// 出力値ログの記述を行う処理を記述したメソッドです。
		/// </summary>
		private void writeOutputLog()
		{
			string temp;

			// Unlike the output part in writeLog, this line has no leading comma.
			string disp_val = sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[8].Value;
			temp = disp_val;

			log_.write_log(Title, temp);
		}
	}
}
