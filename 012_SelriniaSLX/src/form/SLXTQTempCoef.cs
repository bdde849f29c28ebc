/*
 * Shows and edits the T・Q temperature conversion coefficient on a ScreenControl with four labels,
 * one text box and three command buttons. designDisplay builds that layout and binds com_ and db_
 * to the current communication stack, so collectdata, preCheck, setData and sendData rely on it
 * having run first. Reading goes through readCommand, which asks the device only when needed,
 * copies the database value into the text box and logs it. Writing parses the text box and sends
 * the value after the user confirms. Before leaving or reloading, preCheck compares the text box
 * with the database value and asks before discarding an edit.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// T・Q温度換算係数表示処理を行うクラスです。
    /// </summary>
    public class SLXTQTempCoef : SLXForm
    {
		/// <summary>
		/// rm_ supplies all texts. sc_ is built once in the constructor, and each designDisplay
		/// call replaces its entries.
		/// </summary>
		private ResourceManager rm_;
		// 画面表定義
		private ScreenControl sc_;
        private LogOut log_;
        private SLXDatabase db_;
        private SLXCommunication com_;
        private SessionContext session_;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SLXTQTempCoef()
		{
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            session_ = app_.getSession();
            log_ = LogOut.GetInstance();

			sc_ = GetInstance();
		}

		/// <summary>
		/// 画面描画を行います。
		/// </summary>
		/// <returns>falseを返却します。</returns>
		public override bool designDisplay()
		{
			// com_ and db_ are refreshed from comStack_ on every draw. comStack_ must be an
			// SLXCommunication whose database is an SLXDatabase for these casts to succeed.
			com_ = (SLXCommunication)comStack_;
            db_ = (SLXDatabase)comStack_.db;
			
			// ﾀｲﾄﾙ部
            title_ = rm_.GetString("10398");				// T・Q温度換算係数

			// 定義を取得
			System.Collections.ArrayList lst = new System.Collections.ArrayList();
			
			// 画面設定用データを設定

            //---------------------------------------------
            // ラベル

            float size = 9.75f;
            // When the OS language is Japanese, the first label uses size 7.75 instead of 9.75;
            // the other labels keep 9.75.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                size = 7.75f;
            }

            // [0]
            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10402")  // T・Q温度換算係数値
                , 0, null, false, "0", "", "", "", "", size);

			//---------------------------------------------
			// テキストボックス

			// [0]
			sc_.TextBoxList[0]  = new ColControl(true, true, 0, "", 0
				, null, true, "1", rm_.GetString("10402"), "0.0000", "2.500", "", 0F);			// T・Q温度換算係数値

			//---------------------------------------------
			// ラベル

			// [1]
			sc_.LabelList[1]  = new ColControl(true, true, 0, rm_.GetString("10469")		// 可能な入力範囲
				, 0, null, false, "0", "", "", "", "", 9.75F);
			// [2]
			sc_.LabelList[2]  = new ColControl(true, true, 0, rm_.GetString("10470")		// ０～１００．００
				, 0, null, false, "0", "", "", "", "", 9.75F);
			// [3]
			sc_.LabelList[3]  = new ColControl(true, true, 0, rm_.GetString("10471")		// ０以下の時はエラー
				, 0, null, false, "0", "", "", "", "", 9.75F);

			//---------------------------------------------
			// 選択ボタン
			
			// [0]
			sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038") // 戻る
				, 0, null, false, "0", "", "", "", "", 0);
			// [1]
			sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039") // 最新データ
				, 0, null, false, "0", "", "", "", "", 0);
			// [2]
			sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040") // 入力値設定
				, 0, null, false, "0", "", "", "", "", 0);

			// 返却用リストに追加
			lst.Add(sc_);

			// 返却用リストを格納
			alScreenObject = lst;

			// メニュー画面の場合は0、登録メニューの場合は1
			page = 0;

			// page 0 selects the only entry in alScreenObject, so screenControl ends up referring
			// to sc_ itself.
			screenControl = (ScreenControl)alScreenObject[page];

			return false;
		}

		/// <summary>
		/// データ収集を行います。
		/// </summary>
		/// <returns>正常動作の場合はtrueを返却する。</returns>
		public override bool collectdata()
		{
			// T・Q温度換算係数取得
            return readCommand(db_.coef_tq_readflg);
		}

        public override bool show()
        {
            return true;
        }

		/// <summary>
		/// ﾒﾆｭｰﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">ボタンインデックス。</param>
		/// <returns>0 固定値。</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">処理対象のコマンドボタンのインデックス</param>
		/// <returns> 0  処理が最後まで実行されたとき
		/// 　　　 1  処理の途中でキャンセル操作があった場合</returns>
		public override int btnCommand_Click(int index)
		{
			int result = 0;

			// Only the back button returns 1, and only when preCheck allows leaving. Reload passes
			// false to readCommand, so it always asks the device, and set sends the value without
			// a preCheck.
			switch(index)
			{
				case 0:		// 戻る
					if (preCheck(0) == 0)
					{
						prevMenu();
						result = 1;
					}
					break;
				case 1:		// 最新データ
					if (preCheck(1) == 0)
					{
						readCommand(false);
					}
					break;
				case 2:		// 入力値設定
					sendData();			// データ送信処理
					break;
			}
			return result;
		}

		/// <summary>
		/// ｺﾏﾝﾄﾞｺﾝﾎﾞﾎﾞｯｸｽの変更時の処理を行います。
		/// </summary>
		/// <param name="index">ｺﾝﾎﾞﾎﾞｯｸｽのインデックス</param>
		/// <returns>0 固定値。</returns>
		public override int selectChange(int index)
		{
			// ｺﾝﾎﾞﾎﾞｯｸｽは使用しない
			return 0;
		}

		/// <summary>
		/// Manual取得
		/// </summary>
		public override void dispManual()
		{
            String filename = getFilePath(Constant.DEVICE_SLX);
			manualShow(filename, SLXConstant.MANUAL_TQ_TEMP);
		}

		/// <summary>
		/// 入力パッド情報を設定します。使用しません。
		/// </summary>
		/// <param name="index">未使用</param>
		public override void setInputPadInfo(int index)
		{
		}

		/// <summary>
		/// ﾎｰﾑﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">未使用</param>
		/// <returns>処理終了結果を返却する。</returns>
		public override int btnHome_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// 設定ﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">未使用</param>
		/// <returns>処理終了結果を返却する。</returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// 故障診断ﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">未使用</param>
		/// <returns>処理終了結果を返却する。</returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// 表示ﾎﾞﾀﾝがｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="index">未使用</param>
		/// <returns>処理終了結果を返却する。</returns>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}

        /// <summary>
        /// 戻る前押下ボタンチェック処理。
        /// </summary>
        /// <returns>0 固定値。</returns>
        public override int checkBack()
        {
            return 0;   // 何も処理をしない 
        }

		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝ(最新ﾃﾞｰﾀ)がｸﾘｯｸされた際の処理を行います。
		/// </summary>
		/// <param name="readFlag">読込済みの場合はtrue</param>
		/// <returns></returns>
		private bool readCommand(bool readFlag)
		{
            // When readFlag is true the device is not asked and rtn stays true, so the screen is
            // simply filled from the database. collectdata passes the database's read flag, while
            // the reload button always passes false.
            bool rtn = true;

			if (!readFlag)
			{
				// ﾌﾟﾛｸﾞﾚｽを表示する
				comStack_.showProgress(1);

				// T・Q温度換算係数取得
                rtn = com_.read_coef_tq(true, 1, out ulong errcode);

				// ﾌﾟﾛｸﾞﾚｽを終了する
				comStack_.closeProgress();
			}

            // On a failed read the text box keeps its current content and nothing is logged.
            if (rtn) {
			    setData();

                //Log出力
                writeLog();
            }
            return rtn;    // データ取得結果を返す
		}

		/// <summary>
		/// 入力値設定時にデータを送信する処理を行います。
		/// </summary>
		private bool sendData()
		{
            bool rtn = true;

            // okを選ぶと通信処理開始
            DialogResult retValue = CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2);           // 記憶スイッチを押してください
            // Nothing is sent unless the user answers Yes. Both answers are logged together with
            // the prompt text.
            if (retValue == DialogResult.Yes)
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));

                // T・Q温度換算係数設定操作
                // double.TryParse uses the current culture. Text it cannot parse ends the write
                // here, before the progress display is opened.
                if (!double.TryParse(sc_.TextBoxList[0].Value.Trim(), out double coef))
                {
                    return false;
                }

                // プログレスを表示する
                comStack_.showProgress(1);

                // On success only the log is written. The text box keeps the entered text, which
                // writeLog records after trimming.
                rtn = com_.write_coef_tq(1, coef, out ulong errcode);

                // プログレスを終了する
                comStack_.closeProgress();

                if (rtn)
                {
                    // ﾛｸﾞ記録
                    writeLog();
                }
            }
            else
            {
                log_.write_log(Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }

            return rtn;
        }

		/// <summary>
		/// SLXｵﾌﾞｼﾞｪｸﾄに収集に成功したﾃﾞｰﾀをｾｯﾄする(1行目)。
		/// </summary>
		private void setData()
		{
			// T・Q温度換算係数
            sc_.TextBoxList[0].Value = db_.getTQTempCoef();
		}

		/// <summary>
		/// ログ出力処理
		/// </summary>
		private void writeLog()
		{
			// ログ出力
			string log = sc_.LabelList[0].Value + " " + sc_.TextBoxList[0].Value.Trim();
			// The entry has the form "<label 0 text> <trimmed text box value>".
			log_.write_log(Title, log);
		}

		/// <summary>
		/// 前処理チェックを行う。
		/// </summary>
		/// <returns></returns>
		private int preCheck(int msgNo)
		{
			int result = 0;
			bool chgFlg = true;

			string tqTempCoef = db_.getTQTempCoef();
			// This is an exact string match, so a numerically equal value written differently
			// still counts as changed. For example, "1.25" against a database string "1.2500"
			// prompts.
			if (tqTempCoef.Equals(sc_.TextBoxList[0].Value))
			{
				// DBと同じ場合は確認を行わない。
				chgFlg = false;
			}
			// 値が違う場合は確認を行う。
			if (chgFlg)
			{
				result = CheckMsg(msgNo);
			}

			return result;
		}

		/// <summary>
		/// 確認ﾒｯｾｰｼﾞを表示する
		/// </summary>
		private int CheckMsg(int msgNo)
		{
			int result = 0;
			string message = "";
			// msgNo 0 is used by the back and navigation buttons, and 1 by reload. Any other value
			// shows the question with an empty message.
			switch (msgNo)
			{
				case 0:// 戻る前確認
					message =  rm_.GetString("10165");
					break;
				case 1://最新データ前確認
					message = rm_.GetString("10341");
					break;
			}

			DialogResult retValue = CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2);           // 対象が異なります。データを破棄しますか？
			// Yes returns 0 and any other answer returns 1. btnCommand_Click then skips the
			// action, and the navigation handlers return the 1 as their result.
			if (retValue == DialogResult.Yes)
			{
				log_.write_log(title_, message + ", " + rm_.GetString("10079"));         // はい
			}
			else
			{
				log_.write_log(title_, message + ", " + rm_.GetString("10080"));         // いいえ
				result = 1;
			}
			return result;
		}

        /// <summary>
        /// 前画面に遷移が行われます。
        /// </summary>
        protected void prevMenu()
        {
            // 前画面表示状態に遷移する
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

		/// <summary>
		/// 画面表示作成用オブジェクトを作成します。
		/// </summary>
		/// <returns>画面表示作成用オブジェクト</returns>
		private ScreenControl GetInstance()
		{
			// These array sizes fix the layout at 4 labels, 1 text box and 3 command buttons,
			// which match the indexes designDisplay fills.
			ScreenControl sc = new ScreenControl();

			sc.LabelList	= new ColControl[4];
			sc.TextBoxList  = new ColControl[1];
			sc.CmdButtonList = new ColControl[3];

			return sc;
		}
    }
}
