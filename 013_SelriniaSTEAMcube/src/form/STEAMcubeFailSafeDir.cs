/*
 * Builds and runs a two-column settings screen for the fail-safe inlet valve direction and, when
 * firmware `sw_ver` is 32 or higher, the fail-safe pulse state. `designDisplay` must run first: it
 * binds `db_` and `com_` from `comStack_` and fills the shared screen control `sc_` with two
 * labels, two pull-downs and four command buttons. `collectdata` and the read command pull device
 * data through `com_`, `setData` copies the `db_` values into the pull-downs, and `writeLog`
 * records what is shown. The write command turns selections into codes through `getData` and
 * `getData2`, and `sendData` sends them and rereads the device databases. Navigation buttons pass
 * through `preCheck`, which asks for confirmation only when the screen differs from `db_`.
 */
#region Using directives

using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;

using Selrinia.STEAMcube;
using Selrinia.STEAMcube.form;

using Selrinia.Comm.SFCabst.com;

using STEAMcubeForm = Selrinia.STEAMcube.form.STEAMcubeForm;
#endregion

namespace Selrinia.STEAMcube.form
{
	/// <summary>
	/// STEAMcubeFailSafeDir の概要の説明です。
	/// </summary>
	public class STEAMcubeFailSafeDir : STEAMcubeTwoColumnsForm
	{
		#region members of STEAMcubeFailSafeDir

		/// <summary>
		/// Supplies every on-screen and logged text by resource key; it is taken from the
		/// application attributes in the constructor.
		/// </summary>
		private ResourceManager rm_ = null;
		private LogOut log_ = null;
		private SessionContext session_ = null;
		/// <summary>
		/// Layout object from `GetInstance`; `designDisplay` fills its lists, and `setData`, the
		/// checks and the logging read the current selections back from it.
		/// </summary>
		private STEAMcubeForm.ScreenControl sc_;

		/// <summary>
		/// `db_` and `com_` stay null until `designDisplay` casts `comStack_.db` and `comStack_`
		/// into them, so every read, write and comparison below depends on that call having run.
		/// </summary>
		private STEAMcubeDatabase db_ = null;
		private STEAMcubeCommunication com_ = null;
		#endregion

		#region constructor of STEAMcubeFailSafeDir

		/// <summary>
		/// constructor
		/// </summary>
		public STEAMcubeFailSafeDir()
		{
			this.rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);//STEAMCUBE
			this.log_ = LogOut.GetInstance();
			this.session_ = app_.getSession();
			// `sc_` is obtained once here; `designDisplay` later overwrites individual entries of
			// its lists rather than creating a new object.
			this.sc_ = GetInstance();
		}
		#endregion constructor

