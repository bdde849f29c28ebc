namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// Base for three-column screens. It adds setInputPadInfo so subclasses can set input pad range
    /// and digits per button.
    /// </summary>
    public abstract class MAGNEWPnlThreeColsForm : MAGNEWForm
    {
        /// <summary>
		/// <para>Event on the Button which Home button is pushed,. </para>
		/// <para>If index == 0, it means that Home button is pushed without sequence command.. </para>
		/// <para>Button information of MAGNEWPnlThreeColsForm is tabulated.. </para>
		/// <code>
		/// Index No	Object widget		Button			width		No.
		///	 1		JbutBack			Back 			16.5		51
		/// </code>
		/// </summary>
		/// <param name="index"></param>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// <para>Event on the Button which Summary 1 button is pushed,. </para>
        /// <para>If index == 0, it means that Summary 1 button is pushed without sequence command.. </para>
        /// <para>Button information of MAGNEWPnlThreeColsForm is tabulated.. </para>
        /// <code>
        /// Index No	Object widget		Button			width		No.
        ///	 1		s1butBack			Back 			16.5		51
        /// </code>
        /// </summary>
        /// <param name="index"></param>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// <para>Event on the Button which Setting button is pushed,. </para>
        /// <para>If index == 0, it means that Setting button is pushed without sequence command.. </para>
        /// <para>Button information of MAGNEWPnlThreeColsForm is tabulated.. </para>
        /// <code>
        /// Index No	Object widget		Button			width		No.
        ///	 1		s0butBack			Back 			16.5		51
        /// </code>
        /// </summary>
        /// <param name="index"></param>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// <para>Event on the Button which View button is pushed,. </para>
        /// <para>If index == 0, it means that View 1 button is pushed without sequence command.. </para>
        /// <para>Button information of MAGNEWPnlThreeColsForm is tabulated.. </para>
        /// <code>
        /// Index No	Object widget		Button			width		No.
        ///	 1		v1butBack			Back 			16.5		51
        /// </code>
        /// </summary>
        /// <param name="index"></param>
        public abstract int btnView_Click(int index);

        public abstract void setInputPadInfo(int index);

        public MAGNEWPnlThreeColsForm()
            : base()
        {
        }

        #region インスタンス
        /// <summary>
        /// Returns a new, all-hidden layout on every call, with larger lists than the child menu
        /// layout. It has 14 buttons, 28 labels, 14 pull-downs, 7 text boxes and 3 footer buttons.
        /// </summary>
        public MAGNEWForm.ScreenControl GetInstance()
        {
            MAGNEWForm.ScreenControl sc = new MAGNEWForm.ScreenControl();

            // Indices 0-13. A subclass using index 14 or more throws IndexOutOfRangeException.
            sc.ButtonList = new ColControl[] {
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  0
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  1
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  2
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  3
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  4
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  5
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  6
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  7
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  8
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  9
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 10
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 11
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 12
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)	// 13
											};

            // 28 labels, 0-27, for item names and values across the three columns.
            sc.LabelList = new ColControl[] {
												// Item name
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  0
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  1
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  2
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  3
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  4
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  5
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  6
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  7
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  8
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  9
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 10
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 11
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 12
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 13
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 14
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 15
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 16
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 17
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 18
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 19
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 20
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 21
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 22
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 23
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 24
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 25
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 26
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)	// 27
											};

            // 14 pull-downs, indices 0-13, matching the button count.
            sc.PullDownList = new ColControl[] {	// Pulldown
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  0
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  1
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  2
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  3
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  4
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  5
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  6
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  7
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  8
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	//  9
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 10
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 11
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),	// 12
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)	// 13
											};

            // The text boxes use 2 as the third argument instead of 0, the same value
            // MAGNEWAnalogOutput gives its value label 13.
            sc.TextBoxList = new ColControl[] {
												// String Entry 
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  0
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  1
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  2
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  3
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  4
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0),	//  5
												new ColControl(false,true,2,"",0,null,false,"1","","","","",0)	//  6
											};

            // Only 3 footer entries, 0-2, one fewer than the child menu layout. Index 3 is not
            // available here.
            sc.CmdButtonList = new ColControl[] {
												// footer
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
											};

            return sc;
        }
		#endregion
    }
}
