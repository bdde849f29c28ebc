/*
 * Shows two pairs of alarm threshold values, reads them from the device through the communication
 * object into the shared database object, and writes edited values back. db_.DeviceType decides
 * the data path: type 0 uses alarm_conf and only the first pair, while type 1 uses hhll_alarm and
 * enables the second pair only when the function setting allows it. designDisplay must run before
 * the other methods, because it sets com_ and db_, which they all use. The Cancel, Read, Send and
 * navigation buttons check for unsaved edits and ask the user for confirmation before going on.
 */
using System;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;
using System.Resources;
using Selrinia.MAGNEW;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// High Low Alarm画面を表します。
	/// </summary>
	public class MAGNEWHiLowAlarm : MAGNEWPnlThreeColsForm
	{
		/// <summary>リソースマネージャー</summary>
		private ResourceManager rm_;

		/// <summary>ログ出力</summary>
		private LogOut log_;

		/// <summary>画面情報</summary>
		private MAGNEWForm.ScreenControl sc_;

		/// <summary>DB操作</summary>
		private MAGNEWDatabase db_;

		/// <summary>通信クラス</summary>
		private MAGNEWCommunication com_;

        /// <summary>HIGHまたはLOWの入力範囲(最小値)(製膜装置2WにおいてFs=10mmの場合)</summary>
        private readonly string INPUT_PAD_MIN_2W = "0";

        /// <summary>HIGHまたはLOWの入力範囲(最小値)(製膜装置4W)</summary>
        private readonly string INPUT_PAD_MIN_4W = "-115";

        /// <summary>HIGHまたはLOWの入力範囲(最大値)</summary>
        private readonly string INPUT_PAD_MAX = "115";

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public MAGNEWHiLowAlarm() : base()
		{
			// The device resource manager gives every label, message and log string on this
			// screen.
			this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// 画面表示部品
			this.sc_ = this.GetInstance();

			this.log_ = LogOut.GetInstance();
		}

        /// <summary>
        /// 画面を表示する
        /// </summary>
        /// <returns>true:正常,false:異常(エラー画面表示済み)</returns>
        public override bool designDisplay()
        {
            // 下記処理をしない場合は画面表示部品が再生成される
            // ラベル・テキストボックスのタイトルが表示されない等の不具合が発生
            this.com_ = (MAGNEWCommunication)this.comStack_;

            // db_ must be set here, before the DeviceType checks below choose labels and input
            // ranges.
            this.db_ = (MAGNEWDatabase)this.comStack_.db;

			this.title_ = this.rm_.GetString("30281");
			System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();

			this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("30166"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("30167"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("30168"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("30169"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[14] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("10201"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[15] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("10201"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[16] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("10201"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[17] = new MAGNEWForm.ColControl(true, true, 0, this.rm_.GetString("10201"), 0, null, false, "0", "", "", "", "", 9.75f);

			// Gauge High,Gauge Lowの場合のみ
			string sLabelTmp = this.rm_.GetString("30171");			// "ﾋﾟｰｸ(ｻﾌｨｯｸｽ)"
			if (this.db_.DeviceType == 1)
			{
				// 製膜装置4W
				sLabelTmp = this.rm_.GetString("30170");			// "(-)ﾋﾟｰｸ(ﾀｰｹﾞｯﾄ)"
			}
			// Label 25 is the only label whose text depends on the device type: type 1 gets string
			// 30170 and every other type keeps 30171.
			this.sc_.LabelList[25] = new MAGNEWForm.ColControl(true, true, 0, sLabelTmp, 0, null, false, "0", "", "", "", "", 9.75f);
			if (!Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				// 日本語版以外の場合、Gauge dataのカラムが繋がって表示されるのを避けるため文字サイズを下げる
				this.sc_.LabelList[0].FontSize = 8.75f;
				// Only labels 0 and 2 are shrunk, from 9.75 to 8.75, and only when the OS language
				// is not Japanese.
				this.sc_.LabelList[2].FontSize = 8.75f;
			}

			// テキストボックスに表示する最小値（製膜装置2Wと製膜装置4Wで異なるため）
			string inputpad_min = this.INPUT_PAD_MIN_2W;
			if (this.db_.DeviceType == 1)
			{
				// 製膜装置4W
				inputpad_min = this.INPUT_PAD_MIN_4W;
			}
			// All four boxes share one range: inputpad_min ("0" for type 0, "-115" for type 1) up
			// to INPUT_PAD_MAX ("115"), each with its label text from 30166–30169 passed in.
			this.sc_.TextBoxList[0] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, true, "8", this.rm_.GetString("30166"), inputpad_min, this.INPUT_PAD_MAX, "", 0);
			this.sc_.TextBoxList[1] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, true, "8", this.rm_.GetString("30167"), inputpad_min, this.INPUT_PAD_MAX, "", 0);
			this.sc_.TextBoxList[2] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, true, "8", this.rm_.GetString("30168"), inputpad_min, this.INPUT_PAD_MAX, "", 0);
			this.sc_.TextBoxList[3] = new MAGNEWForm.ColControl(true, true, 0, "", 0, null, true, "8", this.rm_.GetString("30169"), inputpad_min, this.INPUT_PAD_MAX, "", 0);

			// The command button positions match the btnCommand_Click indexes: 0 is Cancel, 1 is
			// Read and 2 is Send.
			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
			this.sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, this.rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);

			alScreenObject.Add(this.sc_);
            this.alScreenObject = alScreenObject;
			this.page = 0;
			this.screenControl = (MAGNEWForm.ScreenControl)this.alScreenObject[this.page];

			return false;
		}

        /// <summary>
        /// 機器データを収集する
        /// </summary>
        /// <returns>true:正常,false:異常(エラー画面表示済み)</returns>
        public override bool collectdata()
        {
            // Passing false reads only the blocks whose read flags in db_ are not yet set, so
            // reopening the screen can show cached values without any communication.
            return this.readCommand(false);
        }

		/// <summary>
		/// マニュアルをブラウザで開く
		/// </summary>
        public override void dispManual()
        {
			string strHelpFile = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			base.manualShow(strHelpFile, MAGNEWConstant.MANUAL_ALARM_CONF);
        }

        /// <summary>
        /// 入力パッドの設定
		/// 小数点以下3桁まで設定可能
        /// </summary>
        /// <param name="index">設定対象のインデックス</param>
        public override void setInputPadInfo(int index)
        {
            int digit = 3;                                // 入力桁数
			// Sets the input digit count of the given text box to 3.
			this.sc_.TextBoxList[index].InputDigit = digit;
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
			int ret = 0;
			bool retFlg = false;
			// Only Cancel returns a nonzero form type (2, back to the previous screen), and only
			// when preCheck returns 0. Read and Send stay on this screen and return 0.
			switch (index)
			{
				case 0:
					// Cancel
					ret = this.preCheck(0);
					if (ret == 0)
					{
						// 直前の画面へ遷移
						retFormType = 2;
					}

					break;

				case 1:
					// Read
					ret = this.preCheck(1);
					if (ret == 0)
					{
						// Passing true forces both blocks to be read again, even if db_ already
						// holds them.
						this.readCommand(true);
					}

					break;

				case 2:
					// Send
					retFlg = this.checkInputValue();
					if (retFlg)
					{
						// Send runs only after checkInputValue accepts the values, and sendData
						// asks for its own confirmation.
						this.sendData();
					}

					break;
			}

			return retFormType;
		}

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns></returns>
		private bool checkInputValue()
		{
			bool retFlg = false;
			int low1 = 0;
			int low2 = 0;

			// The boxes are parsed as whole numbers with Int32.Parse, so a value with a decimal
			// part such as "10.000" throws FormatException here.
			low1 = Int32.Parse(this.sc_.TextBoxList[0].Value.Trim());
			low2 = Int32.Parse(this.sc_.TextBoxList[1].Value.Trim());

			// The first pair must have box 0 >= box 1. For example, 10 and 5 passes, while 5 and
			// 10 shows error 30205 and nothing is sent.
			if (low1 >= low2)
			{
				// 第2設定領域に設定可能な場合、High2とLow2の値関係をチェックする
				if (!this.rm_.GetString("10212").Equals(this.sc_.TextBoxList[2].Value))
				{
					low1 = Int32.Parse(this.sc_.TextBoxList[2].Value.Trim());
					low2 = Int32.Parse(this.sc_.TextBoxList[3].Value.Trim());
					// The same ordering rule applies to boxes 2 and 3, which fail with error
					// 30206.
					if (low1 >= low2 || (low1 == 0 && low2 == 0))
					{
						// 正常
						retFlg = true;
					}
					else
					{
						// 入力エラー：2番目の設定の値関係が不正
						CommonCommand.ErrorMessage(this.rm_.GetString("30206"), "");
					}
				}
				else
				{
					retFlg = true;
				}
			}
			else
			{
				// 入力エラー：1番目の設定の値関係が不正
				CommonCommand.ErrorMessage(this.rm_.GetString("30205"), "");
			}

			return retFlg;
		}

        /// <summary>
        /// Homeボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
			// Home, Setting, Summary and View all return preCheck(0): 0 when nothing was edited or
			// the user confirms leaving, and 1 when the user declines.
			return this.preCheck(0);
		}

        /// <summary>
        /// Menuボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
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
			return this.preCheck(0);
		}

        /// <summary>
        /// Summaryボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
			return this.preCheck(0);
		}

        /// <summary>
        /// Viewボタンクリックイベント
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
			return this.preCheck(0);
		}

        /// <summary>
        /// データ通信の実行
        /// <param name="reading">true:常に読込を実行，false:未取得の場合のみ読込を実行</param>
        /// <returns>true:正常終了，false:異常終了</returns>
        /// </summary>
		private bool readCommand(bool reading)
		{
			bool retFlg = true;
			int cnt = 0;
			bool[] flgs = null;

			if (!reading)
			{
				// Slot 0 is the alarm settings block and slot 1 is the function settings block. A
				// true flag means the block is already cached in db_ and its read is skipped.
				flgs = new bool[]{this.db_.alarm_conf_readflg, this.db_.func_set_readflg};
				if (this.db_.DeviceType == 1)
				{
					// High Low設定読込フラグをalarm_conf_readflgより置き換える
					flgs[0] = this.db_.hhll_alarm_readflg;
				}
			}
			else
			{
				// A new bool[2] is all false, so both reads are sent.
				flgs = new bool[2];
			}

			// 読込回数のセット
			cnt = this.comStack_.getProgressCount(flgs);

			// When the count is 0, nothing is sent and retFlg stays true, so setData still fills
			// the screen from the cached db_ values.
			if (cnt > 0)
			{
				// 通信進捗表示
				this.comStack_.showProgress(cnt);

				for (int i = 0; i < flgs.Length; i++)
				{
					// send data
					ulong error;
					switch (i)
					{
						// Type 0 reads alarm_conf, and any other type reads hhll_alarm.
						case 0:
							// アラーム設定要求
							if (this.db_.DeviceType == 0)
							{
								// コマンドセット
								if (!flgs[i])
								{
									retFlg = this.com_.read_alarm_conf(true, 1, out error);
								}
							}
							else
							{
								// High Low設定読込
								// コマンドセット
								if (!flgs[i])
								{
									retFlg = this.com_.read_hhll_alarm_conf(1, out error);
								}
							}

							break;

						case 1:
							// 機能設定要求
							if (!flgs[i])
							{
								// The function settings block is needed even for type 1, because
								// setData tests func_set[2] to decide whether the second pair is
								// editable.
								retFlg = this.com_.read_function_set(true, 1, out error);
							}

							break;
					}
	
					if (!retFlg)
					{
						// The first failed read stops the loop, and the screen is then left
						// without new values or a log entry.
						break;
					}
				}

				// 通信進捗表示終了
				this.comStack_.closeProgress();
			}

			if (retFlg)
			{
				// 画面値セット
				this.setData();

				// ログ出力
				this.writeLog();
			}

			return retFlg;
		}

        /// <summary>
        /// 表示データの設定
        /// </summary>
		private void setData()
		{
			// Box 0 takes index 0 and box 1 takes index 2 of hhll_alarm, so the two pairs are
			// interleaved in the device data (see getHHLLAlarmConfWriteData).
			if (this.db_.DeviceType == 1)
			{
				this.sc_.TextBoxList[0].Value = this.db_.getByteToString(this.db_.hhll_alarm[0]);
				this.sc_.TextBoxList[1].Value = this.db_.getByteToString(this.db_.hhll_alarm[2]);
			}
			else
			{
				this.sc_.TextBoxList[0].Value = this.db_.getByteToString(this.db_.alarm_conf[2]);
				this.sc_.TextBoxList[1].Value = this.db_.getByteToString(this.db_.alarm_conf[3]);
			}

			if (this.db_.DeviceType == 1)
			{
				// Only the low nibble is tested. For example, func_set[2] = 0x3E gives 0x0E and
				// enables the second pair, while 0x3F disables it.
				if ((this.db_.func_set[2] & 0x0F) == 0x0E)
				{
					this.sc_.TextBoxList[2].Value = this.db_.getByteToString(this.db_.hhll_alarm[1]);
					this.sc_.TextBoxList[3].Value = this.db_.getByteToString(this.db_.hhll_alarm[3]);
				}
				else
				{
					// 入力不可
					this.sc_.TextBoxList[2].Enabled = false;
					// The disabled text written here is also the value checkInputValue compares
					// against to skip the second pair.
					this.sc_.TextBoxList[2].Value = this.rm_.GetString("10212");
					this.sc_.TextBoxList[3].Enabled = false;
					this.sc_.TextBoxList[3].Value = this.rm_.GetString("10212");
				}
			}
			else
			{
				// 製膜装置2Wの場合は、2番目の設定が無い
				this.sc_.LabelList[2].Enabled = false;
				this.sc_.TextBoxList[2].Enabled = false;
				this.sc_.TextBoxList[2].Value = this.rm_.GetString("10212");
				this.sc_.LabelList[3].Enabled = false;
				this.sc_.TextBoxList[3].Enabled = false;
				this.sc_.TextBoxList[3].Value = this.rm_.GetString("10212");
			}
		}

		/// <summary>
		/// データ送信
		/// <returns>true:正常終了，false:異常終了</returns>
		/// </summary>
		private bool sendData()
		{
			bool retFlg = false;

			// 実行確認メッセージ
			DialogResult res = CommonCommand.QuestionMessage(this.rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2);
			if (res == DialogResult.Yes)
			{
				// 実行
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079"));

				// 通信進捗表示
				this.comStack_.showProgress(1);

				// Type 0 sends the 5-byte alarm_conf layout, and every other type sends the 4-byte
				// hhll_alarm layout.
				if (this.db_.DeviceType == 0)
				{
					byte[] data = this.getAlarmConfWriteData();

					// send data
					ulong error;
					retFlg = this.com_.write_alarm_conf(1, data, out error);
				}
				else
				{
					byte[] data = this.getHHLLAlarmConfWriteData();

					// send data
					ulong error;
					retFlg = this.com_.write_hhll_alarm_conf(1, data, out error);
				}

				// The progress display is closed whether the write succeeds or fails. Only a
				// successful write is logged.
				this.comStack_.closeProgress();

				if (retFlg)
				{
					// ログ出力
					this.writeLog();
				}
			}
			else
			{
				// 中止
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080"));
			}

			return retFlg;

		}

		/// <summary>
		/// 送信用データの作成
		/// <returns>送信用データ</returns>
		/// </summary>
		private byte[] getAlarmConfWriteData()
		{
			byte[] data = new byte[5];
			// Bytes 0, 1 and 4 are copied from the cached alarm_conf, so that block must have been
			// read first. Only bytes 2 and 3 come from the screen.
			data[0] = this.db_.alarm_conf[0];
			data[1] = this.db_.alarm_conf[1];
			data[2] = this.StringToByte(this.sc_.TextBoxList[0].Value);
			data[3] = this.StringToByte(this.sc_.TextBoxList[1].Value);
			data[4] = this.db_.alarm_conf[4];

			return data;
		}

		/// <summary>
		/// 送信用データの作成
		/// <returns>送信用データ</returns>
		/// </summary>
		private byte[] getHHLLAlarmConfWriteData()
		{
			byte[] data = new byte[4];
			// The order matches setData: box 0 goes to byte 0, box 2 to byte 1, box 1 to byte 2
			// and box 3 to byte 3.
			data[0] = this.StringToByte(this.sc_.TextBoxList[0].Value);
			data[2] = this.StringToByte(this.sc_.TextBoxList[1].Value);
			if (this.sc_.TextBoxList[2].Enabled)
			{
				data[1] = this.StringToByte(this.sc_.TextBoxList[2].Value);
				data[3] = this.StringToByte(this.sc_.TextBoxList[3].Value);
			}
			else
			{
				// When the second pair is disabled, the cached device values are sent back
				// unchanged.
				data[1] = this.db_.hhll_alarm[1];
				data[3] = this.db_.hhll_alarm[3];
			}

			return data;
		}
	
		/// <summary>
		/// 文字列→バイトデータ変換
		/// <param name=val>変換対象の文字列</param>
		/// <returns>変換後のデータ</returns>
		/// </summary>
		private byte StringToByte(string val)
		{
			byte data = 0;
			int index = 0;

			// Cuts the text at the last '.' when there is one and parses the whole part as a
			// signed byte. For example, "-12" and "-12.000" become -12 and are stored as 0xF4.
			// Values outside -128..127 throw OverflowException.
			index = val.Trim().LastIndexOf(".");
			if (index >= 0)
				val = val.Trim().Substring(0, index);
			data = (byte)sbyte.Parse(val);

			return data;
		}

		/// <summary>実行前のチェック処理</summary>
		/// <returns>0:OK</returns>
		private int preCheck(int msgNo)
		{
			int retFlg = 0;
			bool chkFlg = true;

			if (this.db_.DeviceType == 0)
			{
				// The boxes are compared as text with the cached bytes formatted by
				// getByteToString, so only a displayed value that differs from the cache counts as
				// an edit.
				if (this.sc_.TextBoxList[0].Value.Equals(this.db_.getByteToString(this.db_.alarm_conf[2])) &&
					this.sc_.TextBoxList[1].Value.Equals(this.db_.getByteToString(this.db_.alarm_conf[3])))
				{
					// 変更なしの場合
					chkFlg = false;
				}
			}
			else
			{
				if (this.sc_.TextBoxList[0].Value.Equals(this.db_.getByteToString(this.db_.hhll_alarm[0])) &&
					this.sc_.TextBoxList[1].Value.Equals(this.db_.getByteToString(this.db_.hhll_alarm[2])) &&
					(!this.sc_.TextBoxList[2].Enabled || this.sc_.TextBoxList[2].Value.Equals(this.db_.getByteToString(this.db_.hhll_alarm[1]))) &&
					(!this.sc_.TextBoxList[3].Enabled || this.sc_.TextBoxList[3].Value.Equals(this.db_.getByteToString(this.db_.hhll_alarm[3]))))
				{
					// 変更なしの場合
					chkFlg = false;
				}
			}

			// No edits means 0 without any prompt. Otherwise the result depends on the user's
			// answer in CheckMsg.
			if (chkFlg)
			{
				// 変更ありの場合
				retFlg = this.CheckMsg(msgNo);
			}

			return retFlg;
		}

		/// <summary>実行前のメッセージ表示</summary>
		/// <returns>0:OK</returns>
		private int CheckMsg(int msgNo)
		{
			int retFlg = 0;
			string msg = "";

			// msgNo 0 asks to confirm leaving and 1 asks to confirm re-reading. Either answer is
			// written to the log.
			switch (msgNo)
			{
				case 0:
					// キャンセル確認
					msg = this.rm_.GetString("10165");
					break;

				case 1:
					// 読込確認
					msg = this.rm_.GetString("10341");
					break;
			}

			DialogResult ret = CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2);
			if (ret == DialogResult.Yes)
			{
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079"));
			}
			else
			{
				// Any answer other than Yes returns 1, which makes the caller stay on the screen
				// or skip the read.
				retFlg = 1;
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080"));
			}

			return retFlg;
		}

		/// <summary>設定値を出力</summary>
		private void writeLog()
		{
			string log = "";

			// Each entry is built as "label value label", using labels 14–17 after the values, for
			// example "<label0> 10 <label14>, <label1> 5 <label15>". Disabled second-pair boxes
			// are left out.
			log = this.sc_.LabelList[0].Value + " " + this.sc_.TextBoxList[0].Value + " " + this.sc_.LabelList[14].Value;
			log += ", " + this.sc_.LabelList[1].Value + " " + this.sc_.TextBoxList[1].Value + " " + this.sc_.LabelList[15].Value;
			if (this.sc_.TextBoxList[2].Enabled)
			{
				log += ", " + this.sc_.LabelList[2].Value + " " + this.sc_.TextBoxList[2].Value + " " + this.sc_.LabelList[16].Value;
			}
			if (this.sc_.TextBoxList[3].Enabled)
			{
				log += ", " + this.sc_.LabelList[3].Value + " " + this.sc_.TextBoxList[3].Value + " " + this.sc_.LabelList[17].Value;
			}
			
			this.log_.write_log(this.Title, log);
		}
	}
}
