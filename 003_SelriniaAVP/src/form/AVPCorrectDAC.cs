/*
 * Shows the DAC correction entry screen, which offers two choices. Each choice asks for
 * confirmation, switches the device into an output mode through the communication stack and, on
 * success, stores in the session which correction form comes next. Menu index 1 sends mode
 * argument 0 and selects displayCorrectDAC0, and index 2 sends 1 and selects displayCorrectDAC100.
 * The back command stores the travel transmitter display instead, and the other command calls
 * nonVol. designDisplay fills the screen control that the constructor builds, so it has to run
 * after construction.
 */
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPCorrectDAC の概要の説明です。
	/// </summary>
	public class AVPCorrectDAC : AVPTravelTransmissiorForm
	{
		private ResourceManager rm;
		private LogOut log;
		private SessionContext session;
		private ScreenControl sc;
		/// <summary>
		/// Set by correctOutput from comStack_ and null until that method first runs.
		/// </summary>
		private AVPCommunication com;

		public AVPCorrectDAC()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			session = app_.getSession();
			
			// Gives two buttons, two command buttons and three labels. designDisplay replaces the
			// buttons and command buttons, while the labels keep these placeholder settings.
			sc=GetInstance();
		}

		public override bool show()
		{
			return false;
		}

		public override bool collectdata()
		{
			//DAC補正のため何もしない
			return true;
		}

		public override void dispManual()
		{
			string manualDir = getFilePath( AVPConstant.DEVICE_AVP ) ;
			manualShow( manualDir, AVPConstant.MANUAL_CORRECT_DAC ) ;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10529");
			
			System.Collections.ArrayList objectList =new System.Collections.ArrayList();
			
			//				           enable
			//                         visible
			sc.ButtonList[0] = new ColControl(true,true,1,rm.GetString("10531"),0,null,false,"0" 
											  ,"","","","",0);
			sc.ButtonList[1] = new ColControl(true,true,1,rm.GetString("10532"),0,null,false,"0" 
											  ,"","","","",0);

			sc.CmdButtonList[0] = new ColControl(true,true,1,rm.GetString("10038"),0,null,false,"0" 
												 ,"","","","",0);

			sc.CmdButtonList[1] = new ColControl(true,true,1,rm.GetString("10041"),0,null,false,"0" 
												 ,"","","","",0);


			// The screen has a single page, so the list has one entry and page 0 selects it.
			objectList.Add(sc);

			alScreenObject = objectList;
			page     = 0 ;
			screenControl = (ScreenControl) alScreenObject[page];

			return false;		
		}

		public override int btnMenu_Click( int index)
		{
			int		ret = index ;		
			switch( index )
			{
					///////////////////////////////////////////
					//コマンドボタン（１／０ｍＡ出力）の場合//
					/////////////////////////////////////////
				case 1:
					dispAny1();
					break;
					///////////////////////////////////////////
					//コマンドボタン（２０／１００ｍＡ出力）の場合//
					/////////////////////////////////////////
				case 2:
					dispAny2();
					break;
			}
			// Returns 0 for every index, whether or not a choice ran or succeeded.
			return	0 ;
		}
		
		public override int btnCommand_Click( int index)
		{
			int		ret = index ;		
			switch( index )
			{      
					///////////////////////////////////////////
					//戻るボタンの場合
					/////////////////////////////////////////
				case 1:
					dispBack();
					// Only the back command returns 1; every other index, including 2 after
					// nonVol, falls through to 0.
					return 1;
					//////////////////////////////////////
					//ファイルへ出力はアクションされない//
					//////////////////////////////////////

				case 2:
					//ファイルに待避
					nonVol();
					break;
			}
			return 0 ;
		}
		
		private void dispAny1()
		{
			string message = rm.GetString("10533");
			// Button2 makes Cancel the default, so pressing Enter does not start the mode change.
			if (CommonCommand.QuestionMessage( message, "", System.Windows.Forms.MessageBoxButtons.OKCancel,
				System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2 )==System.Windows.Forms.DialogResult.OK)
			{
				log.write_log( title_, message + ", " + rm.GetString("10630") );

				//DACのオフセットスパン補正を行うための入力設定を行う。
				bool ret = correctOutput( 0 );
				
				//０／１００値の出力設定が正常終了した場合
				if( ret == true )
				{
					//次のフォーム情報設定
					SessionContext		session_;
					session_ = app_.getSession();
					// Reached only when correctOutput returned true; on failure the session keeps
					// its previous display entries.
					session_.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayCorrectDAC0 );
					session_.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrectDAC );
				}
			}
			else
			{
				log.write_log( title_, message + ", " + rm.GetString("10631") );
			}
		}

		private void dispAny2()
		{
			string message = rm.GetString("10534");
			if (CommonCommand.QuestionMessage( message, "", System.Windows.Forms.MessageBoxButtons.OKCancel,
				System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2 )==System.Windows.Forms.DialogResult.OK)
			{
				log.write_log( title_, message + ", " + rm.GetString("10630") );

				//DACのオフセットスパン補正を行うための入力設定を行う。
				bool ret = correctOutput( 1 );
				
				//０／１００値の出力設定が正常終了した場合
				if( ret == true )
				{
					//次のフォーム情報設定
					SessionContext		session_;
					session_ = app_.getSession();
					// Same path as dispAny1, but the span form displayCorrectDAC100 is stored.
					session_.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayCorrectDAC100 );
					session_.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrectDAC );
				}
			}
			else
			{
				log.write_log( title_, message + ", " + rm.GetString("10631") );
			}
		}

		private void dispBack()
		{
			session = app_.getSession();
			session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayTravelTransmissor );
			session.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTravelTransmissior );
		}

		public override int selectChange(int index)
		{
			return 0;
		}

		#region 通信
		//==========================================================
		//DACのオフセットスパン補正を行うための入力設定を行う。
		//'引数　：pram 0:0mA/1mA補正　1=20mA/100mA補正
		//'戻り値：正常終了時true
		//==========================================================
		public bool correctOutput( double pram)
		{
			// comStack_ must be an AVPCommunication, otherwise this cast throws.
			com = (AVPCommunication)this.comStack_;

			bool			ret=false ;
			ulong			code ;

			//通信中表示
			comStack_.showProgress( 1 );

			// The result is true only if set_output_mode reports success; code is not examined.
			if( com.set_output_mode( 1, pram, out code ) == true ) ret = true;
			
			//通信中表示消去
			comStack_.closeProgress();
			
			return ret;
		}
		#endregion
	}
}
