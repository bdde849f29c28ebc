/*
 * Base for the DAC correction entry screen, holding input and output values behind properties and
 * building its placeholder screen control.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPTravelTransmissiorForm の概要の説明です。
	/// </summary>
	public abstract class AVPTravelTransmissiorForm : AVPForm 
	{
		protected float 	input_;
		protected float 	output_;
		
		public AVPTravelTransmissiorForm()
		{
		}

		public float Input
		{
			set{ input_=value;}
			get{ return input_;}
		}

		public float Output
		{
			set{ output_=value;}
			get{ return output_;}
		}

		/// <summary>
		/// Returns a new control on each call, so every form gets its own instance.
		/// </summary>
		public ScreenControl GetInstance()
		{
			ScreenControl sc=new ScreenControl();

			// AVPCorrectDAC.designDisplay replaces the two buttons and two command buttons, but
			// not the three labels, so the labels keep these placeholder settings.
			sc.ButtonList=new ColControl[]{
											  new ColControl( false ,true,0,"",0,null,false,"1",
												  "","","","",0),
											  new ColControl( false ,true,0,"",0,null,false,"1",
												  "","","","",0 ) };

			sc.CmdButtonList=new ColControl[]{
												 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0),
												 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0 )};

			sc.LabelList=new ColControl[]{
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0),
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0),
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0)
			};
			return sc;
		}
	}
}
