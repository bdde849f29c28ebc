using System;
using System.Windows.Forms;

namespace Selrinia.GTX
{
    /// <summary>
    /// Class for GTX/GXF constant
    /// </summary>
    public class GTXConstant
    {
        /// <summary>
        /// Value when no item is selected in combo box
        /// </summary>
        public const int NOT_SELECT_INDEX = -1;
       
        #region Text Alignment enum

        /// <summary>
        /// Enum for Text alignment.
        /// </summary> 
        public enum ALIGNMENT : int
        {
            /// <summary>
            /// Left
            /// </summary>
            LEFT = 0,

            /// <summary>
            /// Center
            /// </summary>
            CENTER = 1,

            /// <summary>
            /// Right
            /// </summary>
            RIGHT = 2
        };
        #endregion

        #region comboList
        /// <summary>
        /// comboList key of "指数表記桁数選択"
        /// </summary>
        public static readonly string CMBLIST_EXPONENT = "ExponentComboList";

        /// <summary>
        /// comboList key of "圧力の単位設定"
        /// </summary>
        public static readonly string CMBLIST_ACTUAL_PRESS_UNIT = "ActualPressUnitComboList";
       
        /// <summary>
        /// comboList key of "応答時間設定(JP)"
        /// </summary>
        public static readonly string CMBLIST_RESPONSE_TIME_JP = "ResponseTimeCombJpList";
       
        /// <summary>
        /// comboList key of "応答時間設定(US)"
        /// </summary>
        public static readonly string CMBLIST_RESPONSE_TIME_US = "ResponseTimeCombUsList";

        /// <summary>
        /// comboList key of "エンジニアリングユニット表示切替",
        /// </summary>
        public static readonly string CMBLIST_ENGINEERING_UNIT = "EngineeringUnitComboList";

        /// <summary>
        /// comboList key of "単位時間設定", 
        /// </summary>
        public static readonly string CMBLIST_FLOW_UNIT = "FlowUnitComboList";


        /// <summary>
        /// comboList key of "出力接点アラーム設定(JP)"
        /// </summary>
        public static readonly string CMBLIST_OUTPUT_ALARM_JP = "OutputAlarmCombJpList";
       
        /// <summary>
        /// comboList key of "出力接点アラーム設定(US)"
        /// </summary>
        public static readonly string CMBLIST_OUTPUT_ALARM_US = "OutputAlarmCombUsList";
       
        /// <summary>
        /// comboList key of "出力接点強制出力設定(A)"
        /// </summary>
        public static readonly string CMBLIST_VALID_FOR_CONTACT_OUTPUT = "ValidForContactOutputComboList";
       
        /// <summary>
        /// comboList key of "出力接点強制出力設定(B)"
        /// </summary>
        public static readonly string CMBLIST_CONTACT_OUTPUT_DIRECTION = "ContactOutputDirectionComboList";
       
        /// <summary>
        /// comboList key of "出力接点強制出力設定(C)"
        /// </summary>
        public static readonly string CMBLIST_CONTACT_OUTPUT_STATUS = "ContactOutputStatusList";
       
        /// <summary>
        /// comboList key of "設定ロック(JP)"
        /// </summary>
        public static readonly string CMBLIST_WRTIE_PROTECT_JP = "WriteProtectJpList";
       
        /// <summary>
        ///  comboList key of "設定ロック(US)"
        /// </summary>
        public static readonly string CMBLIST_WRTIE_PROTECT_US = "WriteProtectUsList";

        #endregion

        #region Application Key
        /// <summary>
        /// Application key for "指数表示桁数"
        /// </summary>
        public static readonly string APPLICATION_EXPONENT = "exponent";
       
        /// <summary>
        /// Application key for "圧力の単位設定"
        /// </summary>
        public static readonly string APPLICATION_ACTUAL_PRESS_UNIT = "actual_press_unit";
       
