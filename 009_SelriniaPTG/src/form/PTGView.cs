/*
 * PTGView is a view form that reads a pressure transmitter through comStack_, turns the values
 * held in current_ into labelled rows, keeps a copy of those rows in currentList_ and writes them
 * to the log. show() puts the default pressure unit into the session and then builds the rows,
 * because DataSet reads that unit back from the session. collectdata() and viewRead() run a chain
 * of device reads under a progress dialog. Each read runs only if the one before it succeeded, and
 * DataSet and WriteLog1 run only when the whole chain succeeds. Temperature units come from
 * application parameters and are overridden by the session's temperature index.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.PTG.form
{
	/// <summary>
	/// Viewクラス(Page1用)
	/// </summary>
	public class PTGView : ViewForm
	{
		/// <summary>
		/// The constructor assigns this name to SaveDirectory.
		/// </summary>
		private string ViewSave = "CPadViewPtg";

		public PTGView()
		{
			SaveDirectory = ViewSave;
		}

		// 表示
		public override bool show()
		{
			// Session利用
			Unit orgUnit = new Unit();
			// The unit stored in the session here is read back by DataSet, so this must happen
			// before DataSet is called.
			SessionContext session = app_.getSession();
			PTGDatabase db = (PTGDatabase)comStack_.db;

			// PTG differentialでDefaultUnitに設定されている温度単位の取得
			string defUnit = db.getDefaultUnit();
			orgUnit = db.getUnitInfo(defUnit);
			db.Unit = db.getUnitIndex(defUnit);
			session.setAttribute(Constant.SESSION_CURRENT_UNIT, orgUnit);
		
			// データをGridにセットする
			DataSet(current_);
			// ArrayList.Clone makes a shallow copy, so the copied list shares the same ViewList
			// objects.
			currentList_ = (ArrayList)viewList_.Clone();

			// ログ出力
			WriteLog1();
			// show always returns false.
			hasLoad_ = false;
			return false;
		}

		// マニュアルの表示
		public override void dispManual()
		{
			string settingFile = getFilePath(PTGConstant.DEVICE_PTG);
			manualShow(settingFile, Constant.MANUAL_VIEW);
		}

		// データの等価
		private bool DataCheck(object src1, object src2)
		{
			// Returns true when the values differ, which is the reverse of an equality test; src1
			// must not be null.
			if (!src1.Equals(src2))
			{
				return true;
			}
			return false;
		}

		// 情報の検索用（text：比較元 kigou：比較対象）
		private bool SonzaiCheck(string text,string kigou)
		{
			// Returns true when kigou occurs in text. An empty kigou always matches, because
			// IndexOf returns 0 for it.
			if (text.IndexOf(kigou) == -1)
			{
				return false;
			}

			return true;
		}

		// データの指定
		private void DataSet(ViewData data)
		{
			SessionContext session = app_.getSession();
			FLP gf = new FLP();
			Unit unitData = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);
			string tempIndex = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			ArrayList unitInfo = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			double tagNo = data.loadDb.url.FLP2Double();
			double mult = unitData.selriniaMultiplier;
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			PTGDatabase db = (PTGDatabase)data.loadDb;
			// The list is cleared so that each call rebuilds every row from scratch.
			viewList.Clear();

			// 年月日:10081
			viewList.Add(new ViewList(resMng.GetString("10081"), data.loadDate, "", false));
			// 測定者:10082=Originator
			viewList.Add(new ViewList(resMng.GetString("10082"), data.loadUser, "", false));
			// 機種:10083=Device
			viewList.Add(new ViewList(resMng.GetString("10083"), (string)session.getAttribute(Constant.SESSION_DEVICE), "", false));
			// TAG No:10084=Tag No.
			viewList.Add(new ViewList(resMng.GetString("10084"), data.loadDb.id.TrimEnd(), "", false));

			// Device：10103 pressure type
			// 出力表示
			string displayText = "";
			// Bits 6 and 7 (mask 192) of type_range select the pressure type. For example, 0x45
			// masks to 64, which is gauge. When both bits are set (192), no case matches and the
			// row text stays empty.
			switch (data.loadDb.type_range & 192) {
				case 0:
					// 差圧
					displayText = "DIFF.PRESSURE";
					break;
				case 64:
					// ゲージ  
					displayText = "GAUG.PRESSURE";
					break;
				case 128:
					// 絶対
					displayText = "ABSO.PRESSURE";
					break;
			}
			viewList.Add(new ViewList(resMng.GetString("10103"), displayText, "", false));

			// Device：10265 Message 
			viewList.Add(new ViewList(resMng.GetString("10265"), (db.getDEMode() == 1)?"DE XMTR":"ANA XMTR", "", false));

		    // damping
			// Damping    10145
			if (db.conf_damp < 128)
			{
				// The high bit of conf_damp (a value of 128 or more) decides between OFF and
				// Manual. The same test decides the Equation row further down.
				displayText = resMng.GetString("10208");		// OFF
			}
			else if (db.conf_damp >= 128)
			{
				displayText = resMng.GetString("10254");		// Manual
			}
			viewList.Add(new ViewList(resMng.GetString("10145"),displayText , "", false));

			// serial no.
			int cir = (comStack_.db.mx & 0xF0) >> 4;
			// The serial row joins these parts in order: the high and low nibbles of mx, serial_no
			// characters 4-5, 2-3 and 0-1, bits 6-7 of type_range, and the low three bits of
			// type_range. For example, mx 0x2A, serial_no "123456" and type_range 0x45 give
			// "2"+"10"+"56"+"34"+"12"+"1"+"5" = "21056341215". serial_no needs at least six
			// characters.
			displayText = cir.ToString();		//回路番号
			// CPU基板番号
			cir = (comStack_.db.mx & 0x0F);
			displayText += cir.ToString();	//回路番号
			displayText += comStack_.db.serial_no.Substring(4, 2);
			displayText += comStack_.db.serial_no.Substring(2, 2);
			displayText += comStack_.db.serial_no.Substring(0, 2);
			cir = (comStack_.db.type_range & 0xC0) >> 6;
			displayText += cir.ToString();	//センサ番号
			cir = (comStack_.db.type_range & 0x07);
			displayText += cir.ToString();	//モジュール記号
			viewList.Add(new ViewList(resMng.GetString("10068"), displayText, "", false));

			// version 
			// 10312=Operating System
			viewList.Add(new ViewList(resMng.GetString("10312"), db.getVersion(comStack_.db.sw_ver).Trim(), "", false));

			// damping
			// 10237
			if (resMng.GetString("10212").Equals(db.getDamping()))
			{
				// When the damping string equals resource 10212, it is shown as it is; any other
				// damping string gets the " s" seconds suffix.
				viewList.Add(new ViewList(resMng.GetString("10237"), resMng.GetString("10212"), "", false));
			}
			else
			{
				viewList.Add(new ViewList(resMng.GetString("10237"), db.getDamping() + " s", "", false));
			}
			
			// range
			// AP:Absolute Pressure Transmitterは、[圧力の単位]にPSI(A)が使用できるため
			//    [圧力の単位](selriniaName)を[圧力の単位2](selriniaSubname)に入れ替えて表示させる
			// 10033
			// 10006
			// 10010
			// 10034
			// 10260	F/S
			if ("AP".Equals(db.getTypeName()))
			{
				// An absolute-pressure unit may be PSI(A), so the AP type uses selriniaSubname in place
				// of selriniaName.
				viewList.Add(new ViewList(resMng.GetString("10033"), (db.getSPAN().Trim() + " " + unitData.selriniaSubname), "", false));
				viewList.Add(new ViewList(resMng.GetString("10006"), (db.getLRV().Trim() + " " + unitData.selriniaSubname), "", false));
				viewList.Add(new ViewList(resMng.GetString("10010"), (db.getURV().Trim() + " " + unitData.selriniaSubname), "", false));
				viewList.Add(new ViewList(resMng.GetString("10034"), (db.getURL().Trim() + " " + unitData.selriniaSubname), "", false));

			}
			else
			{
				// Types other than AP label span, LRV, URV and URL with the main unit name.
				viewList.Add(new ViewList(resMng.GetString("10033"), (db.getSPAN().Trim() + " " + unitData.selriniaName), "", false));
				viewList.Add(new ViewList(resMng.GetString("10006"), (db.getLRV().Trim() + " " + unitData.selriniaName), "", false));
				viewList.Add(new ViewList(resMng.GetString("10010"), (db.getURV().Trim() + " " + unitData.selriniaName), "", false));
				viewList.Add(new ViewList(resMng.GetString("10034"), (db.getURL().Trim() + " " + unitData.selriniaName), "", false));
			}
			// The F/S row text comes from getFsDir, which reads the database through ComStack
			// rather than data.loadDb.
			viewList.Add(new ViewList(resMng.GetString("10260"), getFsDir(), "", false));

			// Equation 10146
			// 差圧 
			if(db.conf_damp < 128){
				// The Equation row depends on conf_damp first and eu second. For example,
				// conf_damp 130 gives 1/3 whatever eu is, while conf_damp 5 with eu 40 gives 1/2.
				if(db.eu < 30){
					displayText = resMng.GetString("10208");		// OFF
				}
				else{
					displayText = resMng.GetString("10210");		// 1/2
				}
			}
			else if(db.conf_damp  >= 128){
				displayText = resMng.GetString("10209");		// 1/3
			}
			viewList.Add(new ViewList(resMng.GetString("10146"),displayText , "", false));

			// EU0%,100%  10147,10148,10149
			// eu:TREND(0xFF),FLOW(0x1D)
			if(db.eu==29 || db.eu==255){
				// For eu 29 or 255, the EU rows show fixed resource texts in place of the EU low
				// and high values.
				viewList.Add(new ViewList(resMng.GetString("10147"), resMng.GetString("10013"), "", false));
				viewList.Add(new ViewList(resMng.GetString("10148"), resMng.GetString("10212"), "", false));
				viewList.Add(new ViewList(resMng.GetString("10149"), resMng.GetString("10212"), "", false));
			}
			else{
				viewList.Add(new ViewList(resMng.GetString("10147"),resMng.GetString("10211"),"", false));
				viewList.Add(new ViewList(resMng.GetString("10148"), (db.getEuLo()).Trim(), "", false));
				viewList.Add(new ViewList(resMng.GetString("10149"), (db.getEuHi()).Trim(), "", false));
			}
			// output
			// 10035
			string output = db.getOutput((float)data.Out);
			double outputLimit = Convert.ToDouble(output);
			if (outputLimit >= -199.97 && outputLimit <= 199.97)
			{
				output = db.getOutput((float)data.Out);
			}
			else
			{
				output = PTGConstant.OVER_FLOW;
			}
			viewList.Add(new ViewList(resMng.GetString("10035"), (output.Trim() + " %"), "", false));
			// input
			//10036
			// AP:Absolute Pressure Transmitterは、[圧力の単位]にPSI(A)が使用できるため
			//    [圧力の単位](selriniaName)を[圧力の単位2](selriniaSubname)に入れ替えて表示させる
			if ("AP".Equals(db.getTypeName()))
			{
				viewList.Add(new ViewList(resMng.GetString("10036"), (db.getInput((float)data.inp).Trim() + " " + unitData.selriniaSubname), "", false));
			}
			else
			{
				viewList.Add(new ViewList(resMng.GetString("10036"), (db.getInput((float)data.inp).Trim() + " " + unitData.selriniaName), "", false));
			}

			// 温度
			// Application領域の温度単位(UnitTemp)一覧を元に、現在の温度単位を判断する
			// 画面で設定された温度単位(currentTempInx)
			
			Hashtable initPrm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			// The temperature index starts at 0. It becomes 1 only when the language is US and the
			// PTG unit parameter is 2.
			int currentTempInx = 0;
			string unitPort = "";
			string language = "";
			if( initPrm != null ){
				language	= (string)initPrm[Constant.SYSPRM_LANG];
				if(language.Equals(Constant.PRM_LANG_US)){
					unitPort = (string)initPrm[PTGConstant.SYSPRM_UNIT_PTG];
					
					if( unitPort != null && !"".Equals(unitPort) ){
						int sys = Convert.ToInt32(unitPort);
						if( sys == 2 ){
							currentTempInx = 1;
						}
					}
				}
			}
			
			// 画面から設定された値を取得（優先権はあちらにある）
			session = app_.getSession();
			// A non-empty session index replaces the parameter choice. Under the JP language it is
			// forced to 0, so JP with session "1" still shows index 0.
			string currentUnit = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
			if(currentUnit != null && !"".Equals(currentUnit)){
				// 言語がJapanだった場合はいじらない
				if(language.Equals(Constant.PRM_LANG_JP)){
					currentTempInx = 0;
				}else{
					currentTempInx = Convert.ToInt32(currentUnit);
				}
			}
			
			// 条件に当てはまらない場合は、デフォルで摂氏で表示する
			if( currentTempInx < 0 || currentTempInx > 1 ){
				// Any index outside 0 to 1 falls back to 0, and that index selects the unit name
				// from unitInfo.
				currentTempInx = 0;
			}
			
			// 温度　10073
			viewList.Add(new ViewList(resMng.GetString("10073"), (db.getTemp(currentTempInx, (float)data.temp).Trim() + " " + ((UnitTemp)unitInfo[currentTempInx]).selriniaName), "", false));

			// status
			// 10085
			ArrayList stTemp = db.getStatus(this);
			// Only the first status row carries the 10085 title. Later rows get a blank title, so
			// WriteLog1 adds them to its tail part.
			for (int i = 0; i < stTemp.Count; i++)
			{
				// 10085
				viewList.Add(new ViewList((i == 0 ? (resMng.GetString("10085")) : " "), (string)stTemp[i],"", false));
			}
			ViewFlg = true;
		}
		// データ採取
		public override bool collectdata()
		{
			bool ret = false;
			// The progress dialog is closed at the end whether the reads succeed or fail.
			comStack_.showProgress(5);
			
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// データー保存
			ulong amsdp;
			
			// 測定者（Session)
			SessionContext session = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);
			
			bool euOk = true;
			// Units are read from the device only if they have not been read yet; otherwise only
			// the progress value is advanced.
			if (comStack_.db.eu_readflg == false)
			{
				// 単位の取得
				euOk = comStack_.read_eu(true, 1, out amsdp);
			}
			else
			{
				// eu取得済みを設定
				comStack_.setProgressValue();
			}
			
			// Output 
			float t, i, s;
			// The && chain stops at the first failed read. The fields of current_ that were set
			// before that read keep their new values; for example, Out is already replaced if
			// readInput fails.
			if (euOk && comStack_.readOutput(1, out amsdp, out t))
			{
				current_.Out = (double)t;
				
				// Input
				if (comStack_.readInput(1, out amsdp, out i))
				{
					current_.inp = (double)i;

					// TEMP
					// CPADよりPTGで作っているのでPTGと同様データを採取
					// 状態記録(Status)
					if (comStack_.read_second_variable(1, out amsdp, out s) && comStack_.readStatus(true, 1, out amsdp))
					{
						// 温度の取得単位=摂氏が前提(CPAD3.0仕様)なので0:摂氏を指定
						current_.temp = (double)s;

						// Database 
						current_.loadDb = comStack_.db;

						DataSet(current_);
						currentList_ = (ArrayList)viewList_.Clone();

						// The title and the refreshed list are set only after all reads succeed.
						title_ = resMng.GetString("10105");
						hasLoad_ = false;
						ret = true;
					}
				}
			}

			comStack_.closeProgress();
			if (ret)
			{
				WriteLog1();
			}
			return ret;
		}

		protected override SfnDatabase getDatabase()
		{
			// This supplies a PTGDatabase as the database type for this view.
			return new PTGDatabase();
		}
		
		// ログ出力
		private void WriteLog1()
		{
			LogOut log = LogOut.GetInstance();
			// WriteLog1 writes one log line. Titled rows become "Title Data, ", and rows with
			// blank titles are added at the end as ", Data". Commas inside Data become "@" so that
			// they cannot be confused with the separator. For example, ("A","1"), ("B","x,y") and
			// (" ","s2") give "A 1, B x@y, s2".
			IEnumerator viewEn = viewList_.GetEnumerator();
			string str1 = "";
			string str2 = "";
			while (viewEn.MoveNext())
			{
				ViewList v = (ViewList)viewEn.Current;
				string temp2 = v.Data;
				if (temp2.IndexOf(",") != -1)
				{
					temp2 = temp2.Replace(",", "@");
				}
				if (!v.Title.Trim().Equals(""))
				{
					str1 = str1 + v.Title + " " + temp2 + ", ";
				}
				else
				{
					str2 = str2 + ", " + temp2;
				}
			}
			// 最後に共通の文字がある場合は削除(end_)
			if (!str1.Equals(""))
			{
				// Removing trailing blanks and then commas strips the final ", " from the titled
				// part.
				str1 = str1.TrimEnd().TrimEnd(',');
			}
			str1 = str1 + str2;
			log.write_log(Title, str1);		
		}
		
		// ログ出力
		private void WriteLog2()
		{
			// WriteLog2 builds two lines, one from Data and one from Data2. Rows with blank titles
			// are appended straight on, with no separator.
			LogOut log = LogOut.GetInstance();
			IEnumerator viewEn = viewList_.GetEnumerator();
			string str1 = "";
			string str2 = "";
			while (viewEn.MoveNext())
			{
				ViewList v = (ViewList)viewEn.Current;
				if (!v.Title.Trim().Equals(""))
				{
					str1 = str1 + v.Title + " " + v.Data + ", ";
					str2 = str2 + v.Title + " " + v.Data2 + ", ";
				}
				else
				{
					str1 = str1 + v.Data;
					str2 = str2 + v.Data2;
				}
			}
			if (!str1.Equals(""))
			{
				str1 = str1.TrimEnd().TrimEnd(',');
			}
			if (!str2.Equals(""))
			{
				str2 = str2.TrimEnd().TrimEnd(',');
			}
			log.write_log(Title, str1 + "\n" + str2);

		}
		// f/s直接環境取得
		private string getFsDir() {
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);


            string sType="";

			int mt_nb = 0;
			int type_range = 0;

			// mt_nb 0 with type_range 0 gives resource 10261, and type_range 1 gives 10262; mt_nb
			// 1 gives 10263. Any other combination returns an empty string.
			PTGDatabase db = (PTGDatabase)ComStack.db;
			mt_nb = db.getMt_NB();
			type_range = db.getTypeRange_FS();

			if (mt_nb == 0) {
				if (type_range == 0) {
					sType = resMng.GetString("10261");
				}
				else if (type_range == 1) {
					sType = resMng.GetString("10262");
				}
			}
			else if (mt_nb == 1) {
				sType = resMng.GetString("10263");
			}

			return sType;

		}

		/// 読み出し機能
		public override int btnCommand_Click(int index)
		{
			int resultCode = index;
			// Only the READ command is handled, and the method always returns 0.
			switch ((ViewCommand)resultCode)
			{
				case ViewCommand.VIEWCOMAND_READ:
					viewRead();
					break;
			}
			return 0;
		}
		
		private void viewRead(){
			bool ret = false;
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			
			// viewRead reads the basic database, the alternate database and the units every time,
			// before the same output, input, temperature and status chain as collectdata. It
			// returns nothing, so success shows only through the refreshed list and the log entry.
			comStack_.showProgress(7);
			// データー保存
			ulong amsdp;
			
			// 測定者（Session)
			SessionContext session = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

			// コメントを除いて、単位の取得＋Outputの取得＋Input＋TEMP＋状態記録
			float t, i, s;
			if (comStack_.readBasicDatabase(true, 1, out amsdp)
				&& comStack_.readAltDatabase1(true, 1, out amsdp)
				&& comStack_.read_eu(true, 1, out amsdp)
				&& comStack_.readOutput(1, out amsdp, out t))
			{
				// Output
				current_.Out = (double)t;
				// Input
				if (comStack_.readInput(1, out amsdp, out i))
				{
					current_.inp = (double)i;
					// TEMP
					// CPADよりPTGで作っているのでPTGと同様データを採取
					// 状態記録(Status)
					if (comStack_.read_second_variable(1, out amsdp, out s) && comStack_.readStatus(true, 1, out amsdp))
					{
						// 温度の取得単位=摂氏が前提(CPAD3.0仕様)なので0:摂氏を指定
						current_.temp = (double)s;
						// Database 
						current_.loadDb = comStack_.db;

						DataSet(current_);
						currentList_ = (ArrayList)viewList_.Clone();

						title_ = resMng.GetString("10105");
						hasLoad_ = false;
						ret = true;
					}
				}
			}

			comStack_.closeProgress();
			if (ret)
			{
				WriteLog1();
			}
		}
	}
}
