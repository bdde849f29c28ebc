/*
 * Holds the fixed values the magnew device code shares: string keys for unit lists, combo lists
 * and saved settings, graph indices, three-digit screen codes, command counts, and enums whose
 * members take implicit ordinal numbers unless one is set explicitly. Every field is static
 * readonly except the writable ulong dummy, and the constructor is empty, so an instance carries
 * no state of its own. Because the fields are static readonly rather than const, callers read them
 * at run time, and they cannot appear in switch case labels, attribute arguments or default
 * parameter values.
 */
using System.Windows.Forms;

namespace Selrinia.MAGNEW
{
  /// <summary>
  /// mag newデバイスのためのConstantクラス
  /// </summary>
  public class MAGNEWConstant
  {
    /// <summary>コンストラクタ</summary>
    public MAGNEWConstant()
    {
    }

    /// <summary>デバイス名</summary>
    public static readonly string DEVICE_MAGNEW = "magnew";

    /// <summary>
    /// <para>特性図グラフ表示用。</para>
    /// <para>グラフデータ中のオートレンジ順方向グラフを表すインデックス。</para>
    /// </summary>
    public static readonly int GRAPH_INDEX_DUALRange_AUTO = 3;
    /// <summary>
    /// <para>特性図グラフ表示用。</para>
    /// <para>グラフデータ中のワイドレンジ順方向流グラフを表すインデックス。</para>
    /// </summary>
    public static readonly int GRAPH_INDEX_DUALRange_WIDE = 6;
    /// <summary>
    /// <para>特性図グラフ表示用。</para>
    /// <para>グラフデータ中のオートレンジ逆方向流グラフを表すインデックス。</para>
    /// </summary>
    public static readonly int GRAPH_INDEX_REVRANGE_AUTO = 9;
    /// <summary>
    /// <para>特性図グラフ表示用。</para>
    /// <para>グラフデータ中のワイドレンジ逆方向流グラフを表すインデックス。</para>
    /// </summary>
    public static readonly int GRAPH_INDEX_REVRANGE_WIDE = 12;
    /// <summary>
    /// <para>特性図グラフ表示用。</para>
    /// <para>特性図グラフ軸単位がｕｓ（マイクロ秒）で表示されるグラフインデックスの開始。</para>
    /// </summary>
    public static readonly int GRAPH_BASE_INDEX_US = 18;

    /// <summary>
    /// whether or not to finish tab.
    /// </summary>
    public static readonly string SESSION_FIRST_DISP_SUMMARY2 = "first_disp_summary2";

    /// <summary>
    /// whether or not to finish tab.
    /// </summary>
    public static readonly string SESSION_FIRST_DISP_SUMMARY3 = "first_disp_summary3";

    /// <summary>
    /// whether or not to finish tab.
    /// </summary>
    public static readonly string SESSION_FIRST_DISP_SUMMARY4 = "first_disp_summary4";

    /// <summary>リソース文字列</summary>
    public static readonly string PICTURE_RESOURCE = "resource";

    /// <summary>Over Flow</summary>
    public static readonly string OVER_FLOW = "Over Flow";

    /// <summary>分解能テスト時の最小出力流量(dummy)</summary>
    public static readonly int INPUTPAD_MIN_OUTPUT = -115;

    /// <summary>分解能テスト時の最大出力流量(dummy)</summary>
    public static readonly int INPUTPAD_MAX_OUTPUT = 115;

    /// <summary>
    /// Standard .NET fixed-point format with no decimal places, so 7.8.ToString("F0") gives "8";
    /// the decimal separator follows the current culture unless a culture is passed.
    /// </summary>
    public static readonly string FORMAT_F0 = "F0";

    /// <summary>
    /// Fixed-point with one decimal place, so 12.34.ToString("F1") gives "12.3".
    /// </summary>
    public static readonly string FORMAT_F1 = "F1";

    /// <summary>
    /// Fixed-point with two decimal places, which keeps trailing zeros: 3.14159 gives "3.14" and 5
    /// gives "5.00".
    /// </summary>
    public static readonly string FORMAT_F2 = "F2";

