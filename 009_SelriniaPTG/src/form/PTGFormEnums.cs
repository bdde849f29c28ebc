namespace Selrinia.PTG.form
{
    /// <summary>
    /// 画面のボタン処理の戻り値（個別画面が次に何をするか）
    /// </summary>
    public enum MenuFormsDisplay
    {
        /// <summary>この画面のまま再表示する</summary>
        MENUFORMS_DISPLAYMENU_THISFORM = 0,
        /// <summary>前の画面へ戻る（画面を作り直す）</summary>
        MENUFORMS_DISPLAYMENU_PREVIOUSFORM = 1,
        /// <summary>次の処理へ進む（タイマ再開、２列画面の再表示）</summary>
        MENUFORMS_DISPLAYMENU_NEXTFORM = 3
    }

    /// <summary>
    /// モニタ画面のボタン（コマンドボタン番号と右端ボタンの行）
    /// </summary>
    public enum SubCommandButton
    {
        /// <summary>戻る</summary>
        BUTTON_BACK = 0,
        /// <summary>更新</summary>
        BUTTON_RENEW = 1,
        /// <summary>不揮発性メモリライト／再読込の行</summary>
        BUTTON_NONVOL = 3,
        /// <summary>自動更新の開始・停止</summary>
        BUTTON_COMREQ_BTN = 5
    }

    /// <summary>
    /// モニタ画面の中央ラベルの行
    /// </summary>
    public enum SubMidLabel
    {
        /// <summary>出力</summary>
        LABEL_OUT = 0,
        /// <summary>入力</summary>
        LABEL_IN = 1,
        /// <summary>測定下限値</summary>
        LABEL_LRV = 2,
        /// <summary>測定上限値</summary>
        LABEL_URV = 3
    }

    /// <summary>
    /// モニタ画面の表題の行
    /// </summary>
    public enum SubTitle
    {
        /// <summary>出力</summary>
        TITLE_OUT = 0,
        /// <summary>入力</summary>
        TITLE_IN = 1,
        /// <summary>測定下限値</summary>
        TITLE_LRV = 2,
        /// <summary>測定上限値</summary>
        TITLE_URV = 3
    }

    /// <summary>
    /// モニタ画面の右端ラベルの行
    /// </summary>
    public enum SubRightLabel
    {
        /// <summary>出力の単位（%）</summary>
        LABEL_UNIT = 0,
        /// <summary>測定下限値の単位</summary>
        LABEL_MINMAX2 = 2,
        /// <summary>測定上限値の単位</summary>
        LABEL_MINMAX3 = 3
    }

    /// <summary>
    /// モニタ画面のコンボボックスの行
    /// </summary>
    public enum SubCommandCombobox
    {
        /// <summary>単位</summary>
        COMBOBOX_UNIT = 1
    }

    /// <summary>
    /// タイマ処理の種類（SeparateSetting.BtnKind）
    /// </summary>
    public enum TimerKind
    {
        /// <summary>出力の監視</summary>
        CHECK_OUTPUT = 1
    }

    /// <summary>
    /// ２列画面の上部ボタン番号（btnMenu_Click の引数）
    /// </summary>
    public enum TopButton
    {
        TOP_BTN_0 = 1,
        TOP_BTN_1 = 2,
        TOP_BTN_2 = 3,
        TOP_BTN_3 = 4,
        TOP_BTN_4 = 5,
        TOP_BTN_5 = 6,
        TOP_BTN_9 = 10
    }

    /// <summary>
    /// コマンドボタン番号（btnCommand_Click の引数）
    /// </summary>
    public enum CommandButton
    {
        /// <summary>戻る（２列画面）</summary>
        COMMAND_BTN_0 = 1,
        /// <summary>再読込（２列画面）</summary>
        COMMAND_BTN_1 = 2,
        /// <summary>戻る</summary>
        BUTTON_BACK = 1,
        /// <summary>再読込</summary>
        BUTTON_RENEW_ORBY = 2,
        /// <summary>読込</summary>
        BUTTON_IDDATA_READ = 3,
        /// <summary>書込</summary>
        BUTTON_IDDATA_WRITE = 4
    }

    /// <summary>
    /// ラベルの位置（２列画面、補正画面の label の添字）
    /// </summary>
    public enum CorrectLabel
    {
        /// <summary>出力（表題）</summary>
        LABEL_STAR = 0,
        /// <summary>出力値</summary>
        LS_OUTPUT_MODE_2 = 1,
        /// <summary>%</summary>
        LABEL_PERCENT = 2,
        /// <summary>表題</summary>
        LABEL_CORRECT_COMBO_1 = 10,
        /// <summary>値</summary>
        LABEL_CORRECT_TXT_1 = 17
    }

    /// <summary>
    /// ２列画面の入力値ラベル（入力パッドの値が入る label の添字）
    /// </summary>
    public enum TopLabel
    {
        TOP_LABEL_7 = 3
    }

    /// <summary>
    /// HOMEボタンの呼出元（btnHome_Click の引数）
    /// </summary>
    public enum HomeView
    {
        /// <summary>ホーム</summary>
        VIEW_ETC_HOME = 0,
        /// <summary>終了</summary>
        VIEW_ETC_END = 9
    }

    /// <summary>
    /// ビュー画面のコマンド番号（btnCommand_Click の引数）
    /// </summary>
    public enum ViewCommand
    {
        /// <summary>読込</summary>
        VIEWCOMAND_READ = 1
    }
}
