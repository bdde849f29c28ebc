/*
 * Drives the DAC correction screen. Choosing zero or span from the top menu sets output mode with
 * setOutMode(0) or setOutMode(1), and on success switches to a layout with up and down buttons,
 * where label 9 names the chosen correction. Up and down then send the increment or decrement
 * command, chosen by comparing label 9's caption with the two button strings. designDisplay2
 * rebuilds topButton[0] with its flag false, and both exit handlers test topButton[0].Visible to
 * tell the layouts apart. Leaving the correction layout needs confirmation and clears output mode.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXロジック補正画面クラス
	/// </summary>
	public class GTXCorrectDAC : CorrectForm
	{
		#region 定数の定義

		#endregion
		
		//==========================================================================
		//ローカル変数定義
		//--------------------------------------------------------------------------
		#region 変数
		private ResourceManager rm;
		private LogOut log;
		
		#endregion
		
		/// <summary>
		/// 初期化
		/// </summary>
		public GTXCorrectDAC() : base()
		{
			// Same setup as the logic correction screen: device resources from the app attributes
			// and the shared log instance.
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
			return false;
		}

		private void DataSet()
		{
		}

		/// <summary>
		/// データ取集
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool collectdata()
		{
			return false;
		}
		///<summary>
		/// manual表示処理
		/// </summary>
		public override void dispManual()
		{
			// Opens the DAC manual section rather than the logic-correction one used by the other
			// screen.
			string path = getFilePath(Constant.DEVICE_GTX);
			base.manualShow(path, Constant.MANUAL_CORRDAC);
		}

		/// <summary>
		/// 画面表示情報設定
		/// </summary>
		/// <returns>処理成功可否</returns>
		public override bool designDisplay()
		{
			//タイトル設定
			title_ = rm.GetString("10138");

			//ボタン名称設定
			base.topButton[0] = new ColControl(rm.GetString("10139"),"",ColControl.DSP_BUTTON,true,0,null);	//DAC-ZERO補正
			// The initial layout has only the zero and span buttons, both created with their flag
			// true, plus STOP and ESC.
			base.topButton[1] = new ColControl(rm.GetString("10140"),"",ColControl.DSP_BUTTON,true,0,null);	//DAC-SPAN補正

			//ボタン名称設定
			base.commandButton[0] = new ColControl(rm.GetString("10038"),"",ColControl.DSP_BUTTON,true,0,null);	//STOP
			base.commandButton[3] = new ColControl(rm.GetString("10041"),"",ColControl.DSP_BUTTON,true,0,null);	//ESC

			return false;
		}
		/// <summary>
		/// 画面表示情報設定
		/// </summary>
		/// <returns></returns>
		private bool designDisplay2(int btnIndex)
		{
			//タイトル設定
			title_ = rm.GetString("10138");

			//ボタン名称設定
			base.topButton[0] = new ColControl(rm.GetString("10139"),"",ColControl.DSP_BUTTON,false,0,null);//DAC-ZERO補正
			base.topButton[1] = new ColControl(rm.GetString("10140"),"",ColControl.DSP_BUTTON,false,0,null);//DAC-SPAN補正

			// Adds slots 4 and 5, which btnMenu_Click receives as cases 5 and 6 and maps to
			// fnc_inc and fnc_dec.
			base.topButton[4] = new ColControl(rm.GetString("10303"),"",ColControl.DSP_BUTTON2,true,0,null);
			base.topButton[5] = new ColControl(rm.GetString("10304"),"",ColControl.DSP_BUTTON2,true,0,null);

			//ボタン名称設定
			base.commandButton[0] = new ColControl(rm.GetString("10038"),"",ColControl.DSP_BUTTON,true,0,null);//STOP
			base.commandButton[3] = new ColControl(rm.GetString("10041"),"",ColControl.DSP_BUTTON,true,0,null);//ESC

			//各ボタンに対応するImageを表示
			if(btnIndex == 1)
			{ 
				// Label 9 takes the same resource text as the chosen button; fnc_inc and fnc_dec
				// compare against it, so this caption is the only record of which correction is
				// active. Any other btnIndex leaves label 9 unchanged.
				base.label[9] = new ColControl(rm.GetString("10139"),"",ColControl.DSP_BUTTON,true,0,null);	//DAC-ZERO補正
			}
			else if(btnIndex == 2)
			{
				base.label[9] = new ColControl(rm.GetString("10140"),"",ColControl.DSP_BUTTON,true,0,null);	//DAC-SPAN補正
			}

			return false;
		}
		
		#region イベント処理 //////////////////////////////////////////

		/// <summary>
		/// 初期ボタン処理
		/// </summary>
		/// <param name="index">ボタン位置</param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			switch( index )
			{
				//Dac-Zero OutMode設定
				case 1:
					// The dialog defaults to Cancel. The layout switches only when setOutMode
					// succeeds; on failure the initial layout stays.
					if(CommonCommand.QuestionMessage(rm.GetString("10338"),"",
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log.write_log(base.Title, rm.GetString("10338") + ", " + rm.GetString("10232"));
						//出力モード:出力モード設定(0％）実行
						bool bErrFlg = setOutMode(0);
						if(bErrFlg)
						{
							designDisplay2(1);
						}
					}
					else
					{
						log.write_log(base.Title, rm.GetString("10338") + ", " + rm.GetString("10175"));
					}
					break;
				//Dac-Span OutMode設定
				case 2:
					if(CommonCommand.QuestionMessage(rm.GetString("10339"),"",
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log.write_log(base.Title, rm.GetString("10339") + ", " + rm.GetString("10232"));
						//出力モード:出力モード設定実行
						bool bSpanFlg = setOutMode(1);
						if(bSpanFlg)
						{
							designDisplay2(2);
						}
					}
					else
					{
						log.write_log(base.Title, rm.GetString("10339") + ", " + rm.GetString("10175"));
					}
					break;
				//DAC-補正値 Up
				case 5:
					fnc_inc();
					break;
				//DAC-補正値 Down
				case 6:
					fnc_dec();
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
			int forms = 0;
			switch( index )
			{
				//補正機能終了
				case 1:
					//メイン画面に戻る
					if(base.topButton[0].Visible == true)
					{
						//前画面のメニュー番号を返す(１：設定メニュー)
						base.prevMenu();
						// A visible topButton[0] means the initial layout is showing, so the
						// screen leaves without asking.
						forms = 1;
					}
					else
					{
						if(CommonCommand.QuestionMessage(rm.GetString("10340"),"",
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button2) == DialogResult.OK)
						{
							log.write_log(base.Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
							// Leaving the correction layout clears output mode and requests the
							// logic correction screen; cancelling keeps forms at 0 and stays.
							prevMenu2();
							forms = 1;
						}
						else
						{
							log.write_log(base.Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
						}
					}
					break;

				//退避
				case 4:
					//内部データベースに書き込む
					base.nonVol();
					break;
			}
			return forms;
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

		/// <summary>
		/// メイン画面へ戻る
		/// </summary>
		/// <returns></returns>
		protected void prevMenu2()
		{
			//終了ボタンがおされた時
			//出力モード:出力解除
			clrOutMode();

			//自画面(ロジック補正)を表示
			SessionContext session = app_.getSession();
			// The next-display request is made whatever clrOutMode returned.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		//==========================================================================
		//イベント処理
		//--------------------------------------------------------------------------

		/// <summary>
		/// DAC補正値 Up
		/// </summary>
		/// <returns></returns>
		private bool fnc_inc()
		{
			// When label 9 matches neither string, nothing is sent and false is returned.
			bool bErrFlg = false;

			//選択されたボタンに対応した動作を設定
			if(label[9].Caption.Equals(rm.GetString("10139")))
			{
				//プログレス処理開始
				comStack_.showProgress(1);
				
				if(comStack_.inc_dac_zero_corr(1,out ulong iErrCode))
				{
					bErrFlg = true;
				}
				
				//プログレス終了処理
				comStack_.closeProgress();
				if(bErrFlg)
				{
					// Each of the four adjust commands is logged only when it succeeds.
					log.write_log(base.Title, rm.GetString("10141"));
				}
			}
			else if(label[9].Caption.Equals(rm.GetString("10140")))
			{
				//プログレス処理開始
				comStack_.showProgress(1);
				if(comStack_.inc_dac_span_corr(1,out ulong iErrCode))
				{
					bErrFlg = true;
				}
				//プログレス終了処理
				comStack_.closeProgress();
				if(bErrFlg)
				{
					log.write_log(base.Title, rm.GetString("10143"));
				}
			}
			return bErrFlg;
		}

		/// <summary>
		/// DAC補正値 Down
		/// </summary>
		/// <returns></returns>
		private bool fnc_dec()
		{
			bool bErrFlg = false;

			//選択されたボタンに対応した動作を設定
			if(label[9].Caption.Equals(rm.GetString("10139")))
			{
				//プログレス処理開始
				comStack_.showProgress(1);
				// Decrement mirrors fnc_inc, with its own commands and log keys.
				if(comStack_.decr_dac_zero_corr(1,out ulong iErrCode))
				{
					bErrFlg = true;
				}
				//プログレス終了処理
				comStack_.closeProgress();
				if(bErrFlg)
				{
					log.write_log(base.Title, rm.GetString("10142"));
				}
			}
			else if(label[9].Caption.Equals(rm.GetString("10140")))
			{
				//プログレス処理開始
				comStack_.showProgress(1);
				if(comStack_.decr_dac_span_corr(1,out ulong iErrCode))
				{
					bErrFlg = true;
				}
				//プログレス終了処理
				comStack_.closeProgress();
				if(bErrFlg)
				{
					log.write_log(base.Title, rm.GetString("10144"));
				}
			}
			return bErrFlg;
		}

		//==========================================================================
		//共通処理
		//--------------------------------------------------------------------------
		#region 共通処理
		/// <summary>
		/// 出力モード設定
		/// </summary>
		/// <returns></returns>
		private bool setOutMode(double output)
		{
			bool bErrFlg = false;
			comStack_.showProgress(2);
			
			ulong iErrCode;
			// Sends the requested output value and then re-reads status; true only when both
			// succeed.
			if(comStack_.set_output_mode(1,output,out iErrCode))
			{
				if(comStack_.readStatus(true,1,out iErrCode))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();
			return bErrFlg;
		}

		/// <summary>
		/// 出力モード解除
		/// </summary>
		/// <returns></returns>
		private bool clrOutMode()
		{
			bool bErrFlg = false;
			comStack_.showProgress(2);

			ulong iErrCode;
			// Same two-step pattern as setOutMode, using the clear command.
			if(comStack_.clr_output_mode(1,out iErrCode))
			{
				if(comStack_.readStatus(true,1,out iErrCode))
				{
					bErrFlg = true;
				}
			}
			//プログレス終了処理
			comStack_.closeProgress();
			return bErrFlg;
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
			// Returns 2 when the user cancels leaving the correction layout at index 9; every
			// other path returns 0, including after a confirmed clear.
			int ret = 0;

			//[終了]ボタンを選択
			if( index == 9 && base.topButton[0].Visible == false)
			{
				if(CommonCommand.QuestionMessage(rm.GetString("10340"),"",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					log.write_log(base.Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
					clrOutMode();
				}
				else
				{
					ret = 2;
					log.write_log(base.Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
				}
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
	}
}
