using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;

namespace Selrinia.PTG.form
{
	/// <summary>
	/// PTGTAG の概要の説明です。
	/// </summary>
	public class PTGTAG : SeparateSetting
	{
		/// <summary>
		/// リソース
		/// </summary>
		private ResourceManager rm;

		/// <summary>
		/// ログクラスを作成します。
		/// </summary>
		private LogOut log;

		/// <summary>
		/// 機能: コンストラクタ
		/// 引数: なし
		/// 戻値: なし
		/// </summary>
		public PTGTAG()
		{
			// The device resource manager must already be stored in the application before this
			// screen is constructed.
			rm = ( ResourceManager ) app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG );
			//ログのインスタンス取得
			log = LogOut.GetInstance();
		}
		/// <summary>
		/// 機能: 画面を表示する
		/// 引数: なし
		/// 戻値: bool  動作結果[true:成功][false:失敗]
		/// </summary>
		public override bool show()
		{
			return false;
		}
		/// <summary>
		/// 機能: 「cmdButton」が押されたときのイベント
		/// 引数: args  イベント引数            
		/// 戻値: なし
		/// </summary>
		public override int cmdButton_Click( int index )
		{
			int flag = index;

			// HOME
			if ( flag == 0 )
			{
				// preCheck returns 0 when the tag text is unchanged or the user confirms leaving;
				// otherwise the screen stays.
				if ( preCheck( 0 ) == 0 )
				{
					base.prevMenu();
					return 1;
				}
				return 0;
			}
			// READ
			if ( flag == 1 )
			{
				// Reading would overwrite an edited tag, so the user is asked first when the text
				// differs from the device tag.
				if ( preCheck( 1 ) == 0 )
				{
					collectdata1();
				}
			}
			// WRITE
			else if ( flag == 2 )
			{
				if ( checkInput() )
				{
					// The ID is written upper-cased and trimmed, the same text checkInput validates.
					writeTag( base.getMidValue( 1 ).ToUpper().Trim() );
				}
			}
			// NON VOL
			else if ( flag == 3 )
			{
				base.nonVol();
			}

			return 0;
		}
		/// <summary>
		/// 機能: 真ん中AInputのButton_Clickイベントメソッドで押されたときのイベント
		/// 引数: args  イベント引数　
		/// 戻値: なし
		/// </summary>
		public override int midButton_Click( int index )
		{
			return 0;
		}

		/// <summary>
		/// 機能: 真ん中AInputのCombobox_Clickイベントメソッドで押されたときのイベント
		/// 引数: args  イベント引数　
		/// 戻値: なし
		/// </summary>
		public override int midCombobox_Change( int index )
		{
			return 0;
		}

		/// <summary>
		/// 機能: 右側BInputのButton_Clickイベントメソッドで押されたときのイベント
		/// 引数: args  イベント引数　
		/// 戻値: なし
		/// </summary>
		public override int rightButton_Click( int index )
		{

			// Index 3 calls show, which does nothing on this screen and returns false.
			if ( index == 3 )
				//自動更新
				show();

			return 0;
		}

		/// <summary>
		/// 機能: 右側BInputのCombobox_Changeイベントメソッドで変更されたときのイベント
		/// 引数: args  イベント引数　
		/// 戻値: なし
		/// </summary>
		public override int rightCombobox_Change( int index )
		{
			return 0;
		}

		/// <summary>
		/// 機能: homeボタンが押された
		/// 引数: index 押されたボタンの位置
		/// 戻値: なし
		/// </summary>
		public override int btnHome_Click( int index )
		{
			return preCheck( 0 );
		}

		/// <summary>
		/// 機能: SETTINGボタンが押された
		/// 引数: index 押されたボタンの位置
		/// 戻値: なし
		/// </summary>
		public override int btnSetting_Click( int index )
		{
			return preCheck( 0 );
		}
		/// <summary>
		/// 機能: SUMMARYボタンが押された
		/// 引数: index 押されたボタンの位置
		/// 戻値: なし
		/// </summary>
		public override int btnSummary_Click( int index )
		{
			return preCheck( 0 );
		}
		/// <summary>
		/// 機能: VIEWボタンが押された
		/// 引数: index 押されたボタンの位置
		/// 戻値: なし
		/// </summary>
		public override int btnView_Click( int index )
		{
			return preCheck( 0 );
		}

