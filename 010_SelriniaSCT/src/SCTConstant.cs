/*
 * Holds the fixed values shared across the SCT code. It defines string keys for application
 * settings, session entries, manual pages, unit lists and caption resources, and integer codes for
 * modes, output settings and screen results. It also holds byte masks and codes for the packed
 * damping byte, and temperature range tables. There are no methods and no instance state. Fields
 * in the upper regions are static readonly and read at run time, while the later regions use
 * const, whose values C# copies into each calling assembly at compile time, so changing a const
 * needs its callers rebuilt.
 */
using System;

namespace Selrinia.SCT
{
    /// <summary>
    /// All members are static, const or nested enums, so the class is used through its name and an
    /// instance would carry nothing.
    /// </summary>
    public class SCTConstant
    {
        #region テキスト
        /// <summary>
        /// Application setting keys, one per quantity in the order dp, pp, pt, sv, eu, which is the
        /// same order the UNITLIST names use further down.
        /// </summary>
        public static readonly String APPLICATION_UNITS_DP = "units_dp";
        public static readonly String APPLICATION_UNITS_PP = "units_pp";
        public static readonly String APPLICATION_UNITS_PT = "units_pt";
        public static readonly String APPLICATION_UNITS_SV = "units_sv";
        public static readonly String APPLICATION_UNITS_EU = "units_eu";

        /// <summary>
        /// Keys for session entries; the string values, not the field names, must match wherever an
        /// entry is written and read.
        /// </summary>
        public static readonly String SESSION_NEXT_DISPLAY = "nextDisplay";
        public static readonly String SESSION_DISPLAYFORM = "displayForm";
        public static readonly String SESSION_SCT_ACTION = "sct_action";

        /// <summary>
        /// Summary1 has an output key and one input key per quantity (dp, pp, pt). Summary2 follows
        /// with three pv and three sv keys, the same split as the three PV and three SV output
        /// modes below.
        /// </summary>
        public static readonly String SESSION_SUMMARY1_OUTPUT = "sct_output";
        public static readonly String SESSION_SUMMARY1_DP_INPUT = "sct_dp_input";
        public static readonly String SESSION_SUMMARY1_PP_INPUT = "sct_pp_input";
        public static readonly String SESSION_SUMMARY1_PT_INPUT = "sct_pt_input";
        public static readonly String SESSION_SUMMARY2_PV1 = "sct_pv1";
        public static readonly String SESSION_SUMMARY2_PV2 = "sct_pv2";
        public static readonly String SESSION_SUMMARY2_PV3 = "sct_pv3";
        public static readonly String SESSION_SUMMARY2_SV1 = "sct_sv1";
        public static readonly String SESSION_SUMMARY2_SV2 = "sct_sv2";
        public static readonly String SESSION_SUMMARY2_SV3 = "sct_sv3";

        /// <summary>
        /// The first four DummyInput keys carry exactly the same strings as the Summary1 keys above
        /// ("sct_output", "sct_dp_input" and so on), so in any store keyed by string both names
        /// reach one shared entry; changing one string without the other separates them.
        /// </summary>
        public static readonly String SESSION_DUMMYINPUT_OUTPUT = "sct_output";
        public static readonly String SESSION_DUMMYINPUT_DP_INPUT = "sct_dp_input";
        public static readonly String SESSION_DUMMYINPUT_PP_INPUT = "sct_pp_input";
        public static readonly String SESSION_DUMMYINPUT_PT_INPUT = "sct_pt_input";
        public static readonly String SESSION_DUMMYINPUT_COMP_COEF = "sct_comp_coef";
        public static readonly String SESSION_DUMMYINPUT_INPUT_VAL_DP
                                          = "sct_input_val_dp";  // [Premier]ベンダープロパティ名
        public static readonly String SESSION_DUMMYINPUT_INPUT_VAL_PP
                                          = "sct_input_val_pp";  // [Premier]ベンダープロパティ名
        public static readonly String SESSION_DUMMYINPUT_INPUT_VAL_PT
                                          = "sct_input_val_pt";  // [Premier]ベンダープロパティ名

        public static readonly String DEVICE_SCT = "dstj_mv";
        public static readonly String SYSPRM_UNIT_SCT = "unitSCT";

