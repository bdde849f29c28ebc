/*
 * Abstract base for an adjustment form that holds the current input in mA and percent, the travel,
 * a two-slot set of stop points with saved copies and per-slot set flags, a found flag and the
 * current step number. GetInstance builds a ScreenControl filled with fixed numbers of default
 * control entries and also allocates the three two-slot stop point arrays, so those arrays stay
 * null until it has been called. CreateColControls supplies every control list, with entries that
 * differ only in the second flag.
 */
#region WINDOWS namespace imports
using System.Windows.Forms;
#endregion

namespace Selrinia.AVP.form
{
    /// <summary>
    /// AVPフォームクラス
    /// </summary>
    public abstract class AVPZeroSpanAdjustForm : AVPForm
    {
        /// <summary>
        /// 入力mA
        /// 入力(%)
        /// ストローク
        /// </summary>
        private float input_mA_, input_per_, travel_;

        /// <summary>
        /// ストップポイントデータ
        /// </summary>
        protected double[] travelCutOff_;

        /// <summary>
        /// 保存する値
        /// </summary>
        protected double[] saveTravelCutOff_;

        /// <summary>
        /// ストップポイントセット済み状態
        /// </summary>
        protected bool[] setTravelCutOffFlg_;

        /// <summary>
        /// ストップポイントセット済み状態
        /// </summary>
        protected bool findTravelCutOffFlg_ = false;

        /// <summary>
        /// 現在ステップNo
        /// </summary>
        protected int currentStep_;

        /// <summary>
        /// 入力mA
        /// </summary>
        public float Input_mA
        {
            get { return input_mA_; }
            set { input_mA_ = value; }
        }

        /// <summary>
        /// 入力(%)
        /// </summary>
        public float InputPer
        {
            get { return input_per_; }
            set { input_per_ = value; }
        }

        /// <summary>
        /// ストローク
        /// </summary>
        public float Travel
        {
            get { return travel_; }
            set { travel_ = value; }
        }

        /// <summary>
        /// ストップポイント
        /// </summary>
        public double[] TravelCutOff
        {
            // The getter hands out the array itself, so a caller that writes an element changes
            // this form's stop point data directly.
            get { return travelCutOff_; }
            set { travelCutOff_ = value; }
        }

        /// <summary>
        /// 変更前の値を保存する
        /// </summary>
        public double[] SaveTravelCutOff
        {
            // Holds the values from before a change, kept index by index alongside TravelCutOff,
            // so both arrays must stay the same length.
            get { return saveTravelCutOff_; }
            set { saveTravelCutOff_ = value; }
        }

        /// <summary>
        /// ストップポイント設定状態
        /// </summary>
        public bool FindTravelCutOffFlg
        {
            get { return findTravelCutOffFlg_; }
            set { findTravelCutOffFlg_ = value; }
        }

        /// <summary>
        /// One flag per stop point slot, allocated with length two by GetInstance to match
        /// TravelCutOff.
        /// </summary>
        public bool[] SetTravelCutOffFlg
        {
            get { return setTravelCutOffFlg_; }
            set { setTravelCutOffFlg_ = value; }
        }

        /// <summary>
        /// 現在ステップNo
        /// </summary>
        public int CurretnStep
        {
            // Any int is accepted without a range check.
            get { return currentStep_; }
            set { currentStep_ = value; }
        }

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns>ScreenControl returns the screen control</returns>
        /// <seealso cref="ScreenControl"/>
        public ScreenControl GetInstance()
        {
            ScreenControl sc = new ScreenControl();

            // The counts are fixed here, so the form's layout relies on exactly these list
            // lengths, for example five command buttons and ten labels.
            sc.CmdButtonList = CreateColControls(5, true);
            sc.LabelList = CreateColControls(10, true);
            sc.PanelList = CreateColControls(2, true);
            sc.ButtonList = CreateColControls(6, true);
            sc.RadioButtonList = CreateColControls(2, true);

            sc.PullDownList = CreateColControls(1, true);
            // TextBoxList is the only list built with the second flag false.
            sc.TextBoxList = CreateColControls(2, false);

            // Each call replaces these arrays with new ones holding zeros and false, which
            // discards any stop points set before the call.
            TravelCutOff = new double[2];
            SaveTravelCutOff = new double[2];
            SetTravelCutOffFlg = new bool[2];
            return sc;
        }

        /// <summary>
        /// 初期状態のコントロール情報を作成する
        /// </summary>
        /// <param name="count">個数</param>
        /// <param name="secondFlag">2番目のフラグ値</param>
        /// <returns>コントロール情報の配列</returns>
        private static ColControl[] CreateColControls(int count, bool secondFlag)
        {
            // A count of zero returns an empty array, and a negative count throws
            // OverflowException when the array is created.
            ColControl[] list = new ColControl[count];
            for (int i = 0; i < list.Length; i++)
            {
                // A new instance is made for each slot, so changing one entry leaves the others
                // unchanged.
                list[i] = new ColControl(false, secondFlag, 0, "", 0, null, false, "1", "", "", "", "", 0f);
            }
            return list;
        }
    }
}
