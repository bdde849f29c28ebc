/*
 * Holds the keys, codes and fixed numbers shared across the SLX screens and by SLXDatabase. String
 * keys name ComboBox lists, ApplicationContext attributes and session entries, and int constants
 * give button numbers, label columns, step counts and bit masks. The nested enums start at 0 and
 * count up, so each member's value is its position in its list.
 */
namespace Selrinia.SLX
{
    /// <summary>
    /// SLXで使用する定数を定義します。
    /// </summary>
    public class SLXConstant
    {
        // ComboBoxのアイテムリストのキーを定義
        public static readonly string CMBLIST_EX_SWITCH_JP = "EXSwitchComboListJP";
        public static readonly string CMBLIST_EX_SWITCH_US = "EXSwitchComboListUS";
        public static readonly string CMBLIST_WEIGHT_UNIT_US = "UnitWeightListUS";
        public static readonly string CMBLIST_WEIGHT_UNIT_JP = "UnitWeightListJP";
        /// <summary>
        /// SLXDatabase reads APPLICATION_WEIGHT_UNITS from ApplicationContext as an ArrayList of
        /// Unit entries and indexes it by unit number to get a weight multiplier.
        /// </summary>
        public static readonly string APPLICATION_EX_SWITCH = "external_switch";
        public static readonly string APPLICATION_WEIGHT_UNITS = "weight_units";

        /// <summary>
        /// The session keys come in numbered pairs (summary 1/2, monitor 1/2). The enums below also
        /// come in numbered pairs, but the shown code does not tie any key to an enum.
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
        /// <summary>
        /// Manual codes are three-digit strings, so "040" keeps its leading zero and will not equal
        /// the integer 40 or the string "40".
        /// </summary>
        public static readonly string MANUAL_TQ_TEMP = "041"; //TQ温度による補正
        public static readonly string MANUAL_HARDWARE_INFO = "042";//トランスミッタ内部情報
        public static readonly string MANUAL_RESTORE_DEFAULT = "043";//標準値に戻す
        public static readonly string MANUAL_EX_SWITCH = "044";//外部スイッチ設定

        // 通信の拡張アドレス（pv）
        public const int COMM_RETRY_COUNT = 1;
        public const int DEV_SOFTWARE_1 = 1;

        // プログレス・バーの通信数
        public const int NUMVAL_1 = 1;
        public const int NUMVAL_2 = 2;
        public const int TWO_STEP = 2;
        public const int FOUR_STEP = 4;
        public const int SIX_STEP = 6;

        // 画面遷移（ボタンイベントの戻り値）
        public const int FORM_NOMOVE = 0;           // 画面遷移なし
        public const int FORM_PREVFORM = 1;         // 前画面へ戻る
        public const int FORM_NEXTFORM_CANCEL = 2;  // 別画面へ切替
        // コマンドボタン数
        public const int CMD_BUTTON_COUNT = 4;

        // 補正画面：上段ボタン番号（1～）
        public const int BTN_ALL = 1;
        public const int CORR_BTN_INCR = 5;         // ＋ボタン
        public const int CORR_BTN_DECR = 6;         // －ボタン
        // 補正画面：ButtonEnabled のサポートボタン位置
        public const int CORR_BTN_O = 3;
        // 補正画面：コマンドボタン番号
        public const int BTN_COMMAND_RETURN = 1;    // 戻る
        public const int BTN_COMMAND_AUTOSET = 2;   // 読込
        public const int BTN_COMMAND_SELECT = 3;
        public const int BTN_COMMAND_DETAIL = 4;
        // 補正画面：ボタンイベントの戻り値
        public const int BTN_DEFAULT = 0;
        // ホーム・ボタン押下時のインデックス（1 回目 0、戻す処理の 9）、戻り値にも使う
        public const int BTN_HOME = 0;
        public const int BTN_HIST = 9;

        // 補正画面：ラベル位置
        public const int COL_LB1 = 0;               // 現在値
        public const int COL_NUM = 1;               // 現在値の値
        public const int COL_LB3 = 2;               // 現在値の単位
        public const int COL_LB2 = 3;               // 入力値
        public const int COL_UINPUT1 = 4;           // 入力値の値
        public const int FIXED_UNIT = 5;            // 入力値の単位
        public const int COL_LB5 = 16;              // 説明文
        // 補正画面：単位プルダウン位置
        public const int INDEX_UNIT = 2;

        // LRV・URV調整の実行回数（平均値を書込む）
        public const int ADJUST_LRV_EXEC_COUNT = 3;
        public const int ADJUST_URV_EXEC_COUNT = 3;

        // GS：出力ホールドの確認が必要
        public const int SLX_GRAVITY_ERROR = 0x01;
        // ステータスの出力モード・バイト位置とビット
        public const int SLX_STATUS_OFFSET = 1;
        public const int PRM_BIT4 = 0x10;

        // DAC補正の出力値（0%・100%）
        public const double SLX_ZEROADJUST = 0.0;
        public const double SLX_SPANADJUST = 1.0;



        /// <summary>
        /// With no explicit values, members run from 0, so MonitorSessionData1.InputAngle is 5
        /// while MonitorSessionData2.InputAngle is 0.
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

        /// <summary>
        /// Twelve members numbered 0 to 11. For example, Value_0 is 5 and LengthUnit is 11.
        /// </summary>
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
        /// Values are set explicitly, so reordering the members does not change them.
        /// </summary>
        public enum ALIGNMENT : int
        {
            LEFT = 0,
            CENTER = 1,
            RIGHT = 2
        }

    }

}
