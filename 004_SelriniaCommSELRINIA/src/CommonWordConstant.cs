namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	/// 個別画面のボタン文言とメッセージのリソースID（SELRINIA リソース）
	/// </summary>
	public class CommonWordConstant
	{
		/// <summary>サマリ</summary>
		public const string DISPLAY_WORD_SUMMARY_SINGLE = "00071";
		/// <summary>診断</summary>
		public const string DISPLAY_WORD_DIAGNOSIS = "00132";
		/// <summary>ヘルプ</summary>
		public const string DISPLAY_WORD_HELP = "00115";
		/// <summary>ホーム</summary>
		public const string DISPLAY_WORD_HOME = "00079";
		/// <summary>設定</summary>
		public const string DISPLAY_WORD_DEVICE_INDICATION = "00076";
		/// <summary>ビュー</summary>
		public const string DISPLAY_WORD_INDIVIDUAL_DETAIL = "00077";
		/// <summary>全機能（機器画面のボタン3）</summary>
		public const string DISPLAY_WORD_INDIVIDUAL_ALL = "00278";
		/// <summary>保守（機器画面のボタン2）</summary>
		public const string DISPLAY_WORD_GENERAL_INSPECTION = "00279";
		/// <summary>準備（機器画面のボタン1）</summary>
		public const string DISPLAY_WORD_INDIVIDUAL_COMMON = "00280";
		/// <summary>表示（ビュー画面のボタン1）</summary>
		public const string DISPLAY_WORD_METHOD = "00281";
		/// <summary>ロード（ビュー画面のボタン2）</summary>
		public const string DISPLAY_WORD_ITEM = "00282";
		/// <summary>保存（ビュー画面のボタン3）</summary>
		public const string DISPLAY_WORD_VALUE = "00283";
		/// <summary>切替（ビュー画面のボタン4）</summary>
		public const string DISPLAY_WORD_TARGET = "00284";
		/// <summary>画面を切り替えますか？</summary>
		public const string OPERATION_MSG_LOGOUT = "00080";
	}
}
