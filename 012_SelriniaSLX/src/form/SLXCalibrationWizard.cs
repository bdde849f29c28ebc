/*
 * Runs a five-row calibration wizard that turns a float mass, a diameter and the specific-gravity
 * entries into five flow-point results. The constructor builds the rows and the input pads,
 * designDisplay binds the device's database and puts values on screen, and show and setUnit
 * convert the displayed mass and diameter whenever the unit changes. On send, the inputs are
 * checked, then calcSG or calcDiffSG (picked by the radio selection) fills calcRet_ through
 * calcSGF2 and setCalcSG. That array then feeds both the session data and the log line. Rows are
 * reached through the dispRowData indices, so the row order set in getWizard must match that enum.
 */
using System;
using System.Collections;
using System.Resources;
using System.Text;
using Selrinia;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SLX.form
{
	/// <summary>
	/// キャリブレーションウィザードの生成クラス
	/// </summary>
	public class SLXCalibrationWizard : Selrinia.Comm.SFCabst.form.WizardController
	{
		private System.Resources.ResourceManager	rm_;
		private Selrinia.Comm.SFCabst.LogOut				log_;
		private Selrinia.SLX.SLXDatabase					db_;
		private Selrinia.SLX.SLXCommunication			com_;
		private Selrinia.Comm.SFCabst.SessionContext		session_;
		/// <summary>
		/// The five result strings for the 0/25/50/75/100% points; setCalcSG fills them, and
		/// setSessionData and writeLog read them afterwards.
		/// </summary>
		private string[]							calcRet_;
		/// <summary>
		/// Index of the unit the displayed mass and diameter are currently expressed in;
		/// getFloatLength and getFloatWeight divide by this unit's multiplier before setUnit moves
		/// it to db_.Unit.
		/// </summary>
		private int									unit_index_;

		public SLXCalibrationWizard() : base()
		{
			// rm_ and session_ must be assigned before getWizard runs, because getWizard reads
			// resource strings and the session user name.
			this.rm_	 = (System.Resources.ResourceManager)this.app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			this.log_	 = LogOut.GetInstance();
			this.session_= this.app_.getSession();
			this.Title	 = this.rm_.GetString("10065");		// "キャリブレーション"
			this.calcRet_= new string[5];

			this.InputPadShowInWizard = false;

			getWizard();
		}

		// ==========================================================
		// 画面表示行
		public enum dispRowData
		{
			/// <summary>
			/// Values 0 to 4 index formList and must match the order in which getWizard adds the
			/// rows.
			/// </summary>
			MassFloat,
			DiaFloat,
			SGDiff,
			SGUpeer,
			SGLower,
		}

		/// <summary>
		/// 送信ボタンイベントです。
		/// </summary>
		/// <param name="index">次画面インデックス</param>
		/// <returns>画面遷移状況</returns>
		public override int btnSend_Click(int index)
		{
			int ret = 0;

			// Both checks run before any calculation, so every double conversion in calcSG or
			// calcDiffSG works only on fields already checked as numeric.
			if (!this.checkInput())
			{
				Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(this.rm_.GetString("10458"), "");	// データが無効です。
				// Returning 1 on a failed check keeps the wizard on the current screen with the
				// inputs unchanged.
				return 1;
			}
			if (!this.checkInput2())
			{
				Selrinia.Comm.SFCabst.CommonCommand.InformationMessage(this.rm_.GetString("10460"), "");	// 定盤接圧が負の値では計算できません。
				return 1;
			}

			// 比重計算
			if (this.rm_.GetString("10447").Equals(((WizardComboRadio)this.WizardObject).SelectedValue))
			{
				// Only an exact match with resource 10447 takes the normal path; any other
				// selection text goes to the differential-pressure calculation.
				this.calcSG();
			}
			else
			{
				this.calcDiffSG();
			}

			// 計算後のセッションデーターを設定
			this.setSessionData();

			// ログを記録
			this.writeLog();

			// The send path returns 0 only after the results are in calcRet_, stored in the
			// session and logged; setSessionData and writeLog must follow the calculation because
			// both read calcRet_.
			return ret;
		}

		/// <summary>
		/// 画面表示直前イベントです
		/// </summary>
		/// <returns>true</returns>
		public override bool show()
		{
			this.setUnit();
			// Setting this flag after setUnit redisplays the wizard with the labels and values
			// just converted.
			this.ChgUnitFlg = true;				// 単位を切り替えてウィザードの画面を再表示

			return true;
		}

		/// <summary>
		/// データ収集イベント
		/// </summary>
		/// <returns>false</returns>
		public override bool collectdata()
		{
			return false;
		}

		/// <summary>
		/// 表示するデーターを確定、表示イベント
		/// </summary>
		/// <returns>処理状態</returns>
		public override bool designDisplay()
		{
			this.com_    = (SLXCommunication)this.comStack_;
			this.db_     = (SLXDatabase)this.comStack_.db;
			// unit_index_ is set to the current unit before setUnit runs, so on first display the
			// value is divided and multiplied using the same unit's factors.
			this.unit_index_ = this.db_.Unit;
			
			// 重力値をセットする
			WizardComboForm gravityForm = (WizardComboForm)((WizardComboRadio)this.WizardObject).formList[2];
			// The gravity text goes into row 2, which is the row dispRowData.SGDiff indexes and
			// calcSG later reads as its rho input.
			gravityForm.lblValue = this.db_.getGraviy();

			this.setUnit();

			// 画面初回選択時表示設定
			this.selectChange( 0 );

			return true;
		}

		/// <summary>
		/// キャンセルボタンのイベントです。
		/// </summary>
		/// <param name="index">次画面インデックス</param>
		/// <returns>画面遷移状況</returns>
		public override int btnCancel_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// メニューボタンのイベントです。
		/// </summary>
		/// <param name="index">次画面インデックス</param>
		/// <returns>画面遷移状況</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 取扱説明書をひらく
		/// </summary>
		public override void dispManual()
		{
			string path = this.getFilePath( Selrinia.Comm.SFCabst.Constant.DEVICE_SLX );
			this.manualShow(path, Selrinia.Comm.SFCabst.Constant.MANUAL_CORRECT);
		}


		/// <summary>
		/// コンボリスト選択後のイベントです。
		/// </summary>
		/// <param name="index">ラジオボタン 選択index</param>
		/// <returns>画面遷移状況</returns>
		public override int selectChange( int index )
		{
			WizardComboRadio wiz = (WizardComboRadio)this.WizardObject;

			// Index 0 is the normal calculation and hides the two extra rows. Index 1 is the
			// differential-pressure mode and shows them. Any other index changes nothing but still
			// returns 0.
			if (index == 0)
			{
				wiz.SelectedValue            = this.rm_.GetString("10447");	// 比重計算 (通常)
				WizardComboFormSLX wcff      = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff];
				wcff.lblTitle				 = this.rm_.GetString("10452");	// 定盤接圧でのロータ径 Φ

				WizardComboFormSLX wcf       = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer];
				wcf.Visible                  = false;
				WizardComboFormSLX wcf2      = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower];
				wcf2.Visible                 = false;
			}
			else if (index == 1)
			{
				wiz.SelectedValue            = this.rm_.GetString("10448");	// 比重計算 (差圧補正)
				WizardComboFormSLX wcff      = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff];
				wcff.lblTitle                = this.rm_.GetString("10451");	// 標準状態でのロータ径 Φ

				WizardComboFormSLX wcf       = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer];
				wcf.Visible                  = true;
				WizardComboFormSLX wcf2      = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower];
				wcf2.Visible                 = true;
			}

			return 0;
		}

		/// <summary>
		/// 次へボタンのイベントです。
		/// </summary>
		/// <param name="index">次画面インデックス</param>
		/// <returns>画面遷移状況</returns>
		public override int btnNext_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 単位を設定する
		/// </summary>
		private void setUnit()
		{
			ArrayList universalUnit	= (ArrayList)this.app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS );
			ArrayList wUnit			= (ArrayList)this.app_.getAttribute( Selrinia.SLX.SLXConstant.APPLICATION_WEIGHT_UNITS );
			
			// Both unit lists are indexed by the same db_.Unit value, so they are expected to hold
			// matching entries at each position.
			string urUnit = ( (Unit)universalUnit[this.db_.Unit] ).selriniaName;
			string waUnit = ( (Unit)wUnit[this.db_.Unit] ).selriniaName;

			FLP flp = new FLP();

			// 重量
			WizardComboForm wcf = (WizardComboForm)((WizardComboRadio)this.WizardObject).formList[(int)dispRowData.MassFloat];
			wcf.lblUnit	= waUnit;
			// An empty mass field is left empty; a non-numeric one makes double.Parse throw a
			// FormatException.
			if( wcf.lblValue != null && wcf.lblValue != "" )
			{
				// Example: a displayed "2500" with an old multiplier of 1000 becomes 2.5, and that
				// is then scaled by getWeightCoefficient before being formatted back to text.
				double dia = this.getFloatWeight( double.Parse( wcf.lblValue ) );	// 単位を変換する
				wcf.lblValue	= flp.Convert2SFNString( dia * this.db_.getWeightCoefficient() );
			}

			// ロータ径初期値
			WizardComboForm wcf2			= (WizardComboForm)((WizardComboRadio)this.WizardObject).formList[(int)dispRowData.DiaFloat];
			wcf2.lblUnit	= urUnit;
			if( wcf2.lblValue != null && wcf2.lblValue != "" )
			{
				// The length factor db_.url appears in both the divisor inside getFloatLength and
				// the multiplier here, so it cancels, and only the unit multipliers and
				// getCoefficient change the value.
				double da = this.getFloatLength( double.Parse( wcf2.lblValue ) );	// 単位を変換する
				wcf2.lblValue	= flp.Convert2SFNString( da * this.db_.url.FLP2Double() * this.db_.getCoefficient() );
			}

			// 単位切替したindex
			this.unit_index_ = this.db_.Unit;
		}

		/// <summary>
		/// 入力された透明管浮遊体の長さ単位を切り替える
		/// </summary>
		/// <param name="input">入力値</param>
		/// <returns>切り替え後の値</returns>
		private double getFloatLength( double input )
		{
			// 単位を変換する
			ArrayList universalUnit	= (ArrayList)this.app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_UNITS );
			double	mul				= ( (Unit)universalUnit[this.unit_index_] ).selriniaMultiplier;

			// Example: input 50, url 2 and multiplier 5 give 50 / (2 × 5) = 5.
			return ( input / ( this.db_.url.FLP2Double() * mul ) );
		}
		/// <summary>
		/// 入力された重量の単位を切り替える
		/// </summary>
		/// <param name="input">入力値</param>
		/// <returns>切り替え後の値</returns>
		private double getFloatWeight( double input )
		{
			// 単位を変換する
			ArrayList universalUnit	= (ArrayList)this.app_.getAttribute( Selrinia.SLX.SLXConstant.APPLICATION_WEIGHT_UNITS );
			// Unlike getFloatLength, only the old unit's multiplier divides the input here.
			double	mul				= ( (Unit)universalUnit[this.unit_index_] ).selriniaMultiplier;

			return ( input / mul );
		}
		
		/// <summary>
		/// Builds the five rows in dispRowData order, wraps them in a two-choice combo radio (10447
		/// and 10448), and prepares three input-pad entries that are labelled with the wizard title
		/// and the current user.
		/// </summary>
		public void getWizard()
		{
			// The first three rows are created with true as the last argument and the last two
			// with false.
			WizardComboFormSLX wMass			= new WizardComboFormSLX( rm_.GetString("10449"), rm_.GetString("10449"), "", "", true );											// 重量
			WizardComboFormSLX wDia				= new WizardComboFormSLX( rm_.GetString("10450"), rm_.GetString("10450"), "", "", true );											// ロータ径初期値
			WizardComboFormSLX wDiaCali			= new WizardComboFormSLX( rm_.GetString("10451"), rm_.GetString("10451"), "", "", true );											// キャリブレーションしたロータ径
			WizardComboFormSLX wDiffSG			= new WizardComboFormSLX( rm_.GetString("10453"), rm_.GetString("10453"), "", "", false );											// 比重差(KG/m^3)
			WizardComboFormSLX wSG				= new WizardComboFormSLX( rm_.GetString("10454"), rm_.GetString("10454"), "", "", false );											// キャリブレーション比重

			// Insertion order fixes each row's formList index, so these Add calls must not be
			// reordered.
			ArrayList wWizForm = new ArrayList();
			wWizForm.Add(wMass);
			wWizForm.Add(wDia);
			wWizForm.Add(wDiaCali);
			wWizForm.Add(wDiffSG);
			wWizForm.Add(wSG);	


			// 選択肢とデフォルト値を設定
			WizardComboRadio wcr = new WizardComboRadio( rm_.GetString("10446"), rm_.GetString("10447"), rm_.GetString("10448"), rm_.GetString("10447"), rm_.GetString("10456"), rm_.GetString("10455"), wWizForm );


			// Every later cast of WizardObject to WizardComboRadio depends on this assignment.
			base.WizardObject = wcr;		// ウィザードの中身を設定

			string user = (string)this.session_.getAttribute( Selrinia.Comm.SFCabst.Constant.SESSION_USERNAME );
			ArrayList wizardPad = new ArrayList();
			wizardPad.Add( new Comm.SFCabst.WizardPadInfo( rm_.GetString("10449"), "", "", "", "", rm_.GetString("10065"), user, "8", "6" ) );				// 重量
			wizardPad.Add( new Comm.SFCabst.WizardPadInfo( rm_.GetString("10450"), "", "", "", "", rm_.GetString("10065"), user, "8", "6" ) );				// ロータ径初期値
			// This is the only pad entry given the bound strings -19999 and 19999, and it omits
			// the two trailing "8", "6" arguments.
			wizardPad.Add( new Comm.SFCabst.WizardPadInfo( rm_.GetString("10454"), "", "-19999", "19999", "", rm_.GetString("10065"), user ) );				// キャリブレーション比重

			base.WizardPadList = wizardPad;
		}

		/// <summary>
		/// 計算ボタンを押したとき（通常計算）のエラー処理
		/// </summary>
		/// <returns>結果</returns>
		private bool checkInput()
		{
			bool ret = true;

			WizardComboRadio wiz	 = (WizardComboRadio)this.WizardObject;		// Wizardオブジェクトを展開

			// 重量
			WizardComboFormSLX wcff  = (WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat];
			// Each failed field clears ret but checking continues, so one call evaluates all
			// required fields.
			if( wcff.lblValue == null || wcff.lblValue == "" || !Selrinia.Comm.SFCabst.Check.checkIsNumeric( wcff.lblValue.Trim() ) )
				ret = false;

			// ロータ径初期値
			WizardComboFormSLX wcff2  = (WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat];
			if( wcff2.lblValue == null || wcff2.lblValue == "" || !Selrinia.Comm.SFCabst.Check.checkIsNumeric( wcff2.lblValue.Trim() ) )
				ret = false;

			// The SGLower row is required only in differential-pressure mode, where selectChange
			// has made it visible.
			if( rm_.GetString("10448").Equals( wiz.SelectedValue ) )
			{
				// キャリブレーション比重
				WizardComboFormSLX wcff3 = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower];
				if( wcff3.lblValue == null || wcff3.lblValue == "" || !Selrinia.Comm.SFCabst.Check.checkIsNumeric( wcff3.lblValue.Trim() ) )
					ret = false;
			}

			return ret;
		}

		/// <summary>
		/// 計算前の入力チェック
		/// </summary>
		/// <returns></returns>
		private bool checkInput2()
		{
			bool ret = true;

			WizardComboRadio wiz	 = (WizardComboRadio)this.WizardObject;		// Wizardオブジェクトを展開

			// ロータ径初期値
			WizardComboFormSLX wcff2  = (WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat];
			// The diameter row is checked again here, so a bad diameter fails checkInput first and
			// this check never reports it alone.
			if( wcff2.lblValue == null || wcff2.lblValue == "" || !Selrinia.Comm.SFCabst.Check.checkIsNumeric( wcff2.lblValue.Trim() ) )
				ret = false;

			// 差圧補正の場合
			if( rm_.GetString("10448").Equals( wiz.SelectedValue ) )
			{
				// 比重差
				WizardComboFormSLX wcff3  = (WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer];
				if( wcff3.lblValue == null || wcff3.lblValue == "" || !Selrinia.Comm.SFCabst.Check.checkIsNumeric( wcff3.lblValue.Trim() ) )
					ret = false;
				else
				{
					// Only the SGUpeer value filled by changeText must be non-negative, so an
					// SGLower entry smaller than the SGDiff value is rejected with message 10460.
					double value = double.Parse( wcff3.lblValue.Trim() );
					if( value < 0 )
						ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// 比重を再計算する(　通常計算　)
		/// </summary>
		private void calcSG()
		{
			WizardComboRadio wiz		 = (WizardComboRadio)this.WizardObject;		// Wizardオブジェクトを展開

			// Mass and diameter are scaled by the database coefficients before use, while the
			// SGDiff value is used exactly as entered.
			double mass					 = db_.getWeightCoefficient() * System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblValue );			// 重量計
			double dia					 = db_.getCoefficient() * System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblValue );					// ロータ径初期値
			double length				 = System.Convert.ToDouble( this.db_.getURL() );																						// 透明管長さ
			double SG2					 = System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff]).lblValue );		// キャリブレーションした比重
	
			// In normal mode the 0% point is the scaled mass itself.
			double ret					 = mass;	// 最初のポイント配分
			// The value calcSGF2 returns is the span that setCalcSG subtracts in steps across the
			// five points.
			double coefficient			 = this.calcSGF2( dia, length, SG2 );

			this.setCalcSG( ret, coefficient );
		}
		/// <summary>
		/// 比重を再計算する（　差圧補正　）
		/// </summary>
		private void calcDiffSG()
		{
			WizardComboRadio wiz		 = (WizardComboRadio)this.WizardObject;		// Wizardオブジェクトを展開

			// 入力が浮遊体の重量の場合
			double GOMTL				 = this.db_.getWeightCoefficient() * System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblValue );//g
			// 浮遊体径Φ(初期)
			double GOMTR				 = this.db_.getCoefficient() * System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblValue );
			// 透明管長さ
			double GOMTH				 = System.Convert.ToDouble( this.db_.getURL() );//m									// 透明管長さ
			// 比重の差
			double GOMSU				 = System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff]).lblValue );	// 比重差
			// 浮遊体径Φ(キャリブレーション)
			double GOMSH				 = System.Convert.ToDouble( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer]).lblValue );
			// 換算標準体積
			double sh					 = GOMSH - GOMSU;
			// Example: GOMTL 10, GOMTR 2, GOMTH 5 and sh 1 give 10 − π/4 × 4 × 5 × 1 × 0.001 ≈
			// 9.984 for the 0% point.
			double ret					 = GOMTL - Math.PI / 4 * GOMTR * GOMTR * GOMTH * sh * 0.001;

			// The span here uses the SGDiff value (GOMSU), not the difference sh.
			double coefficient			 = this.calcSGF2( GOMTR, GOMTH, GOMSU );

			this.setCalcSG( ret, coefficient );
		}

		/// <summary>
		/// 比重を計算する
		/// </summary>
		/// <param name="dia">浮遊体径Φ(初期)</param>
		/// <param name="length">透明管長さ</param>
		/// <param name="rho">比重</param>
		/// <returns>浮遊体重量</returns>
		private double calcSGF2( double dia, double length, double rho )
		{
			// 5.76f is a float literal, so the widened double differs slightly from 5.76 before it
			// is multiplied by 10^-7.
			double UUK						 = 5.76f * Math.Pow( 10, -7 );			// 温度膨張係数
			double CAL						 = UUK * Math.PI * dia * dia * rho;		// 浮遊体重量補正係数計算

			// Example: dia 2, length 5 and rho 1 give π/4 × 4 × 5 × 0.001 ≈ 0.015708. CAL ≈
			// 7.24e-6, so the result is ≈ 0.0157079.
			return Math.PI / 4 * dia * dia * length * rho * 0.001 / ( 1 + CAL );			// 浮遊体重量の計算
		}

		/// <summary>
		/// f1 is the 0% value and f2 is the full span. Example: f1 10 and f2 2 give 10, 9.5, 9, 8.5
		/// and 8.
		/// </summary>
		private void setCalcSG( double f1, double f2 )
		{
			FLP flp = new FLP();		// 文字列変換用クラス
			// Each call overwrites all five slots, so results from an earlier send never carry
			// over.
			this.calcRet_[0] = flp.Convert2SFNString( f1 - f2 * 0 );				// 0%流量点
			this.calcRet_[1] = flp.Convert2SFNString( f1 - f2 * 0.25 );				// 25%流量点
			this.calcRet_[2] = flp.Convert2SFNString( f1 - f2 * 0.5 );			// 50%流量点
			this.calcRet_[3] = flp.Convert2SFNString( f1 - f2 * 0.75 );			// 75%流量点
			this.calcRet_[4] = flp.Convert2SFNString( f1 - f2 * 1 );			// 100%流量点
		}

		/// <summary>
		/// キャリブレーションログを記録する
		/// </summary>
		private void writeLog()
		{
			StringBuilder sb = new StringBuilder();
			WizardComboRadio wiz = (WizardComboRadio)this.WizardObject;					// Wizardオブジェクトを展開

			// All five results are logged with the mass row's unit.
			string unit = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblUnit;

			sb.Append( rm_.GetString("10459") ).Append(" ").Append( wiz.SelectedValue ).Append( ", " );
			sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblTitle ).Append(" ");
			sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblValue ).Append(" ");
			sb.Append( unit ).Append( ", " );

			sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblTitle ).Append(" ");
			sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblValue ).Append(" ");
			sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblUnit ).Append( ", " );

			// 比重計算の場合
			if( this.rm_.GetString("10447").Equals( wiz.SelectedValue ) )
			{
				// The row label logged here comes from the resource that matches the selected
				// mode, not from the row's current lblTitle.
				sb.Append( rm_.GetString("10452") ).Append(" ");
				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff]).lblValue );
				sb.Append( ", " );
			}
			// 差圧補正の場合
			else
			{
				sb.Append( rm_.GetString("10451") ).Append(" ");
				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff]).lblValue );
				sb.Append( ", " );

				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer]).lblTitle ).Append(" ");
				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer]).lblValue ).Append( ", " );

				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower]).lblTitle ).Append(" ");
				sb.Append( ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower]).lblValue ).Append( ", " );
			}

			// The five result labels 10463 to 10467 pair with calcRet_[0] to [4] in order.
			sb.Append( rm_.GetString("10463") ).Append(" ").Append( this.calcRet_[0] ).Append(" ").Append( unit ).Append( ", " );
			sb.Append( rm_.GetString("10464") ).Append(" ").Append( this.calcRet_[1] ).Append(" ").Append( unit ).Append( ", " );
			sb.Append( rm_.GetString("10465") ).Append(" ").Append( this.calcRet_[2] ).Append(" ").Append( unit ).Append( ", " );
			sb.Append( rm_.GetString("10466") ).Append(" ").Append( this.calcRet_[3] ).Append(" ").Append( unit ).Append( ", " );
			sb.Append( rm_.GetString("10467") ).Append(" ").Append( this.calcRet_[4] ).Append(" ").Append( unit );

			// The whole calibration goes into one log entry, with the wizard title as its heading.
			this.log_.write_log( this.Title, sb.ToString() );
		}

		/// <summary>
		/// 計算後のセッションデーターを設定する
		/// </summary>
		private void setSessionData()
		{
			// コンボ選択index ,重量 ,ロータ径初期値 ,重力値 ,キャリブレーション比重 , ポイント0, ポイント25,　ポイント50, ポイント75,ポイント100, 重量単位, 長さ単位
			int i = 0;
			// The slot order listed above is the contract for whatever reads
			// SESSION_CORRECT_CALC_DATA, and the array always has 12 entries.
			string[] retArray = new string[12];
			WizardComboRadio wiz = (WizardComboRadio)this.WizardObject;					// Wizardオブジェクトを展開
			retArray[i++] = wiz.SelectedValue;
			retArray[i++] = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblValue;
			retArray[i++] = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblValue;
			retArray[i++] = this.db_.getGraviy();
			// Slot 4 takes the SGLower row even in normal mode, where that row is hidden and may
			// be empty.
			retArray[i++] = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower]).lblValue;
			retArray[i++] = this.calcRet_[0];
			retArray[i++] = this.calcRet_[1];
			retArray[i++] = this.calcRet_[2];
			retArray[i++] = this.calcRet_[3];
			retArray[i++] = this.calcRet_[4];
			retArray[i++] = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.MassFloat]).lblUnit;
			retArray[i++] = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.DiaFloat]).lblUnit;

			// 計算後セッションデーター
			this.session_.setAttribute( SLXConstant.SESSION_CORRECT_CALC_DATA, retArray );		// 比重計算実施後のデーター

			// The "1" flag is set only after the data array is stored.
			this.session_.setAttribute( SLXConstant.SESSION_CORRECT_CALC, "1" );				// 比重計算実施
		}

		/// <summary>
		/// Reacts to an edit in one row; only the SGLower index does anything, and every other
		/// index is ignored.
		/// </summary>
		public void changeText( int index )
		{
			switch( index )
			{
				case (int)dispRowData.SGLower:
				{
					WizardComboRadio wiz		 = (WizardComboRadio)this.WizardObject;		// Wizardオブジェクトを展開
					string DiaInitial			 = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGDiff]).lblValue;		// ロータ径初期値
					string DiaCaliration		 = ((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGLower]).lblValue;		// キャリブレーションロータ径 

					double dblInitial			 = double.NaN;
					double dblDiaCaliration		 = double.NaN;
					// A non-numeric or null field leaves its value as NaN, which skips the update
					// below.
					if( DiaInitial != null      && Selrinia.Comm.SFCabst.Check.checkIsNumeric( DiaInitial.Trim() ) )      dblInitial	= double.Parse( DiaInitial );
					if( DiaCaliration != null   && Selrinia.Comm.SFCabst.Check.checkIsNumeric( DiaCaliration.Trim() ) )   dblDiaCaliration = double.Parse( DiaCaliration );

					if( !double.IsNaN( dblInitial ) && !double.IsNaN( dblDiaCaliration ) )
					{
						// Example: SGLower 1.2 and SGDiff 1.0 put 0.2 into the SGUpeer row, which
						// checkInput2 then requires to be non-negative.
						double CalcData		= dblDiaCaliration - dblInitial;
						FLP flp				= new FLP();
						string CalcDataStr	= flp.Convert2SFNString( CalcData );

						((WizardComboFormSLX)wiz.formList[(int)dispRowData.SGUpeer]).lblValue = CalcDataStr;										// 比重差(KG/m^3)
					}
					break;
				}
			}
		}

	}
}
