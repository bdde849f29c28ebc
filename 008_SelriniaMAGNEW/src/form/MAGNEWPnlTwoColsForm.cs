/*
 * Gives screens that use the two-column panel layout a common base: it declares the handlers for
 * the home, summary, setting and view buttons and for preparing the input pad, which each screen
 * must supply, and builds a blank control set through GetInstance. The detector screen calls
 * GetInstance in its constructor, keeps the result and replaces the entries it needs by index in
 * designDisplay before handing the set to the form as its only page. Slots a subclass never
 * replaces keep the default arguments given here.
 */
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// (２列用フォームパネルを必要とするフォームのスーパークラス)
	/// </summary>
	public abstract class MAGNEWPnlTwoColsForm : MAGNEWForm
	{
        /// <summary>HOMEボタンを押された時の処理</summary>
        public abstract int btnHome_Click(int index);
        /// <summary>要約ボタンを押された時の処理</summary>
        public abstract int btnSummary_Click(int index);
        /// <summary>設定ボタンを押された時の処理</summary>
        public abstract int btnSetting_Click(int index);
        /// <summary>表示ボタンを押された時の処理</summary>
        public abstract int btnView_Click(int index);
        /// <summary>インプットパッドの情報設定</summary>
        public abstract void setInputPadInfo(int index);
        /// <summary>
        /// MAGNEWPnlTwoColsFormコンストラクタ
        /// </summary>
		public MAGNEWPnlTwoColsForm() : base()
        {
        }

        /// <summary>
        /// ２列用フォームの画面コントロールクラス生成
        /// </summary>
        /// <returns>画面情報コントロールクラス</returns>
		public MAGNEWForm.ScreenControl GetInstance()
        {
			// Builds a new set on each call, so screens never share controls: 15 labels, 7
			// pulldowns, 7 text boxes and 4 command buttons. The notes beside each entry name its
			// place in the layout, with labels alternating between the first and second column row
			// by row. Every entry uses the same arguments apart from its kind, 2 for text boxes
			// and 0 otherwise, so a subclass must assign captions, items and values itself, and an
			// index past these lengths throws IndexOutOfRangeException.
			MAGNEWForm.ScreenControl ret = new MAGNEWForm.ScreenControl();
			// ラベルリスト設定
			ret.LabelList = new MAGNEWForm.ColControl[]
            {
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--1
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--1
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--2
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--2
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--3
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--3
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--4
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--4
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--5
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--5
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--6
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--6
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-1--7
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// ラベル-2--7
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)		// ラベル-1--8
			};
			// プルダウンリスト設定
			ret.PullDownList = new MAGNEWForm.ColControl[]
            {
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--1
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--2
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--3
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--4
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--5
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// プルダウン-2--6
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)		// プルダウン-2--7
			};
			// テキストボックスリスト設定
            ret.TextBoxList = new MAGNEWForm.ColControl[]
            {
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--1
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--2
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--3
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--4
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--5
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f),	// テキスト-2--6
				new MAGNEWForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0f)		// テキスト-2--7
			};
			// コマンドリスト設定
			ret.CmdButtonList = new MAGNEWForm.ColControl[]
            {
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// コマンド-1.2
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// コマンド-1.3
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f),	// コマンド-1.4
				new MAGNEWForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0f)		// コマンド-1.5
			};
            // The caller owns the returned set; this class keeps no reference to it.
            return ret;
        }

    }
}
