namespace Selrinia.MAGNEW.form
{
    /// <summary>
    /// Base for child menu screens. Subclasses must handle the four panel button events, and
    /// GetInstance gives them a small default layout.
    /// </summary>
    public abstract class MAGNEWPnlChildMenuForm : MAGNEWForm
    {
        /// <summary>
		/// <para>Event on the Button which Home button is pushed,. </para>
		/// <para>If index == 0, it means that Home button is pushed without sequence command.. </para>
		/// <para>Button information of MAGNEWPnlChildMenuForm is tabulated.. </para>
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
        /// <para>Button information of MAGNEWPnlChildMenuForm is tabulated.. </para>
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
        /// <para>Button information of MAGNEWPnlChildMenuForm is tabulated.. </para>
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
        /// <para>Button information of MAGNEWPnlChildMenuForm is tabulated.. </para>
        /// <code>
        /// Index No	Object widget		Button			width		No.
        ///	 1		v1butBack			Back 			16.5		51
        /// </code>
        /// </summary>
        /// <param name="index"></param>
        public abstract int btnView_Click(int index);

        public MAGNEWPnlChildMenuForm()
            : base()
        {
        }

        #region インスタンス
        /// <summary>
        /// Returns a new layout on every call, so screens never share one. It has 7 buttons, 7
        /// labels and 4 footer buttons. All start hidden (first argument false) with mode "1".
        /// </summary>
        public MAGNEWForm.ScreenControl GetInstance()
        {
            MAGNEWForm.ScreenControl sc = new MAGNEWForm.ScreenControl();

            // Indices 0-6. Subclasses replace the entries they show, and an index of 7 or more
            // throws IndexOutOfRangeException.
            sc.ButtonList = new ColControl[] {
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												 new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
											 };

            sc.LabelList = new ColControl[] {
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
											};

            // Footer indices 0-3. MAGNEWCalibration fills only index 0, its Back button.
            sc.CmdButtonList = new ColControl[] {
												// footer
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
												new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
											};

            return sc;
        }
		#endregion
    }
}
