namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPSummaryGraph の概要の説明です。
	/// </summary>
	public abstract class AVPSummaryGraphForm : AVPForm
	{
	
		/// <summary>flow条件の区分</summary>
		protected int flow_chara_ = 0;
		/// <summary>INPダウンロード設定値の区分</summary>
		protected float inp_per_ = 0;
		/// <summary>TRAVELダウンロード設定値の区分</summary>
		protected float travel_ = 0;
		/// <summary>4IゼロのmVR値</summary>
		protected int lrv_ = 0;
		/// <summary>20IゼロのmVR値</summary>
		protected int urv_ = 0;
		/// <summary>全閉弁のmVR値</summary>
		///<remarks>全閉弁のsummaryのラベルshut_loに反映</remarks>
		protected int shutLo_ = 0;
		/// <summary>全開弁のmVR値</summary>
		///<remarks>全開弁のsummaryのラベルshut_hiに反映</remarks>
		protected int shutHi_ = 0;
		/// <summary>positionerの設定区分</summary>
		protected int positioner_ = 0;
		/// <summary>actuatorの設定区分</summary>
		protected int actuator_ = 0;
		/// <summary>valveの設定区分</summary>
		protected int valve_ = 0;

		protected double[] cnvIn_ = new double[16];
		protected double[] cnvOut_ = new double[16];

		/// <summary>flow条件の区分</summary>
		public int Flow_chara
		{
			get { return flow_chara_; }
			set { flow_chara_ = value; }
		}
		/// <summary>INPダウンロード設定値の区分</summary>
		public float Inp_per
		{
			get { return inp_per_; }
			set { inp_per_ = value; }
		}
		/// <summary>TRAVELダウンロード設定値の区分</summary>
		public float Travel
		{
			get { return travel_; }
			set { travel_ = value; }
		}
		/// <summary>4IゼロのmVR値</summary>
		public int Lrv
		{
			get { return lrv_; }
			set { lrv_ = value; }
		}
		/// <summary>20IゼロのmVR値</summary>
		public int Urv
		{
			get { return urv_; }
			set { urv_ = value; }
		}
		/// <summary>全閉弁のmVR値</summary>
		///<remarks>全閉弁のsummaryのラベルshut_loに反映</remarks>
		public int ShutLo
		{
			get { return shutLo_; }
			set { shutLo_ = value; }
		}
		/// <summary>全開弁のmVR値</summary>
		public int ShutHi
		{
			get { return shutHi_; }
			set { shutHi_ = value; }
		}
		/// <summary>positionerの設定区分</summary>
		public int Positioner
		{
			get { return positioner_; }
			set { positioner_ = value; }
		}
		/// <summary>actuatorの設定区分</summary>
		public int Actuator
		{
			get { return actuator_; }
			set { actuator_ = value; }
		}
		/// <summary>valveの設定区分</summary>
		public int Valve
		{
			get { return valve_; }
			set { valve_ = value; }
		}
		/// <summary>入力側の変換テーブル</summary>
		public double[] CnvIn
		{
			get { return cnvIn_; }
			set { cnvIn_ = value; }
		}
		/// <summary>出力側の変換テーブル</summary>
		public double[] CnvOut
		{
			get { return cnvOut_; }
			set { cnvOut_ = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPSummaryGraphForm() {}

		/// <summary>
		/// 画面制御情報の初期値を生成する
		/// </summary>
		public AVPForm.ScreenControl GetInstance()
		{
			ScreenControl screenControl = new ScreenControl();

			screenControl.ButtonList = new ColControl[] {
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
				};
			screenControl.CmdButtonList = new ColControl[] {
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
				};
			return screenControl;
		}
	}
}
