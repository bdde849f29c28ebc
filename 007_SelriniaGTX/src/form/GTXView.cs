/*
 * Reads a GTX device's settings and live readings through the communication stack in comStack_ and
 * shows them as a read-only list of labelled rows. collectdata and viewRead both fill current_ and
 * comStack_.db. Both then call DataSet, which turns that data into ViewList rows, take a shallow
 * copy into currentList_, and write the rows to the operation log. collectdata skips each
 * configuration block whose read flag shows it is already loaded. viewRead, run by function button
 * 1, reads every block again. show() only rebuilds the rows from the data already in current_, so
 * a read path must have succeeded first. The alarm-state read fills condition_, which DataSet
 * later shows as the contact status.
 */
using System;
using System.Collections;
using System.Text;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using System.Resources;
using Selrinia.Comm.SFCabst.com;
using System.Collections.Generic;


namespace Selrinia.GTX.form
{
	public class GTXView : Selrinia.Comm.SFCabst.form.ViewForm
	{
		/// <summary>
		/// Folder name that the constructor hands to the base form's SaveDirectory.
		/// </summary>
		private string          ViewSave   = "CPadViewGtx" ;

		/// <summary>
		/// Contact output state, filled through the out parameter of read_alarm_state in both read
		/// paths. DataSet shows it through the contact-status combo list. It stays 0 until a read
		/// reaches that step.
		/// </summary>
		private byte condition_ = 0;
		/// <summary>
		/// Alarm byte returned by read_alarm_state alongside condition_.
		/// </summary>
		private byte alm_ = 0;

		public GTXView()
		{
			// The save folder is set once, at construction, before any show or read.
			this.SaveDirectory = ViewSave;
		}

		/// <summary>
		/// Redisplays without talking to the device: it rebuilds the rows from current_, copies
		/// them, and logs them. It always returns false and always clears hasLoad_.
		/// </summary>
		public override bool show()
		{
			// 表示
			DataSet(current_);
			// ArrayList.Clone makes a shallow copy: the list is new, but the ViewList items are
			// shared with viewList_.
			currentList_ = (ArrayList)(viewList_.Clone());
			// ログ出力
			WriteLog1();
			hasLoad_ = false;
			return false;
		}

		public override void dispManual()
		{
			// Looks up the manual file for the GTX device type, then opens it in view-manual mode.
			String path = getFilePath(Constant.DEVICE_GTX);
			manualShow( path, Constant.MANUAL_VIEW);
		}

		/**
		 * データチェック
		 * 同じ値の場合はtrue返却（エラーの場合）
		 * @param src1
		 * @param src2
		 * @return
		 */
		private bool DataCheck(Object src1 , Object src2)
		{
			// Returns true when the two objects differ and false when they are equal. Equals is
			// called on src1, so a null src1 throws NullReferenceException.
			if(!src1.Equals(src2))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 取得データ表示
		/// </summary>
		private void DataSet(ViewData data)
		{
			// The session supplies the device name and the selected temperature-unit index; both
			// are read again further down.
			SessionContext	scxt = app_.getSession();

			FLP				flp        = new FLP();

			// The same session attribute is read again before the capsule temperature row. That
			// later read is the one that decides the unit.
			String			strTunit   = (String)scxt.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);

			// List of temperature units. It is indexed by currentUnitTemp for the capsule
			// temperature row, so it must hold an entry for every index that survives the clamp.
			ArrayList		tunit      = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);

			ResourceManager resmng     = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// Most rows read this object. The model row, getFsDir and getNamur read comStack_.db
			// instead. After either read path these are the same object, because current_.loadDb
			// is set to comStack_.db.
			GTXDatabase		gtxdb      = (GTXDatabase)data.loadDb;

			// ビューリスト初期化
			this.viewList.Clear();

