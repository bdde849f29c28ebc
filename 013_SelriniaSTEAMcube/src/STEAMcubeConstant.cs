/*
 * Holds the shared constants for the STEAMcube code in one class. These are nested enums for
 * dialog results, alignment, connection outcome, flow and density kind, direction and operating
 * mode. There are string keys naming unit lists, combo lists and settings entries, three-digit
 * codes for manual topics, integer results for button handlers and back checks, and bit masks for
 * the second byte of status 2. None of it holds state or runs logic, so callers only read values.
 * Fields other than enums are static readonly rather than const, so they are set at type
 * initialisation and cannot serve as switch case labels or attribute arguments. The button-result
 * codes and back-check codes both reuse 0, 1 and 2, so a bare int does not show which group it
 * came from.
 */
namespace Selrinia.STEAMcube
{
    /// <summary>
    /// Code outside the class reaches every member through the class name, for example
    /// STEAMcubeConstant.ALIGNMENT.CENTER or STEAMcubeConstant.HYPHEN. The enums are compile-time
    /// constants, but the other fields are read at run time.
    /// </summary>
    public class STEAMcubeConstant
    {
        #region ゲージ定数

        /// <summary>
        /// A static readonly double assigned once when the class is first used. Nothing in this
        /// class derives, scales or checks it, so any meaning it has comes from the code that reads
        /// it.
        /// </summary>
        public static readonly double GAGE_VALUE = 406.6929133858267;

        #endregion

        #region 列挙体（Iconのファイル名とリンクしているため修正取り扱い注意）
        
        /// <summary>
        /// Three-way outcome with explicit values 0, 1 and 2. default(OK_CANCEL_RETURN), which is
        /// what an unassigned field or array slot holds, reads as SUCCESS, not as CANCEL.
        /// </summary>
        public enum OK_CANCEL_RETURN
        {
            SUCCESS = 0,
            CANCEL = 1,
            /// <summary>
            /// An enum member, not the C# bool literal. (int)FALSE is 2, and it does not convert
            /// implicitly to bool, so callers must compare against the member itself.
            /// </summary>
            FALSE = 2
        }

        /// <summary>
        /// LEFT, CENTER and RIGHT map to 0, 1 and 2 in order. A zero-initialised value is LEFT, and
        /// casting a stored 1 back gives CENTER.
        /// </summary>
        public enum ALIGNMENT
        {
            LEFT = 0,
            CENTER = 1,
            RIGHT = 2
        }

        /// <summary>
        /// Only OK has an explicit value, so EASY_ERRER and CRITIAL_ERROR take the next integers, 1
        /// and 2. Inserting a member between them would shift every later number, which matters
        /// wherever the result is stored or compared as an int.
        /// </summary>
        public enum ConnectResult
        {
            OK = 0,
            EASY_ERRER,
            CRITIAL_ERROR
        
        }

        /// <summary>
        /// mass_flow is 0 and volume_flow follows implicitly as 1. A value that was never set
        /// therefore reads as mass_flow.
        /// </summary>
        public enum flow_type
        {
            mass_flow = 0,
            volume_flow
        }

        /// <summary>
        /// The values skip 1: normal is 0 and staticDensity is 2. Casting the number 1 to this type
        /// still compiles and gives an unnamed value. For that value Enum.IsDefined returns false,
        /// ToString returns "1", and a comparison with either member fails.
        /// </summary>
        public enum densityType
        {
            normal = 0,
            staticDensity = 2
        }

        /// <summary>
        /// EnableFalse and EnableTrue are 0 and 1, the same numbers Convert.ToInt32 gives for false
        /// and true. Casting a stored 0 or 1 back therefore gives the matching member.
        /// </summary>
        public enum combDPCutEnableCode
        {
            EnableFalse = 0,
            EnableTrue = 1
        }

