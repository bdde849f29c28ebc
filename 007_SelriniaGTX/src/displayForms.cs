namespace Selrinia.GTX
{
    #region 表示する画面を定義
    /// <summary>
    /// いま表示している画面を
    /// </summary>
    public enum displayForms
    {
        /// <summary> Function 1 サマリ</summary>
        displaySummary = 0,
        /// <summary> Function 2 モニター</summary>
        dispalyMonitor,
        /// <summary> Function 2 レンジ</summary>
        displayRange,
        /// <summary> Function 3 タグ</summary>
        displayTag,
        /// <summary> Function 4 校正</summary>
        displaySet,
        /// <summary> Function 5 電流</summary>
        displayCorrent,
        /// <summary> Function 6 インジケータ</summary>
        displayIndicator,
        /// <summary> Function 7 出力</summary>
        displayOutput,
        /// <summary> インジケータウィザード</summary>
        displayIndicatorWizard,
        /// <summary> 出力ウィザード</summary>
        displayOutputWizard,
        /// <summary> Function 8 DA校正</summary>
        displayCorrDAC,
        /// <summary> Function 9 リモートシール</summary>
        displayRemoteSeal,
        /// <summary> オートレンジ</summary>
        displayAutoRange,
        /// <summary> 出力設定</summary>
        displaySetOutput,
        /// <summary> Function 0 特殊機能</summary>
        displayCompensate,
        /// <summary> 特殊機能 D/A出力調整</summary>
        displayDeAna,
        /// <summary> 特殊機能 出力モード設定</summary>
        displayOutputMode,
        /// <summary> 特殊機能 ソフトウェアバージョン</summary>
        displaySWVersion,
        /// <summary> 特殊機能 センサ温度不良情報</summary>
        displaySensorTemp,
        /// <summary> 特殊機能 バーンアウト設定</summary>
        displayDEConf,
        /// <summary> 特殊機能 出力リミット設定</summary>
        displayOutputLimit,
        /// <summary> 特殊機能 ユーザーメモリ</summary>
        displayMemo,
        /// <summary> 特殊機能 ダンピング設定</summary>
        displayDamping,
        /// <summary> 特殊機能 フェイル時方向</summary>
        displayFailSafeDir,
        /// <summary> 特殊機能 プロム番号</summary>
        displayPromNo,
        /// <summary> 特殊機能 高圧側圧力リファレンス位置</summary>
        displayHighPressurePosition,
        /// <summary> 特殊機能 ヒストリー項目</summary>
        displayHistoryMenu,
        /// <summary> 特殊機能 ゼロ点校正履歴生成</summary>
        displayZeroCalibInside,
        /// <summary> 特殊機能 ヒストリーの状態項目</summary>
        displayHistoryStatus,
        /// <summary> 特殊機能 ゼロ点校正履歴項目</summary>
        displayZeroCalibHistory,
        /// <summary> 特殊機能 ゼロ点校正グラフ項目</summary>
        displayZeroCalibGraph,
        /// <summary> 特殊機能 応答時間画面</summary>
        displayResponseTime,
        /// <summary> 特殊機能 接点出力</summary>
        displayAlarmContactOutput,
        /// <summary> 特殊機能 接点出力2</summary>
        displayAlarmContactOutput2,
        /// <summary> 特殊機能 プロテクト</summary>
        displayProtection,
        /// <summary> 戻り値 処理なし（画面遷移を続ける）</summary>
        noAction = 0,
        /// <summary> HOMEボタン 確認前の呼出し</summary>
        displayGeneralInfo = 0,
        /// <summary> HOMEボタン 画面を離れる前の呼出し</summary>
        displayGeneralViewSummary = 9
    }
    #endregion

}