			// データ取得日時
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_TIME),
									 data.loadDate, "", false));

			// データ取得者
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_USER),data.loadUser, "", false));

			// 機器(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_DEVICE),
					(String)scxt.getAttribute(Constant.SESSION_DEVICE),"", false));

			// TAG名(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_SIMPLIFY_TAGNO),
					  data.loadDb.id.TrimEnd('\0'), "", false));

			// 圧力タイプ(OK)
			String text = "";

			// Only the type bits of type_range decide the text. A value that matches none of the
			// three cases leaves the row empty.
			switch( data.loadDb.type_range & GTXConstant.DB27_MASK_TYPE )
			{
				case GTXConstant.DB27_T_DIFF:
					text = "DIFF.PRESSURE"; // DIFF
					break;
				case GTXConstant.DB27_T_GAUGE:
					text = "GAUG.PRESSURE"; // GAUG
					break;
				case GTXConstant.DB27_T_ABS:
					text = "ABSO.PRESSURE"; // ABSO
					break;
				default:
					// no process
					break;
			}
			// The text is hard-coded English, not a resource string, so this row is not localized.
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_PRESS_TYPE),
									text , "" , false));

			// 応答速度(OK)
			if (gtxdb.conf_damp < GTXConstant.CON_DAMP_NANBUN )
			{
				// Damping below CON_DAMP_NANBUN shows the fast label. The else-if covers every
				// other value, so one of the two labels is always chosen.
				text = resmng.GetString(GTXConstant.LBL_FAST);
			}
			else if ( gtxdb.conf_damp >= GTXConstant.CON_DAMP_NANBUN )
			{
				text = resmng.GetString(GTXConstant.PRE_MATIC);
			}

			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_RESPONSE),
									  text, "" , false));

			// 低流量カット値(OK)
			if ( gtxdb.conf_damp < GTXConstant.CON_DAMP_NANBUN )
			{
				// When damping is below the threshold, the low-flow cutoff value is not available.
				// The same threshold test opens the next two rows as well.
				text = resmng.GetString(GTXConstant.LBL_UNAVAILABLE);
			}
			else if ( gtxdb.conf_damp >= GTXConstant.CON_DAMP_NANBUN )
			{
				// Firmware at or below SW_VER_130_PSQ always shows OFF. The cutoff value is only
				// decoded at or above SW_VER_131_PSQ.
				if(gtxdb.sw_ver <= GTXConstant.SW_VER_130_PSQ)
				{
					// 1.3.0以下はOFF固定
					text = resmng.GetString(GTXConstant.LBL_OFF);
				}
				else if(gtxdb.sw_ver >= GTXConstant.SW_VER_131_PSQ)
				{
					// An lfcm of 0xFF counts as an invalid cutoff setting. The value row, the
					// status row and the output row all treat it as OFF or normal.
					if ( gtxdb.lfcm == 0xFF )
					{
						// 低流量カット異常値はOFF表示
						text = resmng.GetString(GTXConstant.LBL_OFF);
					}
					else
					{
						// dspPow is 100. The stored fraction is scaled to percent, then rounded
						// half away from zero to two decimals. Example: lfcv 0.05678 gives t =
						// 5.678, then 567.8 + 0.5 = 568.3, floor 568, and /100 gives "5.68".
						double dspPow = Math.Pow(10.0d, 2);
						var t = gtxdb.lfcv.FLP2Double() * 100.0d;
						var tmp = t > 0
							? Math.Floor(((t) * dspPow) + 0.5) / dspPow
							: Math.Ceiling(((t) * dspPow) - 0.5) / dspPow;
						text = tmp.ToString("F2");
					}
				}

				// The percent label is added to whatever text this branch produced, including the
				// OFF label.
				text += " " + resmng.GetString(GTXConstant.LBL_BUTTON_PERCENT);
			}

			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_LOW_FLOW_CUROFF),
									  text, "" , false));



			// 低流量カット値切状態(OK)
			byte lfcCutoff = (byte)(gtxdb.lfcm & 0x01);

			// Bit 0 of lfcm gives the cutoff status. CUT_OFF_DISABLE is shown as AUTO and
			// CUT_OFF_ENABLE as OFF; firmware at or below 1.3.0 always shows OFF.
			if ( gtxdb.conf_damp < GTXConstant.CON_DAMP_NANBUN )
			{
				text = resmng.GetString(GTXConstant.LBL_UNAVAILABLE);
			}
			else if ( gtxdb.conf_damp >= GTXConstant.CON_DAMP_NANBUN )
			{
				if(gtxdb.sw_ver <= GTXConstant.SW_VER_130_PSQ)
				{
					// 1.3.0以下はOFF固定
					text = resmng.GetString(GTXConstant.LBL_OFF);
				}
				else if(gtxdb.sw_ver >= GTXConstant.SW_VER_131_PSQ)
				{
					if ( gtxdb.lfcm == 0xFF )
					{
						// 低流量カット異常値はOFF表示
						text = resmng.GetString(GTXConstant.LBL_OFF);
					}
					else if(lfcCutoff == GTXConstant.CUT_OFF_DISABLE)
					{
						text = resmng.GetString(GTXConstant.LBL_AUTO);
					}
					else if(lfcCutoff == GTXConstant.CUT_OFF_ENABLE)
					{
						text = resmng.GetString(GTXConstant.LBL_OFF);
					}
				}
			}


			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_LOW_FLOW_CUROFF_STATUS),
									  text, "" , false));



			// OUTPUT
			byte lfcOutput = (byte)(gtxdb.lfcm & 0x02);

			// Bit 1 of lfcm gives the output behaviour inside the cutoff region. Masking with 0x02
			// leaves 0 or 2, which is compared with CUT_OFF_LINEAR and CUT_OFF_ZERO.
			if ( gtxdb.conf_damp < GTXConstant.CON_DAMP_NANBUN )
			{
				text = resmng.GetString(GTXConstant.LBL_UNAVAILABLE);
			}
			else if ( gtxdb.conf_damp >= GTXConstant.CON_DAMP_NANBUN )
			{
				if(gtxdb.sw_ver <= GTXConstant.SW_VER_130_PSQ)
				{
					// 1.3.0以下はLinear固定
					text = resmng.GetString(GTXConstant.LBL_NORMAL);
				}
				else if(gtxdb.sw_ver >= GTXConstant.SW_VER_131_PSQ)
				{
					if ( gtxdb.lfcm == 0xFF )
					{
						// 低流量カット異常値はLinear表示
						text = resmng.GetString(GTXConstant.LBL_NORMAL);
					}
					else if(lfcOutput == GTXConstant.CUT_OFF_LINEAR)
					{
						text = resmng.GetString(GTXConstant.LBL_NORMAL);
					}
					else if(lfcOutput == GTXConstant.CUT_OFF_ZERO)
					{
						text = resmng.GetString(GTXConstant.LBL_LOW_FLOW_CUROFF_ZERO);
					}
				}
			}

			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_OUTPUT_WITHIN_LOW_FLOW_CUROFF),
									  text , "" ,false));

			// 型式(OK)
			int num = (comStack_.db.mx & GTXConstant.DB1_FULL_TYPE) >> GTXConstant.SHIFT_4_BIT;
			// The model code is built by joining decimal digits: the high part of mx shifted by
			// SHIFT_4_BIT, then the range bits of mx.
			text = num.ToString();
			num = comStack_.db.mx & GTXConstant.DB1_FULL_RANGE;
			text += num.ToString();
			// The serial number is added as three two-character pairs in reverse order. For
			// example "ABCDEF" becomes "EFCDAB". serial_no must be at least six characters long,
			// or Substring throws.
			text += comStack_.db.serial_no.Substring(4,2);
			text += comStack_.db.serial_no.Substring(2,2);
			text += comStack_.db.serial_no.Substring(0,2);
			// The type field of type_range is appended, shifted by SHIFT_6_BIT, and then its range
			// bits.
			num = (comStack_.db.type_range & GTXConstant.DB27_MASK_TYPE) >> GTXConstant.SHIFT_6_BIT;
			text += num.ToString();
			num = comStack_.db.type_range & GTXConstant.DB27_MASK_RANGE;
			text += num.ToString();
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MODEL),text, "" , false));

			// バージョン(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_DEVICE_PROPERTY_REF),
						 gtxdb.getVersion(data.loadDb.sw_rev).Trim(),"" , false));

			// is the value fast or pre-matic
			if ( resmng.GetString(GTXConstant.LBL_FAST).Equals(gtxdb.getDamping()))
			{
				// getDamping returns either the localized fast label or a number. Only the numeric
				// form gets the seconds suffix.
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_DMP_SENSITIVITY),
					resmng.GetString(GTXConstant.LBL_FAST), "" , false));
			}
			else
			{
				// the value is in seconds - need both the time and seconds
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_DMP_SENSITIVITY),
					gtxdb.getDamping()+ " s", "" , false));
			}

			// 単位(OK)
			String userUnitName = gtxdb.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, data.loadDb.meter_realunit);
			// The unit name comes from meter_realunit through the pressure-unit combo list. It is
			// reused for the span, LRV, URV, URL and input rows.
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_SPANE), gtxdb.getSPAN().Trim() + " " + userUnitName, ""
					, false));

			// 測定下限値(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_URV), gtxdb.getLRV().Trim() + " " + userUnitName,"" , false));

			// 測定上限値(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_LRV), gtxdb.getURV().Trim() + " " + userUnitName, ""
					, false));

			// データ取得範囲下限値(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_URL), gtxdb.getURL().Trim() + " " + userUnitName,"" ,
					 false));

			// 測定レンジ精度(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_FS_ACCURACY), getFsDir(), "" , false));

			// チューブナ方式(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_NAMUR), getNamur(), "" , false));
			// 受圧計
			if ((bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL))
			{
				// This attribute is set by viewRead from the result of read_height. If it was
				// never set, unboxing the null attribute to bool throws.
				text = data.loadDb.height.FLP2SFNString().Trim() + " m";
			}
			else
			{
				text = resmng.GetString(GTXConstant.LBL_UNAVAILABLE);
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_RESIVER_HIGHT),
						 text, "" , false));

			// 動特性補正(OK)
			text = resmng.GetString(GTXConstant.LBL_UNAVAILABLE);
			// Defaults to unavailable, and flow mode keeps that default. In other modes, fast
			// damping follows meter_sqr, and slower damping is always ON.
			if (gtxdb.meter_mod != GTXConstant.DB29_MOD_FLOW)
			{
				if ( gtxdb.conf_damp < GTXConstant.CON_DAMP_NANBUN )
				{
					if ( gtxdb.meter_sqr == GTXConstant.METER_LINEAR )
					{
						text = resmng.GetString(GTXConstant.LBL_OFF);
					}
					else
					{
						// because value here is squared root
						text = resmng.GetString(GTXConstant.LBL_ON);
					}
				}
				else if ( gtxdb.conf_damp >= GTXConstant.CON_DAMP_NANBUN )
				{
					// because value here is squared root
					text = resmng.GetString(GTXConstant.LBL_ON);
				}
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_COR_PRESS_PRO),text,"" , false));

			// 量機能(OK)
			if (gtxdb.meter_mod == GTXConstant.DB29_MOD_LINEAR)
			{
				// Linear mode has no flow points or exponent, so those three rows show
				// unavailable.
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_MEASUREMENT),
					resmng.GetString(GTXConstant.LBL_LINER), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_HI_POINT_AMOUNT),
					resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_LOW_POINT_AMOUNT),
					resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_INDEX),
					resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" ,false));
			}
			else if (gtxdb.meter_mod == GTXConstant.DB29_MOD_SQRT)
			{
				// Square-root mode adds the real pressure unit to the measurement label. Its flow
				// rows also show unavailable.
				String userUnitName2 = gtxdb.getComboName(GTXConstant.APPLICATION_ACTUAL_PRESS_UNIT, data.loadDb.meter_realunit);

				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_MEASUREMENT),
						resmng.GetString(GTXConstant.LBL_SQROOT) + " " + userUnitName2, "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_HI_POINT_AMOUNT),
						resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_LOW_POINT_AMOUNT),
						resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_INDEX),
						resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
			}
			else if (gtxdb.meter_mod == GTXConstant.DB29_MOD_FLOW)
			{
				// 流量単位の名称を取得する。
				String flowUnitName = "";
				// A user-defined flow unit is decoded as ASCII from the first USR_UNIT_MAX_LENGTH
				// bytes of meter_usrunit. Trim removes whitespace only, so NUL padding stays.
				if (gtxdb.meter_eu == GTXConstant.EU_USER)
				{
					// ユーザ定義単位指定の場合、ユーザ定義単位に指定されている文字を取得する。
					flowUnitName = Encoding.ASCII.GetString(gtxdb.meter_usrunit, 0, GTXConstant.USR_UNIT_MAX_LENGTH).Trim();
				}
				else
				{
					// モードコードがGTXConstant.DB29_EU_FLOW('0b'=0x0b)以外又はメーター特性が指定により、メーター特性からユーザ単位を取得する。
					if (gtxdb.conf_damp >= GTXConstant.CON_DAMP_RAPIDITY ||
						gtxdb.meter_sqr == GTXConstant.METER_SQROOT)
					{
						// 圧力タイプが応答早の場合、又はメーター特性が平方根の場合、流量単位のプルダウンからユーザ単位を取得する。
						flowUnitName = gtxdb.getComboName(GTXConstant.APPLICATION_FLOW_UNIT, data.loadDb.meter_eu);
					}
					else
					{
						// 工業単位のプルダウンからユーザ単位を取得する。
						flowUnitName = gtxdb.getComboName(GTXConstant.APPLICATION_ENGINEERING_UNIT, data.loadDb.meter_eu);
					}
				}
				// Both flow points are formatted as device floating-point strings followed by the
				// flow unit chosen above.
				String loLevelText = data.loadDb.meter_eulo.FLP2SFNString().Trim() + " " + flowUnitName;
				String hiLevelText = data.loadDb.meter_euhi.FLP2SFNString().Trim() + " " + flowUnitName;

				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_MEASUREMENT),resmng.GetString(GTXConstant.LBL_FLOW) + " " + flowUnitName,"" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_HI_POINT_AMOUNT),loLevelText,"" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_VIEW_MESSAGE_LOW_POINT_AMOUNT),hiLevelText, "" , false));
				// The exponent is shown through its combo list, indexed by meter_idx.
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_INDEX), gtxdb.getComboName(GTXConstant.APPLICATION_EXPONENT, data.loadDb.meter_idx)
						, "" , false));
			}

			// 時分割機能(OK)
			int moder = gtxdb.getMt_NB();
			// getMt_NB selects the measurement-cycle layout, and getDEMode gives the high-speed
			// mode.
			int speedMode = gtxdb.getDEMode();			// things are changed from DB1 to DB27 - high/low speed function introduced
			// When moder equals DB30_MTNB_BIN1, both cycle rows are unavailable, whatever the
			// firmware or speed mode.
			if (moder == GTXConstant.DB30_MTNB_BIN1)
			{
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_1),
						resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_2),
						resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
			}
			else
			{
				// A cycle value is shown only when firmware is newer than SW_VER_177 and
				// high-speed mode is off. Any other case shows unavailable.
				if (gtxdb.sw_ver > GTXConstant.SW_VER_177 && speedMode == GTXConstant.DB27_HIGH_SPEED_MODE_OFF)
				{
					viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_1),
							gtxdb.getOutputLimitLo(gtxdb.getOutputLimitLo()).Trim() + " %", "" , false));
				}
				else
				{
					viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_1),
							resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				}
				if (gtxdb.sw_ver > GTXConstant.SW_VER_177 && speedMode == GTXConstant.DB27_HIGH_SPEED_MODE_OFF)
				{
					viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_2),
							gtxdb.getOutputLimitHi(gtxdb.getOutputLimitHi()).Trim() + " %", "" , false));
				}
				else
				{
					viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_CYCLE_2),
							resmng.GetString(GTXConstant.LBL_UNAVAILABLE), "" , false));
				}
			}

			// 出力アラーム接点指定(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_OUTPUT_ALARM_SET),
					gtxdb.getComboName(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST, gtxdb.alm_pcnf),
					"" , false));

			// Both alarm point rows start as "-", and only the configured points overwrite that.
			// preA1 is reused as scratch space for the PA2 value.
			String preA1Value = "-";
			String preA2Value = "-";
			double preA1 = 0;
			switch (gtxdb.alm_pcnf)
			{
				// The fraction is scaled to percent with one decimal. For example, alm_pvlo 0.255
				// gives "25.5" plus the percent sign.
				case GTXConstant.P_ALARM_LOW_ONLY_SET:               // PA1のみ指定
					preA1 = gtxdb.alm_pvlo.FLP2Double();
					preA1 *= 100;
					preA1Value = preA1.ToString("F1") + " " + GTXConstant.PERCENTAGE;
				break;
				case GTXConstant.P_ALARM_HIGH_ONLY_SET:               // PA2のみ指定
					preA1 = gtxdb.alm_pvhi.FLP2Double();
					preA1 *= 100;
					preA2Value = preA1.ToString("F1") + " " + GTXConstant.PERCENTAGE;
				break;
				case GTXConstant.P_ALARM_LOW_AND_HIGH_SET:            // PA1,PA2指定
					preA1 = gtxdb.alm_pvlo.FLP2Double();
					preA1 *= 100;
					preA1Value = preA1.ToString("F1") + " " + GTXConstant.PERCENTAGE;
					preA1 = gtxdb.alm_pvhi.FLP2Double();
					preA1 *= 100;
					preA2Value = preA1.ToString("F1") + " " + GTXConstant.PERCENTAGE;
				break;
				case GTXConstant.P_ALARM_LOW_HIGH_DISABLE:           // PA1,PA2非指定
					// no process
				break;
				default:
					// no process
				break;
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_PV1) + " (" 
					+ resmng.GetString(GTXConstant.LBL_OUTPUT_ALARM_SET) + ")", preA1Value, "", false));
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_PV2) + " (" 
					+ resmng.GetString(GTXConstant.LBL_OUTPUT_ALARM_SET) + ")", preA2Value, "", false));

			// 温度アラーム接点指定(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_TEMP_ALARM_SET),
					gtxdb.getComboName(GTXConstant.APPLICATION_OUTPUT_ALARM_LIST,gtxdb.alm_tcnf),"" , false));

			// Temperature alarm points default to "-" and are converted to the session's chosen
			// unit.
			String preT1Value = "-";
			String preT2Value = "-";
			String tempUnitStr = (String)scxt.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			int iTemp = 0;
			if( tempUnitStr!=null && !"".Equals( tempUnitStr ) )
			{
				// Int32.Parse throws on non-numeric text. A negative index is clamped to 0, which
				// is treated as Celsius.
				iTemp = Int32.Parse(tempUnitStr);
				// 0=℃,1=℉ 以外は℃扱いとする(エラー防止)。
				if ( iTemp < 0 )
				{
					iTemp = 0;
				}
			}

			// 温度単位は選択した値を取得する。したがってユーザ定義単位を考慮する必要はない。
			ArrayList tempUnits = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			String tempUnitName = "";
			// An index past the end of the unit list leaves the unit name empty. getTemp still
			// receives that index.
			if( tempUnits!=null && tempUnits.Count > iTemp )
			{
				tempUnitName = ((UnitTemp)tempUnits[iTemp]).selriniaName;
			}
			
			// T1 comes from alm_tmplo and T2 from alm_tmphi. Each is converted to float before
			// getTemp formats it in unit iTemp.
			switch (gtxdb.alm_tcnf)
			{
				case GTXConstant.T_ALARM_LOW_ONLY_SET:				// T1のみ指定
					preT1Value = gtxdb.getTemp(iTemp, Convert.ToSingle(
							gtxdb.alm_tmplo.FLP2Double())) + " " + tempUnitName;
				break;
				case GTXConstant.T_ALARM_HIGH_ONLY_SET:				// T2のみ指定
					preT2Value = gtxdb.getTemp(iTemp, Convert.ToSingle(
							gtxdb.alm_tmphi.FLP2Double())) + " " + tempUnitName;
				break;
				case GTXConstant.T_ALARM_LOW_AND_HIGH_SET:			// T1,T2指定
					preT1Value = gtxdb.getTemp(iTemp, Convert.ToSingle(
							gtxdb.alm_tmplo.FLP2Double())) + " " + tempUnitName;
					preT2Value = gtxdb.getTemp(iTemp, Convert.ToSingle(
							gtxdb.alm_tmphi.FLP2Double())) + " " + tempUnitName;
				break;
				case GTXConstant.T_ALARM_LOW_HIGH_DISABLE:			// 非指定
					// no process
				break;
				default:
					// no process
				break;
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_T1) + " (" 
					+ resmng.GetString(GTXConstant.LBL_TEMP_ALARM_SET) + ")", preT1Value, "", false));
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_T2) + " (" 
					+ resmng.GetString(GTXConstant.LBL_TEMP_ALARM_SET) + ")", preT2Value, "", false));

			// 接点出力状態(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_OUTPUT_CONTACT),
					gtxdb.getContactAlarmName(),"" , false));

			// 出力動作方向(OK)
	 		viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_CONTACT_OUT_ACTION),
					gtxdb.getComboName(GTXConstant.APPLICATION_CONTACT_OUTPUT_DIRECTION,gtxdb.con_co),"" , false));

			// 接点状態(OK)
	 		viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_CONTACT_OUT_SATUS),
					gtxdb.getComboName(GTXConstant.APPLICATION_CONTACT_OUTPUT_STATUS,  condition_),"" , false));

			// ライトプロテクト(OK)
			String softWPValue = gtxdb.getComboName(GTXConstant.APPLICATION_WRITE_PROTECT, gtxdb.getSoftWP());
	 		// Software and hardware write protect both go through the same write-protect combo
	 		// list.
	 		viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_SOFT_WP), softWPValue, "", false));

			// ライトプロテクト(OK)
			String hardWPValue = gtxdb.getComboName(GTXConstant.APPLICATION_WRITE_PROTECT, gtxdb.getHardWP());
	 		viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_HARD_WP), hardWPValue, "", false));

			// 出力(OK)
			// add 03-28　限界値を超える場合[オーバーフロ]を返却し、コールに応じた表示処理を行う。
			String outputValue = gtxdb.getOutput((float)data.Out);
			double temp = System.Convert.ToDouble(outputValue);

			if (temp >= GTXConstant.MIN && temp <= GTXConstant.MAX)
			{
				outputValue = gtxdb.getOutput((float)data.Out);
			}
			else
			{
				outputValue = Constant.OVER_FLOW;
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.SFN_GTX_MEASURE_VALUE_PER),
					outputValue.Trim() + " " + GTXConstant.PERCENTAGE,"" , false));


			// 入力(OK)
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_INPUT),
					gtxdb.getInput((float)data.inp).Trim() + " " + userUnitName,"" , false));

			// カプセル温度(OK)
			Hashtable unitMap = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// Capsule temperature unit index, default 0. It is set to 1 only when the language
			// parameter is US and the GTX unit parameter equals UNIT_GTX_US.
			int currentUnitTemp = 0;
			String unitValueTemp = "";
			String modifyAreaTemp = "";
			if (null != unitMap)
			{
				// If the parameter map exists but has no language entry, the Equals call below
				// throws on null.
				modifyAreaTemp = (String)unitMap[Constant.SYSPRM_LANG];
				// 英語対応
				if( modifyAreaTemp.Equals(Constant.PRM_LANG_US) )
				{
					unitValueTemp = (String)unitMap[Constant.SYSPRM_UNIT_GTX];
					if( unitValueTemp!=null && !"".Equals( unitValueTemp ))
					{
						int unit1 = Convert.ToInt32(unitValueTemp);
						if(unit1 == GTXConstant.UNIT_GTX_US)
						{
							currentUnitTemp = 1;
						}
					}
				}
			}
			// A non-empty session unit index then overrides the parameter choice. The Japanese
			// language setting forces 0; otherwise the parsed index is used.
			scxt = app_.getSession();
			strTunit = (String)scxt.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			if( strTunit!=null && !"".Equals( strTunit ))
			{
				if(modifyAreaTemp.Equals(Constant.PRM_LANG_JP))
				{
					currentUnitTemp = 0;
				}
				else
				{
					currentUnitTemp = Convert.ToInt32(strTunit);
				}
			}
			
			// 例外処理
			if( currentUnitTemp < GTXConstant.BER0 || currentUnitTemp > GTXConstant.BER1 )
			{
				// Indexes outside BER0 to BER1 fall back to 0. Example: US language with session
				// index "1" gives 1, while JP language with index "1" gives 0.
				currentUnitTemp = 0;
			}
			viewList.Add(new ViewList(resmng.GetString(GTXConstant.LBL_CAPSULE_TEMP),
					gtxdb.getTemp(currentUnitTemp, (float)data.temp).Trim() + " " + ((UnitTemp)tunit[currentUnitTemp]).selriniaName,"" , false));

			// エラー情報(OK)
			ArrayList errlist = gtxdb.getStatus(this);

			// Only the first error row carries the error-info title. The following rows get a
			// single space, which WriteLog1 trims and treats as untitled.
			for (int i = 0 ; i < errlist.Count ; i++)
			{
				viewList.Add(new ViewList((i == 0)? resmng.GetString(GTXConstant.LBL_DISP_ERROR_INFO) : " "
						, (string)errlist[i], "" ,   false));
			}

			// 画面表示正否
			ViewFlg = true;
		}


		/// <summary>
		/// メモリDUMPデータの読出し
		/// </summary>
		public override bool collectdata()
		{
			// Reuses the database already loaded on the stack. Only blocks not yet read are
			// fetched from the device.
			GTXCommunication	gtxcom = (GTXCommunication)comStack_;
			GTXDatabase	gtxdb = (GTXDatabase)comStack_.db;

			ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			bool ret = false;

			// The progress bar is opened for this sequence. A skipped read calls setProgressValue
			// instead, so the bar still moves one step.
			comStack_.showProgress(15);

			ulong errorcode;

			// 読込み日時
			SessionContext scxt = app_.getSession();

			// The load time and user are recorded before any device read, so a later failure
			// leaves them updated while the readings are stale.
			current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");

			// 機器(OK)
			current_.loadKishu = (String)scxt.getAttribute(Constant.SESSION_DEVICE);

			// 読込んだユーザー名(OK)
			current_.loadUser = (String)scxt.getAttribute(Constant.SESSION_USERNAME);

			// Low flow cut value
			if(comStack_.db.lfcm_readflg == false)
			{
				// Every failed read jumps to RTN_LABEL. That closes the progress bar and returns
				// false without rebuilding the rows.
				if(comStack_.readLowflowCutoff(true, 1, out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}

			// Software Revision
			if(gtxdb.sw_revision_readflg == false)
			{
				if( gtxcom.read_sw_revision(true,1,out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				gtxcom.setProgressValue();
			}

			if (gtxdb.namur_readflg == false)
			{
				// NAMUR configuration is read with false as its first argument, the same as in
				// viewRead.
				if (!gtxcom.read_namur_configuration(false, 1, out errorcode))
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				gtxcom.setProgressValue();
			}

			// メータ特性
			if(gtxdb.meter_config_readflg == false)
			{
				if(gtxcom.read_meter_configuration(true,1,out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}

			// 流量単位ユーザ設定文字列
			if(gtxdb.meter_mod == 3)	// 流量単位
			{
				// User-defined unit strings are only needed when meter_mod is 3 and meter_eu is 0.
				// Every other combination just advances the progress bar.
				if (gtxdb.meter_eu == 0)		// ユーザ定義単位

				{
					// DB101～115 ユーザ定義単位ユーザ設定文字列取得
					if(gtxdb.user_define_unit_strings_readflg == false)
					{
						if(gtxcom.read_user_define_unit_strings(true, 1, out errorcode) == false)
						{
							goto RTN_LABEL;
						}
					}
					else
					{
						comStack_.setProgressValue();
					}
				}
				else
				{
					comStack_.setProgressValue();
				}
			}
			else
			{
				comStack_.setProgressValue();
			}

			// 圧力レンジ設定
			if(!comStack_.db.output_limit_readflg)
			{
				float OutLimitLoValue;
				float OutLimitHiValue;

				// current_.hi and current_.lo are only updated on a fresh read. When the limits
				// are cached, the earlier values in current_ stay.
				if (!comStack_.read_output_limit(true, 1, out errorcode,
						out OutLimitLoValue, out OutLimitHiValue))
				{
					goto RTN_LABEL;
				}
				else
				{
					current_.hi = (double) OutLimitHiValue;
					current_.lo = (double) OutLimitLoValue;
				}
			}
			else
			{
				// 読み込み済みデータを使用
				comStack_.setProgressValue();
			}

			// 接点出力種別指定(16h)
			if(!gtxdb.contact_output_config_readflg)
			{
				if(gtxcom.read_contact_output_configuration(true, 1, out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				// 読み込み済みデータを使用
				comStack_.setProgressValue();
			}

			// Holds the second variable, which DataSet shows as the capsule temperature.
			float secondVar = 0.0f;
			// 接点出力状態(87h)
			if(gtxcom.read_alarm_state(true, 1, out alm_, out condition_, out errorcode) == false)
			{
				// The alarm state has no read flag, so it is read from the device on every call.
				// This refreshes condition_ for DataSet.
				goto RTN_LABEL;
			}

			// 出力アラーム指定(17h)
			if(!gtxdb.alarm_config_readflg)
			{
				if(gtxcom.read_alarm_configuration(true, 1, out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				// 読み込み済みデータを使用
				comStack_.setProgressValue();
			}

			// 高速化機能(1Fh)
			if(!gtxdb.high_speed_mode_config_readflg)
			{
				if(gtxcom.read_high_speed_mode_configuration(true, 1, out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				comStack_.setProgressValue();
			}

			// ライトプロテクト
			if(!gtxdb.wp_readflg)
			{
				if(gtxcom.read_write_protect_flg(false, 1, out errorcode) == false)
				{
					goto RTN_LABEL;
				}
			}
			else
			{
				gtxcom.setProgressValue();
			}

			// 出力
			float outputValue;
			// Output, input, the second variable and status are always read live, in this order.
			// current_ is complete only if all four succeed.
			if(comStack_.readOutput(1, out errorcode, out outputValue) == false)
			{
				goto RTN_LABEL;
			}
			else
			{
				current_.Out = (double) outputValue;
				// 入力
				float inputValue;
				if (comStack_.readInput(1, out errorcode, out inputValue) == false)
				{
					goto RTN_LABEL;
				}
				else
				{
					current_.inp = (double) inputValue;
					if (comStack_.read_second_variable(1, out errorcode, out secondVar) == false)
					{
						goto RTN_LABEL;
					}
					else if(comStack_.readStatus(true, 1, out errorcode) == false)
					{
						goto RTN_LABEL;
					}
					else
					{
						current_.temp  = (double) secondVar;

						// loadDb refers to the stack's database object, so DataSet reads the data
						// that was just fetched.
						current_.loadDb = comStack_.db;

						// 表示更新
						DataSet(current_);
						currentList_ = (ArrayList)(viewList_.Clone());
						// ビュー名称の取得
						title_ = resmng.GetString("10105");
						// ログ出力
						hasLoad_ = false;
						ret = true;
						// The success path also jumps to the shared exit, so the progress bar is
						// closed exactly once.
						goto RTN_LABEL;
					}
				}

			}

			// Common exit for success and failure. The view is logged only when ret is true.
			RTN_LABEL:
			comStack_.closeProgress();

			if(ret == true)
			{
				WriteLog1();
			}

			return ret;
		}

		/**
		 * 実際の製品に関する処理結果を設定する。
		 *
		 * @return CommunicationStackを継承した通信管理クラス
		 */
		protected override SfnDatabase getDatabase()
		{
			// Factory the base form calls to get the database type this view casts to GTXDatabase.
			return new GTXDatabase();
		}

		/**
		 * ビュー閲覧の動作ログを出力する。
		 * 1行タイプ
		 */
		private void WriteLog1()
		{
			// Writes every row as one log line of "Title Data" pairs separated by ", ". Commas
			// inside data become '@' so they cannot be mistaken for separators.
			LogOut lo = LogOut.GetInstance();

			IEnumerator enu = this.viewList_.GetEnumerator();

			ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			String tmpdata = "";
			String tmpdatanoname = "";
			while(enu.MoveNext())
			{
				ViewList item = (ViewList)enu.Current;

				// Rows whose trimmed data equals resource string "10212" are left out of the log.
				if(!resmng.GetString("10212").Equals(item.Data.Trim()))
				{
					String datatmp = item.Data;
					if(datatmp.IndexOf(",") != -1)
					{
						datatmp = datatmp.Replace(",","@");
					}
					if(!item.Title.Trim().Equals(""))
					{
						tmpdata += item.Title + " " + datatmp + ", ";
					}
					else
					{
						// Untitled rows are collected separately and appended after all titled
						// pairs. Example: ("Device","A,B") and (" ","E1") give "Device A@B, E1".
						tmpdatanoname += ", " + datatmp;
					}
				}
			}
			if(!tmpdata.Equals(""))
			{
				// Removes the trailing ", " left by the last titled pair.
				tmpdata = tmpdata.TrimEnd().TrimEnd(',');
			}
			tmpdata += tmpdatanoname;
			lo.write_log(this.Title, tmpdata);
		}

		/**
		 * ビュー閲覧の動作ログを出力する。
		 * SIPSは2行タイプに変更。
		 */
		private void WriteLog2()
		{
			// Two-line log variant: line1 uses Data and line2 uses Data2 from each row. Commas are
			// not replaced, and untitled rows are joined without a separator.
			LogOut lo = LogOut.GetInstance();

			IEnumerator enu = this.viewList_.GetEnumerator();

			String line1 = "";
			String line2 = "";

			while(enu.MoveNext())
			{
				ViewList item = (ViewList)enu.Current;

				if(!item.Title.Trim().Equals(""))
				{
					line1 += item.Title + " " + item.Data + ", ";
					line2 += item.Title + " " + item.Data2 + ", ";
				}
				else
				{
					line1 += item.Data;
					line2 += item.Data2;
				}
			}
			if(!line1.Equals(""))
			{
				line1 = line1.TrimEnd().TrimEnd(',');
			}
			if(!line2.Equals(""))
			{
				line2 = line2.TrimEnd().TrimEnd(',');
			}
			// Both lines go into one log entry, separated by a newline.
			lo.write_log(this.Title, line1 + "\n" + line2);
		}

		/**
		 * 指定した文字が存在しているか
		 * 存在していない場合は、false
		 * @param text 判定対象
		 * @param kigou 指定した文字
		 * @return
		 */
		private bool SonzaiCheck(String text,String kigou)
		{
			// IndexOf(string) is culture-sensitive. An empty kigou returns 0, so the check returns
			// true, and a null text throws.
			if(text.IndexOf(kigou) == -1)
			{
				return false;
			}
			return true;
		}

		/**
		* 測定レンジ精度の値を取得する
		* */
		private String getFsDir()
		{
			// コンポーネントマネージャを取得する。
			ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			String tmp = "";

			int diaphragm = 0;
			int typeRange = 0;
			GTXDatabase gtxdb = (GTXDatabase)base.ComStack.db; 
			// diaphragm comes from getMt_NB and typeRange from getTypeRange_FS. Together they
			// choose which accuracy resource text is shown.
			diaphragm = gtxdb.getMt_NB();//Diaphragm
			typeRange = gtxdb.getTypeRange_FS();//  db27のbit3-4 0or 1
			
			// Diaphragm 0 with range 0 gives "10261", with range 1 gives "10262". Diaphragm 1
			// gives "10263" for any range, and every other combination returns an empty string.
			if (diaphragm == 0)
			{
				if (typeRange == 0)
				{
					//	≦4kPa:±0.15%			>4kPa:±0.075%
					tmp = resmng.GetString("10261");
				}
				else if (typeRange == 1)
				{
					//	>10kPa:±0.075%
					tmp = resmng.GetString("10262");
				}
			}
			else if (diaphragm == 1)
			{
				//	range<100kPa:±0.2%	>100kPa:±0.075%
				tmp = resmng.GetString("10263");
			}
			return tmp;
		}
		
		/**
		 * チューブ方式値を取得する
		 * @return チューブ方式値
		 */
		private String getNamur()
		{
			String tmp = "";
			//	コンポーネントマネージャを取得する。
			GTXDatabase gtxdb = (GTXDatabase)comStack_.db;
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			//Namur Type
			if(gtxdb.IsNamur())
			{
				// The resource string depends only on IsNamur: "10458" when true, "10457" when
				// false.
				tmp = resMng.GetString("10458");
			}
			else
			{
				tmp = resMng.GetString("10457");
			}
			return tmp;
		}

		public override int btnCommand_Click(int index)
		{
			int fkeyId = index;
			// Only button index 1 does anything, and it runs a full read. The return value is
			// always 0, so the caller cannot tell whether the read failed.
			switch(fkeyId)
			{
				case 1:
				{
					viewRead();
					break;
				}
			}
			return 0;
		}

		/// <summary>
		/// Full re-read: every block is fetched without checking read flags, then the rows are
		/// rebuilt and logged like collectdata.
		/// </summary>
		private void viewRead()
		{
			GTXCommunication	gtxcom = (GTXCommunication)comStack_;
			GTXDatabase	gtxdb = (GTXDatabase)comStack_.db;

			bool ret = false;
			ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// The progress bar is sized for this longer sequence than collectdata's.
			comStack_.showProgress(19);

			ulong errorcode;

			// 読込み日時
			SessionContext scxt = app_.getSession();

			current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			// 機器(OK)
			current_.loadKishu = (String)scxt.getAttribute(Constant.SESSION_DEVICE);

			// 読込んだユーザー名(OK)
			current_.loadUser = (String)scxt.getAttribute(Constant.SESSION_USERNAME);

			// 基本データベース
			if(comStack_.readBasicDatabase(true,1,out errorcode) == false)
			{
				// A failure here, or at any later step, leaves the load time and user updated but
				// the rows unchanged. It only closes the progress bar.
				goto RTN_LABEL;
			}

			// 代替データ1
			if(comStack_.readAltDatabase1(true,1,out errorcode) == false)
			{
				goto RTN_LABEL;
			}

			// LFC(Low Flow Cut-off)
			if(comStack_.readLowflowCutoff(true,1,out errorcode) == false)
			{
				goto RTN_LABEL;
			}

			// 遠隔干渉測定
			if(!comStack_.read_height(true,1,false,out errorcode))
			{
				// A failed height read does not stop the sequence. It only records that there is
				// no remote seal, which DataSet uses for the receiver height row.
				app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, false);
			}else{
				app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, true);
			}

			// Software Revision
			if( gtxcom.read_sw_revision(true,1,out errorcode) == false)
			{
				goto RTN_LABEL;
			}
			// namur
			if (!gtxcom.read_namur_configuration(false, 1, out errorcode))
			{
				goto RTN_LABEL;
			}

			// メータ特性
			if(gtxcom.read_meter_configuration(true,1,out errorcode) == false)
			{
				goto RTN_LABEL;
			}

			// 実圧力単位
			if(gtxcom.read_real_pressure_unit(true,1,out errorcode) == false)
			{
				// collectdata has no matching step, so the real pressure unit is refreshed only by
				// this path.
				goto RTN_LABEL;
			}

			// 流量単位ユーザ定義文字列
			if (gtxdb.meter_mod == 3)	// 流量単位
			{
				// As in collectdata, unit strings are read only for flow mode 3 with user unit 0;
				// otherwise the bar just advances.
				if (gtxdb.meter_eu == 0)		// 流量単位ユーザ定義単位
				{
					//DB101～115 ユーザ定義単位ユーザ設定文字列取得
					if(gtxcom.read_user_define_unit_strings(true, 1, out errorcode) == false)
					{
						goto RTN_LABEL;
					}
				}
				else
					gtxcom.setProgressValue();
			}
			else
				gtxcom.setProgressValue();

			float OutLimitHiValue;
			float OutLimitLoValue;
			
			// 圧力レンジ設定
			if (comStack_.read_output_limit(true, 1, out errorcode, 
							out OutLimitLoValue,out OutLimitHiValue) == false)
					{
				// The output limits are copied into current_ only when this read succeeds.
				goto RTN_LABEL;
			}
			else
			{
				current_.hi = (double) OutLimitHiValue;
				current_.lo = (double) OutLimitLoValue;
			}

			// 接点出力種別指定(16h)
			if(gtxcom.read_contact_output_configuration(true, 1, out errorcode) == false)
			{
				goto RTN_LABEL;
			}

			// 接点出力状態(87h)
			if(gtxcom.read_alarm_state(true, 1, out alm_, out condition_, out errorcode) == false)
			{
				// Refreshes condition_, which DataSet shows as the contact output status.
				goto RTN_LABEL;
			}

			// 出力アラーム指定(17h)
			if(gtxcom.read_alarm_configuration(true, 1, out errorcode) == false)
			{
				goto RTN_LABEL;
			}
			
			// 高速化機能(1Fh)
			if(gtxcom.read_high_speed_mode_configuration(true, 1, out errorcode) == false)
			{
				goto RTN_LABEL;
			}

			// ライトプロテクト
			if(gtxcom.read_write_protect_flg(false, 1, out errorcode) == false)
			{
				goto RTN_LABEL;
			}


			// 出力
			float outputValue;
			if(comStack_.readOutput(1, out errorcode, out outputValue) == false)
			{
				goto RTN_LABEL;
			}
			else
			{
				current_.Out = (double) outputValue;

				// 入力
				float inputValue;
				if(comStack_.readInput(1, out errorcode, out inputValue) == false)
				{
					goto RTN_LABEL;
				}
				else
				{
					current_.inp = (double) inputValue;
					
					// センレバー温度
					float secondVar = 0.0f;
					if(comStack_.read_second_variable(1, out errorcode, out secondVar) == false)
					{
						goto RTN_LABEL;
					}
					else if(comStack_.readStatus(true, 1, out errorcode) == false)
					{
						goto RTN_LABEL;
					}
					else
					{
						current_.temp  = (double) secondVar;

						// From this point DataSet reads the freshly loaded stack database through
						// current_.
						current_.loadDb = comStack_.db;

						// 表示更新
						DataSet(current_);
						// ビューリストの取得
						currentList_ = (ArrayList)(viewList_.Clone());
						// ビュー名称の取得
						title_ = resmng.GetString("10105");
						// ログ出力
						hasLoad_ = false;
						ret = true;
						goto RTN_LABEL;
					}
				}

			}

			// Shared exit: the progress bar is always closed. The rows and log are updated only
			// after a full successful read.
			RTN_LABEL:
			// プログレスバー
			comStack_.closeProgress();

			if(ret == true)
			{
				// The view is logged only on success; failures leave no log entry here.
				WriteLog1();
			}
		}

	}
}
