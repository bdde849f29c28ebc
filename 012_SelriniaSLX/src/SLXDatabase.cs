/*
 * Turns the raw device values held by SfnDatabase (lrv, url, span, de_conf1, type_range, status
 * bytes and others) into display strings, and turns some entered values back into raw form. Unit
 * conversion multiplies by coefficients from ArrayLists stored in the shared ApplicationContext,
 * indexed either by unit_ or by a unit number passed in, so those lists must be registered before
 * any conversion runs. Configuration bytes are decoded by masking and shifting, and getDEConf1
 * packs them again. Status lines come from a language-specific CSV file next to the executing
 * assembly, loaded through the caller's form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;


namespace Selrinia.SLX
{
	/// <summary>
	/// Instrument Data List Block単位のデータを定義します
	/// </summary>
    public class SLXDatabase : SfnDatabase
    {
        /// <summary>
        /// 情報を共有するためのコンテキスト
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// Holds the current unit index used by the overloads that take no unit. The same index
        /// also selects the entry in the weight-unit list in getWeightCoefficient. It defaults to
        /// 0, the first entry.
        /// </summary>
        private int unit_ = 0;


        // ステータス情報取得のCSVファイルパス
        private const string fileJp = "\\STATUS\\SLX\\status_jp.csv";
        private const string fileUs = "\\STATUS\\SLX\\status_us.csv";

		public SLXDatabase()
		{

		}

        /// <summary>
        /// The setter does no range check. An index past the end of the unit list throws
        /// ArgumentOutOfRangeException from the ArrayList indexer at the next coefficient lookup.
        /// </summary>
        public int Unit
        {
            get { return unit_; }
            set { this.unit_ = value; }
        }

        /// <summary>
        /// 現在の単位の係数を取得します
        /// </summary>
        /// <returns></returns>
        public double getCoefficient()
        {
            // The attribute is cast straight to ArrayList and indexed. If it was never registered,
            // the null cast succeeds and the indexing throws NullReferenceException.
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
            return ((Selrinia.Comm.SFCabst.Unit)coef_[unit_]).selriniaMultiplier;
        }

        /// <summary>
        /// 指定単位の係数を取得します
        /// </summary>
        /// <param name="unit">単位</param>
        /// <returns></returns>
        public double getCoefficient(int unit)
        {
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
            return ((Selrinia.Comm.SFCabst.Unit)coef_[unit]).selriniaMultiplier;
        }

        /// <summary>
        /// 温度単位の係数を取得します
        /// </summary>
        /// <param name="unit">単位</param>
        /// <returns></returns>
        public double getTempCoefficient(int unit)
        {
            // The temperature list holds a coefficient and a revision for each unit, and getTemp
            // combines them as tmp * coefficient + revision.
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_TEMP_UNIT);
            return ((Selrinia.Comm.SFCabst.UnitTemp)coef_[unit]).selriniaCoefficient;
        }

        /// <summary>
        /// 温度単位の補正値を取得します
        /// </summary>
        /// <param name="unit">単位</param>
        /// <returns></returns>
        public double getTempRevision(int unit)
        {
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_TEMP_UNIT);
            return ((Selrinia.Comm.SFCabst.UnitTemp)coef_[unit]).selriniaRevision;
        }

        /// <summary>
        /// 現在の単位の重量係数を取得します
        /// </summary>
        /// <returns></returns>
        public double getWeightCoefficient()
        {
            // Reuses unit_, the index into the main unit list, to index the separate weight-unit
            // list. Both lists must therefore line up at that index.
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(SLXConstant.APPLICATION_WEIGHT_UNITS);
            return ((Selrinia.Comm.SFCabst.Unit)coef_[unit_]).selriniaMultiplier;
        }

        /// <summary>
        /// 指定単位の重量係数を取得します
        /// </summary>
        /// <param name="unit">単位</param>
        /// <returns></returns>
        public double getWeigthCoefficient(int unit)
        {
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(SLXConstant.APPLICATION_WEIGHT_UNITS);
            return ((Selrinia.Comm.SFCabst.Unit)coef_[unit]).selriniaMultiplier;
        }


        /// <summary>
        /// Output値の補正値を求めます。
        /// </summary>
        /// <param name="ot">Output値</param>
        /// <remarks>Int Output = float Output * 100</remarks>
        public string getOutput(float ot)
        {

            // Turns a fraction into a percent rounded to 2 decimals, halves away from zero. For
            // example, 0.123456 becomes 12.3456, scaled to 1234.56, Floor(1235.06) = 1235, and the
            // result is "12.35". The negative value gives "-12.35" through Ceiling. ot * 100.0F is
            // a float product, so float rounding error is already present before it widens to
            // double.
            double shift = Math.Pow(10.0, 2);
            //作業用
            double work = ot * 100.0F;
            double ret = ((work > 0.0) ? Math.Floor((work * shift) + 0.5) : Math.Ceiling((work * shift) - 0.5)) / shift;

            return ret.ToString("F2");
        }

        /// <summary>
        /// Input値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getInput(float inp)
        {
            // The formula treats inp as a multiple of url and then converts it to the current
            // unit. For example, inp 0.5 with url 200 and coefficient 1 gives 100.
            double work = ((double) inp * url.FLP2Double()) * getCoefficient();
            return getInput2(work, this.unit_);
        }

        /// <summary>
        /// Input値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getInput(int unit,float inp)
        {
            // Same as the overload that takes no unit, but both the coefficient and the decimal
            // rule come from the unit passed in instead of unit_.
            double work = ((double)inp * url.FLP2Double()) * getCoefficient(unit);
            return getInput2(work, unit);
        }

        /// <summary>
        /// Input値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getInput(float inp, double url, int unit)
        {
            // Takes url as a plain double rather than from the stored url field, so values not yet
            // written to the device can be shown.
            double work = ((double)inp * url) * getCoefficient(unit);
            return getInput2(work, unit);
        }

        /// <summary>
        /// Input値の補正処理
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string getInput2(double input, int unit)
        {
            string ret = "";
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);

            // The name is lowercased and trimmed, so " MM " also counts as millimetres and is
            // shown with no decimals. For example, 100.4 in mm gives "100", while in any other
            // unit it gives "100.40".
            string name = ((Selrinia.Comm.SFCabst.Unit)coef_[unit]).selriniaName.ToLower().Trim();
            if ("mm".Equals(name))
            { //mmの場合は、小数点なし、それ以外は小数点2桁
                ret = ToHalfAdjust(input, 0);
            }
            else
            {
                ret = ToHalfAdjust(input, 2);
            }
            return ret;
        }

        /// <summary>
        /// 温度の補正値を求めます
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="tmp">温度</param>
        /// <returns></returns>
        public string getTemp(int unit, float tmp)
        {
            double ret = 0.0;
            double shift = Math.Pow(10.0, 1.0);
            FLP cal = new FLP();
            
            // For example, tmp 20.5 with coefficient 2 and revision 10 gives 51. It is then
            // rounded to one decimal, halves away from zero, and shown as "51.0".
            ret = (double)tmp * getTempCoefficient(unit) + getTempRevision(unit);

            return (((ret > 0.0) ? Math.Floor((ret * shift) + 0.5) : Math.Ceiling((ret * shift) - 0.5)) / shift).ToString("F1");
        }

        /// <summary>
        /// LRV値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getLRV()
        {
            FLP cal = new FLP();
            // In these formulas lrv and span are multiples of url. The display value is lrv * url
            // * coefficient, formatted by FLP.Convert2SFNString. For example, lrv 0.1 with url 200
            // gives 20.
            return cal.Convert2SFNString(lrv.FLP2Double() * url.FLP2Double() * getCoefficient());
        }
        public string getLRV(int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(lrv.FLP2Double() * url.FLP2Double() * getCoefficient(unit));
        }

        public string getLRV(double lrv, double url, int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(lrv * url * getCoefficient(unit));
        }

        public double getLRVDouble(int unit)
        {
            return lrv.FLP2Double() * url.FLP2Double() * getCoefficient(unit);
        }

        /// <summary>
        /// Reverses getLRVDouble by dividing by url * coefficient. For example, dt 20 with url 200
        /// and coefficient 1 gives 0.1. A zero url gives Infinity or NaN because this is double
        /// division, not an exception.
        /// </summary>
        public double getValue_LRV(int unit ,double dt)
        {
            return dt / (url.FLP2Double() * getCoefficient(unit));
        }


        /// <summary>
        /// URV値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getURV()
        {
            FLP cal = new FLP();
            // URV is (lrv + span) * url * coefficient. For example, lrv 0.1 and span 0.8 with url
            // 200 gives 180.
            return cal.Convert2SFNString((lrv.FLP2Double() + span.FLP2Double()) * url.FLP2Double() * getCoefficient());
        }

        public string getURV(int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString((lrv.FLP2Double() + span.FLP2Double()) * url.FLP2Double() * getCoefficient(unit));
        }

        public string getURV(double lrv, double span, double url, int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString((lrv + span) * url * getCoefficient(unit));
        }

        public double getURVDouble(int unit)
        {
            return (lrv.FLP2Double() + span.FLP2Double()) * url.FLP2Double() * getCoefficient(unit);
        }

        /// <summary>
        /// Converts both displayed ends back to url multiples and subtracts them to recover span.
        /// For example, dt 180 and lrv 20 with url 200 and coefficient 1 give 0.9 - 0.1 = 0.8.
        /// </summary>
        public double getValue_SPAN(int unit,double dt, double lrv)
        {
            double dbLrv = lrv / (url.FLP2Double() * getCoefficient(unit));
            return (dt / (url.FLP2Double() * getCoefficient(unit))) - dbLrv;
            
        }

        /// <summary>
        /// SPAN値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getSPAN()
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(span.FLP2Double() * url.FLP2Double() * getCoefficient());
        }

        public string getSPAN(int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(span.FLP2Double() * url.FLP2Double() * getCoefficient(unit));
        }


        /// <summary>
        /// 上限レンジ値の補正値を求めます
        /// </summary>
        /// <returns></returns>
        public string getURL()
        {
            FLP cal = new FLP();
            // The url value converted to the current unit.
            return cal.Convert2SFNString(url.FLP2Double() * getCoefficient());
        }

        public string getURL(int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(url.FLP2Double() * getCoefficient(unit));
        }

        public string getURL(double url, int unit)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(url * getCoefficient(unit));
        }

        public double getURLDouble(int unit)
        {
            return url.FLP2Double() * getCoefficient(unit);
        }

        /// <summary>
        /// 製品保証番号をstring型で取得します
        /// </summary>
        /// <returns>string型の製品保証番号</returns>
        public string getID()
        {
            return id;
        }

        /// <summary>
        /// 表示用の名称を取得します
        /// </summary>
        /// <returns>string型の表示用名称</returns>
        public string getTypeName()
        {
            //Type判定
            string ret;
            // Bits 7-6 of type_range choose the type. For example, 0x85 & 0xC0 is 0x80, and 0x80
            // >> 6 is 2, giving "AP". A value of 3 gives "". getUnitInfo and getUnitIndex branch
            // on "AP".
            int iType = (type_range & 0xC0) >> 6;
            switch (iType)
            {
                case 0:
                    ret = "DP";
                    break;
                case 1:
                    ret = "GP";
                    break;
                case 2:
                    ret = "AP";
                    break;
                default:
                    //将来的に何か入ってくるかもしれないので、ここでこっそり対応
                    ret = "";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 出力モードを取得します。
        /// </summary>
        /// <returns></returns>
        public int getDEMode()
        {
            int iRet = 0;

            // Bit 2 of de_conf1. changeDE_ANA flips this bit, and getDEConf1 carries it over
            // unchanged.
            iRet = (de_conf1 & 0x04) >> 2;
            return iRet;
        }

        /// <summary>
        /// FSOフラグをString型で取得します。
        /// </summary>
        /// <returns></returns>
        public string getStrFSMode()
        {
            int iRet = 0;
            string strRet = "";

            // Bits 7-5 give 0 to 7. Only 0 to 5 have a label, so 6 and 7 return "".
            iRet = (de_conf1 & 0xE0) >> 5;
            switch (iRet)
            {
                case 0:
                    strRet = "B/O lo";
                    break;
                case 1:
                    strRet = "B/O hi";
                    break;
                case 2:
                    strRet = "LKG";
                    break;
                case 3:
                    strRet = "FSO,B/O lo";
                    break;
                case 4:
                    strRet = "FSO,B/O hi";
                    break;
                case 5:
                    strRet = "FSO,LKG";
                    break;
            }
            return strRet;
        }
        /// <summary>
        /// FSOフラグを数値型で取得します。
        /// </summary>
        /// <returns></returns>
        public int getFSMode()
        {
            int iRet = 0;

            iRet = (de_conf1 & 0xE0) >> 5;
            return iRet;
        }

        /// <summary>
        /// 表示フォーマットを数値型で取得します。
        /// </summary>
        /// <returns></returns>
        public int getDEFormat()
        {
            int iRet = 0;

            // The switch maps 0 to 0 and 1 to 1, so the result is just bit 4.
            iRet = (de_conf1 & 0x10) >> 4;
            switch (iRet)
            {
                case 0:
                    iRet = 0;
                    break;
                case 1:
                    iRet = 1;
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// PV型をString型で取得します。
        /// </summary>
        /// <returns></returns>
        public string getStrPVType()
        {
            int iRet = 0;
            string strRet = "";

            // Bits 1-0 cover every value from 0 to 3, and all four have a label.
            iRet = de_conf1 & 0x03;
            switch (iRet)
            {
                case 0:
                    strRet = "PVt";
                    break;
                case 1:
                    strRet = "PVw";
                    break;
                case 2:
                    strRet = "PVw/SV";
                    break;
                case 3:
                    strRet = "undefined";
                    break;
            }
            return strRet;
        }
        /// <summary>
        /// PV型を数値型で取得します。
        /// </summary>
        /// <returns></returns>
        public int getPVType()
        {
            int iRet = 0;

            iRet = de_conf1 & 0x03;
            return iRet;
        }

        /// <summary>
        /// 出力スケールを取得します。
        /// </summary>
        /// <returns></returns>
        public int getMt_NB()
        {
            int iRet = 0;

            // Bits 7-6 of mt, shifted down to 0 to 3.
            iRet = (mt & 0xC0) >> 6;
            return iRet;
        }

        /// <summary>
        /// Type_Range の FSフラグを取得します。
        /// </summary> 
        /// <returns></returns>
        public int getTypeRange_FS()
        {
            int iRet = 0;

            // Bit 4 of type_range as 0 or 1.
            iRet = (type_range & 0x10) >> 4;
            return iRet;
        }

        /// <summary>
        /// DMの出力レンジ変更用の計算
        /// </summary>
        /// <param name="newoutput"></param>
        /// <param name="nowoutput"></param>
        /// <returns></returns>
        public double getLRVforSetOutput(double newoutput, float nowoutput)
        {
            double dRet = 0.0;
            // Returns the lrv that keeps span and makes the input now shown as nowoutput read as
            // newoutput. The formula is (nowoutput - newoutput) * span + lrv. For example, span
            // 0.8, lrv 0.1, now 0.5 and new 0.25 give 0.3.
            dRet = ((double)nowoutput - newoutput) * span.FLP2Double() + lrv.FLP2Double();

            return dRet;
        }

        /// <summary>
        /// レジストリに登録された値をもとに、デフォルトの単位を設定する
        /// </summary>
        public string getDefaultUnit()
        {
            // A missing system-parameter table, or the JP language, gives "mm". Any other language
            // reads a stored index. An empty or missing index gives 0, and an index outside 0 to 1
            // is reset to 0. A non-numeric index makes Convert.ToInt32 throw FormatException.
            string lans = "";
            string unitnumber = "";
            string unitSLX = "";
            int base_ = 0;
            string[] valStatus = new string[] { "mm", "in" };
            System.Collections.Hashtable recSysprm_ = null;
            recSysprm_ = (System.Collections.Hashtable)
                                  ApplicationContext.GetInstance().getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SYSPRM);
            if(recSysprm_ != null)
            {
                lans = (string)recSysprm_[Selrinia.Comm.SFCabst.Constant.SYSPRM_LANG];

                if (lans.Equals(Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP))
                {
                    base_ = 0;
                }else{
                    unitnumber = (string)recSysprm_[Selrinia.Comm.SFCabst.Constant.SYSPRM_UNIT_SLX];
                    if (unitnumber != null && !("".Equals(unitnumber))) {
                        base_ = System.Convert.ToInt32(unitnumber);
                        if ((base_<0)||((valStatus.Length - 1)<base_)) { base_ = 0; } //１度の値の範囲チェック
                    }

                }
            }
            unitSLX = valStatus[base_];
            
            return unitSLX;
        }

        /// <summary>
        /// DE_CONF1 の値を返却する
        /// :BIT1-0 出力信号モード
        /// :BIT4   LCD表示フォーマット
        /// :BIT5-7 FSMode
        /// </summary>
        public byte getDEConf1(int fsmode, int format, int pvtype) 
        {
            // Packs FS mode at bits 7-5, format at bit 4, the current DE mode at bit 2 and PV type
            // at bits 1-0. For example, fsmode 2, format 1, DE 1 and pvtype 1 give 64+16+4+1 = 85
            // (0x55). Fields are only masked to 0xFF, so fsmode 8 makes 256 and Convert.ToByte
            // throws OverflowException.
            byte iRet = Convert.ToByte((((fsmode & 0xFF)<<5) + ((format & 0xFF) <<4) + ((this.getDEMode() & 0xFF) <<2) +  (pvtype & 0xFF)));
            return iRet;
        }

        /// <summary>
        /// バージョン表示を返却する。
        /// </summary>
        public string getVersion(byte ver)
        {
            // Reads the byte's hex digits as major.minor. For example, 0x12 gives "1.2", 0xAB
            // gives "A.B", and 0x05 is a single digit "5" that becomes "0.5".
            string strver = ver.ToString("X");

            if (strver.Length < 2)
            {
                strver = "0." + strver.Substring(0, 1);
            }
            else
            {
                strver = strver.Substring(0, 1) + "." + strver.Substring(1, 1);
            }
            return strver;
        }


        /// <summary>
        /// 出力リミットの上限レンジ値を返却する
        /// </summary>
        public string getOutputLimitHi(float hi)
        {
            FLP cal = new FLP();
            // Converts the given fraction to a percent before formatting. For example, 0.95
            // becomes 95.
            return cal.Convert2SFNString(hi * 100.0F);
        }

        /// <summary>
        /// 出力リミットの下限レンジ値を返却する
        /// </summary>
        public string getOutputLimitLo(float lo)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(lo * 100.0F);
        }

        /// <summary>
        /// 出力リミットの下限レンジ値を返却する
        /// </summary>
        public float getOutputLimitLo()
        {
            // Returns the stored limit as it is, as a fraction not multiplied by 100, narrowed
            // from double to float.
            return (float)output_limit_lo.FLP2Double();
        }

        /// <summary>
        /// 出力リミットの上限レンジ値を返却する
        /// </summary>
        public float getOutputLimitHi()
        {
            return (float)output_limit_hi.FLP2Double();
        }


        /// <summary>
        /// スクラッチ1データを返却する
        /// </summary>
        public string getScratch1()
        {
            // Decodes the whole array, including any trailing zero bytes. ASCII decoding turns
            // bytes above 0x7F into '?'.
            string strRet = System.Text.Encoding.ASCII.GetString(scratch1, 0, scratch1.Length);
            return strRet;
        }

        /// <summary>
        /// スクラッチ2データを返却する
        /// </summary>
        public string getScratch2()
        {
            string strRet = System.Text.Encoding.ASCII.GetString(scratch2, 0, scratch2.Length);
            return strRet;
        }

        /// <summary>
        /// スクラッチ3データを返却する
        /// </summary>
        public string getScratch3()
        {
            string strRet = System.Text.Encoding.ASCII.GetString(scratch3, 0, scratch3.Length);
            return strRet;
        }

        /// <summary>
        /// スクラッチ4データを返却する
        /// </summary>
        public string getScratch4()
        {
            string strRet = System.Text.Encoding.ASCII.GetString(scratch4, 0, scratch4.Length);
            return strRet;
        }

        /// <summary>
        /// ユーザレンジ下限を返却する
        /// </summary>
        /// <returns></returns>
        public string getEuLo()
        {
            return eulo.FLP2SFNString();
        }

        /// <summary>
        /// ユーザレンジ上限を返却する
        /// </summary>
        /// <returns></returns>
        public string getEuHi()
        {
            return eyhi.FLP2SFNString();
        }

        /// <summary>
        /// DE(アナログ・デジタル)モードの反転
        /// </summary>
        public void changeDE_ANA()
        {
            // XOR with 0x04 flips only bit 2, so calling this twice restores the original byte.
            de_conf1 = (byte)(de_conf1 ^ 0x04);
        }

        /// <summary>
        /// CONF_DAMP からダンピング時間を返却する
        /// </summary>
        /// <returns></returns>
        public string getDamping()
        {
            // ダンピング時間のコンボボックス定義
            string damp;
            // Bit 7 is ignored. Known codes go up in steps of 3, and any other value shows "-".
            // For example, 0x89 & 0x7F is 0x09, which gives "2".
            switch (conf_damp & 0x7F)
            {
                case 0x00: damp = "0"; break;
                case 0x03: damp = "0.5"; break;
                case 0x06: damp = "1"; break;
                case 0x09: damp = "2"; break;
                case 0x0C: damp = "3"; break;
                case 0x0F: damp = "4"; break;
                case 0x12: damp = "5"; break;
                case 0x15: damp = "10"; break;
                case 0x18: damp = "50"; break;
                case 0x1B: damp = "100"; break;
                default: damp = "-"; break;
            }

            return damp;
        }

        /// <summary>
        /// ステータス情報
        ///  日本版とUS版でCSVのパスを変更します。
        /// </summary>
        /// <param name="frm">FormBase</param>
        /// <returns>ArrayList</returns>
        public ArrayList getStatus(Selrinia.Comm.SFCabst.form.FormBase frm)
        {
            // The JP file is used when the parameter table is missing or the language is JP, and
            // the US file when the language is US. Any other language leaves file as "" before
            // getCsvMessage is called.
            string file = "";
            string strProg = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            Hashtable recSysprm_ = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (recSysprm_ != null)
            {
                string lans = (string)recSysprm_[Constant.SYSPRM_LANG];

                if (lans.Equals(Constant.PRM_LANG_JP))
                {
                    file = strProg + fileJp;
                }
                else if (lans.Equals(Constant.PRM_LANG_US))
                {
                    file = strProg + fileUs;
                }
            }
            else
            {
                file = strProg + fileJp;
            }

            System.Reflection.Assembly asm = this.GetType().Assembly;
            ResourceManager tmpResKey = new ResourceManager(ResourceInfo.getResourceName(), asm);

            ArrayList ar = new ArrayList();

            Hashtable recCSV = frm.getCsvMessage(file);

            byte[] status = this.status;
            // Each bit is tested against its mask, and i is used in the CSV key, so bit 2 of byte
            // 0 looks up "b1-2".
            byte[] bit = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };

            bool flag = false;
            //		ファンクションスイッチ設定
            int fs = gs & 4;
            // Bit 2 of gs adds the "id" entry first and counts as a non-normal state.
            if (fs == 4)
            {
                ar.Add(recCSV["id"]);
                flag = true;
            }

            bool flag2 = false;
            
            //				ビット１
            if (status.Length > 0)
            {
                int b1 = (int)status[0];
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b1 & bit[i];
                    if (ret == bit[i])
                    {
                        string j = String.Concat("b1-", i);
                        string s1 = "  ";
                        // The "b1-9" header is added once, just before the first bit that has a
                        // CSV entry. A set bit with no CSV key adds nothing and does not mark the
                        // state.
                        if (!flag2)
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                ar.Add(recCSV["b1-9"]);
                                flag2 = true;
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                        else
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                    }
                }
            }
            
            //				ビット２
            bool flag3 = false;
            // Bytes 1 and 2 share flag3 and the "b2-9" header, so the header appears once for
            // both. For example, status {0x05, 0, 0x01} with all keys present gives the b1-9
            // header, b1-0, b1-2, then the b2-9 header and b3-0.
            if (status.Length > 1)
            {
                int b2 = (int)status[1];
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b2 & bit[i];
                    if (ret == bit[i])
                    {
                        string j = String.Concat("b2-", i);
                        string s1 = "  ";
                        if (!flag3)
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                ar.Add(recCSV["b2-9"]);
                                flag3 = true;
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                        else
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                    }
                }
            }
            if (status.Length > 2)
            {
                int b3 = (int)status[2];
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b3 & bit[i];
                    if (ret == bit[i])
                    {
                        string j = String.Concat("b3-", i);
                        string s1 = "  ";
                        if (!flag3)
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                ar.Add(recCSV["b2-9"]);
                                flag3 = true;
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                        else
                        {
                            if (recCSV.ContainsKey(j))
                            {
                                s1 += (string)recCSV[j];
                                ar.Add(s1);
                            }
                        }
                    }
                }
            }
            
            //正常(P23)の場合
            if ((!flag) && (!flag2) && (!flag3))
            {
                ar.Add(recCSV["ff"]);
            }
            
            return ar;
        }

        
        /// <summary>
        /// TQ温度の補正係数を返却する
        /// </summary>
        public string getTQTempCoef()
        {
            return coef_tq.FLP2SFNString();
        }
        
        /// <summary>
        /// プロセス情報を取得する
        /// </summary>
        /// <returns></returns>
        public string getPromNo()
        {
            // Builds the string from the high and low nibbles of mx, then the serial_no characters
            // 4-5, 2-3 and 0-1, then type_range bits 7-6 and bits 2-0. For example, mx 0x37,
            // serial_no "ABCDEF" and type_range 0x45 give "37EFCDAB15". serial_no needs at least 6
            // characters, or Substring throws. A nibble above 9 adds two digits.
            string strRet = "";
            //①製造ﾍﾟｲﾝﾄﾅﾝﾊﾞｰ(1桁)
            int iRet = 0;
            iRet = (mx & 0xF0) >> 4;
            strRet = iRet.ToString();
            //②製造ﾛｯﾄﾅﾝﾊﾞｰ(西暦年下一桁)(1桁)
            iRet = mx & 0x0F;
            strRet += iRet.ToString();
            //③製造ﾛｯﾄﾅﾝﾊﾞｰ(2桁)
            strRet += serial_no.Substring(4, 2);
            //④製造ﾛｯﾄﾅﾝﾊﾞｰ(上位2桁)
            strRet += serial_no.Substring(2, 2);
            //⑤製造ﾛｯﾄﾅﾝﾊﾞｰ(下位2桁)
            strRet += serial_no.Substring(0, 2);
            //⑥測定範囲の単位
            iRet = (type_range & 0xC0) >> 6;
            strRet += iRet.ToString();
            //⑦測定範囲(1桁)
            iRet = type_range & 0x07;
            strRet += iRet.ToString();

            return strRet;
        }


        /// <summary>
        /// 履歴用ステータス情報
        ///  日本版とUS版でCSVのパスを変更します。
        /// </summary>
        /// <param name="frm">FormBase</param>
        /// <returns>ArrayList</returns>
        public ArrayList getHistoryStatus(Selrinia.Comm.SFCabst.form.FormBase frm, byte[] bStatus)
        {
            // Unlike getStatus, this uses the status bytes passed in and always adds both group
            // headers from resources 10366 and 10367. Each group ends with resource 10368 when
            // none of its bits matched.
            string file = "";
            string strProg = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

            Hashtable recSysprm_ = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (recSysprm_ != null)
            {
                string lans = (string)recSysprm_[Constant.SYSPRM_LANG];

                if (lans.Equals(Constant.PRM_LANG_JP))
                {
                    file = strProg + fileJp;
                }
                else if (lans.Equals(Constant.PRM_LANG_US))
                {
                    file = strProg + fileUs;
                }
            }
            else
            {
                file = strProg + fileJp;
            }

            // リソースから入力値超過・正常の文字列を取得
            System.Reflection.Assembly asm = this.GetType().Assembly;
            ResourceManager tmpResKey = new ResourceManager(ResourceInfo.getResourceName(), asm);

            ArrayList ar = new ArrayList();

            Hashtable recCSV = frm.getCsvMessage(file);

            byte[] bit = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };

            bool flag = false;
            ar.Add(tmpResKey.GetString("10366"));
            //		ビット１
            if (bStatus.Length > 0)
            {
                int b1 = (int)bStatus[0];
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b1 & bit[i];
                    if (ret == bit[i])
                    {
                        string j = String.Concat("b1-", i);
                        string s1 = "  ";
                        if (recCSV.ContainsKey(j))
                        {
                            s1 += (string)recCSV[j];
                            ar.Add(s1);
                            flag = true;
                        }
                    }
                }

            }
            // The first group covers byte 0 and byte 3. Bit 7 of byte 3 is never listed.
            if (bStatus.Length > 3)
            {
                //			ビット４
                
                int b4 = (int)bStatus[3];
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b4 & bit[i];
                    if (ret == bit[i] && i != 7)
                    {
                        string j = String.Concat("b4-", i);
                        string s1 = "  ";
                        if (recCSV.ContainsKey(j))
                        {
                            s1 += (string)recCSV[j];
                            ar.Add(s1);
                            flag = true;
                        }
                    }
                }
           }
            
            if(!flag) {
                ar.Add(tmpResKey.GetString("10368"));
            }
            
            bool flag1 = false;
            ar.Add(tmpResKey.GetString("10367"));
            // The second group covers byte 1, except bit 3, and all bits of byte 2.
            if(bStatus.Length > 1) {
                int b2 = (int)bStatus[1];
            
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b2 & bit[i];
                    if (ret == bit[i] && i != 3)
                    {
                        string j = String.Concat("b2-", i);
                        string s1 = "  ";
                        if (recCSV.ContainsKey(j))
                        {
                            s1 += (string)recCSV[j];
                            ar.Add(s1);
                            flag1 = true;
                        }
                    }
                }
            }
            
            if(bStatus.Length > 2) {
                int b3 = (int)bStatus[2];
            
                for (int i = 0; i < bit.Length; i++)
                {
                    int ret = b3 & bit[i];
                    if (ret == bit[i])
                    {
                        string j = String.Concat("b3-", i);
                        string s1 = "  ";
                        if (recCSV.ContainsKey(j))
                        {
                            s1 += (string)recCSV[j];
                            ar.Add(s1);
                            flag1 = true;
                        }
                    }
                }
            }
            if(!flag1) {
                ar.Add(tmpResKey.GetString("10368"));
            }
            return ar;
        }
        
        /// <summary>
        /// 四捨五入を行ないます。（誤差の対策）
        /// </summary>
        /// <param name="dValue">処理対象値</param>
        /// <param name="iDigits">小数点位置</param>
        /// <returns></returns>
        public string ToHalfAdjust( double dValue, int iDigits ) 
        {
            // Rounds halves away from zero instead of to even. For example, 1.25 with 1 digit
            // gives 12.5 + 0.5 = 13 and then "1.3", and -1.25 gives "-1.3" through Ceiling.
            double dCoef = System.Math.Pow(10, iDigits);

            //指定小数点の桁で四捨五入を行なう
            double temp = dValue > 0 ? System.Math.Floor(dValue * dCoef + 0.5) / dCoef : System.Math.Ceiling(dValue * dCoef - 0.5) / dCoef;
            string strCoef = "F" + iDigits;
            return temp.ToString(strCoef);
        }

        /// <summary>
        /// Unit情報の取得
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public Selrinia.Comm.SFCabst.Unit getUnitInfo(string unitName)
        {
            // For AP devices the name is matched against selriniaSubname, otherwise against
            // selriniaName. The match is an exact, case-sensitive ==. With no match, a new default
            // Unit is returned.
            Selrinia.Comm.SFCabst.Unit ret = new Selrinia.Comm.SFCabst.Unit();
            string coef_name = "";
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
            for (int i = 0; i < coef_.Count; i++)
            {
                if ("AP".Equals(getTypeName()))
                {
                    coef_name = ((Selrinia.Comm.SFCabst.Unit)coef_[i]).selriniaSubname;
                }
                else
                {
                    coef_name = ((Selrinia.Comm.SFCabst.Unit)coef_[i]).selriniaName;
                }
                if (coef_name == unitName)
                {
                    ret = (Selrinia.Comm.SFCabst.Unit)coef_[i];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unit情報のIndexの取得
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public int getUnitIndex(string unitName)
        {
            // With no match this returns 0, the same as a match at index 0.
            int ret = 0;
            string coef_name = "";
            System.Collections.ArrayList coef_ = (System.Collections.ArrayList)
                                app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS);
            for (int i = 0; i < coef_.Count; i++)
            {
                if ("AP".Equals(getTypeName()))
                {
                    coef_name = ((Selrinia.Comm.SFCabst.Unit)coef_[i]).selriniaSubname;
                }
                else
                {
                    coef_name = ((Selrinia.Comm.SFCabst.Unit)coef_[i]).selriniaName;
                }
                if (coef_name == unitName)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// SLX モードの取得
        /// </summary>
        /// <param name="cpsf"></param>
        /// <param name="escf"></param>
        /// <returns></returns>
        public void getSlxMode(out int cpsf, out int escf, out int emlf)
        {
            // For example, slx_mode 0x94 sets bits 7, 4 and 2, giving cpsf 1, escf 1 and emlf 1.
            emlf = 0;
            emlf = (slx_mode & 0x04) >> 2;
            escf = 0;
            escf = (slx_mode & 0x10) >> 4;

            cpsf = 0;
            cpsf = (slx_mode & 0x80) >> 7;
        }

        /// <summary>
        /// In-Lien 比重を取得する
        /// </summary>
        /// <returns></returns>
        public string getGraviy()
        {
            return gravity_.FLP2SFNString();
        }

        /// <summary>
        /// Formats any given value with the same FLP formatter used for the stored gravity, for
        /// showing values that have not been written yet.
        /// </summary>
        public string getGraviy(double gravity)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(gravity);
        }


        /// <summary>
        /// In-Lien ゼロ角センサ出力値を取得する
        /// </summary>
        /// <returns></returns>
        public string getSens_lo()
        {
            return sens_lo_.FLP2SFNString();
        }

        /// <summary>
        /// In-Lien フルスケール角センサ出力値 を取得する
        /// </summary>
        /// <returns></returns>
        public string getSens_sp()
        {
            return sens_sp_.FLP2SFNString();
        }

        /// <summary>
        /// In-Lien In-LineオフセットSENS_OF角 を取得する
        /// </summary>
        /// <returns></returns>
        public string getOffset()
        {
            return offset_.FLP2SFNString();
        }

        /// <summary>
        /// Formats a given angle with the same FLP string conversion as the other in-line values.
        /// </summary>
        public string getInputAngle(double angle)
        {
            FLP cal = new FLP();
            return cal.Convert2SFNString(angle);

        }

    }
}