		#region access method of STEAMcubeFailSafeDir
		/// <summary>
		/// 表示処理
		/// </summary>
		/// <returns>
		/// true：成功	false:失敗
		/// </returns>
		public override bool show()
		{
			// Always returns false.
			return false;
		}


		
		/// <summary>
		/// 入力項目コントロール構成処理
		/// </summary>
		/// <returns>
		/// true:成功、false:失敗
		/// </returns>
		public override bool designDisplay()
		{
			bool bret = true;

			//STEAMcube固有領域オブジェクト取得
			this.db_ = (STEAMcubeDatabase)this.comStack_.db;
			this.com_ = (STEAMcubeCommunication)this.comStack_;

			//コントロール制御初期化
			this.title_ = this.rm_.GetString("10259");//"故障時入口弁動作方向"

			// Holds the screen pages; only `sc_` is added, so the screen has a single page 0.
			ArrayList alTmp = new ArrayList();
			//PULDN項目のコントロール表示列数を変更
			this.sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, this.rm_.GetString("10538"), 0, null, false, "0", "", "", "", "", 0);//"現在の値"
			this.sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0, this.rm_.GetString("10539"), 0, null, false, "0", "", "", "", "", 0);//"故障時パルス状態"

			// `getData` turns the position of each entry in this array into a mode code, so
			// reordering these three entries changes what is sent to the device.
			string[] pu = {this.rm_.GetString("10263"), this.rm_.GetString("10261"), this.rm_.GetString("10262")}; //"ドロップニュートラル","上限出力固定","閉固定"
			//PULDNは取得できた時にセットする

			this.sc_.PullDownList[0] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, pu, false, "0", "", "", "", "", 0);//"故障時入口弁動作方向"

			// The pulse entries come from the session combo list; their indices map to device
			// codes through `getComboCode` and `getComboIndex` with the same key.
			string[] pu2 = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_PULSE);
			this.sc_.PullDownList[1] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, pu2, false, "0", "", "", "", "", 0);//"故障時パルス状態"

			/////////// command button execution region//////////
			this.sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);//"リセット"
			this.sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);//"読み込み"
			this.sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);//"書き込み"
			this.sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);//"EEPROM書き込み"

			alTmp.Add(this.sc_);

			// The base form shows `screenControl`; pointing it at page 0 makes `sc_` the visible
			// page.
			alScreenObject = alTmp;
			base.page = 0;
			this.screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[base.page];

			return bret;
		}
		#region コントロール状態設定
		/// <summary>
		/// データ受信処理
		/// </summary>
		/// <returns>
		/// true:成功、false:失敗
		/// </returns>
		public override bool collectdata()
		{
			bool bret = true;

			// The pulse setting is read only when it is not cached yet (`pulse_bo_reading` false)
			// and the firmware is 32 or later. Otherwise `bret` stays true and the cached `db_`
			// values are displayed. With `sw_ver` 31, no communication happens and `setData`
			// disables the pulse controls.
			if (db_.pulse_bo_reading == false && db_.sw_ver >= 32)
			{
				//リアルタイムデータ読込
				bret = this.readData();
			}

			// The screen is refreshed and logged only after a successful read, or when no read was
			// needed.
			if (bret == true)
			{
				//画面表示
				this.setData();

				//ログ書込み
				this.writeLog();

			}

			return bret;
		}
		#endregion
		#region イベント

		/// <summary>
		/// メニュー押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// 3:リトライ
		/// </returns>
		public override int btnMenu_Click(int index)
		{
			int iRet = 0;
			
			// This screen has no menu buttons, so every index returns 0 (no change).
			switch(index)
			{
				default:
					iRet = 0;
					break;
			}
			return iRet;
		}
		
		/// <summary>
		/// コマンド押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// 3:リトライ
		/// </returns>
		public override int btnCommand_Click(int index)
		{
			int iRet = 0;
			bool bret = false;
			int i = index;
			switch (i)
			{
				case 0://"リセット"

					// `preCheck` returns 0 when nothing was edited or the user answers Yes.
					// Returning 2 then asks the parent form to perform the menu transition; a No
					// leaves the screen unchanged.
					if ( preCheck(0) == 0)
					{
						iRet = 2; //メニュー遷移(親フォームにて遷移処理)
					}
					break;

				case 1://"読込"
					if ( preCheck(1) == 0)
					{
						// `readData2` rereads everything, including the basic databases, unlike
						// `collectdata`, which reads only the pulse setting when it is missing.
						bret = readData2();
						if (bret == true)
						{
							//画面表示
							this.setData();

							//ログ書込み
							this.writeLog();
						}
					}
					break;

				case 2://"書込み"
					// The direction must have a selection (index not -1). The pulse selection is
					// checked only on firmware 32 or later, where it is also written; each failure
					// shows its own message.
					if (!checkInput())
					{
						// "選択された値が不正です。"
						this.InfoMsg(rm_.GetString("10631"));
					}
					else if (db_.sw_ver >= 32 && !checkInput2())
					{
						// "選択された値が不正です。"
						this.InfoMsg(rm_.GetString("10632"));
					}
					else
					{
						CommonCommand.InformationMessage(this.rm_.GetString("10491"),"");//未実装メッセージ
						this.log_.write_log(this.Title, this.rm_.GetString("10491"));//未実装メッセージ

						//"入力された値でよろしいですか？"
						if (this.CheckMsg(this.rm_.GetString("10205")) == 0)
						{
							// `sendData` runs only when the confirmation dialog returns 0 (Yes).
							// On success, only the log is written; the pull-downs keep the user's
							// selections.
							bret = sendData();

							if (bret == true)
							{
								//ログ書込み
								this.writeLog();
							}
						}
					}

					break;

				case 3://"EEPROM書込み"
					// EEPROM storage is delegated to the base form without a change check.
					base.nonVol();

					break;

				default:
					break;
			}
			return iRet;
		}
		
		/// <summary>
		/// コンボボックス変更時押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// 3:リトライ
		/// </returns>
		public override int selectChange(int index)
		{
			int Ret = index;

			// Selection changes have no effect on this screen; 0 is always returned.
			return 0;
		}
		
		// *------- 表示メソッド:User Manual -------*
		/// <summary>
		/// 表示メソッド:User Manual
		/// </summary>
		/// <returns>
		/// なし
		/// </returns>
		public override void dispManual()
		{
			string defaultPath = this.getFilePath(Constant.DEVICE_STEAMcube);
			this.manualShow(defaultPath, STEAMcubeConstant.MANUAL_FAIL_SAFE_DIR);
		}

		/// <summary>
		/// 標準メニュー押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// </returns>
		public override int btnHome_Click(int index)
		{
			// Returns 0 when there are no pending edits or the user confirms leaving with Yes, and
			// 1 when the user picks No. The same rule applies to the Summary, Setting and View
			// buttons below.
			return this.preCheck(0);
		}

		/// <summary>
		/// 標準メニュー押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// </returns>
		public override int btnSummary_Click(int index)
		{
			return this.preCheck(0);
		}

		/// <summary>
		/// 標準メニュー押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// </returns>
		public override int btnSetting_Click(int index)
		{
			return this.preCheck(0);
		}

		/// <summary>
		/// 標準メニュー押下処理
		/// </summary>
		/// <returns>
		/// 0:変化なし
		/// 1:次格納
		/// 2:メニュー遷移
		/// </returns>
		public override int btnView_Click(int index)
		{
			return this.preCheck(0);
		}

		public override void setInputPadInfo(int index)
		{
		}
		#endregion
		#endregion

		#region private metod of STEAMcubeFailSafeDir

		/// <summary>
		/// 通信データの取得
		/// </summary>
		private bool readData()
		{
			bool bRtn = false;
			ulong outParam;

			// One progress step for the single pulse read. `closeProgress` runs whether or not the
			// read succeeded.
			this.comStack_.showProgress(1);
			if (com_.read_pulse_bo(false, 1, out outParam) == true)
			{
				bRtn = true;
			}
			this.comStack_.closeProgress();

			return bRtn;
		}

		/// <summary>
		/// 通信データの取得
		/// </summary>
		private bool readData2()
		{
			bool bRtn = false;
			ulong outParam;

			// Three progress steps match the three reads. Each read starts only after the previous
			// one succeeded. On firmware before 32, `setProgressValue` is called in place of the
			// pulse read.
			this.comStack_.showProgress(3);
			if (com_.readBasicDatabase(false, 1, out outParam) == true)
			{
				if (com_.readAltDatabase1(false, 1, out outParam) == true)
				{
					if (this.db_.sw_ver >= 32)
					{
						if (com_.read_pulse_bo(false, 1, out outParam) == true)
						{
							bRtn = true;
						}
					}
					else
					{
						this.com_.setProgressValue();
						bRtn = true;
					}
				}
			}
			this.comStack_.closeProgress();

			return bRtn;
		}

		/// <summary>
		/// ライブ動作設定データの送信
		/// </summary>
		private bool sendData()
		{
			bool bRtn = false;
			ulong outParam;
			//プログレスメータ初期化
			this.com_.showProgress(4);

			//-----ADDRESS (850001)-----
			int mode;
			this.getData( out mode);
			// The fail-safe mode is written first; the pulse write is attempted only if the mode
			// write succeeded.
			if ( this.com_.set_analog_bo(1, mode, out outParam) == true )
			{
				//-----ADDRESS (330003)-----
				if ( this.db_.sw_ver >= 32 )
				{
					byte pulse_bo;
					this.getData2(out pulse_bo);
					if ( this.com_.write_pulse_bo(1, pulse_bo, out outParam) == true)
					{
						bRtn = true;
					}
				}
				else
				{
					this.com_.setProgressValue();
					bRtn = true;
				}

				// After the writes, both databases are reread so `db_` reflects the device. `bRtn`
				// is reset so the result also reports whether the rereads succeeded.
				if (bRtn == true)
				{
					bRtn = false;
					if (this.com_.readBasicDatabase(false, 1, out outParam) == true)
					{
						if (this.com_.readAltDatabase1(false, 1, out outParam) == true)
						{
							bRtn = true;
						}
					}
				}
			}
			
			//プログレスメータを閉じる
			this.com_.closeProgress();
			return bRtn;
		}

		/// <summary>
		/// 通信データをセット
		/// </summary>
		private void setData()
		{
			// The direction index comes directly from `db_.getFSDirIndex`.
			this.sc_.PullDownList[0].Listindex = this.db_.getFSDirIndex();
			
			//ショート版対応
			if (this.db_.sw_ver >= 32)
            {
                sc_.PullDownList[1].Listindex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_PULSE, db_.pulse_bo);
            }
            else
            {
				// Firmware before 32 has no pulse setting, so its label and pull-down are disabled
				// rather than filled.
				this.sc_.LabelList[1].Enabled = false;
				this.sc_.PullDownList[1].Enabled = false;
			}
		}

		/// <summary>
		/// 通信データの取得
		/// </summary>
		/// <param name="mode">セットフェール動作</param>
		private void getData(out int mode)
		{
			mode = 0;
			// Maps the selection to the mode code: -1 gives 0x00, index 0 gives 0x01, index 1
			// gives 0x03 and index 2 gives 0x02. Any other index keeps the initial 0. For example,
			// selecting the third entry (index 2) sends 0x02.
			switch(this.sc_.PullDownList[0].Listindex)
			{
				case -1://不正な値
					mode = 0x00;
					break;
				case 0://ドロップニュートラル
					mode = 0x01;
					break;
				case 1://閉固定
					//ロジックに誤りがあり、モードが逆転しているため対応
					//色々直すよりはよいだろう
					mode = 0x03;
					break;
				case 2://上限出力固定
					//ロジックに誤りがあり、モードが逆転しているため対応
					//色々直すよりはよいだろう
					mode = 0x02;
					break;
				default:
					break;

			}
		}
		
		/// <summary>
		/// STEAMcube固有領域フィールドのゲット(STEAMcube)
		/// </summary>
		private void getData2(out byte pulse_bo)
		{
			// Converts the pulse pull-down index back to the device code from the same combo list
			// that filled the pull-down.
			pulse_bo = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_PULSE, sc_.PullDownList[1].Listindex);
		}

		/// <summary>
		/// ログ書込み用
		/// </summary>
		private void writeLog()
		{
			// The session log object and `log_` both get the device id as their tag before
			// writing.
			SessionContext session = app_.getSession();
			LogOut logOut = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			logOut.Tag = this.comStack_.db.id;
			StringBuilder message = new StringBuilder();
			message.Append(this.sc_.LabelList[0].Value).Append(" ");
			message.Append(this.sc_.PullDownList[0].ListItem[this.sc_.PullDownList[0].Listindex]).Append(", ");
			if (db_.sw_ver >= 32)
			{
				// An unselected pulse entry logs the label followed by blanks instead of looking
				// up `ListItem`.
				if ( this.sc_.PullDownList[1].Listindex == STEAMcubeConstant.UNSELECTION_INDEX )
				{
					message.Append(this.sc_.LabelList[1].Value).Append(" ").Append(" ");
				}
				else
				{
					message.Append(this.sc_.LabelList[1].Value).Append(" ").Append(
						this.sc_.PullDownList[1].ListItem[this.sc_.PullDownList[1].Listindex]);
				}
			}
			this.log_.Tag = this.comStack_.db.id;
			this.log_.write_log(this.Title , message.ToString());
		}

		/// <summary>
		/// 取得データをチェック
		/// </summary>
		private bool checkInput()
		{
			bool bRet = true;
			// -1 means nothing is selected in the direction pull-down.
			if (this.sc_.PullDownList[0].Listindex == -1)
			{
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// 取得データをチェック
		/// </summary>
		private bool checkInput2()
		{
			bool bRet = true;
			if (this.sc_.PullDownList[1].Listindex == -1)
			{
				bRet = false;
			}
			return bRet;
		}

		/// <summary>
		/// 変更有無のチェック
		/// </summary>
		/// <returns></returns>
		private bool checkChange()
		{
			bool bRet = false;
			int work;
			// Reports a change when the direction index differs from `db_`, or, on firmware 32 or
			// later, when the pulse index differs from the index of `db_.pulse_bo`. For example,
			// device direction index 0 with screen index 2 yields true.
			work = this.db_.getFSDirIndex();
			if (work != this.sc_.PullDownList[0].Listindex)
			{
				bRet = true;
			}

			if (db_.sw_ver >= 32
				&& this.sc_.PullDownList[1].Listindex != db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_PULSE, db_.pulse_bo))
            {
				bRet = true;
            }
            
			return bRet;
		}

		/// <summary>
		/// 前格納メッセージ表示
		/// </summary>
		/// <returns>
		/// 0:OK	1:NG
		/// </returns>
		private int preCheck(int msgNo)
		{
			int iRtn = 0;
			bool bMsgOn = true;

			// The dialog appears only for unsaved edits; otherwise 0 is returned without asking.
			bMsgOn = this.checkChange();
			
			if ( bMsgOn == true )
			{//メッセージ表示
				iRtn = this.CheckMsg(msgNo);
			}
			
			return iRtn;
		}
		#endregion

		#region 共通処理
		/// <summary>
		/// メッセージダイアログ表示Wrapperメソッド
		/// ダイアログ判定結果をログ用メッセージ再設定
		/// </summary>
		/// <param name="msg">表示メッセージ</param>
		/// <returns>ダイアログ判定ボタン(Yes：０ No：１)</returns>
		private int CheckMsg(string msg)
		{
			int iRtn = 0;
			//メッセージ表示
			if ( CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) 
				== DialogResult.Yes)
			{//YESボタン
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079"));//表示されたメッセージ," はい"
			}
			else
			{//NOボタン
				iRtn = 1;
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080"));//表示されたメッセージ," いいえ"
			}
			
			return iRtn;
		}

		/// <summary>
		/// メッセージダイアログ表示Wrapperメソッド
		/// ダイアログ判定結果をログ用メッセージ再設定
		/// </summary>
		/// <param name="msgNo">表示メッセージの番号</param>
		/// <returns>ダイアログ判定ボタン(Yes：０ No：１)</returns>
		private int CheckMsg(int msgNo)
		{
			string message = "";

			//メッセージ表示
			switch (msgNo)
			{
				case 0:
					message = this.rm_.GetString("10165");//"未反映のデータがあります."
					break;
                case 1:
                    message = this.rm_.GetString("10341"); //"ライブリストに未反映のデータがあります"
					break;
				default:
					break;
			}
			return CheckMsg(message);

		}
		/// <summary>
		/// インフォメーションダイアログ表示Wrapperメソッド
		/// 表示したメッセージをログに出力
		/// </summary>
		/// <param name="msg">表示メッセージ</param>
		private void InfoMsg(string msg)
		{
			//メッセージ表示
			CommonCommand.InformationMessage(msg,"");
			// Every information dialog shown through here is also written to the log under the
			// screen title.
			this.log_.write_log(this.title_, msg);//出力されたメッセージ
		}
		#endregion

		#region ビーク搭載時のみ必要な処理
		/// <summary>
		/// クローズ時のメソッド
		/// </summary>
		public override int checkBack()
		{
			// These overrides return fixed values, so close, input pad and calibration events
			// change nothing on this screen.
			return 0;
		}
		
		/// <summary>
		/// テンキーからデータが返ってきた時の処理(DPINPUT)
		/// </summary>
		/// <param name="input">テンキーから返ってきた値</param>
		/// <returns>true：成功、false：失敗</returns>
		public override bool setDPInputMode(double input)
		{
			return true;
		}

		/// <summary>
		/// テンキーからデータが返ってきた時の処理(PPINPUT)
		/// </summary>
		/// <param name="input">テンキーから返ってきた値</param>
		/// <returns>true：成功、false：失敗</returns>
		public override bool setPPInputMode(double input)
		{
			return true;
		}

		/// <summary>
		/// 校正モードからのクリアメソッド
		/// </summary>
		public override int clearCalibMode()
		{
			return 0;
		}
		#endregion
	}
}
