/*
 * Supplies the zero-calibration screen's blank ScreenControl layout and a unit-change flag that
 * the subclass and the host form share. GetInstance returns 18 labels, one pulldown and two
 * command buttons, which are the counts that the host form's control arrays for this panel index;
 * the subclass overwrites the slots it uses. ChgUnitFlg is raised by the subclass after a unit
 * change, then read and cleared by the host form on GotFocus. The four menu-button handlers are
 * left abstract for the subclass to implement.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// GTXZeroCalibrationInsideForm Form
    /// </summary>
    public abstract class GTXZeroCalibrationInsideForm : GTXHistoryForm
    {

        // ＜変更フラグ＞
        // 副名表示(AP)では単位変更時に装置情報を更新するときに使う
        // （副名表示(AP)はセッションに単位情報を各自で保持しているから）
        private bool chgUnitFlg_ = false;

        /// <summary>
        /// GTXZeroCalibrationInsideForm クラスのインスタンスを初期化
        /// </summary>
        public GTXZeroCalibrationInsideForm()
            : base()
        {
        }

        /// <summary>
        /// ChgUnitFlg 属性プロパティの実装
        /// </summary>
        public bool ChgUnitFlg
        {
            // Set true by selectChange in GTXZeroCalibrationInside. The host form's GotFocus
            // rebuilds the panel when the flag is true and then sets it back to false, so one unit
            // change causes at most one rebuild there.
            get
            {
                return chgUnitFlg_;
            }
            set
            {
                this.chgUnitFlg_ = value;
            }
        }

        /// <summary>
        /// 画面表示クラスの定義
        /// </summary>
        /// <returns>画面表示クラス</returns>
        public GTXHistoryForm.ScreenControl GetInstance()
        {
            // A new ScreenControl is built on each call, so each instance owns its own lists.
            // Every control starts with the same arguments. The host form copies LabelList entries
            // by index into 18 labels, so this list needs at least 18 entries.
            GTXHistoryForm.ScreenControl _sc = new GTXHistoryForm.ScreenControl();

            // 表題部
            _sc.LabelList = new GTXHistoryForm.ColControl[]
            {
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1")
            };

            // プルダウンリスト部
            _sc.PullDownList = new GTXHistoryForm.ColControl[]
            {
                // 単位
                new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1")
            };

            // ボタン部
            _sc.CmdButtonList = new GTXHistoryForm.ColControl[]
            {
                // 戻る
                new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
                // 本日
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1")
            };

            // In designDisplay the subclass replaces label slots 0 to 5, the pulldown and both
            // buttons; slots 6 to 17 reach the screen with these defaults.
            return _sc;
        }

        #region 分類Ｓ
        #region メニューボタン

        /// <summary>
        /// メインメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// 集計メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// 設定メニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// システムメニューボタン　クリック時の画面遷移処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>遷移先画面附番を返す</returns>
        public abstract int btnView_Click(int index);
        #endregion
        #endregion
    }
}