        /// <summary>
        /// Application key for "応答時間"
        /// </summary>
        public static readonly string APPLICATION_RESPONSE_TIME = "response_time";
       
        /// <summary>
        /// Application key for "エンジニアリングユニット表示切替"
        /// </summary>
        public static readonly string APPLICATION_ENGINEERING_UNIT = "engineering_unit";

        /// <summary>
        /// Application key for "単位時間設定"
        /// </summary>
        public static readonly string APPLICATION_FLOW_UNIT = "flow_unit";

        /// <summary>
        /// Application key for "出力接点アラーム設定"
        /// </summary>
        public static readonly string APPLICATION_OUTPUT_ALARM_LIST = "OutputAlarmList";
       
        /// <summary>
        /// Application key for "出力接点強制出力設定(A)"
        /// </summary>
        public static readonly string APPLICATION_VALID_FOR_CONTACT_OUTPUT = "ValidForContactOutputComboList";
       
        /// <summary>
        /// Application key for "出力接点強制出力設定(B)" 
        /// </summary>
        public static readonly string APPLICATION_CONTACT_OUTPUT_DIRECTION = "ContactOutputDirectionComboList";
       
        /// <summary>
        /// Application key for "出力接点強制出力設定(C)"
        /// </summary>
        public static readonly string APPLICATION_CONTACT_OUTPUT_STATUS = "ContactOutputStatusList";
       
        /// <summary>
        /// Application key for "設定ロック"
        /// </summary>
        public static readonly string APPLICATION_WRITE_PROTECT = "WriteProtectList";
        #endregion
        
        #region Session Key
        /// <summary>
        /// Session key for "first_disp_alarm_contact_output1"
        /// </summary>
        public static readonly string SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT1 = "first_disp_alarm_contact_output1";

        /// <summary>
        /// Session key for "first_disp_alarm_contact_output2"
        /// </summary>
        public static readonly string SESSION_FIRST_DISP_ALARM_CONTACT_OUTPUT2 = "first_disp_alarm_contact_output2";

        /// <summary>
        /// Session key for "alm_conf"
        /// </summary>
        public static readonly string SESSION_ALM_CONF = "alm_conf";

        /// <summary>
        /// Session key for "condition"
        /// </summary>
        public static readonly string SESSION_CONDITION = "condition";       
        #endregion

        /// <summary>
        /// System parameter key for manually
        /// </summary>
        public static readonly string SYSPRM_UNIT_GTX = "unitGTX";

        /// <summary>
        /// Manual key for alarm contact output
        /// </summary>
        public static readonly string MANUAL_ALARM_CONTACT = "036";

        /// <summary>
        /// Manual key for respons time
        /// </summary>
        public static readonly string MANUAL_RESPONSE_TIME = "037";

        /// <summary>
        /// Manual key for write protect
        /// </summary>
        public static readonly string MANUAL_WRITE_PROTECT = "038";

        /// <summary>
        /// "-"
        /// </summary>
        public static readonly string HYPHEN = "-";

        /// <summary>
        /// Empty Data
        /// </summary>
        public static readonly string NO_MATCH_DATA = "";