        /// <summary>
        /// Manual page codes are three-digit zero-padded strings running without gaps from "000" to
        /// "036", 37 in all; as strings "9" and "009" are not equal, so the padding must be kept.
        /// </summary>
        public static readonly String MANUAL_STATUS = "000";
        public static readonly String MANUAL_SUMMARY = "001";
        public static readonly String MANUAL_CONF = "002";
        public static readonly String MANUAL_PREPARATION = "003";
        public static readonly String MANUAL_MAINTENANCE = "004";
        public static readonly String MANUAL_ALL_FUNC = "005";
        public static readonly String MANUAL_TAG = "006";
        public static readonly String MANUAL_CONFORMITY = "007";
        public static readonly String MANUAL_RANGE = "008";
        public static readonly String MANUAL_COMPENSATE = "009";
        public static readonly String MANUAL_DUMMY_INPUT = "010";
        public static readonly String MANUAL_DAMPING = "011";
        public static readonly String MANUAL_MONITOR = "012";
        public static readonly String MANUAL_OUTPUT_MODE = "013";
        public static readonly String MANUAL_4_20MA_CALIB = "014";
        public static readonly String MANUAL_ADJUSTMENT = "015";
        public static readonly String MANUAL_DP_ADJUSTMENT = "016";
        public static readonly String MANUAL_PP_ADJUSTMENT = "017";
        public static readonly String MANUAL_PT_ADJUSTMENT = "018";
        public static readonly String MANUAL_CALIBRATION = "019";
        public static readonly String MANUAL_DP_CALIBRATION = "020";
        public static readonly String MANUAL_PP_CALIBRATION = "021";
        public static readonly String MANUAL_PT_CALIBRATION = "022";
        public static readonly String MANUAL_MEMO = "023";
        public static readonly String MANUAL_DISPLAY = "024";
        public static readonly String MANUAL_FAIL_SAFE_DIR = "025";
        public static readonly String MANUAL_PROM_NO = "026";
        public static readonly String MANUAL_SW_VERSION = "027";
        public static readonly String MANUAL_TRANSMITTER_TEMP = "028";
        public static readonly String MANUAL_PP_RANGE = "029";
        public static readonly String MANUAL_PT_RANGE = "030";
        public static readonly String MANUAL_MEASURING_GAS = "031";
        public static readonly String MANUAL_DE_OUTPUT_MODE = "032";
        public static readonly String MANUAL_DE_ANA = "033";
        public static readonly String MANUAL_DE_CONF = "034";
        public static readonly String MANUAL_UNIT_CONF = "035";
        public static readonly String MANUAL_VIEW = "036";

        /// <summary>
        /// Ten unit list names, each built from the upper-case quantity, "UnitList" and a JP or US
        /// suffix.
        /// </summary>
        public static readonly String UNITLIST_DP_JP = "DPUnitListJP";
        public static readonly String UNITLIST_DP_US = "DPUnitListUS";
        public static readonly String UNITLIST_PP_JP = "PPUnitListJP";
        public static readonly String UNITLIST_PP_US = "PPUnitListUS";
        public static readonly String UNITLIST_PT_JP = "PTUnitListJP";
        public static readonly String UNITLIST_PT_US = "PTUnitListUS";
        public static readonly String UNITLIST_SV_JP = "SVUnitListJP";
        public static readonly String UNITLIST_SV_US = "SVUnitListUS";
        public static readonly String UNITLIST_EU_JP = "EUUnitListJP";
        public static readonly String UNITLIST_EU_US = "EUUnitListUS";
        #endregion

        #region 数値

        /// <summary>拡大対象コンボ未選択時用インデックス</summary>
        public static readonly int UNSELECTION_INDEX = -1;

        /// <summary>拡大対象表示時 コンボフォントサイズ</summary>
        public static readonly float COMBOBOX_SCT_FONT_SIZE = 6.0F;

        #region ポジション
        /// <summary>
        /// Position modes give DP the value 1 and use 0 for none, while the enums at the end number
        /// DP, PP, PT from 0, so an int from one scheme is off by one in the other: PP_MODE is 2
        /// but UNIT_KIND.PP is 1.
        /// </summary>
        public static readonly int NO_MODE = 0;
        public static readonly int DP_MODE = 1;
        public static readonly int PP_MODE = 2;
        public static readonly int PT_MODE = 3;
        #endregion

        #region フォーミュラ値
        /// <summary>
        /// Five distinct formula codes, 0 to 4.
        /// </summary>
        public static readonly int FOMULAR_TEMP_PRESS = 0;
        public static readonly int FOMULAR_TEMP = 1;
        public static readonly int FOMULAR_PRESS = 2;
        public static readonly int FOMULAR_NOT = 3;
        public static readonly int FOMULAR_SATURATED_STEAM = 4;
        #endregion

        #region ユニット
        public static readonly int UNIT_ABS = 4;
        public static readonly int UNIT_GAGE = 14;

        public static readonly double GAGE_VALUE = 406.6929133858267;

        public static readonly int UNIT_INDEX_MPA = 3;
        #endregion

