/*
 * Main summary screen for a connected device, showing output, input, lower and upper range values,
 * and damping state, with a combo box for choosing the display unit. designDisplay resolves the
 * current unit from the session and falls back to the device default. collectdata then reads
 * output and input; on the first pass after connecting it also probes the remote-seal state, and
 * it returns home if the reads fail. The chosen unit is shared as the session's current Unit and
 * as the list index in db.Unit. The last values read are kept in ot_ and inp_ so a unit change can
 * redraw without a new read. Device type "AP" switches every name lookup from selriniaName to
 * selriniaSubname.
 */
using System;
using System.Collections;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using Selrinia.PTG;
using System.Resources;

namespace Selrinia.PTG.form
{
	/// <summary>
	/// PTGSummary の概要の説明です。
	/// </summary>
	public class PTGSummary : SeparateSetting
	{
		/// <summary>
		/// 出力値格納
		/// </summary>
		protected float ot_		= 0.0f;

		/// <summary>
		/// 入力値格納
		/// </summary>
		protected float inp_	= 0.0f;

		/**
		 * コンストラクタ
		 */
		public PTGSummary()
		{
		}

		/// <summary>
		/// 通信起動
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool show()
		{
			// Connect後のMain画面表示用処理

			//Unit類の設定
			Unit unit = new Unit();
			string name = "";

			//SessionのUnitを取得し、表示
			SessionContext session = app_.getSession();
			PTGDatabase db = ( PTGDatabase ) comStack_.db;
			unit = ( Unit ) session.getAttribute( Constant.SESSION_CURRENT_UNIT );

			//APならSubnameを、AP以外はnameを表示
			if ( "AP".Equals( db.getTypeName() ) )
			{
				// Type "AP" shows units by selriniaSubname and every other type by selriniaName;
				// the same choice must hold in designDisplay, getSelectIndex and getSelectUnit or
				// the combo text will not match any unit.
				name = unit.selriniaSubname;
			}
			else
			{
				name = unit.selriniaName;
			}

			base.setRecycleFlg( 1, true );
			// Puts the session unit's name into the row-1 combo, so the selection shown matches
			// the unit used by DataSet2.
			base.setRightValue( 1, name );

			//入力値をセットする
			DataSet2( inp_ );

			// Returns false, and the stored input inp_ is redrawn without any communication.
			return false;
		}

		/// <summary>
		/// 画面下部のボタンクリック時処理
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>処理結果</returns>
		public override int cmdButton_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// テキストフィールドボタンのボタンクリック時処理
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>処理結果</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// テキストフィールドボタンのコンボボックス変更時処理
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>処理結果</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}

		/// <summary>
		/// 右部のボタンクリック時処理
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>処理結果</returns>
		public override int rightButton_Click(int index)
		{
			bool res = false;

			//ProgressBarを表示
			comStack_.showProgress(2);

			ulong id;
			float outp;
			float inp;

			// The input is read only if the output read succeeded, and the display and the stored
			// ot_ and inp_ change only when both reads succeed.
			if ( comStack_.readOutput( 1, out id, out outp ) )
				if ( comStack_.readInput( 1, out id, out inp ) )
				{
					DataSet( outp, inp );
					ot_ = outp;
					inp_ = inp;
					res = true;
				}

			//ProgressBarを閉じる
			comStack_.closeProgress();

			if ( res )
			{
				// writeLog2 logs only rows 0 and 1, and only after a successful read.
				writeLog2();
			}

			// Returns 3 whether or not the reads succeeded.
			return 3;
		}

		/// <summary>
		/// 右部のコンボボックス変更時処理
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>処理結果</returns>
		public override int rightCombobox_Change(int index)
		{
			// Only row 1, the unit combo, reacts. If the chosen text matches no unit, the session
			// gets a new empty Unit and db.Unit becomes 0.
			if ( index == 1 )
			{
				PTGDatabase db = ( PTGDatabase ) comStack_.db;

				//ここでUnitをセッションに格納しておき、他メニューでも使用できるようにする
				SessionContext session = app_.getSession();
				//選択された文字列を取得する
				string name = base.getRightlValue( 1 );
				//選択された文字列から、Unitを取得する
				Unit unit = getSelectUnit( name );
				//Unitを再度、セッションに格納する
				session.setAttribute( Constant.SESSION_CURRENT_UNIT, unit );
				//選択されたUnitをdbに設定する
				db.Unit = getSelectIndex( name );

				//表示切り替え
				DataSet2( inp_ );

				// Logs after the redraw, so the log shows the values converted to the new unit.
				writeLog();
			}

			return 0;
		}

