/*
 * Drives a range-setting screen: it fills rows for LRV, URV, span and URL plus output and input
 * readings, lets the user pick a display unit from the application's unit list, and calls
 * comStack_ to read, write and clear device values. Values live in two forms: display strings and
 * Work1..Work3 doubles in the base form, and localLrv/localSpan, which are stored divided by url
 * times a unit multiplier so a unit change can rescale them. BeforeUnit must still hold the old
 * unit index while selectChangeSet runs, so callers move it only afterwards. Device reads and
 * writes run while a progress bar is shown, and closeProgress follows them.
 */
namespace Selrinia.ALTJ.form {
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections;
	using Selrinia.Comm.Datalink.SFNComm;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SFCabst.com;
	using Selrinia.Comm.SFCabst.form;

	/// <summary>
	/// ALTJRange
	/// </summary>
	public class ALTJRange : SeparateSetting {

		/// <summary>range_</summary>
		protected double		range_;

		//LRV格納
		private double localLrv;
		//Span格納
		private double localSpan;

		/// <summary>
		/// リソースマネージャ
		/// </summary>
		private System.Resources.ResourceManager rm;

		/// <summary>ログ出力クラス</summary>
		private LogOut log;

		/// <summary>セッションコンテキストクラス</summary>
		private Selrinia.Comm.SFCabst.SessionContext session_;

		/// <summary>output_ format flp(value*100)</summary>
		protected float out_ = float.NaN;

		/// <summary>input_ format flp(value)</summary>
		protected float inp_ = float.NaN;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ALTJRange() {

			//リソースのロード
			rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			//ログ出力クラス取得
			log = LogOut.GetInstance();

			// セッションコンテキストクラス取得
			session_ = app_.getSession();
		}

		/// <summary>
		/// 画面表示処理
		/// </summary>
		/// <returns>true: 異常; false: 正常</returns>
		public override bool show() {

			// Restores the session's last unit into the combo, rescales the local values from
			// BeforeUnit into the current db.Unit, and only then records the new BeforeUnit,
			// because selectChangeSet reads BeforeUnit as the old unit.
			Unit u = new Unit();
			string slct = "";
			//最後に選択した単位を取得
			SessionContext sc = app_.getSession();
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			u = (Unit)sc.getAttribute( Constant.SESSION_CURRENT_UNIT );
			// Type "AP" names units by selriniaSubname and other types by selriniaName;
			// designDisplay, getSelectIndex and getSelectUnit use the same rule, so the combo text
			// and the lookups share one key.
			if( "AP".Equals ( db.getTypeName() ) ) {
				slct = u.selriniaSubname;
			} else {
				slct = u.selriniaName;
			}

			//MID1再描画フラグ
			setRecycleFlg(0, true);
			//MID2再描画フラグ
			setMidRecycleFlg(0, true);
			//単位選択プルダウン初期化
			setRightValue(0, slct);
			//MID3再描画フラグ
			setMidRecycleFlg(1, true);
			//単位変更時はローカル値の単位を変更して再描画
			selectChangeSet();

			//選択単位の記憶
			base.BeforeUnit = db.Unit;

			// False here means no error.
			return false;

		}

		/// <summary>
		/// 下部ボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int cmdButton_Click(int index) {

			// Indexes 0 to 3 match the four captions that designDisplay puts in cmdButton_. Only
			// case 0 can leave the screen: when preCheck returns 0 (no edits, or the user answered
			// Yes) it goes back to the menu, and on No it stays.
			switch( index ) {
				case 0: 	//Previous Page
					//入力値の妥当性チェック
					if (preCheck(0) == 0) {
						base.prevMenu();
						return( (int)displayForms.returnMenuForm) ;
					}
					break;
				case 1: 	//Enter
					// preCheck(1) uses the local-value prompt; on 0 the device is re-read, and
					// DataSet then replaces the edited rows with the values read.
					if( preCheck( 1 ) == 0 ) {
						//入力値を記憶し、回路動作を確認（それぞれ妥当性をチェック）
						collectdata3();
					}
					break;
				// inputCheck always reports true, and the result is not used here.
				case 2:		//Input Check
					inputCheck();
					break;
				case 3:		//Non-volatile memory
					base.nonVol();
					break;

			}

			return( 0 );

		}

		/// <summary>
		/// 中部ボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int midButton_Click(int index) {

