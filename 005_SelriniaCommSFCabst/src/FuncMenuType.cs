namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// The explicit numbers matter wherever these values are stored or compared as ints.
	/// </summary>
	public enum FuncMenuType
	{
		typePreparation = 0,			// 調整・設定・保守 
		typeMaintenance = 1,			// 計測・保守 
		typeAllFunction = 2,			// 機能情報 
	}

	/// <summary>
	/// These values have no explicit numbers, so inserting a member shifts every one after it.
	/// </summary>
	public enum NextDisplayForm
	{
		nextHome,						// ホーム画面 
		nextDeviceForm,					// 機種別トップ画面
		nextFunctionMenu,				// 機能選択メニュー 
		nextSummary,					// 機能情報 
		nextSeparateSetting,			// 要素別設定(ディスプレイ／１０パルス出力／ベース警報) 
		nextLog,						// “ログ” 
		nextUser,						// ﾕｰｻﾞｰﾏﾆｭｱﾙ 
		nextView,						// 現パラメータ確認・保存
		nextCorrect,					// 補正(I) 
		nextAutoRange,					// オートレンジ 
		nextSetOutput,					// 出力を設定 
		nextCompensate,					// 補償(T/P/ｻﾝﾌﾟﾙ) 
		nextTwoColumns,					// ２列表示使用機能 
		nextOutPutMode,					// 出力モード 
		nextFlow,						// 自由入力(質量流量) 
		nextHighPress,					// ﾀｰﾝﾀﾞｳﾝｺﾝﾍﾟﾝｻﾀ 
		nextHistoryMenu,				// 履歴情報メニュー 
		nextZeroCalibInside,			// 内部ゼロ校正 
		nextHistoryStatus,				// ステータス履歴 
		nextZeroCalibHistory,			// ゼロ校正実施記録 
		nextZeroCalibGraph,				// ゼロｶﾚﾝﾀﾞ実施記録グラフ 
		FIXSETTING,						// 固定設定 
		SEGMENT_FORM,					// 洗浄設定 
		SeparateSettingLot,				// 一括設定 
		SUMMARY_GLOBAL_SENSITIVITY,		// 全体感度 
		EDIT_LIST,						// 運転点情報編集画面 
		EDIT_TABLE,						// テーブル編集画面 
	}
}