		/// <summary>
		/// 渡された出力値入力値を画面に表示する
		/// </summary>
		/// <param name="ot">出力値</param>
		/// <param name="inp">入力値</param>
		private void DataSet( float ot, float inp )
		{
			PTGDatabase db = ( PTGDatabase )comStack_.db;

			// getOutput returns the output as text, and the range check below parses that same
			// text.
			string o_result = db.getOutput( ot );

			//オーバーフロー判定
			double res = System.Convert.ToDouble( o_result );
			// Values from -199.97 through 199.97 inclusive are shown; for example "205.00" parses
			// to 205 and shows OVER_FLOW, while "199.97" is displayed as it is.
			if ( -199.97 <= res && 199.97 >= res )
			{
				//範囲内ならば出力値を表示
				base.setMidLabelCaption( 0, db.getOutput( ot ) );
			} else
			{
				//範囲外ならばオーバーフローを表示
				base.setMidLabelCaption( 0, PTGConstant.OVER_FLOW );
			}

			// Input, range values and damping are always redrawn together with the output.
			DataSet2( inp );
		}

		/// <summary>
		/// Input, LRV and URV are all converted with the unit index in db.Unit, so db.Unit must be
		/// set before this runs.
		/// </summary>
		private void DataSet2( float inp )
		{
			string name = "";

			//Server側を取得
			PTGDatabase db = ( PTGDatabase ) comStack_.db;
			//Resource追加
			ResourceManager rm = ( ResourceManager ) app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );

			//Input出力
			base.setMidLabelCaption( 1, db.getInput( db.Unit, inp ) );
			//LRV出力
			base.setMidLabelCaption( 2, db.getLRV( db.Unit ) );
			//URV出力
			base.setMidLabelCaption( 3, db.getURV( db.Unit ) );
			//damp設定オフならば、No、設定オンならば、Yesを表示
			if ( db.conf_damp < 128 )
			{
				// conf_damp below 128 shows text "10208" and 128 or above shows "10254"; for
				// example 127 gives the first and 128 the second.
				base.setMidLabelCaption( 4, rm.GetString( "10208" ) );
			}
			else if ( db.conf_damp >= 128 )
			{
				base.setMidLabelCaption( 4, rm.GetString( "10254" ) );
			}

