namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// Holds string keys for the application and session attribute tables, language and system
	/// parameter values, manual page numbers and device identifiers. Callers look entries up by
	/// these exact strings, so changing a value breaks every lookup that uses it.
	/// </summary>
	public class Constant
	{
		/// <summary>文章位置：左寄せ</summary>
		public const int LEFT_ALIGN = 0;
		/// <summary>文章位置：中央寄せ</summary>
		public const int CENTER_ALIGN = 1;
		/// <summary>文章位置：右寄せ</summary>
		public const int RIGHT_ALIGN = 2;
		/// <summary>インプットパッドのモード：変更しない</summary>
		public const string NOT_CHANGE = "0";
		/// <summary>事前チェック：画面を離れる時</summary>
		public const int PRE_INI = 0;
		/// <summary>事前チェック：呼出し時</summary>
		public const int PRE_READ = 1;
		/// <summary>ウィザード画面のボタン</summary>
		public enum BUTTON { SEND = 4, RECV = 5 }

		/// <summary>
		/// The private constructor stops instances from being created. The class is only a holder
		/// for static values.
		/// </summary>
		private Constant() {}

		/// <summary>
		/// アプリケーション側付属情報:ホームディレクトリ
		/// </summary>
		public static readonly string APPLICATION_HOME = "home";
		/// <summary>
		/// アプリケーション側付属情報:カードタイプ
		/// </summary>
		public static readonly string APPLICATION_CARD = "cardtype";
		/// <summary>
		/// アプリケーション側付属情報:利用可能単位
		/// </summary>
		public static readonly string APPLICATION_UNITS = "units";
		/// <summary>
		/// アプリケーション側付属情報:対応機種
		/// </summary>
		public static readonly string APPLICATION_DEVICE = "device";
		/// <summary>
		/// アプリケーション側付属情報:システムパラメタ
		/// </summary>
		public static readonly string APPLICATION_SYSPRM = "system";
		/// <summary>
		/// アプリケーション側付属情報:本体リソース
		/// </summary>
		public static readonly string APPLICATION_SELRINIA_RESMNG = "selrinia_resmng";
		/// <summary>
		/// アプリケーション側付属情報:機種リソース
		/// </summary>
		public static readonly string APPLICATION_DEVICE_RESMNG = "device_resmng";
		/// <summary>
		/// アプリケーション側付属情報:選択単位
		/// </summary>
		public static readonly string APPLICATION_SELECT_UNIT = "select_unit";
		/// <summary>
		/// アプリケーション側付属情報:温度単位
		/// </summary>
		public static readonly string APPLICATION_TEMP_UNIT = "temp_unit";
		/// <summary>
		/// アプリケーション側付属情報:ＬＥＮ単位
		/// </summary>
		public static readonly string APPLICATION_LEN_UNIT = "len_unit";
		/// <summary>
		/// アプリケーション側付属情報:温度単位(Att)
		/// </summary>
		public static readonly string APPLICATION_TEMP_ATT_UNIT = "temp_att_unit";
		/// <summary>
		/// APPLICATION側付属情報:全温度単位(Att)
		/// </summary>
		public static readonly string APPLICATION_ALL_TEMP_ATT_UNIT = "all_temp_att_unit";
		/// <summary>
		/// アプリケーション側付属情報:選択単位(Remote Seal)
		/// </summary>
		public static readonly string APPLICATION_REMOTE_SEAL = "remote_seal";
		/// <summary>
		/// アプリケーション側付属情報:アクティブフォーム
		/// </summary>
		public static readonly string APPLICATION_ACTIVEWINDOW = "AciteWindow";
		/// <summary>
		/// アプリケーション側付属情報:通信タイムアウトフラグ
		/// </summary>
		public static readonly string APPLICATION_COMM_TIMEOUT = "RecieveTimeout";
		//-----------------------------------------------------------------------
		/// <summary>
		/// セッション側付属情報ログ
		/// </summary>
		public static readonly string SESSION_LOG_OBJECT = "logout";
		/// <summary>
		/// セッション側付属情報次画面
		/// </summary>
		public static readonly string SESSION_NEXT_DISPLAY = "nextDisplay";
		/// <summary>
		/// セッション側付属情報表示フォーム
		/// </summary>
		public static readonly string SESSION_DISPLAYFORM = "displayForm";
		/// <summary>
		/// セッション側付属情報ユーザ名
		/// </summary>
		public static readonly string SESSION_USERNAME = "username";
		/// <summary>
		/// セッション側付属情報デバイス名
		/// </summary>
		public static readonly string SESSION_DEVICE = "device";
		/// <summary>
		/// セッション側付属情報ファクトリ
		/// </summary>
		public static readonly string SESSION_FACTORY = "factory";
		/// <summary>
		/// セッション側付属情報前階層
		/// </summary>
		public static readonly string SESSION_PREV_MENU = "prev_menu";
		/// <summary>
		/// セッション側付属情報start com
		/// </summary>
		public static readonly string SESSION_START_COM = "start_com";
		/// <summary>
		/// セッション側付属情報現在選択中単位
		/// </summary>
		public static readonly string SESSION_CURRENT_UNIT = "current_unit";
		/// <summary>
		/// セッション側付属情報現在選択中温度index
		/// </summary>
		public static readonly string SESSION_CURRENT_TEMP_INDEX = "CurrentTempIndex";
		/// <summary>
		/// セッション側付属情報現在選択中温度単位
		/// </summary>
		public static readonly string SESSION_CURRENT_UNIT_TEMP = "current_unit_temp";
		/// <summary>
		/// セッション側付属情報現在選択中SV温度単位
		/// </summary>
		public static readonly string SESSION_CURRENT_UNIT_TEMP_SV = "current_unit_temp_sv";
		/// <summary>
		/// セッション側付属情報タイプ別メニュー
		/// </summary>
		public static readonly string SESSION_TYPE_MENU = "tyoe_menu";
		/// <summary>
		/// セッション側付属情報メニュー
		/// </summary>
		public static readonly string SESSION_MENU_PAGE = "menu_page";
		/// <summary>
		/// セッション側付属情報SFNCommのエラーメッセージ
		/// </summary>
		public static readonly string SESSION_COM_ERR = "com_err";
		/// <summary>
		/// セッション側付属情報操作情報。
		/// </summary>
		public static readonly string SESSION_ACTION = "action";
		/// <summary>
		/// セッション側付属情報機種名。
		/// </summary>
		public static readonly string SESSION_MODEL = "model";
		/// <summary>
		/// セッション側付属情報操作モード。
		/// </summary>
		public static readonly string SESSION_OPE_MODE = "ope_mode";
		/// <summary>
		/// セッション側付属情報カード名称。
		/// </summary>
		public static readonly string SESSION_CARD_NAME = "card_name";
		/// <summary>
		/// セッション側付属情報SWバージョン。
		/// </summary>
		public static readonly string SESSION_CARD_VERSION = "card_version";
		/// <summary>
		/// セッション側付属情報GMNのルートパス。
		/// </summary>
		public static readonly string SESSION_ROOT_GMN = "root_gmn";
		/// <summary>
		/// セッション側付属情報圧力位置補正の値
		/// </summary>
		public static readonly string SESSION_PRESSURE_POS = "pressure_pos";
		/// <summary>
		/// 設定確認画面で初回のみ分岐処理を行うためのセッション情報
		/// </summary>
		public static readonly string SESSION_FIRST_DISP_SUMMARY1 = "first_disp_summary1";
		/// <summary>
		/// This is the second flag of the pair. It is also looked up in the session, so its key
		/// must stay distinct from the first.
		/// </summary>
		public static readonly string SESSION_FIRST_DISP_SUMMARY2 = "first_disp_summary2";
		/// <summary>
		/// ダミー入力画面で初回のみ分岐処理を行うためのセッション情報
		/// </summary>
		public static readonly string SESSION_FIRST_DISP_DUMMYINPUT1 = "first_disp_dummyinput1";
		/// <summary>
		/// This is the second flag of the pair. It is also looked up in the session, so its key
		/// must stay distinct from the first.
		/// </summary>
		public static readonly string SESSION_FIRST_DISP_DUMMYINPUT2 = "first_disp_dummyinput2";

		/// <summary>
		/// プロパティファイル読込みパラメタ：日本語
		/// </summary>
		public static readonly string PRM_LANG_JP = "jp";
		/// <summary>
		/// プロパティファイル読込みパラメタ：英語
		/// </summary>
		public static readonly string PRM_LANG_US = "us";
		//-----------------------------------------------------------------------
		/// <summary>
		/// システムパラメタ：Language
		/// </summary>
		public static readonly string SYSPRM_LANG = "lang";
		/// <summary>
		/// システムパラメタ：Unit sel DSTJ
		/// </summary>
		public static readonly string SYSPRM_UNIT_DSTJ = "unitDSTJ";
		/// <summary>
		/// システムパラメタ：Unit sel Att
		/// </summary>
		public static readonly string SYSPRM_UNIT_ATT = "unitATT";
		/// <summary>
		/// システムパラメタ：Unit sel GTX
		/// </summary>
		public static readonly string SYSPRM_UNIT_GTX = "unitGTX";
		/// <summary>
		/// システムパラメタ：Unit sel SLX
		/// </summary>
		public static readonly string SYSPRM_UNIT_SLX = "unitSLX";
		/// <summary>
		/// システムパラメタ：Unit sel STEAMcube
		/// </summary>
		public static readonly string SYSPRM_UNIT_STEAMcube = "unitSTEAMcube";
		/// <summary>
		/// システムパラメタ：Worker
		/// </summary>
		public static readonly string SYSPRM_WORKER = "worker";
		/// <summary>
		/// システムパラメタ：AgreeFlg
		/// </summary>
		public static readonly string SYSPRM_AGREE_FLG = "agreeFlg";
		//-----------------------------------------------------------------------
		/// <summary>
		/// ステータス
		/// </summary>
		public static readonly string MANUAL_STATUS = "000";
		/// <summary>
		/// サマリ
		/// </summary>
		public static readonly string MANUAL_SUMMARY = "001";
		/// <summary>
		/// コンフィグ
		/// </summary>
		public static readonly string MANUAL_CONF = "002";
		/// <summary>
		/// 準備
		/// </summary>
		public static readonly string MANUAL_PREPARATION = "003";
		/// <summary>
		/// メンテナンス
		/// </summary>
		public static readonly string MANUAL_MAINTENANCE = "004";
		/// <summary>
		/// ユーザ機能
		/// </summary>
		public static readonly string MANUAL_ALL_FUNC = "005";
		/// <summary>
		/// モニタ
		/// </summary>
		public static readonly string MANUAL_MONITOR = "006";
		/// <summary>
		/// タグ
		/// </summary>
		public static readonly string MANUAL_TAG = "007";
		/// <summary>
		/// 測定範囲
		/// </summary>
		public static readonly string MANUAL_RANGE = "008";
		/// <summary>
		/// 応答遅れ時間
		/// </summary>
		public static readonly string MANUAL_DAMPING = "009";
		/// <summary>
		/// 出力モード
		/// </summary>
		public static readonly string MANUAL_OUTPUTMODE = "010";
		/// <summary>
		/// 0%出力設定 or ０％出力設定／100％出力設定
		/// </summary>
		public static readonly string MANUAL_OUTPUT = "011";
		/// <summary>
		/// 校正
		/// </summary>
		public static readonly string MANUAL_CORRECT = "012";
		/// <summary>
		/// 設定
		/// </summary>
		public static readonly string MANUAL_SET = "013";
		/// <summary>
		/// ＤＡＣ調整
		/// </summary>
		public static readonly string MANUAL_CORRDAC = "014";
		/// <summary>
		/// メモ
		/// </summary>
		public static readonly string MANUAL_MEMO = "015";
		/// <summary>
		/// インジケータ
		/// </summary>
		public static readonly string MANUAL_INDICATOR = "016";
		/// <summary>
		/// フェールセーフ方向
		/// </summary>
		public static readonly string MANUAL_FAIL_SAFE_DIR = "017";
		/// <summary>
		/// 出力制限
		/// </summary>
		public static readonly string MANUAL_OUTPUT_LIMIT = "019";
		/// <summary>
		/// リモート
		/// </summary>
		public static readonly string MANUAL_REMOTE = "020";
		/// <summary>
		/// プロム
		/// </summary>
		public static readonly string MANUAL_PROM = "021";
		/// <summary>
		/// ソフトのバージョン
		/// </summary>
		public static readonly string MANUAL_SWVERSION = "022";
		/// <summary>
		/// センサタイプ
		/// </summary>
		public static readonly string MANUAL_SENSOR = "023";
		/// <summary>
		/// 出力診断項目
		/// </summary>
		public static readonly string MANUAL_DEANA = "024";
		/// <summary>
		/// 診断設定項目
		/// </summary>
		public static readonly string MANUAL_DECONF = "025";
		/// <summary>
		/// 一画面監視
		/// </summary>
		public static readonly string MANUAL_VIEW = "026";
		/// <summary>
		/// 電気的特性換モード
		/// </summary>
		public static readonly string MANUAL_SENSOR_TYPE = "027";
		/// <summary>
        /// 冷接点補正値調整
		/// </summary>
		public static readonly string MANUAL_CJT = "028";
		/// <summary>
		/// センサ球の焼損検知
		/// </summary>
		public static readonly string MANUAL_BURN_OUT_DETECT = "029";
		/// <summary>
        /// PV起動画面補正値調整 
		/// </summary>
		public static readonly string MANUAL_PV_HIGH_LOW = "030";
		/// <summary>
		/// フィルタ
		/// </summary>
		public static readonly string MANUAL_FILTER = "031";
		/// <summary>
		/// 履歴メニュー
		/// </summary>
		public static readonly string MANUAL_HISTORY_MENU = "032";
		/// <summary>
		/// 外部零点校正履歴
		/// </summary>
		public static readonly string MANUAL_ZERO_HISTORY = "033";
		/// <summary>
		/// 内部零点校正
		/// </summary>
		public static readonly string MANUAL_ZERO_INSIDE = "034";
		/// <summary>
		/// 校正状態履歴
		/// </summary>
		public static readonly string MANUAL_HISTORY_STATUS = "035";
		/// <summary>
		/// DSTJ Device.
		/// </summary>
		public static readonly string DEVICE_DSTJ = "dstj";
		/// <summary>
		/// Att Device.
		/// </summary>
		public static readonly string DEVICE_ATT = "att";
		/// <summary>
		/// GTX Device.
		/// </summary>
		public static readonly string DEVICE_GTX = "gtx";
		/// <summary>
		/// SLX Device.
		/// </summary>
		public static readonly string DEVICE_SLX = "slx";
		/// <summary>
		/// STEAMcube Device.
		/// </summary>
		public static readonly string DEVICE_STEAMcube = "STEAMcube";
		/// <summary>
		/// 操作モード：モニタ。
		/// </summary>
		public static readonly string OPE_MONITOR_MODE = "monitor_mode";
		/// <summary>
		/// 操作モード：設定。
		/// </summary>
		public static readonly string OPE_CONFIG_MODE = "config_mode";
		/// <summary>
		/// ルート:メニュー。
		/// </summary>
		public static readonly string ROOT_MENU = "root_menu";
		/// <summary>
		/// ルート:グラフ。
		/// </summary>
		public static readonly string ROOT_GRAPH = "root_graph";

		/// <summary>
		/// オーバフロー文字列。
		/// </summary>
		public static readonly string OVER_FLOW = "Over Flow";

		/// <summary>
		/// 入力値なし（入力パッドに渡す現在値が空または数値でないとき）
		/// </summary>
		public static readonly double NVALUE = -9.999999999E+9;

		/// <summary>
		/// 個別設定画面の行番号（SeparateSetting の rightButton_Click などの引数）
		/// </summary>
		public static readonly int ITEM_INDEX_0 = 0;
		public static readonly int ITEM_INDEX_1 = 1;
		public static readonly int ITEM_INDEX_2 = 2;
		public static readonly int ITEM_INDEX_3 = 3;
		public static readonly int ITEM_INDEX_4 = 4;
		public static readonly int ITEM_INDEX_5 = 5;
		public static readonly int ITEM_INDEX_6 = 6;

		/// <summary>
		/// 画面処理の呼出元：ホームボタン（btnHome_Click などの引数）
		/// </summary>
		public static readonly int CALLER_HOME = 0;

		/// <summary>
		/// 補正画面の指令ボタン番号（CorrectForm.btnCommand_Click の引数）
		/// </summary>
		public static readonly int BUTTON_INTER_LOCK = 1;
		public static readonly int BUTTON_UVR = 2;
		public static readonly int BUTTON_TRIP_RESETT = 3;

		/// <summary>
		/// 指令ボタン処理の戻り値：同じ画面のまま再表示する
		/// </summary>
		public static readonly int SESSION_KEEP = 0;

		/// <summary>
		/// ウィザード画面のパネル番号（ボタン等の番号・表示位置）
		/// </summary>
		public const int PANEL_01 = 1;
		public const int PANEL_02 = 2;
		public const int PANEL_03 = 3;
		public const int PANEL_07 = 7;
		public const int PANEL_08 = 8;
		public const int PANEL_24 = 24;

		/// <summary>
		/// ウィザードのボタン処理の戻り値（何もしない／同じページ／再表示／閉じる）
		/// </summary>
		public const int RET_NON = -1;
		public const int RET_STAY = 0;
		public const int RET_DISP = 1;
		public const int RET_CLOSE = 2;

		/// <summary>
		/// 画面の確認処理の戻り値：処理なし（遷移してよい）
		/// </summary>
		public const int END_STATUS = 0;
		public const int PROC_NONE = 0;

		/// <summary>
		/// 確認メッセージの種類：設定確認／読込確認
		/// </summary>
		public enum CHECK_MESSAGE_ID { SETTINGCHECKMESSAGE, READCHECKMESSAGE }

		/// <summary>
		/// プログレス表示の通信回数：４コマンド
		/// </summary>
		public const int PROGRESS_INIT_VALUE_FOUR = 4;

		/// <summary>
		/// プログレス表示の通信回数：１コマンド／４コマンド
		/// </summary>
		public const int COUNT_ONE = 1;
		public const int COUNT_FOUR = 4;

		/// <summary>
		/// 通信コマンドのPV番号：PV1
		/// </summary>
		public const int PROGRESS_VALUE_1 = 1;

		/// <summary>
		/// ステータスのビット：BIT00 = 0x0001、BIT10 = 0x0400（不正要求：設定されていないモードの解除）
		/// </summary>
		public const long BIT00 = 0x00000001L;
		public const long BIT10 = 0x00000400L;

		/// <summary>
		/// メモ画面のラベル・テキストボックス・コマンドボタンの番号
		/// </summary>
		public enum MemoColLabel { MEMO = 10, MEMO2 = 12, MEMO3 = 23, MEMO4 = 24 }
		public enum MemoColTxt { MEMO1 = 4, MEMO2 = 5 }
		public enum MemoColCommandButton { UPDATE, STATICDISP, DYNAMICDISP, WRITE }

		/// <summary>
		/// 確認画面強制読込状態
		/// </summary>
		public enum CONF_MSG { NOT_SEND, READ, }

		/// <summary>
		/// 個別画面のボタン処理の戻り値：続ける（0）／画面に留まる（1）／メニューへ戻る（2）
		/// </summary>
		public const int RET_OK = 0;
		public const int RET_ERR = 1;
		public const int RET_CHG_MENU = 2;

		/// <summary>
		/// 個別画面のコマンドボタン処理の戻り値：画面そのまま（DUMMY）／メニューへ戻る（VIEW_CMD_MENU）
		/// </summary>
		public enum ViewName { DUMMY = 0, VIEW_CMD_MENU = 2 }

		/// <summary>
		/// 個別画面のメニューボタン処理の戻り値：設定メニュー
		/// </summary>
		public enum MenuName { SETUP = 0 }

		/// <summary>
		/// 確認・選択変更処理の戻り値：共通処理へ続ける（CONTINUE）／中止して画面に留まる（CANCELLED）
		/// </summary>
		public enum RetProcess { CONTINUE = 0, CANCELLED = 1 }

		/// <summary>
		/// 表示設定の表示項目コード：流量
		/// </summary>
		public enum DisplayIndex { DISPLAY_RATE = 1 }
	}
}