        /// <summary>
        /// NotSelect is -1, the same number as UNSELECTION_INDEX, and the remaining members count
        /// up from NoBO = 0. That makes Up 1 and Down 2, so casting a zero-based position of 2
        /// gives Down and -1 gives NotSelect. default(dirIndex) is NoBO, not NotSelect, so a field
        /// that is never assigned looks like a real choice.
        /// </summary>
        public enum dirIndex
        {
            NotSelect = -1,
            NoBO = 0,
            Up,
            Down
        }

        /// <summary>
        /// The values run 0 to 3 in declaration order: NoMode, DPMode, PPMode, PTMode. A
        /// zero-initialised value is NoMode. Reordering or inserting members changes the numbers of
        /// all later modes.
        /// </summary>
        public enum operate_mode
        {
            NoMode = 0,
            DPMode,
            PPMode,
            PTMode
        }

        #endregion

            /// <summary>
        /// PP単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_PP_JP = "PPUnitListJP";

        /// <summary>
        /// PP単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_PP_US = "PPUnitListUS";

        /// <summary>
        /// DP単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_DP_JP = "DPUnitListJP";

        /// <summary>
        /// DP単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_DP_US = "DPUnitListUS";

         /// <summary>
        /// 温度単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_TEMP_JP = "TempUnitListJP";

         /// <summary>
        /// 温度単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_TEMP_US = "TempUnitListUS";

         /// <summary>
        /// パルス流量単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_PULSE_JP = "PulseUnitListJP";

         /// <summary>
        /// パルス流量単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_PULSE_US = "PulseUnitListUS";

         /// <summary>
        /// 積算流量単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_FLOW_TOTAL_JP = "FlowTotalUnitListJP";

         /// <summary>
        /// 積算流量単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_FLOW_TOTAL_US = "FlowTotalUnitListUS";

         /// <summary>
        /// 流量単位リスト名（日本語）
        /// </summary>
        public static readonly string UNITLIST_FLOW_VALUE_JP = "FlowValueUnitListJP";

         /// <summary>
        /// 流量単位リスト名（英語）
        /// </summary>
        public static readonly string UNITLIST_FLOW_VALUE_US = "FlowValueUnitListUS";

        #region コンボリスト名
        /// <summary>
        /// 流量種類リスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_FLOW_COMB_JP = "FlowComboListJP";

        /// <summary>
        /// 流量種類リスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_FLOW_COMB_US = "FlowComboListUS";

        /// <summary>
        /// パルス値リスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_PULSE_COMB_JP = "PulseComboListJP";

        /// <summary>
        /// パルス値リスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_PULSE_COMB_US = "PulseComboListUS";

        /// <summary>
        /// レンジリスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_RANGE_COMB_JP = "RangeComboListJP";

        /// <summary>
        /// レンジリスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_RANGE_COMB_US = "RangeComboListUS";

        /// <summary>
        /// Disp(メイン)リスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_DISP_MAIN_COMB_JP = "DispMainComboListJP";

        /// <summary>
        /// Disp(メイン)リスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_DISP_MAIN_COMB_US = "DispMainComboListUS";

        /// <summary>
        /// Disp(サブ)リスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_DISP_SUB_COMB_JP = "DispSubComboListJP";

        /// <summary>
        /// Disp(サブ)リスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_DISP_SUB_COMB_US = "DispSubComboListUS";

        /// <summary>
        /// 密度補正リスト名（日本語）
        /// </summary>
        public static readonly string CMBLIST_DENS_COMB_JP = "DensityComboListJP";

        /// <summary>
        /// 密度補正リスト名（英語）
        /// </summary>
        public static readonly string CMBLIST_DENS_COMB_US = "DensityComboListUS";

        /// <summary>
        /// 低流量カット（日本語）
        /// </summary>
        public static readonly string CMBLIST_LOWFLOW_COMB_JP = "LowFlowComboListJP";

