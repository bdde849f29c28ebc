/*
 * Reads a transmitter's settings and live values over a communication stack and turns them into a
 * list of title/value display rows. It also writes those rows to a log. collectdata does the first
 * load and skips reads whose read flags are already set. A button press with index 1 runs
 * viewRead, which re-reads the base databases and then calls reRead without those skips. Both
 * paths fill the float fields and volFlag_, call setData to rebuild viewList from the SCTDatabase
 * and clone viewList_ into currentList_, then call WriteLog1. show rebuilds the rows from current_
 * using whatever values the last read left in the fields.
 */
using System;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;


namespace Selrinia.SCT.form
{
	public class SCTView: ViewForm
	{
		/// <summary>
		/// Assigned only in collectdata, so viewRead, readCommunication and reRead depend on
		/// collectdata having run first.
		/// </summary>
		private SCTCommunication com_;
		/// <summary>
		/// Supplies every row title and display text in setData and WriteLog1, so it must be
		/// non-null before either runs.
		/// </summary>
		private ResourceManager  rm_;

		//ファイルの保存先
		private String ViewSave  = "CPadViewDstj_mv";
		
		//通信で取得したデータ
		float output_   = 0;
		/// <summary>
		/// These fields are filled through out parameters by readCommunication or reRead and are
		/// only formatted in setData. When a later read fails, fields written by earlier successful
		/// reads keep their new values.
		/// </summary>
		float input_dp_ = 0;
		float input_pp_ = 0;
		float input_pt_ = 0;
		float val_      = 0;
		float comp_coef_= 0;
		float elec_     = 0;
		/// <summary>
		/// Holds db.getFomular() from the latest read; setData and viewRead branch on it to hide or
		/// blank the static-pressure and temperature rows.
		/// </summary>
		int volFlag_    = 0;
//表示処理----------------------------------------------
		public SCTView()
		{
			// The save directory has to be set before any save through the base class uses it.
			base.SaveDirectory = ViewSave;
			rm_   = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

		}//end SCTView

		/// <summary>
		/// Builds the rows without any communication, so values shown are whatever the last
		/// collectdata or viewRead left in the fields; it always returns false.
		/// </summary>
		public override bool show()
		{
			setData(current_);
			currentList_ = (ArrayList)viewList_.Clone();
			WriteLog1();
			hasLoad_ = false;
			return false;
		}//end show

		public override void dispManual()
		{
			string defaultFN = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(defaultFN,SCTConstant.MANUAL_VIEW);
		}


		/// <summary>
		/// Returns true when the two objects differ by Equals; src1 must be non-null or the call
		/// throws.
		/// </summary>
		private bool DataCheck(Object src1,Object src2)
		{
			if(!(src1.Equals(src2)))
			{
				return true;
			}//end if
			return false;
		}//end DataCheck