    /// <summary>
    /// Unit-list keys come in four values, a PEU and a Pulse list, each with a JP and a US
    /// spelling, and all four strings differ.
    /// </summary>
    public static readonly string UNITLIST_PEU_JP = "PEUUnitListJP";

    public static readonly string UNITLIST_PEU_US = "PEUUnitListUS";

    public static readonly string UNITLIST_PULSE_JP = "PulseUnitListJP";

    public static readonly string UNITLIST_PULSE_US = "PulseUnitListUS";

    /// <summary>
    /// Combo-list keys begin here; only some of them have JP and US variants, and this one, like
    /// type, current output mode, hysteresis and several others, is a single key with no locale
    /// suffix.
    /// </summary>
    public static readonly string CMBLIST_DIAMETER = "DiameterComboList";

    public static readonly string CMBLIST_TYPE = "TypeComboList";

    public static readonly string CMBLIST_CURRENT_OUTPUT_MODE = "CurrentOutputModeList";

    public static readonly string CMBLIST_ANA_OUT = "AnaOutComboList";

    public static readonly string CMBLIST_PULSE_OUT = "PulseOutComboList";

    /// <summary>
    /// The trailing 2 belongs to the key itself and is not a locale marker, so this value and
    /// PulseOutComboList are two separate keys.
    /// </summary>
    public static readonly string CMBLIST_PULSE_OUT2 = "PulseOutComboList2";

    public static readonly string CMBLIST_CONTACT1_JP = "Contact1ComboListJP";

    public static readonly string CMBLIST_CONTACT1_US = "Contact1ComboListUS";

    public static readonly string CMBLIST_CONTACT2_JP = "Contact2ComboListJP";

    public static readonly string CMBLIST_CONTACT2_US = "Contact2ComboListUS";

    public static readonly string CMBLIST_OPEN_COLL_JP = "OpenCollectorJP";

    public static readonly string CMBLIST_OPEN_COLL_US = "OpenCollectorUS";

    public static readonly string CMBLIST_HYSTERESIS = "HysteresisComboList";

    public static readonly string CMBLIST_FLOW_DIRECTION_JP = "FlowDirectionComboListJP";

    public static readonly string CMBLIST_FLOW_DIRECTION_US = "FlowDirectionComboListUS";

    /// <summary>
    /// From here several values are spelled CombList, not ComboList, while their field names keep
    /// CMBLIST; a key built with the other spelling would not be equal under ordinal comparison.
    /// </summary>
    public static readonly string CMBLIST_LFC = "LFCCombList";

    public static readonly string CMBLIST_DROPOUT = "DropoutCombList";

    public static readonly string CMBLIST_PULSE_WIDTH_TYPE_JP = "PulseWidthTypeCombListJP";

    public static readonly string CMBLIST_PULSE_WIDTH_TYPE_US = "PulseWidthTypeCombListUS";

    public static readonly string CMBLIST_RANGE = "RangeCombList";

    public static readonly string CMBLIST_FUNC_RANGE_JP = "FunctRangeCombListJP";

    public static readonly string CMBLIST_FUNC_RANGE_US = "FunctRangeCombListUS";

    public static readonly string CMBLIST_BUILTIN_JP = "BuiltInCombListJP";

    public static readonly string CMBLIST_BUILTIN_US = "BuiltInCombListUS";

    public static readonly string CMBLIST_FUNC_INPUT_JP = "FuncInputCombListJP";

    public static readonly string CMBLIST_FUNC_INPUT_US = "FuncInputCombListUS";

    public static readonly string CMBLIST_FUNC_OUTPUT_JP = "FuncOutputCombListJP";

    public static readonly string CMBLIST_FUNC_OUTPUT_US = "FuncOutputCombListUS";

    public static readonly string CMBLIST_AVERAGE = "AverageComboList";

    public static readonly string CMBLIST_SPIKE_CUT = "SpikeCutComboList";

