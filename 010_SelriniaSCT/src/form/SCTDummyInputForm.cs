using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// Dummy input mode related base definition
	/// </summary>
	public abstract class SCTDummyInputForm : SCTForm
	{
		// Properties to maintain by this instance
		protected float		input_;				// input value
		/// <summary>
		/// The dummy values are kept apart for DP, PP and PT so that each setInputMode_ method can
		/// keep its own value.
		/// </summary>
		protected float		input_val_dp_;		// Dummy DP Input Value
		protected float		input_val_pp_;		// Dummy PP Input Value
		protected float		input_val_pt_;		// Dummy PT Input Value
		protected float		output_;			// output value

		public float Input
		{
			get{ return input_; }
			set{ input_ = value; }
		}

		public float InputValDP
		{
			get{ return input_val_dp_; }
			set{ input_val_dp_ = value; }
		}

		public float InputValPP
		{
			get{ return input_val_pp_; }
			set{ input_val_pp_ = value; }
		}

		public float InputValPT
		{
			get{ return input_val_pt_; }
			set{ input_val_pt_ = value; }
		}

		public float Output
		{
			get{ return output_; }
			set{ output_ = value; }
		}

		//  Constructor (non-default constructor does not exist to do)
		public SCTDummyInputForm() : base()
		{
		}

		/// <summary>
		/// Each call builds a new ScreenControl with fresh arrays. The lists are sized for the
		/// largest screen, so a derived screen may use index 10 of LabelList at most and index 3 of
		/// CmdButtonList at most.
		/// </summary>
		public ScreenControl GetInstance()
		{
			ScreenControl	sc_ = new ScreenControl();

			// All controls start hidden, with the first flag false. A derived screen sets the ones
			// it uses in designDisplay.
			sc_.ButtonList = new ColControl[] {
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F )
			};

			sc_.LabelList = new ColControl[] {
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0, null, false, "1", "", "", "", "", 0.0F )
			};

			// Text boxes
			sc_.TextBoxList = new ColControl[] {
				new ColControl( false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 2, "", 0, null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 2, "", 0, null, false, "3", "", "", "", "", 0.0F )
			};

			// There are four command slots, so a derived screen may fill CmdButtonList indexes 0
			// to 3.
			sc_.CmdButtonList = new ColControl[] {
				new ColControl( false, true, 0, "", 0,  null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "",	0,	null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0,  null, false, "1", "", "", "", "", 0.0F ),
				new ColControl( false, true, 0, "", 0,  null, false, "1", "", "", "", "", 0.0F )
			};

			return( sc_ );
		}

		//////// Derivation class must define at least the following functions ////////////

		//------------------------
		//  Show and hide
		//------------------------
		public abstract int btnHome_Click(int index);
		/// <summary>
		/// Summary and Setting can leave a mode screen, so derived screens use them to end their
		/// active mode first.
		/// </summary>
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		//------------------------
		//  Input PAD information setting (setInputPadInfo)
		//------------------------
		public abstract void setInputPadInfo(int index);
		//------------------------
		//  Processing of the input value of the keypad (setInputMode_DP, setInputMode_PP setInputMode_PT)
		//------------------------
		//	Input DP, PP or PT value input value
		public abstract bool setInputMode_DP( double input );
		/// <summary>
		/// The input comes in as a double, while the stored dummy fields are float, so narrowing
		/// happens in the derived class.
		/// </summary>
		public abstract bool setInputMode_PP( double input );
		public abstract bool setInputMode_PT( double input );
		//	Clear input mode
		public abstract int clearInputMode2();
	}
}