		/// <summary>
		/// 機能: 変数へ通信で取得したデータを代入する。
		/// 引数: なし
		/// 戻値: なし
		/// </summary>
		private void DataSet()
		{
			SfnDatabase db			= comStack_.db;
			// TrimEnd with an empty array removes trailing white space, so padding in the stored
			// tag is not shown.
			base.setMidValue( 1, db.id.TrimEnd( new char[0] ) );

			writeLog();
		}
		/// <summary>
		/// 表示毎にタグを表示する
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			DataSet();
			return true;
		}

		/// <summary>
		/// 機能: タグの読み込み
		/// 引数: なし
		/// 戻値: bool  動作結果[true:成功][false:失敗]
		/// </summary>
		private bool collectdata1()
		{
			bool res				= false;
			PTGDatabase db = ( PTGDatabase ) comStack_.db;
			ulong id;

			//通信モード取得
			int comMode = comStack_.Mode;

			//ProgressBarを表示
			comStack_.showProgress( 1 );

			// Mode 1 reads only the tag and mode 0 reads the basic database; any other mode counts
			// as success without a read and redisplays the stored tag.
			if ( comMode == 1 )
			{
				if ( comStack_.readId( true, 1, out id ) )
					res = true;
			}
			else if ( comMode == 0 )
			{
				if ( comStack_.readBasicDatabase( true, 1, out id ) )
					res = true;
			}
			else
			{
				res = true;
			}

			//ProgressBarを閉じる
			comStack_.closeProgress();

			if ( res )
			{
				DataSet();
			}

			return res;
		}


		/// <summary>
		/// 機能: 画面の作成
		/// 引数: なし
		/// 戻値: bool  動作結果[true:成功][false:失敗]
		/// </summary>
		public override bool designDisplay()
		{
			title_					= rm.GetString( "10054" );

			base.createRows( 1, "",
				RowSetting.ColControl.DataType.text,				//AInput用
				RowSetting.ColControl.DataType.label					//BInput用
			);

			base.setTitle( 0, rm.GetString( "10084" ) );
			base.setTitle( 2, rm.GetString( "10294" ) );
			base.setTitle( 3, rm.GetString( "10295" ) );
			base.setTitle( 4, rm.GetString( "10333" ) );
			base.setTitle( 5, rm.GetString( "10334" ) );

			cmdButton_ = new String[4] { 
											rm.GetString( "10038" ),				//HOME
											rm.GetString( "10039" ),				//READ
											rm.GetString( "10040" ),				//WRITE
											rm.GetString( "10041" )					//NV
										};

			return false;
		}

		/// <summary>
		/// 機能: タグの書き込み
		/// 引数: string	書き込むタグ
		/// 戻値: なし
		/// </summary>
		private void writeTag( string id )
		{

			// The second button is the default, so pressing Enter declines the write; both answers
			// are logged.
			if ( CommonCommand.QuestionMessage( rm.GetString( "10078" ), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				log.write_log( Title, rm.GetString( "10078" ) + ", " + rm.GetString( "10079" ) );
				comStack_.showProgress( 1 );

				ulong res;

				comStack_.writeId( 1, id, out res );

				comStack_.closeProgress();

				// The display is refreshed only when writeId reports 0; on any other code the
				// edited text stays unchanged.
				if ( res == 0 )
				{
					//データ設定
					DataSet();
				}
			}
			else
			{
				//「NO」の場合
				log.write_log( Title, rm.GetString( "10078" ) + ", " + rm.GetString( "10080" ) );
			}
		}

		/// <summary>
		/// 機能:  事前チェック
		/// 引数:  msgNo:メッセージ番号
		/// 戻値:  int 0:OK, 1:NG
		/// </summary>
		private int preCheck( int msgNo )
		{
			int res = 0;

			SfnDatabase db			= comStack_.db;

			//デフォルト値と入力値が「違う」場合に確認ダイアログを表示する
			if ( !db.id.TrimEnd( new char[0] ).Equals( base.getMidValue( 1 ) ) )
			{
				// A differing tag means unsaved edits; the answer to the prompt decides whether
				// the action may continue.
				return CheckMsg( msgNo );
			}

			return res;
		}

		/// <summary>
		/// 機能:  チェック
		/// 引数:  msgNo:メッセージ番号
		/// 戻値:  int 0:OK, 1:NG
		/// </summary>
		private int CheckMsg( int msgNo )
		{
			int result = 0;

			string msg = "";

			switch ( msgNo )
			{
				case 0 :
					msg = rm.GetString( "10165" );
					break;
				case 1 :
					msg = rm.GetString( "10341" );
					break;
				// Any msgNo other than 0 or 1 leaves msg empty, so the prompt shows no text.
				default :
					break;
			}

			if ( CommonCommand.QuestionMessage( msg, "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				log.write_log( title_, msg + ", " + rm.GetString( "10079" ) );
			}
			else
			{
				// Answering No returns 1, which callers treat as a reason to stay on the screen.
				result = 1;
				log.write_log( title_, msg + ", " + rm.GetString( "10080" ) );
			}

			return result;
		}

		/// <summary>
		/// 機能: チェック
		/// 引数: なし
		/// 戻値: bool true:OK, false:NG
		/// </summary>
		private bool checkInput()
		{
			bool res				= false;
			string message			= "";
			//入力文字列取得
			string id				= base.getMidValue( 1 ).ToUpper().Trim();

			//文字列が8バイト以下
			if ( StringUtil.encode().GetByteCount( id ) > 8 )
			{
				// The 8-byte limit is counted in the encoding from StringUtil.encode, so
				// characters that take more than one byte reduce the number of characters allowed.
				message = rm.GetString( "10264" );
			}
			else
			{
				//チェックを行う
				string checkStr = id;
				string kinshiMoji;

				// The length check comes first; text that is both too long and has disallowed
				// characters reports only the length error.
				if ( !Check.checkHankakuEisu( checkStr, out kinshiMoji ) )
				{
					//半角英数で入力してください
					message = rm.GetString( "10257" );
				}
				else
				{
					res = true;
				}
			}

			if ( !res )
			{
				CommonCommand.ErrorMessage( message, "" );
				log.write_log( Title, message + ", " + rm.GetString( "10232" ) );
			}

			return res;
		}

		/// <summary>
		/// 機能: 「？」ボタンが押されたイベントメソッド。説明書を表示する
		/// 引数: なし            
		/// 戻値: なし
		/// </summary>
		public override void dispManual()
		{
			//説明書ファイルパスの取得
			string path = getFilePath( PTGConstant.DEVICE_PTG );

			//説明書ファイルの表示
			base.manualShow( path, Constant.MANUAL_TAG );
		}
		/// <summary>
		/// 画面の表示内容をログに出力する
		/// </summary>
		private void writeLog()
		{
			//ログ出力
			log.write_log( Title,base.getMidLabelCaption( 1 ) + " " + base.getMidValue( 1 ) );
		}
		
		/// <summary>
		/// 自動更新工程（適宜、再定義すること）
		/// </summary>
		public override void timerRenew()
		{
		}
	}
}