    /// <summary>
    /// Despite the VALUELIST prefix this is a string key like the combo-list keys, and its value
    /// ends in ValueList.
    /// </summary>
    public static readonly string VALUELIST_PULSE_WIDTH = "PulseWidthValueList";

    public static readonly string CMBLIST_EMPTY = "EmptyComboList";

    public static readonly string CMBLIST_DISPLAY_JP = "DisplayComboListJP";

    public static readonly string CMBLIST_DISPLAY_US = "DisplayComboListUS";

    /// <summary>
    /// Last of the list keys; every list key in the class is a distinct string, so no two names
    /// resolve to the same value.
    /// </summary>
    public static readonly string CMBLIST_DECIMAL_PLACE = "DecimalPlaceComboList";

    /// <summary>アプリケーションのユニット保存名称</summary>
    public static readonly string APPLICATION_UNITS_PEU = "units_peu";

    /// <summary>アプリケーションのユニット保存名称</summary>
    public static readonly string APPLICATION_UNITS_PULSE = "units_pulse";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_DIAMETER = "diameter";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_TYPE = "type";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_CURRENT_OUTPUT_MODE = "current_output_mode";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_OPEN_COLLECTOR = "open_collector";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FAIL_ANALOG = "fail_analog";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FAIL_PULSE = "fail_pulse";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FAIL_PULSE2 = "fail_pulse2";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FAIL_STATUS1 = "fail_status1";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FAIL_STATUS2 = "fail_status2";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_HYSTERESIS = "hysteresis";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FLOW_DIRECTION = "flow_direction";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_LFC = "lfc";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_DROPOUT = "dropout";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_PULSE_WIDTH_TYPE = "pulse_width_type";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_RANGE = "range";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FUNC_RANGE = "func_range";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FUNC_BUILTIN = "built_in";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FUNC_INPUT = "func_input";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_FUNC_OUTPUT = "func_output";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_AVERAGE = "average";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_SPIKE_CUT = "spike_cut";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_PULSE_WIDTH = "pulse_width";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_EMPTY = "empty";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_DISPLAY = "display";

    /// <summary>アプリケーションの設定保存名称</summary>
    public static readonly string APPLICATION_DECIMAL_PLACE = "decimal_place";

    /// <summary>面番号 000</summary>
    public static readonly string MANUAL_STATUS = "000";

    /// <summary>面番号 001</summary>
    public static readonly string MANUAL_SUMMARY1 = "001";

    /// <summary>面番号 002</summary>
    public static readonly string MANUAL_SUMMARY2 = "002";

    /// <summary>面番号 003</summary>
    public static readonly string MANUAL_SUMMARY3 = "003";

    /// <summary>面番号 004</summary>
    public static readonly string MANUAL_SUMMARY4 = "004";

    /// <summary>面番号 005</summary>
    public static readonly string MANUAL_CONF = "005";

    /// <summary>面番号 006</summary>
    public static readonly string MANUAL_PREPARATION = "006";

    /// <summary>面番号 007</summary>
    public static readonly string MANUAL_MAINTENANCE = "007";

    /// <summary>面番号 008</summary>
    public static readonly string MANUAL_ALL_FUNC = "008";

    /// <summary>面番号 009</summary>
    public static readonly string MANUAL_MONITOR = "009";

    /// <summary>面番号 010</summary>
    public static readonly string MANUAL_TAG = "010";

    /// <summary>面番号 011</summary>
    public static readonly string MANUAL_RANGECONF = "011";

    /// <summary>面番号 012</summary>
    public static readonly string MANUAL_PULSECONF = "012";

    /// <summary>面番号 013</summary>
    public static readonly string MANUAL_DETECTOR_CONF = "013";

    /// <summary>面番号 014</summary>
    public static readonly string MANUAL_DISPLAY_CONF = "014";

    /// <summary>面番号 015</summary>
    public static readonly string MANUAL_ZERO_ADJUSTMENT = "015";

    /// <summary>面番号 016</summary>
    public static readonly string MANUAL_RESET_BUILT_IN_COUNTER = "016";

