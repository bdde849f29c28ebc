/*
 * Defines an abstract form base that holds two float values and builds a fresh screen layout on
 * request. Subclasses must supply the four indexed button handlers, each returning an int. Input
 * and Output only read and write the protected fields, so subclasses may also set those fields
 * directly. GetInstance creates a new ScreenControl with fixed counts of control descriptors on
 * every call and shares no state with the handlers.
 */
namespace Selrinia.AVP.form
{
    public abstract class AVPControlConfForm : AVPForm
    {
        /// <summary>
        /// Backing field for Input; like output_, it holds 0 until set, since float fields default
        /// to zero.
        /// </summary>
        protected float input_;
        protected float output_; 
        /// <summary>
        /// Each handler takes an index and returns an int, and what both mean is left to the
        /// subclass.
        /// </summary>
        public abstract int btnHome_Click(int index);
        public abstract int btnSummary_Click(int index);
        public abstract int btnSetting_Click(int index);
        public abstract int btnView_Click(int index);
		public float Input
		{
			get {return input_;}
			set {input_ = value;}
		}
		public float Output
		{
			get { return output_; }
			set { output_ = value; }
		}
		/// <summary>
		/// Returns a new, unshared ScreenControl each time, so changing one result does not affect
		/// later calls.
		/// </summary>
		public ScreenControl GetInstance()
		{
			ScreenControl new_screen = new ScreenControl();
			// Seventeen label descriptors, all built with the same arguments.
			new_screen.LabelList = new ColControl[]
				{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
				};
			// Seven text box descriptors, which differ from every other list only in the third
			// argument: 2 instead of 0.
			new_screen.TextBoxList = new ColControl[]
				{
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0f),
				}; 
			// Two pull-down descriptors, built with the same arguments as the labels.
			new_screen.PullDownList = new ColControl[]
				{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
				};
			// Four command button descriptors, also built with the label arguments.
			new_screen.CmdButtonList = new ColControl[]
				{
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
					new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
				};
			return new_screen;
		}
        }
}
