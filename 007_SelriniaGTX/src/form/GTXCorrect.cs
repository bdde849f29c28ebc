/*
 * Drives a correction screen that reads a device's output and input values through the shared
 * communication stack. It shows them in two text labels next to a unit label, and runs correction
 * commands chosen from the top menu. Each menu action asks for confirmation, logs the answer, and
 * sends its commands between showProgress and closeProgress. On success it offers to re-read the
 * values through collectdata5, which feeds DataSet. collectdata first checks output mode in the
 * refreshed status and may clear it before displaying. Input and LRV corrections also read a
 * correction value back and put it, with a timestamp, at the top of a per-device history text
 * file.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXロジック補正画面クラス
	/// </summary>
	public class GTXCorrect : CorrectForm
	{
		#region 定数の定義

		#endregion

		//==========================================================================
		//ローカル変数定義
		//--------------------------------------------------------------------------
		#region 変数
		private const string STR_HISTORY_DIR = "\\My Documents\\CPadCorrGtx";
		/// <summary>
		/// Device resource table taken from the application attributes in the constructor; almost
		/// every message, caption and log text on this screen is looked up from it by numeric key,
		/// while writeHistory uses a second table for its error texts.
		/// </summary>
		private ResourceManager rm;

		private LogOut log;
		
		//出力単位変更フラグ
		private bool unitChgFlg = false;

		#endregion
		
		/// <summary>
		/// 初期化
		/// </summary>
		public GTXCorrect() : base()
		{
			// The constructor body runs after base(), so app_ has to be usable by then for this
			// lookup.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			//ログ出力処理
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// データ表示
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			// Displays nothing and returns false; the value labels are filled by DataSet instead.
			return false;
		}
		/// <summary>
		/// データ取集
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool collectdata()
		{
			// Despite its name, true means the read sequence succeeded and the values may be
			// shown; false sends the screen back through btnCommand_Click(1).
			bool bErrFlg = false;
			ulong iErrCode = 0;
			float flowrate = 0;
			float flowpoint = 0;
			bool backFlg = false;
			// The stack's database is cast to GTXDatabase; any other database type throws
			// InvalidCastException here.
			GTXDatabase db = (GTXDatabase)comStack_.db;

			//プログレス処理開始
			comStack_.showProgress(6);

			//(1)流量コマンド送信
			if(comStack_.readOutput(1,out iErrCode,out flowrate))
			{
				//(2)小数点位置取得コマンド送信
				if(comStack_.readInput(1,out iErrCode,out flowpoint))
				{
					// Bit 0 of db.gs decides whether the output-mode check runs. For example, gs =
					// 5 gives 5 & 1 = 1, so status is read and tested; gs = 4 gives 0 and the two
					// values just read are shown directly.
					int opt_output = db.gs & 1;
					if(opt_output == 1)
					{
						//(3)ステータスリード  出力モード解除確認
						if(comStack_.readStatus(true,1, out iErrCode))
						{
							// db.status holds the status refreshed by the readStatus call just
							// above; only byte 1 is examined.
							byte[] status = db.status;

							byte b = status[1];
							int m = 0x08;		//出力モード
							int tmp = b & m;
							// Bit 0x08 of status byte 1 is the output-mode bit named in the inline
							// note. For example, b = 0x0C gives 0x0C & 0x08 = 0x08, so the user is
							// asked to clear it; b = 0x04 gives 0, so the values are shown as
							// read.
							if(m == tmp)
							{
								//出力モード解除
								if(CommonCommand.QuestionMessage(rm.GetString("10319"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
								{
									log.write_log(base.Title, rm.GetString("10319") + "\n" + rm.GetString("10079"));
									//クリアモードを実行
									if(comStack_.clr_output_mode(1,out iErrCode))
									{
										//実出力取得
										if(comStack_.readInput(1,out iErrCode,out flowpoint))
										{
											//実流量取得
											if(comStack_.readOutput(1,out iErrCode,out flowrate))
											{
												// After clearing, input and output are read again so
												// the display shows the values taken after the
												// clear; backFlg records that a clear happened so it
												// can be logged after progress closes.
												backFlg = true;
												bErrFlg = true;
											}
										}
									}
								}
								else
								{
									// Declining leaves bErrFlg false, so once progress closes the
									// screen returns through btnCommand_Click(1).
									log.write_log(base.Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
									comStack_.setProgressValue(100);
								}
							}
							else
							{
								comStack_.setProgressValue(100);
								bErrFlg = true;
							}
						}

					}
					else
					{
						comStack_.setProgressValue(100);
						bErrFlg = true;
					}
				}
			}

			//プログレス終了処理
			comStack_.closeProgress();


			// Values are displayed only on success and only when the last command left iErrCode at
			// 0; a failed read anywhere leaves bErrFlg false and leaves the screen.
			if(bErrFlg)
			{
				if(backFlg)
				{
					//出力モード解除変わり
					log.write_log(base.Title, rm.GetString("10227"));

				}

				//データ表示
				if(iErrCode == 0)
				{
					// Output and Input are stored on the base form before DataSet formats them
					// into labels 4, 7 and 8.
					base.Output = flowrate;
					base.Input = flowpoint;
					DataSet(flowrate,flowpoint);
				}
			}
			else
			{
				// Same path as the back command: prevMenu returns to the previous menu.
				btnCommand_Click(1);
			}
			return bErrFlg;
		}

		//補正用のデータ採取処理
		private bool collectdata5()
		{
			bool bErrFlg = false;
			// Re-reads output and then input after a correction. As in the other collect methods,
			// the showProgress argument matches the number of commands this path can send: 2 here,
			// 6 in collectdata, 3 in collectdata7.
			comStack_.showProgress(2);

			ulong iErrCode = 0;
			float flowrate = 0;
			float flowpoint = 0;
			if(comStack_.readOutput(1,out iErrCode,out flowrate))
			{
				if(comStack_.readInput(1,out iErrCode,out flowpoint))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			//データ表示
			if(iErrCode == 0)
			{
				base.Output = flowrate;
				base.Input = flowpoint;
				DataSet(flowrate,flowpoint);
			}

			// The labels are refreshed from iErrCode alone, separately from this return value,
			// which is true only when both reads succeed.
			return bErrFlg;
		}

		//[ST-NO040]---ADD-START----------
		public bool collectdata6()
		{
			bool bErrFlg = false;

			comStack_.showProgress(2);

			// Sends recovery_reset and then re-reads status; the operation is logged only when
			// both succeed.
			if(comStack_.recovery_reset(true,1,out ulong iErrCode))
			{
				if(comStack_.readStatus(true,1,out iErrCode))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			//操作ログ出力
			if(bErrFlg)
			{
				correspond_write_log(rm.GetString("10371"));
			}
			return bErrFlg;
		}
		//[ST-NO040]---ADD-E N D----------

		private bool collectdata7()
		{
			// Reached from the command bar's Clear case. Reads output, input and then the
			// pressure-unit setting before DataSet redraws label 8 from db.meter_realunit. The
			// cast gives access to read_real_pressure_unit.
			GTXCommunication com = (GTXCommunication)comStack_;

			bool bErrFlg = false;

			//プログレス処理開始
			comStack_.showProgress(3);

			ulong iErrCode = 0;
			float flowrate = 0;
			float flowpoint = 0;
			if(comStack_.readOutput(1,out iErrCode,out flowrate))
			{
				if(comStack_.readInput(1,out iErrCode,out flowpoint))
				{
					if(com.read_real_pressure_unit(true,1,out iErrCode))
					{
						bErrFlg = true;
					}
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			//データ表示
			if(iErrCode == 0)
			{
				base.Output = flowrate;
				base.Input = flowpoint;
				DataSet(flowrate,flowpoint);
			}

			return bErrFlg;
		}

		/// <summary>
		/// 画面表示情報設定
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			GTXDatabase db = (GTXDatabase)comStack_.db;
			string strPreUnit = "";
			// Initial caption for the unit label 8; DataSet recomputes it from the same field on
			// every refresh.
			strPreUnit = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT,db.meter_realunit);


			//タイトル設定	ロジック補正
			title_ = rm.GetString("10065");

			//ボタン名称設定
			base.topButton[0] = new ColControl(rm.GetString("10113"),"",ColControl.DSP_BUTTON,true,0,null);
			// btnMenu_Click handles cases 1 to 4 and 14, each one above the slot numbers filled
			// here.
			base.topButton[1] = new ColControl(rm.GetString("10114"),"",ColControl.DSP_BUTTON,true,0,null);
			base.topButton[2] = new ColControl(rm.GetString("10115"),"",ColControl.DSP_BUTTON,true,0,null);
			base.topButton[3] = new ColControl(rm.GetString("10369"),"",ColControl.DSP_BUTTON,true,0,null);//[ST-NO040]---ADD---
			base.topButton[13] = new ColControl(rm.GetString("10116"),"",ColControl.DSP_BUTTON,true,0,null);

			//ボタンの使用可能有無
			base.ButtonEnabled = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true};

			//ボタン名称設定
			base.commandButton[0] = new ColControl(rm.GetString("10038"),"",ColControl.DSP_BUTTON,true,0,null);//STOP
			// btnCommand_Click handles cases 1, 2 and 4, each one above these command slots.
			base.commandButton[1] = new ColControl(rm.GetString("10039"),"",ColControl.DSP_BUTTON,true,0,null);//START
			base.commandButton[3] = new ColControl(rm.GetString("10041"),"",ColControl.DSP_BUTTON,true,0,null);//ESC

			//ラベル表示
			base.label[3] = new ColControl(rm.GetString("10008"),"",ColControl.DSP_LBL,true,0,null);
			// Labels 4 and 7 are text boxes that DataSet fills with the output and input values,
			// and label 8 holds the unit. Labels 3, 5 and 6 carry fixed captions, whose keys
			// write_log reuses.
			base.label[4] = new ColControl("","",ColControl.TXTBOX,true,0,null);

			base.label[5] = new ColControl(rm.GetString("10013"),"",ColControl.DSP_LBL,true,0,null);
			base.label[6] = new ColControl(rm.GetString("10009"),"",ColControl.DSP_LBL,true,0,null);
			base.label[7] = new ColControl("","",ColControl.TXTBOX,true,0,null);
			base.label[8] = new ColControl(strPreUnit,"",ColControl.DSP_LBL,true,0,null);

			return true;
		}
		
		#region イベント処理 //////////////////////////////////////////

		/// <summary>
		/// 初期ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			// Every case returns 0, so menu actions never ask the caller to change screens.
			switch( index )
			{
				//補正値入力
				case 1:
					btnMenuClick1();
					break;
				//入出力補正
				case 2:
					btnMenuClick2();
					break;
				//スパン補正
				case 3:
					btnMenuClick3();
					break;

				//[ST-NO040]---ADD-START----------
				case 4:
					//リカバリ・リセット
					btnMenuClick4();
					break;
				//[ST-NO040]---ADD-E N D----------

				//補正値リセット
				case 14:
					btnMenuClick14();
					break;
			}
			return 0;
		}
		/// <summary>
		/// 操作ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			// Only case 1 returns 1, after prevMenu; every other index returns 0.
			switch( index )
			{
				//戻る
				case 1:
					//前画面のメニュー番号を返す(１：設定メニュー)
					base.prevMenu();

					return 1;
				//Clear
				case 2:
					// Clear re-reads output, input and pressure unit through collectdata7.
					collectdata7();
					break;
				//退避
				case 4:
					base.nonVol();
					break;
				default:
					break;
			}
			return 0;
		}
		/// <summary>
		/// 選択変更時処理
		/// </summary>
		/// <returns>0固定</returns>
		public override int selectChange()
		{
			return 0;
		}
		#endregion

		//==========================================================================
		//イベント処理
		//--------------------------------------------------------------------------
		#region イベント処理
		/// <summary>
		/// 補正値入力処理 
		/// </summary>
		private void btnMenuClick1()
		{
			//補正値入力確認用メッセージ表示
			if(CommonCommand.QuestionMessage(rm.GetString("10117"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Each confirmation is logged as the question text joined to one of two answer
				// keys, one per branch; the same pattern repeats in every menu handler.
				correspond_write_log(rm.GetString("10117") + ", " + rm.GetString("10079"));
				// データ取集
				collectInput();
			}
			else
			{
				correspond_write_log(rm.GetString("10117") + ", " + rm.GetString("10080"));
			}
		}
		
		/// <summary>
		/// 入出力補正処理
		/// </summary>
		/// <returns></returns>
		public bool collectInput()
		{
			bool bErrFlg = false;

			//データ取得
			ulong iErrCode = 0;
			float flrate = 0.0f;
			double flreadrate = comStack_.db.lrv.FLP2Double();
			double flspanrate = comStack_.db.span.FLP2Double();
			float readerr = 0.0f;
			bool corrFlg = false;
			bool backFlg = false;

			GTXDatabase db = (GTXDatabase)comStack_.db;

			//プログレス処理開始
			comStack_.showProgress(3);

			//２点目読み込み
			if(comStack_.readInput(1,out iErrCode,out flrate))
			{
				// Correction continues only when the read also left iErrCode at 0.
				if(iErrCode == 0)
				{

					//読み込んだ値の絶対値が0.05を超えるならば
					//『LRV・SPAN範囲外です。続けて補正値追加を行いますか？』
					//と言う確認メッセージを表示
					if(Math.Abs(flrate) > 0.05)
					{
						// The test is on the absolute reading. For example, 0.04 passes silently,
						// while -0.06 asks the user whether to go on.
						if(CommonCommand.QuestionMessage(rm.GetString("10122"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10079"));
						}
						else
						{
							correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10080"));
							//プログレス終了処理
							comStack_.closeProgress();

							// This early return closes progress itself because the shared
							// closeProgress below is skipped.
							return bErrFlg;
						}
					}					

					//補正値（入出力）追加処理
					if(comStack_.correct_input(1, out iErrCode))
					{
						// backFlg is set as soon as correct_input succeeds, so its log entry is
						// written even if reading the correction value back fails.
						backFlg = true;
						//補正値入力後の補正係数列取得
						if(comStack_.read_errat0_data(true,1, out iErrCode, out readerr))
						{
							// The history file is written only when the correction value was read
							// back into readerr.
							corrFlg = true;
							bErrFlg = true;
						}
					}
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			if(backFlg)
			{
				//出力モード解除変わり
				correspond_write_log(rm.GetString("10123"));
			}
			
			if(corrFlg)
			{
				//補正値（入出力）更新履歴テキスト作成
				writeHistory(readerr);
			}

			// After a successful correction, the user may re-read the displayed values through
			// collectdata5.
			if(bErrFlg)
			{
				//補正値（入出力）追加確認メッセージ
				if(CommonCommand.QuestionMessage(rm.GetString("10121"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
					//データ取集(前の画面から再取得)
					collectdata5();
				}
				else
				{
					correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
				}
			}
			return bErrFlg;
		}

		/// <summary>
		/// LRV調整
		/// </summary>
		private void btnMenuClick2()
		{
			if(CommonCommand.QuestionMessage(rm.GetString("10118"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				correspond_write_log(rm.GetString("10118") + ", " + rm.GetString("10079"));
				// データ取集
				collectLRV();
			}
			else
			{
				correspond_write_log(rm.GetString("10118") + ", " + rm.GetString("10080"));
			}
		}
		

		/// <summary>
		/// LRV調整
		/// </summary>
		/// <returns></returns>
		public bool collectLRV()
		{
			bool bErrFlg = false;

			//データ取得
			ulong iErrCode = 0;
			float flrate = 0.0f;
			double flreadrate = comStack_.db.lrv.FLP2Double();
			double flspanrate = comStack_.db.span.FLP2Double();
			float readerr = 0.0f;
			bool corrFlg = false;
			bool backFlg = false;
			

			GTXDatabase db = (GTXDatabase)comStack_.db;

			//プログレス処理開始
			comStack_.showProgress(3);

			//２点目読み込み
			if(comStack_.readInput(1,out iErrCode,out flrate))
			{
				if(iErrCode == 0)
				{

					// Unlike collectInput, the reading is compared with the configured LRV rather
					// than with zero. For example, an LRV of 4.00 and a reading of 4.03 differ by
					// 0.03 and the correction goes on; a reading of 4.10 differs by 0.10 and
					// triggers the question.
					if(Math.Abs(flreadrate - flrate) > 0.05)
					{
						if(CommonCommand.QuestionMessage(rm.GetString("10122"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10079"));
						}
						else
						{
							correspond_write_log(rm.GetString("10122") + ", " + rm.GetString("10080"));
							comStack_.closeProgress();
							return bErrFlg;
						}
					}					

					//補正値（入出力）追加処理
					if(comStack_.correct_lrv(1, out iErrCode))
					{
						// Set once correct_lrv succeeds, whether or not the read-back that follows
						// succeeds.
						backFlg = true;
						//補正値入力後の補正係数列取得
						if(comStack_.read_errat0_data(true,1, out iErrCode, out readerr))
						{
							corrFlg = true;
							bErrFlg = true;
						}
					}
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			if(backFlg)
			{
				//出力モード解除変わり
				correspond_write_log(rm.GetString("10124"));
			}

			if(corrFlg)
			{
				//補正値（入出力・LRV・スパン）更新履歴テキスト作成
				writeHistory(readerr);
			}

			if(bErrFlg)
			{
				//補正値（入出力）追加確認メッセージ
				if(CommonCommand.QuestionMessage(rm.GetString("10121"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
					//データ取集(前の画面から再取得)
					collectdata5();
				}
				else
				{
					correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
				}
			}
			return bErrFlg;
		}

		/// <summary>
		/// スパン調整ボタンクリック処理
		/// </summary>
		private void btnMenuClick3()
		{
			//スパン補正確認メッセージ表示
			if(CommonCommand.QuestionMessage(rm.GetString("10119"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// The re-read offer appears only when collectdata3 returns true.
				correspond_write_log(rm.GetString("10119") + ", " + rm.GetString("10079"));
				// データ取集　スパン補正
				if(collectdata3())
				{
					//補正値（入出力）追加確認メッセージ
					if(CommonCommand.QuestionMessage(rm.GetString("10121"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
						//データ取集(前の画面から再取得)
						collectdata5();
					}
					else
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
					}
				}
			}
			else
			{
				correspond_write_log(rm.GetString("10119") + ", " + rm.GetString("10080"));
			}
		}

		//[ST-NO040]---ADD-START----------
		private void btnMenuClick4()
		{
			//リカバリ・リセット確認メッセージ表示
			if(CommonCommand.QuestionMessage(rm.GetString("10370"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				correspond_write_log(rm.GetString("10370") + ", " + rm.GetString("10079"));
				// As with span correction, the re-read offer follows only a successful
				// collectdata6.
				if(collectdata6())
				{
					//補正値（入出力）追加確認メッセージ
					if(CommonCommand.QuestionMessage(rm.GetString("10121"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
						//データ取集(前の画面から再取得)
						collectdata5();
					}
					else
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
					}
				}
			}
			else
			{
				correspond_write_log(rm.GetString("10370") + ", " + rm.GetString("10080"));
			}
		}
		//[ST-NO040]---ADD-E N D----------

		/// <summary>
		/// 補正値リセット
		/// </summary>
		private void btnMenuClick14()
		{
			//補正値リセット確認メッセージ表示
			if(CommonCommand.QuestionMessage(rm.GetString("10120"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				correspond_write_log(rm.GetString("10120") + ", " + rm.GetString("10079"));
				// The re-read offer follows only a successful collectdata4.
				if(collectdata4())
				{
					//補正値（入出力）追加確認メッセージ
					if(CommonCommand.QuestionMessage(rm.GetString("10121"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10079"));
						//データ取集(前の画面から再取得)
						collectdata5();
					}
					else
					{
						correspond_write_log(rm.GetString("10121") + ", " + rm.GetString("10080"));
					}
				}
			}
			else
			{
				correspond_write_log(rm.GetString("10120") + ", " + rm.GetString("10080"));
			}
		}
		#endregion


		//==========================================================================
		//共通処理
		//--------------------------------------------------------------------------
		#region 共通処理
		/// <summary>
		/// スパン補正
		/// </summary>
		/// <returns></returns>
		public bool collectdata3()
		{
			bool bErrFlg = false;
			comStack_.showProgress(2);

			ulong iErrCode = 0;
			if(comStack_.correct_span(1,out iErrCode))
			{
				if(comStack_.readStatus(true,1,out iErrCode))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();

			//操作ログ出力
			if(iErrCode == 0)
			{
				// The log entry depends on iErrCode being 0, not on bErrFlg.
				correspond_write_log(rm.GetString("10125"));
			}
			return bErrFlg;
		}

		/// <summary>
		/// 補正値リセット
		/// </summary>
		/// <returns></returns>
		public bool collectdata4()
		{
			bool bErrFlg = false;
			comStack_.showProgress(2);

			ulong iErrCode = 0;
			if(comStack_.correct_reset(1,out iErrCode))
			{
				if(comStack_.readStatus(true,1,out iErrCode))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();
			
			//操作ログ出力
			if(iErrCode == 0)
			{
				// Same rule as collectdata3: the log entry depends on the final iErrCode.
				correspond_write_log(rm.GetString("10126"));
			}
			return bErrFlg;
		}

		private void DataSet(float ot,float inp)
		{
			GTXDatabase db = (GTXDatabase)comStack_.db;
			string slctUnit = "";
			slctUnit = db.getOutput(ot);
			double value = System.Convert.ToDouble(slctUnit);
			// The range is inclusive. For example, 199.97 and -199.97 are shown as formatted,
			// while 199.98 or -200 shows Constant.OVER_FLOW.
			if(-199.97 <= value && 199.97 >= value)
			{
				base.label[4].Caption = slctUnit;
			}
			else
			{
				base.label[4].Caption = Constant.OVER_FLOW;
			}
			base.label[7].Caption = db.getInput(inp);
			base.label[8].Caption = db.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT,db.meter_realunit);
			// The operation log line is written only while unitChgFlg is false, and the flag is
			// cleared after every call.
			if(!unitChgFlg)
			{
				//操作ログ出力
				write_log();
			}

			unitChgFlg = false;
		}


		/// <summary>
		/// manual表示処理
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_GTX);
			base.manualShow(path, Constant.MANUAL_CORRECT);
		}

		/// <summary>
		/// メニューボタンのログを取得する
		/// </summary>
		private void write_log()
		{
			//ログ出力
			LogOut cl = LogOut.GetInstance();
			// Builds one line from the same keys as the fixed captions of labels 3, 5 and 6,
			// followed by the current captions of labels 4, 7 and 8.
			cl.write_log(
				base.Title,
				rm.GetString("10008") + " " + 
				base.label[4].Caption + " " + 
				rm.GetString("10013") + ", " + 
				rm.GetString("10009") + " " + 
				base.label[7].Caption + " " +
				base.label[8].Caption
				);
		}

		/// <summary>
		/// 補正用のログ出力
		/// </summary>
		/// <param name="str">出力対象</param>
		private void correspond_write_log(string str)
		{
			//操作ログ出力
			LogOut cl = LogOut.GetInstance();
			cl.write_log(base.Title, str);
		}

		/// <summary>
		/// 画面戻りチェック
		/// </summary>
		/// <returns></returns>
		private bool checkBack()
		{
			GTXDatabase db = (GTXDatabase)comStack_.db;
			//戻り値初期化
			bool ret= true;

			// Uses the cached status from the last readStatus without refreshing it first.
			byte[] status = db.status;

			byte b = status[1];
			int m = 0x08;		//出力モード
			int tmp = b & m;
			// Same 0x08 test on status byte 1 as in collectdata.
			if(m == tmp)
			{
				//出力モード解除
				if(CommonCommand.QuestionMessage(rm.GetString("10315"),"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
					//プログレス処理開始
					comStack_.showProgress(1);
					//出力モード解除処理
					if(!comStack_.clr_output_mode(1,out ulong iErrCode))
					{
						// Only a failed clear makes the result false; btnHome_Click returns 0
						// whatever this returns.
						ret = false;
					}
					//プログレス終了処理
					comStack_.closeProgress();

					if(ret)
					{
						//操作履歴書き込み
						log.write_log(base.Title, rm.GetString("10227"));
					}
				}
				else
				{
					log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10080"));
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// 補正値（入出力）履歴書き込みメソッド
		/// </summary>
		/// <param name="currectData">補正係数列</param>
		/// <returns></returns>
		private bool writeHistory(float currectData)
		{
			bool ret = false;
			ArrayList strList = new ArrayList();
			System.IO.FileStream	fs = null;
			string line = "";
			GTXDatabase db = (GTXDatabase)comStack_.db;
			ResourceManager selriniaRm =
				(ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			//履歴読み込み
			string filePass = "\\C_" + db.getPromNo() + "_" + db.id.TrimEnd(new char[]{});
			string readPass = STR_HISTORY_DIR + filePass;
			// The replacements apply to the whole path, and the directory part contains neither
			// character. For example, prom number A1.2 and id X/3 give the file name
			// C_A1_2_X~3.txt.
			readPass = readPass.Replace("/","~");
			readPass = readPass.Replace(".","_");
			readPass = readPass + ".txt";

			//現在日時取得
			System.DateTime date = System.DateTime.Now;
			string currentDate = date.ToString("yyyy/MM/dd HH:mm");
			// The correction value is scaled by 100, rounded to 2 places and left-padded to width
			// 7. For example, 0.0123 becomes 1.23 before padding.
			string adjustmentCode = db.ToHalfAdjust((currectData * 100),2).PadLeft(7,' ');

			// The new entry is added first, so the file keeps its newest line at the top.
			strList.Add(currentDate + adjustmentCode + "  " + rm.GetString("10361"));

			try
			{
				if (!System.IO.File.Exists(readPass))
				{
					//ディレクトリーが存在しない場合
					if (!System.IO.Directory.Exists(STR_HISTORY_DIR))
					{
						//ディレクトリーを作成
						System.IO.Directory.CreateDirectory(STR_HISTORY_DIR);
					}
					// File.Create holds the new file open without sharing, so it must be closed
					// before the writer reopens the path.
					fs = System.IO.File.Create(readPass);
				}
				else
				{
					//ファイルを開く
					fs = System.IO.File.OpenRead(readPass);
					// The same StringUtil.encode encoding is used for both reading and rewriting
					// the file.
					System.IO.StreamReader sr = new System.IO.StreamReader(fs, StringUtil.encode());

					while ((line = sr.ReadLine()) != null)
					{
						strList.Add(line);
					}

					sr.Close();
				}

				fs.Close();

				// append is false, so the file is rewritten in full from strList: the new line
				// first, then every old line.
				System.IO.StreamWriter sw = new System.IO.StreamWriter(readPass, false, StringUtil.encode());

				for(int i = 0;i < strList.Count;i++)
				{
					sw.WriteLine(strList[i].ToString());
				}

				sw.Close();

				ret = true;
			}
			catch(System.IO.IOException)//System.IO.IOExceptionは、他の入出力エラー発生時にスロー。
			{
				// Both catches show and log an error from the second resource table and leave ret
				// false. IOException has to come before Exception, or the general handler would
				// catch it first.
				CommonCommand.ErrorMessage(selriniaRm.GetString("00159"), "");
				log.write_log(base.Title, selriniaRm.GetString("00159"));
			}
			catch(System.Exception)//予期せぬ。。エラーが発生した時
			{
				CommonCommand.ErrorMessage(selriniaRm.GetString("00160"), "");
				log.write_log(base.Title, selriniaRm.GetString("00160"));
			}

			return ret;
		}

		#endregion

		/// <summary>
		/// 選択変更時の処理(使用不可)
		/// </summary>
		/// <param name="index">不使用</param>
		/// <returns>0固定</returns>
		public override int selectChange(int index)
		{
			return 0;
		}
		/// <summary>
		/// 最下ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns>0固定</returns>
		public override int btnHome_Click(int index)
		{
			int ret = 0;
			// Only index 9 does any work: it runs checkBack. Every path returns 0.
			switch( index )
			{
				//終了
				case 0:
					ret = 0;
					break;
				//戻る
				case 9:
					checkBack();
					ret = 0;
					break;
				default:
					break;
			}
			return ret;
		}
		/// <summary>
		/// 最下ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns>不可</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 最下ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns>不可</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// 最下ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns>不可</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// 現在の選択位置の検索（プルダウンメニュー)
		/// </summary>
		/// <param name="slctName">取得するユニット名称</param>
		/// <returns></returns>
		private int getSelectIndex(string slctName)
		{
			int ret = 0;
			string comboName = "";
			// Only the first matching unit counts. A name with no match also gives 0, the same as
			// a match at index 0.
			ArrayList unitDb = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			GTXDatabase db = (GTXDatabase)comStack_.db;
			
			for(int i=0;i<unitDb.Count;i++)
			{
				// Type AP devices match on selriniaSubname; all other types match on selriniaName.
				if ( "AP".Equals(db.getTypeName()) )
				{
					comboName = ((Unit)unitDb[i]).selriniaSubname;
				}
				else
				{
					comboName = ((Unit)unitDb[i]).selriniaName;
				}
				if(comboName == slctName)
				{
					ret = i;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// 現在の選択ユニットの検索（プルダウンメニュー)
		/// </summary>
		/// <param name="slctName">取得するユニット名称</param>
		/// <returns></returns>
		private Unit getSelectUnit(string slctName)
		{
			// Returns a newly constructed Unit when no name matches, so callers get an empty unit
			// rather than null.
			Unit ret = new Unit();
			string comboName = "";
			ArrayList unitDb = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			GTXDatabase db = (GTXDatabase)comStack_.db;
			
			for(int i=0;i<unitDb.Count;i++)
			{
				if ( "AP".Equals(db.getTypeName()) )
				{
					comboName = ((Unit)unitDb[i]).selriniaSubname;
				}
				else
				{
					comboName = ((Unit)unitDb[i]).selriniaName;
				}
				if(comboName == slctName)
				{
					ret = (Unit)unitDb[i];
					break;
				}
			}
			return ret;
		}
	}
}