        #region View
        /// <summary>Resource id of "データ取得日時"</summary>
        public static readonly string LBL_VIEW_TIME = "10081";
        /// <summary>Resource id of "データ取得者"</summary>
        public static readonly string LBL_VIEW_USER = "10082";
        /// <summary>Resource id of "機器"</summary>
        public static readonly string LBL_VIEW_DEVICE = "10083";
        /// <summary>Resource id of "TAG名"</summary>
        public static readonly string LBL_SIMPLIFY_TAGNO = "10084";
        /// <summary>Resource id of "圧力タイプ"</summary>
        public static readonly string LBL_PRESS_TYPE = "10103";
        /// <summary>Resource id of "応答速度"</summary>
        public static readonly string LBL_RESPONSE = "10145";
        /// <summary>Resource id of "速応"</summary>
        public static readonly string LBL_FAST = "10208";
        /// <summary>Resource id of "標準"</summary>
        public static readonly string PRE_MATIC = "10254";
        /// <summary>Resource id of "-" (該当なし)</summary>
        public static readonly string LBL_UNAVAILABLE = "10212";
        /// <summary>Resource id of "%"</summary>
        public static readonly string LBL_BUTTON_PERCENT = "10201";
        /// <summary>Resource id of "低流量カット値"</summary>
        public static readonly string LBL_LOW_FLOW_CUROFF = "10150";
        /// <summary>Resource id of "低流量カット状態"</summary>
        public static readonly string LBL_LOW_FLOW_CUROFF_STATUS = "10151";
        /// <summary>Resource id of "低流量カット内の出力"</summary>
        public static readonly string LBL_OUTPUT_WITHIN_LOW_FLOW_CUROFF = "10152";
        /// <summary>Resource id of "型式"</summary>
        public static readonly string LBL_VIEW_MODEL = "10068";
        /// <summary>Resource id of "バージョン"</summary>
        public static readonly string LBL_VIEW_MESSAGE_DEVICE_PROPERTY_REF = "10312";
        /// <summary>Resource id of "ダンピング"</summary>
        public static readonly string LBL_DMP_SENSITIVITY = "10237";
        /// <summary>Resource id of "スパン"</summary>
        public static readonly string LBL_VIEW_SPANE = "10033";
        /// <summary>Resource id of "測定下限値"</summary>
        public static readonly string LBL_VIEW_URV = "10006";
        /// <summary>Resource id of "測定上限値"</summary>
        public static readonly string LBL_VIEW_LRV = "10010";
        /// <summary>Resource id of "最大測定範囲"</summary>
        public static readonly string LBL_VIEW_URL = "10034";
        /// <summary>Resource id of "測定レンジ精度"</summary>
        public static readonly string LBL_FS_ACCURACY = "10260";
        /// <summary>Resource id of "受圧部高さ"</summary>
        public static readonly string LBL_RESIVER_HIGHT = "10311";
        /// <summary>Resource id of "出力下限"</summary>
        public static readonly string SFN_GTX_MEASURE_CYCLE_1 = "10267";
        /// <summary>Resource id of "出力上限"</summary>
        public static readonly string SFN_GTX_MEASURE_CYCLE_2 = "10266";
        /// <summary>Resource id of "出力"</summary>
        public static readonly string SFN_GTX_MEASURE_VALUE_PER = "10035";
        /// <summary>Resource id of "入力"</summary>
        public static readonly string LBL_INPUT = "10036";
        /// <summary>Resource id of "カプセル温度"</summary>
        public static readonly string LBL_CAPSULE_TEMP = "10073";
        /// <summary>Resource id of "エラー情報"</summary>
        public static readonly string LBL_DISP_ERROR_INFO = "10085";
        /// <summary>Resource id of "出力アラーム接点指定"</summary>
        public static readonly string LBL_OUTPUT_ALARM_SET = "10416";
        /// <summary>Resource id of "下限"</summary>
        public static readonly string LBL_PV1 = "10417";
        /// <summary>Resource id of "上限"</summary>
        public static readonly string LBL_PV2 = "10418";
        /// <summary>Resource id of "温度アラーム接点指定"</summary>
        public static readonly string LBL_TEMP_ALARM_SET = "10419";
        /// <summary>Resource id of "下限"</summary>
        public static readonly string LBL_T1 = "10417";
        /// <summary>Resource id of "上限"</summary>
        public static readonly string LBL_T2 = "10418";
        /// <summary>Resource id of "接点出力状態"</summary>
        public static readonly string LBL_OUTPUT_CONTACT = "10409";
        /// <summary>Resource id of "出力動作方向"</summary>
        public static readonly string LBL_CONTACT_OUT_ACTION = "10410";
        /// <summary>Resource id of "接点状態"</summary>
        public static readonly string LBL_CONTACT_OUT_SATUS = "10411";
        /// <summary>Resource id of "ソフトライトプロテクト"</summary>
        public static readonly string LBL_SOFT_WP = "10454";
        /// <summary>Resource id of "ハードライトプロテクト"</summary>
        public static readonly string LBL_HARD_WP = "10455";
        /// <summary>Resource id of "NAMUR対応"</summary>
        public static readonly string LBL_NAMUR = "10456";
        /// <summary>Resource id of "動特性補正"</summary>
        public static readonly string LBL_COR_PRESS_PRO = "10471";
        /// <summary>Resource id of "量機能"</summary>
        public static readonly string LBL_MEASUREMENT = "10472";
        /// <summary>Resource id of "指数"</summary>
        public static readonly string LBL_INDEX = "10473";
        /// <summary>Resource id of "リニア"</summary>
        public static readonly string LBL_LINER = "10474";
        /// <summary>Resource id of "平方根"</summary>
        public static readonly string LBL_SQROOT = "10475";
        /// <summary>Resource id of "流量"</summary>
        public static readonly string LBL_FLOW = "10476";
        /// <summary>Resource id of "OFF"</summary>
        public static readonly string LBL_OFF = "10477";
        /// <summary>Resource id of "ON"</summary>
        public static readonly string LBL_ON = "10478";
        /// <summary>Resource id of "AUTO"</summary>
        public static readonly string LBL_AUTO = "10479";
        /// <summary>Resource id of "リニア" (低流量カット内の出力)</summary>
        public static readonly string LBL_NORMAL = "10480";
        /// <summary>Resource id of "ゼロ" (低流量カット内の出力)</summary>
        public static readonly string LBL_LOW_FLOW_CUROFF_ZERO = "10481";
        /// <summary>Resource id of "最大圧力値"</summary>
        public static readonly string LBL_VIEW_MESSAGE_HI_POINT_AMOUNT = "10148";
        /// <summary>Resource id of "最小圧力値"</summary>
        public static readonly string LBL_VIEW_MESSAGE_LOW_POINT_AMOUNT = "10149";