		/// <summary>
		/// Rebuilds viewList from scratch in a fixed order, so row positions depend on the order of
		/// the Add calls and on volFlag_.
		/// </summary>
		private void setData(ViewData data)
		{
			SessionContext sessionCtx = app_.getSession();

			FLP f = new FLP();
			// The cast throws if loadDb is not an SCTDatabase.
			Selrinia.SCT.SCTDatabase db = (Selrinia.SCT.SCTDatabase)(data.loadDb);
			viewList.Clear();
			
			viewList.Add(new ViewList(rm_.GetString("10081"),data.loadDate,"",false));		//ロード日時
			viewList.Add(new ViewList(rm_.GetString("10082"),data.loadUser,"",false));			//ロードユーザ
			viewList.Add(new ViewList(rm_.GetString("10083"),(String)sessionCtx.getAttribute(Constant.SESSION_DEVICE),"",false));				//機器名
			viewList.Add(new ViewList(rm_.GetString("10084"),data.loadDb.id.TrimEnd(),"",false));			//タグ番号


			// A DE mode of 1 shows "DE XMTR"; any other value shows "ANA XMTR".
			viewList.Add(new ViewList(rm_.GetString("10265"),
				(db.getDEMode() == 1) ? "DE XMTR" : "ANA XMTR","",false));				//モード
			
			string str = db.getConformity();
			viewList.Add(new ViewList(rm_.GetString("10145"),str,"",false));			//開平

			string str2 = db.getCutoff();
			// The unit text from resource 10201 is appended only when the cutoff is not the
			// resource 10212 text, so that placeholder stays bare.
			if (!rm_.GetString("10212").Equals(str2)) str2 += " " + rm_.GetString("10201");
			viewList.Add(new ViewList(rm_.GetString("10150"),str2,"",false)); 		//カットオフレベル

			str = db.getDropout();
			viewList.Add(new ViewList(rm_.GetString("10151"),str,"",false));		//ドロップアウト幅

			str = db.getFlowMode();
			viewList.Add(new ViewList(rm_.GetString("10152"),str,"",false));		//制御モード

			str = db.getFomularStr();
			viewList.Add(new ViewList(rm_.GetString("20110"),str,"",false));		//換算式

			// Form 0 selects resource 20121; any other value selects 20122.
			viewList.Add(new ViewList(rm_.GetString("20111"),
				(db.getForm() == 0) ? rm_.GetString("20121")
				: rm_.GetString("20122"),"",false));//從属式演算論理

			string param01 = db.getPromNo();//プロム番号
			viewList.Add(new ViewList(rm_.GetString("10068"),param01,"",false));

			// The version comes from the live comStack_.db.sw_ver, not from the snapshot passed in
			// as data.
			str = db.getVersion(comStack_.db.sw_ver);//ソフトバージョン
			viewList.Add(new ViewList(rm_.GetString("10312"),str.Trim(),"",false));

			// Damping gets a " s" suffix unless it equals the 10212 text, which is shown as is.
			if (rm_.GetString("10212").Equals(db.getDamping()))
			{
				viewList.Add(new ViewList(rm_.GetString("10237"), rm_.GetString("10212"),"",false));		//ダンピング
			}
			else
			{
				viewList.Add(new ViewList(rm_.GetString("10237"), db.getDamping() + " s","",false));		//ダンピング
			}

			//レンジモード
			int Unit_DP = 0;
			int Unit_PP = 0;
			int Unit_PT = 0;
			int Unit_SV = 0;
			string param04 = db.getUnitName_DP(db.Unit_DP);		//DP単位あり
			string param07 = db.getUnitName_PP(db.Unit_PP);		//PP単位あり
			string param02 = db.getUnitName_PT(db.Unit_PT);		//PT単位あり
			string param06 = db.getUnitName_ELV(db.Unit_ELV);	//油位単位
			Unit_DP = db.Unit_DP;								//差圧単位
			Unit_PP = db.Unit_PP;								//静圧単位
			Unit_PT = db.Unit_PT;								//プロセス側温度単位
			Unit_SV = db.Unit_SV;								//圧力補正単位

			viewList.Add(new ViewList(rm_.GetString("20158"),db.getSPAN().Trim() + " " + param04,"",false));				//スパン
			viewList.Add(new ViewList(rm_.GetString("20020"),db.getLRV(db.Unit_DP).Trim() + " " + param04,"",false));				//LRV
			viewList.Add(new ViewList(rm_.GetString("20021"),db.getURV(db.Unit_DP).Trim() + " " + param04,"",false));			//URV

			//静圧値表示
			string param10 = rm_.GetString("10212");
			string param11 = rm_.GetString("10212");
			// Reference static pressure and elevation keep the 10212 text for FOMULAR_TEMP and
			// FOMULAR_NOT and show values for every other formula.
			if ((volFlag_ != SCTConstant.FOMULAR_TEMP) && (volFlag_ != SCTConstant.FOMULAR_NOT))
			{
				param10 = db.getPP_REF().Trim() + " " + param07;
				param11 = db.getPP_ELV().Trim() + " " + param06;
			}//end if

			viewList.Add(new ViewList(rm_.GetString("20113"),param10,"",false));//基準静圧
			viewList.Add(new ViewList(rm_.GetString("20114"),param11,"",false));//基準設置高さ

			string param12 = rm_.GetString("10212");
			// Reference temperature is filled only for FOMULAR_TEMP_PRESS and FOMULAR_TEMP.
			if ((volFlag_ == SCTConstant.FOMULAR_TEMP_PRESS) || (volFlag_ == SCTConstant.FOMULAR_TEMP))
			{
				param12 = db.getPT_REF().Trim() + " " + param02;
			}//end if
			viewList.Add(new ViewList(rm_.GetString("20112"),param12,"",false));				//基準温度

			viewList.Add(new ViewList(rm_.GetString("10146"),db.getDisplay(),"",false));				//工業単位
			viewList.Add(new ViewList(rm_.GetString("10147"),db.getDispUnit(),"",false));				//表示単位


			string param08 = "";
			string param09 = "";
			string param05 = "";
			// The first out value is the lower limit and the second the upper; the unit is
			// appended to both only when the lower limit is not the 10212 text.
			db.getEuData( out param09, out param08);
			if (!param09.Equals(rm_.GetString("10212")))
			{
				param05 = db.getUnitName_EU(db.eu);
				param09 = param09 + " " + param05;
				param08 = param08 + " " + param05;
			}
			viewList.Add(new ViewList(rm_.GetString("10148"),param08.Trim(),"",false));					//測定上限値
			viewList.Add(new ViewList(rm_.GetString("10149"),param09.Trim(),"",false));					//測定下限値


			//表示モード
			int param14;
			int param15;
			string param03 = "";
			param14 = db.getMt_NB();		// 0:リニア 1:平方根
			param15 = db.getTypeRange_FS();
			// Linear (0) with range type 0 gives 10261 and with type 1 gives 10262; square root
			// (1) gives 10263; any other combination leaves the row empty.
			if (param14 == 0)
			{
				if (param15 == 0)
				{
					param03 = rm_.GetString("10261");
				}//end if
				else if (param15 == 1)
				{
					param03 = rm_.GetString("10262");
				}//end else
			}//end if
			else if (param14 == 1)
			{
				param03 = rm_.GetString("10263");
			}//end else
			viewList.Add(new ViewList(rm_.GetString("10260"),param03,"",false));		//測定レンジ設定モード

			//出力値
			string param13 = db.getOutput(output_);
			viewList.Add(new ViewList(
				rm_.GetString("20152"),
				param13.Trim() + " " + rm_.GetString("10013"),"",false)); //出力値
			viewList.Add(new ViewList(rm_.GetString("20115"),
				db.getCompCoef(comp_coef_).Trim(),"",false));													//圧力補正係数

			
			//第2変数
			string param16 = db.getUnitName_SV(Unit_SV);		//圧力補正単位
			string param19 = db.getUnitName_ELV(Unit_PP);
			
			// Both the second variable and the oil temperature are formatted with the
			// pressure-compensation unit Unit_SV.
			viewList.Add(new ViewList(rm_.GetString("20128"),
				db.getSVTemp(Unit_SV,val_).Trim() + " " + param16,"",false));						//圧力補正第２変数
			viewList.Add(new ViewList(rm_.GetString("20129"),
				db.getSVTemp(Unit_SV,elec_).Trim() + " " + param16,"",false));						//油温

			//差圧
			string param21 = db.getURL().Trim();
			// A row with empty data works as a section heading; WriteLog1 still logs it, with a
			// trailing space.
			viewList.Add(new ViewList(rm_.GetString("20201"),"","",false));		//トリム
			viewList.Add(new ViewList(rm_.GetString("20159"),param21 + " " + param04,"",false));					//URL
			viewList.Add(new ViewList(rm_.GetString("20031"),
				db.getInput_DP(Unit_DP,input_dp_).Trim()+ " " + param04,"",false));						//現在の入力値


			//静圧
			viewList.Add(new ViewList(rm_.GetString("20202"),"","",false));		//トリム
			viewList.Add(new ViewList(rm_.GetString("20170"),
				db.getURL_PP(Unit_PP).Trim()+ " " + param07,"",false)); //URL
			viewList.Add(new ViewList(rm_.GetString("20169"),
				db.getSPAN_PP().Trim()+ " " + param19,"",false));						//スパン
			viewList.Add(new ViewList(rm_.GetString("20024"),
				db.getLRV_PP(Unit_PP).Trim()+ " " + param07,"",false));					//LRV
			viewList.Add(new ViewList(rm_.GetString("20025"),
				db.getURV_PP(Unit_PP).Trim()+ " " + param07,"",false));					//URV
			viewList.Add(new ViewList(rm_.GetString("20032"),
				db.getInput_PP(Unit_PP,input_pp_).Trim()+ " " + param07,"",false));	//現在の入力値(静圧）



			//プロセス側温度
				if(volFlag_ == SCTConstant.FOMULAR_SATURATED_STEAM)//飽和蒸気時は表示させない
				{
					string param22 = rm_.GetString("10212");
					viewList.Add(new ViewList(rm_.GetString("20203"),param22,"",false));	//トリム
					viewList.Add(new ViewList(rm_.GetString("20028"),param22,"",false));	//プロセス温度センサ
					viewList.Add(new ViewList(rm_.GetString("20172"),param22,"",false));		//URL
					viewList.Add(new ViewList(rm_.GetString("20173"),param22,"",false));		//LRL
					viewList.Add(new ViewList(rm_.GetString("20171"),param22,"",false));	//スパン
					viewList.Add(new ViewList(rm_.GetString("20029"),param22,"",false));		//LRV
					viewList.Add(new ViewList(rm_.GetString("20030"),param22,"",false));		//URV
					viewList.Add(new ViewList(rm_.GetString("20134"),param22,"",false));	//現在の入力値(PT温度）
				}
				else
				{
					viewList.Add(new ViewList(rm_.GetString("20203"),"","",false));		//トリム
					viewList.Add(new ViewList(rm_.GetString("20028"),
						db.getPTSensorType().TrimEnd(),"",false));	//プロセス温度センサ
					viewList.Add(new ViewList(
						rm_.GetString("20172"),
						db.getURL_PT(Unit_PT).Trim() + " " + param02,"",false));	//URL
					viewList.Add(new ViewList(rm_.GetString("20173"),
						db.getLRL_PT(Unit_PT).Trim() + " " + param02,"",false));	//LRL
					viewList.Add(new ViewList(rm_.GetString("20171"),
						db.getSPAN_PT(Unit_PT).Trim() + " " + param02,"",false));	//スパン
					viewList.Add(new ViewList(rm_.GetString("20029"),
						db.getLRV_PT(Unit_PT).Trim() + " " + param02,"",false));	//LRV
					viewList.Add(new ViewList(rm_.GetString("20030"),
						db.getURV_PT(Unit_PT).Trim() + " " + param02,"",false));	//URV
					viewList.Add(new ViewList(rm_.GetString("20033"),
						db.getInput_PT(Unit_PT,input_pt_).Trim() + " " + param02,"",false));//現在の入力値(PT温度）
				}

//ステータス--------------
			int i;
			// Only the first status line gets the 10085 title and later lines get a single space.
			// WriteLog1 relies on this to move them into the trailing part of the log line. An
			// empty list adds no status rows.
			ArrayList list = db.getStatus(this);

			for (i = 0 ; i < list.Count ; i++)
			{
				viewList.Add(new ViewList(
					(i == 0 ) ? rm_.GetString("10085") : " ", (String)list[i],"",false));
			}

//------------------------
			base.ViewFlg = true;
		}//end setData