			return( 0 );
		}

		/// <summary>
		/// 中部プルダウン選択処理
		/// </summary>
		/// <param name="index">n番目のコンボボックス</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int midCombobox_Change(int index) {

			return( 0 );

		}

		/// <summary>
		/// 右画面のボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int rightButton_Click(int index) {

			//次頁
			int cngForm = 0;

			// Index 4 stores the wizard form in the session and returns differentForm; index 5
			// re-reads output and input and logs just those two rows; any other index returns 0.
			switch( index ) {
				case 4://図解
					session_.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayRangeWizard );
					cngForm = (int)displayForms.differentForm;
					break;
				case 5://SEND
					collectdata2();
					writeIOLog();
					break;
			}

			return( cngForm );

		}

		/// <summary>
		/// 右画面のプルダウン選択処理
		/// </summary>
		/// <param name="index">n番目のコンボボックス</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int rightCombobox_Change(int index) {

			// Only combo 0, the unit, is handled. The session unit and db.Unit change first, then
			// selectChangeSet converts values still expressed in BeforeUnit, and BeforeUnit moves
			// last; swapping the last two steps would convert with the new multiplier.
			switch( index ) {
				case 0:
					ALTJDatabase db = (ALTJDatabase)comStack_.db;
					SessionContext sc = app_.getSession();

					//基本情報を更新
					string unitName = base.getRightlValue(0);
					// An unknown name yields a blank Unit here and index 0 below.
					Unit unit = getSelectUnit(unitName);
					sc.setAttribute( Constant.SESSION_CURRENT_UNIT, unit );
					db.Unit = getSelectIndex(unitName);

					//選択した単位に合わせてローカルデータを変更
					selectChangeSet();

					//ログ出力
					write_log();

					//選択単位の記憶
					base.BeforeUnit = db.Unit;
					break;
			}
			return( 0 );

		}

		/// <summary>
		/// 中部タブのホームボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int btnHome_Click(int index) {

			// Index 0 returns preCheck, so a declined prompt yields 1; index 9 runs checkBack and
			// returns 0 whatever checkBack reports.
			switch( index ) {

				case 0:  // Setting
					return preCheck( 0 );

				case 9:  // Back
					checkBack();
					break;
			}

			return( 0 );
		}

		/// <summary>
		/// 中部タブのSettingボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int btnSetting_Click(int index) {

			// Returns 1 only when there are edits and the user answers No.
			return preCheck( 0 );

		}

		/// <summary>
		/// 中部タブのSummaryボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int btnSummary_Click(int index) {

			return preCheck( 0 );

		}

		/// <summary>
		/// 中部タブのViewボタン押下処理
		/// </summary>
		/// <param name="index">n番目のボタン</param>
		/// <returns>総称化されたDisplayFormsのenum値</returns>
		public override int btnView_Click(int index) {

			return preCheck( 0 );

		}

		/// <summary>
		/// データラベル設定
		/// </summary>
		private void DataSet() {

			// Loads the rows and Work1..Work3 straight from the device database in the current
			// unit, and resets localLrv/localSpan from the raw lrv and span so later unit changes
			// start from device values.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			//画面にデータを設定
			base.setMidValue(0, db.getLRV(db.Unit));
			base.setMidValue(1, db.getURV(db.Unit));
			base.setMidLabelCaption(2, db.getSPAN(db.Unit));
			base.setMidLabelCaption(3, db.getURL(db.Unit));
			//計算値を設定
			base.Work1 = db.getLRVDouble(db.Unit);
			base.Work2 = db.getURVDouble(db.Unit);
			base.Work3 = db.getURLDouble(db.Unit);

			localLrv = db.lrv.FLP2Double();
			localSpan = db.span.FLP2Double();
			string unitname = base.getRightlValue( 0 );
			// With an empty combo value the unit labels keep their previous text.
			if( unitname != "" ) {
				base.setRightLabelCaption( 1, unitname );
				base.setRightLabelCaption( 2, unitname );
				base.setRightLabelCaption( 3, unitname );
			}

		}

		/// <summary>
		/// データラベル設定2
		/// </summary>
		private void DataSet2() {

			// Single.Equals, unlike ==, treats NaN as equal to NaN, so this skips output and input
			// until a read has replaced the NaN start value of out_.
			if( !out_.Equals(float.NaN) ) {
				ALTJDatabase db = (ALTJDatabase)comStack_.db;
				string work = db.getOutput( out_ );
				double buf = Convert.ToDouble( work );
				// Bounds are inclusive: 199.97 is shown as is, 199.98 shows OVER_FLOW.
				if( ( -199.97 <= buf ) && ( 199.97 >= buf ) ) {
					base.setMidLabelCaption( 5, work );
				} else {
					base.setMidLabelCaption( 5, ALTJConstant.OVER_FLOW );
				}

				base.setMidLabelCaption( 6, db.getInput( db.Unit, inp_ ) );
			}

			string unitname = base.getRightlValue(0);
			if( unitname != "" ) {
				base.setRightLabelCaption(6, unitname);
			}

			//DataSet再計算
			FLP flp = new FLP();
			base.setMidValue(0, flp.Convert2SFNString(base.Work1));
			base.setMidValue(1, flp.Convert2SFNString(base.Work2));
			base.setMidLabelCaption(2, getSpan());
		}

		/// <summary>
		/// Spanの計算
		/// </summary>
		/// <returns>Span</returns>
		private string getSpan() {

			// Span is Work2 minus Work1, e.g. URV 10 and LRV 2 give 8; if either row's text fails
			// the numeric check, OVER_FLOW is returned.
			string span = Constant.OVER_FLOW;

			if( Check.checkIsNumeric( base.getMidValue(0).Trim() ) && Check.checkIsNumeric( base.getMidValue(1).Trim() ) ){
				FLP flp = new FLP();
				span = flp.Convert2SFNString( base.Work2 - base.Work1 );
			}

			return span;
		}

		/// <summary>
		/// データ収集
		/// </summary>
		/// <returns>true: 正常; false: 異常</returns>
		public override bool collectdata() {

			// Returns true when the screen can be loaded. When bit 0 of db.gs is clear nothing is
			// read and the result is true. When it is set, a set 0x08 bit in status[1] prompts the
			// user: Yes clears the mode, No aborts. A failed read or clear also aborts, and any
			// abort goes back to the previous menu instead of calling DataSet.
			bool errf = false;
			bool errfMode = false;
			bool cont = true;

			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			int ret = db.gs & 1;

			if( ret == 1 ) {
				// プログレスバー設定
				comStack_.showProgress( 2 );

				if( !(comStack_.readStatus( true, 1, out _ )) ) {
					cont = false;
				} else {
					byte[] status = db.status;
					byte b1 = status[1];
					// The same single-bit test of status byte 1 is repeated in checkBack.
					int w1 = 0x08;
					int w2 = (int)( b1 & w1 );

					if( w2 == w1 ) {
						if ( CommonCommand.QuestionMessage( rm.GetString( "10319" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) {

							log.write_log( base.Title , rm.GetString( "10319" ) + ", " + rm.GetString( "10079" ) );
							if( !(comStack_.clr_output_mode( 1, out _ )) ) {
								cont = false;
							} else {
								errfMode = true;
							}
						} else {
							log.write_log( base.Title , rm.GetString( "10319" ) + ", " + rm.GetString( "10080" ) );
							comStack_.setProgressValue();
							cont = false;
						}
					} else {
						comStack_.setProgressValue();
					}
				}
			}

			if( cont ) {
				errf = true;
			}

			comStack_.closeProgress();

			// The mode-cleared message is logged only after the progress bar closes, and only when
			// the clear succeeded.
			if( errfMode == true ) {
				log.write_log( base.Title , rm.GetString( "10227" ) );
			}

			if (errf == true) {
				DataSet();
				write_log();
			} else {
				//収集中断の場合は初期メニューに戻る
				base.prevMenu();
			}

			return errf;

		}

		/// <summary>
		/// データ収集3
		/// </summary>
		/// <returns>true: 正常; false: 異常</returns>
		public bool collectdata3() {

			// Mode 1 reads only LRV and span; other modes read the whole basic database. Input is
			// read only if the output read succeeded, and out_ and inp_ must be set before
			// DataSet2, which reads them. The log line is written after the bar closes and only on
			// full success.
			bool ret = false;
			bool readOk = false;

			// プログレスバー設定
			comStack_.showProgress( 3 );

			if ( comStack_.Mode == 1 ) {
				readOk = comStack_.readLRVSpan ( true, 1, out _ );
			}
			else {
				readOk = comStack_.readBasicDatabase( true, 1, out _ );
			}

			if( readOk ) {
				float outp;
				float inp;
				//最終出力、Input値を取得し、再描画
				if( comStack_.readOutput( 1, out _, out outp ) &&
					comStack_.readInput( 1, out _, out inp ) ) {

					this.out_ = outp;
					this.inp_ = inp;
					DataSet();
					DataSet2();
					ret = true;
				}
			}

			comStack_.closeProgress();

			if( ret == true ) {
				write_log();
			}

			return ret;
		}

		/// <summary>
		/// データ収集2
		/// </summary>
		/// <returns>true: 正常; false: 異常</returns>
		protected bool collectdata2() {

			// Same as collectdata3 without the database read; only output, input and the rows
			// DataSet2 rewrites are refreshed.
			bool ret = false;

			// プログレスバー設定
			comStack_.showProgress( 2 );

			float outp;
			float inp;
			//最終出力、Input値を取得し、再描画
			if( comStack_.readOutput( 1, out _, out outp ) &&
				comStack_.readInput( 1, out _, out inp ) ) {

				this.out_ = outp;
				this.inp_ = inp;
				DataSet2();
				ret = true;
			}

			comStack_.closeProgress();

			return ret;
		}

		/// <summary>
		/// Input Check
		/// </summary>
		/// <returns>常にtrue</returns>
		protected bool inputCheck() {

			// LRV and span to send come from Work1/Work2 before any prompt, so they reflect the
			// screen at click time. The second prompt and the summary log follow only when
			// sendLrvSpan succeeds; a No to the first prompt sends nothing. Every path returns
			// true.
			LogOut log = LogOut.GetInstance();
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );

			bool errf = false;

			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			//入力値取得
			double lrv = db.getValue_LRV( db.Unit, base.Work1 );
			double span = db.getValue_SPAN( db.Unit, base.Work2, base.Work1 );

			if( CommonCommand.QuestionMessage( rm.GetString( "10078" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) {
				log.write_log( base.Title , rm.GetString( "10078" ) + ", " + rm.GetString( "10079" ) );

				//ローカル時のLRV、Span送信
				if( sendLrvSpan( lrv, span ) ) {
					if( CommonCommand.QuestionMessage( rm.GetString( "10337" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) {
						log.write_log( base.Title , rm.GetString( "10337" ) + ", " + rm.GetString( "10079" ) );
						//IO confirmation action
						collectdata2();
					} else {
						log.write_log( base.Title , rm.GetString( "10337" ) + ", " + rm.GetString( "10080" ) );
					}
					write_log();
				}

			} else {
				log.write_log( base.Title , rm.GetString( "10078" ) + ", " + rm.GetString( "10080" ) );
			}

			errf = true;

			return errf;

		}

		/// <summary>
		/// ローカルLRV、Span送信
		/// </summary>
		/// <param name="lrv">LRV</param>
		/// <param name="span">Span</param>
		/// <returns>true: 正常; false: 異常</returns>
		protected bool sendLrvSpan( double lrv, double span ) {

			// After a successful writeLRVSpan, DataSet reloads the rows and localLrv/localSpan
			// from the database; on failure the screen is left unchanged.
			bool ret = false;

			// プログレスバー設定
			comStack_.showProgress( 1 );

			//LRV、SPAN確定コマンド送信
			if( comStack_.writeLRVSpan( 1, lrv, span, out _ ) ) {
				DataSet();
				ret = true;
			}

			comStack_.closeProgress();
			return ret;
		}

		/// <summary>
		/// 画面設定処理
		/// </summary>
		/// <returns>true: 異常; false: 正常</returns>
		public override bool designDisplay() {

			// Builds the layout: the unit list for combo 0, the starting unit, db.Unit and
			// BeforeUnit, row titles, captions and the four command button captions in the order
			// cmdButton_Click handles them. Rows 0, 1, 4 and 5 are created with createRows; titles
			// for rows 2, 3, 5 and 6 are set with setTitle.
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			string defUnit = "";
			string slct = "";
			Unit unit = new Unit();

			//単位プルダウンにセットする値を取得
			ArrayList listArray = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );
			string[] units = new string[ listArray.Count ];
			for( int i = 0; i < listArray.Count ; i++ ) {
				if( "AP".Equals ( db.getTypeName() ) ) {
					units[ i ] = ((Unit)listArray[ i ]).selriniaSubname;
				} else {
					units[ i ] = ((Unit)listArray[ i ]).selriniaName;
				}
			}

			//最後に選択した単位を取得
			SessionContext sc = app_.getSession();
			Unit u = (Unit)sc.getAttribute( Constant.SESSION_CURRENT_UNIT );

			// A missing session unit, or one with a null or empty name, falls back to
			// getDefaultUnit; if that name is not in the list, getSelectUnit yields a blank Unit.
			if( u == null || u.selriniaName == null || "".Equals( u.selriniaName ) ) {
				defUnit = db.getDefaultUnit();
				unit = getSelectUnit( defUnit );
			} else {
				unit = u;
			}

			if( "AP".Equals ( db.getTypeName() ) ) {
				slct = unit.selriniaSubname;
			} else {
				slct = unit.selriniaName;
			}

			//単位のインデックス
			db.Unit = getSelectIndex( slct );
			//選択単位の記憶
			base.BeforeUnit = db.Unit;
			// 乗数を取得
			range_ = unit.selriniaMultiplier;

			// タイトルにレンジを表示
			title_ = rm.GetString( "10032" );

			// LRV 設定行
			base.createRows( 0, rm.GetString( "10006" ), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.combobox ,units);
			// URV 設定行
			base.createRows( 1, rm.GetString( "10010" ), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label );

			// ボタン画面行
			base.createRows( 4, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button ); 	//ボタン
			//LRV SPAN 設定行
			base.createRows( 5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button ); 	//ボタン

			// 初期値を設置
			base.setRightValue( 0, slct );

			// 初期ラベル Caption 値を設定
			base.setRightLabelCaption( 1, slct );

			// Span 初期ラベルを設定
			base.setTitle( 2, rm.GetString( "10033" ) );

			// Span 初期 Caption 値を設定
			base.setRightLabelCaption( 2, slct );

			// URL 初期ラベルを設定
			base.setTitle( 3, rm.GetString( "10034" ) );

			// URL 初期 Caption 値を設定
			base.setRightLabelCaption( 3, slct );

			//ボタン設定
			base.setRightValue( 4, rm.GetString( "40000" ) );

			//LRV SPAN設定
			base.setRightValue( 5, rm.GetString( "40001" ) );
			// Output
			base.setTitle( 5,				rm.GetString( "10008" ) );
			// Diaplay
			base.setRightLabelCaption( 5,	rm.GetString( "10013" ) );
			// Input
			base.setTitle( 6,				rm.GetString( "10009" ) );
			// 単位
			base.setRightLabelCaption( 6,	slct );

			// コマンドボタンの名前を変更する。
			this.cmdButton_ = new string[4] { 	rm.GetString( "10038" ),
												rm.GetString( "10039" ),
												rm.GetString( "10040" ),
												rm.GetString( "10041" ) };


			return false;

		}

		/// <summary>
		/// ログに使用する文字列を作って、ログに書く
		/// </summary>
		private void write_log() {

			// Writes one log line for rows 0, 1, 2, 3, 5 and 6 as title, value and unit; row 0
			// takes its unit from the combo value, the others from right captions.
			LogOut log = LogOut.GetInstance();
			log.write_log( base.Title ,
							base.getTitle( 0 ) + " " + base.getMidValue(0) + " " + base.getRightlValue(0) + ", " +
							base.getTitle( 1 ) + " " + base.getMidValue(1) + " " + base.getRightLabelCaption(1) + ", " +
							base.getTitle( 2 ) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2) + ", " +
							base.getTitle( 3 ) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3) + ", " +
							base.getTitle( 5 ) + " " + base.getMidLabelCaption(5) + " " + base.getRightLabelCaption(5) + ", " +
							base.getTitle( 6 ) + " " + base.getMidLabelCaption(6) + " " + base.getRightLabelCaption(6)
						);

		}

		/// <summary>
		/// Logs only the output and input rows; the SEND button calls it whether or not the read
		/// succeeded.
		/// </summary>
		private void writeIOLog() {

			log.write_log( base.Title ,
							base.getTitle( 5 ) + " " + base.getMidLabelCaption(5) + " " + base.getRightLabelCaption(5) + ", " +
							base.getTitle( 6 ) + " " + base.getMidLabelCaption(6) + " " + base.getRightLabelCaption(6)
						);

		}


		/// <summary>
		/// マニュアル表示
		/// </summary>
		public override void dispManual() {
			// Opens the range page of the manual found under the device's file path.
			string dir = base.getFilePath(ALTJConstant.DEVICE_ALTJ);
			// MANUALタブのページ２クラスのメソッドを呼びます。引数にマニュアルのＦＩＬＥ名とページを入れます。
			base.manualShow(dir, Constant.MANUAL_RANGE);

		}

		/// <summary>
		/// 更新系処理
		/// </summary>
		public override void timerRenew() {

		}

		/// <summary>
		/// プルダウンに表示される値の取得
		/// </summary>
		/// <param name="slctName">プルダウン値</param>
		/// <returns>int値</returns>
		private int getSelectIndex(string slctName) {

			// Linear search with the combo's name rule; returns the first matching index, or 0
			// when nothing matches, so an unknown name selects the first unit.
			int ret = 0;
			string name = "";

			//単位プルダウンにセットする値を取得
			ArrayList listArray = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			for( int i = 0; i < listArray.Count ; i++ ) {
				if( "AP".Equals ( db.getTypeName() ) ) {
					name = ((Unit)listArray[ i ]).selriniaSubname;
				} else {
					name = ((Unit)listArray[ i ]).selriniaName;
				}
				if (name == slctName) {
					ret = i;
					break;
				}
			}

			return ret;

		}

		/// <summary>
		/// プルダウンの値からユニットの取得
		/// </summary>
		/// <param name="slctName">プルダウン値</param>
		/// <returns>Unit</returns>
		private Unit getSelectUnit(string slctName) {

			// Same search as getSelectIndex but returns the Unit; no match gives a new Unit().
			Unit ret = new Unit();
			string name = "";

			//単位プルダウンにセットする値を取得
			ArrayList listArray = (ArrayList)app_.getAttribute( Constant.APPLICATION_UNITS );
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			for( int i = 0; i < listArray.Count ; i++ ) {
				if( "AP".Equals ( db.getTypeName() ) ) {
					name = ((Unit)listArray[ i ]).selriniaSubname;
				} else {
					name = ((Unit)listArray[ i ]).selriniaName;
				}
				if (name == slctName) {
					ret = (Unit)listArray[ i ];
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// 値の変更
		/// </summary>
		/// <param name="msgNo">メッセージNo</param>
		/// <returns>  1:異常</returns>
		private int preCheck( int msgNo ) {
			// changeCheck returns 0 when LRV or URV on screen differ from the database, and only
			// then is the user asked. Returns 0 when nothing changed or the answer is Yes, 1 when
			// it is No.
			int ret = 0;

			//LRVまたはURV
			if(changeCheck() == 0) {
				return CheckMsg(msgNo);
			}

			return ret;
		}

		/// <summary>
		/// 値設定の選択肢表示
		/// </summary>
		/// <param name="msgNo">メッセージNo</param>
		/// <returns>  1:異常</returns>
		private int CheckMsg(int msgNo) {
			// msgNo 0 and 1 choose the prompt text; any other value leaves the message empty but
			// still asks.
			int ret = 0;
			string msg = "";

			switch ( msgNo ) {
			case 0: //LRV、URV
				msg = rm.GetString( "10165" ); 	//値が変更されています\r\n変更を続行しますか
				break;
			case 1: //ローカル時のLRVまたはSpan
				msg = rm.GetString( "10341" ); 	//ローカル時の、値が変更されています\r\n変更を続行しますか
				break;
			default:
				break;
			}

			//変更を続行しますか
			if ( CommonCommand.QuestionMessage( msg, "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) {
				log.write_log( title_, msg + ", " +
					rm.GetString( "10079" )); 	//Yes
				ret = 0;
			} else {
				ret = 1;
				log.write_log( title_, msg + ", " +
					rm.GetString( "10080" )); 	//No
			}

			return ret;
		}

		/// <summary>
		/// 値の変更がないかをチェックする
		/// </summary>
		/// <returns>  0:変更あり 1:変更なし</returns>
		private int changeCheck() {

			// Compares the database's LRV/URV strings in the current unit with the mid text
			// exactly, so the same number written in another format counts as a change.
			int ret = 0;

			//LRV、SPAN系のユニット
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			//LRVかURVが現在の表示値と異なる場合は変更あり
			if(!db.getLRV(db.Unit).Equals(base.getMidValue(0))||!db.getURV(db.Unit).Equals(base.getMidValue(1))) {
				ret = 0;
			} else {
				ret = 1;
			}

			return ret;

		}

		/// <summary>
		/// OUTPUT ON時の返還処理
		/// </summary>
		/// <returns>異常時false</returns>
		private bool checkBack() {

			// Acts only when bit 0x08 of status[1] is set. Yes clears the mode under its own
			// progress bar, and the result is false only if that clear fails; No, or a clear bit,
			// returns true.
			System.Resources.ResourceManager rm = (System.Resources.ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			bool errf = true;

			byte[] status = db.status;
			byte b1 = status[1];
			int w1 = 0x08;
			int w2 = (int)( b1 & w1 );

			if( w2 == w1 ) {
				if ( CommonCommand.QuestionMessage( rm.GetString( "10315" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ) {

					log.write_log( title_ , rm.GetString( "10315" ) + ", " + rm.GetString( "10079" ) );

					// プログレスバー設定
					comStack_.showProgress( 1 );
					if( !(comStack_.clr_output_mode( 1, out _ )) ) {
						errf = false;
					}
					comStack_.closeProgress();

					if( errf == true ) {
						log.write_log( base.Title , rm.GetString( "10227" ) );
					}

				} else {
					log.write_log( title_ , rm.GetString( "10315" ) + ", " + rm.GetString( "10080" ) );
					errf = true;
				}
			}
			return errf;

		}


		/// <summary>
		/// プルダウン選択時の処理
		/// </summary>
		protected void selectChangeSet() {

			// Work1/Work2 still hold LRV/URV in the BeforeUnit unit; calLRV and calSpan turn them
			// into unit-free values, and LocalDataSet writes them back in db.Unit. Example: url
			// 10, old multiplier 1, LRV 2 and URV 8 give localLrv 0.2 and localSpan 0.6.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			rm = (System.Resources.ResourceManager)app_.getAttribute(
					Constant.APPLICATION_DEVICE_RESMNG);

			// ローカル時のLRVとSpanを計算する
			localLrv = calLRV(this.Work1);
			// calSpan takes the LRV that is already converted, so this order is fixed.
			localSpan = calSpan(this.Work2, localLrv);
			//データセットする
			LocalDataSet();
			LocalDataSet2();
		}

		/// <summary>
		/// ローカル時のLRVを実LRVに変換
		/// </summary>
		/// <param name="lrv">入力値LRV</param>
		/// <returns>変換後のLRV値</returns>
		private double calLRV(double lrv) {

			// Divides by url times the old unit's multiplier, e.g. 2 / (10 * 1) = 0.2; if that
			// product is zero, double division yields infinity or NaN.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			ArrayList listArray = (ArrayList)app_.getAttribute(
								Constant.APPLICATION_UNITS);

			//選択前の単位
			double oldCoef = ((Unit)listArray[base.BeforeUnit]).selriniaMultiplier;
			//数値の変換
			lrv = (lrv / (db.url.FLP2Double() * oldCoef));
			return lrv;
		}

		/// <summary>
		/// ローカル時のSpanを実Spanに変換
		/// </summary>
		/// <param name="urv">入力値URV</param>
		/// <param name="wlrv">変換後のLRV値</param>
		/// <returns>変換後のSPAN値</returns>
		private double calSpan(double urv, double wlrv) {

			// URV is converted the same way and the converted LRV is subtracted: 8 / 10 - 0.2 =
			// 0.6.
			double ret = 0;
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			ArrayList listArray = (ArrayList)app_.getAttribute(
								Constant.APPLICATION_UNITS);

			//選択前の単位
			double oldCoef = ((Unit)listArray[base.BeforeUnit]).selriniaMultiplier;

			//数値の変換
			double spn = (db.url.FLP2Double() * oldCoef);
			ret = (urv / spn - wlrv);
			return ret;

		}

		/// <summary>
		/// データ表示
		/// </summary>
		private void LocalDataSet() {

			// Rewrites the rows and Work1..Work3 from localLrv/localSpan scaled to db.Unit. With
			// url 10, coefficient 100, localLrv 0.2 and localSpan 0.6 this gives LRV 200, URV 800,
			// span 600 and URL 1000.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			//画面にデータを設定
			base.setMidValue(0, getLocalLRV(db.Unit));
			base.setMidValue(1, getLocalURV(db.Unit));
			base.setMidLabelCaption(2, getLocalSPAN(db.Unit));
			base.setMidLabelCaption(3, getLocalURL(db.Unit));
			//計算値を設定
			base.Work1 = getLocalLRVDouble(db.Unit);
			base.Work2 = getLocalURVDouble(db.Unit);
			base.Work3 = getLocalURLDouble(db.Unit);

			string unitname = base.getRightlValue( 0 );
			if( unitname != "" ) {
				base.setRightLabelCaption( 1, unitname );
				base.setRightLabelCaption( 2, unitname );
				base.setRightLabelCaption( 3, unitname );
			}
		}

		/// <summary>
		/// データ表示2（Input/Output）
		/// </summary>
		private void LocalDataSet2() {

			// Output is only scaled by 100 and does not use the unit; input is rescaled like LRV.
			if( !out_.Equals(float.NaN) ) {
				ALTJDatabase db = (ALTJDatabase)comStack_.db;

				base.setMidLabelCaption( 5, getLocalOutput( out_ ) );
				base.setMidLabelCaption( 6, getLocalInput( db.Unit, inp_ ) );
			}

			string unitname = base.getRightlValue(0);
			if( unitname != "" ) {
				base.setRightLabelCaption(6, unitname);
			}

		}

		/// <summary>
		/// ローカル時のLRV、SPANのデータ表示をダウンロードされているものに戻す
		/// </summary>
		public void setLocalDataCalcel() {

			// Acts only when row 1's unit differs from the database's unit name; it then redraws
			// the rows from localLrv/localSpan in db.Unit, refreshes input if one was read, and
			// puts that unit name on every label.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			string calUnitName = db.getUnitName( db.Unit, Constant.APPLICATION_UNITS );

			if( base.getRightLabelCaption(1) != calUnitName ) {

				//画面にデータを設定
				base.setMidValue( 0, getLocalLRV( db.Unit ) );
				base.setMidValue( 1, getLocalURV( db.Unit ) );
				base.setMidLabelCaption( 2, getLocalSPAN( db.Unit ) );
				base.setMidLabelCaption( 3, getLocalURL( db.Unit ) );
				//計算値を設定
				base.Work1 = getLocalLRVDouble( db.Unit );
				base.Work2 = getLocalURVDouble( db.Unit );
				base.Work3 = getLocalURLDouble( db.Unit );

				//Input/Output
				if( !inp_.Equals(float.NaN) ) {
					base.setMidLabelCaption( 6, getLocalInput( db.Unit,inp_ ) );
				}

				//単位を設定
				setUnit( calUnitName );
			}

		}

		/// <summary>
		/// ローカル時のLRV、SPANのデータ表示をコントローラから来たものを使用する
		/// </summary>
		public void setLocalDataSend() {

			// Takes LRV, URV, span and URL from the database and resets localLrv/localSpan from
			// it, so later unit changes scale from device values rather than edits. The labels are
			// reset to the database unit only if they differ.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			//画面にデータを設定
			base.setMidValue(0, db.getLRV(db.Unit));
			base.setMidValue(1, db.getURV(db.Unit));
			base.setMidLabelCaption(2, db.getSPAN(db.Unit));
			base.setMidLabelCaption(3, db.getURL(db.Unit));

			//計算値を設定
			base.Work1 = db.getLRVDouble(db.Unit);
			base.Work2 = db.getURVDouble(db.Unit);
			base.Work3 = db.getURLDouble(db.Unit);

			localLrv = db.lrv.FLP2Double();
			localSpan = db.span.FLP2Double();

			//Input/Output
			if( !inp_.Equals(float.NaN) ) {
				base.setMidLabelCaption(6, db.getInput( db.Unit, inp_ ));
			}

			//レンジ画面では単位はダウンロードされたものに設定
			string calUnitName = db.getUnitName( db.Unit, Constant.APPLICATION_UNITS );
			if( base.getRightLabelCaption(1) != calUnitName ) {
				setUnit( calUnitName );
			}

			//ログを残す
			write_log();

		}

		//単位を設定する
		/// <summary>
		/// 単位を選択する
		/// </summary>
		/// <param name="unit">単位名称</param>
		public void setUnit( string unit ) {

			//単位を表示
			base.setRightValue( 0, unit );
			base.setRightLabelCaption( 1, unit );
			base.setRightLabelCaption( 2, unit );
			base.setRightLabelCaption( 3, unit );
			base.setRightLabelCaption( 6, unit );
		}

		/// <summary>
		/// ローカル値LRVの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのLRV</returns>
		public string getLocalLRV( int unit ) {

			// localLrv times url times the coefficient for the given unit index, formatted by FLP;
			// getLocalLRVDouble returns the same product without formatting.
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			double value;

			value = localLrv * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return flp.Convert2SFNString( value );
		}
		/// <summary>
		/// ローカル値LRVの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのLRV</returns>
		public double getLocalLRVDouble( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			double value;

			value = localLrv * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return value;
		}

		/// <summary>
		/// ローカル値URVの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのURV</returns>
		public string getLocalURV( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			double value;

			// URV is LRV plus span before scaling: (0.2 + 0.6) * 10 * 100 = 800.
			value = ( localLrv + localSpan ) * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return flp.Convert2SFNString( value );

		}
		/// <summary>
		/// ローカル値URVの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのURV</returns>
		public double getLocalURVDouble( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			double value;

			value = ( localLrv + localSpan ) * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return value;

		}

		/// <summary>
		/// ローカル値Spanの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのSpan</returns>
		public string getLocalSPAN( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			double value;

			// Span scales alone: 0.6 * 10 * 100 = 600.
			value = localSpan * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return flp.Convert2SFNString( value );

		}

		/// <summary>
		/// ローカル値URLの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのURL</returns>
		public string getLocalURL( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			double value;

			// URL needs no local value: url times the coefficient, e.g. 10 * 100 = 1000.
			value = db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();
			return flp.Convert2SFNString( value );

		}
		/// <summary>
		/// ローカル値URLの取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <returns>ローカルのURL</returns>
		public double getLocalURLDouble( int unit ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			double value;

			value = db.url.FLP2Double() * db.getCoefficient( unit );

			return value;

		}

		/// <summary>
		/// Output値の取得
		/// </summary>
		/// <param name="ot">Output値</param>
		/// <returns>出力値</returns>
		public string getLocalOutput( float ot ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			// Multiplies by 100 through a float, then rounds to two decimals half away from zero:
			// 0.123456 gives 12.3456, 1234.56 + 0.5 floors to 1235, so 12.35. Results beyond
			// ±199.97 become OVER_FLOW, and "F2" uses the current culture's decimal mark.
			double comp = System.Math.Pow( 10.0 , 2 );
			double src = (float)(ot * 100.0);
			double outPut = ( src > 0.0 ) ? ( System.Math.Floor( ( src * comp ) + 0.5 ) / comp ) :
				( System.Math.Ceiling( ( src * comp ) - 0.5 ) / comp );
			String st = outPut.ToString("F2");
			if( (-199.97 > outPut) || (199.97 < outPut) ) {
				st = ALTJConstant.OVER_FLOW;
			}
			return st;
		}

		/// <summary>
		/// Input値の取得
		/// </summary>
		/// <param name="unit">単位名</param>
		/// <param name="inp">Input値</param>
		/// <returns>入力値</returns>
		public string getLocalInput( int unit, float inp ) {

			ALTJDatabase db = (ALTJDatabase)comStack_.db;

			double value;

			// Input scales like LRV: 0.5 * 10 * 100 = 500 for url 10 and coefficient 100.
			value = inp * db.url.FLP2Double() * db.getCoefficient( unit );

			FLP flp = new FLP();

			return flp.Convert2SFNString( value );

		}

	}
}
