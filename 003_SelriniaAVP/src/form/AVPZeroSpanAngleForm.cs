/*
 * Abstract base for the zero/span angle screen: it declares the navigation handlers a subclass
 * must supply, holds float input and output values behind public properties, and builds the
 * ScreenControl whose fixed-size control arrays the subclass later fills by index. A subclass
 * calls GetInstance once, keeps the result, and replaces the placeholder entries in its design
 * step.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPZeroSpanAngleForm の概要の説明です。
	/// </summary>
	public abstract class AVPZeroSpanAngleForm : Selrinia.AVP.form.AVPForm
	{
        /// <summary>
        /// Plain backing fields; the properties below read and write them with no validation or
        /// conversion.
        /// </summary>
        protected float input_;
        protected float output_;

        /// <summary>
        /// Does no setup of its own; the screen layout is created later by GetInstance.
        /// </summary>
        public AVPZeroSpanAngleForm()
		{
		}

        #region 他層から処理を呼び出せる属性
        /// <summary>
        /// 入力値をセットする。
        /// </summary>
        public float Input
        {
            set
            {
                input_ = value;
            }
            get
            {
                return input_;
            }
        }

        /// <summary>
        /// 出力値を外部から呼び出す
        /// </summary>
        public float Output
        {
            get
            {
                return output_;
            }
            set
            {
                output_ = value;
            }
        }
        #endregion

        #region 他層から処理を呼び出せる関数
        /// <summary>
        /// Home キーが押された場合の処理を行う
        /// </summary>
        /// <param name="index">処理番号</param>
        /// <returns>処理結果</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// サマリーが押された場合の処理を行う
        /// </summary>
        /// <param name="index">処理番号</param>
        /// <returns>処理結果</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// セッテイング画面へ遷移する場合の処理を行う
        /// </summary>
        /// <param name="index">処理番号</param>
        /// <returns>処理結果</returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// ビューボタンが押された場合の処理を行う
        /// </summary>
        /// <param name="index">処理番号</param>
        /// <returns>処理結果</returns>
        public abstract int btnView_Click(int index);

        /// <summary>
        /// スクリーンコントロール用のインスタンスのクラス
        /// </summary>
        /// <returns></returns>
        public AVPForm.ScreenControl GetInstance()
        {
            // Each call returns a new, separate ScreenControl, so a caller must keep the instance
            // it gets; calling again would not return the one already filled.
            Selrinia.AVP.form.AVPForm.ScreenControl screenControl = new AVPForm.ScreenControl();

            // Seven label placeholders, indexes 0 to 6; the array length limits which indexes a
            // subclass may assign, and each placeholder is created with false as its first
            // argument until it is replaced.
            screenControl.LabelList = new AVPForm.ColControl[]{ new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                 new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
                                                               };

            // Two text box placeholders for the zero and span values, given 2 as their third
            // argument, the same value the subclass uses for its text boxes.
            screenControl.TextBoxList = new AVPForm.ColControl[]{ new AVPForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0),
                                                                   new AVPForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0)
                                                                 };

            // One button placeholder, for the single menu button at index 0.
            screenControl.ButtonList = new AVPForm.ColControl[]{ new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0) };

            // Four command button placeholders, matching the four command buttons a subclass lays
            // out.
            screenControl.CmdButtonList = new AVPForm.ColControl[]{ new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                     new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                     new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                                                                     new AVPForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
                                                                   };

            // Every array slot is filled, so indexing the lists never meets null, even before the
            // design step runs.
            return screenControl;
        }
        #endregion
    }
}
