/*
 * Abstract screen base that adds to SCTForm an input and an output float, exposed through Input
 * and Output, and a factory for a ScreenControl whose control lists are already filled. Subclasses
 * write texts and values into those slots and must implement the handlers for the home, summary,
 * setting and view buttons and the clearing of calibration mode.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// SCTPPCalibrationForm の概要の説明です。
    /// </summary>
    public abstract class SCTPPCalibrationForm : SCTForm
    {
        /// <summary>
        /// 入力
        /// </summary>
        protected float input_;
        /// <summary>
        /// 出力
        /// </summary>
        protected float output_;

        #region プロパティ

        /// <summary>
        /// 入力
        /// </summary>
        public float Input { get { return input_; } set { input_ = value; } }
        /// <summary>
        /// 出力
        /// </summary>
        public float Output { get { return output_; } set { output_ = value; } }
        #endregion

        #region 初期化
        /*--------------------------------------------------*/
        /// <summary>
        /// ScreenControl初期化
        /// </summary>
        /// <returns>初期化されたインスタンス</returns>
        public SCTForm.ScreenControl GetInstance()
        {
            // A new ScreenControl is built on each call, so each caller gets its own set of
            // controls.
            SCTForm.ScreenControl control = new SCTForm.ScreenControl();
            // Every slot is pre-filled with a ColControl built with the same arguments, so a
            // subclass can overwrite any index in range; slots it leaves alone keep these
            // defaults.
            control.ButtonList = new SCTForm.ColControl[] { new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0) };
            control.LabelList = new SCTForm.ColControl[] { new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0) };
            // CmdButtonList gets three entries, so valid command indexes on this control are 0 to
            // 2.
            control.CmdButtonList = new SCTForm.ColControl[] { new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0), new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0) };
            return control;
        }
        #endregion
        #region abstructメソッド
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ホームボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public abstract int btnHome_Click(int index);
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public abstract int btnSummary_Click(int index);
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public abstract int btnSetting_Click(int index);
        /// <summary>
        /// (プロパティ非対応画面)画面の表示内容に関するパラメータのチェック(ボタン押下時)
        /// </summary>
        /// <param name="index">画面index</param>
        /// <returns>チェック結果</returns>
        public abstract int btnView_Click(int index);
        /// <summary>
        /// 調整モード解除
        /// </summary>
        /// <returns>解除結果</returns>
        public abstract int clearCalibMode();
        #endregion

    }
}