    /// <summary>面番号 017</summary>
    public static readonly string MUNUAL_DAMPING = "017";

    /// <summary>面番号 018</summary>
    public static readonly string MANUAL_FUNCTION_CONF = "018";

    /// <summary>面番号 019</summary>
    public static readonly string MUNUAL_OPEN_COLLECTOR_OUTPUT_CONF = "019";

    /// <summary>面番号 020</summary>
    public static readonly string MANUAL_OUTPUT_CHECK = "020";

    /// <summary>面番号 021</summary>
    public static readonly string MANUAL_ANALOG_OUTPUT = "021";

    /// <summary>面番号 022</summary>
    public static readonly string MANUAL_PULSE_OUTPUT = "022";

    /// <summary>面番号 023</summary>
    public static readonly string MANUAL_STATUS_INPUT_OUTPUT = "023";

    /// <summary>面番号 024</summary>
    public static readonly string MANUAL_EXCITATION_OUTPUT = "024";

    /// <summary>面番号 025</summary>
    public static readonly string MANUAL_CALIBRATION = "025";

    /// <summary>面番号 026</summary>
    public static readonly string MANUAL_CONVERTER_FACTOR = "026";

    /// <summary>面番号 027</summary>
    public static readonly string MANUAL_4_20MA_CALIB = "027";

    /// <summary>面番号 028</summary>
    public static readonly string MANUAL_GAIN_CALIB = "028";

    /// <summary>面番号 029</summary>
    public static readonly string MANUAL_SW_VERSION = "029";

    /// <summary>変換器初期化復旧</summary>
    public static readonly string MANUAL_SHIPPINGDATARECOVERY = "030";

    /// <summary>保安管理－エラー送信履歴</summary>
    public static readonly string MANUAL_ERRORHISTORY = "031";

    /// <summary>変換器メモ</summary>
    public static readonly string MANUAL_MEMO = "032";

    /// <summary>
    /// Screen codes are zero-padded three-digit strings, so "033" and "33" are not equal under
    /// string comparison; from "000" to "043" each code is assigned once, with no gaps.
    /// </summary>
    public static readonly string MANUAL_FAILSAFEDIR = "033";

    /// <summary>デジタルフィルタ設定</summary>
    public static readonly string MANUAL_DIGITAL_FILTER = "034";

    /// <summary>デュアルレンジ設定</summary>
    public static readonly string MANUAL_DUAL_RANGE_CONF = "035";

    /// <summary>補正値設定</summary>
    public static readonly string MANUAL_COEFFICIENT = "036";

    /// <summary>警報設定</summary>
    public static readonly string MANUAL_ALARM_CONF = "037";

    /// <summary>
    /// Continues the screen-code sequence with "038"; MANUAL_EMPTY further down is "042" and is
    /// unrelated to APPLICATION_EMPTY, which is "empty".
    /// </summary>
    public static readonly string MANUAL_FLOW_DIRECTION = "038";

    public static readonly string MANUAL_DE_ANA = "039";

    public static readonly string MANUAL_DE_CONF = "040";

    public static readonly string MANUAL_VIEW = "041";

    public static readonly string MANUAL_EMPTY = "042";

    /// <summary>
    /// "043" is the highest screen code defined in the class.
    /// </summary>
    public static readonly string MANUAL_PRODUCTION_NO = "043";

    /// <summary>
    /// Implicit values LEFT = 0, CENTER = 1, RIGHT = 2.
    /// </summary>
    public enum ALIGNMENT
    {
      LEFT,
      CENTER,
      RIGHT
    }

    /// <summary>
    /// OFF is 0, so default(AVERAGE) and any zero-initialized field of this type read as OFF.
    /// </summary>
    public enum AVERAGE
    {
      OFF,
      ON
    }

    /// <summary>
    /// TYPE_2W is 0 and TYPE_4W is 1, so an unset value reads as TYPE_2W.
    /// </summary>
    public enum DEVICE
    {
      TYPE_2W,
      TYPE_4W
    }

