/*
 * Drives a detector settings screen built on the two-column control set from GetInstance: a
 * nominal diameter pulldown, a detector type pulldown, a detector factor text box and a dummy text
 * box. db_.DeviceType splits it throughout: type 1 shows the type pulldown and enables the dummy
 * only for type index 3, while other devices hide the pulldown and show a fixed label. Reads
 * request status, then detector data, and setData fills the controls and snapshots them through
 * setLocalDBData. sendData packs the screen into five bytes with getDetector, writes them, rereads
 * status and resets database read flags; preCheck and msgCheck compare the screen with the
 * snapshot.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

using Selrinia.Comm.SFCabst.com;

using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// タイトル: 窓口組込みクラス名“MAGNEW”用 検出器設定クラス<BR>
	/// 説明	: 検出器設定に関するクラス<p>
	/// ファイル名: MAGNEWDetectorConf.cs<BR>
	/// </summary>
	public class MAGNEWDetectorConf : MAGNEWPnlTwoColsForm
	{
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MIN_DETECTOR_FACTOR_2W = "200.0";
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MAX_DETECTOR_FACTOR_2W = "699.9";
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MIN_DETECTOR_FACTOR_4W = "100.0";
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MAX_DETECTOR_FACTOR_4W = "999.9";
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MIN_DUMMY = "0";
        /// <summary>インプットパッドの最大値・最小値文字列定数</summary>
        private static readonly string INPUTPAD_MAX_DUMMY = "9";

        /// <summary>出力するリソース。</summary>
        private ResourceManager rm_;
        /// <summary>ログクラス</summary>
        private LogOut log_;
        /// <summary>データベース情報</summary>
        private MAGNEWDatabase db_;

        /// <summary>
        /// 画面コントロール情報
        /// </summary>
        private MAGNEWForm.ScreenControl sc_;

        /// <summary>
        /// 選択された呼径を保持するフィールド。
        /// </summary>
        private int localNomDiaIndex_ = 0;

        /// <summary>
        /// 選択された検出器タイプを保持するフィールド。
        /// </summary>
        private int localTypeIndex_ = 0;

        /// <summary>
        /// ダミー文字列を保持するフィールド。
        /// </summary>
        private string localDummy_ = "";

        /// <summary>
        /// 検出器係数を保持するフィールド。
        /// </summary>
        private string localDetectorFactor_ = "";

        /// <summary>
        /// データリンクレイヤ。
        /// </summary>
        private MAGNEWCommunication com_;

        /// <summary>
        /// 設定異常があったかどうかを保持するフィールド。
        /// </summary>
        private bool settingErrFlg_;

        /// <summary>
        /// 検出器設定クラスのコンストラクタ
        /// </summary>
		public MAGNEWDetectorConf()
        {
            rm_ = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            // sc_ starts as a blank control set; designDisplay replaces only the entries this
            // screen uses, and every later access goes through sc_.
            sc_ = GetInstance();
        }

        /// <summary>
        /// (形式  public boolean designDisplay())<br>
        /// 画面の部品を設計し、フォームを表示する。
        /// </summary>
        /// <returns>フォーム画面設計の正否</returns>
        public override bool designDisplay()
        {
            // com_ and db_ are bound here rather than in the constructor, so every reading,
            // sending and comparing method relies on designDisplay having run first.
            com_ = (MAGNEWCommunication)comStack_;
            db_ = (MAGNEWDatabase)comStack_.db;

            title_  = rm_.GetString("30000");	// 画面タイトル

            ArrayList alControl = new ArrayList();

			
			// 呼び径選択
			sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30061"), 0, null, false, "0", "", "", "", "", 0.0f );
            // 呼び径の表示リストを取得
            string[] itemsArr = db_.getSessionComboList(MAGNEWConstant.APPLICATION_DIAMETER);
            // The diameter items come from the database session list, and getDetector turns the
            // selected index back into a device code with getComboCode, so the list order defines
            // the codes sent.
            sc_.PullDownList[0] = new MAGNEWForm.ColControl( true, true, 0, "", 0, itemsArr, false, "0", "", "", "", "", 0.0f);

            // 検出器形式選択、DEの場合非表示
			sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30062"), 0, null, false, "0", "", "", "", "", 0.0f );
            // 検出器形式の表示リストを取得
            itemsArr = db_.getSessionComboList(MAGNEWConstant.APPLICATION_TYPE);
			// The type pulldown is created for every device; setData hides it when DeviceType is
			// not 1.
			sc_.PullDownList[1] = new MAGNEWForm.ColControl(true, true, 0, "", 0, itemsArr, false, "0", "", "", "", "", 0.0f);
            
            // DEの場合、ラベルを表示する
            sc_.LabelList[8] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30069"), 0, null, false, "0", "", "", "", "", 0.0f );

            // 検出器係数
			sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30063"), 0, null, false, "0", "", "", "", "", 0.0f );
            // setInputPadInfo later overwrites InputPadMin and InputPadMax for this slot according
            // to DeviceType.
            sc_.TextBoxList[2] = new MAGNEWForm.ColControl( true, true, 2, "", 0, null, true, 
                "3", rm_.GetString("30063"), "-19999", "19999", "", 0.0f);

			// ダミー
			sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30064"), 0, null, false, "0", "", "", "", "", 0.0f );
			// setInputPadInfo narrows this slot to a single digit from 0 to 9.
			sc_.TextBoxList[3] = new MAGNEWForm.ColControl( true, true, 2, "", 0, null, true, 
                "8", rm_.GetString("30064"), "-19999", "19999", "", 0.0f);

			// 機能選択
			sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0.0f);
			sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0.0f);
			
            // The screen has a single page, so page 0 is the only entry and screenControl points
            // at sc_ itself.
            alControl.Add(sc_);
			alScreenObject = alControl;
			page = 0;
			screenControl =  (MAGNEWForm.ScreenControl) alScreenObject[page];
			return false;
		}

        /// <summary>
        /// (形式 public void dispManual())<br>
        /// 操作マニュアルを表示する。
        /// </summary>
		public override void dispManual()
        {
            // パスを含めたマニュアルファイル名
            string fullManualName = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

            // マニュアル表示
			manualShow(fullManualName, MAGNEWConstant.MANUAL_DETECTOR_CONF);
		}
		
        /// <summary>
        /// (形式 public void collectdata())<br>
        /// メニューのデータ収集を行う。
        /// </summary>
        /// <returns>データ収集の正否</returns>
		public override bool collectdata()
        {
            // A failed read is reported only through the return value; readCommand itself fills
            // and logs the screen on success.
            return readCommand(false);
		}
		
        /// <summary>
        /// (形式 public boolean show())<br>
        /// 表示する前にボタンの文字を変える、Enableを見る。
        /// </summary>
        /// <returns></returns>
		public override bool show()
        {
            return false;
        }
		
        /// <summary>
        /// (形式 public int btnCommand_Click(int index))<br>
        /// 機能ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
		public override int btnCommand_Click( int index )
        {
            // Only a confirmed back press returns non-zero, 2; reading and sending return 0.
            int ret = 0;
            switch (index)
            {
				case 0:// 戻る
					// preCheck(0) is 0 when nothing changed or the user confirms leaving.
					if (preCheck(0) == 0)
                    {
						ret = 2;
					}
					break;
				case 1:// 読込
					if (preCheck(1) == 0)
                    {
						// A confirmed re-read forces the detector request; its result is not
						// checked here because readCommand refreshes the screen only on success.
						readCommand(true);
					}
					break;
				case 2:// 送信
					// sendData asks its own confirmation, so no preCheck is made, and its result
					// is not used.
					sendData();
					break;
			}
			return ret;
        }
		
        /// <summary>
        /// (形式 public int btnMenu_Click(int index))<br>
        /// メニューボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click( int index )
		{
			return 0;
		}
		
        /// <summary>
        /// (形式 public int selectChange())<br>
        /// コンボボックスの値が変わった時処理を行う。
        /// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
        {
			// Index 1 is the detector type pulldown, whose change switches the dummy box; other
			// pulldowns need no update.
			if (index == 1)
            {
				changeData();
			}
			return 0;
        }
		
        /// <summary>
        /// (形式 public int btnHone_Click(int))<br>
        /// HOMEボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnHome_Click( int index)
        {
            // Returns 0 when nothing changed or the user confirms, 1 when declined; the summary,
            // setting and view handlers use the same rule.
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnSummary_Click(int))<br>
        /// 要約ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnSummary_Click( int index)
        {
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnSetting_Click(int))<br>
        /// 設定ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnSetting_Click( int index)
        {
            return preCheck(0);
		}

        /// <summary>
        /// (形式 public int btnView_Click(int))<br>
        /// 表示ボタンを押された時処理を行う。
        /// </summary>
        /// <param name="index">フォーム番号またはブロック番号</param>
        /// <returns>押された結果</returns>
		public override int btnView_Click( int index)
        {
            return preCheck(0);
		}
		
        /// <summary>
        /// (形式 public void setInputPadInfo(int index))<br>
        /// インプットパッドを表示する時、インプットパッドの情報を設定する。
        /// </summary>
        /// <param name="index"></param>
		public override void setInputPadInfo(int index)
        {
            string min = "";
            string max = "";
			switch (index)
            {
				case 2:// 検出器係数
					// DeviceType 0 limits the factor to 200.0 to 699.9, any other device to 100.0
					// to 999.9.
					if (db_.DeviceType == 0)
                    {
						min =INPUTPAD_MIN_DETECTOR_FACTOR_2W;
						max =INPUTPAD_MAX_DETECTOR_FACTOR_2W;
					}
                    else
                    {
						min =INPUTPAD_MIN_DETECTOR_FACTOR_4W;
						max =INPUTPAD_MAX_DETECTOR_FACTOR_4W;
					}
					break;
				case 3:// ダミー
					min =INPUTPAD_MIN_DUMMY;
					max =INPUTPAD_MAX_DUMMY;
                    // The dummy is a single digit from 0 to 9, which getDetector shifts into the
                    // upper four bits of byte 3.
                    sc_.TextBoxList[index].InputDigit = 1;
					break;
			}
            // Any index other than 2 or 3 gets empty bounds.
            sc_.TextBoxList[index].InputPadMin = min;
            sc_.TextBoxList[index].InputPadMax = max;
		}
		
        /// <summary>
        /// (形式 private boolean readCommand())<br>
        /// 必要な通信コマンドを送信し、DBに取得してから、フォームを更新する。
        /// </summary>
        /// <returns></returns>
		private bool readCommand(bool readFlag)
        {
            // Stays true when no request is needed, so setData and writeLog still run from the
            // stored database values.
            bool ret = true;
            // 1.プログレスバー
            int dataCount = 0;
			bool[] readFlags;
            // 通信実行判定
			if (readFlag)
            {
				// 強制
                readFlags = new bool[]{
										true,
										false
									};
			}
            else
            {
				// 必要時
                readFlags = new bool[]{
                                        false,
                                        db_.detector_readflg
									};
			}
			// A false entry marks a request to make: forced reads skip the status request and
			// always fetch detector data, while on-demand reads always fetch status and fetch
			// detector data only when db_.detector_readflg is false.
			dataCount = comStack_.getProgressCount(readFlags);
			if(dataCount > 0)
            {
				comStack_.showProgress(dataCount);
                // Requests go in array order, status first, and the loop stops at the first
                // failure, leaving any later request unsent.
                for (int i = 0; i < readFlags.Length; i++)
                {
                    ulong result;
                    switch (i)
                    {
                        case 0:
                            // 1. シ－ダ状態要求（00）
                            if (!readFlags[i])
                            {
                                ret = com_.readStatus(true, 1, out result);
                                if (ret)
                                {
                                    // The setting error flag is captured after each successful
                                    // status read so sendData can compare it with the state after
                                    // a write.
                                    settingErrFlg_ = db_.getSettingErrFlg();
                                }
                            }
                            break;
                        case 1:
                            // 2. 検出器情報要求（20ｈ）
                            if (!readFlags[i])
                            {
                                ret = com_.read_detector_conf(true, 1, out result);
                            }
                            break;
                    }
                    if (!ret)
                    {
                        break;
                    }
                }
				// The progress bar closes whatever the loop's outcome.
				comStack_.closeProgress();
			}
            // The controls and the local snapshot are refreshed only when every request that ran
            // succeeded.
            if (ret)
            {
				setData();
                writeLog();
            }
			return ret;
        }

        /// <summary>
        /// (形式 private boolean sendData())<br>
        /// 必要な通信コマンドを送信し、DBに値を更新する。
        /// </summary>
        /// <returns></returns>
		private bool sendData()
        {
            // Also the value returned when the user declines, so cancelling returns true.
            bool ret = true;
			int msgFlg = 0;
            // Button2 is the default button; only a DialogResult.Yes answer sends.
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            { // YES  ---> 設定変更ログ に "①確認:Yes　②送信"  を出力。
				log_.write_log(base.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
				comStack_.showProgress(2);
				// JudgeErrFlg and ThrowState are set only around the detector write and cleared
				// right after it, so the status read that follows runs with them off.
				com_.JudgeErrFlg = true;
				com_.ThrowState = new long[] { 1024L };
				// 1. 検出器情報設定コマンド(12H)
                byte[] detVal = getDetector();
                ulong result;
                // A failed write with ThrowErrFlg set still counts as sent: ret becomes true,
                // msgFlg 1 selects the alternative message, and setProgressValue is called.
                ret = com_.write_detector_conf(1, detVal, out result);
                if (!ret && com_.ThrowErrFlg)
                {
                    ret = true;
                    msgFlg = 1;
                    com_.setProgressValue();
                }
                
				com_.JudgeErrFlg = false;
				com_.ThrowState = null;
				// Status is reread only when the write counted as sent.
				if (ret)
                {
					// 2. シ－ダ状態要求（00）
					ret = com_.readStatus(true, 1, out result);
                }
				comStack_.closeProgress();
				if (ret)
                {
                    // workErrFlg is the setting error state after the write, while settingErrFlg_
                    // still holds the state from the previous status read.
                    bool workErrFlg = db_.getSettingErrFlg();
                    // All read flags are reset when an error existed before and now either the low
                    // four bits of db_.gs are zero or the error flag has cleared; for example
                    // settingErrFlg_ true with gs 0x30 gives 0x30 & 0x0F = 0 and takes the full
                    // reset. Otherwise only the two range flags and the range unit flag are
                    // cleared.
                    if (settingErrFlg_ && ((db_.gs & 0x0F) == 0 || !workErrFlg))
                    {
                        db_.resetReadFlag();
                    }
                    else
                    {
                        db_.range1_readflg = false;
                        db_.range2_readflg = false;
                        db_.range_unit_readflg = false;
                    }
                    // The new error state becomes the baseline for the next send; the snapshot and
                    // log are then updated for a normal send, or for a tolerated failure that left
                    // the error flag set.
                    settingErrFlg_ = workErrFlg;

					// 表示エラーメッセージ設定
					dispMessage(msgFlg);

					// 表示後の画面状態処理
                    if (msgFlg == 0 || (msgFlg == 1 && workErrFlg))
                    {
						// 現在の情報を記憶
						setLocalDBData();
						// ログ出力
						writeLog();
					}
				}
			}
            else
            { // NO  ---> 設定変更ログ に "①確認:No　②送信キャンセル"  を出力。
                // A declined send is logged with the cancel text and nothing is written.
                log_.write_log(base.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));   
            }
			return ret;
        }

        /// <summary>
        /// (形式 private byte getDetector())<br>
        /// 検出器情報を作る。
        /// </summary>
		private byte[] getDetector()
        {
			// Byte 0 holds the FLP exponent of the detector factor, bytes 1 and 2 its two mantissa
			// bytes, byte 3 the type code in the low four bits with the dummy digit in the high
			// four, and byte 4 the diameter code.
			byte[] detVal = new byte[5];		// DB用byteデータ(5byte)

            int deviceType = db_.DeviceType;
			// Double.Parse throws FormatException unless the trimmed factor text is a number, so
			// the text box must hold one before sending.
			double dd = Double.Parse(sc_.TextBoxList[2].Value.Trim());

			FLP flpDouble = new FLP();
			flpDouble.Double2FLP(dd);
			
			// 検出器係数
            detVal[0] = (byte)(flpDouble.exp);
            // Copies mant[0] and mant[1] into bytes 1 and 2 in that order.
            for (int xx = 0; xx < 2; xx++)
            {
                detVal[xx + 1] = (byte)(flpDouble.mant[xx]);
            }

			// 検出器形式
            byte fcolMask; // f列用マスク値
            // Type 1 sends the code of the selected type; other devices resend the low four bits
            // of the stored byte 3 of db_.detector, so their type stays as it was.
            if (deviceType == 1)
            {
                detVal[3] = db_.getComboCode(MAGNEWConstant.APPLICATION_TYPE, sc_.PullDownList[1].Listindex);
			} 
            else
            {
				detVal[3] = (byte)(db_.detector[3] & 0x0F);			// 前値f列
			}

			// f列マスク値
			// 検出器タイプにより
			fcolMask = 0;				// 初期化
			if (deviceType == 1)
            {
				// Only type index 3 carries a dummy digit; it is shifted left four bits, so dummy
				// 5 gives 0x50.
				if (sc_.PullDownList[1].Listindex == 3)
                {// AV-C1
					byte av0406 = Byte.Parse(sc_.TextBoxList[3].Value.Trim());
					fcolMask = (byte)(av0406 << 4);	// ダミー
				}
			}
			// Addition joins the two nibbles: type code 0x02 plus mask 0x50 gives 0x52.
			detVal[3] = (byte)(detVal[3] + fcolMask);
			
			// 呼び径
            detVal[4] = db_.getComboCode(MAGNEWConstant.APPLICATION_DIAMETER, sc_.PullDownList[0].Listindex);
            return detVal;
		}

        /// <summary>
        /// (形式 private void dispMessage(int msgFlg))<br>
        /// 送信のメッセージ表示。
        /// </summary>
        /// <param name="msgFlg">0:通常、1:Sch2が変更されてない場合、</param>
		private void dispMessage(int msgFlg)
        {
            string msg = "";

            switch (msgFlg)
            {
				case 0:
					// msgFlg 0 shows the completion message only when msgCheck finds the diameter,
					// type or dummy changed from the snapshot; a change of the factor alone shows
					// none.
					if (msgCheck())
					{
						// The message text depends on whether DeviceType is 0; it is shown and
						// then logged with a fixed suffix.
						if(db_.DeviceType == 0)
						{
							msg = rm_.GetString("30073");
						}
						else
						{
							msg = rm_.GetString("30072");
						}
				
						CommonCommand.InformationMessage(msg, "");
						log_.write_log(base.Title, msg + ", " + rm_.GetString("10232"));
					}
					break;
				case 1:
					// msgFlg 1, the tolerated write failure, always shows its message, again
					// chosen by whether DeviceType is 0.
					if(db_.DeviceType == 0)
					{
						msg = rm_.GetString("30074");
					}
					else
					{
						msg = rm_.GetString("30288");
					}
					CommonCommand.InformationMessage(msg, "");
					log_.write_log(base.Title, msg + ", " + rm_.GetString("10232"));
					break;
			}
		}

        /// <summary>
        /// (形式 private void setData())<br>
        /// 画面に表示する値を取得するDBのメソッドを呼び、
        /// フォームにデータを表示する。
        /// </summary>
		private void setData()
        {
			// index keeps the diameter position unless DeviceType is 1, and the type index 3 test
			// below uses it only inside the type 1 branch.
			int index = 0;
			int detecterType = db_.DeviceType;

			// This placeholder is shown in the dummy box whenever no dummy applies; only type
			// index 3 replaces it with db_.getDummy().
			string dmm = rm_.GetString("10212");

			// 呼び径
            index = db_.getComboIndex(MAGNEWConstant.APPLICATION_DIAMETER, db_.getDiameterCode());
			sc_.PullDownList[0].Listindex = index;
			
			// 検出器形式
			if(detecterType == 1)
			{
				// DE以外の場合 DEラベルを非表示
				sc_.LabelList[8].Visible = false;
				// Type 1 maps the stored type code to a list position and hides the fixed label in
				// LabelList[8]; other devices hide the pulldown and leave that label visible.
				index = db_.getComboIndex(MAGNEWConstant.APPLICATION_TYPE, db_.getTypeCode());
                sc_.PullDownList[1].Listindex = index;
			}
			else
			{
				sc_.PullDownList[1].Visible = false;
			}

			// 検出器係数
			string strDbl = db_.getDetectorFactor();
            // The factor text is taken as formatted by the database, and that exact string becomes
            // the value preCheck compares against.
            sc_.TextBoxList[2].Value = strDbl;
			
			if(detecterType == 1)
			{
				if (index == 3)
                {// AV-C1
					sc_.TextBoxList[3].Enabled = true;
					dmm = db_.getDummy();
				}
                else
                {
					sc_.TextBoxList[3].Enabled = false;
				}
			}
            else
            {
				// Devices other than type 1 disable both the dummy caption and its box.
				sc_.LabelList[3].Enabled = false;
				sc_.TextBoxList[3].Enabled = false;
			}
			// ダミー
			sc_.TextBoxList[3].Value = dmm;
			
			// Snapshotting after filling makes the freshly read values the unchanged state.
			setLocalDBData();
		}

        /// <summary>
        /// (形式 private void changeData())<br>
        /// 検出器形式変更時にダミーを更新する。
        /// </summary>
		private void changeData()
        {
            // Only acts while the dummy box is visible; type index 3 enables it with the stored
            // dummy, any other type disables it and restores the placeholder text.
            if( sc_.TextBoxList[3].Visible )
            {
			    if (sc_.PullDownList[1].Listindex == 3)
                {// AV-C1
				    sc_.TextBoxList[3].Enabled = true;
				    sc_.TextBoxList[3].Value = db_.getDummy();
			    }
                else
                {
				    sc_.TextBoxList[3].Enabled = false;
				    sc_.TextBoxList[3].Value = rm_.GetString("10212");
			    }
			}
		}
		
        /// <summary>
        /// (形式 private void writeLog())<br>
        /// 画面の設定内容をログに出力する。
        /// </summary>
        private void writeLog()
        {
            string strLog = "";
            // Each part pairs a caption with the shown value; DE devices log the fixed
            // LabelList[8] text for the type, and the dummy is logged only for type 1 with type
            // index 3, the same case in which getDetector sends it.
            string strItem1 = sc_.LabelList[0].Value + " " + sc_.PullDownList[0].ListItem[sc_.PullDownList[0].Listindex];
			string strItem2 = "";
			int deviceType = db_.DeviceType;
			if(deviceType == 0)
			{
				// DE
				strItem2 = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[8].Value;
			}
			else
			{
				strItem2 = ", " + sc_.LabelList[1].Value + " " + sc_.PullDownList[1].ListItem[sc_.PullDownList[1].Listindex];
			}
            string strItem3 = ", " + sc_.LabelList[2].Value + " " + sc_.TextBoxList[2].Value.Trim();
			string strItem4 = "";
			if (deviceType == 1)
            {
				if (sc_.PullDownList[1].Listindex == 3)
                {
					strItem4 = ", " + sc_.LabelList[3].Value + " " + sc_.TextBoxList[3].Value.Trim();
				}
			}
			strLog = strItem1;
			strLog += strItem2;
			strLog += strItem3;
			strLog += strItem4;

			log_.write_log(base.Title, strLog);
        }
		
        /// <summary>
        /// (形式 private int preCheck(int)<br>
        /// ボタンを押された時、データの確認する。
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
		private int preCheck(int msgNo)
        {
            int ret = 0;
			bool chg = true;
            int deviceType = db_.DeviceType;
			// The screen counts as unchanged only when the diameter matches, the type matches on
			// type 1 devices, the factor text matches exactly, and the dummy matches when type 1
			// with type index 3 is selected; the factor is compared as a string, so typing 200
			// over a stored 200.0 counts as a change.
			if (localNomDiaIndex_ == sc_.PullDownList[0].Listindex)
            {
				if ((deviceType != 1)
                    || localTypeIndex_ == sc_.PullDownList[1].Listindex)
                {
					if (localDetectorFactor_.Equals(sc_.TextBoxList[2].Value))
                    {
						if ((deviceType != 1)
                            || sc_.PullDownList[1].Listindex != 3
                            || localDummy_.Equals(sc_.TextBoxList[3].Value))
                        {
							chg = false;
						}
					}
				}
			}
			// Only a change leads to the question; CheckMsg returns 1 when the user declines.
			if (chg)
            {
				ret = CheckMsg(msgNo);
			}
			return ret;
        }

        /// <summary>
        /// (形式 private boolean msgCheck())<br>
        /// 送信完了メッセージを表示するか判定する。
        /// </summary>
        /// <returns></returns>
		private bool msgCheck()
        {
            bool ret = true;
			// Returns false, meaning no message, when the diameter, the type on type 1 devices and
			// the dummy text all match the snapshot; the dummy is compared even when disabled and
			// holding the placeholder.
			if (localNomDiaIndex_ == sc_.PullDownList[0].Listindex)
            {
				if ((db_.DeviceType != 1) || localTypeIndex_ == sc_.PullDownList[1].Listindex)
                {
					if (localDummy_ == sc_.TextBoxList[3].Value)
                    {
						ret = false;
					}
				}
			}
			return ret;
		}
		
        /// <summary>
        /// (形式 private int CheckMsg(int)<br>
        /// エラーメッセージを表示して、CheckMassageボックスを呼ぶ。
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
		private int CheckMsg(int msgNo)
        {
            int ret = 0;
			string errMsg = "";

			// Number 0 is used by back and navigation, 1 by the read button; any other number
			// leaves the question text empty.
			switch (msgNo)
            {
				case 0 :
					errMsg = rm_.GetString("10165");
					break;
				case 1 :
					errMsg = rm_.GetString("10341");
					break;
			}
			// 実行の確認メッセージ表示
			if (CommonCommand.QuestionMessage(errMsg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
				// Yes returns 0 so the caller proceeds; the answer is logged with the question
				// text.
				log_.write_log(title_, errMsg + ", " + rm_.GetString("10079"));
			}
            else
            {
				// Any other answer returns 1, which every caller treats as cancel.
				ret = 1;
				log_.write_log(title_, errMsg + ", " + rm_.GetString("10080"));
			}
			return ret;
        }

        /// <summary>
        /// (形式 private void setLocalDBData())<br>
        /// ローカルのデータを保持。
        /// </summary>
        private void setLocalDBData()
        {
			// Records the values preCheck and msgCheck compare against; the type index is updated
			// only on type 1 devices, so elsewhere it keeps its last value, initially 0.
			localNomDiaIndex_ = sc_.PullDownList[0].Listindex;
			if (db_.DeviceType == 1)
            {
				localTypeIndex_ = sc_.PullDownList[1].Listindex;
			}
            localDetectorFactor_ = sc_.TextBoxList[2].Value;
			localDummy_ = sc_.TextBoxList[3].Value;
        }

    }
}
