/*
 * Displays the device's software version on a screen with two rows and a single labelled command
 * button. designDisplay fills row 0 through DataSet from whatever sw_ver the database already
 * holds, gives row 1 a fixed caption, and logs the screen. The Read button re-reads the basic
 * database under a progress bar and refreshes row 0 only if that read succeeds. Both resource
 * managers come from the application context in the constructor, so they must be registered before
 * this screen is created.
 */
using System;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.PTG;

namespace Selrinia.PTG.form
{
	/// <summary>
	/// PTGSWVersion の概要の説明です。
	/// </summary>
	public class PTGSWVersion : SeparateSetting
	{
		private const string SFCⅢ_COMMON = "0.30";
		private const string SFCⅢ_PTG = "0.30";

		/// <summary>
		/// rm supplies this device's screen texts, while rms is the other registered resource
		/// manager and supplies only the fixed row-1 caption "00158".
		/// </summary>
		private ResourceManager rm;
		private ResourceManager rms;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PTGSWVersion()
		{
			//実行時はこの中が動く
			rm = ( ResourceManager ) app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			rms = ( ResourceManager ) app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG );
		}
		/// <summary>
		/// 通信起動
		/// </summary>
		/// <returns>処理結果</returns>
		public override bool show()
		{
			// Returns false without any communication; the version is read only when the Read
			// button is pressed.
			return false;
		}

		/// <summary>
		/// 画面下部のボタンクリック時処理
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>処理結果</returns>
		public override int cmdButton_Click( int index )
		{
			// Only HOME returns 1, after moving back to the previous menu; every other index,
			// including Write and Nonvolatile, does nothing and returns 0.
			int result			= 0;

			switch ( index ) 
			{
				// HOMEボタンクリック
				case 0:
					base.prevMenu();
					result = 1;
					break;
				// Readボタンクリック
				case 1:
					// writeLog runs even when the read fails, so the log then records the row-0
					// value that was shown before.
					collectdata1();
					writeLog();
					break;
				// Writeボタンクリック
				case 2:
					break;
				// Nonvolatileボタンクリック
				case 3:
					break;
				default:
					break;
			}
			return result;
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
			return 0;
		}

		/// <summary>
		/// 右部のコンボボックス変更時処理
		/// </summary>
		/// <param name="index">コンボボックスのインデックス</param>
		/// <returns>処理結果</returns>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}
		
		/// <summary>
		/// 表示毎の読み込み
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>
		/// バージョン情報の読み込み
		/// </summary>
		/// <returns></returns>
		private bool collectdata1()
		{
			bool result = false;

			//ProgressBarを表示
			comStack_.showProgress( 1 );

			ulong id;

			// 読み込む情報がない為、必要な情報だけを取得
			if ( comStack_.readBasicDatabase( true, 1, out id ) )
			{
				// The display is refreshed only after a successful read, so a failed read leaves
				// the previous version text on screen.
				DataSet();
				result = true;
			}

			//ProgressBarを閉じる
			comStack_.closeProgress();

			return result;
		}

		private void DataSet()
		{
			// The cast needs the active database to be a PTGDatabase, because getVersion formats
			// the raw sw_ver value for display.
			PTGDatabase db = ( PTGDatabase ) comStack_.db;
			base.setMidLabelCaption( 0, db.getVersion( comStack_.db.sw_ver ) );
			base.setMidAlign( 0, 0 );
		}

		/// <summary>
		/// 画面構成を決める
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			//Title設定
			title_					= rm.GetString( "10069" );

			base.setTitle( 0, rm.GetString( "10162" ) );

			// No read has happened yet at this point, so row 0 shows the version the database held
			// from earlier communication.
			DataSet();

			base.setTitle( 1, rm.GetString( "10163" ) );

			base.setMidLabelCaption( 1, rms.GetString( "00158" ) );
			base.setMidAlign( 1, 0 );

			//ログ出力
			writeLog();

			//ボタンの名称
			cmdButton_ = new String[4] { rm.GetString( "10038" ), "", "", "" };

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
			base.manualShow( path, Constant.MANUAL_SWVERSION );
		}
		
		#region ページ遷移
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
		#endregion

		/// <summary>
		/// 画面の表示内容をログに出力する
		/// </summary>
		private void writeLog()
		{
			SessionContext session = app_.getSession();
			//セッションクラスからログクラスを取得
			LogOut log	= ( LogOut ) session.getAttribute( Constant.SESSION_LOG_OBJECT );
			// Builds the log line as "title0 caption0, title1 text", and row 1 uses the same
			// "00158" resource text that designDisplay put on screen.
			string l_str = base.getTitle( 0 ) + " " + base.getMidLabelCaption( 0 ) + ", ";
			l_str = l_str + base.getTitle( 1 ) + " " + rms.GetString( "00158" );
			//DBのタグ値を入力
			log.Tag = comStack_.db.id;
			//ログ出力
			log.write_log(
				base.Title, l_str
			);
		}

		/// <summary>
		/// 自動更新工程（適宜、再定義すること）
		/// </summary>
		public override void timerRenew()
		{
		}
	}
}