		public override bool collectdata()
		{
			// Each read writes into comStack_.db, so the casts here and in the read helpers share
			// one database object.
			SCTDatabase db = (SCTDatabase)comStack_.db;
			com_ = (SCTCommunication)comStack_;
			SessionContext sessionCtx = app_.getSession();
			bool ret = false;

			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (String)(sessionCtx.getAttribute(Constant.SESSION_DEVICE));		//取得した機種
			current_.loadUser = (String)(sessionCtx.getAttribute(Constant.SESSION_USERNAME));		//ユーザID
			comStack_.showProgress(15);

			bool readOk = true;
			// Firmware 120 or higher uses read_volmass_status and older firmware uses
			// read_volmass_status2; for example, sw_ver 118 takes the second branch. Once
			// volmass_readflg is set, the read is skipped and only the progress bar advances.
			if(db.sw_ver >= 120 && !(db.volmass_readflg))
			{
				ulong err1;
				readOk = com_.read_volmass_status(true,1,out err1);//ステータス
			}
			else if(db.sw_ver < 120 && !(db.volmass_readflg))
			{
				ulong err1;
				readOk = com_.read_volmass_status2(true,1,out err1);//ステータス
			}
			else
			{
				comStack_.setProgressValue();
			}

			// readCommunication runs only after the status read succeeds, and the rows and log are
			// updated only when both succeed.
			if(readOk && readCommunication())
			{
				current_.loadDb = comStack_.db;
				setData(current_);
				currentList_ = (ArrayList)viewList_.Clone();
				title_ = rm_.GetString("10105");
				hasLoad_ = false;
				ret = true;
			}

			// The progress bar is closed on both success and failure.
			comStack_.closeProgress();
		
			if(ret)
			{
				WriteLog1();
			}

			return ret;
		}//end collectdata