    /// <summary>デバイスライブラリの戻り値</summary>
    public enum DEVICE_COMMUNICATION
    {
      /// <summary>
      /// ERR is 0, so default(DEVICE_COMMUNICATION) reads as ERR, never SUCCESS.
      /// </summary>
      ERR,
      NO_SUPPORT_DEVICE,
      NO_SUPPORT_2W,
      NO_SUPPORT_4W,
      /// <summary>
      /// SUCCESS is 4, the last member, so a success test has to compare against SUCCESS rather
      /// than against zero.
      /// </summary>
      SUCCESS
    }

    /// <summary>
    /// Implicit values DIDO = 0 through NO_CARD = 3; an unset value reads as DIDO, not NO_CARD.
    /// </summary>
    public enum HW
    {
      DIDO,
      DODO,
      DIDI,
      NO_CARD
    }

    /// <summary>
    /// HILO_ALARM is 0 and PULSE_OUTPUT is 1, so an unset value reads as HILO_ALARM.
    /// </summary>
    public enum OPEN_OLLECTOR_OUTPUT
    {
      HILO_ALARM,
      PULSE_OUTPUT
    }

    /// <summary>
    /// AUTO is 0 and WIDE is 1, so AUTO is the default.
    /// </summary>
    public enum OUTPUT_MODE
    {
      AUTO,
      WIDE
    }

    /// <summary>
    /// Five members numbered 0 through 4 in declaration order; inserting or reordering a member
    /// changes the number of every member after it.
    /// </summary>
    public enum RANGE
    {
      SINGLE_RANGE,
      DIR_AUTO_DUAL_RANGE,
      DIR_EXT_DUAL_RANGE,
      /// <summary>
      /// Value 3; the member name is used exactly as declared.
      /// </summary>
      DIR_REV_AUTO_RAMGE,
      DIR_REV_EXT_RANGE
    }

    /// <summary>
    /// OFF = 0, AUTO = 1, MANUAL = 2, so the default is OFF.
    /// </summary>
    public enum SPIKE_CUT
    {
      OFF,
      AUTO,
      MANUAL
    }

    /// <summary>
    /// ONE is set to 1 explicitly, so TWO through FOUR become 2 through 4, matching the suffixes of
    /// MANUAL_SUMMARY1 to MANUAL_SUMMARY4; 0 is not a named member, default(SUMMARY_PAGE_NUMBER) is
    /// 0, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum SUMMARY_PAGE_NUMBER
    {
      ONE = 1,
      TWO,
      THREE,
      FOUR
    }

    /// <summary>
    /// Four members numbered 0 to 3, with MGG as the default value.
    /// </summary>
    public enum TYPE
    {
      MGG,
      KID,
      NNM,
      NNK
    }

    /// <summary>
    /// ANALOG_MODE and DE_MODE are plain ints 0 and 1 rather than an enum, so nothing in the type
    /// system keeps other integers out of a variable that holds them.
    /// </summary>
    public static readonly int ANALOG_MODE = 0;

    public static readonly int DE_MODE = 1;

    /// <summary>通信の対象（計器番号）</summary>
    public static readonly int INSTRUMENTAL_COMM = 1;

    /// <summary>出力値読込：通信の対象（計器番号）、プログレスバーのコマンド数</summary>
    public static readonly int COMMAND_OUTPUT = 1;

    /// <summary>アナログ出力設定のコマンド数（出力設定・出力読込）</summary>
    public static readonly int COMMAND_ANALOG_OUTPUT_SETTING = 2;

    /// <summary>アナログ出力解除のコマンド数（出力解除・出力読込・ステータス読込）</summary>
    public static readonly int COMMAND_ANALOG_OUTPUT_CLEAR = 3;

    /// <summary>ステータス読込：通信の対象（計器番号）、プログレスバーのコマンド数</summary>
    public static readonly int READ_ALL = 1;

    /// <summary>不揮発メモリ書込み待機応答時の待ち時間(ms)</summary>
    public static readonly int NVM_INTERVAL = 3000;

    /// <summary>使わない通信ステータスの受け取り先</summary>
    public static ulong dummy;

  }
}