        /// <summary>
        /// 低流量カット（英語）
        /// </summary>
        public static readonly string CMBLIST_LOWFLOW_COMB_US = "LowFlowComboListUS";
        

        #endregion コンボリスト名

        #region "STEAMcube.ini 関連"

         /// <summary>
        /// アプリケーションセクション：STEAMcube単位
        /// </summary>
        public static readonly string SYSPRM_UNIT_STEAMcube = "unitSTEAMcube";

        /// <summary>
        /// 表示コンボボックス：DP値
        /// </summary>
        public static readonly string APPLICATION_UNITS_DP = "units_dp";

        /// <summary>
        /// 表示コンボボックス：PP値
        /// </summary>
        public static readonly string APPLICATION_UNITS_PP = "units_pp";

        /// <summary>
        /// 表示コンボボックス：温度
        /// </summary>
        public static readonly string APPLICATION_UNITS_TEMP = "units_temp";

        /// <summary>
        /// 表示コンボボックス：パルス累積
        /// </summary>
        public static readonly string APPLICATION_UNITS_PULSE = "units_pulse";

        /// <summary>
        /// 表示コンボボックス：全流量累積
        /// </summary>
        public static readonly string APPLICATION_UNITS_FLOW_TOTAL = "units_flow_total";

        /// <summary>
        /// 表示コンボボックス：全流量
        /// </summary>
        public static readonly string APPLICATION_UNITS_FLOW_VALUE = "units_flow_value";

        /// <summary>
        /// コンボボックス：流量種類
        /// </summary>
        public static readonly string APPLICATION_CMB_FLOW = "comb_flow";

        /// <summary>
        /// コンボボックス：パルス値
        /// </summary>
        public static readonly string APPLICATION_CMB_PULSE = "comb_pluse";

        /// <summary>
        /// コンボボックス：レンジ
        /// </summary>
        public static readonly string APPLICATION_CMB_RANGE = "comb_range";

        /// <summary>
        /// コンボボックス：ディスプレイ(メイン)
        /// </summary>
        public static readonly string APPLICATION_CMB_DISP_MAIN = "comb_disp_main";

        /// <summary>
        /// コンボボックス：ディスプレイ(サブ)
        /// </summary>
        public static readonly string APPLICATION_CMB_DISP_SUB = "comb_disp_sub";

        /// <summary>
        /// コンボボックス：密度補正
        /// </summary>
        public static readonly string APPLICATION_CMB_DENSITY = "comb_density";

        /// <summary>
        /// コンボボックス：低流量カット
        /// </summary>
        public static readonly string APPLICATION_CMB_LOWFLOW = "comb_lowflow";

        #endregion

        #region "ユーザーマニュアル参照用のコード"

        /// <summary>
        /// マニュアルへのリンクに使用するコード（流量レートの設定方法）
        /// </summary>
        public static readonly string MANUAL_FLOW_RATE_SETUP = "040";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（流量測定範囲）
        /// </summary>
        public static readonly string MANUAL_FLOW_RATE_RANGE = "041";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（PP流量範囲(キャビネット内圧力)）
        /// </summary>
        public static readonly string MANUAL_FLOW_PP_RANGE = "042";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（PT流量範囲(配管圧力)）
        /// </summary>
        public static readonly string MANUAL_FLOW_PT_RANGE = "043";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（流量ピーク値）
        /// </summary>
        public static readonly string MANUAL_PEAK_FLOW_VALUES = "044";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（低流量カットオフ）
        /// </summary>
        public static readonly string MANUAL_LOW_FLOW_CUTOFF = "045";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（ゼロ補正）
        /// </summary>
        public static readonly string MANUAL_ZERO_ADJUSTMENT = "046";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（パルス出力）
        /// </summary>
        public static readonly string MANUAL_PULSE = "047";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（積算流量値のリセット）
        /// </summary>
        public static readonly string MANUAL_TOTAL_FLOW_AMT_RESET = "048";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（高さ補正）
        /// </summary>
        public static readonly string MANUAL_HEIGHT = "049";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（ディスプレイ）
        /// </summary>
        public static readonly string MANUAL_DISPLAY = "050";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（校正）
        /// </summary>
        public static readonly string MANUAL_CALIBRATION = "051";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（校正-DP）
        /// </summary>
        public static readonly string MANUAL_DP_CALIBRATION = "052";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（校正-PP）
        /// </summary>
        public static readonly string MANUAL_PP_CALIBRATION = "053";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（パルス出力モード）
        /// </summary>
        public static readonly string MANUAL_PULSE_OUTPUT_MODE = "054";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（シミュレーションモード）
        /// </summary>
        public static readonly string MANUAL_SIMULATION_MODE = "055";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（密度補正）
        /// </summary>
        public static readonly string MANUAL_COMPENSATION_DENSITY = "056";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（フェイルセーフ動作方向）
        /// </summary>
        public static readonly string MANUAL_FAIL_SAFE_DIR = "057";

