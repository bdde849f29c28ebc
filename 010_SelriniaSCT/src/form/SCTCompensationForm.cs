/*
 * Abstract base for the compensation screens. It holds the input and output floats, three double
 * work values and a PT value behind properties, and it builds an empty ScreenControl of 8 labels,
 * 6 pull-downs, 3 text boxes and 4 command buttons for a subclass to fill. Subclasses must also
 * supply setInputPadInfo and the four navigation handlers.
 */
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SCT.form{
	//	*****	基本調整画面	*****

	/// <summary>
	/// SCTCompensationForm の概要の説明です。
	/// </summary>
	public abstract class SCTCompensationForm : SCTForm{
		protected float input_;
		protected float output_;
		/// <summary>
		/// The work values and ptvalue start at 0.0 until a subclass or a caller sets them.
		/// </summary>
		protected double work1 = 0.0;
		protected double work2 = 0.0;
		protected double work3 = 0.0;
		protected double ptvalue = 0.0;
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		/// <summary>
		/// Each subclass decides how the input pad is set up for the control at index.
		/// </summary>
		public abstract void setInputPadInfo(int index);

		public SCTCompensationForm() {
		}

		public float Input { 
			set { input_ = value; }
			get { return input_; }
		}
		public float Output { 
			set { output_ = value; }
			get { return output_; }
		}

		public double Work1 {
			set { work1 = value;}
			get { return work1;}
		}
		public double Work2 {
			set { work2 = value;}
			get { return work2;}
		}
		public double Work3 {
			set { work3 = value; }
			get { return work3; }
		}
		public double PtValue   // property
		{
			get { return this.ptvalue; }
			set { this.ptvalue = value; }
		}


		/// <summary>
		/// Each call makes new arrays of hidden, enabled placeholders; text boxes use align 2 and
		/// the rest use 0. ButtonList, RadioButtonList and PanelList are left null, so they must be
		/// assigned before being indexed.
		/// </summary>
		public SCTForm.ScreenControl GetInstance(){

			SCTForm.ScreenControl sc = new SCTForm.ScreenControl();
			sc.LabelList = new SCTForm.ColControl[8]{
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//0
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//2
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//3
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//4
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//5
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//6
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//7
							};
			sc.PullDownList = new SCTForm.ColControl[6]{
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//0
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//2
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//3
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//4
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//5
							};
			sc.TextBoxList = new SCTForm.ColControl[3]{
								new SCTForm.ColControl(false, true, 2, "",0,null,false,"1","","","","",0.0f),//0
								new SCTForm.ColControl(false, true, 2, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 2, "",0,null,false,"1","","","","",0.0f),//2
							};
			sc.CmdButtonList = new SCTForm.ColControl[4]{
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//0
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//2
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//3
							};
			return sc;
		}
	}
}
