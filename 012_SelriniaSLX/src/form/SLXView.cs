/*
 * Shows one SLX device's settings and live readings as a list of titled rows, and writes that list
 * to the log. collectdata and command button 1 read values from the device through the
 * communication stack into the shared database, current_ and the sensor fields. DataSet turns that
 * state into rows, which are cloned into currentList_ and logged by WriteLog1. show rebuilds the
 * rows from the data already held, without talking to the device, after putting the default unit
 * into the session, which DataSet needs. Row labels are localized strings fetched from the device
 * resource manager by numeric key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SLX.form
{
	public class SLXView : ViewForm
	{
		/// <summary>
		/// Last sensor readings: T/Q temperature, angle sensor temperature and input angle. They
		/// are written by a read and formatted by DataSet, so they stay 0.0 until a read succeeds.
		/// </summary>
		double tq_temp_ = 0.0;
		double angle_temp_ = 0.0;
		double input_angle_ = 0.0;
		/// <summary>
		/// Passed to the base class as SaveDirectory by the constructor.
		/// </summary>
		string ViewSave = "CPadViewSlx";

		public SLXView()
		{
			this.SaveDirectory = ViewSave;
		}

		public override bool show()
		{
			Unit unit = new Unit();
			SessionContext session = app_.getSession();
			SLXDatabase db = (SLXDatabase)comStack_.db;
			// The default unit name gives both the Unit object stored in the session and the index
			// stored on db.Unit.
			String strUnit = db.getDefaultUnit();
			unit = db.getUnitInfo(strUnit);
			db.Unit = db.getUnitIndex(strUnit);

			// 現在単位
			session.setAttribute(Constant.SESSION_CURRENT_UNIT, unit);

			// DataSet reads SESSION_CURRENT_UNIT from the session, so that attribute must be set
			// before this call.
			DataSet(current_);
			currentList_ = (ArrayList)viewList_.Clone();
			WriteLog1();
			hasLoad_ = false;

			return false;
		}

		/**********************************************************************
		関数名		：dispManual 
		処理概要	：機器の取説をpdfファイルで表示する
		入力引数	：なし
		出力引数	：なし
		特記事項	：
		**********************************************************************/
		public override void dispManual()
		{
			String path = getFilePath(Constant.DEVICE_SLX);
			manualShow(path, Constant.MANUAL_VIEW);
		}

		/// <summary>
		/// Returns true when the values differ by src1's Equals; a null src1 throws
		/// NullReferenceException.
		/// </summary>
		private bool DataCheck(object src1,object src2)
		{
			if (!src1.Equals(src2))
				return true;
			return false;
		}

		/**********************************************************************
		関数名		：DataSet
		処理概要	：データをテーブルに出力する
		入力引数	：data - 表示するデータ(上・下pos、流向)
		出力引数	：なし
		特記事項	：
		**********************************************************************/
		private void DataSet(ViewData data)
		{
			SessionContext session = app_.getSession();
			// Used only to format input_angle_, which is a plain double rather than a device value
			// with its own formatter.
			FLP Flp2Double = new FLP();

			Unit unit = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);
			string strTemp = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			data.loadDb.url.FLP2Double();
			double selriniaMulti = unit.selriniaMultiplier;

			System.Resources.ResourceManager resources = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			SLXDatabase db = (SLXDatabase)data.loadDb;
			String strText = "";

			// Rows are rebuilt from scratch on every call; each row is a title, a value text, an
			// empty third field and false.
			viewList.Clear();
			viewList.Add(new ViewList(resources.GetString("10081"), data.loadDate,"",false));
			viewList.Add(new ViewList(resources.GetString("10082"), data.loadUser,"",false));
			viewList.Add(new ViewList(resources.GetString("10083"), (string)session.getAttribute(Constant.SESSION_DEVICE),"",false));
			viewList.Add(new ViewList(resources.GetString("10084"), data.loadDb.id.TrimEnd(), "", false));
			// Mode 1 shows as DE XMTR; any other value shows as ANA XMTR.
			viewList.Add(new ViewList(resources.GetString("10265"), db.getDEMode() == 1 ? "DE XMTR": "ANA XMTR", "", false));

			// Builds the model text from these parts in order: the high and low nibbles of mx as
			// decimals, serial_no characters 4-5, 2-3 and 0-1, then bits 6-7 and bits 0-2 of
			// type_range. For mx 0x3A, serial_no "123456" and type_range 0xC5, the result is
			// "3"+"10"+"56"+"34"+"12"+"3"+"5". Bits 3-5 of type_range are dropped, and serial_no
			// needs at least six characters or Substring throws.
			int v = (comStack_.db.mx & 0xF0) >> 4;		// 前步　MX
			strText = v.ToString();
			v = (comStack_.db.mx & 0x0F);				// 後４桁　MX
			strText += v.ToString();
			strText += comStack_.db.serial_no.Substring(4, 2);
			strText += comStack_.db.serial_no.Substring(2, 2);
			strText += comStack_.db.serial_no.Substring(0, 2);
			v = (comStack_.db.type_range & 0xC0) >> 6;	// 前２桁　レンジ
			strText += v.ToString();
			v = (comStack_.db.type_range & 0x07);		// 後３桁　レンジ
			strText += v.ToString();
			viewList.Add(new ViewList(resources.GetString("10068"), strText, "", false));
			viewList.Add(new ViewList(resources.GetString("10312"), db.getVersion(comStack_.db.sw_ver).Trim(), "", false));

			// ダンピング
			if (resources.GetString("10212").Equals(db.getDamping()))
			{
				// A damping text equal to resource 10212 is shown as is; any other value gets an "
				// s" suffix.
				viewList.Add(new ViewList(resources.GetString("10237"), resources.GetString("10212"), "", false));
			}
			else
			{
				viewList.Add(new ViewList(resources.GetString("10237"), db.getDamping() + " s", "", false));
			}
			// Span, LRV, URV and URL carry the session unit's selriniaName; gravity is shown
			// without a unit.
			viewList.Add(new ViewList(resources.GetString("10033"), db.getSPAN().Trim() + " " + unit.selriniaName, "", false));
			viewList.Add(new ViewList(resources.GetString("10006"), db.getLRV().Trim() + " " + unit.selriniaName, "", false));
			viewList.Add(new ViewList(resources.GetString("10010"), db.getURV().Trim() + " " + unit.selriniaName, "", false));	
			viewList.Add(new ViewList(resources.GetString("10422"), db.getURL().Trim() + " " + unit.selriniaName, "", false));
			viewList.Add(new ViewList(resources.GetString("10432"), db.getGraviy().Trim(), "", false));

			// 出力ダウン先
			if (db.disp_type == 5)
			{
				// Display type 5 shows resource 10211 with the down-scale LRV and URV. Any other
				// type shows resource 10013, with resource 10212 in both range rows. This matches
				// collectCurrentData, which reads eulo and euhi only for type 5.
				viewList.Add(new ViewList(resources.GetString("10147"), resources.GetString("10211"), "", false));
				viewList.Add(new ViewList(resources.GetString("10148"), db.disp_eulo.FLP2SFNString().Trim(), "", false));
				viewList.Add(new ViewList(resources.GetString("10149"), db.disp_euhi.FLP2SFNString().Trim(), "", false));
			}
			else
			{
				viewList.Add(new ViewList(resources.GetString("10147"), resources.GetString("10013"), "", false));
				viewList.Add(new ViewList(resources.GetString("10148"), resources.GetString("10212"), "", false));
				viewList.Add(new ViewList(resources.GetString("10149"), resources.GetString("10212"), "", false));
			}

			// 流量レンジテーブル（流向）
			switch (db.fs_dir_slx)
			{
				// Codes 5, 0 and 21 each map to a direction label; any other code adds no
				// direction row.
				case 5: // FWD AND REVERSE
					viewList.Add(new ViewList(resources.GetString("10260"), resources.GetString("10261"), "", false));
					break;
				case 0: // FWD
					viewList.Add(new ViewList(resources.GetString("10260"), resources.GetString("10262"), "", false));
					break;
				case 21: // REVERSE
					viewList.Add(new ViewList(resources.GetString("10260"), resources.GetString("10263"), "", false));
					break;
			}
			int mode, temp, profile;
			db.getSlxMode(out mode, out temp, out profile);	// 真なる値はこれであること。
			// Only profile is used here. It indexes the ComboInfo list stored under
			// APPLICATION_EX_SWITCH, so it must lie inside that list or the ArrayList indexer
			// throws.
			ArrayList profileCombo = (ArrayList)app_.getAttribute(SLXConstant.APPLICATION_EX_SWITCH);
			string strChar = ((ComboInfo)profileCombo[profile]).name;
			viewList.Add(new ViewList(resources.GetString("10416"), strChar, "", false));

			// PERCENT_OF_DPAN	% datas
			strText = db.getOutput((float)data.Out);
			double dlText = Convert.ToDouble(strText);
			if (dlText >= -199.97 && dlText <= 199.97)
			{
				strText = db.getOutput((float)data.Out);
			}
			else
			{
				strText = Constant.OVER_FLOW;
			}
			viewList.Add(new ViewList(resources.GetString("10008"), strText.Trim() + " %", "", false));

			// 流量値
			viewList.Add(new ViewList(resources.GetString("10009"), db.getInput((float)data.inp).Trim() + " " + unit.selriniaName, "", false));

			// (T/Q)センサ温度
			strTemp = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			// The temperature unit index comes from the session string. Null or empty leaves it at
			// 0, a negative value is clamped to 0, and non-numeric text makes int.Parse throw. The
			// index selects the UnitTemp for the suffix and is also passed to getTemp.
			int tIndex = 0;

			if (strTemp != null && !"".Equals(strTemp))
			{
				tIndex = int.Parse(strTemp);
				if (tIndex < 0)
				{
					//請求データだった場合の補正
					tIndex = 0;
				}
			}
			ArrayList utArray = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			UnitTemp ut = (UnitTemp)utArray[tIndex];
			// getTemp receives the index and the last raw reading, and its result goes through
			// ToHalfAdjust with 1 before display; the angle row below follows the same path with
			// angle_temp_.
			double tempdou = Convert.ToDouble(db.getTemp(tIndex,Convert.ToSingle(tq_temp_)));
			String outTemp1 = db.ToHalfAdjust(tempdou, 1);
			viewList.Add(new ViewList(resources.GetString("10437"), outTemp1.Trim() + " " + ut.selriniaName, "", false));

			// 角度センサ温度
			tempdou = Convert.ToDouble(db.getTemp(tIndex, Convert.ToSingle(angle_temp_)));
			String outTemp2 = db.ToHalfAdjust(tempdou, 1);
			viewList.Add(new ViewList(resources.GetString("10438"), outTemp2 + " " + ut.selriniaName, "", false));

			// T/Q 温度係数
			viewList.Add(new ViewList(resources.GetString("10402"), db.getTQTempCoef().Trim(), "", false));

			// m_COEF
			viewList.Add(new ViewList(resources.GetString("10423"), db.coef_mt.FLP2SFNString().Trim(), "", false));

			// 傾斜補正値
			viewList.Add(new ViewList(resources.GetString("10436"), db.offset.FLP2SFNString().Trim(), "", false));

			// センサ入力角度
			viewList.Add(new ViewList(resources.GetString("10433"), Flp2Double.Convert2SFNString(input_angle_).Trim(), "", false));
			//*** 追加2007/04/04 ------->>>
			viewList.Add(new ViewList(resources.GetString("10434"), db.sens_lo.FLP2SFNString().Trim(), "", false));
			viewList.Add(new ViewList(resources.GetString("10435"), db.sens_sp.FLP2SFNString().Trim(), "", false));
			//*** 追加2007/04/04 <<<-------

			// ステータス
			ArrayList strArray = db.getStatus(this);
			// Each status line becomes a row, but only the first carries the status title. Later
			// rows get a single space, which WriteLog1 trims to empty and treats as untitled.
			for (int i = 0; i < strArray.Count; i++)
			{
				viewList.Add(new ViewList(i == 0 ? resources.GetString("10085") : " ", (string)strArray[i], "", false));
			}
			// Set only after every row has been added.
			ViewFlg = true;
		}

		public override bool collectdata()
		{
			bool successful = false;

			SLXCommunication SLXcomm = (SLXCommunication)this.comStack_;
			SLXDatabase db = (SLXDatabase)comStack_.db;

			// The bar is sized for the 17 read steps in collectCurrentData. A read skipped because
			// its value is already loaded still advances the bar once via setProgressValue.
			comStack_.showProgress(17);
			System.Resources.ResourceManager resources = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			SessionContext session = app_.getSession();

			// Date, device and user are stamped on current_ before reading, so they change even
			// when the read fails.
			current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

			successful = collectCurrentData(SLXcomm, db, resources);

			// The bar is closed on both success and failure; only a successful read is logged.
			comStack_.closeProgress();

			if (successful)
			{
				WriteLog1();
			}
			return successful;
		}

		/// <summary>
		/// Reads the device in a fixed order and returns false at the first failed read.
		/// Configuration values whose readflg is set on db are not read again, only counted on the
		/// progress bar. Live values are read every time: output, input, both temperatures, input
		/// angle and status. A failure partway through leaves earlier results such as current_.Out
		/// or tq_temp_ already updated.
		/// </summary>
		private bool collectCurrentData(SLXCommunication SLXcomm, SLXDatabase db, System.Resources.ResourceManager resources)
		{
			ulong ret;

			if (!db.gravity_readflg)
			{
				if (!SLXcomm.read_gravity(true, 1, out ret))	// 比重 (TURNDOWN)
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}
			if (!db.disp_type_readflg)
			{
				if (!SLXcomm.read_display_type(true, 1, out ret))	// 出力ダウン先
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}
			// The down-scale range matters only for display type 5, which is why display type is
			// read first. For other types these two steps only advance the bar.
			if (!db.disp_eulo_readflg && db.disp_type == 5)
			{
				if (!SLXcomm.read_eulo(true, 1, out ret))			// ダウン先のLRV
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}
			if (!db.disp_euhi_readflg && db.disp_type == 5)
			{
				if (!SLXcomm.read_euhi(true, 1, out ret))			// ダウン先のURV
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}

			//*** 追加2007/04/05 ****** flow direction ／ mode
			if (!db.fs_dir_readflg)
			{
				if (!SLXcomm.read_fs_dir(true, 1, out ret))			// 流向
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}
			if (!db.slx_mode_readflg)
			{
				if (!SLXcomm.read_slx_mode(true, 1, out ret))		// モード
				{
					return false;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}
			//*** 追加2007/04/05 ****** flow direction ／ mode

			float flpData;

			//ＰＥＲＣＥＮＴ Ｏｆ ＤＰＡＮ　の読込み
			if (SLXcomm.readOutput(1, out ret, out flpData))
			{
				// Live values go into current_ and the sensor fields, where DataSet picks them up.
				current_.Out = (double)flpData;

				//m3/h流量値の読込み
				if (SLXcomm.readInput(1, out ret, out flpData))
				{
					current_.inp = (double)flpData;

					double set_data_double;

					//T/Qセンサ温度
					if (SLXcomm.read_tq_temp(true, 1, out set_data_double, out ret))
					{
						tq_temp_ = set_data_double;

						//角度センサ温度
						if (SLXcomm.read_angle_sensor_temp(true, 1, out set_data_double, out ret))
						{
							angle_temp_ = set_data_double;

							// T/Qセンサ温度係数
							if (!db.coef_tq_readflg)
							{
								if (!SLXcomm.read_coef_tq(true, 1, out ret))
								{
									return false;
								}
							}
							else
							{
								comStack_.setProgressValue();
							}
							// m_COEF
							if (!db.coef_mt_readflg)
							{
								if (!SLXcomm.read_coef_mt(true, 1, out ret))
								{
									return false;
								}
							}
							else
							{
								comStack_.setProgressValue();
							}
							// 傾斜補正値
							if (!db.offset_readflg)
							{
								if (!SLXcomm.read_offset(true, 1, out ret))
								{
									return false;
								}
							}
							else
							{
								comStack_.setProgressValue();
							}
							// センサ入力角度
							if (SLXcomm.read_input_angle(true, 1, out set_data_double, out ret))
							{
								input_angle_ = set_data_double;

								//*** 追加2007/04/04 ------->>>
								// センサ・入力角度下限値（SENS. DPAN LOW）
								if (!db.sens_lo_readflg)
								{
									if (!SLXcomm.read_sens_lo(true, 1, out ret))
									{
										return false;
									}
								}
								else
								{
									comStack_.setProgressValue();
								}
								// センサ・入力パン（SENS. DPAN）
								if (!db.sens_sp_readflg)
								{
									if (!SLXcomm.read_sens_sp(true, 1, out ret))
									{
										return false;
									}
								}
								else
								{
									comStack_.setProgressValue();
								}
								//*** 追加2007/04/04 <<<-------

								if (SLXcomm.readStatus(true, 1, out ret))
								{
									// current_.loadDb must be set before DataSet, which reads the
									// database through data.loadDb.
									current_.loadDb = comStack_.db;

									DataSet(current_);
									// ArrayList.Clone is a shallow copy, so currentList_ shares
									// its ViewList objects with viewList_.
									currentList_ = (ArrayList)viewList_.Clone();
									//新規データを表示しているので
									title_ = resources.GetString("10105");
													//タイトルを新規表示データ用の文字列を挿入する
									hasLoad_ = false;
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a fresh SLXDatabase on each call.
		/// </summary>
		protected override SfnDatabase getDatabase()
		{
			//機器毎にオーバーライドする
			return new SLXDatabase();
		}

		/********************************************************************
		関数名		: WriteLog1
		処理概要	: ログ出力
		入力引数	: なし
		出力引数	: なし
		特記事項	:
		********************************************************************/
		private void WriteLog1()
		{
			// Builds one log entry from viewList_. Rows whose trimmed data equals resource 10212
			// are skipped. Commas in data become "@" so that commas only separate fields. Titled
			// rows become "title data" pairs, and untitled rows come last. Rows A=1, B=2 and an
			// untitled x give "A 1, B 2, x".
			LogOut lo = LogOut.GetInstance();
			IEnumerator it = viewList_.GetEnumerator();

			ResourceManager resources = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			String strText = "";
			String strOut = "";

			while (it.MoveNext())
			{
				ViewList vl = (ViewList)it.Current;
				if (!resources.GetString("10212").Equals(vl.Data.Trim()))
				{
					String strData = vl.Data;
					if (strData.IndexOf(",") != -1)
					{
						strData = strData.Replace(",", "@");
					}
					//出力データ部の保存状態確認
					if (!vl.Title.Trim().Equals(""))
					{
						strText += vl.Title + " " + strData + ", ";
					}
					else
					{
						// Each untitled value gets a leading ", ", so it joins after the titled
						// part once that part's trailing separator is removed.
						strOut += ", " + strData;
					}

				}
			}
			if (!strText.Equals(""))
			{
				// Removes the separator left by the last titled row: "A 1, B 2, " becomes "A 1, B
				// 2".
				strText = strText.TrimEnd().TrimEnd(',');
			}
			strText += strOut;

			lo.write_log(this.Title, strText);
		}

		private void WriteLog2()
		{
			// Logs two lines, one from each row's Data and one from Data2. Unlike WriteLog1, no
			// rows are skipped, commas are kept, and untitled rows are appended with no separator.
			LogOut lo = LogOut.GetInstance();
			IEnumerator it = viewList_.GetEnumerator();

			String strData1 = "";
			String strData2 = "";

			while (it.MoveNext())
			{
				ViewList vl = (ViewList)it.Current;
				//出力データ部の保存状態確認
				if (!vl.Title.Trim().Equals(""))
				{
					// 現在値データの出力取得
					strData1 += vl.Title + " " + vl.Data + ", ";
					// 請求データの出力取得					
					strData2 += vl.Title + " " + vl.Data2 + ", ";
				}
				else
				{
					// 現在値データの出力取得
					strData1 += vl.Data;
					// 請求値データの出力取得
					strData2 += vl.Data2;
				}
			}
			if (!strData1.Equals(""))
			{
				strData1 = strData1.TrimEnd().TrimEnd(',');
			}
			if (!strData2.Equals(""))
			{
				strData2 = strData2.TrimEnd().TrimEnd(',');
			}

			lo.write_log(this.Title, strData1 + "\n" + strData2);
		}

		/**********************************************************************
		関数名		：SonzaiCheck
		処理概要	：機器固有の"x"マークのデータの有無を判定する　
		引数		：text - 格納している文字列　kigou - xマーク
		出力		：bool - true有・false無
		特記事項	：
		**********************************************************************/
		private bool SonzaiCheck(string text, string kigou)
		{
			// True when kigou occurs anywhere in text; an empty kigou gives index 0 and so true.
			int sonzai = text.IndexOf(kigou);
			if(sonzai == -1)
				return false;
			return true;
		}

		/**********************************************************************
		関数名		：btnCommand_Click
		処理概要	：コマンドボタン有／無時の通信処理
		引数		：index - ボタン番号
		出力		：int - 0
		特記事項	：定義できるボタンの最大数は13
		**********************************************************************/
		public override int btnCommand_Click(int index)
		{
			// Only button 1 starts a read; every index returns 0.
			int ret = index;
			if (ret == 1)
			{
				//コマンドボタン１にデータ収集処理を追加により
				viewRead();
			}
			return 0;
		}

		/**********************************************************************
		関数名：viewRead
		処理概要：データ収集処理
		引数：なし
		出力：なし
		特記：重複ロジックあり
		**********************************************************************/
		private void viewRead()
		{
			// Runs the same read and display sequence as collectCurrentData, with three
			// differences. Every value is re-read regardless of its readflg. eulo and euhi are
			// read whatever the display type. The nesting means any failed read skips all later
			// ones, and success shows only in the rebuilt rows and the log entry.
			bool successful = false;

			SLXCommunication SLXcomm = (SLXCommunication)this.comStack_;
			SLXDatabase db = (SLXDatabase)comStack_.db;

			System.Resources.ResourceManager resources = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// 17 equals the number of nested reads below.
			comStack_.showProgress(17);

			ulong ret;
			SessionContext session = app_.getSession();

			current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

			// 比重 (TURNDOWN)
			if (SLXcomm.read_gravity(true, 1, out ret))
			{
				if (SLXcomm.read_display_type(true, 1, out ret))	// 出力ダウン先
				{
					if (SLXcomm.read_eulo(true, 1, out ret))			// ダウン先のLRV
					{
						if (SLXcomm.read_euhi(true, 1, out ret))			// ダウン先のURV
						{
							if (SLXcomm.read_fs_dir(true, 1, out ret))			// 流向
							{
								if (SLXcomm.read_slx_mode(true, 1, out ret))		// モード
								{
									float flpData;

									//ＰＥＲＣＥＮＴ Ｏｆ ＤＰＡＮ　の読込み
									if (SLXcomm.readOutput(1, out ret, out flpData))
									{
										current_.Out = (double)flpData;

										//m3/h流量値の読込み
										if (SLXcomm.readInput(1, out ret, out flpData))
										{
											current_.inp = (double)flpData;

											double set_data_double;

											//T/Qセンサ温度
											if (SLXcomm.read_tq_temp(true, 1, out set_data_double, out ret))
											{
												tq_temp_ = set_data_double;

												//角度センサ温度
												if (SLXcomm.read_angle_sensor_temp(true, 1, out set_data_double, out ret))
												{
													angle_temp_ = set_data_double;

													// T/Qセンサ温度係数
													if (SLXcomm.read_coef_tq(true, 1, out ret))
													{
														// m_COEF
														if (SLXcomm.read_coef_mt(true, 1, out ret))
														{
															// 傾斜補正値
															if (SLXcomm.read_offset(true, 1, out ret))
															{
																// センサ入力角度
																if (SLXcomm.read_input_angle(true, 1, out set_data_double, out ret))
																{
																	input_angle_ = set_data_double;

																	//*** 追加2007/04/04 ------->>>
																	// センサ・入力角度下限値（SENS. DPAN LOW）
																	if (SLXcomm.read_sens_lo(true, 1, out ret))
																	{
																		// センサ・入力パン（SENS. DPAN）
																		if (SLXcomm.read_sens_sp(true, 1, out ret))
																		{
																			//*** 追加2007/04/04 <<<-------

																			if (SLXcomm.readStatus(true, 1, out ret))
																			{
																				current_.loadDb = comStack_.db;

																				DataSet(current_);
																				currentList_ = (ArrayList)viewList_.Clone();
																				//新規データを表示しているので
																				title_ = resources.GetString("10105");
																						//タイトルを新規表示データ用の文字列を挿入する
																				hasLoad_ = false;
																				successful = true;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Closed whether or not every read succeeded.
			comStack_.closeProgress();

			if (successful)
			{
				WriteLog1();
			}
		}
	}
}
