/*
 * Abstract base for the zero-calibration history screen that keeps the loaded history lines, the
 * row chosen for deletion and a unit-change flag behind plain get/set properties. It also builds
 * the empty ScreenControl whose array sizes the derived screen fills by index, and declares the
 * four menu-button handlers a derived class must supply.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// GTXZeroCalibrationHistoryForm Form
    /// </summary>
    public abstract class GTXZeroCalibrationHistoryForm : GTXHistoryForm
    {
        // ＜ゼロ点校正履歴＞
        protected System.Collections.ArrayList zeroCalibHistory_;

        // ＜削除クリックインデックス＞
        protected int delIndex_;

        // ＜変更フラグ＞
        // 副名表示(AP)では単位変更時に装置情報を更新するときに使う
        // （副名表示(AP)はセッションに単位情報を各自で保持しているから）
        private bool chgUnitFlg_ = false;

        /// <summary>
        /// GTXZeroCalibrationHistoryForm クラスのインスタンスを初期化
        /// </summary>
        public GTXZeroCalibrationHistoryForm()
            : base()
        {
        }

        /// <summary>
        /// zeroCalibHistory 属性プロパティの実装
        /// </summary>
        public System.Collections.ArrayList zeroCalibHistory
        {
            get
            {
                // The derived screen fills this with trimmed history lines; it sometimes assigns
                // the backing field directly, so both routes refer to the same list.
                return zeroCalibHistory_;
            }
            set
            {
                this.zeroCalibHistory_ = value;
            }
        }

        /// <summary>
        /// DelIndex 属性プロパティの実装
        /// </summary>
        public int DelIndex
        {
            get
            {
                // deleteData treats -1 as no row chosen and otherwise uses the value directly as
                // an index into zeroCalibHistory; the field starts at 0, so until assigned it
                // points at the first row.
                return delIndex_;
            }
            set
            {
                this.delIndex_ = value;
            }
        }

        /// <summary>
        /// ChgUnitFlg 属性プロパティの実装
        /// </summary>
        public bool ChgUnitFlg
        {
            get
            {
                // The derived show() sets this to true on every call, and nothing in this class
                // clears it.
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
            // Sizes are fixed here: two labels, one pull-down and three buttons, all with the same
            // placeholder arguments; designDisplay replaces each slot by index, so adding a
            // control there needs a slot here first.
            GTXHistoryForm.ScreenControl _sc = new GTXHistoryForm.ScreenControl();

            // 表題部
            _sc.LabelList = new GTXHistoryForm.ColControl[]
            {
                // 対象
                // 値データ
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
			    new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1"),
                //削除
                new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1")
            };

            // A new ScreenControl is built on every call; the derived constructor keeps one in its
            // sc field and fills that one.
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