        /// <summary>
        /// マニュアルへのリンクに使用するコード（流管粉体サイズ情報）
        /// </summary>
        public static readonly string MANUAL_FLOWTUBE_SIZE_INFO = "058";


        #endregion

        /// <summary>
        /// 未選択項目のインデックス
        /// </summary>
        public static readonly int UNSELECTION_INDEX = -1;

        /// <summary>
        /// オーバーフロー記号
        /// </summary>
        public static readonly string OVER_FLOW = "Over Flow";

        /// <summary>
        /// ハイフン
        /// </summary>
        public static readonly string HYPHEN = "-";

        #region 画面処理の戻り値
        /// <summary>
        /// ボタン処理の戻り値：何もしない(画面の値を再表示)
        /// </summary>
        public static readonly int APP_BTN_RESULT_DO_NONE = 0;

        /// <summary>
        /// ボタン処理の戻り値：前のメニューへ戻る
        /// </summary>
        public static readonly int APP_NEXTDO_PREVMENU = 1;

        /// <summary>
        /// ボタン処理の戻り値：画面を再描画する
        /// </summary>
        public static readonly int APP_NEXTDO_REWRITE = 2;

        /// <summary>
        /// ボタン処理の戻り値：タイマを(再)開始する
        /// </summary>
        public static readonly int APP_NEXTDO_TIMER = 3;

        /// <summary>
        /// 戻る前チェック：正常(出力モードなし、または解除済み)
        /// </summary>
        public static readonly int CHECK_BACK_NOERR = 0;

        /// <summary>
        /// 戻る前チェック：画面に留まる
        /// </summary>
        public static readonly int CHECK_BACK_ERR_RETRY = 1;

        /// <summary>
        /// 戻る前チェック：異常(状態読込または解除に失敗)
        /// </summary>
        public static readonly int CHECK_BACK_ERR_BACK = 2;

        /// <summary>
        /// 入力チェックの判定結果
        /// </summary>
        public enum JUDGE
        {
            /// <summary>
            /// OK is 0, so default(JUDGE), such as a result variable that no check assigned, reads
            /// as OK rather than NG.
            /// </summary>
            OK = 0,
            /// <summary>
            /// NG is 1. A caller that treats any nonzero number as failure and casts it to JUDGE
            /// gets NG only for 1; other nonzero numbers become unnamed values.
            /// </summary>
            NG = 1
        }
        #endregion

        #region ステータス2
        /// <summary>
        /// ステータス2(2バイト目)：DP模擬入力モード(bit4)
        /// </summary>
        public static readonly int STATUS_DP_INPUT_MODE = 0x10;

        /// <summary>
        /// ステータス2(2バイト目)：PP模擬入力モード(bit5)
        /// </summary>
        public static readonly int STATUS_PP_INPUT_MODE = 0x20;
        #endregion

    }
}
