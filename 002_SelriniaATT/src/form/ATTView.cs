/*
 * Device view for the ATT transmitter. It reads live values through comStack_, turns them into a
 * list of titled rows, and writes that list to the log. show() first takes the current unit
 * choices from the database and stores them on db and in the session. It then builds rows from
 * current_ and saves a copy into currentList_. collectdata and viewRead (button 1) run a chain of
 * reads in which each step runs only if the previous one succeeded. Only a fully successful chain
 * updates current_, rebuilds the rows with DataSet and logs them. viewRead first reads the basic
 * database, and the alternate one when Mode is 0.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using System.Runtime.InteropServices;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.ATT.form {
	/// <summary>
	/// ATTView の概要の説明です。
	/// </summary>
	public class ATTView : ViewForm
	{
		/// <summary>
		/// Names of the selectable secondary-variable units; DataSet fills it and db.UnitSV indexes
		/// it.
		/// </summary>
		String[] units1;
        /// <summary>
        /// Filled by show() through getUnitTempInfo; its entries are searched to find db.Unit.
        /// </summary>
        String[] unitTemp;  // 単位：工学単位系面板表示用
        String[] unitSV;    // 単位：工学単位系面板表示用

		private const string ViewSave = "CPadViewAtt";

		public ATTView()
		{
			// The ViewSave folder name is handed to the base form as its save directory.
			SaveDirectory = ViewSave;
		}

        public override void dispManual()
        {
            // The manual path is resolved for DEVICE_ATT and opened at its view section.
            String filePath = getFilePath(Constant.DEVICE_ATT);
            manualShow(filePath, Constant.MANUAL_VIEW);
        }

        public override bool show() {
            // viewFormを表示する。
            UnitTemp tempUnit = new UnitTemp();
            UnitTemp tempUnit2 = new UnitTemp();
            SessionContext session = app_.getSession();
    
            ATTDatabase db = (ATTDatabase)comStack_.db;
            // Each call yields both the list of unit names and the unit currently in use.
            db.getUnitTempInfo(out unitTemp, out tempUnit);
            db.getUnitSVInfo(out unitSV, out tempUnit2);
    
            // The index of the current unit name within its list is stored on db; DataSet later
            // uses db.Unit and db.UnitSV to pick unit lists.
            db.Unit = db.getSelectIndex(tempUnit.selriniaName, unitTemp);
            db.UnitSV = db.getSelectIndexSV(tempUnit2.selriniaName, unitSV);
    
            // The current units are published to the session so other screens can read them under
            // these keys.
            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP,tempUnit);
            session.setAttribute(Constant.SESSION_CURRENT_UNIT_TEMP_SV,tempUnit2);
    
            // The rows are rebuilt from current_, which holds whatever the last successful read
            // stored.
            DataSet(current_);
    
            // viewList状態を復旧させる。
            currentList_ =(System.Collections.ArrayList)viewList_.Clone();
    
            // 画面表示情報の保存2
            WriteLog1();
    
            // DBが読み込んだ状態
            hasLoad_ = false;

        	// Returns false whatever happened above.
        	return false;
        }

        	/// <summary>
        	/// Returns true when the two values are not equal by Equals, false when they are.
        	/// </summary>
        	private bool DataCheck(Object src1 , Object src2 )
	{
		if(src1.Equals(src2) == false )
		{
			return true;
		}else
		{
			return false;
		}
	}

    /// <summary>
    /// Rebuilds viewList as title/value rows in display order, and WriteLog1 later logs them in
    /// that order. Range values get the unit name at db.Unit. The current temperature gets the unit
    /// name at db.UnitSV.
    /// </summary>
    private void DataSet(ViewData data)
    {
        SessionContext session = app_.getSession();
        FLP con = new FLP();
        ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

        string temp;

        ATTDatabase db = (ATTDatabase)data.loadDb;

        //単位切り替えを有効にする。
    
        ArrayList unitTemp = new ArrayList();
        ArrayList unitTempAll = new ArrayList();
    
        unitTemp=(ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_ATT_UNIT);
        // db.Unit must be a valid index into the APPLICATION_TEMP_ATT_UNIT list; temptr becomes
        // the unit suffix for span, range, limit and input rows.
        UnitTemp unitAreasTemp = (UnitTemp)unitTemp[db.Unit];
    
        String temptr = (String)unitAreasTemp.selriniaName;
        String unitAreasTemp2;
    
        Object obj = (Hashtable)(Selrinia.Comm.SFCabst.ApplicationContext.GetInstance()).getAttribute(Constant.APPLICATION_SYSPRM);
    
        Hashtable syprm = (Hashtable)obj;
        String unit_area = "";
        String lang = "";
        // Without a parameter table, lang and unit_area stay empty. That is neither JP nor "0", so
        // all four units are offered.
        if(syprm != null)
        {
            unit_area = (String)syprm[Constant.SYSPRM_UNIT_ATT];
            lang = (String)syprm[Constant.SYSPRM_LANG];
    
        }
    
        unitTempAll =(ArrayList)app_.getAttribute(Constant.APPLICATION_ALL_TEMP_ATT_UNIT);
        // JP offers entries 0 and 1. Other languages offer entries 0 and 2 when unit_area is "0",
        // and all four otherwise. For example, with unit_area "0", UnitSV 1 selects
        // unitTempAll[2].
        if(lang.Equals(Constant.PRM_LANG_JP))
        {
            units1 = new String[2];
            units1[0] = ((UnitTemp)unitTempAll[0]).selriniaName;
            units1[1] = ((UnitTemp)unitTempAll[1]).selriniaName;
        }
        else
        {
            if(unit_area.Equals("0"))
            {
                units1 = new String[2];
                units1[0] = ((UnitTemp)unitTempAll[0]).selriniaName;
                units1[1] = ((UnitTemp)unitTempAll[2]).selriniaName;
            }
            else
            {
                units1 = new String[4];
                units1[0] = ((UnitTemp)unitTempAll[0]).selriniaName;
                units1[1] = ((UnitTemp)unitTempAll[1]).selriniaName;
                units1[2] = ((UnitTemp)unitTempAll[2]).selriniaName;
                units1[3] = ((UnitTemp)unitTempAll[3]).selriniaName;
            }
        }
        // db.UnitSV must be below units1.Length: 2 or 4, depending on the branch taken above.
        unitAreasTemp2 = (String)units1[db.UnitSV];

        // Clearing first keeps repeated calls from appending duplicate rows.
        viewList.Clear();
        viewList.Add(new ViewList(res.GetString("10081"),data.loadDate,"", false));
        viewList.Add(new ViewList(res.GetString("10082"),data.loadUser,"", false));
        viewList.Add(new ViewList(res.GetString("10083"),(string)session.getAttribute(Constant.SESSION_DEVICE),"", false));
        viewList.Add(new ViewList(res.GetString("10084"),data.loadDb.id.TrimEnd(),"", false));
        //ソフトウェア・リビジョン
        viewList.Add(new ViewList(res.GetString("10268"), db.getSnName(), "", false));
        //xmtrタイプ
        viewList.Add(new ViewList(res.GetString("10265"), (db.getDEMode() == 1? "DE XMTR": "ANA XMTR"), "", false));
        //sensor type
        byte bsn = db.sn;
        byte bsn_type = 0x0020;
        // The mask keeps only bit 0x20 of sn. For sn 0xA5 the result is 0x20, which selects the
        // second sensor-type string.
        byte bsn_type_real = (byte)(bsn&bsn_type);

        if (bsn_type_real == 0x00)
        {
            temp = res.GetString("10208");
        }
        else if (bsn_type_real == 0x20)
        {
            temp = res.GetString("10310");
        }
        else
        {
            temp = "";
        }
        viewList.Add(new ViewList(res.GetString("10145"), temp, "", false));
        //version
        viewList.Add(new ViewList(res.GetString("10315"), db.getVersion(comStack_.db.sw_ver), "", false));
        //damping
        if (res.GetString("10212").Equals(db.getDamping()))
        {
            viewList.Add(new ViewList(res.GetString("10237"), res.GetString("10212"), "", false));
        }
        else
        {
            viewList.Add(new ViewList(res.GetString("10237"), db.getDamping() + " s", "", false));
        }

        //span
        viewList.Add(new ViewList(res.GetString("10033"),db.getSPAN(db.Unit).Trim()+" "+temptr , "", false));
        //LRV
        viewList.Add(new ViewList(res.GetString("10006"), db.getLRV(db.Unit).Trim() + " " + temptr, "", false));
        //URV
        viewList.Add(new ViewList(res.GetString("10010"), db.getURV(db.Unit).Trim() + " " + temptr, "", false));
        //lower limit
        viewList.Add(new ViewList(res.GetString("20094"), db.getLRL(db.Unit).Trim() + " " + temptr, "", false));
        //Upper limit
        viewList.Add(new ViewList(res.GetString("10034"), db.getURL(db.Unit).Trim() + " " + temptr, "", false));
        //square root output
        int sqr = db.getSN_F();
        // 1 and 0 each map to a resource string for the square-root output row.
        if (sqr == 1)
        {
            temp = res.GetString("10287");
        }
        else if (sqr == 0)
        {
            temp = res.GetString("10288");
        }
        
        viewList.Add(new ViewList(res.GetString("10316"), temp, "", false));
        //転写方式
        int dat;
        dat = db.getTypeRange_FS();
        if (dat == 0)
        {
            temp = res.GetString("10261");
        }
        else if (dat == 1)
        {
            temp = res.GetString("10262");
        }

        viewList.Add(new ViewList(res.GetString("10301"), temp, "", false));
        //SP mode
        dat = (db.sn & 0x80) >> 7;
        if (dat == 0)
        {
            temp = res.GetString("10279");
        }
        else if (dat == 1)
        {
            temp = res.GetString("10280");
        }

        viewList.Add(new ViewList(res.GetString("10346"), temp, "", false));

        int ft = db.ft;
        // ft 0 and 1 have their own strings; every other value shares the third.
        if (ft == 0)
        {
            temp = res.GetString("10296");
        }
        else if (ft == 1)
        {
            temp = res.GetString("10297");
        }
        else
        {
            temp = res.GetString("10298");
        }

        viewList.Add(new ViewList(res.GetString("10302"), temp, "", false));

        //4-20mA DC Output
        viewList.Add(new ViewList(res.GetString("10035"),db.getOutput((float)data.Out).Trim()+" %", "", false));

        //Input value
        viewList.Add(new ViewList(res.GetString("10036"), db.getInput((float)data.inp).Trim() + " " + temptr, "", false));

        //Current Temp セットテンプ対応
        viewList.Add(new ViewList(res.GetString("10317"), db.getTemp(units1[db.UnitSV], (float)current_.temp).Trim() + " " + unitAreasTemp2, "", false));

        //Error Message
        ArrayList ary = db.getStatus(this);
        for (int loop = 0; loop < ary.Count; loop++)
        {
            viewList.Add(new ViewList(loop == 0 ? res.GetString("10085") : " ", (String)ary[loop], "", false));
        }
        ViewFlg = true;
    }

    /// <summary>
    /// Builds a two-column comparison of current_ against load_, each scaled by its own url times
    /// the session unit's multiplier. With url 2.0, multiplier 1, span 0.5 and lrv 0.1: span 1.0,
    /// LRV 0.2, URV (0.5+0.1)*2 = 1.2, and the limit row 2.0.
    /// </summary>
    private void DataSet2()
    {
        SessionContext session = app_.getSession();
        FLP flp = new FLP();

        Unit tempUnit = (Unit)session.getAttribute(Constant.SESSION_CURRENT_UNIT);

        double spanC = current_.loadDb.url.FLP2Double() * tempUnit.selriniaMultiplier;
        double spanA = load_.loadDb.url.FLP2Double() * tempUnit.selriniaMultiplier;

        viewList.Clear();
        ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

        viewList.Add(new ViewList(res.GetString("10081"), current_.loadDate, load_.loadDate, false));
        viewList.Add(new ViewList(res.GetString("10082"), current_.loadUser, load_.loadUser, false));
        viewList.Add(new ViewList(res.GetString("10083"), current_.loadKishu, load_.loadKishu, false));
        viewList.Add(new ViewList(res.GetString("10084"), current_.loadDb.id, load_.loadDb.id, false));
        viewList.Add(new ViewList("", "", "", false));
        viewList.Add(new ViewList(res.GetString("10033"), flp.Convert2SFNString(current_.loadDb.span.FLP2Double() * spanC) + " " + tempUnit.selriniaName,
            flp.Convert2SFNString(load_.loadDb.span.FLP2Double() * spanA) + " " + tempUnit.selriniaName, false));
        viewList.Add(new ViewList(res.GetString("10006"), flp.Convert2SFNString(current_.loadDb.lrv.FLP2Double() * spanC) + " " + tempUnit.selriniaName,
            flp.Convert2SFNString(load_.loadDb.lrv.FLP2Double() * spanA) + " " + tempUnit.selriniaName, false));
        viewList.Add(new ViewList(res.GetString("10010"), flp.Convert2SFNString((current_.loadDb.span.FLP2Double() + current_.loadDb.lrv.FLP2Double()) * spanC) + " " + tempUnit.selriniaName,
            flp.Convert2SFNString((load_.loadDb.span.FLP2Double() + load_.loadDb.lrv.FLP2Double()) * spanA) + " " + tempUnit.selriniaName, false));
        viewList.Add(new ViewList(res.GetString("10034"), flp.Convert2SFNString(spanC) + " " + tempUnit.selriniaName,
            flp.Convert2SFNString(spanA) + " " + tempUnit.selriniaName, false));
        viewList.Add(new ViewList("", "", "", false));
        viewList.Add(new ViewList(res.GetString("10036"), flp.Convert2SFNString(current_.inp * spanC) + " " + tempUnit.selriniaName,
            flp.Convert2SFNString(load_.inp * spanA) + " " + tempUnit.selriniaName, false));
        // Out is treated as a fraction, so 0.25 is shown as "25 %".
        viewList.Add(new ViewList(res.GetString("10035"), flp.Convert2SFNString(current_.Out * 100) + " %", flp.Convert2SFNString(load_.Out * 100) + " %", false));
    }
    
    public override bool collectdata()
    {
        // 通信
        bool sts = false;
        comStack_.showProgress(4);
        ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
    
        ulong notUse;
        SessionContext session = app_.getSession();

    	// The stamp and user are written before any read, so they change even when the reads below
    	// fail.
    	current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
    	current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
    	current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

    	float Out;		// 出力値
    	float inp;		// 4-20mA出力
        float temp;     // 温度：工学単位系面但表示用

    	// Each read runs only after the previous one succeeds. On failure, current_ keeps the Out
    	// or inp already stored and the view is not rebuilt.
    	if(comStack_.read_second_variable(1,out notUse,out temp))
    	{
    		if(comStack_.readOutput(1,out notUse,out Out))
    		{
    			current_.Out = Out;
                if (comStack_.readInput(1, out notUse, out inp))
    				{
    					current_.inp = inp;
                    if (comStack_.readStatus(true, 1, out notUse))
                    {
                        current_.temp = temp;
                        // loadDb must be set before DataSet, which casts data.loadDb to
                        // ATTDatabase.
                        current_.loadDb = comStack_.db;
                        DataSet(current_);
                        // 画面表示情報の保存
                        currentList_ = (ArrayList)viewList_.Clone();
                        title_ = res.GetString("10105");
                        hasLoad_ = false;
                        sts = true;
                    }
    			}
    		}
    	}
        // The progress display is closed on both success and failure.
        comStack_.closeProgress();

    	// 画面表示情報の保存2
        if (sts == true)
        {
        	// Only a successful read is logged.
        	WriteLog1();
        }
    
        return sts;

    }

    protected override SfnDatabase getDatabase()
    {
        // The base form obtains this device's database type through this override.
        return new ATTDatabase();
    }

    /////////////////////////////////////////////////////////////////////
    // ログ出力機能
    /////////////////////////////////////////////////////////////////////
    private void WriteLog1()
    {
        //出力用の文字列

        LogOut logOut = LogOut.GetInstance();

        // Joins titled rows as "Title data, " and trims the last comma; untitled rows are appended
        // afterwards as ", data". Commas inside data become "@" so they are not read as
        // separators. Rows ("A","1"), ("B","x,y") and (" ","E2") give "A 1, B x@y, E2".
        System.Collections.IEnumerator idr = viewList_.GetEnumerator();
        String viewBuf = "";
        String nontitle = "";

	    while(idr.MoveNext())
	    {
		    ViewList listBuf = (ViewList)idr.Current;

		    string dataText = listBuf.Data;

		    if(dataText.IndexOf(",") != -1)
		    {
			    dataText = dataText.Replace(",", "@");
		    }

		    if(listBuf.Title.Trim().Equals("") == false)
		    {
                viewBuf += listBuf.Title + " " + dataText + ", ";
		    }else
		    {
			    nontitle += ", "+dataText;
		    }
	    }

	    if(viewBuf.Equals("") == false)
	    {
            viewBuf = viewBuf.TrimEnd().TrimEnd(new char[] { ',' });
	    }
	    viewBuf += nontitle;

	    logOut.write_log(Title , viewBuf);

    }

    /// <summary>
    /// Logs titled rows twice on two lines, once with Data and once with Data2. Untitled rows are
    /// skipped, and commas in values are not replaced.
    /// </summary>
    private void WriteLog2()
    {
        LogOut logOut = LogOut.GetInstance();

        System.Collections.IEnumerator idr = viewList_.GetEnumerator();
        String viewBuf = "";
        String viewBuf2 = "";

        while (idr.MoveNext())
        {
            ViewList listBuf = (ViewList)idr.Current;

            if (listBuf.Title.Trim().Equals("") == false)
            {
                viewBuf += listBuf.Title + " " + listBuf.Data + ", ";
                viewBuf2 += listBuf.Title + " " + listBuf.Data2 + ", ";
            }
        }

        if (viewBuf.Equals("") == false)
        {
            viewBuf = viewBuf.TrimEnd().TrimEnd( new char[]{','} );
        }

        if(viewBuf2.Equals("") == false)
        {
            viewBuf2 = viewBuf2.TrimEnd().TrimEnd( new char[]{','} );
        }
        logOut.write_log(Title, viewBuf + "\n" + viewBuf2);
    }


    //文字列検索
    private bool SonzaiCheck(String text, String kigou)
    {
	    // A plain substring test: true when kigou occurs anywhere in text.
	    if(text.IndexOf(kigou) == -1)
	    {
		    return false;
	    }
	    return true;
    }

    /// <summary>
    /// When mt_NB is 0, typeRange 0 or 1 picks the string; mt_NB 1 uses a third string. Any other
    /// combination returns "".
    /// </summary>
    private string getFsDir()
    {
        ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        string temp = "";
        int mt_NB;      //入力タイプ
        int typeRange;  //転写

        ATTDatabase db = (ATTDatabase)ComStack.db;
        mt_NB = db.getMt_NB();
        typeRange = db.getTypeRange_FS();


        if (mt_NB == 0)
        {
            if (typeRange == 0)
            {
                temp = res.GetString("10261");
            }
            else if (typeRange == 1)
            {
                temp = res.GetString("10262");
            }
        }
        else if (mt_NB == 1)
        {
            temp = res.GetString("10263");
        }

        return temp;
    }
    #region override

        public override int btnCommand_Click(int index)
        {
            switch (index)
            {
                // Only button index 1 does anything, and it runs viewRead; the read result is not
                // passed on, and 0 is always returned.
                case 1:
                    viewRead();
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Like collectdata, but it first refreshes the basic database. In mode 0 it also reads the
        /// alternate database before the live-value chain; in mode 1 it only advances the progress
        /// bar instead.
        /// </summary>
        private bool viewRead()
        {
            bool sts = false;
            comStack_.showProgress(6);
            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            SessionContext session = app_.getSession();

            ulong notUse;
            current_.loadDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
            current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);
			
            if (comStack_.readBasicDatabase(true, 1, out notUse) )
            {
                int mode = comStack_.Mode;
                // Starts true so that modes other than 0 skip the alternate read without blocking
                // the chain.
                bool altRead = true;

                if (mode == 1)
                {
                    comStack_.setProgressValue();
                }
                else if (mode == 0)
                {
                    altRead = comStack_.readAltDatabase1(true, 1, out notUse);
                }

                float Out;		// 出力値
                float inp;		// 4-20mA出力
                float temp;     // 温度：工学単位系面但表示用

                // A failed alternate read stops the chain just as a failed live-value read does.
                if (altRead && comStack_.read_second_variable(1, out notUse, out temp))
                {
                    if (comStack_.readOutput(1, out notUse, out Out))
                    {
                        current_.Out = Out;
                        if (comStack_.readInput(1, out notUse, out inp))
                        {
                            current_.inp = inp;
                            if (comStack_.readStatus(true, 1, out notUse))
                            {
                                current_.temp = temp;
                                current_.loadDb = comStack_.db;
                                DataSet(current_);
                                currentList_ = (ArrayList)viewList_.Clone();
                                title_ = res.GetString("10105");
                                hasLoad_ = false;
                                sts = true;
                            }
                        }
                    }
                }
            }

            comStack_.closeProgress();
            // 画面表示情報の保存
            if (sts == true)
            {
                WriteLog1();
            }
            
            return sts;

        }

        #endregion override
	}
}
