namespace Selrinia.DSTJ
{
	/// <summary>
	/// いま表示している画面
	/// </summary>
	public enum displayForms
	{
		/// <summary>モニタ</summary>
		dispalyMonitor,
		/// <summary>レンジ</summary>
		displayRange,
		/// <summary>タグ</summary>
		displayTag,
		/// <summary>セット</summary>
		displaySet,
		/// <summary>補正</summary>
		displayCorrent,
		/// <summary>インディケータ</summary>
		displayIndicator,
		/// <summary>出力端子名称</summary>
		displayOutput,
		/// <summary>インジケータウィザード</summary>
		displayIndicatorWizard,
		/// <summary>出力ウィザード</summary>
		displayOutputWizard,
		/// <summary>100％出力補正</summary>
		displayCorrDAC,
		/// <summary>リモートシール</summary>
		displayRemoteSeal,
		/// <summary>オートレンジ</summary>
		displayAutoRange,
		/// <summary>出力設定</summary>
		displaySetOutput,
		/// <summary>プロセス補償</summary>
		displayCompensate,
		/// <summary>伝送出力オフセット</summary>
		displayDeAna,
		/// <summary>出力状態</summary>
		displayOutputMode,
		/// <summary>SW版数</summary>
		displaySWVersion,
		/// <summary>センサ温度</summary>
		displaySensorTemp,
		/// <summary>伝送出力設定</summary>
		displayDEConf,
		/// <summary>出力選択設定</summary>
		displayOutputLimit,
		/// <summary>タイトルメモ</summary>
		displayMemo,
		/// <summary>ダンピング</summary>
		displayDamping,
		/// <summary>フェイルセーフ方向</summary>
		displayFailSafeDir,
		/// <summary>プロム有効桁数</summary>
		displayPromNo,
		/// <summary>高圧側圧力位置</summary>
		displayHighPressurePosition,
		/// <summary>更新履歴メニュー</summary>
		displayHistoryMenu,
		/// <summary>ゼロ動特校正（装置内データ）</summary>
		displayZeroCalibInside,
		/// <summary>ステータス履歴</summary>
		displayHistoryStatus,
		/// <summary>ゼロ動特校正（校正履歴）</summary>
		displayZeroCalibHistory,
		/// <summary>ゼロ動特校正（グラフ表示）</summary>
		displayZeroCalibGraph
	}
}
