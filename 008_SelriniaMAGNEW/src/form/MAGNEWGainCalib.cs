using System;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using Selrinia.MAGNEW;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Gain Calibration画面を表します。
	/// </summary>
	public class MAGNEWGainCalib : MAGNEWPnlChildMenuForm
	{
		/// <summary>リソースマネージャー</summary>
		private ResourceManager rm_;

		/// <summary>画面情報</summary>
		private MAGNEWForm.ScreenControl sc_;

		/// <summary>通信クラス</summary>
		private MAGNEWCommunication com_;

        /// <summary>親画面</summary>
        private Form parent_ = null;

        /// <summary>処理中画面</summary>
        private frmMAGNEWWaitProc pad_ = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWGainCalib() : base()
		{
			this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// 画面表示部品
			this.sc_ = this.GetInstance();
		}

        /// <summary>
        /// 画面を表示する
        /// </summary>
        /// <returns>true:正常,false:異常(エラー画面表示済み)</returns>
        public override bool designDisplay()
        {
			this.com_ = (MAGNEWCommunication)this.comStack_;
			this.title_ = this.rm_.GetString("30015");
			System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

			this.sc_.ButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("30081"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.ButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("30082"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.ButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("30083"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);

			alScreenObject.Add(this.sc_);
            this.alScreenObject = alScreenObject;
			this.page = 0;
			this.screenControl = (MAGNEWForm.ScreenControl)this.alScreenObject[this.page];

			// Returns false, the same as the HiLowAlarm screen.
			return false;
		}

		/// <summary>
		/// マニュアルをブラウザで開く
		/// </summary>
        public override void dispManual()
        {
			string strHelpFile = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			base.manualShow(strHelpFile, MAGNEWConstant.MANUAL_GAIN_CALIB);
        }

        /// <summary>
        /// 機器データを収集する
        /// </summary>
        /// <returns>true:正常,false:異常(エラー画面表示済み)</returns>
        public override bool collectdata()
        {
			return true;
        }

        /// <summary>
        /// 画面を更新する
        /// </summary>
        /// <returns>true:正常,false:異常(エラー画面表示済み)</returns>
        public override bool show()
        {
			return false;
        }

        /// <summary>
        /// コマンドボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
			int retFormType = 0;
			if (index == 0)
			{
				// 直前の画面への遷移
				this.prevMenu();
				// 9 is the form type this caller returns after moving back to the previous screen.
				retFormType = 9;
			}

			return retFormType;
        }

        /// <summary>
        /// メニューボタンイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
			// Only the three calibration buttons start a run. Any other index does nothing.
			if (index >= 0 && index <= 2)
			{
				int mode = index;
				this.processGainCalib(mode);
			}

			return 0;
		}

        /// <summary>verify0/verify1/verify2の実行</summary>
		/// <param name="mode">0:Verify0 1:Verify1 2:Verify2</param>
		private void processGainCalib(int mode)
		{
			// ログ
			LogOut log = LogOut.GetInstance();
            // A new wait form is made on every run. closePad disposes of it and sets the field
            // back to null.
            this.pad_ = new frmMAGNEWWaitProc();
			string[] dispMessage = this.getDispMessage(mode);
				
			// Gain Calibration実行確認メッセージ
			DialogResult ret = CommonCommand.QuestionMessage(dispMessage[0], "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
			// Two separate confirmations are needed: OK on the first dialog, then Yes on the
			// second. Each answer is logged.
			if (ret == DialogResult.OK)
			{
				log.write_log(this.title_, dispMessage[0] + ", " + rm_.GetString("30286"));

				ret = CommonCommand.QuestionMessage(dispMessage[1], "", MessageBoxDefaultButton.Button2);
				if (ret == DialogResult.Yes)
				{
					log.write_log(this.title_, dispMessage[1] + ", " + rm_.GetString("10079"));

					// 実行中メッセージ
					this.showPad(dispMessage[2]);
					
					// Gain Calibration
					bool result = this.calibGain(mode);

					// Gain Correct Mode : Clear
					int ret2 = 0;
					bool sleep = false;
					int retry = 0;
					if (result)
					{
						// R310は、Gaincalib後、Clear前に少し待ち時間を設ける
						// clearのタイミングが早いとエラーになることがある
						do
						{
							// Result codes: 0 ok, 1 command error, 2 out of range (retry), 3
							// communication failure. If the calibration itself failed, ret2 stays
							// 0 and no message is shown here.
							ret2 = this.clearGainCorrMode(sleep);
							// Every try after the first waits 5 seconds before the clear, because
							// a clear sent too soon after the calibration can fail. The loop
							// repeats while the result is 2 (out of calibration range), at most 3
							// tries; a device still out of range then gets the error message.
							sleep = true;
						} while(ret2 == 2 && ++retry < 3);
					}

					// 実行中メッセージクローズ
					this.closePad();

					// 実行結果メッセージ
					if (ret2 == 0)
					{
						if (result)
						{
							// 正常終了
							CommonCommand.InformationMessage(dispMessage[3], "");
							log.write_log(this.Title, dispMessage[3] + ", " + rm_.GetString("10232"));
						}
					}
					else if (ret2 == 1 || ret2 == 2)
					{
						// 異常終了：Gain Calibration
						CommonCommand.ErrorMessage(dispMessage[4], "");
						log.write_log(this.Title, dispMessage[4] + ", " + rm_.GetString("10232"));
					}
				}
				else
				{
					// 実行を中止
					log.write_log(this.Title, dispMessage[1] + ", " + rm_.GetString("10080"));
				}

			}
			else
			{
				// 実行を中止
				log.write_log(this.Title, dispMessage[0] + ", " + rm_.GetString("30287"));
			}

		}

        /// <summary>表示内容の文字列の取得</summary>
		/// <param name="mode">0:Verify0 1:Verify1 2:Verify2</param>
		/// <returns>表示文字列配列
		///			[0]:Gain Calibration実行確認メッセージ
		///			[1]:Gain Calibration設定内容確認メッセージ
		///			[2]:Gaincalib実行中メッセージ
		///			[3]:Gaincalib正常終了メッセージ
		///			[4]:Gaincalib異常終了メッセージ</returns>
		private string[] getDispMessage(int mode)
		{
			string[] messages = new string[5];
			string verify = "";
			string error = "";
			// The button caption for this mode goes into the messages for confirmation, progress
			// and success.
			string uart = this.sc_.ButtonList[mode].Value;

			// Modes 1 and 2 share the same error text. Any other mode leaves verify and error
			// empty.
			switch (mode)
			{
				case 0:
					verify = this.rm_.GetString("30195");
					error = this.rm_.GetString("30203");
					break;

				case 1:
					verify = this.rm_.GetString("30196");
					error = this.rm_.GetString("30204");
					break;

				case 2:
					verify = this.rm_.GetString("30197");
					error = this.rm_.GetString("30204");
					break;
			}

			messages[0] = string.Format(rm_.GetString("30198"), verify).ToString();
			messages[1] = string.Format(rm_.GetString("30199"), uart).ToString();
			messages[2] = string.Format(rm_.GetString("30200"), uart).ToString() + "\r\n" + rm_.GetString("30201");
			messages[3] = string.Format(rm_.GetString("30202"), uart).ToString();
			messages[4] = error;

			return messages;
		}

        /// <summary>
        /// 実行中メッセージ表示
        /// </summary>
        /// <param name="message">表示内容</param>
		private void showPad(string message)
		{
			// The active window is disabled while the calibration runs, so the user cannot start
			// anything else during the sleeps.
			this.parent_ = (Form)app_.getAttribute(Constant.APPLICATION_ACTIVEWINDOW);
			
            this.parent_.Enabled = false;
			this.parent_.Update();
			// メニュー(メニューバー)有効・無効の切替えがきかないFORM対策
			this.setMenuItemEnabled(this.parent_, false);

			this.pad_.Message = message;
			this.pad_.Show();
			this.pad_.Update();
		}

		/// <summary>
		/// 実行中メッセージクローズ
		/// </summary>
		private void closePad()
		{
			if (this.pad_ != null)
			{
				// The parent is re-enabled before the wait form is closed, so the screen does not
				// stay locked.
				if (this.parent_ != null)
				{
                    this.parent_.Enabled = true;
					// メニュー(メニューバー)有効・無効の切替えがきかないFORM対策
					this.setMenuItemEnabled(parent_, true);
					this.parent_.Refresh();
					this.parent_.BringToFront();
					this.parent_ = null;
				}

				this.pad_.Visible = false;
				this.pad_.Close();
				this.pad_.Dispose();
				this.pad_ = null;
			}
		}

        /// <summary>Gain Calibrationを実行する</summary>
		/// <param name="mode">0:Verify0 1:Verify1 2:Verify2</param>
		/// <returns>true:正常終了 false:異常終了</returns>
		private bool calibGain(int mode)
		{
			bool retVal = true;

			MAGNEWDatabase db = (MAGNEWDatabase)this.comStack_.db;

			// 通信進捗表示
			this.comStack_.showProgress(1, false);

			ulong error;
			// The first argument and the mode are passed as they are. The mode is the button index
			// 0 to 2, which stands for Verify0, Verify1 and Verify2.
			if (!this.com_.set_gain_correct_mode(1, mode, db.DeviceType, out error))
			{
				retVal = false;
			}

			this.comStack_.closeProgress();

			return retVal;
		}

        /// <summary>Gain Correct Modeをクリアする</summary>
        /// <param name="sleep">処理前に5秒待つ</param>
		/// <returns>0:正常終了 1:コマンド異常終了 2:Vacuum gauge 1 out of calibration range 3:機器が通信不可</returns>
		public int clearGainCorrMode(bool sleep)
		{
			int ret = 0;
			ulong error = 0;

			// R310は、Gaincalib後、Clear前に少し待ち時間を設ける
			// clearのタイミングが早いとエラーになることがある
			if (sleep)
			{
				System.Threading.Thread.Sleep(5000);
			}

			// コマンド異常をハンドリングするように設定
			this.com_.JudgeErrFlg = true;
			// The mask in index 0 marks a command error. Any other handled error is taken as out
			// of calibration range. Both flags must be reset after the call, because the
			// communication object is shared with other screens.
			this.com_.ThrowState = new long[] { 1024L, 8192L };

			// 通信進捗表示
			this.comStack_.showProgress(1, false);

			if (!this.com_.clr_gain_correct_mode(1, out error))
			{
				// ThrowErrFlg tells a device error in the reply apart from a link failure. Only
				// the first kind is sorted into code 1 or code 2.
				if (this.com_.ThrowErrFlg)
				{
					// ハンドリングするエラー
					if (((long)error & this.com_.ThrowState[0]) == this.com_.ThrowState[0])
					{
						// コマンド異常
						ret = 1;
					}
					else
					{
						// Vacuum gauge 1 out of calibration range
						ret = 2;
					}
				}
				else
				{
					// 通信異常
					ret = 3;
				}
			}

			// コマンド異常をハンドリングするように設定を戻す
			this.com_.JudgeErrFlg = false;
			// Reset on every path, including failure, so later commands do not pick up this error
			// handling.
			this.com_.ThrowState = null;

			this.comStack_.closeProgress();

			return ret;
		}

        /// <summary>
        /// セレクトボタン押下時イベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
			return 0;
		}

        /// <summary>
        /// Homeボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
			return 0;
		}

        /// <summary>
        /// Summaryボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
			return 0;
		}

        /// <summary>
        /// Settingボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
			return 0;
		}

        /// <summary>
        /// Viewボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
			return 0;
		}
	
        /// <summary>
        /// 直前の画面への遷移
        /// </summary>
		protected void prevMenu()
		{
			SessionContext sesCon = this.app_.getSession();
			sesCon.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration);
			sesCon.setAttribute(Constant.SESSION_NEXT_DISPLAY, Selrinia.MAGNEW.NextDisplayForm.nextChildMenu);
		}
	
        /// <summary>Menuの取得</summary>
		/// <param name="pForm"></param>
		/// <param name="flg"></param>
		private void setMenuItemEnabled(Form pForm, bool flg)
		{
			for (int index = 0; index < pForm.Menu.MenuItems.Count; index++)
			{
				// Items with blank text are skipped and keep their enabled state. The loop counts
				// over pForm but reads and writes parent_, so both must be the same form.
				if (this.parent_.Menu.MenuItems[index].Text.Trim().Length > 0)
				{
					this.parent_.Menu.MenuItems[index].Enabled = flg;
				}
			}
		}
	}
}
