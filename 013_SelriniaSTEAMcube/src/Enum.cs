namespace Selrinia.STEAMcube
{
	/// <summary>
	/// 画面列数の定義を設定します
	/// </summary>
	public enum displayAbstForms
	{		
		/// <summary>表示形式未設定</summary>
		notApply = 0,
		/// <summary>2画面アブスト形式</summary>
		displayTwoColumns = 1,
		/// <summary>3画面アブスト形式</summary>
		displayThreeColumns = 2
	}

	/// <summary>
	/// 画面の定義を設定します
	/// </summary>
	public enum displayForms
	{
		/// <summary>要約形式</summary>
		displaySummary = 0,
		/// <summary>モニタ形式</summary>
		dispalyMonitor = 1,
		/// <summary>測定レンジ・制御タグ作成</summary>
		displayRange = 2,
		/// <summary>表示項目設定</summary>
		displayTag = 3,
		/// <summary>補正・ゼロ調整</summary>
		displayCorrent = 4,
		/// <summary>出力・ポーリング設定</summary>
		displayOutput = 5,
		/// <summary>入力補助出力ウィザード</summary>
		displayOutputWizard = 6,
		/// <summary>出力補正・外部電流補正</summary>
		displayCorrDAC = 7,
		/// <summary>流量・圧力出力設定</summary>
		displayOutputMode = 8,
		/// <summary>パルス出力設定</summary>
		displayPulseOutput = 9,
		/// <summary>Ｓ／Ｗバージョン</summary>
		displaySWVersion = 10,
		/// <summary>メモ</summary>
		displayMemo = 11,
		/// <summary>減衰設定</summary>
		displayDamping = 12,
		/// <summary>機器名称</summary>
		displayPromNo = 13,
		/// <summary>流量トリム設定</summary>
		displayFlowRateOutput = 14,
		/// <summary>デュアルレンジ流量レンジ設定</summary>
		displayFlowRange = 15,
		/// <summary>デュアルレンジ圧力レンジ設定</summary>
		displayPressureRange = 16,
		/// <summary>デュアルレンジ温度レンジ設定</summary>
		displayTemperatureRange = 17,
		/// <summary>ピーク値表示設定</summary>
		displayPeek = 18,
		/// <summary>低流量カット設定</summary>
		displayLowFlowCut = 19,
		/// <summary>低流量カット設定 入力補助入力ウィザード</summary>
		displayLowFlowCutWizard = 20,
		/// <summary>ゼロ調整</summary>
		displayZeroAdjustment = 21,
		/// <summary>パルス出力設定入力補助出力ウィザード</summary>
		displayPulse = 22,
		/// <summary>積算値リセット</summary>
		displayTotalizedValueReset = 23,
		/// <summary>配管高さ設定</summary>
		displayHeight = 24,
		/// <summary>表示フォーマット設定</summary>
		displayLCDDisplay = 25,
		/// <summary>モニタ</summary>
		displayMonitor = 26,
		/// <summary>補正</summary>
		displayCorrect = 27,
		/// <summary>DP/PP校正</summary>
		displayDPCalibration = 28,
		/// <summary>PP校正</summary>
		displayPPCalibration = 29,
		/// <summary>出力補正</summary>
		displayCorrectDAC = 30,
		/// <summary>シミュレーション出力</summary>
		displaySimulation = 31,
		/// <summary>工業密度設定</summary>
		displayDensity = 32,
		/// <summary>流量の符号</summary>
		displayFailSafeDir = 33,
		/// <summary>詳細情報（検出器）</summary>
		displayDetector = 34,
		/// <summary>詳細情報（状態）</summary>
		displayStatus = 35,
		/// <summary>詳細情報（表示）</summary>
		displayView = 36
    }
	/// <summary>
	/// 画面処理の結果を設定します
	/// </summary>
	public enum ProcStatus
	{
		/// <summary>正常(画面を再表示)</summary>
		Normal = 0,
		/// <summary>画面遷移(画面を再構築)</summary>
		ScreenChange = 1,
		/// <summary>ウィザード終了</summary>
		WizardEnd = 2,
		/// <summary>表示更新なし(入力チェック異常)</summary>
		DisplayOff = 3
	}
}
