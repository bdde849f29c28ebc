/*
 * Converts the transmitter values held in the inherited SfnDatabase fields into display strings
 * and doubles in the units the user picks, and turns typed-in display values back into the stored
 * normalized ratios. Each conversion multiplies a stored ratio by its upper range limit (url,
 * pp_url or pt_url) and by a unit factor taken from unit lists in the shared ApplicationContext.
 * Static-pressure values also subtract SCTConstant.GAGE_VALUE for gauge units, and temperature
 * values subtract 273.15 and add a per-unit revision. Many methods read pp_url or pt_url from the
 * SCTDatabase stored in the session's current form, but take the other fields from this instance.
 * Bit fields such as de_conf1, lfcm and the status bytes are decoded into resource strings or
 * small integers.
 */
using System;
using System.Collections;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.SCT {
    /// <summary>
    /// Summary description for SCTDatabase.
    /// </summary>
    public class SCTDatabase : Selrinia.Comm.Datalink.SFNComm.SfnDatabase {
        /// <summary>
        /// Relative paths of the status-message CSV files; getStatus appends one of them to the
        /// directory of this assembly's first module and picks between them by the system-parameter
        /// language.
        /// </summary>
        private const string FILEJP = "\\STATUS\\dstj_mv\\status_jp.csv";
        private const string FILEUS = "\\STATUS\\dstj_mv\\status_us.csv";

        /// <summary>
        /// Process-wide context shared by every method: it holds the unit lists (keyed by
        /// SCTConstant.APPLICATION_UNITS_*), the device ResourceManager and the session that gives
        /// access to the current form's SCTDatabase.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// Indexes into the DP, PP, PT and SV unit lists start at -1. A no-argument coefficient
        /// getter called before the matching Unit_* property is set indexes the ArrayList with -1,
        /// which throws ArgumentOutOfRangeException.
        /// </summary>
        private int unit_DP_ = -1;
        private int unit_PP_ = -1;
        private int unit_PT_ = -1;
        private int unit_SV_ = -1;
        /// <summary>
        /// The ELV and EU selections start at 0, so getCoefficient_ELV() works before Unit_ELV is
        /// set and reads the first entry of the static-pressure list.
        /// </summary>
        private int unit_ELV_ = 0;
        private int unit_EU_ = 0;
        /// <summary>
        /// Cached result of getFomular; it stays -1 until getFomular runs, and no other method in
        /// this class reads it.
        /// </summary>
        private int fomular_ = -1;

        public SCTDatabase() {
        }
        
        /********************************************/

        /// <summary>
        /// 現圧力単位
        /// </summary>
        public int Unit_DP {
            // The setters store any index without a range check; the index is only checked when a
            // no-argument coefficient getter reads the unit list with it.
            set {unit_DP_ = value;}
            get {return unit_DP_;}
        }
        /// <summary>
        /// 静圧圧力単位
        /// </summary>
        public int Unit_PP {
            set {unit_PP_ = value;}
            get {return unit_PP_;}
        }
        /// <summary>
        /// 温度圧力単位
        /// </summary>
        public int Unit_PT {
            set {unit_PT_ = value;}
            get {return unit_PT_;}
        }
        /// <summary>
        /// 温度圧力単位
        /// </summary>
        public int Unit_SV {
            set {unit_SV_ = value;}
            get {return unit_SV_;}
        }
        /// <summary>
        /// 液位高さ単位
        /// </summary>
        public int Unit_ELV {
            set {unit_ELV_ = value;}
            get {return unit_ELV_;}
        }
        /// <summary>
        /// 工業量単位
        /// </summary>
        public int Unit_EU {
            set {unit_EU_ = value;}
            get {return unit_EU_;}
        }

        /********************************************/
        #region 係数の取得
        /// <summary>
        /// 係数の変更
        /// 現圧力(LRV URV)
        /// </summary>
        /// <returns>単位の乗数</returns>
        public double getCoefficient_DP(){
            // Uses the stored Unit_DP index, so the result follows whatever unit the screen last
            // selected; the overload below takes the index explicitly and is the one to use when
            // converting for a unit that is not yet stored.
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
            return ((Unit)units[unit_DP_]).selriniaMultiplier;
        }
        /// <summary>
        /// Same lookup as above with a caller-given index; an index outside the list makes the
        /// ArrayList indexer throw rather than fall back to a default.
        /// </summary>
        public double getCoefficient_DP(int unit) {
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
            return ((Unit) units[unit]).selriniaMultiplier;
        }

        /// <summary>
        /// 係数の変更
        /// 静圧(LRV URV)
        /// </summary>
        /// <returns>単位の乗数</returns>
        public double getCoefficient_PP() {
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            return ((Unit) units[unit_PP_]).selriniaMultiplier;
        }
        public double getCoefficient_PP(int unit) {
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            return ((Unit) units[unit]).selriniaMultiplier;
        }

        /// <summary>
        /// 係数の変更
        /// 温度圧力
        /// </summary>
        /// <returns>単位の換算係数</returns>
        public double getCoefficient_PT() {
            // Temperature units are UnitTemp entries and supply a multiplier (selriniaCoefficient)
            // used together with getRevision_PT's additive offset, so a temperature conversion is
            // always value * coefficient + revision.
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
            return ((UnitTemp)units[unit_PT_]).selriniaCoefficient;
        }
        public double getCoefficient_PT(int unit) {
            ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
            return ((UnitTemp)units[unit]).selriniaCoefficient;
        }

        /// <summary>
        /// 係数の變更
        /// 液位高さ
        /// </summary>
        /// <returns>単位の乗数</returns>
        public double getCoefficient_ELV() {
            // Level height has no list of its own: both ELV overloads read the static-pressure
            // list with the ELV index, matching getUnitIndex_ELV and getUnitName_ELV, which look
            // entries up by selriniaSubname in that same list.
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            return ((Unit)units[unit_ELV_]).selriniaMultiplier;
        }
        public double getCoefficient_ELV(int unit) {
            ArrayList units = (ArrayList) app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            return ((Unit)units[unit]).selriniaMultiplier;
        }

        /// <summary>
        /// 調整値の取得
        /// 温度圧力単位
        /// </summary>
        /// <returns>単位の調整値</returns>
        public double getRevision_PT(){
            // Additive offset applied after the coefficient in every temperature conversion; the
            // inverse conversions subtract it first, before dividing by the coefficient.
            ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
            return ((UnitTemp)units[unit_PT_]).selriniaRevision;

        }
        public double getRevision_PT(int unit){
            ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
            return ((UnitTemp)units[unit]).selriniaRevision;

        }
        /// <summary>
        /// 係数の取得
        /// プロセス温度単位
        /// </summary>
        /// <returns>単位の換算係数</returns>
        public double getCoefficient_SV(int unit){
            // Process temperature (SV) uses its own UnitTemp list, separate from the PT list, and
            // only has index-taking overloads.
            ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_SV);
            return ((UnitTemp)units[unit]).selriniaCoefficient;

        }
        /// <summary>
        /// 調整値の取得
        /// プロセス温度単位
        /// </summary>
        /// <returns>単位の調整値</returns>
        public double getRevision_SV(int unit){
            ArrayList units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_SV);
            return ((UnitTemp)units[unit]).selriniaRevision;

        }
        #endregion
        /********************************************/
        #region 各項目の値を取得
        
        /// <summary>
        /// 出力を取得
        /// 差圧の出力と液位高さの出力
        /// </summary>
        /// <param name="ot">⇒SCT⇒UT</param>
        /// <returns>単位の調整値</returns>
        public string getOutput(float ot){
            // Formats an output ratio as a percent with two decimals, or SCTConstant.OVER_FLOW
            // outside ±199.97.
            string val = "";
            double devRate = Math.Pow(10, 2);//下２桁を四捨五入する為
            double tmp;
            double dispValue;
            // ot * 100 is a float multiplication before the widening to double, so the percent
            // carries float precision; for example 0.5f becomes 50.0.
            tmp = ot * 100;

            double result;
            // Rounds half away from zero at the second decimal: 12.345 becomes 1234.5, then
            // Floor(1235.0) / 100 = 12.35; -12.345 becomes Ceiling(-1235.0) / 100 = -12.35. Zero
            // takes the negative branch, as Ceiling(-0.5) is zero.
            if (tmp > 0){
                result = tmp * devRate;
                dispValue = Math.Floor(result + 0.5) / devRate;
            }else{
                result = tmp * devRate;
                dispValue = Math.Ceiling(result - 0.5) / devRate;
            }
            // A ratio of 2.0 gives 200.00, which lies outside the window and is shown as
            // OVER_FLOW; 1.9997 gives 199.97 and still prints.
            if (-199.97 <= dispValue && dispValue <= 199.97){
                val = dispValue.ToString("F2");
            }else{
                val = SCTConstant.OVER_FLOW;
            }
            return val;
        }


        /// <summary>
        /// 現圧力LRVの取得
        /// </summary>
        /// <param name="inp">圧力入力[SCT内部単位に変換]</param>
        /// <returns>LRVの取得</returns>
        public string getInput_DP(float inp){
            // Turns a differential-pressure ratio from the device into a display string: ratio *
            // url * unit factor of the stored Unit_DP. With url 2.0, factor 10 and ratio 0.25 the
            // value is 5.0.
            FLP tmp = new FLP();
            return tmp.Convert2SFNString((double)(inp * url.FLP2Double() * getCoefficient_DP()));
        }


        /// <summary>
        /// Same scaling with an explicit unit index; unlike getInput_PP, this reads url from this
        /// instance, not from the session database.
        /// </summary>
        public string getInput_DP(int unit, float inp)
        {
            FLP tmp = new FLP();
            return tmp.Convert2SFNString((double)(inp * url.FLP2Double() * getCoefficient_DP(unit)));
        }

        /// <summary>
        /// 現圧力LRVの取得
        /// </summary>
        /// <param name="pp_inp">圧力入力[SCT内部単位に変換]</param>
        /// <returns>LRVの取得</returns>
        public string getInput_PP(int unit, float pp_inp)
        {
            string ret = "";
            int index = 0;

            //セッション取得
            SessionContext ssCon = app_.getSession();
            // The session's current form carries its own SCTDatabase; its pp_url is used below,
            // while every other value comes from arguments or this instance.
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            FLP tmp = new FLP();

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // The absolute/gauge choice here follows the stored Unit_PP compared with the
            // language-dependent boundary (SCTConstant.UNIT_ABS for Japanese, UNIT_GAGE
            // otherwise), and the factor comes from the unit argument.
            if (Unit_PP < index){
                // Absolute branch: ratio * pp_url * factor. With pp_inp 0.5 and pp_url 2.0 the
                // base value is 1.0 before the unit factor.
                ret = tmp.Convert2SFNString(pp_inp * (double)db.pp_url.FLP2Double() * getCoefficient_PP(unit));
            }else{
                // Gauge branch: GAGE_VALUE is subtracted in base units before the unit factor, so
                // the same 1.0 becomes (1.0 - GAGE_VALUE) * factor.
                ret = tmp.Convert2SFNString(((pp_inp * (double)db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit));
            }
            return ret;

        }


        //温度圧力は入力はUTなので単純に取得
        public string getInput_PT(int unit, float pt_inp)
        {
            // Converts a temperature ratio using the session database's pt_url as the kelvin-scale
            // range.
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            string ret = "";

            // ratio * pt_url gives a kelvin value; subtracting 273.15 gives Celsius, which is then
            // scaled and offset for the chosen unit. For example 0.75 * 400 = 300, minus 273.15 =
            // 26.85 with factor 1 and revision 0.
            double tmpFLP = (((double)pt_inp * (double)db.pt_url.FLP2Double() - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);
            ret = getDisplayPT(tmpFLP);
            return ret;
        }

        /// <summary>
        /// 機種情報を取得する
        /// </summary>
        /// <returns>機種情報</returns>
        public string getConformity()
        {
            // Chooses between two device resource strings by the conf_damp threshold of 128;
            // getDisplay, getCutoff, getDropout and getFlowMode use the same split, and getDamping
            // masks conf_damp with 0x7F.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            string conformity = "";

            //接続機種ではデバイスリソースマネージャから取得
            if (this.conf_damp < 128)
            {
                conformity = rm.GetString("10208");
            }
            else if (this.conf_damp >= 128)
            {
                conformity = rm.GetString("10254");
            }
            return conformity;
        }

        /// <summary>
        /// 表示を取得する
        /// </summary>
        /// <returns>表示</returns>
        public string getDisplay()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string display = "";

            // Result depends on the software version in sw_ver: 119 and 120-or-above take
            // different paths, and any other version returns an empty string.
            if (this.sw_ver == 119)
            {
                if (getConformity().Equals(rm.GetString("10254")))
                {
                    display = rm.GetString("10209");
                }
                else
                {
                    display = rm.GetString("10208");
                }
            }
            else if (this.sw_ver >= 120)
            {
                // From version 120 on, a conf_damp of 128 or more (detected through the string
                // getConformity returns) still wins over bit 0 of m720stat, which chooses between
                // the two other strings.
                if (getConformity().Equals(rm.GetString("10254")))
                {
                    display = rm.GetString("10209");
                }
                else if ((this.m720stat & 0x01) == 0)
                {
                    display = rm.GetString("10208");
                }
                else if ((this.m720stat & 0x01) == 1)
                {
                    display = rm.GetString("10210");
                }

            }

            return display;

        }

        /// <summary>
        /// 表示単位を取得する
        /// </summary>
        /// <returns>表示単位</returns>
        public string getDispUnit()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string dispUnit = "";
            // Decides whether the display shows an engineering unit: version 119 infers it from
            // the eu code, version 120 and later read bit 7 of m720stat.
            if (this.sw_ver == 119)
            {
                // This set of eu codes is the same set that getUnitName_EU(byte) maps to names; a
                // code added to one list must be added to the other, or it shows as an engineering
                // unit without a name or the other way round.
                if (this.eu == 30 || this.eu == 31 ||
                    this.eu == 32 || this.eu == 33 ||
                    this.eu == 41 || this.eu == 42 ||
                    this.eu == 43 || this.eu == 44 ||
                    this.eu == 45 || this.eu == 46 ||
                    this.eu == 51 || this.eu == 52 ||
                    this.eu == 53 || this.eu == 54 ||
                    this.eu == 55 || this.eu == 70 ||
                    this.eu == 71 || this.eu == 72 ||
                    this.eu == 73 || this.eu == 74 ||
                    this.eu == 75 || this.eu == 76 ||
                    this.eu == 77 || this.eu == 80 ||
                    this.eu == 81 || this.eu == 82 ||
                    this.eu == 83 || this.eu == 84 ||
                    this.eu == 85 || this.eu == 86 ||
                    this.eu == 87 || this.eu == 88 ||
                    this.eu == 89 || this.eu == 90 ||
                    this.eu == 91 || this.eu == 92 ||
                    this.eu == 93 || this.eu == 94 ||
                    this.eu == 95 || this.eu == 128 ||
                    this.eu == 129 || this.eu == 130 ||
                    this.eu == 131 || this.eu == 181 ||
                    this.eu == 182 || this.eu == 183 ||
                    this.eu == 184 || this.eu == 185 ||
                    this.eu == 186 || this.eu == 187 ||
                    this.eu == 188 || this.eu == 189 ||
                    this.eu == 190 || this.eu == 191 ||
                    this.eu == 192 || this.eu == 193 ||
                    this.eu == 194 || this.eu == 195 ||
                    this.eu == 196 || this.eu == 197
                )
                {
                    dispUnit = rm.GetString("20198");
                }
                else
                {
                    dispUnit = rm.GetString("10013");
                }
            }
            else if (this.sw_ver >= 120)
            {
                // Bit 7 of m720stat: 0 gives the non-EU string, 1 the EU string; since the masked
                // bit is 0 or 1, one of the two branches always runs.
                if (((this.m720stat & 0x80) >> 7) == 0)
                {
                    dispUnit = rm.GetString("10013");
                }
                else if (((this.m720stat & 0x80) >> 7) == 1)
                {
                    dispUnit = rm.GetString("20199");
                }
            }
            return dispUnit;
        }

        public void getEuData(out string euhi, out string eulo)
        {
            // Both outputs start at the same placeholder string and are replaced by the device's
            // EU high/low values only when getDispUnit reports the EU string for the current
            // version.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            euhi = rm.GetString("10212");
            eulo = rm.GetString("10212");

            // Version 119 and version 120-or-above compare against different resource strings
            // ("20198" and "20199"), matching the strings getDispUnit returns for each version.
            if (this.sw_ver == 119)
            {
                //工業量の場合のみ取得
                if (getDispUnit().Equals(rm.GetString("20198")))
                {
                    //工業量(High)の取得
                    euhi = getEuHi();
                    eulo = getEuLo();
                }
            }
            else if (this.sw_ver >= 120)
            {
                //工業量の場合のみ取得
                if (getDispUnit().Equals(rm.GetString("20199")))
                {
                    euhi = getEuHi();
                    eulo = getEuLo();
                }
            }
        }
        /// <summary>
        /// 単位・係数の取得
        /// カットオフ値
        /// </summary>
        /// <returns></returns>
        public string getCutoff(){
            // Returns the low-flow cutoff value as a two-decimal percent, a placeholder when
            // conf_damp is under 128, or a separate string when lfcm is 0xFF.
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            string val = "";

            if (this.conf_damp < 128)
            {
                val = rm.GetString("10212");
            }
            else if (this.conf_damp >= 128)
            {
                //カットオフ値最小値で表示
                if (this.lfcm == 0xFF)
                {
                    // lfcm = 0xFF is checked before lfcv is read, so a device reporting 0xFF never
                    // has its cutoff value formatted.
                    val = rm.GetString("10213");
                }
                else
                {
                    double devRate = Math.Pow(10, 2);

                    // Same rounding and ±199.97 window as getOutput: an lfcv ratio of 0.0123 gives
                    // 1.23 after scaling and rounding.
                    double tmp = this.lfcv.FLP2Double() * 100;
                    double dispValue;

                    double result;
                    if (tmp > 0)
                    {
                        result = tmp * devRate;
                        dispValue = Math.Floor(result + 0.5) / devRate;
                    }
                    else
                    {
                        result = tmp * devRate;
                        dispValue = Math.Ceiling(result - 0.5) / devRate;
                    }

                    if (-199.97 <= dispValue && dispValue <= 199.97)
                    {
                        val = dispValue.ToString("F2");
                    }
                    else
                    {
                        val = SCTConstant.OVER_FLOW;
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// 単位・係数の取得
        /// カットオフの有無
        /// </summary>
        /// <returns></returns>
        public string getDropout(){
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            string val = "";
            // Bit 0 of lfcm chooses the dropout string; the 0xFF check below runs first because
            // 0xFF also has bit 0 set.
            byte mode = (byte)(this.lfcm & 0x01);

            if (this.conf_damp < 128)
            {
                val = rm.GetString("10212");
            }
            else if (this.conf_damp >= 128)
            {
                // With conf_damp at or above 128, lfcm 0xFF and bit 0 set both give "10208", and
                // bit 0 clear gives "10214"; for example lfcm 0x02 gives "10214".
                if (lfcm == 0xFF)
                {
                    val = rm.GetString("10208");
                }
                else if (mode == 0x00)
                {
                    val = rm.GetString("10214");
                }
                else if (mode == 0x01)
                {
                    val = rm.GetString("10208");
                }
            }
            return val;
        }

        /// <summary>
        /// 単位・係数の取得
        /// カットオフの種類
        /// </summary>
        /// <returns></returns>
        public string getFlowMode()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            string val = "";
            // Bit 1 of lfcm selects the flow mode; lfcm 0xFF is handled first and yields the same
            // string as bit 1 clear, so 0x02 gives "10258" while 0xFF gives "10215".
            byte lfcmVal = (byte)(this.lfcm & 0x02);
            if (this.conf_damp < 128)
            {
                val = rm.GetString("10212");
            }
            else if (this.conf_damp >= 128)
            {
                if (lfcm == 0xFF)
                {
                    val = rm.GetString("10215");
                }
                else if (lfcmVal == 0x00)
                {
                    val = rm.GetString("10215");
                }
                else if (lfcmVal == 0x02)
                {
                    val = rm.GetString("10258");
                }
            }
            return val;
        }


        /// <summary>
        /// 補正値の取得
        /// </summary>
        /// <param name="con">補正値</param>
        /// <returns></returns>
        public string getCompCoef(float con)
        {
            // Only widens the float and formats it through FLP.Convert2SFNString, with no unit
            // scaling.
            FLP tmp = new FLP();
            return tmp.Convert2SFNString((double)con);
        }
        /// <summary>
        /// 単位・係数の取得
        /// 現圧力LRVの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public string getLRV(){
            // Lower range value in display units: lrv * url * factor of Unit_DP. With lrv 0.25,
            // url 2.0 and factor 10 this is 5.0.
            FLP tmp = new FLP();
            return tmp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient_DP());
        }

        public string getLRV(int unit)
        {
            FLP tmp = new FLP();
            return tmp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient_DP(unit));
        }


        /// <summary>
        /// Unformatted counterpart of getLRV(int); getValue_LRV divides by the same url * factor to
        /// go back, so 5.0 returns to 0.25 in the example above.
        /// </summary>
        public double getLRVDouble(int unit){
            return this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient_DP(unit);
        
        }

        public double getLRVPPDoulbe(int unit) {

            int index = 0;
            double val = 0;

            // Static-pressure LRV as a double; the range limit comes from the session database
            // while pp_lrv comes from this instance.
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
                // Unlike getInput_PP, the gauge test here uses the unit argument; units at or
                // above the boundary index are gauge and have GAGE_VALUE removed before scaling.
                if (unit < index)
                {
                    val = (this.pp_lrv.FLP2Double() * (double)db.pp_url.FLP2Double()) * getCoefficient_PP(unit);
                }else{
                    val = ((this.pp_lrv.FLP2Double() * (double)db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit);
                }
                return val;
        }

        public double getValue_LRV(int unit, double dt){
            // Inverse of getLRVDouble: divides a display value by url * factor to get the stored
            // ratio.
            return dt / (this.url.FLP2Double() * getCoefficient_DP(unit));
        }

        public double getValue_LRVPP(int unit, double dt){
            int index = 0;
            double val = 0;

            //ｾｯｼｮﾝ取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;
            FLP tmp = new FLP();

            //ｼｽﾌﾟﾚの表示を取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            }
            else
            {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
            // Inverse of the static-pressure forward formula. The absolute case divides by pp_url
            // * factor; the gauge case undoes (x * pp_url - GAGE_VALUE) * factor as (dt / factor +
            // GAGE_VALUE) / pp_url.
            if (unit < index)
            {
                //絶対圧
                val = dt / ((double)db.pp_url.FLP2Double() * getCoefficient_PP(unit));
            }
            else
            {
                //ゲージ圧
                val = ((dt / getCoefficient_PP(unit)) + SCTConstant.GAGE_VALUE) / (double)db.pp_url.FLP2Double();
            }
            return val;

        }

        public double getValue_LRVPT(int unit, double dt){
            //ｾｯｼｮﾝ取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            double val = 0;

            // Inverse of the temperature formula: remove the revision, divide by the coefficient,
            // add 273.15 back to get kelvin, then divide by pt_url. 26.85 with factor 1 and
            // revision 0 gives (26.85 + 273.15) / 400 = 0.75.
            val = (((dt - getRevision_PT(unit)) / getCoefficient_PT(unit) + 273.15) / (double)db.pt_url.FLP2Double());
            return val;

        }


        /// <summary>
        /// 単位・係数の取得
        /// 静圧LRVの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public string getLRV_PP(int unit){
            string tmp_rate = "";
            int index = 0;
            FLP tmp = new FLP();

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // This string variant reads pp_url from this instance, while getLRVPPDoulbe reads it
            // from the session database; both give the same number only when the two agree.
            if (unit < index){
                tmp_rate = tmp.Convert2SFNString(this.pp_lrv.FLP2Double() * (double)(this.pp_url.FLP2Double()) * getCoefficient_PP(unit));
            }else{
                tmp_rate = tmp.Convert2SFNString(((this.pp_lrv.FLP2Double() * (double)(this.pp_url.FLP2Double())) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit));
            }

            return tmp_rate;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 温度圧力LRVの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public string getLRV_PT(int unit){
            string ret = "";

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Same formula as getInput_PT applied to the stored pt_lrv, then formatted by
            // getDisplayPT with one decimal.
            double tmpFLP = (((double)(this.pt_lrv.FLP2Double() * db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);
            ret = getDisplayPT(tmpFLP);

            return ret;
        }

        /// <summary>
        /// Double counterpart of getLRV_PT with no rounding or range check, for callers that
        /// compare or limit the value numerically.
        /// </summary>
        public double getLRVPTDouble(int unit){
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            //レジスタンス・・・・　５(V)/°C
            return (((double)(this.pt_lrv.FLP2Double() * db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);


        }

        /// <summary>
        /// 現圧力URVの取得
        /// </summary>
        /// <returns>URVの取得</returns>
        public string getURV(){
            FLP tmp = new FLP();
            // Upper range value = (lrv + span) * url * factor, as the device stores the span
            // relative to the lower value; lrv 0.25, span 0.5, url 2.0 and factor 10 give 15.0.
            return tmp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient_DP());
        }

        public string getURV(int unit)
        {
            FLP tmp = new FLP();
            return tmp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient_DP(unit));
        }


        public double getURVDouble(int unit){
            // Unformatted counterpart of getURV(int); getValue_SPAN reverses the span part of it.
            return (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient_DP(unit);
        }

        public double getURVPPDouble(int unit){
            
            double val = 0;
            int index; 
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

                // Static-pressure URV with the same absolute/gauge split as the LRV, using (pp_lrv
                // + pp_span) as the ratio.
                if (unit < index){
                    val = ((double)(this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * db.pp_url.FLP2Double()) * getCoefficient_PP(unit);
                }else{
                    val = (((double)(this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit);
                }
                return val;
        }



        public string getLowerDP_LRV(double url_DP){
            // DP lower-range-value limit: -1.5 times the given range limit, formatted with the
            // default double ToString.
            return  (url_DP  *  -1.5).ToString();
        }

        public string getUpperDP_LRV(double url_DP){
                        // Mirror of the lower limit: +1.5 times the range limit.
                        return  (url_DP * 1.5).ToString();
        }
        public string getLowerPP_LRV(int index)
        {
            // Lowest allowed static-pressure LRV: 0 for absolute units, and minus GAGE_VALUE
            // converted to the unit for gauge units, so both describe the same absolute zero.
            int gageIndex = getGageIndex();
            double tmp = 0;

            //最小値の値を取得
            if (index >= gageIndex)
            {
                tmp -= (SCTConstant.GAGE_VALUE * getCoefficient_PP(index));
            }


            return tmp.ToString();
        }
        public string getUpperPP_LRV(double url_PP,int index)
        {
            int gageIndex = getGageIndex();
            // Upper LRV limit is url_PP * 1.5 as passed in; the gauge offset is then subtracted
            // after being scaled by the unit factor.
            double tmp = url_PP * 1.5;

            if (index >= gageIndex)
            {
                tmp -= (SCTConstant.GAGE_VALUE * getCoefficient_PP(index));
            }
            return tmp.ToString();
                       
        }

        public string getLowerDP_URV(double lrv_DP, double url_DP){
            
            // URV limits are centred on the current LRV: with lrv_DP 5 and url_DP 10 they are -10
            // and 20.
            return  (lrv_DP - (url_DP * 1.5)).ToString();
        }

        public string getUpperDP_URV(double lrv_DP, double url_DP){
            return (lrv_DP + (url_DP * 1.5)).ToString(); 
        }

        /// <summary>
        /// 単位・係数の取得
        /// 静圧URVの取得
        /// </summary>
        /// <returns>URVの取得</returns>
        public string getURV_PP(int unit){
            string tmp_rate = "";
            int index = 0;
            FLP tmp = new FLP();

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // String form of getURVPPDouble with the same session pp_url and gauge test on the
            // unit argument.
            if (unit < index){
                tmp_rate = tmp.Convert2SFNString(((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * (double)(db.pp_url.FLP2Double())) * getCoefficient_PP(unit));
            }else{
                tmp_rate = tmp.Convert2SFNString((((this.pp_lrv.FLP2Double() + this.pp_span.FLP2Double()) * (double)(db.pp_url.FLP2Double())) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit));
            }

            return tmp_rate;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 温度圧力URVの取得
        /// </summary>
        /// <returns>URVの取得</returns>
        public string getURV_PT(int unit){
            string ret = "";

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Temperature URV uses (pt_lrv + pt_span) as the ratio, then follows the same
            // kelvin-to-unit steps as the LRV.
            double tmpFLP = (((this.pt_lrv.FLP2Double() + this.pt_span.FLP2Double()) * (double)(db.pt_url.FLP2Double())) - 273.15) * getCoefficient_PT(unit) + getRevision_PT(unit);
            ret = getDisplayPT(tmpFLP);

            return ret;
        }

        /// <summary>
        /// Double form of getURV_PT with no display rounding.
        /// </summary>
        public double getURVPTDouble(int unit){
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;


            //レジスタンス・・・・　５(V)/°C
            return (((this.pt_lrv.FLP2Double() + this.pt_span.FLP2Double()) * (double)(db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);

        
        }

        /// <summary>
        /// 単位・係数の取得
        /// 静圧URLの取得
        /// </summary>
        /// <param name="unit">単位Index</param>
        /// <returns></returns>
        public string getURL_PP(int unit){
            string ret = "";
            int index = 0;
            FLP tmp = new FLP();

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;


            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
            // Range limit in display units; the ratio is implicitly 1. The gauge decision follows
            // the stored Unit_PP, and the factor follows the unit argument.
            if (Unit_PP < index){
                ret = tmp.Convert2SFNString((db.pp_url.FLP2Double()) * getCoefficient_PP(unit));
            }else{
                ret = tmp.Convert2SFNString(((db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit));
            }
            return ret;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 温度圧力URLの取得
        /// </summary>
        /// <param name="unit">単位Index</param>
        /// <returns></returns>
        public string getURL_PT(int unit){
            string ret = "";

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Temperature range limit as a display string: pt_url is already on the kelvin scale,
            // so it is only shifted, scaled and offset.
            double tmpFLP = ((db.pt_url.FLP2Double() - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);
            ret = getDisplayPT(tmpFLP);
            return ret;
        }

        /// <summary>
        /// 変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public double getValue_SPAN(int unit, double dt, double lrv){
            // Turns a displayed URV and LRV into a stored span ratio: both are divided by url *
            // factor and subtracted. Here lrv is a display value, so 15.0 and 5.0 with url 2 and
            // factor 10 give 0.75 - 0.25 = 0.5.
            double wlrv = lrv / (this.url.FLP2Double() * getCoefficient_DP(unit));
            return ((dt / (this.url.FLP2Double() * getCoefficient_DP(unit))) - wlrv);

        }
        /// <summary>
        /// 変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public double getValue_SPANPP(int unit, double dt, double wlrv){
            double val = 0;
            int index;
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;
            FLP tmp = new FLP();

            //ｼｽﾌﾟﾚの表示を取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())) {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
            // Unlike getValue_SPAN, wlrv here is already a stored ratio and is subtracted directly
            // after the displayed upper value is converted back.
            if (unit < index){
                //絶対圧
                val = ((dt / (db.pp_url.FLP2Double() * getCoefficient_PP(unit))) - wlrv);
            }else{
                //ゲージ圧
                val = (((dt / getCoefficient_PP(unit)) + SCTConstant.GAGE_VALUE) / (double)db.pp_url.FLP2Double()) - wlrv;
            }
            return val;
        }

        /// <summary>
        /// 変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public double getValue_SPANPT(int unit, double dt, double lrv){
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            double val = 0;

            // As in getValue_SPANPP, lrv is a stored ratio; only dt goes through the inverse
            // temperature conversion before the subtraction.
            val = ((((dt - getRevision_PT(unit)) / getCoefficient_PT(unit)) + 273.15) / (double)db.pt_url.FLP2Double()) - lrv;
            return val;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public string getSPAN(){
            FLP tmp = new FLP();
            // Span in display units: span * url * factor of the stored Unit_DP, with no offset
            // because it is a difference.
            return tmp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient_DP());
        }

        public double getSPANDouble(){
            return this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient_DP();
        }

        /// <summary>
        /// 単位・係数の取得
        /// 静圧変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public string getSPAN_PP(){
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;
            FLP tmp = new FLP();

            // Static-pressure span uses the session database's pp_span and pp_url and the stored
            // Unit_PP factor; no GAGE_VALUE is subtracted because the offset cancels in a
            // difference.
            return tmp.Convert2SFNString(((double)db.pp_span.FLP2Double() * db.pp_url.FLP2Double() * getCoefficient_PP()));
        }

        /// <summary>
        /// 単位・係数の取得
        /// 温度圧力変位域（SPAN）の取得
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public string getSPAN_PT(int unit){
            string val = "";

            // Temperature span skips the 273.15 shift and the revision, as both cancel between URV
            // and LRV; it equals getURVPTDouble minus getLRVPTDouble when this instance's pt_url
            // matches the session database's.
            double tmp = (this.pt_span.FLP2Double() * this.pt_url.FLP2Double()) * getCoefficient_PT(unit);
            val = getDisplayPT(tmp);
            return val;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 現圧力URLの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public string getURL(){
            FLP tmp = new FLP();
            // DP range limit in the stored unit: url * factor of Unit_DP.
            return tmp.Convert2SFNString(this.url.FLP2Double() * getCoefficient_DP());
        }

        /// <summary>
        /// 伝送器型式表記を取得
        /// </summary>
        /// <returns></returns>
        public string getTypeName()
        {
            string val;

            // Bits 7-6 of type_range give 0, 1 or 2 for the three type labels; 0x40 gives 1, which
            // yields "GP", and 3 (0xC0) yields an empty string.
            int typeRange = (this.type_range & 0xC0) >> 6;

            switch (typeRange)
            {
                case 0:
                    val = "DP";
                    break;
                case 1:
                    val = "GP";
                    break;
                case 2:
                    val = "AP";
                    break;
                default:
                    val = "";
                    break;
            }
            return val;
        
        }

        /// <summary>
        /// 現圧力URLの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public double getURLDouble(int unit){
            // Range limit for an explicit DP unit; the ±1.5 limit helpers take this kind of value
            // as their url_DP argument.
            return this.url.FLP2Double() * getCoefficient_DP(unit);
        }

        /// <summary>
        /// 静圧圧力URLの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public double getURLPPDoule(int unit){
            int index = 0;
            double val = 0;

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // Same absolute/gauge split as the other static-pressure getters, with an implicit
            // ratio of 1 and the unit argument deciding the branch.
            if (unit < index)
            {
                val = db.pp_url.FLP2Double() * getCoefficient_PP(unit);
            }
            else
            {
                val = ((db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP(unit);
            }
            return val;
        }
        /// <summary>
        /// 温度圧力LRLの取得
        /// </summary>
        /// <returns>LRLの取得</returns>
        public string getLRL_PT(int unit){
            string ret = "";

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Lower range limit of temperature, converted the same way as the LRV and formatted by
            // getDisplayPT.
            double tmpFLP = (((double)(this.pt_lrl.FLP2Double() * db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(unit)) + getRevision_PT(unit);
            ret = getDisplayPT(tmpFLP);
            return ret;
        }

        /// <summary>
        /// DE接点モードの取得
        /// </summary>
        /// <returns></returns>
        public int getDEMode(){
            int de_conf1 = 0;
            // Bit 2 of de_conf1 gives 0 or 1; changeDE_ANA toggles the same bit, so each call to
            // it flips this result.
            de_conf1 = (this.de_conf1 & 0x04) >> 2;

            return de_conf1;
        }

        /// <summary>
        /// FS接点モードの取得
        /// </summary>
        /// <returns></returns>
        public int getFSMode(){
            int fs_conf1 = 0;
            // Bits 7-5 of de_conf1 give a value from 0 to 7; 0xA0 yields 5.
            fs_conf1 = (this.de_conf1 & 0xE0) >> 5;

            return fs_conf1;
        }

        /// <summary>
        /// DEの出力形式取得ﾒｿｯﾄﾞ
        /// </summary>
        /// <returns></returns>
        public int getDEFormat()
        {
            int format=0;
            // Returns bit 4 of de_conf1; the switch keeps both values unchanged, so the result is
            // 0 or 1.
            format = (this.de_conf1 & 0x10) >> 4;

            switch (format)
            {
                case 0:
                    //正論理
                    format = 0;
                    break ;
                case 1:
                    //負論理
                    format = 1;
                    break;
                
                
            }
            return format;
        }


        /// <summary>
        /// MT量起点変更判定モード取得ﾒｿｯﾄﾞ
        /// </summary>
        /// <returns></returns>
        public int getMt_NB(){
            int mt_nb = 0;
            // Bits 7-6 of mt give a value from 0 to 3.
            mt_nb = (this.mt & 0xc0) >> 6;

            return mt_nb;
        }

        /// <summary>
        /// 型式レンジのFSビットを取得
        /// </summary>
        /// <returns></returns>
        public int getTypeRange_FS()
        {
            int tr_fs = 0;
            // Bit 4 of type_range, the same byte whose bits 7-6 getTypeName decodes.
            tr_fs = (this.type_range & 0x10) >> 4;

            return tr_fs;
        }


        /// <summary>
        /// バージョンの取得
        /// </summary>
        /// <param name="ver"></param>
        /// <returns></returns>
        public string getVersion(byte ver)
        {
            // Prints the byte in hex and puts a dot between the two nibbles: 0x12 gives "1.2",
            // 0x05 gives "0.5" and 0xAB gives "A.B".
            string verStr = ver.ToString("X");

            if (verStr.Length < 2)
            {
                verStr = "0." + verStr.Substring(0, 1);
            }
            else
            {
                verStr = verStr.Substring(0, 1) + "." + verStr.Substring(1, 1);
            }
            return verStr;
        }

        /// <summary>
        /// 出力上限値取得用メソッド
        /// </summary>
        /// <param name="hi"></param>
        /// <returns></returns>
        public string getOutputLimitHi(float hi)
        {
            FLP tmp = new FLP();
            // Turns an output-limit ratio into a percent before formatting; the multiplication is
            // done in float, so 1.05f gives about 105.
            return tmp.Convert2SFNString((double)(hi * 100));
        }

        /// <summary>
        /// 出力下限値取得用メソッド
        /// </summary>
        /// <param name="lo"></param>
        /// <returns></returns>
        public string getOutputLimitLo(float lo)
        {
            FLP tmp = new FLP();
            return tmp.Convert2SFNString((double)(lo * 100));
        }

        public float getOutputLimitLo()
        {
            // Raw stored output limits as floats, with no percent scaling, unlike the formatting
            // overloads above.
            return (float)this.output_limit_lo.FLP2Double();
        }

        public float getOutputLimitHi()
        {
            return (float)this.output_limit_hi.FLP2Double();
        }


        public string getScratch1()
        {
            // Decodes the whole buffer as ASCII, so any padding bytes stay in the string and bytes
            // above 0x7F become '?'; the same holds for the other three scratch buffers.
            string tmp = Encoding.ASCII.GetString(this.scratch1, 0, this.scratch1.Length);
            return tmp;
        }

        public string getScratch2()
        {
            string tmp = Encoding.ASCII.GetString(this.scratch2, 0, this.scratch2.Length);
            return tmp;
        }


        public string getScratch3()
        {
            string tmp = Encoding.ASCII.GetString(this.scratch3, 0, this.scratch3.Length);
            return tmp;
        }


        public string getScratch4()
        {
            string tmp = Encoding.ASCII.GetString(this.scratch4, 0, this.scratch4.Length);
            return tmp;
        }

        public string getEuLo()
        {
            // Uses the base type's own string formatting of the stored EU low and high values;
            // getEuData is the only caller shown.
            return this.eulo.FLP2SFNString();
        }

        public string getEuHi()
        {
            return this.eyhi.FLP2SFNString();
        }

        /// <summary>
        /// 機内タップ選択方法
        /// </summary>
        public void changeDE_ANA()
        {
            // XOR flips bit 2 of de_conf1 in memory only; getDEMode reads this bit.
            this.de_conf1 ^= 0x04;
        }
        /// <summary>
        /// 制定ダンピング定数取得ﾒｿｯﾄﾞ
        /// </summary>
        /// <returns></returns>
        public string getDamping(){
            string damping="";
            // The low seven bits select one of ten damping steps spaced three codes apart;
            // conf_damp 0x8C masks to 0x0C and gives "1", and any code between the steps gives
            // "-".
            switch (conf_damp & 0x7F)
            {
                case 0x00:
                    damping="0";break;
                case 0x03:
                    damping="0.16";break;
                case 0x06:
                    damping="0.32";break;
                case 0x09:
                    damping="0.48";break;
                case 0x0C:
                    damping="1";break;
                case 0x0F:
                    damping="2";break;
                case 0x12:
                    damping="4";break;
                case 0x15:
                    damping="8";break;
                case 0x18:
                    damping = "16"; break;
                case 0x1B:
                    damping="32";break;
                default:
                    damping="-";break;
            }

            return damping;
        }

        /// <summary>
        /// 機器状態取得ﾒｿｯﾄﾞ
        /// </summary>
        /// <param name="frm"></param>
        /// <returns></returns>
        public ArrayList getStatus(FormBase frm){
            string file = "";
            // The CSV path is built from the directory of this assembly's first module, so the
            // STATUS folder must sit under the folder the module was loaded from.
            string dllPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            Hashtable h = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SYSPRM);
            // The language here comes from the system-parameter table, not from the OS language
            // used elsewhere in this class; with no table the Japanese file is used, and a
            // language that is neither leaves the path empty.
            if (h != null)
            {
                string lang = (string)h[Selrinia.Comm.SFCabst.Constant.SYSPRM_LANG];
                if (lang.Equals(Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP))
                {
                    file = dllPath + FILEJP;
                }
                else if (lang.Equals(Selrinia.Comm.SFCabst.Constant.PRM_LANG_US))
                {
                    file = dllPath + FILEUS;
                }

            }
            else
            {
                file = dllPath + FILEJP;
            }


            Assembly asm2 = this.GetType().Assembly; //自身のアッセンブリ
            ResourceManager resources2 = new ResourceManager(ResourceInfo.getResourceName(), asm2);

            ArrayList text = new ArrayList();
            // Messages are keyed by strings such as "id", "ff", "bN-i" for bit i of a status byte,
            // and "bN-9" for a group heading; a Hashtable returns null for a missing key, so a
            // missing "id" or "ff" adds a null entry.
            Hashtable hash = frm.getCsvMessage(file);
            byte[] status = this.status;
            byte[] status2 = this.status2;
            byte[] status3 = this.status3;

            //検出ﾚｼｵ
            byte [] statusGet=new byte[8]{0x01,0x02,0x4,0x08,0x10,0x20,0x40,0x80};

            //通信ｴﾗｰ
            bool blnDE=false;
            // Bit 2 of gs adds the communication-error message first and counts as a finding,
            // which on its own keeps the "ff" message from being added.
            int stat = this.gs&0x04;
            if(stat==0x04){
                text.Add(hash["id"]);
                blnDE=true;
            }

            bool blnB1 = false;
            // Group one covers status[0] ("b1") and status3[0] ("b7"). Bits are tested from bit 0
            // up; the first bit that has a message adds that byte's heading, and later bits add
            // only indented lines. For example status[0] = 0x05 adds hash["b1-9"], "  " + b1-0 and
            // "  " + b1-2.
            if (status.Length > 0)
            {
                int stat1 = status[0];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b1-" + i.ToString();
                        string addStr = "  ";
                        // A set bit with no entry in the CSV is skipped silently and does not set
                        // the flag, so the heading appears only once a real message follows it.
                        if (!blnB1)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b1-9"]);
                                blnB1 = true;
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }

                    }
                }
            }

            // status3[0] shares blnB1 with status[0], so "b7-9" appears only if status[0] produced
            // no message, and its lines are listed under the "b1-9" heading otherwise.
            if (status3.Length > 0)
            {
                int stat1 = status3[0];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b7-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB1)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b7-9"]);
                                blnB1 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }
            }

            //補正用
            bool blnB2 = false;

            // Group two shares blnB2 across seven bytes in this fixed order: status[1], status[2],
            // status2[0], status3[1], status3[2], status2[1], status2[2]. Only the first byte that
            // yields a message adds its "-9" heading, so reordering these blocks changes which
            // heading is shown.
            if (status.Length > 1)
            {
                int stat1 = status[1];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b2-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b2-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }

            }

            if (status.Length > 2)
            {
                int stat1 = status[2];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b3-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b3-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }
            }

            // The Length checks let shorter status arrays skip the blocks they cannot fill instead
            // of reading past the end.
            if (status2.Length > 0)
            {
                int stat1 = status2[0];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b4-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b4-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }
            }


            if (status3.Length > 1)
            {
                int stat1 = status3[1];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b8-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b8-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }
            }

            if (status3.Length > 2)
            {
                int stat1 = status3[2];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b9-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b9-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }
            }

            if (status2.Length > 1)
            {
                int stat1 = status2[1];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b5-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b5-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }

            }

            if (status2.Length > 2)
            {
                int stat1 = status2[2];
                for (int i = 0; i < statusGet.Length; i++)
                {
                    int tmpStat = stat1 & statusGet[i];
                    if (tmpStat == statusGet[i])
                    {
                        string key = "b6-" + i.ToString();
                        string addStr = "  ";
                        if (!blnB2)
                        {
                            if (hash.ContainsKey(key))
                            {
                                text.Add(hash["b6-9"]);
                                blnB2 = true;

                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                        else
                        {
                            if (hash.ContainsKey(key))
                            {
                                addStr += (string)hash[key];
                                text.Add(addStr);
                            }
                        }
                    }
                }

            }

            // "ff" is the fallback line, added only when no communication error and neither group
            // produced a message.
            if (!blnDE && !blnB1 && !blnB2)
            {
                text.Add(hash["ff"]);
            }

            return text;

        }

        /// <summary>
        /// 設定されている接続機種のUnitを取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnit</returns>
        public Unit getUnitInfo_DP(string unitName)
        {
            // Linear search by display name; with no match the caller gets a new empty Unit, not
            // null, so a missing name cannot be told apart from a real entry by null checks.
            Unit info = new Unit();
            string name = "";

            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
            for (int i = 0; i < unit.Count; i++)
            {
                name = ((Unit)unit[i]).selriniaName;

                if (name == unitName)
                {
                    info = (Unit)unit[i];
                    break;
                }

            }

            return info;
        }



        /// <summary>
        /// 設定されている接続機種のUnitを取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnit</returns>
        public Unit getUnitInfo_PP(string unitName)
        {
            // Same search over the static-pressure list; the first entry with an equal name wins
            // if names repeat.
            Unit info = new Unit();
            string name = "";

            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            for (int i = 0; i < unit.Count; i++)
            {
                name = ((Unit)unit[i]).selriniaName;

                if (name == unitName)
                {
                    info = (Unit)unit[i];
                    break;
                }

            }

            return info;
        }

        /// <summary>
        /// 注意・警告
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public string getTemp(int unit, float tmp){
            string val = "";
            double tmpVal=0;

            // No 273.15 shift here: the given temperature is only scaled and offset, so it must
            // already be in the base temperature scale the PT coefficients start from.
            tmpVal = (double)(tmp *getCoefficient_PT(unit) + getRevision_PT(unit));
            val = getDisplayPT(tmpVal);
            return val;
        
        }

        /// <summary>
        /// 現在のプロセス
        /// </summary>
        /// <returns>SPAN値の取得</returns>
        public string getSVTemp(int unit, float val){
            string dispVal = "";
            double tmp = 0;

            // Process temperature uses the SV list, is rounded by Util.toHalfAdjust to one decimal
            // and printed with F1, with values outside ±199.97 shown as OVER_FLOW.
            tmp = ((double)val) * getCoefficient_SV(unit) + getRevision_SV(unit);
            tmp = Util.toHalfAdjust(tmp, 1);
            if (-199.97 <= tmp && tmp <= 199.97){
                dispVal = tmp.ToString("F1");
            }else{
                dispVal = SCTConstant.OVER_FLOW;
            }
            return dispVal;
            
        }

        /// <summary>
        /// 設定されている接続機種のUnit温度を取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnit</returns>
        public UnitTemp getUnitInfo_PT(string unitName)
        {
            UnitTemp info = new UnitTemp();
            string name = "";

            // This lookup reads the list stored under Constant.APPLICATION_TEMP_UNIT, while
            // getUnitIndex_PT and the coefficient getters read SCTConstant.APPLICATION_UNITS_PT.
            ArrayList unit = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
            for (int i = 0; i < unit.Count; i++)
            {
                name = ((UnitTemp)unit[i]).selriniaName;

                if (name == unitName)
                {
                    info = (UnitTemp)unit[i];
                    break;
                }

            }

            return info;
        }

        /// <summary>
        /// 設定されている接続機種のUnitの配列番号を取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnitIndex</returns>
        public int getUnitIndex_DP(string unitName)
        {
            // Returns 0 when the name is not found, the same value as a match on the first entry;
            // callers cannot tell a miss from the first unit.
            int index = 0;
            string name = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);

            for (int i = 0; i < unit.Count; i++)
            {
                name = ((Unit)unit[i]).selriniaName;

                if (name == unitName)
                {
                    index = i;
                    break;
                }

            }

            return index;
        }
        /// <summary>
        /// 設定されている接続機種のUnitの配列番号を取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnitIndex</returns>
        public int getUnitIndex_PP(string unitName)
        {
            int index = 0;
            string name = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);

            for (int i = 0; i < unit.Count; i++)
            {
                name = ((Unit)unit[i]).selriniaName;

                if (name == unitName)
                {
                    index = i;
                    break;
                }

            }

            return index;
        }
        /// <summary>
        /// 設定されている接続機種のUnitの配列番号を取得する
        /// </summary>
        /// <returns>設定されている接続機種のUnitIndex</returns>
        public int getUnitIndex_PT(string unitName)
        {
            int index = 0;
            string name = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);

            for (int i = 0; i < unit.Count; i++)
            {
                name = ((UnitTemp)unit[i]).selriniaName;

                if (name == unitName)
                {
                    index = i;
                    break;
                }

            }

            return index;
        }

        public int getUnitIndex_ELV(string unitName)
        {
            int index = 0;
            string name = "";
            // Level units match on selriniaSubname in the static-pressure list, the same field
            // getUnitName_ELV returns, so the two map back and forth.
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);

            for (int i = 0; i < unit.Count; i++)
            {
                name = ((Unit)unit[i]).selriniaSubname;

                if (name == unitName)
                {
                    index = i;
                    break;
                }

            }

            return index;
        }

        public int getUnitIndex_EU(string unitName)
        {
            int index = 0;
            string name = "";
            // Engineering-unit lookup by name in the EU list, with 0 for no match as in the other
            // index lookups.
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_EU);

            for (int i = 0; i < unit.Count; i++)
            {
                name = ((UnitEU)unit[i]).selriniaName;

                if (name == unitName)
                {
                    index = i;
                    break;
                }

            }


            return index;
        }

        /// <summary>
        /// 設定されている名称を取得する
        /// </summary>
        /// <returns>
        /// 設定されている接続機種のUnitName
        /// </returns>
        public string getUnitName_DP(int index)
        {
            string unitName = "";
            // No range clamp: an index outside the DP list matches nothing and returns an empty
            // string, while the PP, ELV, PT and SV variants fall back to entry 0.
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((Unit)unit[i]).selriniaName;
                    break;
                }
            }

            return unitName;
        }
        /// <summary>
        /// 設定されている名称を取得する
        /// </summary>
        /// <returns>
        /// 設定されている接続機種のUnitName
        /// </returns>
        public string getUnitName_PP(int index)
        {
            string unitName = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            // An index at or past the end is reset to 0, so a stale high index shows the first
            // unit's name; a negative index still matches nothing and returns an empty string.
            if (unit.Count <= index)
            {
                index = 0;
            }

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((Unit)unit[i]).selriniaName;
                    break;
                }
            }

            return unitName;
        }

        public string getUnitName_ELV(int index)
        {
            string unitName = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            if (unit.Count <= index)
            {
                index = 0;
            }

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((Unit)unit[i]).selriniaSubname;
                    break;
                }
            }

            return unitName;
        }





        /// <summary>
        /// 設定されている名称を取得する
        /// </summary>
        /// <returns>
        /// 設定されている接続機種のUnitName
        /// </returns>
        public string getUnitName_PT(int index)
        {
            string unitName = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
            if (unit.Count <= index)
            {
                index = 0;
            }

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((UnitTemp)unit[i]).selriniaName;
                    break;
                }
            }

            return unitName;
        }


        /// <summary>
        /// 設定されている名称を取得する
        /// </summary>
        /// <returns>
        /// 設定されているプロセス温度のUnitName
        /// </returns>
        public string getUnitName_SV(int index)
        {
            string unitName = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_SV);
            if (unit.Count <= index)
            {
                index = 0;
            }

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((UnitTemp)unit[i]).selriniaName;
                    break;
                }
            }

            return unitName;
        }

        public string getUnitName_EU(int index)
        {
            string unitName = "";
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_EU);

            for (int i = 0; i < unit.Count; i++)
            {
                if (i == index)
                {
                    unitName = ((UnitEU)unit[i]).selriniaName;
                    break;
                }
            }

            return unitName;
        }

        /// <summary>
        /// チップにセットされている工業単位コードを取る
        /// </summary>
        /// <returns></returns>
        public byte getUnitCode_EU(string unitName)
        {
            // Starts from the device's current eu code so that an unknown name leaves the code
            // unchanged; otherwise it returns the code stored with the named EU entry, cast to a
            // byte.
            byte code = this.eu;
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_EU);

            for (int i = 0; i < unit.Count; i++)
            {
                if (((UnitEU)unit[i]).selriniaName.Equals(unitName))
                {
                    code = (byte)((UnitEU)unit[i]).selriniaCode;
                    break;
                }
            }
            return code;
        }


        /// <summary>
        /// 工業量単位を取得する
        /// </summary>
        /// <returns>
        /// 設定されている接続機種のUnitName
        /// </returns>
        public string getUnitName_EU(byte eu)
        {
            string unitName = "";
            ApplicationContext ctx = ApplicationContext.GetInstance();
            ResourceManager rm = (ResourceManager)ctx.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // Each supported eu code maps to its own device resource string; codes not listed
            // leave the name empty. The case labels match the code set in getDispUnit.
            switch (eu)
            {
                case 30:
                    unitName = rm.GetString("20205");
                    break;
                case 31:
                    unitName = rm.GetString("20206");
                    break;
                case 32:
                    unitName = rm.GetString("20207");
                    break;
                case 33:
                    unitName = rm.GetString("20208");
                    break;
                case 41:
                    unitName = rm.GetString("20209");
                    break;
                case 42:
                    unitName = rm.GetString("20210");
                    break;
                case 43:
                    unitName = rm.GetString("20211");
                    break;
                case 44:
                    unitName = rm.GetString("20212");
                    break;
                case 45:
                    unitName = rm.GetString("20213");
                    break;
                case 46:
                    unitName = rm.GetString("20214");
                    break;
                case 51:
                    unitName = rm.GetString("20215");
                    break;
                case 52:
                    unitName = rm.GetString("20216");
                    break;
                case 53:
                    unitName = rm.GetString("20217");
                    break;
                case 54:
                    unitName = rm.GetString("20218");
                    break;
                case 55:
                    unitName = rm.GetString("20219");
                    break;
                case 70:
                    unitName = rm.GetString("20220");
                    break;
                case 71:
                    unitName = rm.GetString("20221");
                    break;
                case 72:
                    unitName = rm.GetString("20222");
                    break;
                case 73:
                    unitName = rm.GetString("20223");
                    break;
                case 74:
                    unitName = rm.GetString("20224");
                    break;
                case 75:
                    unitName = rm.GetString("20225");
                    break;
                case 76:
                    unitName = rm.GetString("20226");
                    break;
                case 77:
                    unitName = rm.GetString("20227");
                    break;
                case 80:
                    unitName = rm.GetString("20228");
                    break;
                case 81:
                    unitName = rm.GetString("20229");
                    break;
                case 82:
                    unitName = rm.GetString("20230");
                    break;
                case 83:
                    unitName = rm.GetString("20231");
                    break;
                case 84:
                    unitName = rm.GetString("20232");
                    break;
                case 85:
                    unitName = rm.GetString("20233");
                    break;
                case 86:
                    unitName = rm.GetString("20234");
                    break;
                case 87:
                    unitName = rm.GetString("20235");
                    break;
                case 88:
                    unitName = rm.GetString("20236");
                    break;
                case 89:
                    unitName = rm.GetString("20237");
                    break;
                case 90:
                    unitName = rm.GetString("20238");
                    break;
                case 91:
                    unitName = rm.GetString("20239");
                    break;
                case 92:
                    unitName = rm.GetString("20240");
                    break;
                case 93:
                    unitName = rm.GetString("20241");
                    break;
                case 94:
                    unitName = rm.GetString("20242");
                    break;
                case 95:
                    unitName = rm.GetString("20243");
                    break;
                case 128:
                    unitName = rm.GetString("20244");
                    break;
                case 129:
                    unitName = rm.GetString("20245");
                    break;
                case 130:
                    unitName = rm.GetString("20246");
                    break;
                case 131:
                    unitName = rm.GetString("20247");
                    break;
                case 181:
                    unitName = rm.GetString("20248");
                    break;
                case 182:
                    unitName = rm.GetString("20249");
                    break;
                case 183:
                    unitName = rm.GetString("20250");
                    break;
                case 184:
                    unitName = rm.GetString("20251");
                    break;
                case 185:
                    unitName = rm.GetString("20252");
                    break;
                case 186:
                    unitName = rm.GetString("20253");
                    break;
                case 187:
                    unitName = rm.GetString("20254");
                    break;
                case 188:
                    unitName = rm.GetString("20255");
                    break;
                case 189:
                    unitName = rm.GetString("20256");
                    break;
                case 190:
                    unitName = rm.GetString("20257");
                    break;
                case 191:
                    unitName = rm.GetString("20258");
                    break;
                case 192:
                    unitName = rm.GetString("20259");
                    break;
                case 193:
                    unitName = rm.GetString("20260");
                    break;
                case 194:
                    unitName = rm.GetString("20261");
                    break;
                case 195:
                    unitName = rm.GetString("20262");
                    break;
                case 196:
                    unitName = rm.GetString("20263");
                    break;
                case 197:
                    unitName = rm.GetString("20264");
                    break;
            }

            return unitName;
        }


        /// <summary>
        /// 温度単位を取得する
        /// </summary>
        /// <returns>
        /// 温度基準値の表示文字列
        /// </returns>
        public string getPT_REF()
        {
            string val = "";
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Reference temperature uses the stored Unit_PT through the no-argument getters, so
            // Unit_PT must be set first, and pt_url comes from the session database.
            double tmpVal = ((double)(this.pt_ref.FLP2Double() * db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT() + getRevision_PT();
            val = getDisplayPT(tmpVal);
            return val;
        }

        /// <summary>
        /// PT値を変換
        /// </summary>
        /// <returns>PT値を返却</returns>
        public double getValuePT_REF(int unit, double dt){
            double val = 0;

            // Inverse of the reference-temperature formula, dividing by this instance's pt_url
            // rather than the session one.
            val = (((dt - getRevision_PT(unit)) / getCoefficient_PT(unit) + 273.15) / (double)this.pt_url.FLP2Double());
                        
            return val;

        }

        public double getValuePP_REF(int unit, double dt){
            int index = 0;
            double val = 0;

            //ｼｽﾌﾟﾚの表示を取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            } else {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
            // Inverse for the static-pressure reference with the unit argument deciding absolute
            // or gauge; it uses this instance's pp_url.
            if (unit < index)
            {
                //絶対圧
                val = dt / ((double)this.pp_url.FLP2Double() * getCoefficient_PP(unit));
            }else{
                //ゲージ圧
                val = ((dt / getCoefficient_PP(unit)) + SCTConstant.GAGE_VALUE) / (double)this.pp_url.FLP2Double();
            }
            return val;
        }

        public double getValuePP_ELV(int unit, double dt){
            double val = 0;

            // Inverse of getPP_ELV: divides by pp_url and the level factor with no gauge offset,
            // because level conversions never subtract GAGE_VALUE.
            val = dt / ((double)this.pp_url.FLP2Double() * getCoefficient_ELV(unit));

            return val;
        }


        /// <summary>
        /// 温度単位を取得する
        /// </summary>
        /// <returns>
        /// 温度基準値
        /// </returns>
        public double getPT_REFDouble()
        {
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            // Double form of getPT_REF with no rounding or range check.
            return (((double)(this.pt_ref.FLP2Double() * db.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT()) + getRevision_PT();
        }

        /// <summary>
        /// 単位・係数の取得
        /// 静圧LRVの取得
        /// </summary>
        /// <returns>LRVの取得</returns>
        public string getPP_REF()
        {
            string tmpString = "";
            int index = 0;
            FLP tmp = new FLP();

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            }
            else
            {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // The sign of pp_ref is dropped before scaling, so -0.4 and 0.4 give the same string;
            // getPP_REFDouble below keeps the sign.
            double tmpRef = this.pp_ref.FLP2Double();
            if (tmpRef < 0)
            {
                //静圧のみ絶対値で扱う
                tmpRef *= -1;
            }

            // The branch and the factor both follow the stored Unit_PP, and pp_url comes from this
            // instance.
            if (Unit_PP < index)
            {
                tmpString = tmp.Convert2SFNString(tmpRef * this.pp_url.FLP2Double() * getCoefficient_PP());
            }
            else
            {
                tmpString = tmp.Convert2SFNString(((tmpRef * this.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP());
            }

            return tmpString;
        }

        /// <summary>
        /// 単位・係数の取得
        /// 静圧LRVの取得
        /// </summary>
        /// <returns>静圧基準 double</returns>
        public double getPP_REFDouble()
        {
            double tmpString = 0;
            int index = 0;
            FLP tmp = new FLP();

            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            //シスプレを取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            }
            else
            {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            // Same scaling as getPP_REF but signed and with the session database's pp_url.
            if (Unit_PP < index)
            {
                tmpString = this.pp_ref.FLP2Double() * db.pp_url.FLP2Double() * getCoefficient_PP();
            }
            else
            {
                tmpString = ((this.pp_ref.FLP2Double() * db.pp_url.FLP2Double()) - SCTConstant.GAGE_VALUE) * getCoefficient_PP();
            }

            return tmpString;
        }


        public string getPP_ELV()
        {
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;
            FLP tmp = new FLP();

            // Level value = pp_elv * session pp_url * factor of the stored ELV index, with no
            // gauge offset.
            return tmp.Convert2SFNString(((double)this.pp_elv.FLP2Double() * db.pp_url.FLP2Double() * getCoefficient_ELV()));
        }

        public double getPP_ELVDouble()
        {
            //セッション取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;

            return ((double)this.pp_elv.FLP2Double() * db.pp_url.FLP2Double() * getCoefficient_ELV());
        }


        public string getLowerPP_URV(int index)
        {
            // The lowest static-pressure URV is the same as the lowest LRV: 0 for absolute units,
            // and the gauge offset in the chosen unit otherwise.
            int gageIndex = getGageIndex();
            double tmp = 0;

            //最小値の値を取得
            if (index >= gageIndex)
            {
                tmp -= (SCTConstant.GAGE_VALUE * getCoefficient_PP(index));
            }
            

            return tmp.ToString();
        }


        public string getUpperPP_URV(double lrv_PP, int index)
        {
            int gageIndex = getGageIndex();
            double tmp = 0;
            double tmp2 = 0;

            if (index >= gageIndex)
            {
                tmp = SCTConstant.GAGE_VALUE;
            }

            // Upper URV limit: the displayed LRV is first converted back to a ratio, 1.5 is added,
            // and the result is scaled to the unit again. With pp_url 2 and an LRV ratio of 0.5
            // this gives 2 * 2.0 = 4 before the gauge offset and factor.
            tmp2 = (((this.pp_url.FLP2Double()) * (getValue_LRVPP(index, lrv_PP) + 1.5)) - tmp) * getCoefficient_PP(index);
            return tmp2.ToString();
        }

        /// <summary>
        /// 温度
        /// </summary>
        /// <returns></returns>
        public string getPT_LRL(int index)
        {
             // Temperature limits are clamped into [MIN_PT_VALUE, MAX_PT_VALUE] by getDispLimitPT
             // and printed with plain ToString, not the one-decimal format of getDisplayPT.
             double tmp = ((this.pt_lrl.FLP2Double() * this.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(index) + getRevision_PT(index);
             return getDispLimitPT(tmp, SCTConstant.MIN_PT_VALUE, SCTConstant.MAX_PT_VALUE);
        }


        public string getPT_URL(int index)
        {
            // Range limit temperature, shifted and scaled as in getURL_PT but clamped instead of
            // formatted.
            double tmp = ((this.pt_url.FLP2Double()) - 273.15) * getCoefficient_PT(index) + getRevision_PT(index);
            return getDispLimitPT(tmp, SCTConstant.MIN_PT_VALUE, SCTConstant.MAX_PT_VALUE);
        }

        public string getMinPP_REF(int index)
        {

            FLP tmp = new FLP();

            int gageIndex = getGageIndex();
            // The lower reference limit starts at 0.0001 instead of 0, so the limit itself is
            // never exactly zero; gauge units then subtract the offset.
            double tmp_rate = 0.0001;	//0に近い数字

            //最小値の値を取得
            if (index >= gageIndex)
            {
                tmp_rate -= (SCTConstant.GAGE_VALUE * getCoefficient_PP(index));
            }

            return tmp_rate.ToString();
        }

        public string getMaxPP_REF(int index)
        {
            int gageIndex = getGageIndex();
            double tmp_rate = 0;


            // Upper reference limit is 1.5 times the range limit in the unit, less the gauge
            // offset for gauge units.
            tmp_rate = this.pp_url.FLP2Double() * 1.5 * getCoefficient_PP(index);

            if (index >= gageIndex)
            {
                tmp_rate -= (SCTConstant.GAGE_VALUE * getCoefficient_PP(index));

            }

            return tmp_rate.ToString();
        }

        public string getMinInput_DP()
        {
            // DP input limits are ±1.5 times the range limit in the stored Unit_DP; url 2 and
            // factor 10 give "-30" and "30".
            return (this.url.FLP2Double() * -1.5 * getCoefficient_DP()).ToString();
        }

        public string getMaxInput_DP()
        {
            return (this.url.FLP2Double() * 1.5 * getCoefficient_DP()).ToString();

        }
        public string getMinInput_PP()
        {
            int index = 0;
            double tmp_rate = 0;
            FLP tmp_flp = new FLP();

            //ｼｽﾌﾟﾚの表示を取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//絶対圧指定
            }
            else
            {
                index = SCTConstant.UNIT_GAGE;			//ゲージ指定
            }

            // The minimum static-pressure input is 0.1 in base units, less GAGE_VALUE for gauge
            // units, and uses the stored Unit_PP for both the branch and the factor.
            if (Unit_PP < index)
            {
                tmp_rate = 0.1 * getCoefficient_PP(Unit_PP);
            }
            else
            {
                tmp_rate = (0.1 - SCTConstant.GAGE_VALUE) * getCoefficient_PP(Unit_PP);
            }

            return tmp_rate.ToString();

        }

        public string getMaxInput_PP()
        {
            int gageIndex = getGageIndex();
            double tmp_rate = 0;

            // The maximum mirrors getMaxPP_REF but with the stored Unit_PP instead of an index
            // argument.
            tmp_rate = (this.pp_url.FLP2Double() * 1.5 * getCoefficient_PP());

            if (Unit_PP >= gageIndex)
            {
                tmp_rate -= (SCTConstant.GAGE_VALUE * getCoefficient_PP());

            }

            return tmp_rate.ToString();
        }

        public double getValueInputDP(double dt, int unit)
        {

            // Same inverse as getValue_LRV with the arguments in the other order.
            return (dt / (this.url.FLP2Double() * getCoefficient_DP(unit)));
        }

        public double getValueInputPP(double dt, int unit){

            int index = 0;
            double val = 0;

            //ｾｯｼｮﾝ取得
            SessionContext ssCon = app_.getSession();
            FormBase action = (FormBase)ssCon.getAttribute(Constant.SESSION_ACTION);
            SCTDatabase db = (SCTDatabase)action.ComStack.db;
            FLP tmp = new FLP();

            //ｼｽﾌﾟﾚの表示を取得
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                index = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            }
            else
            {
                index = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }
            // Same inverse as getValue_LRVPP, using the session database's pp_url.
            if (unit < index)
            {
                //絶対圧
                val = dt / ((double)db.pp_url.FLP2Double() * getCoefficient_PP(unit));
            }
            else
            {
                //ゲージ圧
                val = ((dt / getCoefficient_PP(unit)) + SCTConstant.GAGE_VALUE) / (double)db.pp_url.FLP2Double();
            }
            return val;

            
        }

        public double getValueInputPT(double dt, int unit)
        {
            // Same inverse as getValuePT_REF, using this instance's pt_url.
            return (((dt - getRevision_PT(unit)) / getCoefficient_PT(unit) + 273.15) / (double)this.pt_url.FLP2Double());
        }

        /// <summary>
        ///圧力１、圧力２、温度の状態
        /// </summary>
        /// <returns>LRVの取得</returns>
        public int getFomular(){

            double val_pres1 = this.pp_ref.FLP2Double();
            double val_pres2 = this.pt_ref.FLP2Double();

            // Chooses the compensation formula in priority order: saturated steam when sw_ver is
            // 120 or more and bit 1 of volmass is set, otherwise by which of pp_ref and pt_ref are
            // non-zero. With pp_ref 0.4 and pt_ref 0 the result is FOMULAR_PRESS.
            if (this.sw_ver >= 120 && (((this.volmass & 0x02) >> 1) == 1))
            {
                //データアクセスフローの(0X99・・・水蒸気)を優先
                fomular_ = SCTConstant.FOMULAR_SATURATED_STEAM;
            }
            else if (val_pres1 != 0 && val_pres2 != 0)
            {
                fomular_ = SCTConstant.FOMULAR_TEMP_PRESS;
            }
            else if (val_pres1 != 0 && val_pres2 == 0)
            {
                fomular_ = SCTConstant.FOMULAR_PRESS;
            }
            else if (val_pres1 == 0 && val_pres2 != 0)
            {
                fomular_ = SCTConstant.FOMULAR_TEMP;
            }
            else if (val_pres1 == 0 && val_pres2 == 0)
            {
                fomular_ = SCTConstant.FOMULAR_NOT;
            }

            return fomular_;
        }

        public string getFomularStr()
        {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            double val_pres1 = this.pp_ref.FLP2Double();
            double val_pres2 = this.pt_ref.FLP2Double();
            string val = "";

            // Mirrors getFomular's order and tests, returning a resource string instead of a
            // constant: steam "20120", both non-zero "20116", temperature only "20117", pressure
            // only "20118", neither "20119". The two middle tests are swapped but cannot both
            // hold.
            if (this.sw_ver >= 120 && (((this.volmass & 0x02) >> 1) == 1))
            {
                val = rm.GetString("20120");
            }
            else if (val_pres1 != 0 && val_pres2 != 0)
            {
                val = rm.GetString("20116");
            }
            else if (val_pres1 == 0 && val_pres2 != 0)
            {
                val = rm.GetString("20117");
            }
            else if (val_pres1 != 0 && val_pres2 == 0)
            {
                val = rm.GetString("20118");
            }
            else if (val_pres1 == 0 && val_pres2 == 0)
            {
                val = rm.GetString("20119");
            }

            return val;
        }

        public int getForm()
        {
            //ｹｲ素の形状を取る
            int val = 0;

            // Bit 0 of volmass clear gives 1 and set gives 0.
            if ((this.volmass & 0x01) == 0x00)
            {
                //ｲﾝﾃｸﾞﾗﾙﾀｲﾌﾟ
                val = 1;
            }


            return val;
        }


        /// <summary>
        /// 圧力単位一覧を取得
        /// </summary>
        /// <returns>圧力単位一覧</returns>
        public string[] getSessionPressUnitList(string kind){
            // Works on any list of Unit entries stored under the given key, returning names in
            // list order so that array positions match the unit indexes used elsewhere.
            ArrayList unit = (ArrayList)app_.getAttribute(kind);
            string[] lst = new string[unit.Count];

            for (int i = 0; i < unit.Count; i++)
            {
                lst[i] = ((Unit)unit[i]).selriniaName;
            }
            return lst;

        }
        /// <summary>
        /// サブ名の一覧を取得
        /// </summary>
        /// <returns>温度単位一覧</returns>
        public string[] getSessionPPUnitSubList(){
            ArrayList unitSub = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
            // Returns subnames from only the first half of the static-pressure list, rounding
            // down: a list of 8 gives 4 entries and a list of 9 also gives 4. The PP code tables
            // in getIndexToCode_PP likewise repeat their first half for absolute units.
            string[] lst = new string[unitSub.Count / 2];

            for (int i = 0; i < unitSub.Count / 2; i++)
            {
                lst[i] = ((Unit)unitSub[i]).selriniaSubname;
            }
            return lst;

        }

        /// <summary>
        /// 温度単位一覧を取得
        /// </summary>
        /// <returns>温度単位一覧</returns>
        public string[] getSessionTempUnitList(string kind){
            ArrayList unit = (ArrayList)app_.getAttribute(kind);
            string[] lst = new string[unit.Count];

            for (int i = 0; i < unit.Count; i++)
            {
                lst[i] = ((UnitTemp)unit[i]).selriniaName;
            }
            return lst;

        }

        /// <summary>
        /// 工業量単位一覧を取得
        /// </summary>
        /// <returns>工業量単位一覧</returns>
        public string[] getSessionEUUnitLit()
        {
            ArrayList unit = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_EU);
            // Names in EU list order, so a selected position can be passed to getUnitName_EU(int)
            // or matched with getUnitIndex_EU.
            string[] lst = new string[unit.Count];

            for (int i = 0; i < unit.Count; i++)
            {
                lst[i] = ((UnitEU)unit[i]).selriniaName;
            }
            return lst;
        }

        /// <summary>
        /// 差圧用のUnitCodeからIndexへ変換する
        /// </summary>
        /// <returns></returns>
        public int getCodeToIndex_DP()
        {

            #region 配列
            //0:inWC・・・・3
            //1:inHG・・・・0     
            //2:hPa・・・・0       
            //3:kPa・・・・0       
            //4:mmHg・・・・3      
            //5:mmAq・・・・0     
            //6:Torr・・・・0      
            //7:atm・・・・0       
            //8:mbar・・・・0      
            //9:kgf/cm2・・・・0   
            //10:Psi・・・・0     
            //11:Pa・・・・0       
            //12:mWC・・・・13     
            //13:mHG・・・・12
            #endregion

            int[] ret = new int[0];
            int tmpRet = 0;
            int getCode = 0;

            // The low nibble of dp_unit is the device code; codes 14 and 15 fall back to 0 before
            // the table lookup. For US, dp_unit 0x25 gives code 5 and list index 8; for JP, code 4
            // gives index 3 and most other codes give 0.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                int[] tmp = { 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 2, 1 };
                ret = tmp;
            }
            else
            {
                int[] tmp = { 4, 6, 7, 0, 3, 8, 9, 10, 11, 12, 5, 13, 2, 1 };
                ret = tmp;
            }

            //単位コード取得
            getCode = (this.dp_unit & 0x0F);
                    
            //配列数以下なら単位コードをｲﾝﾃﾞｯｸｽとして使う
            if(getCode <= 13){
                //正常
                tmpRet = getCode;
            }

            // The table result is then checked against the real DP list size, and an index past
            // the end becomes 0 through chkComboIndex.
            tmpRet = ret[tmpRet];

            //差圧のｲﾝﾃﾞｯｸｽ補正
            tmpRet = chkComboIndex(0, tmpRet);
            return tmpRet;
        }

        /// <summary>
        /// 静圧用のUnitCodeからIndexへ変換する
        /// </summary>
        /// <returns></returns>
        public int getCodeToIndex_PP()
        {
            int[] ret = new int[0];
            int tmpRet = 0;
            int getCode = 0;
            // addPara is how far absolute units sit after gauge units in the PP list: 4 unless the
            // OS language equals PRM_LANG_US, when it is 14.
            int addPara = 4;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                int[] tmp = { 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 2, 1 };
                ret = tmp;
            }
            else
            {
                int[] tmp = { 4, 6, 7, 0, 3, 8, 9, 10, 11, 12, 5, 13, 2, 1 };
                ret = tmp;
            }

            //単位コード取得
            getCode = (this.pp_unit & 0x0F);

            if (getCode <= 13)
            {
                tmpRet = getCode;
            }

            tmpRet = ret[tmpRet];

            // The table above uses the US layout for any non-Japanese language, but the 14 shift
            // is applied only for PRM_LANG_US; other languages get the US table with a shift of 4.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                addPara = 14;
            }

            //絶対圧指定ならｲﾝﾃﾞｯｸｽをずらす
            int typeParam = (this.pp_unit & 0x10) >> 4;
            // Bit 4 of pp_unit marks absolute units. For US, pp_unit 0x13 gives code 3, table
            // index 0, plus 14 = 14; chkComboIndex replaces 14 with 3 if the PP list is shorter
            // than 15.
            if (typeParam == 1)
            {
                tmpRet += addPara;
            }

            //静圧のｲﾝﾃﾞｯｸｽ補正
            tmpRet = chkComboIndex(1, tmpRet);

            return tmpRet;
        }

        /// <summary>
        /// 温度用のUnitCodeからIndexへ変換する
        /// </summary>
        /// <returns></returns>
        public int getCodeToIndex_PT()
        {
            int[] ret = new int[0];
            int tmpRet = 0;
            int getCode = 0;

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                int[] tmp = { 0, 0, 1, 0 };
                ret = tmp;
            }
            else
            {
                int[] tmp = { 0, 1, 2, 3 };
                ret = tmp;
            }

            // Temperature codes use the low nibble of pt_unit; codes above 3 fall back to 0. For
            // JP, code 2 gives index 1 and every other code gives 0.
            getCode = (this.pt_unit & 0x0F);

            //配列数以下なら単位コードをｲﾝﾃﾞｯｸｽとして使う
            if(getCode <= 3){
                tmpRet = getCode;
            }

            tmpRet = ret[tmpRet];

            //温度圧力のｲﾝﾃﾞｯｸｽ補正 
            tmpRet = chkComboIndex(2, tmpRet);

            return tmpRet;
        }

        /// <summary>
        /// 差圧用のIndexからUnitCodeへ変換する
        /// </summary>
        /// <param name="index">単位切り変え時にSCT.Main.WS003で選択されているIndex</param>
        /// <returns></returns>
        /// 　　単位index　　　　getIndexToCode_DPの中身
        /// 0:inWC				0x03
        /// 1:inHG				0x0D
        /// 2:mWC				0x0C
        /// 3:mHG				0x04

        public byte getIndexToCode_DP(int index)
        {
            
            byte val = 0;
            // The high nibble of dp_unit is kept and only the low nibble is replaced. The tables
            // reverse getCodeToIndex_DP: US index 8 gives code 5, which maps back to 8. Indexes
            // past the table length (4 for JP, 14 for US) throw IndexOutOfRangeException.
            byte backVal = (byte)(this.dp_unit & 0xF0);

            byte[] jpVal = new byte[4];
            jpVal[0] = 3;
            jpVal[1] = 13;
            jpVal[2] = 12;
            jpVal[3] = 4;
            

            byte[] usVal = new byte[14];
            usVal[0] = 3;
            usVal[1] = 13;
            usVal[2] = 12;
            usVal[3] = 4;
            usVal[4] = 0;
            usVal[5] = 10;
            usVal[6] = 1;
            usVal[7] = 2;
            usVal[8] = 5;
            usVal[9] = 6;
            usVal[10] = 7;
            usVal[11] = 8;
            usVal[12] = 9;
            usVal[13] = 11;


            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                val = jpVal[index];
            }
            else
            {
                val = usVal[index];
            }

            return (byte)(backVal + val);


        }

        /// <summary>
        /// 静圧用のIndexからUnitCodeへ変換する
        /// </summary>
        /// <param name="index">単位切り変え時にSCT.Main.WS003で選択されているIndex</param>
        /// <returns></returns>
        ///　　　単位index　　　getIndexToCode_PPの中身
        ///    ゲージ圧
        ///	   0:inWC				0x03
        ///	   1:inHG				0x0D
        ///	   2:mWC				0x0C
        ///	   3:mHG				0x04
        ///    絶対圧
        ///	   0:mWC				0x03
        ///	   1:mHG				0x0D
        ///	   2:mWC				0x0C
        ///	   3:mHG				0x04
        public byte getIndexToCode_PP(int index)
        {
            byte val = 0;
            byte pres = 0;
            // Keeps bits 7-5 of pp_unit; bit 4 is rebuilt from the index and the low nibble from
            // the table.
            byte backVal = (byte)(this.pp_unit & 0xE0);

            //PP数
            int ppCnt = 0;

            byte[] jpVal = new byte[8];
            jpVal[0] = 3;
            jpVal[1] = 13;
            jpVal[2] = 12;
            jpVal[3] = 4;
            jpVal[4] = jpVal[0];
            jpVal[5] = jpVal[1];
            jpVal[6] = jpVal[2];
            jpVal[7] = jpVal[3];
            

            byte[] usVal = new byte[28];
            usVal[0] = 3;
            usVal[1] = 13;
            usVal[2] = 12;
            usVal[3] = 4;
            usVal[4] = 0;
            usVal[5] = 10;
            usVal[6] = 1;
            usVal[7] = 2;
            usVal[8] = 5;
            usVal[9] = 6;
            usVal[10] = 7;
            usVal[11] = 8;
            usVal[12] = 9;
            usVal[13] = 11;

            usVal[14] = 3;
            usVal[15] = 13;
            usVal[16] = 12;
            usVal[17] = 4;
            usVal[18] = 0;
            usVal[19] = 10;
            usVal[20] = 1;
            usVal[21] = 2;
            usVal[22] = 5;
            usVal[23] = 6;
            usVal[24] = 7;
            usVal[25] = 8;
            usVal[26] = 9;
            usVal[27] = 11;


            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                //一応表示分
                val = jpVal[index];
                ppCnt = 4;
            }
            else
            {
                val = usVal[index];
                ppCnt = 14;
            }

            //絶対圧かどうか
            if (index >= ppCnt)
            {
                // Indexes in the second half of the table are the absolute units, so bit 4 is set.
                // For US, index 18 gives usVal[18] = 0 and pp_unit 0x40 becomes 0x40 + 0x10 + 0 =
                // 0x50.
                pres = 0x10;
            }

            // The parts do not overlap (bits 7-5, bit 4 and bits 3-0), so adding them is the same
            // as OR-ing them.
            return (byte)(backVal + pres +val);

            
        }

        /// <summary>
        /// 温度圧力のIndexからUnitCodeへ変換する
        /// </summary>
        /// <param name="index">単位切り変え時にSCT.Main.WS003で選択されているIndex</param>
        /// <returns></returns>

        public byte getIndexToCode_PT(int index)
        {
            byte val = 0;
            // For JP, index 0 keeps the array's default 0 and index 1 gives 2, the reverse of
            // getCodeToIndex_PT's JP table; the high nibble of pt_unit is kept.
            byte backVal = (byte)(this.pt_unit & 0xF0);
            
            byte[] jpVal = new byte[2];
            jpVal[1] = 2;
            

            byte[] usVal = new byte[4];
            usVal[0] = 0;
            usVal[1] = 1;
            usVal[2] = 2;
            usVal[3] = 3;
            

            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                val = jpVal[index];
            }
            else
            {
                val = usVal[index];
            }

            return (byte)(backVal + val);

            
        }

        /// <summary>
        /// コンボのインデックスを補正する
        /// </summary>
        /// <returns></returns>
        public int chkComboIndex(int kind, int index)
        {
            ArrayList units = new ArrayList();
            int baseNo = 0;
            int backNo = index;
            int ki = kind;

            // Each kind picks its unit list and fallback: DP falls back to 0, PP to 3 and PT to 0.
            // Any other kind leaves the empty ArrayList, so every non-negative index becomes 0.
            switch (ki)
            {
                case 0 :
                    units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_DP);
                    baseNo = 0;
                break;
                case 1 :
                    units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PP);
                    baseNo = 3;
                break;
                case 2 :
                    units = (ArrayList)app_.getAttribute(SCTConstant.APPLICATION_UNITS_PT);
                    baseNo = 0;
                break;
            }
            //配列の数以上かつ指定のだったら(UnitCodeから)取得した値が範囲外の時
            if(index >= units.Count){
                // Only indexes at or past the list end are replaced; a negative index is returned
                // unchanged.
                backNo = baseNo;
            }

            return backNo;
        }

        /// <summary>
        /// プロセス温度のデフォルト単位を取得
        /// </summary>
        /// <returns>プロセス温度のデフォルト単位</returns>
        public int getDefaultUnitSV()
        {
            string setTemp = "";
            int retDefVal = 0;
            ApplicationContext ctx = ApplicationContext.GetInstance();
            ResourceManager rm = (ResourceManager)ctx.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            // Maps the stored setting 0, 1 or 2 to a default SV list index; 0 and 1 both give 0
            // and 2 gives 1. Non-US languages always get index 0.
            int[] defVal = { 0, 0, 1 };

            //英語の場合はSYSPRMの単位を見る
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                Hashtable h = (Hashtable)ApplicationContext.GetInstance().getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_SYSPRM);
                setTemp = (string)h[SCTConstant.SYSPRM_UNIT_SCT];

                if (setTemp != null && !"".Equals(setTemp))
                {
                    // A non-numeric setting makes Convert.ToInt32 throw FormatException; numeric
                    // values outside 0-2 are reset to 0 before indexing defVal.
                    retDefVal = Convert.ToInt32(setTemp);
                    if (retDefVal < 0 || 2 < retDefVal)	//初期値が狂っていたら先頭
                    {
                        retDefVal = 0;
                    }
                }
            }

            return defVal[retDefVal];
        }

        /// <summary>
        /// 出力モードを取得
        /// </summary>
        /// <param name="mode">取得対象モード</param>
        /// <returns>対象モードの状態値</returns>
        public int getOutPutMode(int mode)
        {
            int inf = 0;
            // Each mode constant reads its own bit of de_conf2: PV1-PV3 bits 7-5 and SV1-SV3 bits
            // 3-1; bits 4 and 0 are never read, and an unknown mode returns 0.
            byte outputMode = this.de_conf2;

            if (SCTConstant.OUTPUT_MODE_PV1 == mode)
            {
                inf = (outputMode & 0x80) >> 7;
            }
            else if (SCTConstant.OUTPUT_MODE_PV2 == mode)
            {
                inf = (outputMode & 0x40) >> 6;
            }
            else if (SCTConstant.OUTPUT_MODE_PV3 == mode)
            {
                inf = (outputMode & 0x20) >> 5;
            }
            else if (SCTConstant.OUTPUT_MODE_SV1 == mode)
            {
                inf = (outputMode & 0x08) >> 3;
            }
            else if (SCTConstant.OUTPUT_MODE_SV2 == mode)
            {
                inf = (outputMode & 0x04) >> 2;
            }
            else if (SCTConstant.OUTPUT_MODE_SV3 == mode)
            {
                inf = (outputMode & 0x02) >> 1;
            }

            return inf;
        }

        /// <summary>
        /// PV(パラメータ1)情報を取得する
        /// </summary>
        /// <returns>0:未設定 1:液位差（液位・高さ） 2:差圧（流量差）</returns>
        public int getPVType()
        {
            int inf = 0;
            // The two low bits of de_conf1 give a value from 0 to 3, although the summary lists
            // only 0-2.
            inf = (this.de_conf1 & 0x03);

            return inf;
        }

        /// <summary>
        /// 温度センサータイプを返す
        /// </summary>
        /// <returns>TAYPEに表示する文字列</returns>
        public string getPTSensorType()
        {
            Assembly asm = this.GetType().Assembly;//自身のアッセンブリ

            // Sensor names come from this assembly's own resources, not from the device
            // ResourceManager in the context. Only the low five bits of pt_sn count; codes other
            // than 0x11 and 0x0B give an empty string.
            ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), asm);
            int sensorKind = this.pt_sn & 0x1F;
            string type = "";
            if (sensorKind == 0x11)
            {
                type = rm.GetString("20149");
            }
            else if (sensorKind == 0x0B)
            {
                type = rm.GetString("20150");
            }
            return type;
        }

        /// <summary>
        /// TYPEの配列番号を返す
        /// </summary>
        /// <returns></returns>
        public int getSensorTypeIndex()
        {
            int index = 0;
            // Same code test as getPTSensorType but as a list position; an unknown code also gives
            // 0, the same as 0x11.
            int sensorKind = this.pt_sn & 0x1F;
            if (sensorKind == 0x11)
            {
                index = 0;
            }
            else if (sensorKind == 0x0B)
            {
                index = 1;
            }
            return index;
        }

        /// <summary>
        /// 機器状態を取得する
        /// </summary>
        /// <param name="status2">状態2のbyte配列</param>
        /// <returns>文字列型の機器状態</returns>
        public static string getStatusMode(byte[] status2)
        {
            string status = "";
            // Reads bytes 1 and 2 of the array, so an array shorter than three bytes throws.
            // Branches are tried in order and the first match wins: bits 0, 1 and 2 of byte 1,
            // then any of bits 4-6 of byte 1, then any of bits 4-6 of byte 2. With none set the
            // result is empty.
            byte data1 = status2[1];
            byte data2 = status2[2];

            ApplicationContext ctx = ApplicationContext.GetInstance();
            ResourceManager rm = (ResourceManager)ctx.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            if ((data1 & 0x01) == 0x01)
            {
                status = rm.GetString("20072");
            }
            else if ((data1 & 0x02) >> 1 == 0x01)
            {
                status = rm.GetString("20073");
            }
            else if ((data1 & 0x04) >> 2 == 0x01)
            {
                status = rm.GetString("20074");
            }
            else if ((data1 & 0x10) >> 4 == 0x01 || (data1 & 0x20) >> 5 == 0x01 || (data1 & 0x40) >> 6 == 0x01)
            {
                status = rm.GetString("20075");
            }
            else if ((data2 & 0x10) >> 4 == 0x01 || (data2 & 0x20) >> 5 == 0x01 || (data2 & 0x40) >> 6 == 0x01)
            {
                status = rm.GetString("20076");
            }
            return status;
        }

        /// <summary>
        /// プロム番号取得
        /// </summary>
        /// <returns>プロム番号</returns>
        public string getPromNo()
        {
            string num = "";

            // The upper nibble then the lower nibble of mx are printed in decimal, so 0x3A gives
            // "3" then "10".
            num = ((this.mx & 0xF0) >> 4).ToString();

            int i = (this.mx & 0x0f);
            num += i.ToString();

            // serial_no must hold at least six characters; its three two-character pairs are
            // appended in reverse order, so "123456" gives "563412".
            num += this.serial_no.Substring(4, 2);
            num += this.serial_no.Substring(2, 2);
            num += this.serial_no.Substring(0, 2);

            i = (this.type_range & 0xC0) >> 6;
            num += i.ToString();

            i = (this.type_range & 0x07);
            num += i.ToString();

            return num;
        }

        /// <summary>
        /// [確認] の変更値が下限値が上限地より上になった時上下を入れ替えるメソッド
        /// </summary>
        /// <param name="lower">
        /// [確認] の変更場所の下限値            
        /// </param>
        /// <param name="upper">
        /// [確認] の変更場所の上限値            
        /// </param>
        public void checkInputLimit(string lower, string upper, out string newLower, out string newUpper)
        {
            newLower = lower;
            newUpper = upper;
            // Both strings are parsed with double.Parse using the current culture, so a
            // non-numeric value throws FormatException; equal values are left as they are.
            if (double.Parse(lower) > double.Parse(upper))
            {
                newLower = upper;
                newUpper = lower;
            }
        }

        public string getDisplayPT(double val)
        {
            string tmp = "";
            // Temperatures are rounded by Util.toHalfAdjust to one decimal, shown inside ±1999.90
            // with F1 and a leading space for zero and above (26.9 becomes " 26.9" and -5 becomes
            // "-5.0"), and shown as OVER_FLOW outside that range.
            double dispVal = Util.toHalfAdjust(val, 1);
            if (-1999.90 <= dispVal && dispVal <= 1999.90)
            {

                // 小数第１位で表示
                tmp = dispVal.ToString("F1");
                // 正の値は先頭にスペースを挿入して表記を合わせる
                if (dispVal >= 0)
                {
                    tmp = " " + tmp;
                }
            }
            else
            {
                tmp = SCTConstant.OVER_FLOW;
            }
            return tmp;
        }

        private string getDispLimitPT(double val,double min, double max)
        {
            int ret = 0;
            string rt = "";

            // Check.checkNumRange returns -1 below min and 1 above max; the limit is then returned
            // in place of the value, so the output never lies outside [min, max].
            ret = Check.checkNumRange(val, min, max);
            if (ret == -1)
            {
                rt = min.ToString();
            }
            else if (ret == 1){
                rt = max.ToString();
            }else{
                rt = val.ToString();
            }

            return rt;

        }

        /// <summary>
        /// ゲージのインデックスを返す
        /// </summary>
        /// <returns></returns>
        public int getGageIndex()
        {
            int gageIndex = 0;

            // The boundary between absolute and gauge indexes in the static-pressure list depends
            // on the OS language; many methods above repeat this same choice inline instead of
            // calling this method.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                gageIndex = SCTConstant.UNIT_ABS;			//93年度暦（絶対圧指定）
            }
            else
            {
                gageIndex = SCTConstant.UNIT_GAGE;			//92年度暦（ゲージ指定）
            }

            return gageIndex;
        }

        #endregion

    }
}
