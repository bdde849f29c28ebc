namespace Selrinia.GTX.form
{
    /// <summary>
    /// 個別設定画面（ボタン３種）の戻り値
    /// </summary>
    public enum TRI_FORM_RETURN
    {
        /// <summary>画面遷移なし</summary>
        RET_EXT_OTHER = 0,
        /// <summary>画面を再表示する</summary>
        RET_EXT_SYSTEM = 3
    }

    /// <summary>
    /// HOME・SETTING・SUMMARY・VIEWボタンの戻り値
    /// </summary>
    public enum OTHER_FORM_RETURN
    {
        /// <summary>画面遷移を続ける</summary>
        RET_EXT = 0
    }

    /// <summary>
    /// ウィザード画面の戻り値
    /// </summary>
    public enum BASE_FORM_RETURN
    {
        /// <summary>正常終了</summary>
        RET_SUCCESS = 0,
        /// <summary>トップメニューへ</summary>
        RET_EXT = 2
    }

    /// <summary>
    /// ウィザード画面のコントロールの文章位置
    /// </summary>
    public enum COL_CONTROL
    {
        /// <summary>ボタン</summary>
        BUTTON = 1,
        /// <summary>値の表示・入力欄</summary>
        LEFTCOLOR = 2
    }

    /// <summary>
    /// 真ん中の列の文章位置
    /// </summary>
    public enum MID
    {
        /// <summary>左寄せ</summary>
        LEFT = 0
    }

    /// <summary>
    /// 校正画面のコマンドボタン
    /// </summary>
    public enum GTXDispButton
    {
        /// <summary>戻る</summary>
        Back = 1,
        /// <summary>呼出</summary>
        Read = 2,
        /// <summary>送信</summary>
        Write = 3,
        /// <summary>不揮発メモリへ登録</summary>
        NonVol = 4,
        /// <summary>戻り値：前のメニューへ</summary>
        Menu = 1
    }

    /// <summary>
    /// 校正画面の上段ボタン
    /// </summary>
    public enum GTXDispButtonMenu
    {
        /// <summary>LRV調整</summary>
        Adjustment000 = 1,
        /// <summary>URV調整</summary>
        Adjustment002 = 2,
        /// <summary>出力を設定</summary>
        Adjustment003 = 3
    }

    /// <summary>
    /// 校正画面のボタンの戻り値
    /// </summary>
    public enum GTXDispMenu
    {
        /// <summary>画面遷移なし</summary>
        NoAction = 0,
        /// <summary>調整画面を再表示する</summary>
        Adjustment = 3
    }

    /// <summary>
    /// ラベルの文章位置
    /// </summary>
    public enum TextAlign
    {
        /// <summary>左寄せ</summary>
        LEFT = 0,
        /// <summary>中央寄せ</summary>
        CENTER = 1,
        /// <summary>右寄せ</summary>
        RIGHT = 2
    }

    /// <summary>
    /// 通信モード
    /// </summary>
    public enum ComMode
    {
        /// <summary>通常</summary>
        BASIC = 0,
        /// <summary>DE</summary>
        DIRECT = 1
    }
}
