/*
 * Runs the write-protect screen for the GTX device. designDisplay builds a single screen page with
 * labels, one pulldown filled from the session combo list for write protect, and four command
 * buttons. collectdata and the read button pull the flag from the device through the communication
 * object, then setData maps the stored hardware and software codes onto the label and pulldown and
 * writeLog records what is shown. The send button converts the pulldown choice back to a code and
 * writes it to the device. Back and the navigation buttons go through preCheck, which asks for
 * confirmation only when the pulldown differs from the stored software value.
 */
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
namespace Selrinia.GTX.form
{
	public class GTXProtection : GTXForm
	{
		private ResourceManager rm_;
		private LogOut log_;
		private GTXDatabase db_;
		private GTXCommunication com_;
		private SessionContext session_;

		public GTXProtection()
		{
			// The resource manager, session and logger come from the application object, so these
			// must be available before the form is constructed.
			rm_	= (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			session_	= app_.getSession();
			log_ = LogOut.GetInstance();
		}

		#region "<< override methods >>"

		// 画面定義情報を作成する
		public override bool designDisplay() 
		{
			// designDisplay is where com_ and db_ are bound, so every later method that uses them
			// depends on it having run first.
			com_ = (GTXCommunication) comStack_;
			db_	= ( GTXDatabase ) comStack_.db;

			title_ = rm_.GetString("10452");

			ScreenControl	oScr;
			ArrayList		oarraylist	= new ArrayList();

			oScr = GetInstance();

			//ラベル定義
			oScr.LabelList[0] = new ColControl(true,    true,   0,    rm_.GetString("10453"),           0, null, false, "0", "" , "" , "" ,"" , 0);
			oScr.LabelList[1] = new ColControl(true,    true,   0, " "+ rm_.GetString("10454"),           0, null, false, "0", "" , "" , "" ,"" , 0);
			oScr.LabelList[2] = new ColControl(true,    true,   0, " "+ rm_.GetString("10455"),           0, null, false, "0", "" , "" , "" ,"" , 0);
			// This label starts empty and is filled by setData with the text for the hardware
			// write-protect code.
			oScr.LabelList[3] = new ColControl(true,    true,   0,    ""                               ,  0, null, false, "0", "" , "" , "" ,"" , 0);

			//プルダウン定義
			string [ ] list_string;
			// The same combo list is used for the pulldown choices and, in setData, for the
			// hardware label text, so both display values from one list.
			list_string = db_.getSessionComboList( GTXConstant.APPLICATION_WRITE_PROTECT );
			oScr.PullDownList[0] = new ColControl(true, true, 0,  "", 0 , list_string ,false,"","","","","",0);

			//ボタン定義
			oScr.CmdButtonList[0] = new ColControl(true,    true,   1,    rm_.GetString("10038"),         0,     null,   false,   "","","","","", 0.0f);
			oScr.CmdButtonList[1] = new ColControl(true,    true,   1,    rm_.GetString("10039"),         0,     null,   false,   "","","","","", 0.0f);
			oScr.CmdButtonList[2] = new ColControl(true,    true,   1,    rm_.GetString("10040"),         0,     null,   false,   "","","","","", 0.0f);
			oScr.CmdButtonList[3] = new ColControl(true,    true,   1,    rm_.GetString("10041"),         0,     null,   false,   "","","","","", 0.0f);

			oarraylist.Add(oScr);

			// Only one page is built, so page 0 is the only valid index into alScreenObject.
			alScreenObject = oarraylist;

			// 初期表示用
			page = 0;
			screenControl = (ScreenControl)alScreenObject[page];
			return true;
		}


		// 画面の初期情報を取得
		public override bool collectdata() 
		{
			bool ret = true;

			// A device read happens only when db_ does not already hold the flag; either way the
			// screen is then filled from db_.
			if( db_.wp_readflg == false ) {
				ret = readData();
			}

			// On a failed read, nothing is shown or logged and false is returned.
			if( ret ) {
				setData();
				writeLog();
			}
			return ret;
		}

		//データ表示
		public override bool show() 
		{
			return true;
		}

		//値が変更したら
		public override int selectChange(int index) 
		{
			return 0;
		}

		// メニューボタンクリック時の処理
		public override int btnMenu_Click(int index) 
		{
			return 0;
		}

		// コマンドボタンクリック時の処理
		public override int btnCommand_Click(int index) 
		{
			int ret = 0;

			bool sts = false;
			// Only the back case sets ret to 1, and only after navigation was allowed; the other
			// buttons always return 0.
			switch( index ) {
				case 0:	//戻る
					if( preCheck(0) == 0) {
						prevMenu();
						ret  = 1;
					}
					break;

				case 1:	//読込
					if( preCheck(1) == 0) {
						sts = readData();
						if(sts){
							setData();
							writeLog();
						}
					}
					break;

				case 2:	//送信
					// Sending asks for confirmation every time, even when the pulldown is
					// unchanged.
					if( CheckMsg(rm_.GetString("10205")) == 0 ) {
						sts = sendData();
						if( sts ) {
							writeLog();
						}
					}
					break;

				// This case runs without any confirmation dialog, and its result is not used.
				case 3:	//不揮発
					sts = nonVol();
					break;
			}
			return ret;
		}

		// ＨＯＭボタンクリック時の処理
		public override int btnHome_Click(int index) 
		{
			// preCheck(0) returns 0 when nothing changed or the user confirmed leaving, and 1 when
			// the user declined, so the navigation buttons share one guard.
			return preCheck( 0 );
		}

		//概要表示ボタンクリック時
		public override int btnSummary_Click(int index) 
		{
			return preCheck( 0 );
		}

		//動作設定ボタンクリック時
		public override int btnSetting_Click(int index)
		{
			return preCheck( 0 );
		}

		//動作確認ボタンクリック時
		public override int btnView_Click(int index)
		{
			return preCheck( 0 );
		}

		// ユーザーズマニュアル表示
		public override void dispManual() 
		{
			//デバイス毎に異なる
			string filepath = getFilePath( Selrinia.Comm.SFCabst.Constant.DEVICE_GTX );
			
			//ユーザーズマニュアル表示
			this.manualShow( filepath, GTXConstant.MANUAL_WRITE_PROTECT );
		}

		// InputPad用情報をセットする
		public override void setInputPadInfo(int index) 
		{
		}

		#endregion

		//*****************************************************************************
		// <<private methods>>
		//*****************************************************************************

		//============================================================================= 
		//書込み禁止モードの読込
		//============================================================================= 
		private bool readData() 
		{
			bool ret = false;
			//プログレス表示開始
			com_.showProgress(1);
			ulong err;
			// The error code in err is not examined; only the boolean result decides whether the
			// caller fills the screen.
			ret = com_.read_write_protect_flg( false, 1, out err );
			//プログレス表示終了
			com_.closeProgress();

			return ret;
		}

		//============================================================================= 
		//書込み禁止モードの送信
		//============================================================================= 
		private bool sendData() 
		{
			bool rtn = true;
			int data ;
			// The data sent is the combo code for the current pulldown index, not the index
			// itself.
			getData( out data );

			//プログレス表示開始
			com_.showProgress(1);

			ulong err;
			// Progress is closed after the call whether it succeeded or failed.
			if ( ! com_.set_sw_write_protect_flg( 1, data, out err ) ){
				rtn = false;
			}
			//プログレス表示終了
			com_.closeProgress();

			return rtn;
		}

		//============================================================================= 
		//読込、送信後のログの出力処理
		//============================================================================= 
		private void writeLog() 
		{
			StringBuilder sb = new StringBuilder();
			// The log line reads as label 0, label 1 with the selected pulldown text, then label 2
			// with the hardware label text; Listindex must be a valid index into ListItem for this
			// to work.
			sb.Append(screenControl_.LabelList[0].Value).Append(", ")
				.Append(screenControl_.LabelList[1].Value).Append(" ")
				.Append(screenControl_.PullDownList[0].ListItem[screenControl_.PullDownList[0].Listindex]).Append(", ")
				.Append(screenControl_.LabelList[2].Value).Append(" ")
				.Append(screenControl_.LabelList[3].Value);
			log_.write_log( base.Title, sb.ToString() );
		}

		//============================================================================= 
		public ScreenControl GetInstance()
		{
			ScreenControl obj = new ScreenControl();

			obj.LabelList	= new ColControl[5];
			obj.PullDownList	= new ColControl[1];
			obj.CmdButtonList = new ColControl[4];

			return obj;
		}

		//前の画面へ
		private void prevMenu()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, (object)NextDisplayForm.nextFunctionMenu);
		}

