/*
 * Unit-setting screen for the device's differential-pressure, static-pressure and temperature
 * units. designDisplay fills the ScreenControl sc_ with three labels, three comboboxes and four
 * command buttons. setData turns the unit codes in db_ into combobox indices. sendCommand writes
 * the chosen indices back to the device as codes and copies each into db_ only after its write
 * succeeds. preCheck compares the db_ indices with the combobox selections to find unsent edits
 * and asks for confirmation before leaving or re-reading. When the formula is saturated steam, the
 * temperature unit is disabled and is not read, written, compared or logged.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SCT.form
{
	/// <summary>
	/// 単位設定
	/// </summary>
	public class SCTUnitConf : SCTUnitConfForm
	{

		/// <summary>
		/// リソースマネージャー
		/// </summary>
		private ResourceManager rm_;
		/// <summary>
		/// Assigned in designDisplay; all later reads, writes and comparisons go through it.
		/// </summary>
		private SCTDatabase db_;
		private LogOut log_;
		/// <summary>
		/// Created in the constructor from GetInstance and filled in designDisplay; each
		/// PullDownList Listindex holds the user's current, possibly unsent, choice.
		/// </summary>
		private SCTForm.ScreenControl sc_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SCTUnitConf()
		{
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// GetInstance supplies placeholder entries in every slot; designDisplay replaces them
			// by index.
			sc_ = GetInstance();
			this.log_ = LogOut.GetInstance();
		}
		#region SFC抽象化クラス継承

		/// <summary>
		/// 画面表示時の処理
		/// </summary>
		/// <returns>画面描画の有無(true:しない　false:する)</returns>
		public override bool show()
		{
			//画面を表示する
			return false;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnHome_Click(int index)
		{
			// The bottom-bar handlers return preCheck's result: 0 lets navigation go on, 1 keeps
			// the screen.
			return preCheck(0);
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			string path = base.getFilePath(SCTConstant.DEVICE_SCT);
			base.manualShow(path, SCTConstant.MANUAL_UNIT_CONF);				// 単位設定
		}
		/*画面デザイン*/
		/// <summary>
		/// 画面のデザイン
		/// </summary>
		/// <returns>true:押された、表示しない　false:表示する</returns>
		//設定はここに
		public override bool designDisplay()
		{
			// The three lists are used in this order: differential pressure, static pressure,
			// temperature.
			string[] dpList;							// 差圧単位リスト
			string[] ppList;							// 静圧単位リスト
			string[] ptList;							// 温度単位リスト
			
			// The screen has one page, so the list holds sc_ alone.
			ArrayList array_sc = new ArrayList();		// ヘッダのデザイン順

			db_ = (SCTDatabase)comStack_.db;
			this.title_ = rm_.GetString("20124");									// 単位設定
			// リストボックスデータ作成
			dpList = db_.getSessionPressUnitList(SCTConstant.APPLICATION_UNITS_DP);
			ppList = db_.getSessionPressUnitList(SCTConstant.APPLICATION_UNITS_PP);
			ptList = db_.getSessionTempUnitList(SCTConstant.APPLICATION_UNITS_PT);

			// 差圧単位
			sc_.LabelList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20125"),0, null, false, "0", "", "", "", "", 0);
			// 静圧単位
			sc_.LabelList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20126"),0, null, false, "0", "", "", "", "", 0);
			// 温度単位
			sc_.LabelList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20127"),0, null, false, "0", "", "", "", "", 0);

			// 差圧単位Combobox
			sc_.PullDownList[0] = new SCTForm.ColControl(true, true, 0, "", db_.Unit_DP, dpList, false, "0", "", "", "", "", 0);
			// 静圧単位Combobox
			sc_.PullDownList[1] = new SCTForm.ColControl(true, true, 0, "", db_.Unit_PP, ppList, false, "0", "", "", "", "", 0);
			// 温度単位Combobox
			sc_.PullDownList[2] = new SCTForm.ColControl(true, true, 0, "", db_.Unit_PT, ptList, false, "0", "", "", "", "", 0);
			// 温度単位の式指定が蒸気圧の時は無効
			if(db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM)
				sc_.PullDownList[2].Enabled = false;

			// ボタン
			sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);	// 戻る
			sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);	// 再読込
			sc_.CmdButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);	// 計器へ送信
			sc_.CmdButtonList[3] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);	// ﾆｭｰﾍﾞﾘ

			// 入れ込んだ　
			array_sc.Add(sc_);
			// The base reads alScreenObject and page; with one page, screenControl is sc_ itself.
			alScreenObject = array_sc;
			page = 0;
			screenControl = (SCTForm.ScreenControl)alScreenObject[page];
			return false;
		}

		/// <summary>
		/// 計器からのデータ収集
		/// </summary>
		/// <returns></returns>
		//初期値の収集はここに書く
		public override bool collectdata()
		{
			// No device read here; the comboboxes are set from unit codes already held in db_.
			bool ret = true;
			// データ取りに行くメソッドあれば呼ぶ
			setData();
			// ログ出力
			this.writeLog();
			return ret;
		}

		/// <summary>
		/// 画面再描画
		/// </summary>
		//定周期の更新処理をここに書く
		public override void timerRenew()
		{
			return;
		}

		/// <summary>
		/// コンボイベント（右部）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			return 0;
		}
		
		/// <summary>
		/// ボタンイベント（右部）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;
			switch (index)
			{
				case 0:							// 戻る
					// Going back returns 2 only when nothing is unsent or the user confirms;
					// otherwise 0 keeps the screen.
					if (preCheck(0) == 0)
					{
						ret = 2;
					}
					break;
				case 1:							// 再読み込み
					// Uses message 1 so the prompt warns that the input has not yet been written
					// to the device.
					if (preCheck(1) == 0)
					{
						this.reRead();						
					}
					break;
				case 2:							// 計器へ送信
					// Sending needs no preCheck, because sendData asks its own confirmation.
					sendData();
					break;
				case 3:							// 不揮発化
					base.nonVol();
					break;
			}
			return ret;
		}

		/// <summary>
		/// 再読み込み
		/// </summary>
		private bool reRead()
		{
			bool ret = false;
			ulong errCode;
			SCTCommunication com = (SCTCommunication)this.comStack_;
			com.showProgress(3);
			// With &&, the static-pressure unit is read only after the differential-pressure read
			// succeeds.
			if (com.read_dp_unit(true, 1, out errCode) && com.read_pp_unit(true, 1, out errCode))
			{
				if(db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
				{
					if (com.read_pt_unit(true, 1, out errCode))
					{
						ret = true;
					}
				}
				else
				{
					// Called in place of the temperature read when the formula is saturated steam.
					com.setProgressValue();
					ret = true;
				}
			}
			com.closeProgress();
			// The comboboxes and the log are updated only when every required read succeeded.
			if (ret)
			{
				setData();
				this.writeLog();
			}
			return ret;
		}

		/// <summary>
		/// 送信メソッド
		/// </summary>
		private void sendData()
		{
			//計器へ送信します。よろしいですか？
			if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)    // 計器へ送信します。よろしいですか？
			{																				// はい
				log_.write_log(base.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));										// 計器へ送信します。よろしいですか？　はい
				// writeLog then records the combobox selections whether or not sendCommand
				// succeeded.
				sendCommand();
				this.writeLog();
			}
			else
			{
				log_.write_log(base.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));										// 計器へ送信します。よろしいですか？　いいえ
			}
		}

		/// <summary>
		/// 送信ボタン押下時の処理
		/// </summary>
		private bool sendCommand()
		{
			bool ret		= false;
			byte indexDP	= 0;
			byte indexPP	= 0;
			byte indexPT	= 0;
			ulong errCode;

			SCTCommunication com = (SCTCommunication)comStack_;

			com.showProgress(3);
			// 差圧単位リスト index to Code
			indexDP = db_.getIndexToCode_DP(sc_.PullDownList[0].Listindex);
			// Each write stores its index in db_ only on success. If the differential-pressure
			// write succeeds and the static-pressure write fails, Unit_DP matches its combobox but
			// Unit_PP does not, so preCheck still reports an unsent edit.
			if (com.write_dp_unit(1, indexDP, out errCode))
			{
				db_.Unit_DP = sc_.PullDownList[0].Listindex;
				// 静圧単位リスト index to Code
				indexPP = db_.getIndexToCode_PP(sc_.PullDownList[1].Listindex);
				if (com.write_pp_unit(1, indexPP, out errCode))
				{
					db_.Unit_PP = sc_.PullDownList[1].Listindex;
					if(db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
					{
						// 温度単位リスト index to Code
						indexPT = db_.getIndexToCode_PT(sc_.PullDownList[2].Listindex);
						if (com.write_pt_unit(1, indexPT, out errCode))
						{
							db_.Unit_PT = sc_.PullDownList[2].Listindex;
							ret = true;
						}
					}
					else
					{
						// Stands in for the temperature write when the formula is saturated steam.
						com.setProgressValue();
						ret = true;
					}
				}
			}
			com.closeProgress();
			return ret;
		}

		/// <summary>
		/// In saturated-steam mode the temperature combobox keeps whatever index it had.
		/// </summary>
		private void setData()
		{
			// 差圧単位リスト	Code to Index
			sc_.PullDownList[0].Listindex = db_.getCodeToIndex_DP();
			// 静圧単位リスト Code to Index
			sc_.PullDownList[1].Listindex = db_.getCodeToIndex_PP();
			// 温度単位リスト Code to Index
			if(db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
			sc_.PullDownList[2].Listindex = db_.getCodeToIndex_PT();
		}
		
		/// <summary>
		/// ログ出力
		/// </summary>
		private void writeLog()
		{
			string log_msgs = "";

			// Each entry is the label text plus the combobox item at its Listindex, so Listindex
			// must lie inside ListItem.
			log_msgs = sc_.LabelList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];										// 差圧単位 設定値
			// 静圧単位 設定値
			log_msgs = log_msgs + ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
			// 温度単位 設定値（蒸気圧の式指定以外）
			if(db_.getFomular() != SCTConstant.FOMULAR_SATURATED_STEAM)
			log_msgs = log_msgs + ", " + sc_.LabelList[2].Value + " " + sc_.PullDownList[2].ListItem[sc_.PullDownList[2].Listindex];
			log_.write_log(this.Title, log_msgs);
		}
		/*送信前確認用*/

		/// <summary>
		/// 送信前確認
		/// </summary>
		/// <returns>実施する場合：０、しない場合：１</returns>
		private int preCheck(int msgNo)
		{
			int ret = 0;
			bool checkResult = true;
			// No dialog only when both pressure indices match db_ and the temperature either
			// matches or is ignored for saturated steam; any mismatch goes to CheckMsg.
			if(db_.Unit_DP == sc_.PullDownList[0].Listindex
				&& db_.Unit_PP == sc_.PullDownList[1].Listindex)
			{
				if(db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM
					|| db_.Unit_PT == sc_.PullDownList[2].Listindex)
				checkResult = false;
			}

			if(checkResult) ret = CheckMsg(msgNo);   
			return ret;
		}

		/// <summary>
		/// 確認メッセージの表示
		/// </summary>
		/// <param name="msgNo">メッセージ番号</param>
		/// <returns>実施する場合：０、しない場合：１</returns>
		private int CheckMsg(int msgNo)
		{
			// Returns 0 when the user answers Yes and 1 otherwise; a msgNo other than 0 or 1 shows
			// an empty message.
			int ret = 0;
			string msg = "";
			switch(msgNo)
			{
				case 0:
					msg = rm_.GetString("10165");							// 表示したﾃﾞｰﾀ項目にはまだ新規入力値があります
					break;
				case 1:
					msg = rm_.GetString("10341");							// 入力値がまだ計器へ書込まれていません
					break;
			}
			
			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log_.write_log(this.title_, msg + ", " + rm_.GetString("10079"));									// はい
			}
			else
			{
				ret = 1;
				log_.write_log(this.title_, msg + ", " + rm_.GetString("10080"));									// いいえ
			}
			return ret;
		}

		#endregion
	}
}
