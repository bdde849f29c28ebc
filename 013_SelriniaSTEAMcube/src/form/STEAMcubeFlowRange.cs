/*
 * Runs the three-column flow range screen. It shows the lower flow range value (LRV), lets the
 * upper value (URV) be edited and written, and offers a helper that reads or accepts a process
 * pressure and derives a URV from it. `designDisplay` binds `db_` and `com_` and lays out `sc_`.
 * `collectdata` then calls `readCommand(false)`, which reads only data not yet cached, and on
 * failure returns to the range screen through `prevMenu`. `sendData` validates the URV against the
 * LRV, checks the pulse width implied by the new range, confirms with the user, and writes the
 * flow range and, when it changes, the pulse width. The raw process pressure is kept in `Work1`
 * and reformatted on unit changes, tracked through `beforeUnit`.
 */
#region Using directives

using System;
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
	/// STEAMcubeFlowRange の概要の説明です。
	/// </summary>
	public class STEAMcubeFlowRange : STEAMcubeThreeColumnsForm
	{
		#region members of STEAMcubeFlowRange

		/// <summary>
		/// Resource manager taken from the application attributes; all screen texts and messages
		/// are looked up through it by key.
		/// </summary>
		private ResourceManager rm_ = null;
		private LogOut log_ = null;
		private SessionContext session_ = null;
		/// <summary>
		/// Layout object from `GetInstance` in the constructor; `designDisplay` fills its lists,
		/// and the handlers read and write its values.
		/// </summary>
		private STEAMcubeForm.ScreenControl sc_;
		
		/// <summary>
		/// `db_` and `com_` stay null until `designDisplay` casts `comStack_.db` and `comStack_`,
		/// so every handler depends on that call.
		/// </summary>
		private STEAMcubeDatabase db_ = null;
		private STEAMcubeCommunication com_ = null;

		/// <summary>
		/// Last process pressure unit index. `selectChange` compares against it so the pressure
		/// text is reconverted only on a real unit change. `setLrvUrvData` resets it to
		/// `db_.Unit_PP`.
		/// </summary>
		private int beforeUnit = 0;
		#endregion

		#region constructor of STEAMcubeFlowRange

		/// <summary>
		/// constructor
		/// </summary>
		public STEAMcubeFlowRange()
		{
			this.rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);//STEAMCUBE
			this.log_ = LogOut.GetInstance();
			this.session_ = app_.getSession();
			this.sc_ = GetInstance();
		}
		#endregion constructor

		#region access method of STEAMcubeFlowRange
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
			//STEAMcube固有領域オブジェクト取得
			this.db_ = (STEAMcubeDatabase)this.comStack_.db;
			this.com_ = (STEAMcubeCommunication)this.comStack_;

			// プロセス圧力含めた, 流量値設定を行う画面
			//コントロール制御初期化
			this.title_ = this.rm_.GetString("10540");//"流量値設定"

			// The return value is not kept; `sc_` still refers to the instance obtained in the
			// constructor.
			GetInstance();

			ArrayList alTmp = new ArrayList();

			//Panel項目のコントロール表示列数を変更
			sc_.PanelList[0] = new STEAMcubeForm.ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//"Panel"


			//Label項目のコントロール表示列数を変更
			sc_.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, this.rm_.GetString("10006"),0,null,false,"0","","","","",0);//"現在の値(LRV)"
			// The LRV is shown read-only: index 7 holds the value and index 14 its unit.
			// `setInputPadInfo` reads the flow unit name back from index 14.
			sc_.LabelList[7] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0);//"流量単位左ラベル(LRV)"
			sc_.LabelList[14] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);//"流量単位右"

			//TextBox項目のコントロール表示列数を変更
			sc_.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0, this.rm_.GetString("10010"),0,null,false,"0","","","","",0);//"URV"
			// Editable URV box. Its input pad defaults to the range "0" to "19999", which
			// `setInputPadInfo` replaces each time the pad opens for index 1.
			sc_.TextBoxList[1] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", this.rm_.GetString("10010"), "0", "19999", "", 0);//""
			sc_.LabelList[15] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);//"流量単位ラベル(URV)"

			//BUTTON項目のコントロール表示列数を変更
			sc_.ButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10597"),0,null,false,"0","","","","",0);//"プロセス圧力読込"

			//LabelList項目のコントロール表示列数を変更
			sc_.LabelList[3] = new STEAMcubeForm.ColControl(true, true, 0, this.rm_.GetString("10598"),0,null,false,"0","","","","",0);//"プロセス圧力"
			// The process pressure box gets its pad range from `getLowerPP` and `getUpperPP` when
			// the pad opens.
			sc_.TextBoxList[3] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", this.rm_.GetString("10598"), "0", "19999", "", 0);//"プロセス圧力"

			//PULDN項目のコントロール表示列数を変更
			string[] puUnitPP=db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);
			// The unit pull-down starts at `db_.Unit_PP`; `selectChange` writes later selections
			// back into that same field.
			sc_.PullDownList[3] = new STEAMcubeForm.ColControl(true, true, 0, "", db_.Unit_PP, puUnitPP, false, "0", "", "", "", "", 0);//"プロセス圧力単位"

			//BUTTON項目のコントロール表示列数を変更
			sc_.ButtonList[4] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10599"),0,null,false,"0","","","","",0);//"URV 計算"
			sc_.ButtonList[5] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10600"),0,null,false,"0","","","","",0);//"URV プロセス圧力"

			sc_.ButtonList[5].Type = STEAMcubeForm.ColControl.DataType.defaultMidButton;

			//LabelList項目のコントロール表示列数を変更 
			sc_.LabelList[6] = new STEAMcubeForm.ColControl(true, true, 0,
				this.rm_.GetString("10601"),0,null,false,"0","","","","",0);//"URV 値"
			// Index 13 holds the URV computed by `calcMeasUpperLimit`, and index 20 its flow unit.
			sc_.LabelList[13] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, false, "0", "", "", "", "", 0);//"URV"
			sc_.LabelList[20] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, false, "0", "", "", "", "", 0);//"流量単位ラベル(URV値)"

			sc_.CmdButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);//"リセット"
			sc_.CmdButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);//"読込"
			sc_.CmdButtonList[2] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);//"書込み"
			sc_.CmdButtonList[3] = new STEAMcubeForm.ColControl(true, true, 1, this.rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);//"EEPROM書込み"

			alTmp.Add(sc_);

			// Only `sc_` is registered, so the screen has a single page 0, which becomes the
			// visible `screenControl`.
			alScreenObject = alTmp;
			base.page = 0;
			this.screenControl = (STEAMcubeForm.ScreenControl)alScreenObject[base.page];

			return false;
		}

		/// <summary>
		/// データ受信処理
		/// </summary>
		/// <returns>
		/// true:成功、false:失敗
		/// </returns>
		public override bool collectdata()
		{
			// Passing false reads only what `db_` has not cached yet. If any read fails, the
			// session display form is set back to the range screen.
			bool bret = readCommand(false);
			if (!bret)
			{
				prevMenu();
			}
			return bret;
		}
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
			switch(index)
			{
				// Index 2 disables its button and hides the panel. Index 4 reads the process
				// pressure from the device, and index 5 computes the URV. Results are shown and
				// logged inside those methods, and 0 is always returned.
				case 2:
					sc_.ButtonList[2].Enabled = false;
					sc_.PanelList[0].Visible = false;
					break;
				case 4: // プロセス圧力読込ボタン
					readProcessPress();
					break;

				case 5: // URV計算ボタン
					calcMeasUpperLimit();
					break;
				default:
					break;
			}
			return 0;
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
			int i = index;
			switch (i)
			{
				case 0://"リセット"

					// After confirmation, `prevMenu` sets the session display form to the range
					// screen and 1 is returned; a No from the dialog returns 0 and the screen
					// stays.
					if ( preCheck(0) == 0)
					{
						this.prevMenu();
						iRet = 1;
					}
					break;

				case 1://"読込"
					if ( preCheck(1) == 0)
					{
						// Passing true forces all three reads regardless of cached flags.
						this.readCommand(true);
					}

					break;

				case 2://"書込み"
					// `sendData` performs its own validation and confirmation dialogs, so no
					// `preCheck` is made here.
					this.sendData();
					break;

				case 3://"EEPROM書込み"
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
			// Only pull-down 3 (the process pressure unit) is handled. The selection is stored in
			// `db_.Unit_PP`. When the unit actually changed and a pressure is shown,
			// `setLocalData` redisplays `Work1` in the new unit; for example, moving from unit 0
			// to 2 with "1.5" shown reformats the raw value.
			if (index == 3)
			{
				// プロセス圧力単位は装置基礎情報から取得するのではなく、
				// カーソルの位置とし、持っておく
				db_.Unit_PP = sc_.PullDownList[3].Listindex;

				if (this.beforeUnit != db_.Unit_PP
					&& !sc_.TextBoxList[3].Value.Equals(""))
				{
					this.setLocalData();
				}
				// Updated even when no conversion ran, so the next change is compared against the
				// current unit.
				this.beforeUnit = db_.Unit_PP;
			}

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
			this.manualShow(defaultPath, STEAMcubeConstant.MANUAL_FLOW_RATE_RANGE);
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

		/// <summary>
		/// 入力パッド表示時の処理(テキストボックスの入力可能範囲)
		/// </summary>
		public override void setInputPadInfo(int index)
		{
			// Used as both bounds when the flow unit named in `LabelList[14]` is not found.
			string limitMin = "999999";
			string limitMax = "999999";
			if (index == 1)
			{
				// The flow unit info is looked up by the unit name shown next to the LRV.
				UnitInfo unitInfoFlow = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_VALUE, sc_.LabelList[14].Value.Trim());
				double coefficient = 0;
				double multiplierFlow = 1;
				if (unitInfoFlow != null)
				{
					coefficient = unitInfoFlow.coefficient;
					// The factor becomes 5.4 when the unit's multiplier is 2 or more, and stays 1
					// otherwise.
					if (unitInfoFlow.multiplier >= 2)
					{
						multiplierFlow = 5.4;
					}

					limitMin = "0";
					// Upper bound is `getFlowcoef_url` × factor × 1.249 × coefficient. For
					// example, with `getFlowcoef_url` 100, coefficient 1 and factor 1, the bound
					// is 124.9; with factor 5.4, it is about 674.46.
					limitMax = (db_.getFlowcoef_url() * multiplierFlow * 1.249 * coefficient).ToString();
				}

				sc_.TextBoxList[1].InputPadMin = limitMin;
				sc_.TextBoxList[1].InputPadMax = limitMax;
			}
			else if (index == 3)
			{
				// Process pressure bounds are recomputed each time in the current unit.
				sc_.TextBoxList[3].InputPadMin = getLowerPP();
				sc_.TextBoxList[3].InputPadMax = getUpperPP();
			}
		}
		#endregion
		#endregion

		#region ビーク搭載時のみ必要な処理
		/// <summary>
		/// クローズ時のメソッド
		/// </summary>
		public override int checkBack()
		{
			// These overrides return fixed values, so close, input pad and calibration events have
			// no effect here.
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

		#region private metod of STEAMcubeFlowRange

		/// <summary>
		/// 流量値設定画面用通信データの取得
		/// </summary>
		/// <param name="readFlag">
		/// true:すべて再読込	false:未取得データのみ読込
		/// </param>
		private bool readCommand(bool readFlag)
		{
			ulong outParam = 0;
			byte[] OutParache;
			bool bRtn = true;
			int totalProgress = 0;
			bool[] readHandler = null;
			bool readHan2 = true;
			// `readHan2` is true only when both the lower and upper flow range values are already
			// cached.
			if (!db_.feulo_reading || !db_.feuhi_reading)
			{
				readHan2 = false;
			}
			// A true flag means the item is cached and its read is skipped. A fresh `bool[3]` is
			// all false, so a forced reload reads all three items.
			if (readFlag)
			{
				readHandler = new bool[3];
			}
			else
			{
                readHandler = new bool[]{
                    readHan2
					,db_.pp_url_readflg
					,db_.steamcube_detector_reading//RSNDレングス測定状態リード
				};
			}

			// 未取得データが無い際は画面再更新無し
			totalProgress = comStack_.getProgressCount(readHandler);
			if (totalProgress > 0)
			{
				this.comStack_.showProgress(totalProgress);
				for (int idx = 0; idx < readHandler.Length; idx++)
				{
				switch (idx)
				{
						case 0:
							if (!readHandler[idx])
							{
								bRtn = com_.read_flow_range(
									true
									, 1
									, out outParam
									);
							}
							break;
						case 1:
							if (!readHandler[idx])
							{
								bRtn = com_.read_pp_basic_database(
									true
									, 1
									, out outParam
									, out OutParache);
							}
							break;
						case 2:
							if (!readHandler[idx])
							{
								// RSNDレングス測定状態リード
								bRtn = this.com_.read_detector(true, 1, out outParam);
							}
							break;
						}
					// The loop stops at the first failed read, leaving later items unread and
					// `bRtn` false.
					if (bRtn == false)
					{
						break;
					}
				}
				// 未取得データが無い際はクローズしない
				this.comStack_.closeProgress();
		}

		// The screen is refreshed and logged only when all required reads succeeded or nothing
		// needed reading.
		if (bRtn == true)
		{
			//データセット
			this.setLrvUrvData();

			//ログ記録
			this.writeLrvUrvLog();
		
		}
		return bRtn;
	}


		/// <summary>
		/// 流量値、パルス幅設定データの送信
		/// </summary>
		private void sendData()
		{
			// `bskip` acts as a "continue" flag: any failed check or declined dialog sets it false
			// and stops the write.
			bool bskip = true;
			double pulse_per = db_.pulse_weight.FLP2Double();// パルス幅
			double preFeulo = db_.feulo.FLP2Double(); // 流量値下限値（前格納）
			double preFeuhi = db_.feuhi.FLP2Double(); // 流量値上限値（前格納）
			// The typed URV replaces the stored upper value only if it is numeric; otherwise the
			// stored value is used in the checks and the write.
			string feuhi_in = sc_.TextBoxList[1].Value.Trim(); // 流量値上限値（入力値）
			if (Check.checkIsNumeric(feuhi_in))
			{
				preFeuhi = double.Parse(feuhi_in);
			}
			decimal appropriatePerWidth = 0; // 現在のパルス幅に対応した適正パルス幅
			decimal value2 = 0; // 入力値、「流量値下限値」の基礎情報から決定されるパルス幅
			// The URV must be strictly greater than the LRV. For example, an LRV of 0 with input
			// "0" is rejected.
			if (preFeuhi <= preFeulo)
			{
				// 流量値が不正です
				CommonCommand.InformationMessage(this.rm_.GetString("10639"), "");
				bskip = false;
			}
			// パルス幅単位は切替不可のため、PEUに設定された値を参照する

			if (bskip == true)
			{
				// The pulse width unit cannot be switched here, so the stored `db_.peu` must
				// appear in the pulse unit list.
				int pulseWidthSelection = db_.getComboIndex(STEAMcubeConstant.APPLICATION_UNITS_PULSE, db_.peu);
				if (pulseWidthSelection == -1)
				{
					CommonCommand.InformationMessage(this.rm_.GetString("10640"), "");
					bskip = false;
				}

				appropriatePerWidth = db_.getAppropriatedPulseWidth(pulse_per);
				// `appropriatePerWidth` is derived from the current pulse weight alone, and
				// `value2` from the pulse weight together with the new range; comparing them
				// decides whether a pulse width write is needed.
				value2 = db_.getAppropriatedPulseWidth(pulse_per, preFeuhi, preFeulo);

				// 流量値から求めたパルス幅が0.001～0.1[sec]の範囲内で、現在の適正パルス幅と異なる場合は確認を行う。
				if (value2 >= 0.001m && value2 <= 0.1m)
				{
					if (appropriatePerWidth != value2)
					{
						// The width is shown in milliseconds: a `value2` of 0.005m becomes 5.000
						// in the message.
						decimal dispWidth = value2 * 1000;
						string appropriatePerMsg = string.Format(this.rm_.GetString("10607"), dispWidth.ToString());
						if (CommonCommand.QuestionMessage(appropriatePerMsg, ""
							, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)
							== DialogResult.OK)
						{//「OK」を選択
							this.log_.write_log(this.Title, appropriatePerMsg + ", " + this.rm_.GetString("10232"));
						}
						else
						{
							this.log_.write_log(this.Title, appropriatePerMsg + ", " + this.rm_.GetString("10175"));
							bskip = false;
						}
					}
				}
				else
				{//流量値から求められた適正パルス幅が範囲外の場合
					// A width outside 0.001–0.1 s is never written as-is; the user only confirms
					// whether to continue.
					if (CommonCommand.QuestionMessage(this.rm_.GetString("10608"), ""
						, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)
						== DialogResult.OK)
					{//「OK」を選択
						this.log_.write_log(this.Title, this.rm_.GetString("10608") + ", " + this.rm_.GetString("10232"));
					}
					else
					{//「キャンセル」を選択
						this.log_.write_log(this.Title, this.rm_.GetString("10608") + ", " + this.rm_.GetString("10175"));
						bskip = false;
					}
				}
			}

			if (bskip)
			{
				bskip = false;

				// One progress step for the flow range write, plus one when the pulse width must
				// also be sent.
				int totalProgress = 1; // プロセスバーを1つは表示させる
				if (appropriatePerWidth != value2)
				{
					totalProgress++;
				}
				// 送信確認
				if (CommonCommand.QuestionMessage(this.rm_.GetString("10078"), ""
					, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{//「はい」を選択
					this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079"));//送信を実行しますか?,はい

					//プログレスメータ初期化
					this.com_.showProgress(totalProgress);
					ulong outParam = 0;

					//----AD(110191)-流量設定用------------------------------
					if (com_.write_flow_range(1, db_.flow_value_unit, preFeulo, preFeuhi, out outParam))
					{
						//----AD(110101)-適正パルス幅------------------------------
						if (appropriatePerWidth == value2
							|| this.com_.write_pulse_weight_width(1, db_.peu,
								pulse_per, System.Convert.ToDouble(value2), out outParam))
						{
							//通信成功
							bskip = true;
						}
					}

					// プロセスバーのクローズ
					this.com_.closeProgress();

					// On success, the screen is refreshed from `db_` and the LRV/URV log is
					// written. Every other path falls through without a screen update.
					if (bskip)
					{
						//--- ユーザにて入力したデータを画面に表示
						this.setLrvUrvData();

						//-----ログの記録-----
						this.writeLrvUrvLog();
						return;// 成功時のみ
					}
				}
				else
				{
					//「いいえ」を選択
					this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080"));//送信を実行しますか?,いいえ
				}
			}
		}
		/// <summary>
		/// 初期表示時の値を各ラベルにセット
		/// </summary>
		private void setLrvUrvData()
		{
			// The same flow unit name labels the LRV, the URV and the computed URV value.
			string flo = db_.getUnitName_FlowValue();
			this.sc_.LabelList[7].Value = db_.getFeuloString(); //フローレンジ下限値
			this.sc_.LabelList[14].Value = flo; // フローレンジ下限値の単位
			this.sc_.TextBoxList[1].Value = db_.getFeuhiString(); //フローレンジ上限値
			this.sc_.LabelList[15].Value = flo; // フローレンジ上限値の単位

			this.sc_.LabelList[20].Value = flo; // URV値に対する単位
			// Resetting `beforeUnit` here keeps later unit changes converting from the unit that
			// is actually displayed.
			beforeUnit = db_.Unit_PP; // 画面初期化後に単位変更を繰り返しても適正な計算ができるように
		}


		/// <summary>
		/// プロセス圧の設定値を各ラベルにセット
		/// </summary>
		/// <param name="pp_input">プロセス圧</param>
		private void setProcessPressData(double pp_input)
		{
			//-----ADDRESS (110160)-----
			//プロセス圧
			this.sc_.TextBoxList[3].Value = db_.getInput_PP(db_.Unit_PP, pp_input);
			// 計算用に無加工の値を保持
			Work1 = pp_input;
		}

		/// <summary>
		/// URLをセットする
		/// </summary>
		/// <param name="url">URL</param>
		private void setURLData(int url)
		{
			//URVラベルにセット
			this.sc_.LabelList[13].Value = url.ToString();
		}

		/// <summary>
		/// ログ書込み用
		/// </summary>
		private void writeLog()
		{
			string message = "";

			message = this.sc_.LabelList[0].Value + " "//LRVラベル
				+ this.sc_.LabelList[7].Value.Trim() + " "//流量値下限値
				+ this.sc_.LabelList[14].Value;//流量値下限値単位

			message += ", " + this.sc_.LabelList[1].Value//URVラベル
				+ " " + this.sc_.TextBoxList[1].Value.Trim()//流量値上限値
				+ " " + this.sc_.LabelList[15].Value;//流量単位上限値

			//プロセス圧
			string pressure = this.rm_.GetString("10212");//""
			// Empty pressure or URV fields are logged with the text from key 10212 instead of an
			// empty value.
			if (!sc_.TextBoxList[3].Value.Equals(""))
			{
				pressure = sc_.TextBoxList[3].Value.Trim();
			}
			message += ", " + this.sc_.LabelList[3].Value//プロセス圧ラベル
				+ " " + pressure
				+ " " + this.sc_.PullDownList[3].ListItem[this.sc_.PullDownList[3].Listindex];//プロセス圧力単位

			//URV値
			string urv = this.rm_.GetString("10212");//""
			if (!sc_.LabelList[13].Value.Equals(""))
			{
				urv = sc_.LabelList[13].Value.Trim();
			}
			message += ", " + this.sc_.LabelList[6].Value//URV値ラベル
				+ " " + urv
				+ " " + this.sc_.LabelList[20].Value;//流量単位

			this.log_.write_log(this.Title, message);
		}
		/// <summary>
		/// ログ書込み用(LRV、URV設定などの通信をしたもののみ)
		/// </summary>
		private void writeLrvUrvLog()
		{
			// Logs only the LRV and URV, the values exchanged with the device.
			string message = "";

			message = this.sc_.LabelList[0].Value + " "//LRVラベル
				+ this.sc_.LabelList[7].Value.Trim() + " "//流量値下限値
				+ this.sc_.LabelList[14].Value;//流量値下限値単位

			message += ", " + this.sc_.LabelList[1].Value//URVラベル
				+ " " + this.sc_.TextBoxList[1].Value.Trim()//流量値上限値
				+ " " + this.sc_.LabelList[15].Value;//流量単位上限値

			this.log_.write_log(this.Title, message);
		}

		/// <summary>
		/// ログ書込み用
		/// </summary>
		private void writeProcessPressLog()
		{
			// Logs the pressure together with the unit name from the pull-down's current index.
			string message;
			//プロセス圧
			message = this.sc_.LabelList[3].Value//プロセス圧ラベル
				+ " " + this.sc_.TextBoxList[3].Value.Trim()//プロセス圧値
				+ " " + this.sc_.PullDownList[3].ListItem[this.sc_.PullDownList[3].Listindex];//プロセス圧力単位
			this.log_.write_log(this.Title, message);
		}

		/// <summary>
		/// ログ書込み用
		/// </summary>
		private void writeURLLog()
		{
			string message;
			//URV値
			message = this.sc_.LabelList[6].Value//URV値ラベル
				+ " " + this.sc_.LabelList[13].Value.Trim()//URV値
				+ " " + this.sc_.LabelList[20].Value;//流量単位
			this.log_.write_log(this.Title, message);
		}
		/// <summary>
		/// 取得データをチェック
		/// </summary>
		private bool checkChange()
		{
			bool bRet = false;
			
			// Only the URV counts as a change, compared as text: a stored "100.0" against a typed
			// "100" reports a change. Process pressure edits never trigger the dialog.
			string work = db_.getFeuhiString();
			if (work.Equals(this.sc_.TextBoxList[1].Value))
			{
				bRet = false;
			}
			else
			{
				bRet = true;
			}
			
			return bRet;
		}

		/// <summary>
		/// 変更有無のチェック
		/// </summary>
		/// <returns>
		/// 0:OK	1:NG
		/// </returns>
		private int preCheck(int msgNo)
		{
			int iRtn = 0;
			bool bMsgOn = true;

			//入力値のチェック
			bMsgOn = this.checkChange();
			
			// The dialog appears only for an unsaved URV; otherwise 0 is returned without asking.
			if ( bMsgOn == true )
			{
				iRtn = this.CheckMsg(msgNo);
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
			int iRtn = 0;
			string message = "";

			//メッセージ表示
			switch (msgNo)
			{
				case 0:
					message = this.rm_.GetString("10165");//"未反映のデータがあります."
					break;
				case 1:
					message = this.rm_.GetString("10341");//"ライブリストに未反映のデータがあります"
					break;
				default:
					break;
			}

			// Button2 makes No the default. The message and the chosen answer are logged, and the
			// method returns 0 for Yes and 1 for No. Message numbers other than 0 and 1 show an
			// empty message.
			if ( CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) 
				== DialogResult.Yes)
			{//YESボタン
				this.log_.write_log(this.title_, message + ", " + this.rm_.GetString("10079"));//表示されたメッセージ," はい"
			}
			else
			{//NOボタン
				this.log_.write_log(this.title_, message + ", " + this.rm_.GetString("10080"));//表示されたメッセージ," いいえ"
				iRtn = 1;//(Yes：０ No：１)
			
			}
			return iRtn;
		}

		/// <summary>
		/// 前格納メソッド
		/// </summary>
		private void prevMenu()
		{
			//RETURN処理
			this.session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
		}

		/// <summary>
		/// プロセス圧値の読込み
		/// </summary>
		/// <returns>
		/// true:成功、false：失敗
		/// </returns>
		private bool readProcessPress()
		{
			double dPPInput = 0d;
			bool bRtn = true;
			ulong outParam = 0;

			//プログレスメータ初期化
			this.comStack_.showProgress(1);

			// One progress step for the pressure read. On success, the pressure is displayed in
			// the current unit, `Work1` keeps the raw value, and the read is logged.
			bRtn = this.com_.read_pp_input(true, 1, out outParam, out dPPInput);

			//プログレスメータを閉じる
			this.comStack_.closeProgress();

			if (bRtn == true)
			{
				//プロセス圧入力データセット
				this.setProcessPressData(dPPInput);

				//ログ記録
				this.writeProcessPressLog();

			}

			return bRtn;
		}

		/// <summary>
		/// URV計算（URL算出)
		/// </summary>
		/// <returns>true:成功、false:失敗</returns>
		private bool calcMeasUpperLimit()
		{
			bool bRet = false;
			int url = 0;
			
			// A URV is computed only when a pressure is shown, `Work1` is non-zero and the flow
			// unit name resolves. Each failed condition shows its own message.
			if (sc_.TextBoxList[3].Value.Equals(""))
			{
				CommonCommand.InformationMessage(this.rm_.GetString("10602"), "");	//"プロセス圧力値を入力して下さい。" 
			}
			else if (Work1 == 0)
			{
				CommonCommand.InformationMessage(this.rm_.GetString("10642"), "");	//"プロセス圧力の入力値が、0.0000×10**n等の値です。"
			}
			else
			{
				//流量単位取得
				string flow = db_.getUnitName_FlowValue();
				if (flow.Equals(""))
				{
					//流量コードとフィールド名より取得できない場合
					CommonCommand.InformationMessage(this.rm_.GetString("10641"), "");	//"流量単位の取得に失敗しました。" 
				}
				else
				{//計算
					// The URV is computed from the displayed pressure text, not from `Work1`.
					url = db_.getFlowRateURL(
						double.Parse(sc_.TextBoxList[3].Value.Trim()));
					bRet = true;
				}
			}

			if (bRet == true)
			{
				//表示
				this.setURLData(url);

				//ログ記録
				this.writeURLLog();
			}

			return bRet;
		}

		/// <summary>
		/// プロセス圧力単位変更
		/// </summary>
		private void setLocalData()
		{
			// Reformats the raw pressure in `Work1` into the newly selected unit, so repeated unit
			// switches do not compound rounding.
			sc_.TextBoxList[3].Value = db_.getInput_PP(db_.Unit_PP, Work1);
		}

		/// <summary>
		/// プロセス圧下限値取得
		/// </summary>
		/// <returns></returns>
		private string getLowerPP()
		{
			double value = 0;
			int unit = 3;
			// The lower bound starts from 0 in unit index 3 and is then formatted in the current
			// unit by `getLRV_PP`.
			double cvrtDouble = db_.getValueInputPP(value, unit);

			return db_.getLRV_PP(cvrtDouble, db_.Unit_PP);
		}

		/// <summary>
		/// プロセス圧上限値取得
		/// </summary>
		/// <returns></returns>
		private string getUpperPP()
		{
            // The upper bound is derived from the lower range value in the current unit and then
            // formatted by `getUpperPP_URV`.
            return db_.getUpperPP_URV(db_.getValue_LRVPP(db_.Unit_PP, db_.getLRVPPDoulbe(db_.Unit_PP)));
		}
		#endregion
	}
}