        #region システムリソースシートBITデータ

        /// <summary>
        /// Six output mode codes from 0x00 to 0x05 in the order PV1, PV2, PV3, SV1, SV2, SV3, so PV
        /// codes are below 0x03 and SV codes are 0x03 and above; SV2, for example, is 0x04.
        /// </summary>
        public static readonly int OUTPUT_MODE_PV1 = 0x00;
        public static readonly int OUTPUT_MODE_PV2 = 0x01;
        public static readonly int OUTPUT_MODE_PV3 = 0x02;
        public static readonly int OUTPUT_MODE_SV1 = 0x03;
        public static readonly int OUTPUT_MODE_SV2 = 0x04;
        public static readonly int OUTPUT_MODE_SV3 = 0x05;

        public static readonly int OUTPUT_OFF = 0x00;
        public static readonly int OUTPUT_ON = 0x01;

        /// <summary>
        /// Four PV type codes, 0x00 to 0x03.
        /// </summary>
        public static readonly int PV_TYPE_DUALRANGE = 0x00;
        public static readonly int PV_TYPE_SINGLERANGE = 0x01;
        public static readonly int PV_TYPE_SINGLERANGE_WSV = 0x02;
        public static readonly int PV_TYPE_MULTI_PV = 0x03;

        /// <summary>
        /// Analog is 0x00 and DE is 0x01.
        /// </summary>
        public static readonly int ANALOG_MODE = 0x00;
        public static readonly int DE_MODE = 0x01;

        #endregion

        #region その他
        /// <summary>オーバーフロー時テキスト</summary> 
        public static readonly String OVER_FLOW = "Over Flow";
        #endregion

        #endregion

        #region 画面共通定数
        /// <summary>リソースID</summary>
        public const String CAPTION_10013 = "10013";
        /// <summary>
        /// Each caption ID string has the same digits as its field name, so CAPTION_10245 is
        /// "10245"; the IDs are in ascending order with gaps between them.
        /// </summary>
        public const String CAPTION_10038 = "10038";
        public const String CAPTION_10039 = "10039";
        public const String CAPTION_10040 = "10040";
        public const String CAPTION_10041 = "10041";
        public const String CAPTION_10058 = "10058";
        public const String CAPTION_10059 = "10059";
        public const String CAPTION_10078 = "10078";
        public const String CAPTION_10079 = "10079";
        public const String CAPTION_10080 = "10080";
        public const String CAPTION_10145 = "10145";
        public const String CAPTION_10150 = "10150";
        public const String CAPTION_10151 = "10151";
        public const String CAPTION_10152 = "10152";
        public const String CAPTION_10153 = "10153";
        public const String CAPTION_10165 = "10165";
        public const String CAPTION_10201 = "10201";
        public const String CAPTION_10208 = "10208";
        public const String CAPTION_10212 = "10212";
        public const String CAPTION_10213 = "10213";
        public const String CAPTION_10214 = "10214";
        public const String CAPTION_10215 = "10215";
        public const String CAPTION_10216 = "10216";
        public const String CAPTION_10237 = "10237";
        public const String CAPTION_10238 = "10238";
        public const String CAPTION_10245 = "10245";
        public const String CAPTION_10246 = "10246";
        public const String CAPTION_10247 = "10247";
        public const String CAPTION_10248 = "10248";
        public const String CAPTION_10249 = "10249";
        public const String CAPTION_10250 = "10250";
        public const String CAPTION_10251 = "10251";
        public const String CAPTION_10252 = "10252";
        public const String CAPTION_10253 = "10253";
        public const String CAPTION_10254 = "10254";
        public const String CAPTION_10258 = "10258";
        public const String CAPTION_10341 = "10341";

        /// <summary>空文字・区切り文字</summary>
        public const String NONE = "";
        public const String NONE2 = "";
        public const String STRING_SPACE = " ";
        /// <summary>
        /// A comma followed by one space, so joining "a" and "b" with it gives "a, b".
        /// </summary>
        public const String STRING_WRITELOG_COMMA = ", ";

        /// <summary>画面処理結果 0:処理依頼なし 1:画面表示 2:ウィザード起動</summary>
        public const int RESULT_NONE = 0;
        /// <summary>
        /// Screen results and Comm results both use 0, 1 and 2, so a bare int does not show which
        /// set it came from; compare it only against constants of the matching set.
        /// </summary>
        public const int RESULT_SHOW = 1;
        public const int RESULT_WIZARD_FORM = 2;

        /// <summary>Comm処理結果 0:そのまま描画 1:再描画 2:終了</summary>
        public const int COMM_RETURN_0 = 0;
        public const int COMM_RETURN_1 = 1;
        public const int COMM_CLOSE = 2;

