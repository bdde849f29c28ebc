namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// 機能設定画面のコマンドボタン
	/// </summary>
	public enum FunctionConfCmd
	{
		/// <summary>戻る（初期画面へ）</summary>
		Initial = 0,
		/// <summary>読込</summary>
		Read = 1,
		/// <summary>書込</summary>
		Write = 2
	}

	/// <summary>
	/// 確認メッセージの番号
	/// </summary>
	public enum MsgIndex
	{
		/// <summary>未確定のまま移行する</summary>
		msgInitial = 0,
		/// <summary>未送信のまま読込む</summary>
		msgRead = 1
	}

	/// <summary>
	/// 個別画面の処理結果
	/// </summary>
	public class CommFormForm
	{
		/// <summary>
		/// 確認・ボタン処理の戻り値
		/// </summary>
		public enum InitialData
		{
			/// <summary>処理を続ける（確認で「はい」または変更なし）</summary>
			Read_Resume = 0,
			/// <summary>画面を再表示する</summary>
			Function = 0
		}
	}

	/// <summary>
	/// 個別画面のボタン処理の戻り値：遷移先
	/// </summary>
	public enum MAGNEWWindowAdmin
	{
		/// <summary>画面を閉じて機能メニューへ戻る</summary>
		Hwc_Mapping = 2
	}

	/// <summary>
	/// 入出力ステータス画面の通信（プログレスバーのコマンド数）
	/// </summary>
	public enum Commands
	{
		/// <summary>DIOステータス読込</summary>
		READ_DIO_STATUS = 1,
		/// <summary>DO出力設定（設定・DIOステータス読込）</summary>
		SET_DIO_OUTPUT = 2,
		/// <summary>DO出力解除（解除・DIOステータス読込・ステータス読込）</summary>
		CLEAR_DIO_OUTPUT = 3
	}

	/// <summary>
	/// タグ画面の通信
	/// </summary>
	public class CommStack
	{
		/// <summary>タグ読込・書込：通信の対象（計器番号）、プログレスバーのコマンド数</summary>
		public const int PATTERN_TAG = 1;
		/// <summary>正常終了（通信ステータス 0）</summary>
		public const int EXEC_COMPLETE = 0;
		/// <summary>確認で「いいえ」（画面に留まる）</summary>
		public const int EXEC_ERROR = 1;
	}
}
