/*
 * DSTJView gathers readings from the connected device through comStack_ and turns them into
 * title/value rows in viewList for display and for the log. show() puts the database's default
 * unit into db and the session, then builds rows from the data already held in current_.
 * collectdata() and viewRead(), the latter reached through btnCommand_Click index 1, read the
 * device step by step under a progress bar and stop at the first failed read. On success they
 * store the results in current_, rebuild the rows with DataSet, keep a copy in currentList_ and
 * log the rows through WriteLog1. DataSet reads the current unit and temperature index from the
 * session, and the resource manager, temperature units and remote-seal flag from the application,
 * so these must be set before it runs.
 */
using System;
using System.Collections;
using System.Text;
using System.Resources;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
	public class DSTJView :ViewForm
	{
		/// <summary>
		/// Folder name the constructor hands to SaveDirectory.
		/// </summary>
		private string ViewSave = "CPadViewDstj";
		
		public DSTJView()
		{
			//保存ディレクトリセット
			this.SaveDirectory = ViewSave;
		}

		public override bool show()
		{//画面呼出し時の処理
			//ユニットセット
			Unit currentUnit = new Unit();
			// The unit must be in the session before DataSet runs, because DataSet reads
			// SESSION_CURRENT_UNIT and uses its names as unit suffixes.
			SessionContext sessionContext = app_.getSession();
			DSTJDatabase db = (DSTJDatabase)comStack_.db;
			//ユニット情報をセット
			String _unitIndexDefVal = db.getDefaultUnit();
			currentUnit = db.getUnitInfo(_unitIndexDefVal);
			// db.Unit keeps the index of the default unit, while the session keeps the full Unit
			// object.
			db.Unit = db.getUnitIndex(_unitIndexDefVal);
			sessionContext.setAttribute(Constant.SESSION_CURRENT_UNIT, currentUnit);
			
			//ViewDataセット
			DataSet(current_);
			//変更検知用リストをビュー
			currentList_ = (ArrayList)viewList_.Clone();
			//ログ取り込み
			WriteLog1();
			//読込チェックをFalseに戻す
			hasLoad_ = false;
			
			// show() returns false in every case.
			return false;
		}


		public override void dispManual() {
			// Looks up the manual path for the DSTJ device and opens it in view-manual mode.
			String filepath = getFilePath(Constant.DEVICE_DSTJ);
			manualShow(filepath, Constant.MANUAL_VIEW);
		}


		/*
		 * 当該のプリセット情報が変更されたか否かをチェックする。
		 * 
		 * src1		... 		オブジェクト１
		 * src2		...			オブジェクト２
		 * 
		 * 戻り値		...		true:異なる false:同じ
		 */
		private bool DataCheck(System.Object src1, System.Object src2)
		{
			// Returns true when the two objects differ; src1 must not be null, because Equals is
			// called on it.
			if (!src1.Equals(src2))
				return true;
			else
				return false;
		}

		/*
		 *〔概要〕表示データを各タグにセットする
		 *〔引数〕data			...		格納データ
		 */
		private void DataSet(ViewForm.ViewData data)
		{
			SessionContext sessionContext = app_.getSession();
			FLP flp = new FLP();
			//セッションから入手
			Unit currentUnit = (Unit)sessionContext.getAttribute(Constant.SESSION_CURRENT_UNIT);
			String currentTempIndex = (String)sessionContext.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			//アプリケーションから入手
			ArrayList arrayList = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			double mult = data.loadDb.url.FLP2Double();
			//データベースの読み込み
			double _timeMult = currentUnit.selriniaMultiplier;
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			string s0 = "";
			DSTJDatabase dstjdb = (DSTJDatabase)data.loadDb;
			//Viewメモリ収集用データクリア
			viewList.Clear();
			viewList.Add(new ViewList(rm.GetString("10081"), data.loadDate, "", false));
			viewList.Add(new ViewList(rm.GetString("10082"), data.loadUser, "", false));
			viewList.Add(new ViewList(rm.GetString("10083"), (string)sessionContext.getAttribute(Constant.SESSION_DEVICE), "", false));
			viewList.Add(new ViewList(rm.GetString("10084"), data.loadDb.id.TrimEnd(), "", false));
			
			string mesure = "";
			// The top two bits of type_range choose the pressure kind: type_range 0x47 & 0xc0
			// gives 0x40, so GAUG.PRESSURE. The value 0xc0 matches no case and leaves the label
			// empty.
			switch (data.loadDb.type_range & 0xc0)
			{
				case 0x00:
					mesure = "DIFF.PRESSURE";
					break;
				case 0x40:
					mesure = "GAUG.PRESSURE";
					break;
				case 0x80:
					mesure = "ABSO.PRESSURE";
					break;
			}
			viewList.Add(new ViewList(rm.GetString("10103"), mesure, "", false));
			// Firmware at or below 47 always shows ANA XMTR; later firmware shows DE XMTR only
			// when getDEMode() returns 1.
			if (dstjdb.sw_ver <= 47)
			{
				viewList.Add(new ViewList(rm.GetString("10265"), "ANA XMTR", "", false));
			}
			else
			{
				viewList.Add(new ViewList(rm.GetString("10265"), dstjdb.getDEMode()==1 ? "DE XMTR":"ANA XMTR", "", false));
			}
			
			// conf_damp at or above 128, meaning its high bit is set, is the case in which the
			// low-flow cutoff rows below carry values; below 128 they show resource 10212.
			if (dstjdb.conf_damp < 128) {
				s0 = rm.GetString("10208");	//Normal
			} else if (dstjdb.conf_damp >= 128) {
				s0 = rm.GetString("10254");	//Standard
			}
			viewList.Add(new ViewList(rm.GetString("10145"), s0, "", false));

			if (dstjdb.conf_damp < 128) {
				s0 = rm.GetString("10212");	//N/A
			} else if (dstjdb.conf_damp >= 128) {
				if (dstjdb.sw_ver <= 49) {
					s0 = rm.GetString("10213");	//None
				} else if (dstjdb.sw_ver >= 50) {
					// lfcm 255 is tested first, because it means the same as firmware below 50,
					// and all of its bits are set, which the bit tests below would misread.
					if (dstjdb.lfcm == 255) {
						s0 = rm.GetString("10213");	//None
					}
					else {
						double digit = Math.Pow(10, 2);	//1桁目(0.1)を四捨五入
						double a = dstjdb.lfcv.FLP2Double();
						double b = a * 100;
						// Scales lfcv by 100 and rounds half away from zero to two decimals. For
						// example, 0.012345 becomes 1.2345, then floor(123.45 + 0.5) / 100 = 1.23;
						// -1.235 becomes ceil(-123.5 - 0.5) / 100 = -1.24.
						b = (b > 0) ? (Math.Floor(b*digit + 0.5)) / digit : (Math.Ceiling(b*digit - 0.5)) / digit;	//四捨五入		
						s0 = b.ToString("F2");
					}
				}
				// The unit suffix is added to every conf_damp >= 128 result, including the 10213
				// case.
				s0 += " " + rm.GetString("10201");	//cuttoff m/s
			}
			viewList.Add(new ViewList(rm.GetString("10150"), s0, "", false));
			
			// Bit 0 of lfcm chooses the cutoff mode. For example, lfcm 0x02 gives a1 = 0 and so
			// resource 10214.
			byte a1 = (byte)(dstjdb.lfcm & 1);
			if (dstjdb.conf_damp < 128) {
				s0 = rm.GetString("10212");	//N/A
			} else if (dstjdb.conf_damp >= 128) {
				if (dstjdb.sw_ver <= 49) {
					s0 = rm.GetString("10208");	//Normal
				} else if (dstjdb.sw_ver >= 50) {
					if (dstjdb.lfcm == 255) {
						s0 = rm.GetString("10208");	//Normal
					}
					else if (a1 == 0) {
						s0 = rm.GetString("10214");	//No cutoff
					}
					else if (a1 == 1) {
						s0 = rm.GetString("10208");	//Normal
					}
				}
			}
			viewList.Add(new ViewList(rm.GetString("10151"), s0, "", false));

			// Masking with 2 keeps the bit in place, so b1 is 0 or 2, not 0 or 1.
			byte b1 = (byte)(dstjdb.lfcm & 2);
			if (dstjdb.conf_damp < 128) {
				s0 = rm.GetString("10212");	//N/A
			} else if (dstjdb.conf_damp >= 128) {
				if (dstjdb.sw_ver <= 49) {
					s0 = rm.GetString("10215");	//Enabled
				} else if (dstjdb.sw_ver >= 50) {
					if (dstjdb.lfcm == 255) {
						s0 = rm.GetString("10215");	//Enabled
					}
					else if (b1 == 0) {
						s0 = rm.GetString("10215");	//Enabled
					}
					else if (b1 == 2) {
						s0 = rm.GetString("10258");	//Disabled
					}
				}
			}
			viewList.Add(new ViewList(rm.GetString("10152"), s0, "", false));
			
			
			//KishuCode変換方法 0xD2-0xD5

			int i4 = (comStack_.db.mx & 0xf0) >> 4;
			s0 = i4.ToString();
			i4 = comStack_.db.mx & 0xf;
			s0 += i4.ToString();
			s0 += comStack_.db.serial_no.Substring(4, 2);
			s0 += comStack_.db.serial_no.Substring(2, 2);
			s0 += comStack_.db.serial_no.Substring(0, 2);
			i4 = (comStack_.db.type_range & 0xc0) >> 6;
			s0 += i4.ToString();
			i4 = comStack_.db.type_range & 0x07;
			s0 += i4.ToString();
			//KishuCode変換方法 0xD2-0xD5
			viewList.Add(new ViewList(rm.GetString("10068"), s0, "", false));
			viewList.Add(new ViewList(rm.GetString("10312"), dstjdb.getVersion(comStack_.db.sw_ver).Trim(), "", false));
			// When damping is the 10212 text, it is shown without the " s" suffix.
			if(rm.GetString("10212").Equals(dstjdb.getDamping()))	//N/A
				viewList.Add(new ViewList(rm.GetString("10237"), rm.GetString("10212"), "", false));
			else
				viewList.Add(new ViewList(rm.GetString("10237"), dstjdb.getDamping() + " s", "", false));
			
			
			// Type "AP" takes the unit's sub name as the suffix for all four range rows; every
			// other type takes the main name.
			if ("AP".Equals(dstjdb.getTypeName())) {
				viewList.Add(new ViewList(rm.GetString("10033"), dstjdb.getSPAN().Trim() + " " + currentUnit.selriniaSubname, "", false));	//SPAN
				viewList.Add(new ViewList(rm.GetString("10006"), dstjdb.getLRV().Trim() + " " + currentUnit.selriniaSubname, "", false));		//LRV
				viewList.Add(new ViewList(rm.GetString("10010"), dstjdb.getURV().Trim() + " " + currentUnit.selriniaSubname, "", false));		//URV
				viewList.Add(new ViewList(rm.GetString("10034"), dstjdb.getURL().Trim() + " " + currentUnit.selriniaSubname, "", false));		//URL
			} else {
				viewList.Add(new ViewList(rm.GetString("10033"), dstjdb.getSPAN().Trim() + " " + currentUnit.selriniaName, "", false));		//SPAN
				viewList.Add(new ViewList(rm.GetString("10006"), dstjdb.getLRV().Trim() + " " + currentUnit.selriniaName, "", false));		//LRV
				viewList.Add(new ViewList(rm.GetString("10010"), dstjdb.getURV().Trim() + " " + currentUnit.selriniaName, "", false));		//URV
				viewList.Add(new ViewList(rm.GetString("10034"), dstjdb.getURL().Trim() + " " + currentUnit.selriniaName, "", false));		//URL
			}
			
			
			viewList.Add(new ViewList(rm.GetString("10260"), getFsDir(), "", false));	//Sensor range
			// The flag is set by viewRead from the result of read_height. It must already be in
			// the application, because unboxing a missing attribute to Boolean throws.
			if (((Boolean)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL))) {	//リモートシールONの場合なら表示
				s0 = dstjdb.height.FLP2SFNString().Trim() + " m";	//Height
			} else {	//リモートシールOFFの場合N/A
				s0 = rm.GetString("10212");	//N/A
			}
			viewList.Add(new ViewList(rm.GetString("10311"), s0, "", false));
			// At or below firmware 175 the four engineering-unit rows show 10212; this matches the
			// reads, which fetch engineering units only from 176 up.
			if (dstjdb.sw_ver <= 175) {
				viewList.Add(new ViewList(rm.GetString("10146"), rm.GetString("10212"), "", false));
				viewList.Add(new ViewList(rm.GetString("10147"), rm.GetString("10212"), "", false));
				viewList.Add(new ViewList(rm.GetString("10148"), rm.GetString("10212"), "", false));
				viewList.Add(new ViewList(rm.GetString("10149"), rm.GetString("10212"), "", false));
			}
			else {
				if (dstjdb.conf_damp < 128) {
					if (dstjdb.eu < 30) {
						s0 = rm.GetString("10208");	//Normal
					}
					else {
						s0 = rm.GetString("10210");	//User Defined
					}
				} else if (dstjdb.conf_damp >= 128) {
					s0 = rm.GetString("10209");	//Fast
				}
				viewList.Add(new ViewList(rm.GetString("10146"), s0, "", false));
				
				// eu 29 or 255 is the percent mode; any other eu shows the stored engineering-unit
				// values.
				if (dstjdb.eu == 29 || dstjdb.eu == 255) {	//%
					viewList.Add(new ViewList(rm.GetString("10147"), rm.GetString("10013"), "", false));	//% of Span
					viewList.Add(new ViewList(rm.GetString("10148"), rm.GetString("10212"), "", false));	//N/A	//Engineering Unit Hi
					viewList.Add(new ViewList(rm.GetString("10149"), rm.GetString("10212"), "", false));	//N/A	//Engineering Unit Lo
				}
				else {	//User Defined
				
					viewList.Add(new ViewList(rm.GetString("10147"), rm.GetString("10211"), "", false));	//User Defined
					viewList.Add(new ViewList(rm.GetString("10148"), dstjdb.getEuLo().Trim(), "", false));					//Engineering Unit Hi
					viewList.Add(new ViewList(rm.GetString("10149"), dstjdb.getEuHi().Trim(), "", false));					//Engineering Unit Lo
				}
			}
			
			//出力リミット表示
			int mt_NB = dstjdb.getMt_NB();						//計測下限取得
			int DE_Mode = dstjdb.getDEMode();					//DE_XMTRモードON/OFF
			// When getMt_NB() is 1, both output limits show 10212. Otherwise a limit is shown only
			// for firmware above 177 with DE mode 0; 178 is the same threshold at which the limits
			// are read.
			if( mt_NB == 1)	{											//計測下限が0%以下なら
				viewList.Add(new ViewList(rm.GetString("10267"), rm.GetString("10212"), "", false));	//Output Limit Low
				viewList.Add(new ViewList(rm.GetString("10266"), rm.GetString("10212"), "", false));	//Output Limit High
			} else {
				if (dstjdb.sw_ver > 177 && DE_Mode == 0) {
					viewList.Add(new ViewList(rm.GetString("10267"), dstjdb.getOutputLimitLo(dstjdb.getOutputLimitLo()).Trim() + " %", "", false));	//Output Limit Low
				} else {
					viewList.Add(new ViewList(rm.GetString("10267"), rm.GetString("10212"), "", false));	//Output Limit Low
				}
				if (dstjdb.sw_ver > 177 && DE_Mode == 0) {
					viewList.Add(new ViewList(rm.GetString("10266"), dstjdb.getOutputLimitHi(dstjdb.getOutputLimitHi()).Trim() + " %", "", false));	//Output Limit High
				} else {
					viewList.Add(new ViewList(rm.GetString("10266"), rm.GetString("10212"), "", false));	//Output Limit High
				}
			}
			
			s0 = dstjdb.getOutput((float)data.Out);						//Output
			double k = Convert.ToDouble(s0);
			if( -199.97 <= k && 199.97 >= k) {
				s0 = dstjdb.getOutput((float)data.Out);	//Output
			}
			else{
				s0 = Constant.OVER_FLOW;
			}
			viewList.Add(new ViewList(rm.GetString("10035"), s0.Trim() + " %", "", false));	//Output

			if ("AP".Equals(dstjdb.getTypeName())) {
				viewList.Add(new ViewList(rm.GetString("10036"), dstjdb.getInput((float)data.inp).Trim() + " " + currentUnit.selriniaSubname, "", false));	//Input
			} else {
				viewList.Add(new ViewList(rm.GetString("10036"), dstjdb.getInput((float)data.inp).Trim() + " " + currentUnit.selriniaName, "", false));	//Input
			}
			
			Hashtable tbl = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// Chooses the temperature unit index i. The default is 0. A US language setting with
			// SYSPRM_UNIT_DSTJ set to "2" gives 1. A non-empty session temperature index then
			// takes over: Japanese forces 0, and any other language parses the index. Anything
			// outside 0..1 falls back to 0.
			int i = 0;
			string s1 = "";
			string s2 = "";
			if(tbl != null){
				s2 = (string)tbl[Constant.SYSPRM_LANG];						//言語
				//摂氏
				if(s2.Equals(Constant.PRM_LANG_US)){
					s1 = (string)tbl[Constant.SYSPRM_UNIT_DSTJ];	//selriniaTemperature
					if(s1 != null && !"".Equals(s1)){
						int unitNo = Convert.ToInt32(s1);
						if(unitNo == 2){								//2:Fahrenheit
							i = 1;
						}
					}
				}
			}
			//セッションからユニット取得
			sessionContext = app_.getSession();
			string u = (string)sessionContext.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			if(u != null && !"".Equals(u)){
				if(s2.Equals(Constant.PRM_LANG_JP)){
					i = 0;
				}else{
					i = Convert.ToInt32(u);
				}
			}
			if(i < 0 || i > 1){
				i = 0;
			}
			// i indexes the application's UnitTemp list, so that list needs an entry at index i.
			viewList.Add(new ViewList(rm.GetString("10073"), dstjdb.getTemp(i, (float)data.temp).Trim() + " " + ((UnitTemp)arrayList[i]).selriniaName, "", false));	//Second Variable
			ArrayList chl1 = dstjdb.getStatus(this);
			for (i = 0; i < chl1.Count; i++)
			{
				// Only the first status line gets the 10085 title; the others get a blank title,
				// which WriteLog1 uses to append them after the titled rows.
				viewList.Add(new ViewList((i == 0 ? rm.GetString("10085") : " "), (string)chl1[i], "", false));		//Device Status
			}

			ViewFlg = true;
		}

		/*
		 * 画面毎の全チャンネル 上限/下限 データ収集処理
		 * 
		 * 戻り値		...		true:正常収集 false:収集失敗
		 */
		public override bool collectdata()
		{
			bool ret = false;
			// The progress bar is sized for seven steps. Each optional read below either runs or
			// calls setProgressValue, so the bar advances the same number of steps either way.
			comStack_.showProgress(7);
			
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			UInt64 rt;
			SessionContext sessionContext = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");//読込時間
			current_.loadKishu = (string)sessionContext.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)sessionContext.getAttribute(Constant.SESSION_USERNAME);

			//Lowflow Cutoff
			if(!comStack_.db.lfcm_readflg && comStack_.db.sw_ver >= 50){
				if(!comStack_.readLowflowCutoff(true, 1, out rt)){
					comStack_.closeProgress();
					return false;
				}
			}else{
				comStack_.setProgressValue();
			}
			//Engineering Unit Read
			if(!comStack_.db.eu_readflg && comStack_.db.sw_ver >= 176){
				if(!comStack_.read_eu(true, 1, out rt)){
					comStack_.closeProgress();
					return false;
				}
			}else{
				comStack_.setProgressValue();
			}
			
			//出力リミットを他に先んじて読んで
			if(!comStack_.db.output_limit_readflg && comStack_.Mode == 0 && comStack_.db.sw_ver >= 178){
				float lo, hi;
				if(!comStack_.read_output_limit(true, 1, out rt, out lo, out hi)){
					comStack_.closeProgress();
					return false;
				}
				current_.hi = (double)hi;
				current_.lo = (double)lo;
			}else{
				comStack_.setProgressValue();
			}

			//センサ出力読込
			if(comStack_.readOutput(1, out rt, out float output)){
				current_.Out = (double)output;
				//入力値読込
				if(comStack_.readInput(1, out rt, out float input)){
					current_.inp = (double)input;
					//第２PV読込
					if(comStack_.read_second_variable(1, out rt, out float temperature)){
						//ステータス読込
						if(comStack_.readStatus(true, 1, out rt)){
							current_.temp = (double)temperature;
							current_.loadDb = comStack_.db;
							//内部生成したデータをセットする。
							DataSet(current_);
							// ArrayList.Clone makes a shallow copy of the freshly built rows,
							// which is kept as the baseline for change detection.
							currentList_ = (ArrayList)viewList_.Clone();
							title_ = rm.GetString("10105");
							hasLoad_ = false;
							ret = true;//収集成功
						}
					}
				}
			}

			comStack_.closeProgress();
			//LogOut
			if (ret) {
				// The log is written only after a fully successful read.
				WriteLog1();
			}	
			
			return ret;
		}


		protected override SfnDatabase getDatabase()
		{
			// Gives the base form a new DSTJDatabase instance.
			return new DSTJDatabase();
		}


		/*
		 * ログ出力１
		 * 
		 * 概要	...	アップロード時のログ出力
		 */
		private void WriteLog1()
		{
			// Writes one log line. Rows whose data trims to resource 10212 are skipped. Commas in
			// data become '@' so that they cannot be mistaken for the ", " separators. Titled rows
			// come first, and untitled rows are appended after all of them. For example, rows
			// (A,"1"), (B,"2,3") and ("","x") give "A 1, B 2@3, x".
			LogOut logOut = LogOut.GetInstance();
			IEnumerator enumeratorR = viewList_.GetEnumerator();
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			String s1 = "";
			String s2 = "";
			while (enumeratorR.MoveNext() == true)
			{
				ViewForm.ViewList viewList = (ViewForm.ViewList)enumeratorR.Current;
				if (rm.GetString("10212").Equals(((String)viewList.Data).Trim()))
				{
					continue;	//N/Aは出力しない
				}
				String s3 = viewList.Data;														//','が入っている場合は'@'に変換
				if (s3.IndexOf(",") != -1)
				{
					s3 = s3.Replace(",", "@");
				}
				if (!((String)viewList.Title).Trim().Equals(""))
				{
					s1 += viewList.Title + " " + s3 + ", ";
				}
				else
				{
					s2 += ", " + s3;
				}
			}
			if (!s1.Equals(""))
			{
				// Removes the trailing ", " left by the last titled row.
				s1 = s1.TrimEnd().TrimEnd(',');
			}
			s1 += s2;
			logOut.write_log(Title, s1);
		}

		/*
		 * ログ出力２
		 * 
		 * 概要	...	ダウンロード時のログ出力
		 */
		private void WriteLog2()
		{
			// Writes two lines joined by a newline, one built from Data and one from Data2.
			// Untitled rows are appended with no separator.
			LogOut logOut = LogOut.GetInstance();
			IEnumerator enumeratorR = viewList_.GetEnumerator();
			String v1 = "";
			String v2 = "";
			while (enumeratorR.MoveNext() == true)
			{
				ViewForm.ViewList viewList = (ViewForm.ViewList)enumeratorR.Current;
				if (!((String)viewList.Title).Trim().Equals(""))
				{
					v1 += viewList.Title + " " + viewList.Data + ", ";
					v2 += viewList.Title + " " + viewList.Data2 + ", ";
				}
				else
				{
					v1 += viewList.Data;
					v2 += viewList.Data2;
				}
			}
			if (!v1.Equals(""))
			{
				v1 = v1.TrimEnd().TrimEnd(',');
			}
			if (!v2.Equals(""))
			{
				v2 = v2.TrimEnd().TrimEnd(',');
			}
			logOut.write_log(Title, v1 + "\n" + v2);
		}

		/*
		 * 文字列内の記号チェック
		 * 
		 * 概要	...	指定された記号の文字列内の有無をチェック
		 */
		private bool SonzaiCheck(String text, String kigou)
		{
			// Returns true when kigou occurs anywhere in text.
			if (text.IndexOf(kigou) == -1)
			{
				return false;
			}
			return true;
		}

		/*
		 * Sensor Range文字列取得
		 */
		private String getFsDir()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			String FsTxt = "";
			int mtnb;
			int FSKetakube;
			// Reads from the ComStack property rather than the comStack_ field.
			DSTJDatabase db = (DSTJDatabase)ComStack.db;
			mtnb = db.getMt_NB();
			FSKetakube = db.getTypeRange_FS();

			// getMt_NB() 0 picks resource 10261 or 10262 by full-scale type 0 or 1, and getMt_NB()
			// 1 picks 10263. Any other combination returns the empty string; for example,
			// getMt_NB() 0 with type 1 gives 10262.
			if(mtnb == 0){
				if(FSKetakube == 0){
					FsTxt = rm.GetString("10261");		//LRL / 1/10LRL to 1*LRL
				}else if(FSKetakube == 1){
					FsTxt = rm.GetString("10262");		//LRL / 1/100LRL to 1*LRL
				}
			}else if(mtnb == 1){
				FsTxt = rm.GetString("10263");			//LRL % / 1% of URL to 100% of URL
			}
			return FsTxt;
		}
		
		
		/*
		 * 表示タブボタン押下時コマンド実行
		 * 
		 * index	...	ボタンインデックス
		 */
		public override int btnCommand_Click(int index)
		{
			int value = index;
			// Only index 1 triggers a read; every index returns 0.
			switch (value) {
				case 1:
					viewRead();	//Read
					break;
				default:
					break;
			}
			return 0;
		}
		
		/*
		 * 読込ボタンクリック
		 */
		 private void viewRead()
		 {
			bool ret = false;
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// The progress bar is sized for ten steps.
			comStack_.showProgress(10);//進捗表示開始
			UInt64 rt;
			SessionContext sessionContext = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");//読込時間
			current_.loadKishu = (string)sessionContext.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)sessionContext.getAttribute(Constant.SESSION_USERNAME);

			//Basic Information
			if(comStack_.readBasicDatabase(true, 1, out rt)){
				//Alt1
				if(comStack_.readAltDatabase1(true, 1, out rt)){
					//Lowflow Cutoff
					//REV51以降に搭載されたので、古いものはスルー
					if(comStack_.db.sw_ver >= 51){
						if(!comStack_.readLowflowCutoff(true, 1, out rt)){
							comStack_.closeProgress();
							return;
						}
					}else{
						comStack_.setProgressValue();
					}
					//リモートシール情報
					if(!comStack_.read_height(true, 1, false, out rt)){
						app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, false);
						rt = 0;
					}else{
						app_.setAttribute(Constant.APPLICATION_REMOTE_SEAL, true);
						rt = 0;
					}
					//Engineering Unit
					if(comStack_.db.sw_ver >= 176){
						if(!comStack_.read_eu(true, 1, out rt)){
							comStack_.closeProgress();
							return;
						}
					}else{
						comStack_.setProgressValue();
					}
					//Output Low & High Limmit
					if(comStack_.db.sw_ver >= 178){	
						float lo1, hi1;
						if(!comStack_.read_output_limit(true, 1, out rt, out lo1, out hi1)){
							comStack_.closeProgress();
							return;
						}
						current_.hi = (double)hi1;
						current_.lo = (double)lo1;
					}else{
						comStack_.setProgressValue();
					}
					
					if(comStack_.readOutput(1, out rt, out float output)){
						current_.Out = (double)output;
						//入力値読込
						if(comStack_.readInput(1, out rt, out float input)){
							current_.inp = (double)input;
							//第２PV読込
							if(comStack_.read_second_variable(1, out rt, out float temperature)){
								//ステータス読込
								if(comStack_.readStatus(true, 1, out rt)){
									current_.temp = (double)temperature;
									current_.loadDb = comStack_.db;
									//内部生成したデータをセットする。
									DataSet(current_);
					
									currentList_ = (ArrayList)viewList_.Clone();
									title_ = rm.GetString("10105");
									hasLoad_ = false;
									
									ret = true;//収集成功
								}
							}
						}
					}
				}
			}
			
			comStack_.closeProgress();//進捗表示終了
			//LogOut
			if (ret) {
				WriteLog1();
			}	
		}
	}


}