		//============================================================================= 
		//画面へセットする処理
		//============================================================================= 
		private void setData() 
		{
			//ハードウェア書込み禁止有無
			int wpcode = db_.getHardWP();
			//ソフトウェア書込み禁止スイッチ
			int wpcode_sw = db_.getSoftWP();

			//ハードウェア書込み禁止スイッチ の表示値
			string [ ] list_string;
			list_string = db_.getSessionComboList( GTXConstant.APPLICATION_WRITE_PROTECT );
			// getComboIndex turns a stored code into a position in the list, and that position
			// indexes list_string to get the label text.
			int listindex = db_.getComboIndex( GTXConstant.APPLICATION_WRITE_PROTECT , wpcode );
			screenControl_.LabelList[3].Value =  list_string[ listindex ];

			//ソフトウェア書込み禁止スイッチ のプルダウン
			int comboIndex = db_.getComboIndex( GTXConstant.APPLICATION_WRITE_PROTECT ,wpcode_sw );
			// Selecting the software code in the pulldown makes checkChange report no change until
			// the user picks something else.
			screenControl_.PullDownList[0].Listindex = comboIndex;
		}

		//============================================================================= 
		//画面の値を取得する処理
		//============================================================================= 
		private void getData(out int data) 
		{
			// getComboCode is the reverse of getComboIndex used in setData, turning the selected
			// position back into a stored code.
			data = db_.getComboCode( GTXConstant.APPLICATION_WRITE_PROTECT, screenControl_.PullDownList[0].Listindex );
		}