			//Unitを取得する
			name = base.getRightlValue( 1 );
			// The unit labels of rows 2 and 3 follow the combo text, but only when the combo has a
			// selection.
			if ( name != "" )
			{
				base.setRightLabelCaption( 2, name );
				base.setRightLabelCaption( 3, name );
			}
		}

		/// <summary>
		/// 表示毎にInput、Outputを読み込む
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			bool result = false;

			//接続されていない場合に通信が開始したかどうかのフラグ判定
			SessionContext session = app_.getSession();
			// SESSION_START_COM must hold a bool; true marks the first read after connecting.
			bool start = ( bool ) session.getAttribute( Constant.SESSION_START_COM );
			//初回接続以外(通常)
			if ( start == false )
			{
				// Normal path: collectData2 reads, displays and logs.
				result = collectData2();
			}
			else
			{
				//Progressの表示
				comStack_.showProgress( 3 );

				float outp = 0.0f;
				float inp = 0.0f;
				ulong id;

				// 拡張入力ケーブル操作時は、入力値が切替った事をDevice側に知らせるため
				// 出力値の読込より先にリモートシールの状態確認を実施する
				if ( !comStack_.read_height( true, 1, false, out id ) )
				{
					//取得できない場合は外部入力ケーブルがないと判定する
					app_.setAttribute( Constant.APPLICATION_REMOTE_SEAL, false );
				}
				else
				{
					// The remote-seal flag is stored for the whole application: true when
					// read_height succeeds, false otherwise.
					app_.setAttribute( Constant.APPLICATION_REMOTE_SEAL, true );
				}

				// 出力値の読み込み
				if ( comStack_.readOutput( 1, out id, out outp ) )
				{
					// 入力値の読み込み
					if ( comStack_.readInput( 1, out id, out inp ) )
					{
						// SessionContextにて起動済に設定
						session.setAttribute( Constant.SESSION_START_COM, false );
						// The start flag is cleared only when both reads succeed, so a failed
						// first read keeps this first-connection path for the next call.
						result = true;
					}
				}

				if ( result )
				{
					DataSet( outp, inp );
					ot_ = outp;
					inp_ = inp;

					// The progress bar is closed before logging here and before returning home in
					// the failure branch.
					comStack_.closeProgress();

					writeLog();
				}
				else
				{
					comStack_.closeProgress();
					//回路エラー発生で取得失敗時には
					//メニューではなくホームに移動する
					base.homeNoMsg();
				}
			}

			return result;
		}

		/// <summary>
		/// 出力値入力値の読み込みメソッド
		/// </summary>
		/// <returns></returns>
		protected bool collectData2()
		{
			// Same read as rightButton_Click, but it returns the result and logs all five rows
			// through writeLog.
			bool result = false;

			//ProgressBarを表示
			comStack_.showProgress( 2 );

			ulong id;

			float outp;
			float inp;

			if ( comStack_.readOutput( 1, out id, out outp ) )
				if ( comStack_.readInput( 1, out id, out inp ) )
				{
					DataSet( outp, inp );
					ot_ = outp;
					inp_ = inp;
					result = true;
				}

			//ProgressBarを閉じる
			comStack_.closeProgress();

			if ( result )
			{
				writeLog();
			}

			return result;
		}

		/// <summary>
		/// 出力値入力値の読み込みメソッド
		/// </summary>
		/// <returns></returns>
		protected bool collectData3()
		{
			// Used by timerRenew. It shows the progress bar through the two-argument overload and
			// does no logging itself.
			bool result = false;

			//ProgressBarを表示
			comStack_.showProgress( 2, false );

			float outp = 0.0f;
			float inp = 0.0f;

			ulong id;

			// 出力値の読み込み
			if ( comStack_.readOutput( 1, out id, out outp ) )
				// 入力値の読み込み
				if ( comStack_.readInput( 1, out id, out inp ) )
				{
					DataSet( outp, inp );
					ot_ = outp;
					inp_ = inp;
					result = true;
				}

			comStack_.closeProgress();

			return result;
		}

		/// <summary>
		/// 画面構成を決める
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			//Resource追加
			System.Reflection.Assembly asm = GetType().Assembly;
			// Registers this resource manager as APPLICATION_DEVICE_RESMNG, which the other
			// screens' constructors read back, so this method must run before those screens are
			// created.
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager( ResourceInfo.getResourceName(), asm );
			app_.setAttribute( Constant.APPLICATION_DEVICE_RESMNG, rm );

			//Server側を取得
			PTGDatabase db = ( PTGDatabase ) comStack_.db;
			string sTmpUnit = "";
			string sCurrentUnit = "";
			// Unit類の設定
			Unit unit = new Unit();

			//接続フラグを取得
			SessionContext session = app_.getSession();
			bool start = ( bool ) session.getAttribute( Constant.SESSION_START_COM );
			//通信開始時はUnit情報を更新
			if ( start )
			{
				// On the first display after connecting, the unit list settings are loaded before
				// APPLICATION_UNITS is read below.
				PTGUnitListSetting listSetting = PTGUnitListSetting.GetInstance();
				listSetting.Load();
			}

			//リソースからUnit追加用配列作成
			//Unitを引数にしているのは10274など、単位なしのテキストしか取れないため、
			//Unit類はすべてResourceIDを使用している
			ArrayList list = ( ArrayList ) app_.getAttribute( Constant.APPLICATION_UNITS );
			// Builds one combo entry per unit in list order, so the position of the first matching
			// name equals the index getSelectIndex returns.
			string[] rstr = new string[( list.Count )];
			for ( int i = 0; i < list.Count; i++ )
			{
				if ( "AP".Equals( db.getTypeName() ) )
				{
					rstr[i] = ( ( Unit ) list[i] ).selriniaSubname;
				}
				else
				{
					rstr[i] = ( ( Unit ) list[i] ).selriniaName;
				}
			}

			//Sessionから現在のUnitを取得する
			unit = ( Unit ) session.getAttribute( Constant.SESSION_CURRENT_UNIT );
			//Sessionからの値がnullの場合、初回起動として取り扱いSessionに設定する
			if ( unit == null || unit.selriniaName == null || "".Equals( unit.selriniaName ) )
			{
				//ResourceからUnitを取得
				sTmpUnit = db.getDefaultUnit();
				// With no usable session unit, the device's default unit name is looked up; if it
				// matches nothing, a new empty Unit is stored.
				unit = getSelectUnit( sTmpUnit );
				//Sessionに格納
				session.setAttribute( Constant.SESSION_CURRENT_UNIT, unit );
			}
			else
			{
				//初回起動でなければ、取得したUnitを代入する
				unit = ( Unit ) unit;
			}

			//APならSubnameを、AP以外はnameを表示
			if ( "AP".Equals( db.getTypeName() ) )
			{
				sCurrentUnit = unit.selriniaSubname;
			}
			else
			{
				sCurrentUnit = unit.selriniaName;
			}

			// db.Unit receives the list index of the current unit name, or 0 when no name matches.
			db.Unit = getSelectIndex( sCurrentUnit );

			//Title設定
			title_					= rm.GetString( "10001" );

			base.setTitle( 0, rm.GetString( "10008" ) );
			base.setRightLabelCaption( 0, rm.GetString( "10013" ) );

			//設定切り替え
			base.createRows( 1, rm.GetString( "10009" ),
				RowSetting.ColControl.DataType.label,	//Label
				RowSetting.ColControl.DataType.combobox,	//ComboBox
															//テキストを下記に設定
				rstr
				);
			//カレントは左寄せする用右値で再設定
			base.setRightValue( 1, sCurrentUnit );

			//Output
			base.setTitle( 2, rm.GetString( "10006" ) );
			// Rows 2 and 3 start with the current unit as their right-hand label, and DataSet2
			// later replaces it with the combo text.
			base.setRightLabelCaption( 2, sCurrentUnit );

			//Input
			base.setTitle( 3, rm.GetString( "10010" ) );
			base.setRightLabelCaption( 3, sCurrentUnit );

			//Damp
			base.setTitle( 4, rm.GetString( "10145" ) );
			//ダンプに切り替えた時に必要
			base.createRows( 5, "",
				RowSetting.ColControl.DataType.label,	//Label
				RowSetting.ColControl.DataType.button	//Button
			);
			//テキストを下記に設定
			base.setRightValue( 5, rm.GetString( "10336" ) );

			//cmdButtonを空にする
			cmdButton_ = new String[4] { "", "", "", "" };

			// Returns false, and rows 1 and 5 are built by createRows with a combo box and a
			// button.
			return false;
		}

		/// <summary>
		/// 画面上部の「？」クリック時処理
		/// </summary>
		public override void dispManual()
		{
			//説明書ファイルパスの取得
			string path = getFilePath( PTGConstant.DEVICE_PTG );

			//説明書ファイルの表示
			base.manualShow( path, Constant.MANUAL_SUMMARY );
		}

		/// <summary>
		/// 画面の表示内容をログに出力する
		/// </summary>
		private void writeLog()
		{
			//セッションクラスからログクラスを取得
			SessionContext session = app_.getSession();
			// Logs five rows as "title caption unit" groups separated by commas, and row 1 uses
			// the combo text as its unit.
			LogOut log 	= ( LogOut ) session.getAttribute( Constant.SESSION_LOG_OBJECT );

			//DBのタグ値を入力
			log.Tag		= comStack_.db.id;

			//ログ出力
			//画面タイトル（メニュー）
			//グラフ用 Pressure
			//Output 15.0000 inH2O
			//Input 15.0000 inH2O
			//Dumping No
			log.write_log(
				base.Title,
				base.getTitle( 0 ) + " " + base.getMidLabelCaption( 0 ) + " " + base.getRightLabelCaption( 0 ) + ", " +
				base.getTitle( 1 ) + " " + base.getMidLabelCaption( 1 ) + " " + base.getRightlValue( 1 ) + ", " +
				base.getTitle( 2 ) + " " + base.getMidLabelCaption( 2 ) + " " + base.getRightLabelCaption( 2 ) + ", " +
				base.getTitle( 3 ) + " " + base.getMidLabelCaption( 3 ) + " " + base.getRightLabelCaption( 3 ) + ", " +
				base.getTitle( 4 ) + " " + base.getMidLabelCaption( 4 )
			);
		}

		/// <summary>
		/// 画面の表示内容をログに出力する
		/// </summary>
		private void writeLog2()
		{
			//セッションクラスからログクラスを取得
			SessionContext session = app_.getSession();
			// Logs only rows 0 and 1, the subset rightButton_Click and timerRenew use.
			LogOut log = ( LogOut ) session.getAttribute( Constant.SESSION_LOG_OBJECT );

			//DBのタグ値を入力
			log.Tag = comStack_.db.id;

			//ログ出力
			//画面タイトル（メニュー）
			//Output 15.0000 inH2O
			//Input 15.0000 inH2O
			log.write_log(
				base.Title,
				base.getTitle( 0 ) + " " + base.getMidLabelCaption( 0 ) + " " + base.getRightLabelCaption( 0 ) + ", " +
				base.getTitle( 1 ) + " " + base.getMidLabelCaption( 1 ) + " " + base.getRightlValue( 1 )
			);
		}


		/// <summary>
		/// 自動更新工程（適宜、再定義すること）
		/// </summary>
		public override void timerRenew()
		{
			// writeLog2 runs even if collectData3 failed, and then logs the values shown before.
			collectData3();

			//画面の表示内容をログに出力する
			writeLog2();
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}
		public override int btnSetting_Click(int index)
		{
			return 0;
		}
		public override int btnSummary_Click(int index)
		{
			return 0;
		}
		public override int btnView_Click(int index)
		{
			return 0;
		}
		#region Others
		/// <summary>
		/// 表示名称からDBに格納するIndexを検索
		/// </summary>
		/// <param name="slctName">表示名称</param>
		/// <returns>DBに格納するIndex値を返却、無ければ「0」を返却</returns>
		private int getSelectIndex( string slctName )
		{
			// Returns the first index whose name equals slctName; with units [Pa, kPa, MPa], "kPa"
			// gives 1, while "psi" gives 0, the same as the first unit.
			int index = 0;
			string name = "";

			ArrayList list = ( ArrayList ) app_.getAttribute( Constant.APPLICATION_UNITS );
			PTGDatabase db = ( PTGDatabase ) comStack_.db;

			// The type check repeats for each element, so AP devices compare against subnames
			// throughout.
			for ( int i = 0, count = list.Count; i < count; i++ )
			{
				//AP機能の場合にはサブネームの検索を行う
				if ( "AP".Equals( db.getTypeName() ) )
				{
					name = ( ( Unit ) list[i] ).selriniaSubname;
				}
				else
				{
					name = ( ( Unit ) list[i] ).selriniaName;
				}

				if ( name == slctName )
				{
					//表示と一致したIndexを格納して抜ける
					index = i;
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// 表示名称からDBに格納するUnitを検索
		/// </summary>
		/// <param name="slctName">表示名称</param>
		/// <returns>一致したUnitを返却、無ければ新規のUnitを返却</returns>
		private Unit getSelectUnit( string slctName )
		{
			// Starts with a new Unit, so an unmatched name returns an empty Unit instead of null.
			Unit unit = new Unit();
			string name = "";

			ArrayList list = ( ArrayList ) app_.getAttribute( Constant.APPLICATION_UNITS );
			PTGDatabase db = ( PTGDatabase ) comStack_.db;

			for ( int i = 0, count = list.Count; i < count; i++ )
            {
				//AP機能の場合にはサブネームの検索を行う
				if ( "AP".Equals( db.getTypeName() ) )
				{
					name = ( ( Unit ) list[i] ).selriniaSubname;
				}
				else
				{
					name = ( ( Unit ) list[i] ).selriniaName;
				}

				if ( name == slctName )
				{
					//表示と一致したUnitを格納して抜ける
					unit = ( Unit ) list[i];
					break;
				}
			}

			return unit;
		}
		#endregion
	}
}
