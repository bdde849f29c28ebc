/*
 * Reads the device output and shows it on one correction screen, together with the lower and upper
 * range values in the chosen unit. Menu buttons 1 to 3 run the LRV, URV and output-based range
 * writes. Each one communicates behind a progress bar, can re-read the output, and then redraws
 * the labels through DataSet. The shared output_ field carries the latest reading from the
 * collectdata variants into DataSet. unitChgFlg lets DataSet skip its log entry once right after
 * show. When the device reports output hold, collectdata and the HOME handler ask whether to clear
 * it before going on.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXSet の概要の説明です。
	/// </summary>
	public class SLXSet:CorrectForm 
    {
		// 戻り値　0:処理なしで画面遷移なし 1:画面遷移あり
		private const int DISPNORMAL = 0;
		private const int DISPCHANGE = 1;
		// BACKボタンのインデックス
		private const int BACK_KEY = 1;
		// プログレス・バーの通信数
		private const int NORMAL_ST_STEP = 1;
		/// <summary>
		/// Step counts given to showProgress: two for the output-plus-database read, four for the
		/// initial read and the output-based setting.
		/// </summary>
		private const int NORMAL_ST_STEP_ONEMAP = 2;
		private const int CORRECT_INIT_DISP_STEP = 4;
		// プログレス・バーの100%
		private const int PROGRESS_MAX_VALUE = 100;
		private LogOut log;

		/// <summary>
		/// Set by show after its own DataSet call and cleared by every DataSet call, so only the
		/// first DataSet after show skips writeLog.
		/// </summary>
		private bool unitChgFlg = false;

		public SLXSet():base()
		{
            log = LogOut.GetInstance();
		}

		/// <summary>
		///	画面を表示する
		/// </summary>
		/// <returns>
		///		true:BACK、HOME、SETTINGボタン表示
		///		false:非表示
		/// </returns>
		public override bool show()
		{
			SLXDatabase db = (SLXDatabase)comStack_.db;
			// The combo box starts at the unit index stored in the device database, and the same
			// index picks the range values shown.
			pullDown[1].Listindex = db.Unit;//ComboBoxにデフォルト値を設定。
			pullDown[1].RecycleFlg = true;//選択状態にチェックを行う。
			//取得したデータから値を表示する。
			DataSet(output_, db.Unit);
			unitChgFlg = true;

			return false;
		}


		/// <summary>
		///	画面に値を表示する。
		/// </summary>
		/// <param name="ot">出力値（入力値）</param>
		/// <param name="selectIndex">プルダウンリストで選択された値</param>
		private void DataSet(float ot, int selectIndex)
		{
            SLXDatabase db = (SLXDatabase)comStack_.db;

			// The output text is parsed back to a number only for the range check. For example,
			// 150.0 is shown as is, while 205.0 or -200.0 shows the OVER_FLOW text.
			String str = db.getOutput(ot);
			double tmp = Convert.ToDouble(str);
			
            if( (-199.97 <= tmp) && (199.97 >= tmp))
            {
				//出力単位系：初期設定
				label[1].Caption = db.getOutput(ot);
            }
            else
            {
				//上下限オーバー
                label[1].Caption = Constant.OVER_FLOW;
            }

			//下限値
			label[4].Caption = db.getLRV(selectIndex);
			
			//上限値
			label[7].Caption = db.getURV(selectIndex);

			//単位
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				// On a US-language OS the unit label follows the combo box selection; on other
				// languages label 8 keeps the text set in designDisplay.
				label[8].Caption = pullDown[1].ListItem[pullDown[1].Listindex];
			}

			// Every DataSet call logs the displayed values except the first one after show.
			if (!unitChgFlg)
			{
				writeLog();
			}
			unitChgFlg = false;
		}

		/// <summary>
		///	画面の表示に必要なデータを収集する
		/// </summary>
		/// <returns>
		///		true:データ収集成功
		///		false:データ収集失敗
		/// </returns>
		public override bool collectdata()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            SLXDatabase db = (SLXDatabase)comStack_.db;
			bool ret = false;
			bool resetFlg = false;
			// プログレス・バー表示
			comStack_.showProgress(CORRECT_INIT_DISP_STEP);
			//出力値を通信
			if (comStack_.readOutput(1, out ulong errCode, out float ot))
			{
				bool readOk = true;
				//ステータスの出力伝達関数が2次遅れかつ出力ホールドか？
				if((db.gs & 0x01) == 0x01)
				{
					//ステータスを取得する。
					if (comStack_.readStatus(true, 1, out errCode))
					{
						byte[] status = db.status;
						//出力モード
						byte status_byte2 = status[1];
						int mask_mode = 0x10;//出力ホールド
						// Bit 0x10 of the second status byte marks output hold. For example, 0x35
						// & 0x10 = 0x10, so hold is on; 0x25 & 0x10 = 0, so the reading is
						// accepted.
						int sts = status_byte2 & mask_mode;
						if( sts == mask_mode )
						{
							// Under output hold the first reading is discarded. If the user
							// agrees, hold is cleared and the output is read again; if the user
							// refuses, the screen is not filled.
							if(CommonCommand.QuestionMessage(rm.GetString("10319") ,"", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
							{
                                log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10079"));

								//出力ホールド解除の通信
								if (comStack_.clr_output_mode(1, out errCode))
								{
									resetFlg = true;
									//出力取得
									readOk = comStack_.readOutput(1, out errCode, out ot);
								}
								else
								{
									readOk = false;
								}
							}
							else
							{
                                log.write_log(Title, rm.GetString("10319") + ", " + rm.GetString("10080"));
								//プログレスバーを100%に
								comStack_.setProgressValue(PROGRESS_MAX_VALUE);
								readOk = false;
                            }
						}
						else
						{
							//Ok プログレスバーを100%に
							comStack_.setProgressValue(PROGRESS_MAX_VALUE);
						}
						
					}
					else
					{
						readOk = false;
					}
				}
				else
				{
					//プログレスバーを100%に
					comStack_.setProgressValue(PROGRESS_MAX_VALUE);
				}

				if (readOk)
				{
					output_ = ot;
					ret = true;
				}
			}
			comStack_.closeProgress();
			// The hold-cleared message is logged after the progress bar closes, and only when the
			// clear command succeeded.
			if(resetFlg)
            {
                log.write_log(Title, rm.GetString("10227"));
            }
			if (ret)
			{
				int slct = 0;
				// Only a US-language OS has the unit combo box, so every other language always
				// uses unit index 0 for the range labels.
				if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
				{
					slct = pullDown[1].Listindex;
				}
				DataSet(output_, slct);
			}
			else
			{
				// On any read failure, or when the user refuses to clear hold, the method falls
				// back to the BACK button path and leaves the screen.
				btnCommand_Click(BACK_KEY);
			}

			return ret;
		}

		/// <summary>
		///	画面の表示に必要なデータを収集する
		/// </summary>
		/// <returns>
		///		true:データ収集成功
		///		false:データ収集失敗
		/// </returns>
		public bool collectdata2()
		{
			bool ret = false;
			SLXDatabase db = (SLXDatabase)comStack_.db;
			int mode = comStack_.Mode;
			// プログレス・バー表示
			comStack_.showProgress(NORMAL_ST_STEP_ONEMAP);
			//出力値を通信
			if (comStack_.readOutput(1, out ulong errCode, out float ot))
			{
				//拡張アドレスのは常に１
				if(comStack_.readBasicDatabase(true, 1, out errCode))
				{
					output_ = ot;
					ret = true;
				}
			}		
			comStack_.closeProgress();
			if (ret)
			{
				int slct = 0;
				if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
				{
					slct = pullDown[1].Listindex;
				}
				DataSet(output_, slct);
			}
			return ret;
		}

		/// <summary>
		///	画面の表示に必要なデータを収集する
		/// </summary>
		/// <returns>
		///		true:データ収集成功
		///		false:データ収集失敗
		/// </returns>
		public bool collectdata3()
		{
			bool ret = false;
			SLXDatabase db = (SLXDatabase)comStack_.db;
			int mode = comStack_.Mode;
			// プログレス・バー表示
			comStack_.showProgress(NORMAL_ST_STEP);
			//出力値を通信
			if (comStack_.readOutput(1, out ulong errCode, out float ot))
			{
				output_ = ot;
				ret = true;
			}
			comStack_.closeProgress();
			return ret;
		}

		#region LRV設定
        /// <summary>
		///	LRV設定
		/// </summary>
		/// <returns>
		///		true:設定成功
		///		false:設定失敗
		/// </returns>
		private bool setLrv()
		{
            LogOut log = LogOut.GetInstance();
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            bool result = true;
            DialogResult dr = CommonCommand.QuestionMessage(rm.GetString("10130"), "", MessageBoxDefaultButton.Button1);

			// Answering No logs the refusal and still returns true, so a cancelled LRV write
			// counts as success.
			if (dr == DialogResult.Yes)
			{
                log.write_log(Title, rm.GetString("10130") + ", " + rm.GetString("10079"));
                // プログレス・バー表示
                comStack_.showProgress(NORMAL_ST_STEP);
				
                if(!comStack_.set_lrv(1, out ulong errCode))
                {
					result = false;
                }
				comStack_.closeProgress();
				if(result)
				{
                    log.write_log(Title, rm.GetString("10134"));
                    // After a successful write, the user may re-read the output. Declining keeps
                    // the old output_ value but still redraws, so the LRV/URV labels reflect the
                    // database after the write.
                    DialogResult dr2 = CommonCommand.QuestionMessage(rm.GetString("10439"), "", MessageBoxDefaultButton.Button1);
					if (dr2 == DialogResult.Yes)
					{
                        log.write_log(Title, rm.GetString("10439") + ", " + rm.GetString("10079"));
                        result = collectdata3();
					}else{
                        log.write_log(Title, rm.GetString("10439") + ", " + rm.GetString("10080"));
                        result = true;
                    }
					int slct = 0;
					if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
					{
						slct = pullDown[1].Listindex;
					}

					DataSet(output_, slct);
				}
			}else{
                log.write_log(Title, rm.GetString("10130") + ", " + rm.GetString("10080"));
                result = true;
            }
			return result;
		}
            
		/// <summary>
		///	URV設定
		/// </summary>
		/// <returns>
		///		true:設定成功
		///		false:設定失敗
		/// </returns>
		private bool setUrv()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut logOut = LogOut.GetInstance();
            bool result = true;
			//ダイアログを表示
			DialogResult dr = CommonCommand.QuestionMessage(rm.GetString("10131"), "", MessageBoxDefaultButton.Button1);

			if (dr == DialogResult.Yes)
			{
                logOut.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10079"));

                comStack_.showProgress(NORMAL_ST_STEP);
				//URVの値を通信
				if(!comStack_.set_span(1, out ulong errCode))
				{
					result = false;
                }
				comStack_.closeProgress();
				if(result)
				{
                    logOut.write_log(Title, rm.GetString("10135"));

                    DialogResult dr2 = CommonCommand.QuestionMessage(rm.GetString("10439"), "", MessageBoxDefaultButton.Button1);
					if (dr2 == DialogResult.Yes)
					{
                        logOut.write_log(title_, rm.GetString("10439") + ", " + rm.GetString("10079"));
                        result = collectdata3();
					}else{
                        logOut.write_log(title_, rm.GetString("10439") + ", " + rm.GetString("10080"));
                        result = true;
                    }

					int slct = 0;
					if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
					{
						slct = pullDown[1].Listindex;
					}
					DataSet(output_, slct);
				}
			}else{
                logOut.write_log(title_, rm.GetString("10131") + ", " + rm.GetString("10080"));
            }
			return result;
		}

		#endregion
		
		#region 出力設定

		private bool setOutput()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            LogOut logOut = LogOut.GetInstance();
            bool result = false;
			SLXDatabase db = (SLXDatabase)comStack_.db;

            // プログレス・バー表示
            comStack_.showProgress(CORRECT_INIT_DISP_STEP);
			//出力値を通信
			if (comStack_.readOutput(1, out ulong errCode, out float ot))
			{
				output_ = ot;
				bool lrvOk = true;
				//出力値の絶対値が1.9997以上はSPAN webと同等の処理を行う
				if(Math.Abs(ot) >= 1.9997)
				{
					//LRV設定
					if(comStack_.set_lrv(1, out errCode))
					{
						//出力取得
						if (comStack_.readOutput(1, out errCode, out ot))
						{
							output_ = ot;
							//出力値の絶対値が1.9997以上ならエラーメッセージを出力し処理を抜ける
							if(Math.Abs(ot) >= 1.9997){
								//エラーメッセージ出力
								CommonCommand.ErrorMessage(rm.GetString("10321"),"");
								lrvOk = false;
							}
						}
						else
						{
							lrvOk = false;
						}
					}else{
						lrvOk = false;
					}
				}
				else
				{
					//プログレスバー進める
					comStack_.setProgressValue();
					comStack_.setProgressValue();

				}

				if (lrvOk)
				{
					//LRVのspan計算
					double db_precalc = db.getLRVforSetOutput((Double.Parse(label[9].Caption)/100),output_);

					if(comStack_.writeLRVSpan(1, db_precalc, (db.span).FLP2Double(), out errCode))
	                {
						result = true;
	                }
				}

			}
			comStack_.closeProgress();
			if (result)
			{
                logOut.write_log(Title, rm.GetString("10136"));
                DialogResult dr2 = CommonCommand.QuestionMessage(rm.GetString("10439"), "", MessageBoxDefaultButton.Button1);
				if (dr2 == DialogResult.Yes)
				{
                    logOut.write_log(title_, rm.GetString("10439") + ", " + rm.GetString("10079"));
                    result = collectdata3();
				}else{
                    logOut.write_log(title_, rm.GetString("10439") + ", " + rm.GetString("10080"));
                    // Declining the re-read here makes setOutput return false, unlike setLrv and
                    // setUrv, which return true in that case.
                    result = false;
                }
				int slct = 0;
				if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
				{
					slct = pullDown[1].Listindex;
				}
				DataSet(output_, slct);
			}
			return result;
		}
		
		#endregion

		/// <summary>
		///	各画面で選択した項目ごとのマニュアル文を表示する
		/// </summary>
		public override void dispManual()
		{
			String filePath = getFilePath(Constant.DEVICE_SLX);		
			manualShow(filePath, Constant.MANUAL_SET);
		}

		/// <summary>
		///	画面を設計する
		/// </summary>
		/// <returns>
		///		true:データ収集成功
		///		false:データ収集失敗
		/// </returns>
		public override bool designDisplay()
		{
			String[] unit;
			ArrayList units =(ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			unit = new String[units.Count];
			SLXDatabase db = (SLXDatabase)comStack_.db;
			for(int i=0; i<units.Count; i++)
			{
				// Devices whose type name is "AP" list the alternative unit names; all others list
				// the standard names, in the same order, so an index still refers to the same Unit
				// entry.
				if ("AP".Equals(db.getTypeName()))
				{
					unit[i] = ((Unit)units[i]).selriniaSubname;
				}
				else
				{
					unit[i] = ((Unit)units[i]).selriniaName;
				}
			}
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            title_ = rm.GetString("10064");
            topButton[0] = new ColControl( rm.GetString("10127"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
			topButton[1] = new ColControl( rm.GetString("10128"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
			topButton[2] = new ColControl( rm.GetString("10129"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
			ButtonEnabled = new bool[]{true, true, true, true, true, true, true, true, true, true, true, true, true};
			commandButton[0] = new ColControl( rm.GetString("10038"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
			commandButton[1] = new ColControl( rm.GetString("10039"), "", (int)SLXConstant.ALIGNMENT.CENTER, true, 0, null);
			label[0] = new ColControl( rm.GetString("10008"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			label[1] = new ColControl( "", "", (int)SLXConstant.ALIGNMENT.RIGHT, true, 0, null);
			label[2] = new ColControl( rm.GetString("10013"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			label[3] = new ColControl( rm.GetString("10006"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			label[4] = new ColControl( "", "", (int)SLXConstant.ALIGNMENT.RIGHT, true, 0, null);
			// Label 5 is created only on a Japanese OS, and the unit combo box only on a US OS;
			// writeLog reads label 5 on Japanese and the combo box otherwise.
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				label[5] = new ColControl( rm.GetString("10427"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			}
			label[6] = new ColControl( rm.GetString("10010"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			label[7] = new ColControl( "", "", (int)SLXConstant.ALIGNMENT.RIGHT, true, 0, null);
			label[8] = new ColControl( rm.GetString("10427"), "", (int)SLXConstant.ALIGNMENT.LEFT, true, 0, null);
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				pullDown[1] = new ColControl( "", "", 0, true, db.Unit, unit);
			} 

			return false;
		}

		/// <summary>
		///	LFボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		ButtonのIndex
		///</param>
		///<returns>
		/// 常に3を返す
		/// </returns> 
		public override int btnMenu_Click(int index)
		{
			// The result of each setting method is ignored, and 3 is returned for every index,
			// including indexes outside 1 to 3.
			int chg = 3;

			switch(index)
			{
				case 1: //LRV設定
					setLrv( );
					break;
				case 2: //URV設定
					setUrv();
					break;
				case 3: //出力設定
					setOutput();
					break;
			}
			return chg;
		}

		/// <summary>
		///	右ボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		ボタンのindex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnCommand_Click(int index)
		{
			int chg = DISPNORMAL;

			switch(index)
			{
				case BACK_KEY: //BACK
					prevMenu();
					// BACK returns at once, so only READ can change the displayed values; LOG COPY
					// and LOG SEND do nothing.
					return DISPCHANGE;
				case 2: //READ
					collectdata2();
					break;
				case 3: //LOG COPY
					break;
				case 4: //LOG SEND
					break;
			}
			return chg;
		}

		/// <summary>
		///	プルダウンメニューの選択が変更になったとき
		/// </summary>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int selectChange()
		{
			// The labels are redrawn for the new index before db.Unit is updated, and DataSet
			// receives the index directly, so the order does not affect what is shown.
			DataSet(Output, pullDown[1].Listindex);

			SLXDatabase db = (SLXDatabase)comStack_.db;
			SessionContext session = app_.getSession();
			ArrayList units = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			// The selected Unit object is stored in the session and its index in the database, so
			// other screens and the next show start from the same unit.
			Unit unit = (Unit)units[pullDown[1].Listindex];
			session.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);

			db.Unit = pullDown[1].Listindex;
			return DISPNORMAL;
		}
		private void writeLog()
		{
			LogOut log = LogOut.GetInstance();
			String unit = "";
			if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
			{
				unit = label[5].Caption;
			}
			else
			{
				unit = pullDown[1].ListItem[pullDown[1].Listindex];
			}

			// Writes one line in three parts: output value with its unit text, LRV with the chosen
			// unit, and URV with the label 8 text.
			log.write_log(title_, label[0].Caption + " " + label[1].Caption + " " + label[2].Caption 
				+ ", " + label[3].Caption + " " + label[4].Caption + " " + unit
				+ ", " + label[6].Caption + " " + label[7].Caption + " " + label[8].Caption );
		}
		private bool checkBack()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            SLXDatabase db = (SLXDatabase)comStack_.db;

            bool ret = true;
			// Uses the status bytes kept from the last status read and sends nothing before the
			// question, so the check reflects the most recent collectdata.
			byte[] status = db.status;
			//出力モード
			byte status_byte2 = status[1];
			int mask_mode = 0x10;//出力ホールド
			int sts = status_byte2 & mask_mode;
			if( sts == mask_mode ){
				if(CommonCommand.QuestionMessage(rm.GetString("10315") ,"", MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
                    log.write_log(title_, rm.GetString("10315") + ", " + rm.GetString("10079"));
                    comStack_.showProgress(NORMAL_ST_STEP);

					//出力ホールド解除の通信
					if (!comStack_.clr_output_mode(1, out ulong errCode))
					{
						// Only a failed clear makes the result false; refusing to clear still
						// gives true.
						ret = false;
					}
					comStack_.closeProgress();
					if(ret)
					{
                        log.write_log(Title, rm.GetString("10227"));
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

		///<summary>プルダウンリストが選択されたとき</summary>
		///<param name="index">
		///		プルダウンリストのindex
		///</param>
		///<returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int selectChange(int index)
		{
			int chg = DISPNORMAL;
			return chg;
		}


		/// <summary>HOMEボタンが押されたとき</summary>
		/// <param name="index">
		///		ボタンのIndex
		///</param>
		///<returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnHome_Click(int index)
		{
			int chg = DISPNORMAL;
			switch(index)
			{
				// Only HOME button 9 checks output hold. The checkBack result is ignored and
				// DISPNORMAL is returned, so the caller alone decides whether to leave the screen.
				case 9:
					//出力ホールドチェック
					checkBack();
					break;
			}
			return chg;
		}
        public override int btnSetting_Click(int index)
		{
            return DISPNORMAL;
        }
        public override int btnSummary_Click(int index)
		{
            return DISPNORMAL;
        }
        public override int btnView_Click(int index)
		{
            return DISPNORMAL;
        }
		
	}
}