		//変更チェック
		private bool checkChange() 
		{
			bool rtn = false;
			int text_pullList = db_.getComboCode( GTXConstant.APPLICATION_WRITE_PROTECT , screenControl_.PullDownList[0].Listindex );
			// The pulldown's code is compared with the software value in db_; for example, if db_
			// holds the same code the pulldown shows, rtn stays false.
			if( ( db_.getSoftWP() != text_pullList ) ) {
				rtn = true;
			}
			return rtn;
		}

		//============================================================================= 
		//メッセージ表示処理
		//============================================================================= 
		private int preCheck( int msgNo ) {
			int ret  = 0;
			bool isChange = true;
			isChange = checkChange();
			// With no change the dialog is skipped and 0 is returned, so leaving proceeds
			// directly.
			if( isChange ) {
				ret = CheckMsg( msgNo );
			}
			return ret;
		}
		private int CheckMsg(string msg) {
			int ret  = 0;
			//確認ダイアログを表示する
			DialogResult result = CommonCommand.QuestionMessage( msg ,"", MessageBoxDefaultButton.Button2 );
			// Both answers are logged with the message text, and any result other than Yes counts
			// as cancel and returns 1.
			if( result == DialogResult.Yes ) {
				log_.write_log( title_ , msg + ", " + rm_.GetString("10079") );
				//処理を続行
			}
			else {
				ret  = 1;
				log_.write_log( title_ , msg + ", " + rm_.GetString("10080") );
				//処理を中断
			}
			return ret;
		}
		private int CheckMsg( int msgNo ) {
			string msg = "";
			// msgNo 0 chooses the leave-screen message and 1 the read message; any other value
			// passes an empty message to the dialog.
			switch ( msgNo ) {
				case 0:
					msg  = rm_.GetString("10165");
					break;
				case 1:
					msg  = rm_.GetString("10341");
					break;
			}
			return CheckMsg( msg );
		}

		//============================================================================= 
		// 機能概要： 戻る処理
		//============================================================================= 
		public override int checkBack()
		{
			return 0;
		}
	}
}
