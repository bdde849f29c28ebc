/*
 * An abstract base for P&P adjustment forms. It holds inlet and outlet sensor readings, three
 * intermediate work values and two flags, each exposed through a plain property. It also declares
 * the button and calibration handlers that each concrete form must supply. GetInstance builds a
 * new ScreenControl whose control arrays are fully populated.
 */
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace  Selrinia.SCT.form
{
	/// <summary>
	/// ＳＣＴ用　Ｐ＆Ｐ用　親クラス
	/// </summary>
	public  abstract class SCTPPAdjustmentForm : SCTForm
	{
		#region define
		#endregion

		#region defineMember
		#endregion


		#region	プロパティ
		/// <summary>
		/// Input and Output pass straight through to input_ and output_ with no range check, so any
		/// float, including NaN, is kept.
		/// </summary>
		public float	Input
		{
			get
			{
				return input_;
			}
			set
			{
				input_ = value;
			}
		}

		public float	Output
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

		#region 抽象
		/// <summary>
		/// These return int codes that the caller interprets, so each subclass decides what its
		/// codes mean.
		/// </summary>
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
		public abstract int clearCalibMode();
		public abstract void setInputPadInfo(int index);
		#endregion

		#region variable
		protected float				input_;						//入口NPセンサー値
		protected float				output_;					//出口NPセンサー値

		/// <summary>
		/// These flags are only stored here; the code that reads them is in subclasses or callers.
		/// </summary>
		protected bool				inputMidTxt1Flg	= false;	//中間仕入値1の入力を優先させるフラグ
		protected bool				inputMidTxt2Flg	= false;	//中間仕入値2の入力を優先させるフラグ

		/// <summary>
		/// All three start at 0, so reading one before it is set returns 0, not an unset marker.
		/// </summary>
		protected double			work1			= 0;			//入力：中間仕入値１
		protected double			work2			= 0;			//入力：中間仕入値２
		protected double			work3			= 0;			//入力：中間仕入値３

		#endregion

		#region	public
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///  作業用格納変数(中間仕入値1)　プロパティ
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public double	Work1
		{
			get{return work1;}
			set{work1 = value;}
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///  作業用格納変数(中間仕入値2)　プロパティ
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public double	Work2
		{
			get{return work2;}
			set{work2 = value;}
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///  作業用格納変数(中間仕入値3)　プロパティ
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public double	Work3
		{
			get{return work3;}
			set{work3 = value;}
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///  変更時に入力値表示フラグ(中間仕入値1)　プロパティ
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public bool		InputMidTxt1Flg
		{
			get{return inputMidTxt1Flg;}
			set{inputMidTxt1Flg = value;}
		}

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///  変更時に入力値表示フラグ(中間仕入値2)　プロパティ
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public bool		InputMidTxt2Flg
		{
			get{return inputMidTxt2Flg;}
			set{inputMidTxt2Flg = value;}
		}

		#endregion

		#region	constructor
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		///	constructor
		/// </summary>
		///////////////////////////////////////////////////////////////////////
		public	SCTPPAdjustmentForm()
		{


		}
		#endregion

		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// ScreenControl作成
		/// </summary>
		/// <returns>ScreenControl</returns>
		///////////////////////////////////////////////////////////////////////
		public SCTForm.ScreenControl	GetInstance()
		{
			// Each call returns a new instance, so changes made by one caller are not shared with
			// another.
			SCTForm.ScreenControl sctScreenControl = new SCTForm.ScreenControl();

			// The fixed sizes are 2 buttons, 6 labels, 4 command buttons, 2 text boxes and 1
			// pull-down. Every slot is filled, so callers can index within these sizes without
			// null checks.
			sctScreenControl.ButtonList = new SCTForm.ColControl[2];
			sctScreenControl.ButtonList[0] = new SCTForm.ColControl();
			sctScreenControl.ButtonList[1] = new SCTForm.ColControl();

			sctScreenControl.LabelList = new SCTForm.ColControl[6];
			sctScreenControl.LabelList[0] = new SCTForm.ColControl();
			sctScreenControl.LabelList[1] = new SCTForm.ColControl();
			sctScreenControl.LabelList[2] = new SCTForm.ColControl();
			sctScreenControl.LabelList[3] = new SCTForm.ColControl();
			sctScreenControl.LabelList[4] = new SCTForm.ColControl();
			sctScreenControl.LabelList[5] = new SCTForm.ColControl();

			sctScreenControl.CmdButtonList = new SCTForm.ColControl[4];
			sctScreenControl.CmdButtonList[0] = new SCTForm.ColControl();
			sctScreenControl.CmdButtonList[1] = new SCTForm.ColControl();
			sctScreenControl.CmdButtonList[2] = new SCTForm.ColControl();
			sctScreenControl.CmdButtonList[3] = new SCTForm.ColControl();

			sctScreenControl.TextBoxList = new SCTForm.ColControl[2];
			// The text boxes use the three-argument constructor, unlike the other controls, which
			// use the default one.
			sctScreenControl.TextBoxList[0] =  new SCTForm.ColControl(false, true, 2);
			sctScreenControl.TextBoxList[1] =  new SCTForm.ColControl(false, true, 2);

			sctScreenControl.PullDownList = new SCTForm.ColControl[1];
			sctScreenControl.PullDownList[0] = new SCTForm.ColControl();

			return sctScreenControl;
		}
	}
}
