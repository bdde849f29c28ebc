/*
 * Decodes a device's raw parameter bytes and turns them into display strings. setDatabase lets the
 * base class store the address-to-byte table, then copies extra three-byte FLP values and
 * single-byte fields from it. The getters read those fields: they pull bit fields out of
 * configuration bytes, scale FLP values by url and by a unit multiplier from the shared
 * application context, and round or truncate for display. Temperature formatting depends on
 * getDefaultTempUnit, which stores the AVP temperature unit list in the application context and
 * may update the session's current unit and the shared Unit index. Call it before getTemp,
 * getTempMonitor or getTempName.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using Comm = Selrinia.Comm;
using CABST = Selrinia.Comm.SFCabst;
using CABSTDATALINK = Selrinia.Comm.Datalink.SFNComm;
using SFCABSTForm = Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP
{
    /// <summary>
    /// Adds fields decoded from extra addresses and many formatting getters to the base device
    /// database. The unit-scaled getters read the units list from the application context, so that
    /// context must be filled before they are called.
    /// </summary>
    public class AVPDatabase : Comm.Datalink.SFNComm.SfnDatabase
    {
        #region 使用ファイル
        /// <summary>
        /// getStatus appends this relative path to the directory of the executing assembly's first
        /// module, which is why the path begins with a backslash.
        /// </summary>
        private const string fileJp = "\\STATUS\\AVP\\status_jp.csv";
        /// <summary>
        /// Used in place of fileJp only when the language parameter equals the US constant.
        /// </summary>
        private const string fileUs = "\\STATUS\\AVP\\status_us.csv";
        #endregion

        /// <summary>
        /// Singleton context that most unit lookups, resource manager lookups and session accesses
        /// in this class go through.
        /// </summary>
        private CABST.ApplicationContext app_ = CABST.ApplicationContext.GetInstance();

        /// <summary>
        /// unit
        /// </summary>
        private int unit_ = 0;

        /// <summary>
        /// unit
        /// </summary>
        public int Unit
        {
            // Index into the APPLICATION_UNITS list. getCoefficient() and every no-argument scaled
            // getter (getInput, getLRV, getURV, getSPAN, getURL) use it. getDefaultTempUnit also
            // writes it, with a position from its temperature list.
            set
            {
                unit_ = value;
            }

            get
            {
                return unit_;
            }
        }

        /// <summary>
        /// Resource読み込み
        /// </summary>
        private System.Resources.ResourceManager rm;

        #region プロパティ

        /// <summary>
        /// vtd_zero
        /// </summary>
        protected CABSTDATALINK.FLP vtd_zero_ = new CABSTDATALINK.FLP();
        /// <summary>
        /// Read by getTravelAngleZero. The setter replaces the whole FLP object instead of copying
        /// into it.
        /// </summary>
        public CABSTDATALINK.FLP vtd_zero
        {
            get { return vtd_zero_; }
            set { vtd_zero_ = value; }
        }

        /// <summary>
        /// vtd_span
        /// </summary>
        protected CABSTDATALINK.FLP vtd_span_ = new CABSTDATALINK.FLP();
        /// <summary>
        /// Read by getTravelAngle100, unscaled.
        /// </summary>
        public CABSTDATALINK.FLP vtd_span
        {
            get { return vtd_span_; }
            set { vtd_span_ = value; }
        }

        /// <summary>
        /// vtd_zerospan_readflg
        /// </summary>
        protected bool vtd_zerospan_readflg_ = false;
        public bool vtd_zerospan_readflg
        {
            get { return vtd_zerospan_readflg_; }
            set { vtd_zerospan_readflg_ = value; }
        }

        /// <summary>
        /// cnv_in
        /// </summary>
        protected CABSTDATALINK.FLP[] cnv_in_ = new CABSTDATALINK.FLP[16];
        /// <summary>
        /// Sixteen slots by default. getCnv_in reads cnv_in[index], so callers pass 0 to 15 unless
        /// the setter installs a different array.
        /// </summary>
        public CABSTDATALINK.FLP[] cnv_in
        {
            get { return cnv_in_; }
            set { cnv_in_ = value; }

        }

        /// <summary>
        /// cnv_out
        /// </summary>
        protected CABSTDATALINK.FLP[] cnv_out_ = new CABSTDATALINK.FLP[16];
        /// <summary>
        /// Same layout as cnv_in. getCnv_out reads these slots.
        /// </summary>
        public CABSTDATALINK.FLP[] cnv_out
        {
            get { return cnv_out_; }
            set { cnv_out_ = value; }
        }

        /// <summary>
        /// pg_conf_readflg
        /// </summary>
        protected bool pg_conf_readflg_ = false;
        public bool pg_conf_readflg
        {
            get { return pg_conf_readflg_; }
            set { pg_conf_readflg_ = value; }
        }
        #endregion

        #region 外部メソッド

        /// <summary>
        /// 指定された単位の収録率を取得
        /// </summary>
        /// <returns></returns>
        public double getCoefficient()
        {
            //ユニットを収録率に変換
            ArrayList arlst = (ArrayList)app_.getAttribute(CABST.Constant.APPLICATION_UNITS);
            // The ArrayList indexer throws ArgumentOutOfRangeException when unit_ is outside the
            // list. For a three-entry list, unit_ 3 fails.
            return ((CABST.Unit)arlst[unit_]).selriniaMultiplier;
        }

        /// <summary>
        /// Same lookup with an explicit index that leaves unit_ untouched. Every getter taking an
        /// int unit goes through this overload.
        /// </summary>
        public double getCoefficient(int unit)
        {
            //ユニットを収録率に変換
            ArrayList arlst = (ArrayList)app_.getAttribute(CABST.Constant.APPLICATION_UNITS);
            return ((CABST.Unit)arlst[unit]).selriniaMultiplier;
        }

        /// <summary>
        /// Reads the list that getDefaultTempUnit stores under APPLICATION_TEMP_AVP_UNIT, so that
        /// method must already have run. The coefficient is the multiplier applied in getTemp and
        /// getTempMonitor.
        /// </summary>
        public double getTempCoefficient(int unit)
        {
            ArrayList arlst = (ArrayList)app_.getAttribute(AVPConstant.APPLICATION_TEMP_AVP_UNIT);
            return ((CABST.UnitTemp)arlst[unit]).selriniaCoefficient;
        }

        /// <summary>
        /// Offset added after the coefficient in getTemp and getTempMonitor. It follows the same
        /// list and index rules as getTempCoefficient.
        /// </summary>
        public double getTempRevision(int unit)
        {
            ArrayList arlst = (ArrayList)app_.getAttribute(AVPConstant.APPLICATION_TEMP_AVP_UNIT);
            return ((CABST.UnitTemp)arlst[unit]).selriniaRevision;
        }

        /// <summary>
        /// 出力を取得
        /// </summary>
        /// <returns></returns>
        public string getOutput(float ot)
        {
            //四捨五入する桁数
            double digit = Math.Pow(10, 2);
            // Scales the fraction to percent, then rounds half away from zero to two decimals. For
            // ot 0.123456, 12.3456 × 100 = 1234.56, plus 0.5 floors to 1235, giving "12.35". For
            // -0.123456 the Ceiling branch gives "-12.35".
            double dbl = ot * 100;
            return (dbl > 0 ? Math.Floor(dbl * digit + 0.5) / digit : Math.Ceiling(dbl * digit - 0.5) / digit).ToString("F2");
        }

        /// <summary>
        /// 入力を取得
        /// </summary>
        /// <returns></returns>
        public string getInput(float inp)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Multiplies the normalized reading by url and by the multiplier of unit_ before
            // formatting. For example, inp 0.5, url 100 and multiplier 1 hand 50 to
            // Convert2SFNString. The new FLP serves only as the formatter.
            return flp.Convert2SFNString((inp * url.FLP2Double() * getCoefficient()));
        }

        /// <summary>
        /// 入力を取得(指定単位で計算)
        /// </summary>
        /// <returns></returns>
        public string getInput(int unit, float inp)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same scaling as getInput(float), using the given unit index instead of unit_.
            return flp.Convert2SFNString((inp * url.FLP2Double() * getCoefficient(unit)));
        }

        /// <summary>
        /// 温度の値取得
        /// </summary>
        /// <returns></returns>
        public string getTemp(int unit, float tmp)
        {
            double temp = 0.0;
            //四捨五入する桁数
            double digit = Math.Pow(10, 1);
            CABSTDATALINK.FLP f = new CABSTDATALINK.FLP();

            // Linear conversion to the chosen temperature unit. For example, tmp 10.25,
            // coefficient 2 and revision 1 give 21.5.
            temp = (tmp * getTempCoefficient(unit)) + getTempRevision(unit);

            // Rounds half away from zero to one decimal. 21.5 × 10 + 0.5 floors to 215 and prints
            // "21.5". 21.56 gives 216.1, which floors to 216 and prints "21.6".
            return (temp > 0 ? Math.Floor(temp * digit + 0.5) / digit : Math.Ceiling(temp * digit - 0.5) / digit).ToString("F1");
        }

        /// <summary>
        /// LRV値取得
        /// </summary>
        /// <returns></returns>
        public string getLRV()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Scales lrv by url and the unit_ multiplier. For example, lrv 0.1, url 100 and
            // multiplier 1 give 10.
            return flp.Convert2SFNString(lrv.FLP2Double() * url.FLP2Double() * getCoefficient());
        }

        /// <summary>
        /// LRV値取得(指定単位で計算)
        /// </summary>
        /// <returns></returns>
        public string getLRV(int unit)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same as getLRV() but with an explicit unit index.
            return flp.Convert2SFNString(lrv.FLP2Double() * url.FLP2Double() * getCoefficient(unit));
        }

        /// <summary>
        /// LRV値取得
        /// </summary>
        /// <returns></returns>
        public double getValue_LRV(int unit, double dt)
        {
            // Inverse of getLRV(int): divides an engineering value back to the normalized scale.
            // For example, dt 10 with url 100 and multiplier 1 gives 0.1. This is double division,
            // so a zero divisor yields infinity or NaN, not an exception.
            return (dt / (url.FLP2Double() * getCoefficient(unit)));
        }

        /// <summary>
        /// URV値取得
        /// </summary>
        /// <returns></returns>
        public string getURV()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // The upper value is lrv plus span, scaled the same way as getLRV. For example, lrv
            // 0.1, span 0.5, url 100 and multiplier 1 give 60.
            return flp.Convert2SFNString((lrv.FLP2Double() + span.FLP2Double()) * url.FLP2Double() * getCoefficient());
        }

        /// <summary>
        /// URV値取得(指定単位で計算)
        /// </summary>
        /// <returns></returns>
        public string getURV(int unit)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same sum as getURV() with an explicit unit index.
            return flp.Convert2SFNString((lrv.FLP2Double() + span.FLP2Double()) * url.FLP2Double() * getCoefficient(unit));
        }

        //電流値を[0.0-1.0]値へ変換
        public double getValue_SPAN(int unit, double dt,double lrv)
        {
            // The parameter lrv hides the inherited lrv field here. Both values are normalized by
            // the same divisor, so the result is dt's distance above the given lower value. For
            // example, dt 80, lrv 20, url 100 and multiplier 1 give 0.8 - 0.2 = 0.6.
            double Lrv = lrv/(url.FLP2Double() * getCoefficient(unit));
            return (dt / (url.FLP2Double() * getCoefficient(unit))) - Lrv;
        }
        /// <summary>
        /// SPAN値を取得
        /// </summary>
        /// <returns></returns>
        public string getSPAN()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Span width scaled like the other range getters. For example, span 0.5 with url 100
            // and multiplier 1 gives 50.
            return flp.Convert2SFNString(span.FLP2Double() * url.FLP2Double() * getCoefficient());
        }

        /// <summary>
        /// SPAN値を取得(指定単位で計算)
        /// </summary>
        /// <returns></returns>
        public string getSPAN(int unit)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same as getSPAN() with an explicit unit index.
            return flp.Convert2SFNString(span.FLP2Double() * url.FLP2Double() * getCoefficient(unit));
        }

        /// <summary>
        /// URL値を取得
        /// </summary>
        /// <returns></returns>
        public string getURL()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // url alone scaled by the unit_ multiplier, so multiplier 1 shows url unchanged.
            return flp.Convert2SFNString(url.FLP2Double() * getCoefficient());
        }

        /// <summary>
        /// URL値を取得(指定単位で計算)
        /// </summary>
        /// <returns></returns>
        public string getURL(int unit)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same as getURL() with an explicit unit index.
            return flp.Convert2SFNString(url.FLP2Double() * getCoefficient(unit));
        }

        /// <summary>
        /// IDを取得
        /// </summary>
        /// <returns></returns>
        public string getID()
        {
            return id;
        }

        /// <summary>
        /// タイプ取得
        /// </summary>
        /// <returns></returns>
        public string getTypeName()
        {
            string retStr;
            //byte型に変換して0xC0との論理積をとり6つシフト
            int type = (type_range & (byte)0xc0) >> 6;
            switch (type)
            {
                case 0:
                    retStr = "DP";
                    break;
                case 1:
                    retStr = "GP";
                    break;
                case 2:
                    retStr = "AP";
                    break;
                default:
                    retStr = "";
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// DE出力/アナログ出力切替設定値を取得
        /// </summary>
        /// <returns></returns>
        public int getDEMode()
        {
            //byte型に変換して0x04との論理積をとる
            int mode = 0;
            // Bit 2 of de_conf1 as 0 or 1. changeDE_ANA toggles this bit, and getDEConf1 copies it
            // into the byte it builds.
            mode = (int)(de_conf1 & (byte)0x04) >> 2;
            return mode;
        }

        /// <summary>
        /// ローデータ  パルス出力FSタイプ取得
        /// </summary>
        /// <returns></returns>
        public string getStrFSMode()
        {
            //byte型に変換して0xE0との論理積をとる
            int fsmode = 0;
            string retStr = "";
            // Bits 7–5 of de_conf1. For example, 0x60 gives code 3, "FSO,B/O lo". Codes 6 and 7
            // match no case, so retStr keeps its empty initial value.
            fsmode = (int)(de_conf1 & (byte)0xe0) >> 5;
            switch (fsmode)
            {
                case 0:     //調整要求なし FSなし bad output = lo
                    retStr = "B/O lo";
                    break;
                case 1:     //調整要求なし FSなし bad output = high
                    retStr = "B/O hi";
                    break;
                case 2:     //調整要求なし FSなし bad output = lkg
                    retStr = "LKG";
                    break;
                case 3:     //調整要求なし FSあり bad output = LO
                    retStr = "FSO,B/O lo";
                    break;
                case 4:       //調整要求なし FSあり bad output = HI
                    retStr = "FSO,B/O hi";
                    break;
                case 5:       //調整要求なし FSあり bad output = LKG
                    retStr = "FSO,LKG";
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// ローデータ パルス出力FSタイプ取得
        /// </summary>
        /// <returns></returns>
        public int getFSMode()
        {
            //byte型に変換して0xE0との論理積をとる
            int fsmode = 0;
            // Raw 0–7 code behind getStrFSMode, in the form getDEConf1 expects for its fsmode
            // argument.
            fsmode = (int)(de_conf1 & (byte)0xe0) >> 5;
            return fsmode;
        }

        /// <summary>
        /// パルス出力フォーマットタイプ取得
        /// </summary>
        /// <returns></returns>
        public int getDEFormat()
        {
            //byte型に変換して0x10との論理積をとる
            int fsmode = 0;
            // Bit 4 of de_conf1. The switch maps 0 to 0 and 1 to 1, so the result is the bit
            // itself.
            fsmode = (int)(de_conf1 & (byte)0x10) >> 4;
            switch (fsmode)
            {
                case 0:         //FSO,BO LO以外の動作タイプ
                    fsmode = 0;
                    break;
                case 1:     //FSO,BO LO の動作タイプ
                    fsmode = 1;
                    break;
            }
            return fsmode;
        }

        /// <summary>
        /// IAヘッダ・センサタイプ取得
        /// </summary>
        /// <returns></returns>
        public string getStrPVType()
        {
            //byte型に変換して0x03との論理積をとる
            int pvType = 0;
            string retStr = "";

            // Two bits can only hold 0–3, so every possible value has a case.
            pvType = (int)(de_conf1 & (byte)0x03);
            switch (pvType)
            {
                case 0:     //Dual Range
                    retStr = "Dual Range";
                    break;
                case 1:     //Single Range
                    retStr = "Single Range";
                    break;
                case 2:     //Single Range with SV
                    retStr = "Single Rng w/SV";
                    break;
                case 3:     //予備
                    retStr = "undefined";
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// IAヘッダ・センサタイプ取得
        /// </summary>
        /// <returns></returns>
        public int getPVType()
        {
            //byte型に変換して0x03との論理積をとる
            int pvType = 0;

            // Raw 0–3 code behind getStrPVType, in the form getDEConf1 expects for pvtype.
            pvType = (int)(de_conf1 & (byte)0x03);
            return pvType;
        }

        /// <summary>
        /// MT-NBを取得
        /// </summary>
        /// <returns></returns>
        public int getMt_NB()
        {
            int mt_nb = 0;
            // Bits 7–6 of mt. For example, mt 0xC3 gives 3.
            mt_nb = (mt & 0xc0) >> 6;
            return mt_nb;
        }
        /// <summary>
        /// FSONの有無を取得
        /// </summary>
        /// <returns></returns>
        public int getTypeRange_FS()
        {
            //byte型に変換して0x10との論理積をとる
            int typeRange = 0;

            // Bit 4 of type_range as 0 or 1.
            typeRange = (int)(type_range & (byte)0x10) >> 4;
            return typeRange;
        }

        public double getLRVforSetOutput(double newoutput, float nowoutput)
        {
            double newLRV = 0.0;
            // Shifts lrv by the output difference measured in span units. For example, lrv 0.1,
            // span 0.5, now 0.6 and new 0.4 give (0.6 - 0.4) × 0.5 + 0.1 = 0.2.
            newLRV = ((nowoutput - newoutput) * span.FLP2Double()) + lrv.FLP2Double();
            return newLRV;
        }
        /// <summary>
        /// アプリケーションの単位系に合わせた単位、URLのデフォルト値を取得する
        /// </summary>
        /// <returns></returns>
        public string getDefaultUnit()
        {
            string lang = ""; //言語
            string dstj = ""; //単位系
            string retStr = "";
            string pvTypeName = "";
            int unitindex = 0; //単位系のインデックス
            Hashtable ht;
            // Each array is indexed by unitindex, which the code below keeps within 0–2 before any
            // lookup.
            string[] strkPaunits = { "kPa", "mmH20", "inH20" }; //差圧
            string[] strMPaunits = { "MPa", "kgf/cm2", "PSI" }; //差圧
            string[] strkPaAbsUnits = { "kPa abs", "mmH20 abs", "inH20 abs" }; //絶対
            string[] strMPaAbsunits = { "MPa abs", "kgf/cm2 abs", "PSI abs" }; //絶対
            string[] strGPunits = { "MPa", "kgf/cm2", "PSI" }; //ゲージ

            //現在の言語、単位系を取得
            ht = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SYSPRM);
            // With no system parameters, unitindex stays 0.
            if (ht != null)
            {
                lang = (string)ht[Selrinia.Comm.SFCabst.Constant.SYSPRM_LANG];
                // A missing language entry leaves lang null, and this Equals call then throws.
                if (lang.Equals(Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP))
                {
                    //日本語の場合は単位はkPa系固定
                    unitindex = 0;
                }
                else
                {
                    dstj = (string)ht[Selrinia.Comm.SFCabst.Constant.SYSPRM_UNIT_DSTJ];

                    if (dstj != null && !"".Equals(dstj))
                    {
                        // Convert.ToInt32 throws FormatException on non-numeric text. Numeric
                        // values outside 0–2 fall back to 0.
                        unitindex = Convert.ToInt32(dstj);
                        if (unitindex < 0 || unitindex > 2)
                        {
                            unitindex = 0;
                        }
                    }
                }
            }

            pvTypeName = getTypeName();
            switch (pvTypeName)
            {
                case "DP": //差圧
                    // A url up to 600 selects the first family and anything above selects the
                    // second. For example, non-Japanese, index 2, DP with url 700 gives "PSI",
                    // while url 600 gives "inH20".
                    if (url.FLP2Double() <= 600)
                    {
                        retStr = strkPaunits[unitindex];
                    }
                    else
                    {
                        retStr = strMPaunits[unitindex];
                    }
                    break;
                case "AP": //絶対
                    if (url.FLP2Double() <= 600)
                    {
                        retStr = strkPaAbsUnits[unitindex];
                    }
                    else
                    {
                        retStr = strMPaAbsunits[unitindex];
                    }
                    break;
                case "GP": //ゲージ
                    // Gauge ignores url and always picks from strGPunits.
                    retStr = strGPunits[unitindex];
                    break;
                // Reached when getTypeName returns its empty string for type code 3.
                default:
                    retStr = "";
                    break;
            }

            return retStr;
        }

        /// <summary>
        /// DE Conf1 set作成
        /// </summary>
        /// <param name="fsmode"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public byte getDEConf1(int fsmode, int format, int pvtype)
        {
            //　bit7 ～ bit5 : fs
            //　bit4 　　    : format
            //　bit3 ～ bit2 : de_mode
            //　bit1 ～ bit0 : ia_pv_type
            byte de_conf = Convert.ToByte(((fsmode & 0xFF) << 5) + ((format & 0xFF) << 4) + ((getDEMode() & 0xFF) << 2) + (pvtype & 0xFF));
            return de_conf;
        }

        public string getVersion(byte ver)
        {
            // Each hex digit becomes one side of the dot. 0x23 gives "2.3", and 0x0A produces the
            // single digit "A" and so "0.A".
            string retStr = ver.ToString("X");
            if (retStr.Length < 2)
            {
                retStr = "0." + retStr.Substring(0, 1);
            }
            else
            {
                retStr = retStr.Substring(0, 1) + "." + retStr.Substring(1, 1);
            }
            return retStr;
        }

        /// <summary>
        /// Output Limit High値取得
        /// </summary>
        /// <returns></returns>
        public string getOutputLimitHi(float hi)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Scales the limit fraction to percent before formatting. For example, hi 0.95 is
            // formatted as about 95.
            return flp.Convert2SFNString(hi * 100);
        }

        /// <summary>
        /// Output Limit Low値取得
        /// </summary>
        /// <returns></returns>
        public string getOutputLimitLo(float lo)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same percent scaling as getOutputLimitHi for the low limit.
            return flp.Convert2SFNString(lo * 100);
        }

        /// <summary>
        /// Scratchを取得
        /// </summary>
        /// <returns></returns>
        public string getScratch1()
        {
            // Decodes the whole buffer as ASCII. Bytes above 0x7F come out as '?', and zero bytes
            // stay in the string as NUL characters. getScratch2, 3 and 4 do the same for their
            // buffers.
            string s = System.Text.Encoding.ASCII.GetString(scratch1, 0, scratch1.Length);
            return s;
        }
        public string getScratch2()
        {
            string s = System.Text.Encoding.ASCII.GetString(scratch2, 0, scratch2.Length);
            return s;
        }
        public string getScratch3()
        {
            string s = System.Text.Encoding.ASCII.GetString(scratch3, 0, scratch3.Length);
            return s;
        }
        public string getScratch4()
        {
            string s = System.Text.Encoding.ASCII.GetString(scratch4, 0, scratch4.Length);
            return s;
        }

        /// <summary>
        /// EU LO 取得
        /// </summary>
        /// <returns></returns>
        public string getEuLo()
        {
            // Formatted by the FLP's own FLP2SFNString, with no unit scaling. getEuHi works the
            // same way.
            return eulo.FLP2SFNString();
        }

        /// <summary>
        /// EU HI 取得
        /// </summary>
        /// <returns></returns>
        public string getEuHi()
        {
            return eyhi.FLP2SFNString();
        }

        public void changeDE_ANA()
        {
            // XOR with 0x04 flips only bit 2, so each call switches getDEMode between 0 and 1, and
            // two calls restore the byte. Toggle before calling getDEConf1 if the new byte should
            // carry the switched mode.
            de_conf1 = (Byte)(de_conf1 ^ (Byte)0x04);
        }

        //ダンピング時定数取得
        public string getDamping()
        {
            string dump;
            // Bit 7 of conf_damp is dropped. Only codes 0 to 27 in steps of 3 have text. For
            // example, conf_damp 0x8C masks to 12 and gives "1", while 13 gives "-".
            switch (conf_damp & 0x7F)
            {
                case 0:
                    dump = "0";
                    break;
                case 3:
                    dump = "0.16";
                    break;
                case 6:
                    dump = "0.32";
                    break;
                case 9:
                    dump = "0.48";
                    break;
                case 12:
                    dump = "1";
                    break;
                case 15:
                    dump = "2";
                    break;
                case 18:
                    dump = "4";
                    break;
                case 21:
                    dump = "8";
                    break;
                case 24:
                    dump = "16";
                    break;
                case 27:
                    dump = "32";
                    break;
                default:
                    dump = "-";
                    break;
            }
            return dump;
        }

        /// <summary>
        /// ステータスを取得します
        /// </summary>
        /// <returns></returns>
        public ArrayList getStatus(Selrinia.Comm.SFCabst.form.FormBase frm)
        {
            string st = ""; //Status情報格納ファイル
            // Status message files are resolved next to the executing assembly's first module.
            string stPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            Hashtable htSysPrm = (Hashtable)Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(CABST.Constant.APPLICATION_SYSPRM);
            // Without system parameters the Japanese file is used. A language that is neither the
            // JP nor the US constant leaves st empty when it reaches getCsvMessage.
            if (htSysPrm != null)
            {
                string lang = (string)htSysPrm[CABST.Constant.SYSPRM_LANG];

                if (lang.Equals(Comm.SFCabst.Constant.PRM_LANG_JP))
                {
                    //日本語
                    st = stPath + fileJp;
                }
                else if (lang.Equals(Comm.SFCabst.Constant.PRM_LANG_US))
                {
                    //英語
                    st = stPath + fileUs;
                }
            }
            else
            {
                //引っかからない場合は、日本語とする
                st = stPath + fileJp;
            }

            System.Reflection.Assembly tAsm = GetType().Assembly;
            System.Resources.ResourceManager selriniaTantStrResources = new System.Resources.ResourceManager(ResourceInfo.getResourceName(), tAsm);

            ArrayList stsList = new ArrayList();
            // The code looks up these keys: "id" for the ID error, "bN-i" for bit i of status byte
            // N, "b1-9" and "b2-9" as group headings, and "ff" for no status at all.
            Hashtable stsHtbl = frm.getCsvMessage(st);
            byte[] bStatus = status;
            // bByte[i] equals 1 << i, so each loop below tests bits 0 through 7 in ascending
            // order, and items appear in that order.
            byte[] bByte = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
            bool idErrFlag = false;
            //ID ERROR
            int chkIdError = gs & 0x04;
            // Bit 2 of gs marks an ID error. It is listed first, and idErrFlag then keeps "ff" out
            // of the result.
            if (chkIdError == 0x04)
            {
                stsList.Add(stsHtbl["id"]); //ID Error
                idErrFlag = true;
            }
            bool b1Byte = false;
            // Bytes beyond the array's length are skipped. With an empty array, the result is only
            // the ID error entry or "ff".
            if (1 <= bStatus.Length)
            {
                int One = (int)bStatus[0];
                for (int i = 0; i < bByte.Length; i++)
                {
                    int chkBit = One & bByte[i];
                    if (chkBit == bByte[i])
                    {
                        string strB1 = "b1-" + i.ToString();
                        // Two leading spaces indent each item under its group heading.
                        string strSt = "  ";
                        // The first set bit that has a table entry adds the "b1-9" heading before
                        // its item, and later bits add only their item. A set bit without an entry
                        // adds nothing and does not trigger the heading. For example, status[0]
                        // 0x05 with entries b1-0 and b1-2 yields the heading, then "  "+b1-0, then
                        // "  "+b1-2.
                        if (b1Byte != true)
                        {
                            if (stsHtbl.ContainsKey(strB1))
                            {
                                //HART Status Code
                                stsList.Add(stsHtbl["b1-9"]);
                                b1Byte = true;
                                strSt += (string)stsHtbl[strB1];
                                stsList.Add(strSt);
                            }
                        }
                        else
                        {
                            if (stsHtbl.ContainsKey(strB1))
                            {
                                strSt += (string)stsHtbl[strB1];
                                stsList.Add(strSt);
                            }
                        }
                    }
                }
            }

            bool b2Byte = false;
            if (2 <= bStatus.Length)
            {
                int Two = (int)bStatus[1];
                for (int i = 0; i < bByte.Length; i++)
                {
                    int chkBit = Two & bByte[i];
                    if (chkBit == bByte[i])
                    {
                        string strB2 = "b2-" + i.ToString();
                        string strSt = "  ";
                        // Same pattern for the second byte, with heading "b2-9" and keys "b2-i".
                        if (b2Byte != true)
                        {
                            if (stsHtbl.ContainsKey(strB2))
                            {
                                //Common Communication Error
                                stsList.Add(stsHtbl["b2-9"]);
                                b2Byte = true;
                                strSt += (string)stsHtbl[strB2];
                                stsList.Add(strSt);
                            }
                        }
                        else
                        {
                            if (stsHtbl.ContainsKey(strB2))
                            {
                                strSt += (string)stsHtbl[strB2];
                                stsList.Add(strSt);
                            }
                        }
                    }
                }
            }

            // The third byte uses keys "b3-i" but shares b2Byte and the "b2-9" heading with the
            // second byte. The heading therefore appears at most once across both bytes, before
            // whichever matching item comes first.
            if (3 <= bStatus.Length)
            {
                int Two = (int)bStatus[2];
                for (int i = 0; i < bByte.Length; i++)
                {
                    int chkBit = Two & bByte[i];
                    if (chkBit == bByte[i])
                    {
                        string strB2 = "b3-" + i.ToString();
                        string strSt = "  ";
                        if (b2Byte != true)
                        {
                            if (stsHtbl.ContainsKey(strB2))
                            {
                                //Common Communication Error
                                stsList.Add(stsHtbl["b2-9"]);
                                b2Byte = true;
                                strSt += (string)stsHtbl[strB2];
                                stsList.Add(strSt);
                            }
                        }
                        else
                        {
                            if (stsHtbl.ContainsKey(strB2))
                            {
                                strSt += (string)stsHtbl[strB2];
                                stsList.Add(strSt);
                            }
                        }
                    }
                }
            }
            // "ff" is added only when no ID error and no heading were added, meaning no set bit
            // matched any table entry.
            if (!idErrFlag && !b1Byte && !b2Byte)
            {
                stsList.Add(stsHtbl["ff"]); //ステータス一切なし
            }
            return stsList;
        }

        public string getmA(float mA)
        {
            //四捨五入する桁数
            double digit = Math.Pow(10, 2);
            // Rounds half away from zero to two decimals without scaling. For example, 4.125 × 100
            // + 0.5 = 413 floors to 413, giving "4.13".
            return (mA > 0 ? Math.Floor(mA * digit + 0.5) / digit : Math.Ceiling(mA * digit - 0.5) / digit).ToString("F2");
        }

        public string getPercent(float percent)
        {
            //四捨五入する桁数
            double dbp = percent * 100;
            double digit = Math.Pow(10, 2);
            // Fraction to percent, then two decimals rounded half away from zero, as in getOutput.
            return (dbp > 0 ? Math.Floor(dbp * digit + 0.5) / digit : Math.Ceiling(dbp * digit - 0.5) / digit).ToString("F2");
        }

        public string getPercentNoFlow(float percent)
        {
            double dpParcent = percent * 100;
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Uses the SFN formatter's text when it reads as numeric, and otherwise falls back to
            // double.ToString. The formatter runs a second time on the numeric path.
            if (Comm.SFCabst.Check.checkIsNumeric(flp.Convert2SFNString(dpParcent)))
                return flp.Convert2SFNString(dpParcent);
            else
                return dpParcent.ToString();
        }

        public string getTravelCutOff(double travelCutOff)
        {
            string retStr = "";

            double dbp = travelCutOff * 100;
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // The formatted text is trimmed, and when numeric it is parsed again so the number of
            // decimals can depend on magnitude.
            string ccc = flp.Convert2SFNString(dbp);
            ccc = ccc.Trim();

            //数値であれば、小数点で表示を切り替える
            if (Comm.SFCabst.Check.checkIsNumeric(ccc))
            {
                // The value is truncated toward zero, not rounded. 12.3456 gives "12.34", 123.456
                // gives "123.4", and 1234.5 gives "1234" through the int cast. Non-numeric
                // formatter output is returned trimmed.
                dbp = Double.Parse(ccc);
                Double dblAbs = Math.Abs(dbp); //小数点以下の表示を決める判定用に絶対値を求める
                //Double型も採数点以下が繰り上がったり繰り下がったりして表示される場合がある
                if (dblAbs < 100)
                {
                    retStr = ToRoundDown(dbp, 2);
                }
                else if (dblAbs >= 100 & dblAbs < 1000)
                {
                    retStr = ToRoundDown(dbp, 1);
                }
                else
                {
                    // The int cast drops the fraction toward zero, so -1234.9 gives "-1234".
                    retStr = ((int)dbp).ToString();
                }
            }
            else
            {
                retStr = ccc;
            }
            return retStr;
        }

        public string getDummyInput(float dummyInput)
        {
            double dpDummyInput = dummyInput * 100;
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Percent scaling with no rounding beyond what the formatter applies.
            return flp.Convert2SFNString(dpDummyInput);
        }

        public string getZeroSpan(double zeroSpan)
        {
            double dpZeroSpan = zeroSpan;
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // No scaling: the value is formatted exactly as passed.
            return flp.Convert2SFNString(dpZeroSpan);
        }

        public byte getParam()
        {
            // Bits 7–3 of control_conf shifted down. For example, 0x11 gives 2. setDatabase has
            // already normalized control_conf by this point.
            byte parm = (byte)(control_conf & 0xF8);
            byte data = (byte)(parm >> 3);
            return data;
        }

        public byte getHYS()
        {
            // Bits 2–0 of control_conf. For example, 0x11 gives 1.
            return (byte)(control_conf & 0x07);
        }

        public string getP()
        {
            // Each PID getter formats its inherited FLP field unscaled through a fresh formatter.
            double dpGpidKp = (double)(gpid_kp.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidKp);
        }

        public string getI()
        {
            double dpGpidTi = (double)(gpid_ti.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidTi);
        }

        public string getD()
        {
            double dpGpidKd = (double)(gpid_kd.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidKd);
        }

        public string getGP()
        {
            double dpGpidGkp = (double)(gpid_gkp.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidGkp);
        }

        public string getGI()
        {
            double dpGpidGti = (double)(gpid_gti.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidGti);
        }

        public string getGD()
        {
            double dpGpidGkd = (double)(gpid_gkd.FLP2Double());
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidGkd);
        }

        public string getGE()
        {
            // gpid_gpe is the only PID term shown as a percent, hence the multiplication by 100.
            double dpGpidGpe = (double)(gpid_gpe.FLP2Double() * 100);
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(dpGpidGpe);
        }

        public int getValveIndex()
        {
            // Bit 6 of valve_chara yields index 0 or 1 for getValve.
            int chkValve = (valve_chara & 0x40) >> 6;
            int data = 0;               //Air to close
            if (chkValve == 0x01)
            {
                data = 1;               //Air to open
            }
            return data;
        }

        public string getValve()
        {
            // rm is reloaded from the application context on every call and kept in the field, and
            // getFlow_chara relies on that stored value.
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            string[] valveChar = { rm.GetString("10345"), rm.GetString("10346") };              //I/P Convertor   Air to Close
            int data = getValveIndex();
            // getValveIndex returns only 0 or 1, so the index is always within the two-entry
            // array.
            return valveChar[data];
        }

        public int getPosIndex()
        {
            int data = 0;                   //Off
            // Only bit 0 of p_a_action counts; the other bits leave the index at 0.
            int chkPos = (p_a_action & 0x01); //0000 0001
            if (chkPos == 0x01)
            {
                data = 1;                 //Lo Out falls with fall in pressure
            }
            return data;
        }

        public string getPositioner()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            string[] pstnChar = { rm.GetString("10343") , rm.GetString("10344") };     //O.P Action High Out rises with rise in pressure
            int data = getPosIndex();
            // getPosIndex returns 0 or 1, within the two-entry array.
            return pstnChar[data];
        }

        public string getInput_Zero()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(input_zero.FLP2Double());
        }

        public string getCnv_in(int index)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            string strCnvIn = "";
            // Reads cnv_in[index] as a percent. The index must fall inside the array, or the
            // access throws.
            string cnvIn = flp.Convert2SFNString(cnv_in[index].FLP2Double() * 100);
            cnvIn = cnvIn.Trim();

            //数値であれば、小数点で表示を切り替える
            if (Comm.SFCabst.Check.checkIsNumeric(cnvIn))
            {
                // Uses the same truncation bands as getTravelCutOff, but non-numeric formatter
                // output yields the empty string here, not the raw text.
                Double cnvInDbl = Double.Parse(cnvIn);
                Double cnvInDblAbs = Math.Abs(cnvInDbl); //小数点以下の表示を決める判定用に絶対値を求める
                //Double型も採数点以下が繰り上がったり繰り下がったりして表示される場合がある
                if (cnvInDblAbs < 100)
                {
                    strCnvIn = ToRoundDown(cnvInDbl, 2);
                }
                else if (cnvInDblAbs >= 100 & cnvInDblAbs < 1000)
                {
                    strCnvIn = ToRoundDown(cnvInDbl, 1);
                }
                else
                {
                    strCnvIn = ((int)cnvInDbl).ToString();
                }
            }
            return strCnvIn;
        }

        public string getCnv_out(int index)
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            string strCnvOut = "";
            // Mirror of getCnv_in for the output table: same scaling, bands and empty result on
            // non-numeric text.
            string cnvOut = flp.Convert2SFNString(cnv_out[index].FLP2Double() * 100);
            cnvOut = cnvOut.Trim();

            //数値であれば、小数点で表示を切り替える
            if (Comm.SFCabst.Check.checkIsNumeric(cnvOut))
            {
                Double cnvOutDbl = Double.Parse(cnvOut);
                Double cnvOutDblAbs = Math.Abs(cnvOutDbl); //小数点以下の表示を決める判定用に絶対値を求める
                //Double型も採数点以下が繰り上がったり繰り下がったりして表示される場合がある
                if (cnvOutDblAbs < 100)
                {
                    strCnvOut = ToRoundDown(cnvOutDbl, 2);
                }
                else if (cnvOutDblAbs >= 100 & cnvOutDblAbs < 1000)
                {
                    strCnvOut = ToRoundDown(cnvOutDbl, 1);
                }
                else
                {
                    strCnvOut = ((int)cnvOutDbl).ToString();
                }
            }
            return strCnvOut;
        }

        public string getInput_Span()
        {
            // For example, input_zero 0.2 and input_span 0.6 are shown as 0.8.
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            double input_span_ = (input_span.FLP2Double() + input_zero.FLP2Double()); //Span値はZeroを含んだ値になっている為
            return flp.Convert2SFNString(input_span_);
        }

        public string getAverageSpeed()
        {
            string avlumR;
            double avevalRSt = lrv.FLP2Double() * 100;
            double avevalRPlus = span.FLP2Double() * 100;
            // Upper value in percent, rounded half away from zero to two decimals. For example,
            // lrv 0.1 and span 0.25 give 10 + 25, shown as "35.00".
            avlumR = ToHalfAdjust(avevalRSt + avevalRPlus, 2);
            return avlumR;
        }

        public string getHysteresisRate()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Shows lrv as a percent, with no rounding beyond the formatter's.
            return flp.Convert2SFNString(lrv.FLP2Double() * 100);
        }

        public string getGlandPackingType()
        {
            int upp = getParam();
            int low = getHYS();
            // Decoded the same way as getActuatorSize. Upper code 1 with low 3–5 has no packing
            // text. Any other upper code 1–9 uses the low bits as the packing code. Upper code 0
            // or above 9 gives an empty string. For example, control_conf 0x11 gives upper 2 and
            // low 1, which selects packing entry 1.
            if (upp == 1 && (3 <= low && low <= 5))
            {
                return "";
            }
            else if (1 <= upp && upp <= 9)
            {
                return getPakingType(low);
            }
            else
            {
                return "";
            }
        }

        private string getPakingType(int index)
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            // Reverses the first three codes (0 → 2, 1 → 1, 2 → 0), so code 0 picks the last
            // resource string. Larger indexes pass through unchanged.
            if (index == 0)
            {
                index = 2;
            }
            else if (index == 1)
            {
                index = 1;
            }
            else if (index == 2)
            {
                index = 0;
            }
            string[] metalChar = { rm.GetString("10375"), rm.GetString("10376"), rm.GetString("10377") };  //"EPDM (75 to 121  C)"   "PTFE (31 to 82  C)"  "PTFE Lip Seal (31 to 82  C)"

            return metalChar[index];
        }

        /// <summary>
        /// アクチュエータサイズ
        /// </summary>
        /// <returns>アクチュエータサイズ【文字型】</returns>
        public string getActuatorSize()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            int upp = getParam();
            int low = getHYS();
            // Upper code 1 with low 3, 4 or 5 selects entries 10, 11 or 12 of the 13-entry list.
            // Otherwise upper codes 0–9 index the list directly. For example, control_conf 0x0C
            // gives upper 1 and low 4, which selects entry 11, while 0x11 gives upper 2 and entry
            // 2.
            if (upp == 1 && (3 <= low && low <= 5))
            {
                int actInt = -1;
                if (low == 3)
                {
                    actInt = 10; //10 inch
                }
                else if (low == 4)
                {
                    actInt = 11; //12 inch
                }
                else if (low == 5)
                {
                    actInt = 12; //18 inch
                }
                // One of the three branches above always runs under the enclosing condition, so
                // actInt is 10, 11 or 12 here.
                return getParam(actInt);
            }
            else if (1 <= upp && upp <= 9)
            {
                return getParam(upp);
            }
            else if (upp == 0)
            {
                return getParam(upp);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Overload taking an int that returns a resource string, indexed 0–12. The parameterless
        /// getParam returns control_conf bits instead, so the argument list decides which one runs.
        /// </summary>
        private string getParam(int index)
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            string[] metalChar = { rm.GetString("10362"), rm.GetString("10363"), rm.GetString("10364"), rm.GetString("10365"),
                                    rm.GetString("10366"), rm.GetString("10367"), rm.GetString("10368"), rm.GetString("10369"),
                                    rm.GetString("10370"), rm.GetString("10371"), rm.GetString("10372"), rm.GetString("10373"),
                                    rm.GetString("10374") };
            return metalChar[index];
        }

        public int getAct()
        {
            int flow = 0;               //Rotary Disk
            // Bit 4 of p_a_action yields index 0 or 1 for getActuator.
            int chkAct = (p_a_action & 0x10) >> 4; //0001 0000
            if (chkAct == 0x01)
            {
                flow = 1;                 //Spool Valve
            }
            return flow;
        }

        public string getActuator()
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            string[] actChar = {rm.GetString("10343"), rm.GetString("10344") };			//"Rotary Disk"   "Spool Valve"
            int data = getAct();
            return actChar[data];
        }

        public string getTravelAngle100()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Unscaled angle from vtd_span. getTravelAngleZero formats vtd_zero the same way.
            return flp.Convert2SFNString(vtd_span.FLP2Double());
        }

        public string getTravelAngleZero()
        {
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            return flp.Convert2SFNString(vtd_zero.FLP2Double());
        }

        public string getTravel(float val)
        {
            //四捨五入する桁数
            double dbp = val * 100;
            double digit = Math.Pow(10, 2);
            // Fraction to percent, two decimals, rounded half away from zero, as in getOutput.
            return (dbp > 0 ? Math.Floor(dbp * digit + 0.5) / digit : Math.Ceiling(dbp * digit - 0.5) / digit).ToString("F2");
        }

        public string getTravelNoFlow(float val)
        {
            double dbl = val * 100;
            CABSTDATALINK.FLP flp = new CABSTDATALINK.FLP();
            // Same fallback as getPercentNoFlow: the formatter's text when numeric, otherwise
            // double.ToString.
            if (Comm.SFCabst.Check.checkIsNumeric(flp.Convert2SFNString(dbl)))
                return flp.Convert2SFNString(dbl);
            else
                return dbl.ToString();
        }

        public string getFlow_chara()
        {
            // rm is not loaded here. It holds whatever an earlier call such as getValve or
            // getDefaultTempUnit stored, so one of those must run first.
            string[] flowChar = { rm.GetString("10447"), rm.GetString("10448"), rm.GetString("10449"), rm.GetString("10450") };
            string data = "";                      //「Normal」「Equal Percent」「Quick Opening」「Linear」
            int chkflow = 0x00;
            chkflow = getFlow_charaIndex(); //0011 / 0010 / 0001 / 0000
            // Codes 0–3 index the four entries directly. For example, flow_chara 0x02 picks the
            // third. Any larger code matches no case and returns the empty string.
            switch (chkflow)
            {
                case 0x00:
                case 0x01:
                case 0x02:
                case 0x03:
                    data = flowChar[chkflow];
                    break;
            }
            return data;
        }

        public int getFlow_charaIndex()
        {
            // Masking a byte with 0xFF keeps the whole byte, so the result can be any value from 0
            // to 255.
            int flow = (flow_chara & 0xFF);
            return flow;
        }

        public string getShut_lo()
        {
            // shut_lo in percent, rounded half away from zero to two decimals. For example, 0.015
            // becomes 1.5 and prints "1.50".
            double dbl = shut_lo.FLP2Double() * 100;
            string dbl_x = ToHalfAdjust(dbl, 2);
            return dbl_x;
        }

        public string getShut_hi()
        {
            // Same percent rounding as getShut_lo, applied to shut_hi.
            double dbl = shut_hi.FLP2Double() * 100;
            string dbl_x = ToHalfAdjust(dbl, 2);
            return dbl_x;
        }

        public string getTempMonitor(int unit, float tmp)
        {
            double temp = 0.0;
            //四捨五入する桁数
            double digit = Math.Pow(10, 0);
            CABSTDATALINK.FLP f = new CABSTDATALINK.FLP();

            // Same linear conversion as getTemp, using the same temperature list.
            temp = (tmp * getTempCoefficient(unit)) + getTempRevision(unit);

            // With digit 1 this rounds to a whole number, half away from zero: 21.5 gives 22 and
            // -21.5 gives -22. ToString() applies no decimal format.
            return (temp > 0 ? Math.Floor(temp * digit + 0.5) / digit : Math.Ceiling(temp * digit - 0.5) / digit).ToString();
        }

        public string getDriveSignal(float val)
        {
            //四捨五入する桁数
            double dbp = val * 100;
            double digit = Math.Pow(10, 2);
            // Fraction to percent, two decimals, rounded half away from zero.
            return (dbp > 0 ? Math.Floor(dbp * digit + 0.5) / digit : Math.Ceiling(dbp * digit - 0.5) / digit).ToString("F2");
        }

        public string getCurrentValue(float current)
        {
            double dbc = current * 100;
            double digit = Math.Pow(10, 2);
            // Same percent rounding as getDriveSignal, applied to the current value.
            return (dbc > 0 ? Math.Floor(dbc * digit + 0.5) / digit : Math.Ceiling(dbc * digit - 0.5) / digit).ToString("F2");
        }

        public string getTempName(int unit)
        {
            ArrayList arlst = (ArrayList)app_.getAttribute(AVPConstant.APPLICATION_TEMP_AVP_UNIT);
            // Name taken from the list getDefaultTempUnit stores. unit indexes that list, not
            // APPLICATION_UNITS.
            return ((CABST.UnitTemp)arlst[unit]).selriniaName;
        }


        /// <summary>
        /// 温度単位に関する情報を取得
        /// </summary>
        /// <param name="unitTemp">出力用：システム共通リソースの温度単位名前リスト</param>
        /// <param name="curUnit">出力用：システム共通リソースの現状単位設定値</param>
        public void getUnitTempInfo(out string[] unitTemp, out CABST.UnitTemp curUnit)
        {
            string unitName = "";
            ArrayList allTempUnit = (ArrayList)app_.getAttribute(CABST.Constant.APPLICATION_TEMP_UNIT);
            ArrayList unitList = new ArrayList();

            // Runs getDefaultTempUnit first. That call rebuilds the AVP temperature list, may
            // update the session's current unit and Unit, and supplies the list that getSelectUnit
            // reads below.
            unitName = getDefaultTempUnit(out unitList);

            unitTemp = new string[unitList.Count];
            for (int i = 0; i < unitList.Count; i++)
            {
                // Names are copied in list order, so each position in unitTemp matches the same
                // index in the stored list.
                unitTemp[i] = ((CABST.UnitTemp)unitList[i]).selriniaName;
            }

            CABST.SessionContext sessContext = app_.getSession();
            CABST.UnitTemp curUnitWk = (CABST.UnitTemp)sessContext.getAttribute(CABST.Constant.SESSION_CURRENT_UNIT_TEMP);

            // A session unit is kept only when its name appears in unitTemp. Otherwise the default
            // name is looked up. If that also fails, for example because the setting was neither
            // "0" nor "1" and the list is empty, getSelectUnit returns a blank UnitTemp.
            if (curUnitWk == null || curUnitWk.selriniaName == null || "".Equals(curUnitWk.selriniaName))
            {
                curUnit = getSelectUnit(unitName);
            }
            else if (getSelectIndex(curUnitWk.selriniaName, unitTemp) == -1)
            {
                curUnit = getSelectUnit(unitName);
            }
            else
            {
                curUnit = curUnitWk;
            }

        }

        /// <summary>
        /// AVPで使用するデフォルトの温度単位を取得する
        /// Mantarayのデフォルトから選択、またはiniファイルの値から
        /// </summary>
        /// <returns></returns>
        public string getDefaultTempUnit(out ArrayList unitList)
        {
            rm = (System.Resources.ResourceManager)app_.getAttribute(CABST.Constant.APPLICATION_DEVICE_RESMNG);
            string langid = ""; //言語
            ArrayList allTempUnit = (ArrayList)app_.getAttribute(AVPConstant.APPLICATION_TEMP_UNIT);
            CABST.SessionContext session = app_.getSession();
            CABST.UnitTemp currentUnit = (CABST.UnitTemp)session.getAttribute(CABST.Constant.SESSION_CURRENT_UNIT_TEMP);

            string unitName = "";
            string unitTemp = "";
            unitList = new ArrayList();
            string[] strwk;

            //言語、単位系、単位を取得
            Hashtable ht = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SYSPRM);
            if (ht != null)
            {
                langid = (string)ht[CABST.Constant.SYSPRM_LANG];
            }

            //AVPで登録している温度単位を取得
            if (ht != null)
            {
                unitTemp = (string)ht[AVPConstant.SYSPRM_UNIT_AVP];
                // A missing or empty setting counts as "0". Without system parameters, unitTemp
                // stays empty and neither branch below runs, which leaves unitList and unitName
                // empty.
                if (unitTemp == null || "".Equals(unitTemp))
                {
                    unitTemp = "0";
                }
            }

            //単位とインデックスの登録
            if (unitTemp.Equals("0"))
            {
                unitName = rm.GetString("10562");    //℃
                strwk = new string[] { rm.GetString("10562") };    //℃
                // getUnitList keeps every entry of the AVP temperature list in the context whose
                // name equals this resource string.
                unitList = getUnitList(allTempUnit, strwk);
            }
            else if (unitTemp.Equals("1"))
            {
                unitName = rm.GetString("10563");    //華氏
                strwk = new string[] { rm.GetString("10563") };    //華氏
                unitList = getUnitList(allTempUnit, strwk);
            }

            //選択中の温度単位を取得及び現在の単位設定値を取得
            bool bFindFound = false;
            for (int i = 0; i < unitList.Count; i++)
            {
                CABST.UnitTemp sUnit = (CABST.UnitTemp)unitList[i];
                // Looks up the session's current unit by name. A match is stored back into the
                // session, and its position becomes Unit. Unit is the same field getCoefficient()
                // uses to index APPLICATION_UNITS.
                if (sUnit.selriniaName.Equals(currentUnit.selriniaName))
                {
                    //セッションスコープに格納されている現状単位設定値を保存する
                    session.setAttribute(CABST.Constant.SESSION_CURRENT_UNIT_TEMP, sUnit);
                    Unit = i;
                    bFindFound = true;
                    break;
                }
            }

            // Without a match, the default unit name is tried. If that is not in the list either,
            // neither the session nor Unit changes.
            if (!bFindFound)
            {
                //未設定だった場合
                for (int i = 0; i < unitList.Count; i++)
                {
                    CABST.UnitTemp sUnit = (CABST.UnitTemp)unitList[i];
                    if (unitName.Equals(sUnit.selriniaName))
                    {
                        session.setAttribute(CABST.Constant.SESSION_CURRENT_UNIT_TEMP, sUnit);
                        Unit = i;
                        break;
                    }
                }
            }

            // Replaces the list that getTempCoefficient, getTempRevision, getTempName and
            // getSelectUnit read, even when the new list is empty.
            app_.setAttribute(AVPConstant.APPLICATION_TEMP_AVP_UNIT, unitList);

            return unitName;
        }

        private ArrayList getUnitList(ArrayList allTempUnit, string[] unitName)
        {
            ArrayList list = new ArrayList();

            //単位リストを抽出
            for (int i = 0; i < unitName.Length; i++)
            {
                string su = unitName[i];
                // The outer loop runs over names, so the result follows name order. Every match is
                // added, so duplicate context entries stay duplicated.
                for (int h = 0; h < allTempUnit.Count; h++)
                {
                    CABST.UnitTemp sUnit = (CABST.UnitTemp)allTempUnit[h];
                    if (sUnit.selriniaName.Equals(su))
                    {
                        list.Add(sUnit);
                    }
                }
            }
            return list;
        }

        public CABST.UnitTemp getSelectUnit(string slctName)
        {
            CABST.UnitTemp retObj = new CABST.UnitTemp();
            ArrayList unitList = (ArrayList)app_.getAttribute(AVPConstant.APPLICATION_TEMP_AVP_UNIT);

            for (int i = 0; i < unitList.Count; i++)
            {
                // String == compares values in C#, and the first match wins. With no match, the
                // blank UnitTemp created above is returned.
                if (((CABST.UnitTemp)unitList[i]).selriniaName == slctName)
                {
                    retObj = (CABST.UnitTemp)unitList[i];
                    break;
                }
            }
            return retObj;
        }

        public int getSelectIndex(string slctName, string[] unitName)
        {
            int index = -1;

            for (int i = 0; i < unitName.Length; i++)
            {
                // Returns the first position holding slctName, or -1 when none does.
                if (unitName[i].Equals(slctName))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }
        #endregion

        #region 基底クラスのメソッドを上書き
        /// <summary>
        /// アプリケーション単位のデータベースに収集データを設定
        /// </summary>
        /// <param name="dedb">収集したデータが入っているハッシュ※KEY:相対アドレス　VALUE:byte型のデータ</param>
        public new void setDatabase(Hashtable dedb)
        {
            //DEデータベースに使用データを格納
            base.setDatabase(dedb);

            //input_zero
            if (dedb.ContainsKey(53))
            {
                // setDatabase is declared new, so this decoding runs only when called through an
                // AVPDatabase-typed reference. A call through the base type runs only the base
                // version.
                input_zero.exp = (byte)dedb[53];
                for (int i = 0; i < 2; i++)
                {
                    // Each FLP value is an exponent byte at its address followed by two mantissa
                    // bytes at the next two addresses, so input_zero takes 53, 54 and 55. Only the
                    // exponent address is checked, so dedb must hold all three; a missing mantissa
                    // key makes the byte unboxing throw.
                    input_zero.mant[i] = (byte)dedb[53 + i + 1]; //exp分配列番号をずらす
                }
            }

            //input_span
            if (dedb.ContainsKey(56))
            {
                // input_span occupies 56–58, directly after input_zero.
                input_span.exp = (byte)dedb[56];
                for (int i = 0; i < 2; i++)
                {
                    input_span.mant[i] = (byte)dedb[56 + i + 1]; //exp分配列番号をずらす
                }
            }

            //shut_lo
            if (dedb.ContainsKey(112))
            {
                // shut_lo occupies 112–114, with shut_hi at 115–117 and limit_lo at 118–120
                // following in three-byte steps.
                shut_lo.exp = (byte)dedb[112];
                for (int i = 0; i < 2; i++)
                {
                    shut_lo.mant[i] = (byte)dedb[112 + i + 1]; //exp分配列番号をずらす
                }
            }

            //shut_hi
            if (dedb.ContainsKey(115))
            {
                shut_hi.exp = (byte)dedb[115];
                for (int i = 0; i < 2; i++)
                {
                    shut_hi.mant[i] = (byte)dedb[115 + i + 1]; //exp分配列番号をずらす
                }
            }

            //limit_lo
            if (dedb.ContainsKey(118))
            {
                limit_lo.exp = (byte)dedb[118];
                for (int i = 0; i < 2; i++)
                {
                    limit_lo.mant[i] = (byte)dedb[118 + i + 1]; //exp分配列番号をずらす
                }
            }

            //p_a_action
            if (dedb.ContainsKey(144))
            {
                // Addresses 144 to 147 are single-byte fields, copied as-is, except that
                // control_conf is normalized below.
                p_a_action = (byte)dedb[144];
            }

            //flow_chara
            if (dedb.ContainsKey(145))
            {
                flow_chara = (byte)dedb[145];
            }

            //valve_chara
            if (dedb.ContainsKey(146))
            {
                valve_chara = (byte)dedb[146];
            }

            //control_conf
            if (dedb.ContainsKey(147))
            {
                control_conf = (byte)dedb[147];
                // lowerBit holds bits 7–3 shifted down, and upperBit holds bits 2–0, the same
                // split that getParam() and getHYS() read later.
                byte lowerBit = (byte)(control_conf & 0xF8);  //[メカニカルグランドパッキン]
                lowerBit = (byte)(lowerBit >> 3);

                byte upperBit = (byte)(control_conf & 0x07);
                // The low three bits survive above 2 only when the upper field is 1, which is the
                // combination getActuatorSize maps to its extra entries.
                if (lowerBit != 0x01 && upperBit > 0x02)
                {
                    // Rebuilds the byte with the low bits cleared. For example, 0x2C (upper 5, low
                    // 4) becomes 0x28, while 0x0C (upper 1, low 4) stays as read.
                    lowerBit = (byte)(lowerBit << 3);
                    upperBit = 0x00;
                    control_conf = (byte)(lowerBit + upperBit);
                }

            }

            //gpid_kp
            if (dedb.ContainsKey(148))
            {
                // The PID values occupy 148–168 in three-byte steps, in the order kp, ti, kd, gpe,
                // gkp, gti, gkd.
                gpid_kp.exp = (byte)dedb[148];
                for (int i = 0; i < 2; i++)
                {
                    gpid_kp.mant[i] = (byte)dedb[148 + i + 1]; //exp分配列番号をずらす
                }
            }

            //gpid_ti
            if (dedb.ContainsKey(151))
            {
                gpid_ti.exp = (byte)dedb[151];
                for (int i = 0; i < 2; i++)
                {
                    gpid_ti.mant[i] = (byte)dedb[151 + i + 1]; //exp分配列番号をずらす
                }
            }

            //gpid_kd
            if (dedb.ContainsKey(154))
            {
                gpid_kd.exp = (byte)dedb[154];
                for (int i = 0; i < 2; i++)
                {
                    gpid_kd.mant[i] = (byte)dedb[154 + i + 1]; //exp分配列番号をずらす
                }
            }

            //gpid_gpe
            if (dedb.ContainsKey(157))
            {
                gpid_gpe.exp = (byte)dedb[157];
                for (int i = 0; i < 2; i++)
                {
                    gpid_gpe.mant[i] = (byte)dedb[157 + i + 1]; //exp分配列番号をずらす
                }
            }

            //gpid_gkp
            if (dedb.ContainsKey(160))
            {
                gpid_gkp.exp = (byte)dedb[160];
                for (int i = 0; i < 2; i++)
                {
                    gpid_gkp.mant[i] = (byte)dedb[160 + i + 1]; //exp分配列番号をずらす
                }
            }


            //gpid_gti
            if (dedb.ContainsKey(163))
            {
                gpid_gti.exp = (byte)dedb[163];
                for (int i = 0; i < 2; i++)
                {
                    gpid_gti.mant[i] = (byte)dedb[163 + i + 1]; //exp分配列番号をずらす
                }
            }

            //gpid_gkd
            if (dedb.ContainsKey(166))
            {
                gpid_gkd.exp = (byte)dedb[166];
                for (int i = 0; i < 2; i++)
                {
                    gpid_gkd.mant[i] = (byte)dedb[166 + i + 1]; //exp分配列番号をずらす
                }
            }
        }

        /// <summary>
        /// 指定した桁数で表示したデータに変える
        /// 表示桁に合わせた数値となる（0を出力しないように）
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="iDigits"></param>
        /// <returns></returns>
        private String ToRoundDown(Double dValue, Int32 iDigits)
        {
            string strDispDigit = "F" + iDigits.ToString();
            double iPowerDigits = System.Math.Pow(10, iDigits);
            double dCoefficient;

            // Truncates toward zero instead of rounding. For example, 12.3456 with 2 digits floors
            // 1234.56 to 1234 and gives "12.34".
            dCoefficient = System.Math.Floor(dValue * iPowerDigits) / iPowerDigits;

            // For values at or below zero, the Floor result is replaced by Ceiling, so -12.3456
            // gives "-12.34" and not "-12.35".
            if (dValue <= 0) dCoefficient = System.Math.Ceiling(dValue * iPowerDigits) / iPowerDigits;
            return dCoefficient.ToString(strDispDigit);
        }

        /// <summary>
        /// 四捨五入して値を返す
        /// </summary>
        /// <param name="dValue">変換対象の数値 </param>
        /// <param name="iDigits">小数点以下の桁数 </param>
        /// <returns>変換された数値の文字列表現</returns>
        private String ToHalfAdjust(Double dValue, Int32 iDigits)
        {
            String strDispDigit = "F" + iDigits;						// 小数点以下の桁数
            double iPowerDigits = Math.Pow(10, iDigits);	// 乗数（べき乗）
            double dCoefficient;							// 係数
            // Rounds half away from zero. For example, 35.125 with 2 digits gives 3512.5 + 0.5 =
            // 3513, so "35.13", and -35.125 takes the Ceiling branch to give "-35.13". Zero also
            // goes through the Ceiling branch.
            dCoefficient = (dValue > 0 ? Math.Floor(dValue * iPowerDigits + 0.5) / iPowerDigits : Math.Ceiling(dValue * iPowerDigits - 0.5) / iPowerDigits); //四捨五入
            return dCoefficient.ToString(strDispDigit);
        }
        #endregion
    }
}
