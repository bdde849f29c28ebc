namespace Selrinia.AVP
{
	/// <summary>
	/// AVPのセッション項目名やプロパティ値などゆの変数改定義
	/// </summary>
	public class AVPConstant
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPConstant()
		{
		}
		#region アプリケーションスコープ定数
		/// <summary>単位リストKey</summary>
		public static readonly string APPLICATION_UNITS = "units";
		/// <summary>デバイス情報Key</summary>
		public static readonly string APPLICATION_DEVICE = "device";
		/// <summary>システムパラメータKey</summary>
		public static readonly string APPLICATION_SYSPRM = "system";
		/// <summary>資源管理情報Key</summary>
		public static readonly string APPLICATION_SELRINIA_RESMNG = "selrinia_resmng";
		/// <summary>機器資源管理情報Key</summary>
		public static readonly string APPLICATION_DEVICE_RESMNG = "device_resmng";
		/// <summary>温度単位情報Key</summary>
		public static readonly string APPLICATION_TEMP_UNIT = "temp_unit";
		/// <summary>導圧管延長機能有無Key</summary>
		public static readonly string APPLICATION_REMOTE_SEAL = "remote_seal";
		/// <summary>温度単位情報Key</summary>
		public static readonly string APPLICATION_TEMP_AVP_UNIT = "temp_avp_unit";
		#endregion

		#region セッションスコープ定数
		/// <summary>ログアウト処理中オブジェクトKey</summary>
		public static readonly string SESSION_LOG_OBJECT = "logout";
		/// <summary>Viewで表示を行うHTML定義ファイル名Key</summary>
		public static readonly string SESSION_NEXT_DISPLAY = "nextDisplay";
		/// <summary>メニュー表示とViewの橋渡し情報Key</summary>
		public static readonly string SESSION_DISPLAYFORM = "displayForm";
		/// <summary>ユーザー名Key</summary>
		public static readonly string SESSION_USERNAME = "username";
		/// <summary>デバイス情報Key</summary>
		public static readonly string SESSION_DEVICE = "device";
		/// <summary>端末管理シート情報Key</summary>
		public static readonly string SESSION_START_COM = "start_com";
		/// <summary>ユニット情報Key</summary>
		public static readonly string SESSION_CURRENT_UNIT = "current_unit";
		/// <summary>メニュー種別Key</summary>
		public static readonly string SESSION_TYPE_MENU = "tyoe_menu";
		/// <summary>メニュー展開ページKey</summary>
		public static readonly string SESSION_MENU_PAGE = "menu_page";
		/// <summary>通信エラー回数Key</summary>
		public static readonly string SESSION_COM_ERR = "com_err";
		/// <summary>機器動作請求Key値</summary>
		public static readonly string SESSION_AVP_ACTION = "avp_action";
		#endregion

		#region セッションスコープ項目値
		/// <summary>言語種別Japanese</summary>
		public static readonly string PRM_LANG_JP = "jp";
		/// <summary>言語種別English</summary>
		public static readonly string PRM_LANG_US = "us";
		#endregion

		#region システムパラメータ定数
		/// <summary>システムパラメータ(言語種別)</summary>
		public static readonly string SYSPRM_LANG = "lang";
		/// <summary>システムパラメータ(単位-DSTJ製品用)</summary>
		public static readonly string SYSPRM_UNIT_DSTJ = "unitDSTJ";
		/// <summary>システムパラメータ(単位-AVP製品用)</summary>
		public static readonly string SYSPRM_UNIT_AVP = "unitAVP";
		#endregion

		#region 取扱説明書参照定数
		/// <summary>オペマニ参照ページKey：状態表示</summary>
		public static readonly string MANUAL_STATUS = "000";
		/// <summary>オペマニ参照ページKey：概要(主要諸元)</summary>
		public static readonly string MANUAL_SUMMARY = "001";
		/// <summary>オペマニ参照ページKey：機器構成</summary>
		public static readonly string MANUAL_CONF = "002";
		/// <summary>オペマニ参照ページKey：準備</summary>
		public static readonly string MANUAL_PREPARATION = "003";
		/// <summary>オペマニ参照ページKey：保守</summary>
		public static readonly string MANUAL_MAINTENANCE = "004";
		/// <summary>オペマニ参照ページKey：各機能一覧</summary>
		public static readonly string MANUAL_ALL_FUNC = "005";
		/// <summary>オペマニ参照ページKey：|TAG　機器情報</summary>
		public static readonly string MANUAL_TAG = "006";
		/// <summary>オペマニ参照ページKey：自動設定機能</summary>
		public static readonly string MANUAL_AUTO_SETUP = "007";
		/// <summary>オペマニ参照ページKey：ゼロ・スパン調整設定機能</summary>
		public static readonly string MANUAL_ZERO_SPAN_ADJUST = "008";
		/// <summary>オペマニ参照ページKey：弁試験機能</summary>
		public static readonly string MANUAL_VALVE = "009";
		/// <summary>オペマニ参照ページKey：動特性機能</summary>
		public static readonly string MANUAL_DYNAMIC_CHARA = "010";
		/// <summary>オペマニ参照ページKey：入力レンジ設定機能</summary>
		public static readonly string MANUAL_INPUT_RANGE = "011";
		/// <summary>オペマニ参照ページKey：流量特性設定機能</summary>
		public static readonly string MANUAL_FLOW_CHARA = "012";
		/// <summary>オペマニ参照ページKey：ストロークカット設定機能</summary>
		public static readonly string MANUAL_TRAVEL_CUTOFF = "013";
		/// <summary>オペマニ参照ページKey：メモ機能</summary>
		public static readonly string MANUAL_MEMO = "014";
		/// <summary>オペマニ参照ページKey：モニタ機能</summary>
		public static readonly string MANUAL_MONITOR = "015";
		/// <summary>オペマニ参照ページKey：機器情報</summary>
		public static readonly string MANUAL_DEVICE_INFO = "016";
		/// <summary>オペマニ参照ページKey：入力信号ダミー機能</summary>
		public static readonly string MANUAL_DUMMY_INPUT_SIGNAL = "017";
		/// <summary>オペマニ参照ページKey：駆動信号ダミー機能</summary>
		public static readonly string MANUAL_DUMMY_DRIVE_SIGNAL = "018";
		/// <summary>オペマニ参照ページKey：入力信号補正機能</summary>
		public static readonly string MANUAL_CORRECT_INPUT = "019";
		/// <summary>オペマニ参照ページKey：弁開度トランスミッタ機能</summary>
		public static readonly string MANUAL_TRAVEL_TRANS = "020";
		/// <summary>オペマニ参照ページKey：データ保存・リセット機能</summary>
		public static readonly string MANUAL_DATA_SAVE_RESET = "021";
		/// <summary>オペマニ参照ページKey：データアップロード・ダウンロード機能</summary>
		public static readonly string MANUAL_DATA_UPLOAD_DOWNLOAD = "022";
		/// <summary>オペマニ参照ページKey：ゼロスパン角度調整機能</summary>
		public static readonly string MANUAL_ZERO_SPAN_ANGLE = "023";
		/// <summary>オペマニ参照ページKey：駆動エラー</summary>
		public static readonly string MANUAL_DE = "024";
		/// <summary>オペマニ参照ページKey：自動動作確認データ</summary>
		public static readonly string MANUAL_AUTO_SETUP_CONFIRM_DATA = "025";
		/// <summary>オペマニ参照ページKey：角度調整機能</summary>
		public static readonly string MANUAL_ANGLE_ADJUST = "026";
		/// <summary>オペマニ参照ページKey：手動動作確認機能</summary>
		public static readonly string MANUAL_MANUAL_ADJUST = "027";
		/// <summary>オペマニ参照ページKey：D/A補正機能</summary>
		public static readonly string MANUAL_CORRECT_DAC = "028";
		/// <summary>オペマニ参照ページKey：ゼロ点補正機能</summary>
		public static readonly string MANUAL_CORRECT_0 = "029";
		/// <summary>オペマニ参照ページKey：スパン補正機能</summary>
		public static readonly string MANUAL_CORRECT_100 = "030";
		/// <summary>オペマニ参照ページKey：出力方向設定機能</summary>
		public static readonly string MANUAL_OUTPUT_MODE = "031";
		/// <summary>オペマニ参照ページKey：画面表示機能</summary>
		public static readonly string MANUAL_VIEW = "032";
		#endregion

		#region 機器パラメータ定数
		/// <summary>デバイスコード</summary>
		public static readonly string DEVICE_AVP = "avp";
		#endregion

		#region 単位系
		/// <summary>フォーマット変換できないときの値</summary>
		public static readonly string OVER_FLOW = "Over Flow";
		#endregion

		#region 端末管理シート送信状態
		/// <summary>端末管理シート送信状態</summary>
		public enum CONF_MSG
		{
			/// <summary>未送信</summary>
			NOT_SEND = 0,
			/// <summary>切替え待ち</summary>
			READ = 1,
		};
		#endregion
	}
}
