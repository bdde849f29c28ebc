namespace Selrinia.PTG
{
    /// <summary>
    /// 画面番号
    /// </summary>
    public enum displayForms
    {
        /// <summary>
        /// These values are stored in the session under SESSION_DISPLAYFORM. PTGFactory picks each
        /// screen class from them, so renumbering or renaming needs matching changes there.
        /// </summary>
        displaySummary = 0,       //サマリー表示
        dispalyMonitor = 1,       //モニタ表示
        displayRange = 2,         //レンジ
        displayTag = 3,           //TAG
        displaySet = 4,           //Set Lover Upper
        displayCorrent = 5,       //Correct Reference
        displayIndicator = 6,     //表題変更
        displayIndicatorWizard = 7,  //表題変更 Wizard
        displayCorrDAC = 8,       //警報DACの調整
        displayDeAna = 9,         //D/A変換調整の変更
        displayOutputMode = 10,   
        displaySWVersion = 11, 	
        displaySensorTemp = 12,  
        displayDEConf = 13,
        displayMemo = 14,
        displayDamping = 15,
        displayFailSafeDir = 16,
        displayPromNo = 17,
    }
}
