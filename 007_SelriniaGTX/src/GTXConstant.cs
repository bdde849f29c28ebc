using System;
using Selrinia.CPadabst;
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
