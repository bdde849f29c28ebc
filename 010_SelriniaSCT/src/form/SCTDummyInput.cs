/*
 * Drives the sensor screen where differential pressure (DP), static pressure (PP) and temperature
 * (PT) can each be switched into input mode, or cleared, over the communication stack.
 * designDisplay lays out fixed-index controls in one ScreenControl. On the first visit collectdata
 * reads the device through readData and then formats the values with setData; on later visits it
 * restores the session copies through getSessionDispData and setLocalData. Bits 0x10, 0x20 and
 * 0x40 of db_.status2[1] mark DP, PP and PT input mode. Each item's caption colour mirrors its
 * bit: orange means in input mode and black means not. getCalcKind and getOutputCalcBtnEnabled
 * read that colour back, so labels must be repainted before those methods run.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// Overrides the screen hooks of its base form. The float fields hold the raw values last read
	/// from the device, and the string fields hold display text restored from the session.
	/// </summary>
	public class SCTDummyInput : SCTDummyInputForm
	{
		#region フィールド

		private ResourceManager rm_;
		private LogOut log_;
		private SCTDatabase db_;
		private SessionContext session_;

		/// <summary>
		/// The only ScreenControl for this screen, from GetInstance. Every method addresses its
		/// ButtonList, LabelList, TextBoxList and CmdButtonList entries by the fixed indexes
		/// assigned in designDisplay.
		/// </summary>
		private ScreenControl sc_;
		/// <summary>
		/// Assigned from comStack_ at the start of every method that talks to the device, so it is
		/// never used before one of those methods runs.
		/// </summary>
		private SCTCommunication com_;

		
		/// <summary>
		/// Raw device readings, written by readData, reRead, clearInputMode and setInputMode_*, and
		/// formatted by setData and setOutputCoef. They stay 0 until a read succeeds. input_pt_
		/// also stays 0 when readData skips PT for saturated steam.
		/// </summary>
		protected float ot_ = 0.0f;
		protected float input_dp_ = 0.0f;
		protected float input_pp_ = 0.0f;
		protected float input_pt_ = 0.0f;
		protected float comp_coef_ = 0.0f;

		/// <summary>
		/// Display strings, filled only by getSessionDispData and consumed only by setLocalData.
		/// </summary>
		private string outputVal_ = "";
		private string inputDP_ = "";
		private string inputPP_ = "";
		private string inputPT_ = "";
		private string compCoef_ = "";
		#endregion

		#region 初期化

		/// <summary>
		/// コンストラクタ
		/// 「センサの設定(ﾀﾞﾐｰ入力ﾓｰﾄﾞ)」フォームクラスの初期化
		/// </summary>
		public SCTDummyInput()
		{
			// db_ is not fetched here; it is read from comStack_ in each method that needs it,
			// starting with designDisplay.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			session_ = app_.getSession();
			sc_ = GetInstance();
		}

		/// <summary>
		/// 画面初期化処理
		/// </summary>
		/// <returns>表示(false：ｴﾗｰ)</returns>
		public override bool designDisplay()
		{
			// db_ must be set before the PT limit lookup below, which indexes by db_.Unit_PT.
			db_ = (SCTDatabase)comStack_.db;

			// 画面タイトル
			title_ = rm_.GetString("20012");

			// 画面情報の初期化
			ArrayList tmpScreenObject = new ArrayList();

			// LabelList 0 to 2 are the DP, PP and PT captions, whose font colour also encodes
			// input-mode state. Labels 5 and 6 receive the formatted coefficient and output, and
			// labels 7 to 9 receive the units.
			sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("20131"), 0, null, false, "0", "", "", "", "", 0);//校正係数計算
			sc_.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10071"), 0, null, false, "0", "", "", "", "", 0);//再読込み

			sc_.LabelList[0] = new ColControl(true, true, 1, rm_.GetString("20132"), 0, null, false,
											  "0", "", "", "", "", 0);//△P(差圧)ﾀﾞﾐｰ訳
			sc_.LabelList[1] = new ColControl(true, true, 1, rm_.GetString("20133"), 0, null, false,
											  "0", "", "", "", "", 0);//PP(静圧)ﾀﾞﾐｰ訳
			sc_.LabelList[2] = new ColControl(true, true, 1, rm_.GetString("20134"), 0, null, false,
											  "0", "", "", "", "", 0);//PT(外部温度)ﾀﾞﾐｰ訳

			sc_.LabelList[3] = new ColControl(true, true, 1, rm_.GetString("20115"), 0, null, false,
											  "0", "", "", "", "", 0);//校正係数
			sc_.LabelList[4] = new ColControl(true, true, 1, rm_.GetString("20152"), 0, null, false,
											  "0", "", "", "", "", 0);//ｿﾌﾄｳｪｱ計測流量
			sc_.LabelList[5] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//校正係数
			sc_.LabelList[6] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//流量
			sc_.LabelList[7] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//△P(差圧)単位
			sc_.LabelList[8] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//PP(静圧)単位
			sc_.LabelList[9] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);//PT(外部温度)単位
			sc_.LabelList[10] = new ColControl(true, true, 1, rm_.GetString("10013"), 0, null, false, "0", "", "", "", "", 0);//流量単位

			//英文対応
			string minLimitPT = SCTConstant.PT100_LOWER_US[db_.Unit_PT].ToString();
			// The PT limits are picked by OS language, from the US tables unless the language
			// matches PRM_LANG_JP. Both tables are indexed by the current PT unit.
			string maxLimitPT = SCTConstant.PT100_UPPER_US[db_.Unit_PT].ToString();
			//日本語
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				minLimitPT = SCTConstant.PT100_LOWER_JP[db_.Unit_PT].ToString();
				maxLimitPT = SCTConstant.PT100_UPPER_JP[db_.Unit_PT].ToString();
			}

			// The DP and PP boxes start with a fixed 0 to 99999 range. setInputPadInfo later
			// replaces their pad limits from the database, while the PT box keeps the limits
			// computed above.
			sc_.TextBoxList[0] = new ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20132"),
												"0", "99999", "", 0);//△P(差圧)ﾀﾞﾐｰ値
			sc_.TextBoxList[1] = new ColControl(true, true, 2, "", 0, null, true, "1", rm_.GetString("20133"),
												"0", "99999", "", 0);//PP(静圧)ﾀﾞﾐｰ値
			sc_.TextBoxList[2] = new ColControl(true, true, 2, "", 0, null, true, "3", rm_.GetString("20134"),
												minLimitPT, maxLimitPT, "", 0);//PT(外部温度)ﾀﾞﾐｰ値

			sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);//戻る
			sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);//次へ
			sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("20138"), 0, null, false, "0", "", "", "", "", 0);//入力ﾓｰﾄﾞｸﾘｱ
			sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);//不揮発処理

			tmpScreenObject.Add(sc_);

			// The coefficient button and the clear button start disabled. setLocalData and
			// setInputMode_* enable them according to the status bits.
			sc_.ButtonList[0].Enabled = false;
			sc_.CmdButtonList[2].Enabled = false;

			// The screen has a single page, so page 0 is the only entry in alScreenObject.
			alScreenObject = tmpScreenObject;
			page = 0; // 当該画面のページ位置を1ページにリセット
			screenControl = (ScreenControl)alScreenObject[page];
			return false;
		}

		/// <summary>
		/// マニュアル表示処理
		/// </summary>
		public override void dispManual()
		{
			//マニュアルのファイルパスを取得する
			string filepath = getFilePath(SCTConstant.DEVICE_SCT);

			//マニュアル表示
			manualShow(filepath, SCTConstant.MANUAL_DUMMY_INPUT);
		}

		/// <summary>
		/// データ収集処理
		/// </summary>
		/// <returns>収集(false：ｴﾗｰ)</returns>
		public override bool collectdata()
		{
			bool rc = false;

			//初回表示の場合は通信部から、それ以外はｾｯｼｮﾝ変数から表示内容を取得する
			bool first_disp_dummyinput1 = (bool)session_.getAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT1);
			// The session must hold a bool under this key, because unboxing a missing value
			// throws.
			if(first_disp_dummyinput1)
			{
				//通信部と通信してﾃﾞｰﾀを読込む
				rc = readData();

				// If the read fails, the flag stays true, so the next collectdata retries from the
				// device instead of restoring session data.
				if (rc)
				{
					//読込んだﾃﾞｰﾀを画面に設定する
					setData();

					//表示データをｾｯｼｮﾝ変数にﾊﾞｯｸｱｯﾌﾟする
					setSessionDispData();

					//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
					writeLog();
				}
			}
			else
			{
				//ｾｯｼｮﾝ変数から保持情報を取得する
				getSessionDispData();

				//取得した情報を画面に設定する
				setLocalData();
				
				rc = true;
			}
			//ﾌﾗｸﾞを閉じる
			if (rc)
			{
				// Clearing the flag only after success sends later visits to the restore path.
				session_.setAttribute(Constant.SESSION_FIRST_DISP_DUMMYINPUT1, false);
			}
			return rc;
		}

		/// <summary>
		/// 画面表示処理
		/// </summary>
		/// <returns>表示(false：ｴﾗｰ)</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// 通信部からﾃﾞｰﾀを読込む処理
		/// </summary>
		/// <returns>処理結果</returns>
		bool readData()
		{
			// Reads DP, PP, PT (unless saturated steam), coefficient and output in that order,
			// each only after the previous read succeeds. The readings go into locals and reach
			// the fields only if all succeed, so a failure partway leaves the earlier values
			// intact.
			bool result = false;
			float ot = 0.0f;
			float input_dp = 0.0f;
			float input_pp = 0.0f;
			float input_pt = 0.0f;
			float comp_coef = 0.0f;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			// The progress bar is sized for the five reads. In the saturated steam case
			// setProgressValue stands in for the skipped PT read, so the count still reaches five.
			comStack_.showProgress(5);
			ulong ref_val = 0;
			if (com_.readInput(1, out ref_val, out input_dp))
			{
				if (com_.read_pp_input(true, 1, out ref_val, out input_pp))
				{
					bool pt_ok = true;
					// For saturated steam there is no temperature input to read, and input_pt
					// stays 0.
					if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
					{
						pt_ok = com_.read_pt_input(true, 1, out ref_val, out input_pt);
					}
					else
					{
						comStack_.setProgressValue();
					}

					if (pt_ok && com_.read_comp_coef(true, 1, out ref_val, out comp_coef))
					{
						if (com_.readOutput(1, out ref_val, out ot))
						{
							ot_ = ot;
							input_dp_ = input_dp;
							input_pp_ = input_pp;
							input_pt_ = input_pt;
							comp_coef_ = comp_coef;
							result = true;
						}
					}
				}
			}
			// The progress bar is closed on both the success and the failure path.
			comStack_.closeProgress();
			return result;
		}

		private void getSessionDispData()
		{
			// The casts assume setSessionDispData stored these keys earlier. The float casts
			// unbox, so each value must have been stored as a float.
			outputVal_ = (string)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_OUTPUT);
			inputDP_ = (string)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_DP_INPUT);
			inputPP_ = (string)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_PP_INPUT);
			inputPT_ = (string)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_PT_INPUT);
			compCoef_ = (string)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_COMP_COEF);
			InputValDP = (float)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_DP);
			InputValPP = (float)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_PP);
			InputValPT = (float)session_.getAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_PT);
		}

		private void setSessionDispData()
		{
			// Writes the same keys getSessionDispData reads: LabelList[6] is the output,
			// LabelList[5] the coefficient, and the text boxes hold the three input strings.
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_OUTPUT, sc_.LabelList[6].Value);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_DP_INPUT, sc_.TextBoxList[0].Value);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_PP_INPUT, sc_.TextBoxList[1].Value);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_PT_INPUT, sc_.TextBoxList[2].Value);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_COMP_COEF, sc_.LabelList[5].Value);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_DP, InputValDP);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_PP, InputValPP);
			session_.setAttribute(SCTConstant.SESSION_DUMMYINPUT_INPUT_VAL_PT, InputValPT);

		}
		#endregion
		#region ボタン(Menu)コマンド処理システム固有メソッド

		/// <summary>
		/// Menuボタン０（ｻﾎﾟｰﾄ）
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号(0)</param>
		/// <returns>遷移(0：遷移しない、1：遷移)</returns>
		public override int btnMenu_Click(int index)
		{

			// Index 0 opens the support dialog and index 1 moves to the next screen. Both return
			// 0, because next() requests the new screen through session attributes rather than
			// through the return value.
			int retInt = index;

			switch (retInt)
			{
					// ｻﾎﾟｰﾄ
				case 0:
					showSupportDialog();
					break;

					// 次へ
				case 1:
					next();
					break;
			}
			return 0;

		}

		/// <summary>
		/// 次へ
		/// </summary>
		private void next()
		{
			//表示データをｾｯｼｮﾝ変数にﾊﾞｯｸｱｯﾌﾟする
			setSessionDispData();
			// The display is saved first, so coming back to this screen can restore it from the
			// session.
			session_.setAttribute(SCTConstant.SESSION_DISPLAYFORM, displayForms.displayDummyInput2);
			session_.setAttribute(SCTConstant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextDummyInput2);
		}

		/// <summary>
		/// ｻﾎﾟｰﾄﾀﾞｲｱﾛｸﾞ表示処理
		/// </summary>
		private void showSupportDialog()
		{
			// The dialog receives the item that getCalcKind currently selects, plus the raw input
			// values.
			frmSupport supportDlg = new frmSupport();
			supportDlg.CalcKind = getCalcKind();
			supportDlg.InputDP = InputValDP;
			supportDlg.InputPP = InputValPP;
			// The PT text box is disabled for saturated steam, and in that case the dialog's
			// InputPT is left unset.
			if (sc_.TextBoxList[2].Enabled)
			{
				supportDlg.InputPT = InputValPT;
			}
			// ShowDialog blocks until the dialog closes, and the dialog is then disposed.
			supportDlg.ShowDialog();
			supportDlg.Dispose();
		}

		/// <summary>
		/// 校正係数計算数情報取得取得の設定
		/// </summary>
		/// <returns>計算種別(0：△P、1：PP、2：PT、-1：なし)</returns>
		private int getCalcKind()
		{
			// The first caption still black, meaning not in input mode, is chosen. Example: DP and
			// PP orange, PT black gives 2. If every caption is black the result is 0, and -1 comes
			// back only when none of the three is black.
			int calcKind = -1;
			if (sc_.LabelList[0].FontColor == System.Drawing.Color.Black)
			{
				calcKind = 0;	// △P
			}
			else if (sc_.LabelList[1].FontColor == System.Drawing.Color.Black)
			{
				calcKind = 1;	// PP
			}
			else if (sc_.LabelList[2].FontColor == System.Drawing.Color.Black)
			{
				calcKind = 2;	// PT
			}
			return calcKind;
		}
		#endregion
		#region ButtonList

		/// <summary>
		/// ButtonListのClickｲﾍﾞﾝﾄ処理
		/// 　いずれのﾎﾞﾀﾝも遷移しない。
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号 (0：次へ)</param>
		/// <returns>遷移
		///		(0：遷移しない,
		///		 1：通常時の遷移先, 
		///		 2：初期画面直前の表示画面に遷移, 
		///		 3：履歴情報画面
		///		 4：注意喚起
		///		 5：他の注意喚起エリアを選択した時の遷移
		///		 9：ｱﾌﾟﾘｹｰｼｮﾝを終了する、
		///		99：ｼｽﾃﾑｴﾗｰ画面に遷移)</returns>
		public override int selectChange(int index)
		{
			return 0;
		}
		#endregion
		#region btnCommand_Click

		/// <summary>
		/// [Command]ﾎﾞﾀﾝ(0,1,2,3)のｲﾍﾞﾝﾄ処理
		///		<br>0：戻る</br>
		///		<br>1：再読込み</br>
		///		<br>2：入力ﾓｰﾄﾞｸﾘｱ</br>
		///		<br>3：不揮発処理</br>
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号(0,1,2,3)</param>
		/// <returns>遷移(0：遷移しない、1：通常時の遷移、2：初期表示画面、9：終了)</returns>
		public override int btnCommand_Click(int index)
		{
			// rc stays 0 for reload, clear and commit, so only the back button causes a
			// transition.
			int rc = 0;
			int result;

			switch (index)
			{
					// 戻る
				case 0:
					// Maps clearInputMode2's codes: 2 (communication error) shows the back-home
					// message and returns 9, 0 returns 2, and 1 (cancelled) returns 1.
					result = clearInputMode2();
					if (result == 2)
					{
						backHome();
						 rc = 9;	//終了
					}
					else if (result == 0)
					{
						rc = 2; //初期画面へ
					}
					else
					{
						rc = 1;//再表示
					}
					break;

					// 再読込み
				case 1:
					// The success flag from reRead is not used; on failure the screen simply keeps
					// its old values.
					reRead();
					break;

					// 入力ﾓｰﾄﾞｸﾘｱ
				case 2:
					clearInputMode();
					break;

					// 不揮発処理
				case 3:
					nonVol();
					break;
			}
			return rc;
		}

		/// <summary>
		/// 再度各画面に表示されているﾃﾞｰﾀの再読み込みする処理
		/// </summary>
		/// <returns>true:成功、false:失敗</returns>
		bool reRead()
		{
			// Re-reads the reference data for the current mode and then the same values as
			// readData, plus the second status. The fields are updated only when every read
			// succeeds.
			bool result = false;
			ulong ref_val = 0;
			byte[] val2;
			float ot = 0;
			float input_dp = 0;
			float input_pp = 0;
			float input_pt = 0;
			float comp_coef = 0;
			int status = 0;
			// A DE-mode reload makes nine reads: three reference reads plus DP, PP, PT or its
			// step, coefficient, output and status. The analog path makes two base reads plus
			// those six, which is eight.
			int progressBarValue = 8;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			status = db_.getDEMode();
			if (status == SCTConstant.DE_MODE)
			{
				progressBarValue = 9;
			}
			comStack_.showProgress(progressBarValue);

			bool ok;
			if (status == SCTConstant.ANALOG_MODE)
			{
				// Analog mode reads the PP and PT basic databases. Other modes read the PT and PP
				// references and the PP elevation instead.
				ok = com_.read_pp_basic_database(true, 1, out ref_val, out val2) &&
					 com_.read_pt_basic_database(true, 1, out ref_val);
			}
			else
			{
				ok = com_.read_pt_reference(true, 1, out ref_val) && com_.read_pp_reference(true, 1, out ref_val) &&
					 com_.read_pp_elevation(true, 1, out ref_val);
			}

			if (ok && com_.readInput(1, out ref_val, out input_dp))
			{
				if (com_.read_pp_input(true, 1, out ref_val, out input_pp))
				{
					// ok is reused here, so a failed PT read stops the chain before the
					// coefficient read.
					if (db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
					{
						ok = com_.read_pt_input(true, 1, out ref_val, out input_pt);
					}
					else
					{
						comStack_.setProgressValue();
					}

					if (ok && com_.read_comp_coef(true, 1, out ref_val, out comp_coef))
					{
						if (com_.readOutput(1, out ref_val, out ot))
						{
							if (com_.read_second_status(true, 1, out ref_val))
							{
								ot_ = ot;
								input_dp_ = input_dp;
								input_pp_ = input_pp;
								input_pt_ = input_pt;
								comp_coef_ = comp_coef;
								result = true;
							}
						}
					}
				}
			}
			comStack_.closeProgress();

			// The screen and the log are refreshed only after a full successful read.
			if (result)
			{
				//読込んだ値を画面に表示する
				setData();

				//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
				writeLog();
			}

			return result;
		}

		/// <summary>
		/// ｸﾘｱ処理
		/// </summary>
		/// <returns>処理結果</returns>
		bool clearInputMode()
		{
			bool result = false;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;
			// The status byte is captured before any clear command runs, so these bits decide
			// which clears are sent.
			byte status_2 = db_.status2[1];

			if (CommonCommand.QuestionMessage(rm_.GetString("20140"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20140") + ", " + rm_.GetString("10079"));	//ｸﾘｱ開始

				// Nine steps: one for each of the three clears, whether sent or skipped, and six
				// reads.
				comStack_.showProgress(9);
				// These error-handling settings apply only to the clear commands. If a clear fails
				// and ThrowErrFlg is set, the step is counted and processing continues; otherwise
				// cont becomes false and the remaining steps stop.
				com_.JudgeErrFlg = true;
				com_.ThrowState = new long[]{1024L};

				ulong res;
				bool cont = true;
				// Example: status_2 = 0x30 sets the DP and PP bits but not PT, so DP and PP are
				// cleared and the PT step only advances the bar.
				if (((status_2 & 0x10) >> 4) == 1)
				{
					if (!com_.clr_dp_input_mode(1, out res))
					{
						if (com_.ThrowErrFlg)
						{
							comStack_.setProgressValue();
						}
						else
						{
							cont = false;
						}
					}
				}
				else
				{
					comStack_.setProgressValue();
				}

				if (cont)
				{
					if (((status_2 & 0x20) >> 5) == 1)
					{
						if (!com_.clr_pp_input_mode(1, out res))
						{
							if (com_.ThrowErrFlg)
							{
								comStack_.setProgressValue();
							}
							else
							{
								cont = false;
							}
						}
					}
					else
					{
						comStack_.setProgressValue();
					}
				}

				if (cont)
				{
					if (((status_2 & 0x40) >> 6) == 1)
					{
						if (!com_.clr_pt_input_mode(1, out res))
						{
							if (com_.ThrowErrFlg)
							{
								comStack_.setProgressValue();
							}
							else
							{
								cont = false;
							}
						}
					}
					else
					{
						comStack_.setProgressValue();
					}
				}

				// The error settings are restored before the reads, so the reads below use the
				// stack's normal handling.
				com_.JudgeErrFlg = false;
				com_.ThrowState = null;
				// The reads write straight into the fields. A failure partway therefore leaves the
				// earlier fields already overwritten even though result stays false.
				if (cont && com_.readInput(1, out res, out input_dp_))
				{
					if (com_.read_pp_input(true, 1, out res, out input_pp_))
					{
						// This PT read runs for every formula, unlike the check in readData.
						if (com_.read_pt_input(true, 1, out res, out input_pt_))
						{
							if (com_.read_comp_coef(true, 1, out res, out comp_coef_))
							{
								if (com_.readOutput(1, out res, out ot_))
								{
									if (com_.read_second_status(true, 1, out res))
									{
										result = true;
									}
								}
							}
						}
					}
				}
				comStack_.closeProgress();

				if (result)
				{
					// All three captions are reset to black before setData, because setData only
					// repaints the captions whose bits are clear and would otherwise leave stale
					// orange ones.
					log_.write_log(Title, rm_.GetString("20141"));  //'ｸﾘｱ終了

					//画面再表示
					sc_.LabelList[0].Value = rm_.GetString("20132");
					sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
					sc_.LabelList[1].Value = rm_.GetString("20133");
					sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
					sc_.LabelList[2].Value = rm_.GetString("20134");
					sc_.LabelList[2].FontColor = System.Drawing.Color.Black;
					sc_.ButtonList[0].Enabled = false;
					sc_.CmdButtonList[2].Enabled = false;
					setData();

					//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
					writeLog();
				}
			}
			else
			{
				// The user declined, so only the cancellation is logged.
				log_.write_log(Title, rm_.GetString("20140") + ", " + rm_.GetString("10080"));
			}
			return result;
		}

		/// <summary>
		/// 入力ﾓｰﾄﾞｸﾘｱ
		/// </summary>
		/// <returns>
		/// 0:入力ﾓｰﾄﾞなし又はｸﾘｱ完了, 1:ｷｬﾝｾﾙ, 2:通信ｴﾗｰ
		/// </returns>
		public override int clearInputMode2()
		{
			// rc starts at 2, so a failed status read falls straight through and reports a
			// communication error.
			int rc = 2;
			bool result = true;
			com_ = (SCTCommunication)comStack_;

			db_ = (SCTDatabase)comStack_.db;
			ulong ref_val = 0;
			// The second status is re-read only when db_.gs equals 1; otherwise the cached
			// db_.status2 is used as it is.
			if (db_.gs == 1)
			{
				comStack_.showProgress(1);
				if (!com_.read_second_status(true, 1, out ref_val))
				{
					result = false;
				}
				comStack_.closeProgress();
			}
			if (result)
			{
				byte status_2 = db_.status2[1];

				int in_status_dp = (status_2 & 0x10) >> 4;	// △P(差圧)入力状態
				int in_status_pp = (status_2 & 0x20) >> 5;	// PP(静圧)入力状態
				int in_status_pt = (status_2 & 0x40) >> 6;	// PT(温度)入力状態

				// When no item is in input mode the method returns 0 without asking.
				if ((in_status_dp == 1) || (in_status_pp == 1) || (in_status_pt == 1))
				{
					// An OK/Cancel prompt with Cancel as the default; only OK continues to the
					// clear commands.
					if (CommonCommand.QuestionMessage(rm_.GetString("20269"), "", MessageBoxButtons.OKCancel,
											MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log_.write_log(Title, rm_.GetString("20269") + ", " + rm_.GetString("10232"));	//'推奨確定

						// Four steps: three clears, whether sent or skipped, and one status read.
						comStack_.showProgress(4);
						com_.JudgeErrFlg = true;
						com_.ThrowState = new long[]{1024L};

						bool cont = true;
						if (in_status_dp == 1)
						{
							if (!com_.clr_dp_input_mode(1, out ref_val))
							{
								if (com_.ThrowErrFlg)
								{
									comStack_.setProgressValue();
								}
								else
								{
									cont = false;
								}
							}
						}
						else
						{
							comStack_.setProgressValue();
						}

						if (cont)
						{
							if (in_status_pp == 1)
							{
								if (!com_.clr_pp_input_mode(1, out ref_val))
								{
									if (com_.ThrowErrFlg)
									{
										comStack_.setProgressValue();
									}
									else
									{
										cont = false;
									}
								}
							}
							else
							{
								comStack_.setProgressValue();
							}
						}

						if (cont)
						{
							if (in_status_pt == 1)
							{
								if (!com_.clr_pt_input_mode(1, out ref_val))
								{
									if (com_.ThrowErrFlg)
									{
										comStack_.setProgressValue();
									}
									else
									{
										cont = false;
									}
								}
							}
							else
							{
								comStack_.setProgressValue();
							}
						}

						// The completion entry is logged only when no clear stopped the sequence.
						if (cont)
						{
							log_.write_log(Title, rm_.GetString("20141"));
						}
						com_.JudgeErrFlg = false;
						com_.ThrowState = null;
						// rc becomes 0 only if the clears continued and the final status read
						// succeeded; otherwise it stays 2.
						if (cont && com_.read_second_status(true, 1, out ref_val))
						{
							rc = 0;
						}
						comStack_.closeProgress();
					}
					else
					{
						log_.write_log(Title, rm_.GetString("20269") + ", " + rm_.GetString("10175"));	//recommend canceled
						// The user cancelled, so input mode is left unchanged and 1 is returned.
						rc = 1;
					}
				}
				else
				{
					rc = 0;
				}
			}
			return rc;
		}
		#endregion
		#region btnView_Click

		/// <summary>
		/// 測定ﾃﾞｰﾀ表示ﾎﾞﾀﾝのｲﾍﾞﾝﾄ処理
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号</param>
		/// <returns>処理終了</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}
		#endregion
		#region btnHome_Click

		/// <summary>
		/// ホームﾎﾞﾀﾝ｢Ho｣のｲﾍﾞﾝﾄ処理
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号</param>
		/// <returns>画面遷移(0：遷移しない)</returns>
		public override int btnHome_Click(int index)
		{
			int rc;

			//ホームボタンは遷移しない
			rc = 0;

			return rc;
		}
		#endregion
		#region btnSummary_Click

		/// <summary>
		/// ﾀﾞｲｱｸﾞﾎﾞﾀﾝ｢Di｣のｲﾍﾞﾝﾄ処理
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号</param>
		/// <returns>
		///	戻り値として画面遷移を指定する。
		///	（前画面に戻るように指定する。）
		/// </returns>
		public override int btnSummary_Click(int index)
		{
			// The code from clearInputMode2 is returned unchanged as the transition value. A
			// communication error (2) also shows the back-home message first.
			int rc = clearInputMode2();
			if (rc == 2)
			{
				backHome();
			}
			return rc;

		}
		#endregion
		#region btnSetting_Click

		/// <summary>
		/// ｾｯﾃｨﾝｸﾞﾎﾞﾀﾝ｢SET｣のｲﾍﾞﾝﾄ処理
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝ番号</param>
		/// <returns>
		///	戻り値として画面遷移を指定する。
		///	（前画面に戻るように指定する。）
		/// </returns>
		public override int btnSetting_Click(int index)
		{
			// Same sequence as btnSummary_Click: clear input mode before leaving, and report a
			// communication error with the back-home message.
			int rc = clearInputMode2();
			if (rc == 2)
			{
				backHome();
			}
			return rc;
		}
		#endregion
		#region 各種処理メソッド

		/// <summary>
		/// 画面ｺﾝﾄﾛｰﾙﾏﾈｰｼﾞｬ(表示)に指示するための処理
		/// </summary>
		void setData()
		{
			// Formats the raw fields through db_ using the current units and copies the raw values
			// into InputVal* for the support dialog and the session.
			db_ = (SCTDatabase)comStack_.db;


			sc_.LabelList[5].Value = db_.getCompCoef(comp_coef_);
			sc_.LabelList[6].Value = db_.getOutput(ot_);

			sc_.LabelList[7].Value = db_.getUnitName_DP(db_.Unit_DP);
			sc_.LabelList[8].Value = db_.getUnitName_PP(db_.Unit_PP);
			sc_.LabelList[9].Value = db_.getUnitName_PT(db_.Unit_PT);

			sc_.TextBoxList[0].Value = db_.getInput_DP(input_dp_);
			sc_.TextBoxList[1].Value = db_.getInput_PP(db_.Unit_PP, input_pp_);
			// For saturated steam the PT caption and box are disabled, the box shows fixed
			// resource text and the PT unit is hidden. The else branch does not re-enable them.
			if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
			{
				sc_.LabelList[2].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
				sc_.TextBoxList[2].Enabled = false;
				sc_.LabelList[9].Visible = false;
			}
			else
			{
				sc_.TextBoxList[2].Value = db_.getInput_PT(db_.Unit_PT, input_pt_);
			}

			InputValDP = input_dp_;
			InputValPP = input_pp_;
			InputValPT = input_pt_;

			//	--- △Ｐ ---
			byte status_2 = db_.status2[1];
			// Only clear bits are acted on, by setting the caption text and black colour. Captions
			// whose bits are set are left as they are, and no button state changes here.
			int dp_status = (status_2 & 0x10) >> 4;
			if (dp_status == 0)
			{
				sc_.LabelList[0].Value = rm_.GetString("20132");
				sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
			}

			//	--- ＰＰ ---
			int pp_status = (status_2 & 0x20) >> 5;
			if (pp_status == 0)
			{
				sc_.LabelList[1].Value = rm_.GetString("20133");
				sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
			}

			//	--- ＰＴ ---
			int pt_status = (status_2 & 0x40) >> 6;
			if (pt_status == 0)
			{
				sc_.LabelList[2].Value = rm_.GetString("20134");
				sc_.LabelList[2].FontColor = System.Drawing.Color.Black;
			}
		}

		/// <summary>
		/// Rebuilds the screen from the session strings. Unlike setData it also paints set items
		/// orange and enables the clear button for them.
		/// </summary>
		void setLocalData()
		{
			db_ = (SCTDatabase)comStack_.db;

			sc_.LabelList[5].Value = compCoef_;
			sc_.LabelList[6].Value = outputVal_;

			sc_.LabelList[7].Value = db_.getUnitName_DP(db_.Unit_DP);
			sc_.LabelList[8].Value = db_.getUnitName_PP(db_.Unit_PP);
			sc_.LabelList[9].Value = db_.getUnitName_PT(db_.Unit_PT);

			sc_.TextBoxList[0].Value = inputDP_;
			sc_.TextBoxList[1].Value = inputPP_;

			if (db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
			{
				sc_.LabelList[2].Enabled = false;
				sc_.TextBoxList[2].Value = rm_.GetString("10212");
				sc_.TextBoxList[2].Enabled = false;
				sc_.LabelList[9].Visible = false;

			}
			else
			{
				sc_.TextBoxList[2].Value = inputPT_;
			}

			byte status_2 = db_.status2[1];

			//	--- △Ｐ ---
			int dp_status = (status_2 & 0x10) >> 4;
			if (dp_status == 0)
			{
				sc_.LabelList[0].Value = rm_.GetString("20132");
				sc_.LabelList[0].FontColor = System.Drawing.Color.Black;
			}
			else
			{
				sc_.LabelList[0].Value = rm_.GetString("20135");
				sc_.LabelList[0].FontColor = System.Drawing.Color.Orange;
				sc_.CmdButtonList[2].Enabled = true;
			}

			//	--- ＰＰ ---
			int pp_status = (status_2 & 0x20) >> 5;
			if (pp_status == 0)
			{
				sc_.LabelList[1].Value = rm_.GetString("20133");
				sc_.LabelList[1].FontColor = System.Drawing.Color.Black;
			}
			else
			{
				sc_.LabelList[1].Value = rm_.GetString("20136");
				sc_.LabelList[1].FontColor = System.Drawing.Color.Orange;
				sc_.CmdButtonList[2].Enabled = true;
			}

			//	--- ＰＴ ---
			int pt_status = (status_2 & 0x40) >> 6;
			// The coefficient button is evaluated only after all three captions are painted,
			// because getOutputCalcBtnEnabled picks the item by caption colour.
			if (pt_status == 0)
			{
				sc_.LabelList[2].Value = rm_.GetString("20134");
				sc_.LabelList[2].FontColor = System.Drawing.Color.Black;
			}
			else
			{
				sc_.LabelList[2].Value = rm_.GetString("20137");
				sc_.LabelList[2].FontColor = System.Drawing.Color.Orange;
				sc_.CmdButtonList[2].Enabled = true;
			}

			//３項目の処理が終わった後、実行
			sc_.ButtonList[0].Enabled = getOutputCalcBtnEnabled();
	
		}

		/// <summary>
		/// ﾊﾞｯｸﾎｰﾑ処理
		/// </summary>
		void backHome()
		{
			// Shows the back-home message and logs that it was acknowledged.
			CommonCommand.InformationMessage(rm_.GetString("20204"), "");
			log_.write_log(Title, rm_.GetString("20204") + ", " + rm_.GetString("10232"));
		}

		/// <summary>
		/// 通信ﾛｸﾞを動作ﾛｸﾞﾊﾟﾈﾙに書込む処理
		/// </summary>
		void writeLog()
		{
			// Builds one log line of caption, value and unit for each item, then the coefficient
			// and the flow. Example: "DPcap 12.3 kPa, PPcap 0.50 MPa, Coefcap 1.002, Flowcap 100
			// unit".
			string stt = "";

			//項目毎の情報を編集する(DP)
			string sts = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value + " " + sc_.LabelList[7].Value;

			//項目毎の情報を編集する(PP)
			string stp = ", "+ sc_.LabelList[1].Value + " " + sc_.TextBoxList[1].Value + " " + sc_.LabelList[8].Value;

			//項目毎の情報を編集する(PT)
			string stg = ", "+ sc_.LabelList[2].Value + " " + sc_.TextBoxList[2].Value + " " + sc_.LabelList[9].Value;

			//校正係数情報を編集する
			string stf = ", " + sc_.LabelList[3].Value + " " + sc_.LabelList[5].Value;

			//ｿﾌﾄｳｪｱ計測流量情報を編集する
			string stm = ", " + sc_.LabelList[4].Value + " " + sc_.LabelList[6].Value + " " + sc_.LabelList[10].Value;

			//テキストボックスの情報を操作ログに書込む
			stt = sts + stp;

			// The PT part is omitted when the PT box holds the saturated steam text set by setData
			// or setLocalData.
			if (!rm_.GetString("10212").Equals(sc_.TextBoxList[2].Value))
			{
				stt += stg;
			}

			stt += stf + stm;
			log_.write_log(Title, stt);	//ﾃﾞﾊﾞｲｽからの読込み(ﾀﾞﾐｰ入力時)
		}
		#endregion
		#region 各テキストボックス処理

		/// <summary>
		/// 各テキストボックス対応値域集計
		/// 渡された値域を保存する。
		/// </summary>
		/// <param name="index">ﾃｷｽﾄﾎﾞｯｸｽ番号(0,1,2)</param>
		public override void setInputPadInfo(int index)
		{
			// Only indexes 0 (DP) and 1 (PP) are handled. Any other index keeps the limits set in
			// designDisplay.
			string minLimit="";
			string maxLimit="";

			db_ = (SCTDatabase)comStack_.db;

			switch (index)
			{
				case 0:
					db_.checkInputLimit(db_.getMinInput_DP(), db_.getMaxInput_DP(), out minLimit, out maxLimit);
					sc_.TextBoxList[0].InputPadMin = minLimit;
					sc_.TextBoxList[0].InputPadMax = maxLimit;
					break;
				case 1:
					db_.checkInputLimit(db_.getMinInput_PP(), db_.getMaxInput_PP(), out minLimit, out maxLimit);
					sc_.TextBoxList[1].InputPadMin = minLimit;
					sc_.TextBoxList[1].InputPadMax = maxLimit;
					break;
			}
		}

		/// <summary>
		/// △Ｐ(差圧)を入力ﾓｰﾄﾞに設定する処理
		/// DP入力ﾓｰﾄﾞ設定
		/// </summary>
		/// <param name="input">△Ｐ(差圧)表示ﾃﾞｰﾀ</param>
		/// <returns>処理結果</returns>
		public override bool setInputMode_DP(double input)
		{
			// After the user confirms, the DP value is sent, then the coefficient, output and
			// second status are read back, which makes four progress steps. The results go
			// directly into comp_coef_ and ot_.
			bool result = false;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			if (CommonCommand.QuestionMessage(rm_.GetString("20155"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20155") + ", " + rm_.GetString("10079"));	//ﾀﾞﾐｰ入力設定開始

				comStack_.showProgress(4);
				ulong ref_val = 0;
				if (com_.set_dp_input_mode(1, input, out ref_val))
				{
					if (com_.read_comp_coef(true, 1, out ref_val, out comp_coef_))
					{
						if (com_.readOutput(1, out ref_val, out ot_))
						{
							if (com_.read_second_status(true, 1, out ref_val))
							{
								result = true;
							}
						}
					}
				}
				comStack_.closeProgress();

				if (result)
				{
					// The caption is turned orange before getOutputCalcBtnEnabled runs, because it
					// chooses the item by caption colour.
					sc_.LabelList[0].Value = rm_.GetString("20135");
					sc_.LabelList[0].FontColor = System.Drawing.Color.Orange;
					// Only the coefficient and output labels are refreshed; the input boxes are
					// left as they are.
					setOutputCoef();

					sc_.ButtonList[0].Enabled = getOutputCalcBtnEnabled();
					sc_.CmdButtonList[2].Enabled = true;

					//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
					writeLog();
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20155") + ", " + rm_.GetString("10080"));	//ﾀﾞﾐｰ入力設定中止
			}
			return result;
		}

		/// <summary>
		/// ＰＰ(静圧)を入力ﾓｰﾄﾞに設定する処理
		/// PP入力ﾓｰﾄﾞ設定
		/// </summary>
		/// <param name="input">ＰＰ(静圧)表示ﾃﾞｰﾀ</param>
		/// <returns>処理結果</returns>
		public override bool setInputMode_PP(double input)
		{
			// Same flow as setInputMode_DP, for static pressure and caption 1.
			bool result = false;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			if (CommonCommand.QuestionMessage(rm_.GetString("20156"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20156") + ", " + rm_.GetString("10079"));	//ﾀﾞﾐｰ入力設定開始

				comStack_.showProgress(4);
				ulong ref_val = 0;
				if (com_.set_pp_input_mode(1, input, out ref_val))
				{
						if (com_.read_comp_coef(true, 1, out ref_val, out comp_coef_))
						{
							if (com_.readOutput(1, out ref_val, out ot_))
							{
								if (com_.read_second_status(true, 1, out ref_val))
								{
									result = true;
								}
							}
						}

				}
				comStack_.closeProgress();

				if (result)
				{
					sc_.LabelList[1].Value = rm_.GetString("20136");
					sc_.LabelList[1].FontColor = System.Drawing.Color.Orange;
					setOutputCoef();

					sc_.ButtonList[0].Enabled = getOutputCalcBtnEnabled();
					sc_.CmdButtonList[2].Enabled = true;

					//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
					writeLog();
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20156") + ", " + rm_.GetString("10080"));	//ﾀﾞﾐｰ入力設定中止
			}
			return result;
		}

		/// <summary>
		/// 押したﾎﾞﾀﾝがﾀﾞﾐｰ設定(PT)と判定しｼﾘｱﾙ通信にﾃﾞｰﾀを送る処理
		/// PT入力ﾓｰﾄﾞ設定
		/// </summary>
		/// <param name="input">ＰＴ(外部温度)表示ﾃﾞｰﾀ</param>
		/// <returns>処理結果</returns>
		public override bool setInputMode_PT(double input)
		{
			// Same flow as setInputMode_DP, for temperature and caption 2.
			bool result = false;
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			if (CommonCommand.QuestionMessage(rm_.GetString("20157"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(Title, rm_.GetString("20157") + ", " + rm_.GetString("10079"));	//ﾀﾞﾐｰ入力設定開始

				comStack_.showProgress(4);
				ulong ref_val = 0;
				if (com_.set_pt_input_mode(1, input, out ref_val))
				{
					if (com_.read_comp_coef(true, 1, out ref_val, out comp_coef_))
					{
						if (com_.readOutput(1, out ref_val, out ot_))
						{
							if (com_.read_second_status(true, 1, out ref_val))
							{
								result = true;
							}
						}
					}
				}
				comStack_.closeProgress();

				if (result)
				{
					sc_.LabelList[2].Value = rm_.GetString("20137");
					sc_.LabelList[2].FontColor = System.Drawing.Color.Orange;
					setOutputCoef();

					sc_.ButtonList[0].Enabled = getOutputCalcBtnEnabled();
					sc_.CmdButtonList[2].Enabled = true;
					//通信電文ログﾊﾟﾈﾙにﾛｸﾞを書込む
					writeLog();
				}
			}
			else
			{
				log_.write_log(Title, rm_.GetString("20157") + ", " + rm_.GetString("10080"));  //ﾀﾞﾐｰ入力設定中止
			}
			return result;
		}

		/// <summary>
		/// Counts the input-mode bits. Saturated steam needs exactly one. Other formulas need
		/// exactly two, and the remaining black item then decides: PP is refused for the
		/// temperature and no-correction formulas, PT for the pressure and no-correction formulas.
		/// Example: pressure formula with DP and PP orange gives sel 2, which is refused.
		/// </summary>
		private bool getOutputCalcBtnEnabled()
		{
			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			bool isEnabled = false;
			int cnt = 0;
			byte status_2 = db_.status2[1];
			if (((status_2 & 0x10) >> 4) == 1)
			{
				cnt++;
			}
			if (((status_2 & 0x20) >> 5) == 1)
			{
				cnt++;
			}
			if (((status_2 & 0x40)>>6) == 1)
			{
				cnt++;
			}

			int fomular = db_.getFomular();
			if (fomular == SCTConstant.FOMULAR_SATURATED_STEAM && cnt == 1)
			{
				isEnabled = true;
			}

			if (fomular !=  SCTConstant.FOMULAR_SATURATED_STEAM && cnt == 2)
			{
				int sel = getCalcKind();
				// PPの計算は温度補正、補正なしの場合は不可
				bool ppDisabled = (sel == 1) &&
					(fomular == SCTConstant.FOMULAR_TEMP || fomular == SCTConstant.FOMULAR_NOT);
				// PTの計算は圧力補正、補正なしの場合は不可
				bool ptDisabled = (sel == 2) &&
					(fomular == SCTConstant.FOMULAR_PRESS || fomular == SCTConstant.FOMULAR_NOT);
				if (!ppDisabled && !ptDisabled)
				{
					isEnabled = true;
				}
			}

			// Whatever the count, the button is forced off when both the conformity and the flow
			// mode equal these resource strings.
			if(db_.getConformity().Equals(rm_.GetString("10254")) && db_.getFlowMode().Equals(rm_.GetString("10258")))
			{
				isEnabled = false;
			}
			return isEnabled;
		}

		/// <summary>
		/// Uses whatever db_ is currently set to; every caller assigns it from comStack_
		/// beforehand.
		/// </summary>
		private void setOutputCoef()
		{
			sc_.LabelList[5].Value = db_.getCompCoef(comp_coef_);
			sc_.LabelList[6].Value = db_.getOutput(ot_);
		}
		#endregion
	}
}
