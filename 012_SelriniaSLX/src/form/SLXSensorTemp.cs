using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXSensorTemp の概要の説明です。
	/// </summary>
	public class SLXSensorTemp : SeparateSetting
	{
		// 戻り値　0:処理なしで画面遷移なし 1:画面遷移あり
		private const int DISPNORMAL = 0;
		private const int DISPCHANGE = 1;
		// BACKボタンのインデックス
		private const int BACK_KEY = 0;
		// プログレス・バーの通信数
		private const int NORMAL_ST_STEP = 1;
		/// <summary>
		/// units is filled in designDisplay and indexed in show, so designDisplay must run first or
		/// show throws.
		/// </summary>
		private ResourceManager rm;
		private float val_;
		private String[] units;
		/// <summary>
		/// -1 until setSelectIndex finds a matching unit name; DataSet passes it unchanged to
		/// getTemp.
		/// </summary>
		private int index_ = -1;
		
		public SLXSensorTemp()
		{
			rm = (ResourceManager)(app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG));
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
			//入力欄をコンボボックスに設定
			SessionContext session = app_.getSession();
			// The session index is a string; Int32.Parse throws if designDisplay has not stored
			// one, and a value beyond units throws on the index.
			String unitIndex = (String)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			setRecycleFlg(0, true);
			String str = units[Int32.Parse(unitIndex)];
			setRightValue(0, str);

			return false;
		}
	
		/// <summary>
		///	コマンドボタン（BACKボタン）が押されたとき
		/// </summary>
		/// <param name="index">
		///		押されたコマンドボタンのIndex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int cmdButton_Click(int index)
		{
			int ret = DISPNORMAL;
			bool result;

			switch(index)
			{
				case BACK_KEY: //BACK
					prevMenu();
					ret = DISPCHANGE;
					break;
				// READ re-reads the temperature and logs only after a successful read; WRITE and
				// CALC/SET do nothing.
				case 1: //READ
					result = readData();
					if(result)
					{
                        writeLog();
                    }
					break;
				case 2: //WRITE
					break;
				case 3: //CALC/SET
					break;
			}
			return ret;
		}

		/// <summary>
		/// ファンクションボタン（中央）が押されたとき
		/// </summary>
		/// <param name="index">
		/// ボタンの番号
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int midButton_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		/// プルダウンメニュー（中央）が変更されたとき
		/// </summary>
		/// <param name="index">
		/// プルダウンメニューの番号
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int midCombobox_Change(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		/// ファンクションボタン（右）が押されたとき
		/// </summary>
		/// <param name="index">
		/// ボタンの番号
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int rightButton_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		/// プルダウンメニュー（右）が変更されたとき
		/// </summary>
		/// <param name="index">
		/// プルダウンメニューの番号
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int rightCombobox_Change(int index)
		{
			// Only pull-down 0 is handled; the stored index is reused on the next designDisplay
			// and show.
			if (index == 0)
			{
				String str = getRightlValue(0);//表示された文字列の取得。
				setSelectIndex(str);           //選択されたインデックスを格納する。
				//セッションにインデックスを格納する。
				SessionContext session = app_.getSession();
				session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, index_.ToString());
				//画面に値を表示させる
				DataSet(val_);
			}
			return DISPNORMAL;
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
			// A failed initial read sends the user back to the previous menu instead of showing a
			// blank value.
			bool ret = false;
			ret = readData();
			if(ret)
			{
                writeLog();
            }
			else
			{
                prevMenu();
            }
			return ret;
		}

		private bool readData()
		{
			bool ret = false;
			// プログレス・バー表示
			comStack_.showProgress(NORMAL_ST_STEP);
			//値とレンジを通信
			if (comStack_.read_second_variable(1, out ulong errCode, out float val))
			{
				DataSet(val);
				val_ = val;
				ret = true;
			}
			// Progress is closed on both paths.
			comStack_.closeProgress();
			return ret;
		}

		/// <summary>
		///	HOMEボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		コマンドボタンのIndex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnHome_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		///	SETTINGボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		コマンドボタンのIndex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnSetting_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		///	SUMMARYボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		コマンドボタンのIndex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnSummary_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		///	VIEWボタンが押されたとき
		/// </summary>
		/// <param name="index">
		///		コマンドボタンのIndex
		/// </param>
		/// <returns>
		/// SPECIAL　2:ボタン処理ありで画面遷移なし
		/// DISPNORMAL 0:処理なしで画面遷移なし
		/// DISPCHANGE 1:画面遷移あり
		/// </returns>
		public override int btnView_Click(int index)
		{
			return DISPNORMAL;
		}

		/// <summary>
		/// Converts the raw reading with the currently selected unit index_ before showing it.
		/// </summary>
		private void DataSet(float val)
		{
			SLXDatabase db = (SLXDatabase)comStack_.db;
			setMidLabelCaption(0, db.getTemp(index_, val));
		}

		public override bool designDisplay()
		{
			// Unit choice priority: 0 by default, 1 when the language is US and the stored unit
			// parameter is 2, then the session index overrides, except under the JP language,
			// where it is forced to 0.
			int slct = 0;
			String str = "";
			String slctName = "";
			ArrayList al= (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			units = new String[al.Count];
			for(int i=0; i<al.Count; i++)
			{
				units[i]= ((UnitTemp)al[i]).selriniaName;
			}
			SessionContext currentSession = app_.getSession();

			Hashtable hash = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			String lang = "";
			if (hash != null){
				lang = (String)hash[Constant.SYSPRM_LANG];
				if (lang.Equals(Constant.PRM_LANG_US))
				{
					str = (String)hash[Constant.SYSPRM_UNIT_SLX];
					if(str != null && !"".Equals(str))
					{
						// Convert.ToInt32 throws on a non-numeric parameter; empty or null is
						// skipped above.
						int int_str = Convert.ToInt32(str);
							if(int_str == 2 )
							{
								slct =1;
							}
					}
				}
			}
            //セッションデータを取得する。
            String currentTempIndex_ = (String)currentSession.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			if(currentTempIndex_ != null && !"".Equals(currentTempIndex_))
			{
				if (lang.Equals(Constant.PRM_LANG_JP))
				{
					slct = 0;
				}else{
					slct = Convert.ToInt32(currentTempIndex_);
				}
			}
            // Clamps to 0 or 1, so units must hold at least two entries for units[slct] to be
            // valid.
            if (slct < 0 || slct > 1)
            {
                slct = 0;
            }
            // Writes the resolved index back so show and later visits use the same unit.
            currentSession.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, slct.ToString());

				
			slctName = units[slct];		
			setSelectIndex(slctName);
			title_ = rm.GetString("10073");
            // Japanese layout shows the unit as a fixed label; other languages get a selectable
            // input listing every unit.
            if ("jp".Equals(lang))
            {
                createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);
                setRightLabelCaption(0, slctName);
            }
			else
            {
				createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox, units);
				setRightValue(0, slctName);
			}
			cmdButton_= new String[]{rm.GetString("10038"),rm.GetString("10039"),"",""};
			return false;
		}

		/// <summary>
		/// Exact string match on the unit name; no match leaves index_ at its previous value.
		/// </summary>
		private void setSelectIndex(String slctName)
		{
			ArrayList al = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			for(int i=0; i<al.Count; i++)
			{
				if(((UnitTemp)al[i]).selriniaName == slctName)
				{
					index_ = i;
					break;
				}
			}
		}

		/// <summary>
		///	各画面で選択した項目ごとのマニュアル文を表示する
		/// </summary>
		public override void dispManual()
		{
			String filePath = getFilePath(Constant.DEVICE_SLX);
			manualShow(filePath, Constant.MANUAL_SENSOR);
		}

		private void writeLog()
		{
			SessionContext session = app_.getSession();
			LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
			String param = getTitle(0) + " " + getMidLabelCaption(0);
			String unit = getRightLabelCaption(0);
			// Under a US OS language the unit is taken from the selectable value, since the label
			// caption is not used there.
			if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
			{
				unit = getRightlValue(0);
			}
			param = param + " " + unit;
			log.Tag = comStack_.db.id;
			log.write_log(Title, param);
		}

		public override void timerRenew()
		{			
		}
	}
}