		// データベースを取得する
		//---------------------
		protected override SfnDatabase getDatabase()
		{
			// Returns a new, empty SCTDatabase on each call.
			return new SCTDatabase();
		}//End getDatabase


		/// <summary>
		/// Joins rows that have a title into "Title data, " pairs. It appends untitled rows as ",
		/// data", skips rows whose trimmed data equals the 10212 text, and turns commas inside data
		/// into "@".
		/// </summary>
		private void WriteLog1()
		{
			LogOut log = LogOut.GetInstance();
			System.Collections.IEnumerator messages = viewList_.GetEnumerator();
			string logMsg = "";
			String Header2 = "";

			while(messages.MoveNext())
			{
				ViewList bindata = (ViewList)messages.Current;
				// Data must be non-null here, since Trim is called on it.
				if(!rm_.GetString("10212").Equals(bindata.Data.Trim()))
				{
					string data = bindata.Data;

					
					if(data.IndexOf(",") != -1)
					{
						data = data.Replace(",", "@");		//ファイル出力時のカンマ指定文字を置き換え
					}//End if

					if(!bindata.Title.Trim().Equals(""))
					{
						logMsg = logMsg + bindata.Title + " " + data + ", ";
						
					}//End if
					else
					{
						Header2 = Header2 + ", " + data;
					}
					
				}//End if
			}//End while
			if(!logMsg.Equals(""))
			{
				// Example: rows "A x", "B y" and an untitled "s2" give "A x, B y, " and then ",
				// s2". After the trim this becomes "A x, B y", and the final line is "A x, B y,
				// s2".
				logMsg = logMsg.TrimEnd().TrimEnd(',');
			}

			logMsg = logMsg + Header2;
			log.write_log(Title,logMsg);
		}//end WriteLog

		
		//ビューモードボタン
		public override int btnCommand_Click(int index)
		{
			int Number = index;

			// Only index 1 triggers anything; every index returns 0.
			switch(Number)
			{
				case 1:	//viewRead
					viewRead();
					break;
			}//end switch

			return 0;

		}//end btnCommand_Click


		
//ビューボード読出処理
		private void viewRead()
		{
			bool b = false;

			SCTDatabase db = (SCTDatabase)comStack_.db;

			comStack_.showProgress(19);
			ulong err;
			byte[] data1;
			SessionContext sessionCtx = app_.getSession();

			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (String)(sessionCtx.getAttribute(Constant.SESSION_DEVICE));		//取得した機種
			current_.loadUser = (String)(sessionCtx.getAttribute(Constant.SESSION_USERNAME));		//ユーザID

			if(comStack_.readBasicDatabase(true,1,out err))		//System Status()
			{
				if(comStack_.readAltDatabase1(true,1,out err))		//System Status(1)
				{
						bool readOk;
						// The status read here ignores volmass_readflg and always runs, chosen by
						// firmware version as in collectdata.
						if (db.sw_ver >= 120)
						{
							readOk = com_.read_volmass_status(true,1,out err);//ステータス
						}//end if
						else
						{
							readOk = com_.read_volmass_status2(true,1,out err);//ステータス
						}//end else

						int param00 = 0;
						if (readOk)
						{
							param00 = db.getDEMode();
							//現在の入力値 静圧
							if(param00 == SCTConstant.ANALOG_MODE)
							{
								readOk = com_.read_pp_basic_database(true,1,out err,out data1);
							}//end if
							else
							{
								comStack_.setProgressValue();
							}
						}

						if (readOk)
						{
							// volFlag_ here is still the value from the previous read, because
							// reRead updates it only afterwards.
							if((volFlag_ != SCTConstant.FOMULAR_SATURATED_STEAM) && (param00 == SCTConstant.ANALOG_MODE))
							{
								readOk = com_.read_pt_basic_database(true,1,out err);//現在の入力値PT
							}
							else
							{
								comStack_.setProgressValue();
							}
						}

						if (readOk && reRead())
						{
							current_.loadDb = comStack_.db;
							setData(current_);
							currentList_ = (ArrayList)viewList_.Clone();
							title_ = rm_.GetString("10105");
							hasLoad_ = false;
							b = true;

						}
						
				}
			}
			comStack_.closeProgress();

			if(b)
			{
				WriteLog1();
			}


		}//end viewRead