        /// <summary>コマンドボタンのindex(補償)</summary>
        public const int BUTTON_BACK = 0;
        /// <summary>
        /// Back is index 0 and the three compensation buttons follow as 1 to 3.
        /// </summary>
        public const int BUTTON_COMPENSATION_REREAD = 1;
        public const int BUTTON_COMPENSATION_WRITE = 2;
        public const int BUTTON_COMPENSATION_FACTORY = 3;

        /// <summary>ColControlの表示位置(ラベル・コンボボックス・テキストボックス)</summary>
        public const int COMBOBOX = 0;
        /// <summary>
        /// The combo box is position 0, the label 1 and the text box 2.
        /// </summary>
        public const int LABEL = 1;
        public const int TEXTBOX = 2;

        /// <summary>通信モード 0:ファンクションブロック 1:パラメータ</summary>
        public const int MODE_FUNCBLOCK = 0;
        public const int MODE_PARAMETER = 1;
        /// <summary>通信アドレス・リトライ回数</summary>
        public const int ADDRESS = 1;
        public const int RETRY_COUNT_1 = 1;

        /// <summary>プログレスバー最大値</summary>
        public const int _COL_PROGMAX1 = 1;
        public const int PROGRESS_COUNT_8 = 8;
        /// <summary>補償再読込の読込回数(アナログ・DE)</summary>
        public const int COMP_READ_DATABASE_COUNT = 6;
        /// <summary>
        /// The DE read count is two more than the analog one, eight against six.
        /// </summary>
        public const int COMP_READ_DATABASE_DE_COUNT = 8;
        /// <summary>体積/質量ステータスの新コマンド対応ソフトウェアバージョン</summary>
        public const int VER_SET_5 = 0x78;

        /// <summary>コンフォーミティ画面の行</summary>
        public const int _COL_MAX = 4;
        public const int ROW_4 = 4;

        /// <summary>ウィザードのページ</summary>
        public const int WIZARD_FORM_1 = 1;
        /// <summary>
        /// Wizard pages are numbered 1 to 5, not from 0.
        /// </summary>
        public const int WIZARD_FORM_2 = 2;
        public const int WIZARD_FORM_3 = 3;
        public const int WIZARD_FORM_4 = 4;
        public const int WIZARD_FORM_5 = 5;
        public const String WIZARD_PAD_VAL_MIN = "0";
        /// <summary>ウィザードの図</summary>
        public const String DAMPING_MODE_1 = "0";
        /// <summary>
        /// DAMPING_MODE_1, LFCM_REVISE_DISP and LFCM_REVISE_VIEW are the strings "0", "1" and "2",
        /// so they compare as text, not as numbers.
        /// </summary>
        public const String LFCM_REVISE_DISP = "1";
        public const String LFCM_REVISE_VIEW = "2";
        #endregion

        #region 振動フィルタ定数(conf_damp)
        /// <summary>上位ビット(コンフォーミティ)・下位7ビット(フィルタ定数)</summary>
        public const byte BIT_MSB = 0x80;
        /// <summary>
        /// A conf_damp byte splits into its top bit (BIT_MSB) and a seven-bit filter code (mask
        /// 0x7f): for 0x8c, 0x8c &amp; 0x80 gives 0x80 and 0x8c &amp; 0x7f gives 0x0c.
        /// CONF_DAMP_MASK and CONF_DAMP_VALUE_MASK hold the same value.
        /// </summary>
        public const byte CONF_DAMP_MASK = 0x7f;
        public const byte CONF_DAMP_VALUE_MASK = 0x7f;
        /// <summary>低流量カットオフ「オフ」選択時は上位ビット0、それ以外は1</summary>
        public const byte CONF_DAMP_CONF_ON = 0x00;
        /// <summary>
        /// The two settings differ only in the top bit, so or-ing either with a filter code leaves
        /// the low seven bits intact: 0x80 | 0x0c is 0x8c, which masks back to 0x0c.
        /// </summary>
        public const byte CONF_DAMP_CONF_OFF = 0x80;
        /// <summary>フィルタ定数コード(0, 0.16, 0.32, 0.48, 1, 2, 4, 8, 16, 32秒)</summary>
        public const byte CONF_DAMP_NONE = 0x00;
        /// <summary>
        /// The ten filter codes are the multiples of three from 0x00 to 0x1b (27), all inside the
        /// seven-bit field. They line up in order with the ten pull-down indices, index i with code
        /// 3*i, so CONF_DAMP_ARRAY_4 sits beside 0x0c.
        /// </summary>
        public const byte CONF_DAMP_3 = 0x03;
        public const byte CONF_DAMP_6 = 0x06;
        public const byte CONF_DAMP_9 = 0x09;
        public const byte CONF_DAMP_12 = 0x0c;
        public const byte CONF_DAMP_15 = 0x0f;
        public const byte CONF_DAMP_18 = 0x12;
        public const byte CONF_DAMP_21 = 0x15;
        public const byte CONF_DAMP_24 = 0x18;
        public const byte CONF_DAMP_27 = 0x1b;
        /// <summary>フィルタ定数プルダウンのindex</summary>
        public const int CONF_DAMP_ARRAY_0 = 0;
        public const int CONF_DAMP_ARRAY_1 = 1;
        public const int CONF_DAMP_ARRAY_2 = 2;
        public const int CONF_DAMP_ARRAY_3 = 3;
        public const int CONF_DAMP_ARRAY_4 = 4;
        public const int CONF_DAMP_ARRAY_5 = 5;
        public const int CONF_DAMP_ARRAY_6 = 6;
        public const int CONF_DAMP_ARRAY_7 = 7;
        public const int CONF_DAMP_ARRAY_8 = 8;
        public const int CONF_DAMP_ARRAY_9 = 9;

