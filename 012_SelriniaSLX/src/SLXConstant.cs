namespace Selrinia.SLX
{
    /// <summary>
    /// SLXで使用する定数を定義します。
    /// </summary>
    public class SLXConstant
    {
        // ComboBoxのアイテムリストのキーを定義
        public static readonly string CMBLIST_EX_SWITCH_JP = "EXSwitchComboListJP";
        /// <summary>
        /// The CMBLIST_* values are keys for the item lists behind the external-switch and
        /// weight-unit combo boxes, in one Japanese and one US variant.
        /// </summary>
        public static readonly string CMBLIST_EX_SWITCH_US = "EXSwitchComboListUS";
        public static readonly string CMBLIST_WEIGHT_UNIT_US = "UnitWeightListUS";
        public static readonly string CMBLIST_WEIGHT_UNIT_JP = "UnitWeightListJP";
        /// <summary>
        /// Application-context attribute keys. APPLICATION_WEIGHT_UNITS must name an ArrayList of
        /// Unit, because SLXDatabase casts it that way when reading weight coefficients.
        /// </summary>
        public static readonly string APPLICATION_EX_SWITCH = "external_switch";
        public static readonly string APPLICATION_WEIGHT_UNITS = "weight_units";

        /// <summary>
        /// Session keys come in pairs (1 and 2). The matching SummarySessionData and
        /// MonitorSessionData enums list the fields each one holds.
        /// </summary>
        public static readonly string SESSION_SUMMARY1 = "summary_data1";
        public static readonly string SESSION_SUMMARY2 = "summary_data2";
        public static readonly string SESSION_MONITOR1 = "monitor_data1";
        public static readonly string SESSION_MONITOR2 = "monitor_data2";
        public static readonly string SESSION_FIRST_DISP_MONITOR1 = "first_disp_monitor1";
        public static readonly string SESSION_FIRST_DISP_MONITOR2 = "first_disp_monitor2";
        public static readonly string SESSION_CORRECT_CALC = "correct_calc_exist";
        public static readonly string SESSION_CORRECT_CALC_DATA = "correct_calc_data";

        public static readonly string SYSPRM_UNIT_SLX = "unitSLX";

        // 長さの単位
        public const string UNIT_MILLIMETER = "mm";
        
        // マニュアルコード
        public static readonly string MANUAL_GRAVITY = "040"; //比重
        public static readonly string MANUAL_TQ_TEMP = "041"; //TQ温度による補正
        public static readonly string MANUAL_HARDWARE_INFO = "042";//トランスミッタ内部情報
        public static readonly string MANUAL_RESTORE_DEFAULT = "043";//標準値に戻す
        public static readonly string MANUAL_EX_SWITCH = "044";//外部スイッチ設定



        /// <summary>
        /// These enums take implicit values 0, 1, 2 and so on, in declaration order. Inserting or
        /// reordering a member shifts the integer of every member after it.
        /// </summary>
        public enum MonitorSessionData1 : int
        {
            Output,
            Input,
            LRV,
            URL,
            SPAN,
            InputAngle
        }

        public enum MonitorSessionData2 : int
        {
            InputAngle,
            AngleAtZero,
            AngleAtHundred,
            Offset,
            TQTemp,
            AngleSensTemp
        }

        public enum SummarySessionData1 : int
        {
            Output,
            Input,
            LRV,
            URL,
            SG,
            SPAN
        }

        public enum SummarySessionData2 : int
        {
            InputAngle,
            AngleAtZero,
            AngleAtHundred,
            Offset,
            TQTemp,
            AngleSensTemp
        }

        public enum CalibrationSessionData : int
        {
            SGType,
            MassFloat,
            DiaFloat,
            SG,
            SG_lower,
            Value_0,
            Value_25,
            Value_50,
            Value_75,
            Value_100,
            WeigthUnit,
            LengthUnit
        }

        /// <summary>
        /// The values are explicit, so reordering these members does not change them.
        /// </summary>
        public enum ALIGNMENT : int
        {
            LEFT = 0,
            CENTER = 1,
            RIGHT = 2
        }

    }

}
