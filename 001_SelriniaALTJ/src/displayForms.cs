namespace Selrinia.ALTJ
{
    /// <summary>
    /// 画面番号
    /// </summary>
    public enum displayForms
    {
        /// <summary>
        /// returnMenuForm and differentForm are returned by the button handlers of the screens:
        /// frmIndividual rebuilds the screen on any value other than 0 and opens the wizard on 2.
        /// The other values are stored in the session under SESSION_DISPLAYFORM, and ALTJFactory
        /// picks each screen class from them.
        /// </summary>
        returnMenuForm = 1,       //前のメニューに戻る
        differentForm = 2,        //別画面(図解)を開く
        dispalyMonitor = 3,       //モニタ表示
        displayTag = 4,           //TAG
        displayRange = 5,         //レンジ
        displayRangeWizard = 6,   //レンジ 図解
        displayDamping = 7,       //ダンピング
        displayFailSafeDir = 8,   //フェールセーフ方向
        displayMemo = 9,          //メモ
        displayAdjustment = 10,   //調整
        displayCalibration = 11,  //校正
        displayOutputMode = 12,   //出力モード
        display4_20mACalib = 13,  //4-20mA 校正
        displayPromNo = 14,       //プロムNo
        displaySWVersion = 15,    //SWバージョン
        displaySensorTemp = 16,   //センサ温度
    }
}
