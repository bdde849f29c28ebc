namespace Selrinia.AVP
{
	#region NextDisplayForm

	/// <summary>
	/// ベース画面と各画面の関連を定義する列挙体                                               <br />
	/// クラス概要：ベース画面と各画面の関連を定義                                             <br />
	/// </summary>
	public enum NextDisplayForm		// 次画面の列挙体
	{
		/// <summary>
		/// These numbers identify screens to the base form, so existing values must stay fixed and
		/// new screens should take the next free number.
		/// </summary>
		nextHome = 0,						// ホーム画面
		nextDeviceForm = 1,					// 装置画面
		nextFunctionMenu = 2,				// 機能メニュー画面
		/// <summary>
		/// Summary has three entries: this one, the variant for devices without flow control, and
		/// the graph form further down.
		/// </summary>
		nextSummary = 3,					// 概要画面
		nextSeparateSetting = 4,			// 個別設定メニュー画面
		nextLog = 5,						// ログ画面
		nextUser = 6,						// ユーザ設定画面
		nextView = 7,						// 見直し画面
		nextCorrect = 8,					// 補正画面
		nextAutoRange = 9,					// レンジ自動調整画面
		nextSetOutput = 10,					// 出力設定画面
		nextCompensate = 11,				// 補正画面
		nextTwoColumns = 12,				// 2列モニタ画面
		nextFlow = 13,						// 流量画面
		nextTravelCutOff = 14,				// ストローク補正画面
		nextZeroSpanAngle = 15,				// 角度範囲画面
		nextAutoSetup = 16,					// オートセットアップ画面
		nextAutoSetupDisplay = 17,			// オートセットアップ表示画面
		nextValveSystem = 18,				// バルブシステム画面
		nextControlConf = 19,				// 制御言語コンフィグレーション画面
		nextInputRange = 20,				// 入力レンジ画面
		nextSaveReset = 21,					// 設定保存・取出し・初期化画面
		nextDE = 22,						// ユーザ定義アナログ入力画面
		nextDummyInput = 23,				// 制御入力中継設定画面
		nextOutPutMode = 24,				// 出力モード設定画面
		nextSetFlow = 25,					// 流量特性設定画面
		nextSummary2 = 26,					// 概要画面（流量制御仕様なしの装置）
		nextSummaryGraph = 27,				// 概要画面
		nextDeviceInformation = 28,			// 機器情報画面
		nextZeroSpanAdjust = 29,			// ゼロ・スパン調整
		nextTravelTransmissior = 30,		// ストロークTransmission設定画面
		nextCorrectDAC = 31,				// 補正画面(DA補正)
		/// <summary>
		/// The next screen added after this one takes 33.
		/// </summary>
		nextMonitor = 32,                   // モニタリング画面
	}

	#endregion NextDisplayForm

	#region displayForms
	/// <summary>
	/// 画面形態を定義する列挙体
	/// クラス概要：表示形態を定義する
	/// </summary>
	public enum displayForms
	{
		/// <summary>
		/// These values are separate from the screen numbers above; the same screen can have
		/// different numbers in the two lists, such as monitoring at 32 there and 50 here.
		/// </summary>
		displaySummary = 0,					// 概要画面
		/// <summary>
		/// This older monitor entry stays at 1 alongside displayMonitor at 50, so both values
		/// remain in use as different numbers.
		/// </summary>
		dispalyMonitor = 1,					// モニタ画面
		displayRange = 2,					// 入力レンジ画面
		displayTag = 3,						// タグ番号設定
		displaySet = 4,						// 制御対応点設定
		displayCorrent = 5,					// 補正画面
		displayIndicator = 6,				// 表示切替
		displayOutput = 7,					// 出力設定
		/// <summary>
		/// The two wizard modes share one description and differ only by name and value.
		/// </summary>
		displayIndicatorWizard = 8,			// ウィザード
		displayOutputWizard = 9,			// ウィザード
		displayCorrDAC = 10,				// DA補正(4-20/0-20)画面
		displayRemoteSeal = 11,				// リモートシール
		displayAutoRange = 12,				// 自動レンジ調整
		displaySetOutput = 13,				// 出力設定
		displayCompensate = 14,				// 補正
		displayDeAna = 15,					// ディファレンシャルアナログ入力
		displaySWVersion = 16,				// ソフトバージョン画面
		displaySensorTemp = 17,				// センサ温度画面
		displayDEConf = 18,					// DE入力コンフィグ画面
		displayOutputLimit = 19,			// 出力リミッタ
		displayMemo = 20,					// Memo画面
		displayDamping = 21,				// Damping画面
		displayFailSafeDir = 22,			// Fail-safe Direction画面
		displayPromNo = 23,					// Prom No.画面
		displayFlow = 24,					// Function Type：流量
		displayCorrectInput = 25,			// 入力点補正：エラー用(Function Type：流量)
		displayDeviceInformation = 26,		// 機器情報
		displayTravelCutOff = 27,			// ストローク補正：Function Type：流量
		displayZeroSpanAngle = 28,			// 角度範囲：Function Type：流量
		displayAutoSetup = 29,				// オートセットアップ
		displayAutoSetupDisplay = 30,		// オートセットアップ表示
		displayValveSystem = 31,			// バルブシステム
		displayControlConf = 32,			// 制御言語コンフィグレーション
		displayInputRange = 33,				// 入力レンジ画面
		displaySaveReset = 34,				// 設定保存・取出し・初期化画面
		displayDE = 35,						// ユーザ定義アナログ入力画面
		displayDummyInput = 36,				// 制御入力中継設定画面
		displayOutputMode = 37,				// 出力モード設定画面
		displaySetFlow = 38,				// 流量特性設定画面
		/// <summary>
		/// Both relay modes carry the same description but keep distinct values.
		/// </summary>
		displayDummyDrive = 39,				// 制御動作中継設定画面
		displayOutputModeDrive = 40,		// 制御動作中継設定画面
		displaySummary2 = 41,				// 概要画面（流量制御仕様なしの装置）
		displaySummaryGraph = 42,			// 概要画面
		displayZeroSpanAdjust = 43,			// ゼロ・スパン調整
		displayTravelTransmissor = 44,		// ストロークTransmission設定画面
		displayCorrectDAC = 45,				// 補正画面
		displayCorrectDAC0 = 46,			// 補正画面(0%)
		displayCorrectDAC100 = 47,			// 補正画面(100%)
		displayOutputModeGiji = 48,			// 出力モード設定画面（疑似開閉用）
		displayOutputModeGijiSub = 49,		// 出力モード設定画面（疑似開閉用ステータス出力信号選択）
		/// <summary>
		/// The next display mode added after this one takes 51.
		/// </summary>
		displayMonitor = 50,                // モニタリング画面
	}
	#endregion displayForms
}
