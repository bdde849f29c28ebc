/*
 * Shows and edits a device memo made of two 16-character fields, each stored on the device across
 * two 8-character scratch pads. collectdata and collectdata1 read scratch pads 1 to 4 through
 * comStack_. DataSet then joins pads 1 and 2 into the first text box and pads 3 and 4 into the
 * second, and logs both. writeMemo runs only after checkInput passes; it splits each field back
 * into two 8-character halves and writes pads 1 to 4 in order. Before the user leaves the screen
 * or re-reads, preCheck uses checkChange to compare the boxes with the database and asks whether
 * to go on.
 */
using System;

using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.ATT.form
{

	public class ATTMemo : CorrectForm
	{
		#region フィールド
		
		// リソースマネージャー
		private ResourceManager rm;
		/// <summary>
		/// Logger obtained once in the constructor; every log line this form writes goes through
		/// it, except that the tab prompts also log.
		/// </summary>
		private LogOut log;

		#endregion


		#region コンストラクタ
		/// <summary>
		///  コンストラクタ
		///  各リソースを引く。
		/// </summary>
		public ATTMemo():base()
		{
			// Both references are fetched once here and reused by every method. rm must hold the
			// device resource set, because every caption and message on this form is looked up in
			// it.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}
		#endregion


		#region オーバーライドメソッド
		#region 即メインメニューに戻る
		/// <summary>
		/// 表示
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool show()
		{
			// Does nothing here. The boxes are filled from the data read in collectdata, and the
			// layout comes from designDisplay.
			return false;
		}
		/// <summary>
		/// メニューボタンが押下されたとき
		/// </summary>
		/// <param name="index">メニューボタンのボタンインデックス</param>
		/// <returns>常に０</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		#endregion


		#region 基本アクション関連
		#region コマンドボタン押下
		/// <summary>
		/// コマンドボタンが押下されたとき
		/// </summary>
		/// <param name="index">コマンドボタンのボタンインデックス</param>
		/// <returns>0（成功）、1(失敗)</returns>
		public override int btnCommand_Click(int index)
		{
			// ret stays 0 in every case except a confirmed return to the main menu. There it
			// becomes 1 to report that the screen was left.
			int ret = 0;

			switch (index)
			{
				case 1:	// メインメニューに戻る
					// preCheck returns 0 when the boxes match the database or the user answers
					// Yes. Unsaved edits therefore block navigation only when the user declines.
					if (0 == preCheck(0))
					{
						prevMenu();
						ret = 1;
					}
					break;
				case 2:	// 入力値取得
					// A forced re-read. Unlike collectdata, collectdata1 ignores the per-pad read
					// flags and fetches all four pads, which replaces the boxes' contents; that is
					// why message 1 is used here.
					if (0 == preCheck(1))
					{
						collectdata1();
					}
					break;
				case 3:	// メモ書き込み
					// Nothing is written unless both fields pass checkInput. When it returns
					// false, the error has already been shown and logged.
					if (checkInput())
					{
						writeMemo();
					}
					break;
				case 4:	// 不揮発性メモリ書込み
					// nonVol is inherited and runs with no input check or change prompt.
					nonVol();
					break;
					
				default:
					break;
			}
			return ret;
		}
		#endregion
		
		#region セレクトインデックス変更(ALLVALUE受け取り)
		/// <summary>
		///  コンボボックスのセレクトインデックスが変更されたとき。
		/// </summary>
		/// <returns>常に０</returns>
		public override int selectChange()
		{
			return 0;
		}

		#endregion
		#endregion
		#endregion

		#region コレクト(コマンド3)関連
		#region 入力値を取得
		/// <summary>
		/// 入力値を取得
		/// </summary>
		/// <returns>成功（true）、失敗（false）</returns>
		public override bool collectdata()
		{
			// Pads whose read flag is already set in the database are not read again. If all four
			// flags are set, the device is not accessed and the boxes are filled from the stored
			// values.
			bool ret = true;
			ulong cmdState = 0;
			ATTDatabase db = (ATTDatabase)comStack_.db;
			if (db.scratch1_readflg &&
				db.scratch2_readflg &&
				db.scratch3_readflg &&
				db.scratch4_readflg)
			{
				ret = true;
			}
			else
			{
				//プログレスバーオン
				comStack_.showProgress(4);

				// The bar was opened with four steps, one per pad. A pad that is skipped calls
				// setProgressValue instead, so the bar still advances by one.
				if (!db.scratch1_readflg)
				{
					ret = comStack_.read_scr_pad1(true, 1, out cmdState);
				}
				else
				{
					//プログレスバーリフレッシュ
					comStack_.setProgressValue();
				}

				// Each later pad is tried only while every earlier step succeeded. After a
				// failure, the remaining pads are neither read nor counted on the bar.
				if (ret)
				{
					if (!db.scratch2_readflg)
					{
						ret = comStack_.read_scr_pad2(true, 1, out cmdState);
					}
					else
					{
						comStack_.setProgressValue();
					}
				}

				if (ret)
				{
					if (!db.scratch3_readflg)
					{
						ret = comStack_.read_scr_pad3(true, 1, out cmdState);
					}
					else
					{
						comStack_.setProgressValue();
					}
				}

				if (ret)
				{
					if (!db.scratch4_readflg)
					{
						ret = comStack_.read_scr_pad4(true, 1, out cmdState);
					}
					else
					{
						comStack_.setProgressValue();
					}
				}

				//プログレスバーオフ
				comStack_.closeProgress();
			}
			// On success the boxes are refreshed from the database. On any read failure the form
			// returns to the previous menu and reports false.
			if (ret)
			{
				DataSet();
			}
			else
			{
				prevMenu();
			}
			return ret;
		}
		#endregion

		#region 入力値を取得
		/// <summary>
		/// コレクト（）
		/// </summary>
		/// <returns>成功（true）、失敗（false）</returns>
		private bool collectdata1()
		{
			// Unlike collectdata, this method reads all four pads every time. On failure it leaves
			// the boxes unchanged and stays on this screen.
			bool ret = false;
			ulong cmdState;

			//プログレスバーオン
			comStack_.showProgress(4);

			// The short-circuit && stops at the first failed read, so later pads are not read.
			if (comStack_.read_scr_pad1(true, 1, out cmdState)
				&& comStack_.read_scr_pad2(true, 1, out cmdState)
				&& comStack_.read_scr_pad3(true, 1, out cmdState)
				&& comStack_.read_scr_pad4(true, 1, out cmdState))
			{
				ret = true;
			}

			//プログレスバーオフ
			comStack_.closeProgress();
			if (ret)
			{
				DataSet();
			}
			return ret;
		}
		#endregion

		#endregion


		#region 表示設定
		/// <summary>
		/// 表示の設定
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			// Text boxes 4 and 5 hold the two memo fields. Every other method reads and writes
			// them by these indexes, so the indexes must stay in step across the form.
			title_ = rm.GetString("10062");	// メモ

			label[10] = new CorrectForm.ColControl(rm.GetString("10011"), "", 0, true, 0, null);		//タグ番号
			textBox[4] = new CorrectForm.ColControl("", "", 2, true, 0, null);
			label[12] = new CorrectForm.ColControl(rm.GetString("10012"), "", 0, true, 0, null);		//記述
			textBox[5] = new CorrectForm.ColControl("", "", 2, true, 0, null);
			label[23] = new CorrectForm.ColControl(rm.GetString("10294"), "", 0, true, 0, null);		//推奨
			label[24] = new CorrectForm.ColControl(rm.GetString("10295"), "", 0, true, 0, null);		//数値入力のみ

			// Four command buttons are created, one for each action handled in btnCommand_Click.
			commandButton[0] = new CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);	// メインメニューに戻る
			commandButton[1] = new CorrectForm.ColControl(rm.GetString("10039"), "", 1, true, 0, null);	// 入力値取得
			commandButton[2] = new CorrectForm.ColControl(rm.GetString("10040"), "", 1, true, 0, null);	// メモ書込み
			commandButton[3] = new CorrectForm.ColControl(rm.GetString("10041"), "", 1, true, 0, null);	// 不揮発性メモリ書込み

			return false;
		}
		#endregion

		#region マニュアル
		/// <summary>
		/// マニュアルの表示
		/// </summary>
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_ATT);
			manualShow(path, Constant.MANUAL_MEMO);
		}
		#endregion

		#region その他の処理

		#region 対象テキストの取得
		/// <summary>
		/// テキストデータの取得
		/// </summary>
		private void DataSet()
		{
			// Builds each field as the first pad followed by the second pad with its trailing
			// spaces removed, then trims the end of the whole. Example: pad 1 "AB      " with an
			// all-space pad 2 gives "AB      ", which becomes "AB". Pad 1 "ABCDEFGH" with pad 2
			// "12      " gives "ABCDEFGH12".
			ATTDatabase db = (ATTDatabase)comStack_.db;

			//表示文字列
			string text1 = "";
			string text2 = "";
			//画面に表示する文
			string tmp1 = db.getScratch2().TrimEnd();
			string tmp2 = db.getScratch4().TrimEnd();
			// A second pad holding only whitespace becomes empty, so it adds nothing to the joined
			// text.
			if(tmp1.Trim().Length == 0)
			{
				tmp1 = tmp1.Trim();
			}
			if (tmp2.Trim().Length == 0)
			{
				tmp2 = tmp2.Trim();
			}
			text1 = db.getScratch1() + tmp1;
			text2 = db.getScratch3() + tmp2;

			textBox[4].Value = text1.TrimEnd();
			textBox[5].Value = text2.TrimEnd();
			// Every refresh writes both displayed fields to the log.
			WriteLog();
		}
		#endregion

		#region チェック
		/// <summary>
		/// データベースとコントロールとの差異チェック
		/// </summary>
		/// <returns>差異があったら（true）、なかったら（false）</returns>
		private bool checkChange()
		{
			// Rebuilds the text the same way DataSet does so the comparison is like for like.
			// Returns true when either box differs from its rebuilt text.
			bool chg = true;

			ATTDatabase db = (ATTDatabase)comStack_.db;

			//表示文字列
			string text1 = "";
			string text2 = "";
			//画面に表示する文
			string tmp1 = db.getScratch2().TrimEnd();
			string tmp2 = db.getScratch4().TrimEnd();
			if(tmp1.Trim().Length == 0)
			{
				tmp1 = tmp1.Trim();
			}
			if (tmp2.Trim().Length == 0)
			{
				tmp2 = tmp2.Trim();
			}
			text1 = db.getScratch1() + tmp1;
			text2 = db.getScratch3() + tmp2;

			// NUL characters are removed from the rebuilt text before it is compared with the box
			// contents.
			text1 = text1.Replace("\0","").TrimEnd();
			text2 = text2.Replace("\0","").TrimEnd();

			if ((text1 == null || text1.Equals(textBox[4].Value))
				&& (text2 == null || text2.Equals(textBox[5].Value)))
			{
				chg = false;
			}
			return chg;
		}
		#endregion

		#region メモ書込み
		/// <summary>
		/// メモの書込み
		/// </summary>
		private void writeMemo()
		{
			bool ret = false;
			ulong cmdState = 0;

			// Both fields are upper-cased before sending, so the device receives capital letters.
			string val1 = textBox[4].Value.ToUpper();
			string val2 = textBox[5].Value.ToUpper();

			//書込みましたか？
			if (CommonCommand.QuestionMessage(
				rm.GetString("10078"),
				rm.GetString("20022"), MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// ログ出力（メモ修正を行いました。・・・はい）
				log.write_log(Title, rm.GetString("20032") + ", " + rm.GetString("20024"));

				//プログレスバーオン
				comStack_.showProgress(4);

				// Padding to 16 lets Substring(8, 8) work on short input. Example: "AB" becomes
				// "AB" plus 14 spaces and is sent as "AB      " and "        ". Only the first 16
				// characters are ever sent.
				val1 = val1.PadRight(16);
				val2 = val2.PadRight(16);
				
				// Pads are written in order 1 to 4, and && stops at the first failed write. A
				// failure can therefore leave some pads written and others not.
				if (comStack_.write_scr_pad1(1,	val1.Substring(0, 8),
					out cmdState)
				 && comStack_.write_scr_pad2(1,	val1.Substring(8, 8),
					out cmdState)
				 && comStack_.write_scr_pad3(1,	val2.Substring(0, 8),
					out cmdState)
				 && comStack_.write_scr_pad4(1,	val2.Substring(8, 8),
					out cmdState))
				{
					ret = true;
				}

				//プログレスバーオフ
				comStack_.closeProgress();

				// After all four writes succeed, the boxes are reloaded from the database values,
				// which also logs them.
				if (ret)
				{
					//入力値取得
					DataSet();
				}
			}
			else
			{	// ログ出力（メモ修正をキャンセルしました。・・・いいえ）
				log.write_log(Title, rm.GetString("20032") + ", " + rm.GetString("20025"));
			}
		}
		#endregion

		#region ログ出力
		/// <summary>
		/// ログの出力
		/// </summary>
		private void WriteLog()
		{
			string logMsg;
			logMsg = rm.GetString("10011") + " " + textBox[4].Value + ", ";
			logMsg += rm.GetString("10012") + " " + textBox[5].Value;
			log.write_log(Title, logMsg);
		}
		#endregion

		#region メッセージ

		#region 除外メッセージ
		/// <summary>
		/// 除外メッセージ
		/// </summary>
		/// <param name="msgNo">メッセージ番号</param>
		/// <returns>０（継続する)、１（中止する）</returns>
		private int preCheck(int msgNo)
		{
			// Prompts only when checkChange finds a difference. With no change it returns 0
			// without asking.
			int ret = 0;
			if (checkChange())
			{
				return CheckMsg(msgNo);
			}
			return ret;
		}
		#endregion

		#region メッセージ
		/// <summary>
		/// メッセージ
		/// </summary>
		/// <param name="msgNo">メッセージ番号</param>
		/// <returns>0（画面切り替え）、1（遷移キャンセル）</returns>
		private int CheckMsg(int msgNo)
		{
			// msgNo 0 is used before leaving the screen and 1 before re-reading; any other number
			// shows an empty message text. Yes returns 0 so the caller proceeds, and any other
			// answer returns 1 to cancel. The second button is the default.
			int ret = 0;
			string chgMsg = "";

			switch (msgNo)
			{
				case 0:	// メモに変更があります。保存しますか？
					chgMsg = rm.GetString("10165");
					break;
				case 1:	// メモに変更があります。メモ取得OP経由で取得された値も破棄し、最新のメモを取得しますか？
					chgMsg = rm.GetString("10331");
					break;
				default:
					break;
			}
			// 保存しますか
			if (CommonCommand.QuestionMessage(
				chgMsg, rm.GetString("20067"), MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// ログ出力（メモに変更があります。保存しますか？・・・はい）
				log.write_log(title_, chgMsg + ", " + rm.GetString("10079"));
			}
			else
			{
				ret = 1;
				// ログ出力（メモに変更があります。保存しますか？・・・いいえ）
				log.write_log(title_, chgMsg + ", " + rm.GetString("10080"));
			}
			return ret;
		}
		#endregion
		
		#region 入力エラーチェック
		/// <summary>
		/// 入力チェック関数
		/// </summary>
		/// <returns>正常（true）、エラー（false）</returns>
		private bool checkInput()
		{
			// Checks field 1 and then field 2, stopping at the first error so only one message is
			// shown. For each field: a byte count under StringUtil.encode() above the character
			// count means a multi-byte character, which is rejected; more than 16 bytes is too
			// long; finally Check.checkHankakuEisu must accept the text. Example: 17 single-byte
			// characters give 17 bytes and fail the length test.
			bool flg = false;
			string msg = "";
			string tagestring = textBox[4].Value.ToUpper().Trim();
			string comment = textBox[5].Value.ToUpper().Trim();
			int length1 = 0;
			int length2 = 0;

			length1 = StringUtil.encode().GetByteCount(tagestring);
			if (length1 > tagestring.Length)
			{	// 入力フィールド1：半角英数字のみ入力できます。
				msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
			}
			else if (length1 > 16)
			{	// 入力フィールド1：長すぎます。修正してください。
				msg = rm.GetString("10256") + "(" + rm.GetString("10011") + ")";
			}
			else
			{
				string val = tagestring;
				string mode1 = null;
				if (Check.checkHankakuEisu(val, out mode1) == false)
				{	// 入力フィールド1：半角英数字のみ入力できます。
					msg = rm.GetString("10257") + "(" + rm.GetString("10011") + ")";
				}
				else
				{
					length2 = StringUtil.encode().GetByteCount(comment);
					if (length2 > comment.Length)
					{	// 入力フィールド2：半角英数字のみ入力できます。
						msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
					}
					else if (length2 > 16)
					{	// 入力フィールド2：長すぎます。修正してください。
						msg = rm.GetString("10256") + "(" + rm.GetString("10012") + ")";
					}
					else
					{
						val = comment;
						mode1 = null;
						if (Check.checkHankakuEisu(val, out mode1) == false)
						{	// 入力フィールド2：半角英数字のみ入力できます。
							msg = rm.GetString("10257") + "(" + rm.GetString("10012") + ")";
						}
						else
						{
							flg = true;
						}
					}
				}
			}

			// On any failure the message is shown and then logged with the unchanged-exit text.
			// The caller skips the write.
			if (!flg)
			{
				//	このエラー項目に変更を戻してください。
				CommonCommand.ErrorMessage(msg, "");
				// ログ出力（・・・エラー。・・・では変更せず終了。）
				log.write_log(Title, msg + ", " + rm.GetString("10232"));

			}
			return flg;
		}
		#endregion
		
		#region タブ処理
		/// <summary>
		/// タブ押下
		/// </summary>
		/// <param name="index"></param>
		/// <returns>常に０</returns>
		public override int selectChange(int index)
		{
			return 0;
		}

		/// <summary>
		/// Homeタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>０（継続する)、１（中止する）</returns>
		public override int btnHome_Click(int index)
		{
			// All four tab handlers use preCheck(0). A result of 1 keeps the user on this screen
			// when they decline the change prompt.
			return preCheck(0);
		}
	
		/// <summary>
		/// Settingタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>０（継続する)、１（中止する）</returns>
		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}
		
		/// <summary>
		/// Summaryタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>０（継続する)、１（中止する）</returns>
		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		/// <summary>
		/// Viewタブ処理
		/// </summary>
		/// <param name="index"></param>
		/// <returns>０（継続する)、１（中止する）</returns>
		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}

		#endregion

		#endregion
		#endregion

	}
}