		/// <summary>
		/// Reads output, inputs, second variable, coefficient, oil temperature, configuration and
		/// the three statuses in a nested chain. The first failure returns false and stops the
		/// remaining reads.
		/// </summary>
		private bool readCommunication()
		{
			bool ret = false;
			SCTDatabase db = (SCTDatabase)comStack_.db;
			ulong err2;


			if (((CommunicationStack)(com_)).readOutput(1, out err2, out output_))
			{
				if (((CommunicationStack)(com_)).readInput(1, out err2, out input_dp_))
				{
					if (com_.read_pp_input(true, 1, out err2, out input_pp_))
					{
						// The formula must be known before deciding on the temperature read, so it
						// is taken right after the static-pressure input.
						volFlag_ = db.getFomular();
						bool readOk = true;
						if (volFlag_ != SCTConstant.FOMULAR_SATURATED_STEAM)//飽和蒸気以外
						{
							readOk = com_.read_pt_input(true, 1, out err2, out input_pt_);
						}
						else
						{
							comStack_.setProgressValue();
						}

						if (readOk && ((CommunicationStack)(com_)).read_second_variable(1, out err2, out val_))
						{
							if (com_.read_comp_coef(true, 1, out err2, out comp_coef_))
							{
								if (com_.read_elec_temp(true, 1, out err2, out elec_))//油温
								{
									// The low-flow cutoff, EU and meter status reads are skipped
									// once their read flags are set; a skipped read only advances
									// the progress bar.
									if (!db.lfcm_readflg)
									{
										readOk = ((CommunicationStack)(com_)).readLowflowCutoff(true, 1, out err2);
									}
									else
									{
										comStack_.setProgressValue();
									}

									if (readOk)
									{
										if (!db.eu_readflg)
										{
											readOk = ((CommunicationStack)(com_)).read_eu(true, 1, out err2);
										}
										else
										{
											comStack_.setProgressValue();
										}
									}

									if (readOk && ((CommunicationStack)(com_)).read_de_conf(true, 1, out err2))
									{
										// The meter status is read only for firmware 120 or higher
										// when not yet read; otherwise readOk stays true.
										if (db.sw_ver >= 120 && !(db.m720stat_readflg))
										{
											readOk = com_.read_d_meter_status(true, 1, out err2);
										}
										else
										{
											comStack_.setProgressValue();
										}

										if (readOk && ((CommunicationStack)(com_)).readStatus(true, 1, out err2))
										{
											if (com_.read_second_status(true, 1, out err2))
											{
												if (com_.read_third_status(true, 1, out err2))
												{
													ret = true;

												}
											}
										}
									}
								}//end if
							}
						}
					}
				}
			}
			return ret;
		}//end readCommunication