        /// <summary>"%"</summary>
        public static readonly string PERCENTAGE = "%";
        /// <summary>表示できる出力の下限</summary>
        public const double MIN = -199.97;
        /// <summary>表示できる出力の上限</summary>
        public const double MAX = 199.97;

        /// <summary>DB1 mx: 型式コード</summary>
        public const int DB1_FULL_TYPE = 0xF0;
        /// <summary>DB1 mx: レンジコード</summary>
        public const int DB1_FULL_RANGE = 0x0F;
        /// <summary>DB27 type_range: 圧力タイプ</summary>
        public const int DB27_MASK_TYPE = 0xC0;
        /// <summary>DB27 type_range: レンジ</summary>
        public const int DB27_MASK_RANGE = 0x07;
        /// <summary>DB27 圧力タイプ 差圧</summary>
        public const int DB27_T_DIFF = 0x00;
        /// <summary>DB27 圧力タイプ ゲージ圧</summary>
        public const int DB27_T_GAUGE = 0x40;
        /// <summary>DB27 圧力タイプ 絶対圧</summary>
        public const int DB27_T_ABS = 0x80;
        /// <summary>DB27 高速化機能 OFF (getDEMode)</summary>
        public const int DB27_HIGH_SPEED_MODE_OFF = 0;
        /// <summary>4ビットシフト</summary>
        public const int SHIFT_4_BIT = 4;
        /// <summary>6ビットシフト</summary>
        public const int SHIFT_6_BIT = 6;
        /// <summary>conf_damp: これ以上は標準(応答速度)</summary>
        public const int CON_DAMP_NANBUN = 128;
        /// <summary>conf_damp: これ以上は流量単位</summary>
        public const int CON_DAMP_RAPIDITY = 128;
        /// <summary>低流量カット値を持たない最後の SW版数</summary>
        public const int SW_VER_130_PSQ = 130;
        /// <summary>低流量カット値を持つ最初の SW版数</summary>
        public const int SW_VER_131_PSQ = 131;
        /// <summary>出力リミットを持たない最後の SW版数</summary>
        public const int SW_VER_177 = 177;
        /// <summary>lfcm bit0: 低流量カット 無効</summary>
        public const int CUT_OFF_DISABLE = 0;
        /// <summary>lfcm bit0: 低流量カット 有効</summary>
        public const int CUT_OFF_ENABLE = 1;
        /// <summary>lfcm bit1: カット内はリニア出力</summary>
        public const int CUT_OFF_LINEAR = 0;
        /// <summary>lfcm bit1: カット内はゼロ出力</summary>
        public const int CUT_OFF_ZERO = 2;
        /// <summary>DB29 meter_mod: リニア</summary>
        public const int DB29_MOD_LINEAR = 1;
        /// <summary>DB29 meter_mod: 平方根</summary>
        public const int DB29_MOD_SQRT = 2;
        /// <summary>DB29 meter_mod: 流量</summary>
        public const int DB29_MOD_FLOW = 3;
        /// <summary>meter_sqr: リニア</summary>
        public const int METER_LINEAR = 0;
        /// <summary>meter_sqr: 平方根</summary>
        public const int METER_SQROOT = 1;
        /// <summary>meter_eu: ユーザ定義単位</summary>
        public const int EU_USER = 0;
        /// <summary>ユーザ定義単位の文字数</summary>
        public const int USR_UNIT_MAX_LENGTH = 7;
        /// <summary>DB30 getMt_NB: 計測下限が0%以下</summary>
        public const int DB30_MTNB_BIN1 = 1;
        /// <summary>出力アラーム 非指定</summary>
        public const int P_ALARM_LOW_HIGH_DISABLE = 0;
        /// <summary>出力アラーム 下限のみ</summary>
        public const int P_ALARM_LOW_ONLY_SET = 1;
        /// <summary>出力アラーム 上限のみ</summary>
        public const int P_ALARM_HIGH_ONLY_SET = 2;
        /// <summary>出力アラーム 上下限</summary>
        public const int P_ALARM_LOW_AND_HIGH_SET = 3;
        /// <summary>温度アラーム 非指定</summary>
        public const int T_ALARM_LOW_HIGH_DISABLE = 0;
        /// <summary>温度アラーム 下限のみ</summary>
        public const int T_ALARM_LOW_ONLY_SET = 1;
        /// <summary>温度アラーム 上限のみ</summary>
        public const int T_ALARM_HIGH_ONLY_SET = 2;
        /// <summary>温度アラーム 上下限</summary>
        public const int T_ALARM_LOW_AND_HIGH_SET = 3;
        /// <summary>温度単位インデックスの下限（℃）</summary>
        public const int BER0 = 0;
        /// <summary>温度単位インデックスの上限（℉）</summary>
        public const int BER1 = 1;
        /// <summary>unitGTX: 英欧単位（℉）</summary>
        public const int UNIT_GTX_US = 2;
        #endregion

        #region Alarm Limit enum

        /// <summary>
        /// Enum for alarm limit.
        /// </summary> 
        public enum AlarmLimit
        {
            /// <summary>
            /// None
            /// </summary>
            NoAlarm = 0,

            /// <summary>
            /// Lower Limit
            /// </summary>
            LowerLimit = 1,

            /// <summary>
            /// Upper Limit
            /// </summary>
            UpperLimit = 2,
                       
            /// <summary>
            /// Upper and Lower Limit
            /// </summary>
            UpperLowerLimit = 3,
        };
        #endregion

        #region Write Protect enum

        /// <summary>
        /// Enum for write protect.
        /// </summary> 
        public enum WriteProtect
        {
            /// <summary>
            /// Turn off write protect
            /// </summary>
            off = 0,

            /// <summary>
            /// Turn on write protect
            /// </summary>
            on = 1,
        };
        #endregion
    }
}
