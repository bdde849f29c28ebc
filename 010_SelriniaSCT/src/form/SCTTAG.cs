using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// TAG画面
	/// </summary>
	public class SCTTAG : SeparateSetting
	{
		/// <summary>
		/// リソースマネージャ
		/// </summary>
		private ResourceManager rm;
		private LogOut log;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SCTTAG()
		{
			// The constructor reads app_, so app_ must already be set up before this screen is
			// created.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			this.log = LogOut.GetInstance();
		}

		#region SFC抽象化クラス継承
		/// <summary>
		/// 画面表示時の処理
		/// </summary>
		/// <returns>画面描画の有無(true:しない　false:する)</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// ボタンイベント（画面下部のボタン）
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int cmdButton_Click(int index)
		{
			int ret = index;
			switch(ret)
			{
				case 0:
					// Leaving the screen with an unsaved ID asks for confirmation first; returning
					// 0 when the user declines keeps the screen open.
					if (preCheck(0) == 0)
					{
						base.prevMenu();
						return 1;
					}
					else
					{
						return 0;
					}
				case 1:								//読込
					// Rereading would overwrite the typed ID, so the user is warned first with the
					// "not yet written" message.
					if (preCheck(1) == 0)
					{
						collectdata1();
					}
					break;
				case 2:								//計器へ書込み
					if (checkInput())
					{
						// The ID is sent in upper case and trimmed, the same text checkInput validates.
						writeTag(base.getMidValue(1).ToUpper().Trim());
					}
					break;
				case 3:
					base.nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// ボタンイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// コンボイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}
		/// <summary>
		/// ボタンイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightButton_Click(int index)
		{
			if (index == 3)
			{
				show();
			}
			return 0;
		}

		/// <summary>
		/// コンボイベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int rightCombobox_Change(int index)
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
			// All navigation buttons share the same unsaved-input check; 0 lets navigation go
			// ahead and 1 blocks it.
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
		public override int btnSummary_Click(int index)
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
	    
        private void DataSet()
        {
			SfnDatabase db = this.comStack_.db;
			// baseDBFlp is created here and then not used.
			FLP baseDBFlp = new FLP();
			
			//ｅタグ形式指定ID
			base.setMidValue(1, db.id.TrimEnd());
			writeLog();
		}


		/// <summary>
		/// 計器からのデータ収集
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
            DataSet();
			return true;
		}
        /// <summary>
        /// 計器からのデータ収集
        /// </summary>
        /// <returns></returns>
		private bool collectdata1()
		{
			bool ret = false;
			SCTDatabase db = (SCTDatabase)comStack_.db;
			ulong errCode;
			
			// Mode 0 reads the whole basic database, mode 1 reads only the ID, and any other mode
			// counts as success without reading anything.
			int mode = comStack_.Mode;		//0:pocket, 1:hand held

			comStack_.showProgress(1);
			if (mode == 1)					//ハンディの時はID番号だけ読む
			{
				if (comStack_.readId(true, 1, out errCode))
				{
					ret = true;
				}
			}
			else if (mode != 0 || comStack_.readBasicDatabase(true, 1, out errCode))	//ポケットの時は全部（eタグ・ユニット）
			{
				ret = true;
			}
			// The progress display is closed on every path, whether the read succeeded or failed.
			comStack_.closeProgress();
			
			// The screen is refreshed only on success, so a failed read leaves what the user typed
			// in place.
			if(ret)
            {
                // 画面表示項目の更新。
                DataSet();
            }
			return ret;
		}
		/// <summary>
		/// 画面デザイン
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			title_ = rm.GetString("10054");

			// データ入力欄
			createRows(1, "", SeparateSetting.RowSetting.ColControl.DataType.text, SeparateSetting.RowSetting.ColControl.DataType.label);

			// 計器項目を表示する場合
			// ｅタグIDの画面デザインを通常の設定に
			base.setTitle(0, rm.GetString("10084"));						// e-ﾀｸﾞ形式指定ID
		    
			// １～５（下部の機能ボタンの位置情報）等は機能群の欄に補足
			base.setTitle(2, rm.GetString("10294"));							// 読込
			base.setTitle(3, rm.GetString("10295"));							// 計器へ書込
			base.setTitle(4, rm.GetString("10333"));							// 全てｾｯﾄしたい場合
			base.setTitle(5, rm.GetString("10334"));							// &1は 全て連動ｾｯﾄします
			
			this.cmdButton_ = new string[] {rm.GetString("10038"),rm.GetString("10039"),rm.GetString("10040"),rm.GetString("10041")};
			
			return false;
		}

		#endregion

		/// <summary>
		/// TAG書込み処理
		/// </summary>
		/// <param name="id"></param>
		private void writeTag(string id)
		{
			// Button2 is the default, so pressing Enter by accident does not write to the device.
			if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)     // 設定値を計器へ書込みます よろしいですか
			{
				log.write_log(base.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));									// 設定値を計器へ書込みます よろしいですか, はい
				comStack_.showProgress(1);
				ulong err;
				comStack_.writeId(1, id, out err);			// ID
				comStack_.closeProgress();
				// The screen is refreshed from the database only when the write reports no error;
				// after a failure the typed value stays so it can be corrected.
				if (err == 0)
				{
                    DataSet();
				}
			}
			else
			{
				log.write_log(base.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));									// 設定値を計器へ書込みます よろしいですか,いいえ
			}
		}

		/// <summary>
		/// 送信前確認
		/// </summary>
		/// <returns>実施する場合：０、しない場合：１</returns>
		private int preCheck(int msgNo)
		{
			int ret = 0;
			SfnDatabase db = comStack_.db;
			// The device ID is trimmed at the end before comparing, because the device value may
			// carry trailing padding; the screen value is compared as typed.
			if (!db.id.TrimEnd().Equals(base.getMidValue(1)))
			{
				return CheckMsg(msgNo);
			}     
            return ret;
		}

		/// <summary>
		/// 確認メッセージの表示
		/// </summary>
		/// <param name="msgNo">メッセージ番号</param>
		/// <returns>実施する場合：０、しない場合：１</returns>
		private int CheckMsg(int msgNo)
		{
			int ret = 0;
			string msg = "";
			switch(msgNo)
			{
				case 0:
				msg = rm.GetString("10165");							// 表示したﾃﾞｰﾀ項目にはまだ新規入力値があります
					break;
				case 1:
				msg = rm.GetString("10341");							// 入力値がまだ計器へ書込まれていません
					break;
			}
			
			// Yes returns 0 (go ahead and discard the input); No returns 1 (stay), and each choice
			// is logged.
			if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				log.write_log(this.title_, msg + ", " + rm.GetString("10079"));									// はい
			}
			else
			{
				ret = 1;
				log.write_log(this.title_, msg + ", " + rm.GetString("10080"));									// いいえ
			}
			return ret;
		}

		#region 送信前Check
		/// <summary>
		/// 計器に書き込む前のチェック
		/// True: OK
		/// </summary>
		/// <returns></returns>
		private bool checkInput()
		{
			bool ret		= false;
			string msg		= "";
			
			string val		= base.getMidValue(1).ToUpper().Trim();

			// 半角のみ
			if (StringUtil.encode().GetByteCount(val) > 8){
				msg = rm.GetString("10264");							// eタグ形式指定IDは半角8文字でスペースなく入力して下さい
			}
			else
			{
				string val2 = val;
				string rangeStr;
				// Only half-width letters and digits pass; the range string returned is not used.
				if (!Check.checkHankakuEisu(val2, out rangeStr))
				{
					msg = rm.GetString("10257");						// 入力値が範囲外です。
				}
				else
				{
					ret = true;
				}
			}
			if (!ret)
			{
				CommonCommand.ErrorMessage(msg, "");
				log.write_log(base.Title, msg + ", " + rm.GetString("10232"));									// 入力値が範囲外です, OK
			}
			return ret;

		}
        #endregion

		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual()
		{
			string path = base.getFilePath(SCTConstant.DEVICE_SCT);
			base.manualShow(path, SCTConstant.MANUAL_TAG);				// マニュアル表示
		}

		/// <summary>
		/// ログ出力
		/// </summary>
		private void writeLog()
		{
			log.write_log(this.Title, base.getMidLabelCaption(1) + " " + base.getMidValue(1));						// e-ﾀｸﾞ形式指定ID
		}

		#region 再描画処理
		/// <summary>
		///　定周期で再描画処理
		/// </summary>
		public override void timerRenew()
		{
		}
		#endregion
	}
}