        /// <summary>低流量カットオフ機能(lfcm)</summary>
        public const byte LFCM_VIEW_H = 0x00;
        /// <summary>
        /// LFCM view codes run from 0x00 to 0x03; LFCM_DISP_Z and HEXDATA_255 both hold 0xFF, the
        /// highest byte value, outside that range.
        /// </summary>
        public const byte LFCM_VIEW_M = 0x01;
        public const byte LFCM_VIEW_L = 0x02;
        public const byte LFCM_VIEW_F = 0x03;
        public const byte LFCM_DISP_Z = 0xFF;
        public const byte HEXDATA_255 = 0xFF;
        #endregion

        #region 構造体
        /// <summary>センサー種別</summary>
        public enum SENSOR_TYPE { PT100, JPT100 };

        /// <summary>
        /// Limits of plus and minus 1999.9; every bound in the tables below falls inside them, the
        /// largest being 1661.7.
        /// </summary>
        public static readonly double MAX_PT_VALUE = 1999.9;
        public static readonly double MIN_PT_VALUE = -1999.9;

        /// <summary>
        /// Lower and upper arrays are parallel: index i of a LOWER array pairs with index i of its
        /// UPPER array, so PT100 US index 1 spans -148.0 to 1202.0. US tables hold four pairs and
        /// JP tables two. Readonly fixes only the array reference, so an element changed through it
        /// changes the bounds for every reader.
        /// </summary>
        public static readonly double[] PT100_LOWER_US = { -100.0, -148.0, 173.2, 311.7 };
        public static readonly double[] PT100_UPPER_US = { 650.0, 1202.0, 923.2, 1661.7 };
       
        /// <summary>
        /// Each JP pair equals the US pair of the same sensor at index 0 or 2, so JP index 1 maps
        /// to US index 2: PT100_LOWER_JP[1] and PT100_LOWER_US[2] are both 173.2.
        /// </summary>
        public static readonly double[] PT100_LOWER_JP = { -100.0, 173.2 };
        public static readonly double[] PT100_UPPER_JP = { 650.0, 923.2 };

        /// <summary>
        /// At every index the JPT100 range lies inside the PT100 range, so index 0 spans -50.0 to
        /// 300.0 against -100.0 to 650.0.
        /// </summary>
        public static readonly double[] JPT100_LOWER_US = { -50.0, -58.0, 223.2, 401.7 };
        public static readonly double[] JPT100_UPPER_US = { 300.0, 572.0, 573.2, 1031.7 };

        public static readonly double[] JPT100_LOWER_JP = { -50.0, 223.2 };
        public static readonly double[] JPT100_UPPER_JP = { 300.0, 573.2 };

        #endregion

        #region 正常終了、キャンセル終了、強制エラー終了
        /// <summary>正常終了、キャンセル終了、強制エラー終了</summary>
        public enum OK_CANCEL_RETURN { SUCCESS, CANCEL, FALSE };
        #endregion
        #region 差圧、静圧、絶対圧範囲単位種別
        public enum UNIT_KIND { DP, PP, PT };
        #endregion
        #region 計算種別
        /// <summary>
        /// CALC_KIND has the same three member names and implicit values as UNIT_KIND (DP 0, PP 1,
        /// PT 2), but the two are separate types, so moving a value between them needs a cast.
        /// </summary>
        public enum CALC_KIND { DP, PP, PT };
        #endregion
    }
}
