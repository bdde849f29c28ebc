/*
 * Base for the zero and span correction screens. It requires four navigation handlers that take an
 * index and return an int, and it holds input and output values behind properties. It also builds
 * the placeholder screen control that both subclasses fill in designDisplay.
 */
using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPCorrectDACForm の概要の説明です。
	/// </summary>
	public abstract class AVPCorrectDACForm : AVPForm 
	{
		protected float 	input_;
		protected float 	output_;

		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		
		public AVPCorrectDACForm()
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

		public ScreenControl GetInstance()
		{
			ScreenControl sc=new ScreenControl();

			// The slot counts here are two labels, one pull-down, two buttons and two command
			// buttons, which are exactly the slots the subclasses replace. Each placeholder is
			// created with the first flag false and the second true.
			sc.LabelList=new ColControl[]{
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0),
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0)
										 };

			sc.PullDownList=new ColControl[]{
												new ColControl( false ,true,0,"",0,null,false,"1",
												"","","","",0)
											};

			sc.ButtonList=new ColControl[]{
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0),
											 new ColControl( false ,true,0,"",0,null,false,"1",
												 "","","","",0)
										  };

			sc.CmdButtonList=new ColControl[]{
												 new ColControl( false ,true,0,"",0,null,false,"1",
													 "","","","",0),
												 new ColControl( false ,true,0,"",0,null,false,"1",
													 "","","","",0)
											 };

			return sc;
		}
	}
}