		/// <summary>
		/// Follows the same chain as readCommunication but always re-reads the low-flow cutoff, EU
		/// and configuration and ignores the read flags. The meter status read depends only on
		/// sw_ver &gt;= 120.
		/// </summary>
		private bool reRead()
		{
			bool ret = false;
			SCTDatabase db = (SCTDatabase)comStack_.db;
			ulong err2;
			if (((CommunicationStack)(com_)).readOutput(1, out err2, out output_))
			{
				if (((CommunicationStack)(com_)).readInput(1, out err2, out input_dp_))
				{
					if (com_.read_pp_input(true, 1, out err2, out input_pp_))
					{
						volFlag_ = db.getFomular();
						bool readOk = true;
						if (volFlag_ != SCTConstant.FOMULAR_SATURATED_STEAM)
						{
							readOk = com_.read_pt_input(true, 1, out err2, out input_pt_);
						}//end if
						else
						{
							comStack_.setProgressValue();
						}

						if (readOk && ((CommunicationStack)(com_)).read_second_variable(1, out err2, out val_))
						{
							if (com_.read_comp_coef(true, 1, out err2, out comp_coef_))
							{
								if (com_.read_elec_temp(true, 1, out err2, out elec_))//油温
								{
									if (((CommunicationStack)(com_)).readLowflowCutoff(true, 1, out err2))
									{
										if (((CommunicationStack)(com_)).read_eu(true, 1, out err2))
										{
											if (((CommunicationStack)(com_)).read_de_conf(true, 1, out err2))
											{
												if (db.sw_ver >= 120)
												{
													readOk = com_.read_d_meter_status(true, 1, out err2);
												}
												else
												{
													comStack_.setProgressValue();
												}

												// readOk is either the value the earlier checks
												// required to be true or the result of the meter
												// status read.
												if (readOk && ((CommunicationStack)(com_)).readStatus(true, 1, out err2))
												{
													if (com_.read_second_status(true, 1, out err2))
													{
														if (com_.read_third_status(true, 1, out err2))
														{
															ret = true;
														}
													}
												}
											}
										}
									}
								}//end if
							}
						}
					}
				}
			}
			return ret;
		}//end reRead
	}
}
