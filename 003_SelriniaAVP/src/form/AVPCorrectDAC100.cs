/*
 * Adjusts the DAC span output in steps chosen from a pull-down, following the same flow as the
 * zero screen. It writes with writeOutputSpanCorr and uses its own log, confirmation and manual
 * resources. Each raise or lower press builds one code byte in makeOffset from the direction and
 * the selected step, sends it once, and logs the step text when the device reports success. Back,
 * and the Home, Summary, Setting and View handlers given index 9, go through clearOutputMode,
 * which asks before clearing the device output mode. The pull-down filled in designDisplay is read
 * on every correction press.
 */
using Selrinia.Comm.SFCabst;
using System.Resources;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// AVPCorrectDAC100 の概要の説明です。
	/// </summary>
	public class AVPCorrectDAC100 : AVPCorrectDACForm
	{
		private ResourceManager rm;
		private LogOut log;
		private SessionContext session;
		private ScreenControl sc;

		public AVPCorrectDAC100()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
			session = app_.getSession();
			
			sc=GetInstance();
		}

		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// Index 9 is the only value that triggers clearing. The handler returns 1 if the user
		/// cancels the confirmation and 0 otherwise, and the three handlers after it behave the
		/// same.
		/// </summary>
		public override int btnHome_Click(int index)
		{
			int		ret = 0 ;

			if( index == 9 )
			{
				//機器通信のため、エラー終了をすることがある。
				if( clearOutputMode() == false )
				{
					ret = 1 ;
				}
			}
			return ret ;
		}

		public override int btnSummary_Click(int index)
		{
			int		ret = 0 ;

			if( index == 9 )
			{
				//機器通信のため、エラー終了をすることがある。
				if( clearOutputMode() == false )
				{
					ret = 1 ;
				}
			}
			return ret ;
		}

		public override int btnSetting_Click(int index)
		{
			int		ret = 0 ;

			if( index == 9 )
			{
				//機器通信のため、エラー終了をすることがある。
				if( clearOutputMode() == false )
				{
					ret = 1 ;
				}
			}
			return ret ;
		}

		public override int btnView_Click(int index)
		{
			int		ret = 0 ;

			if( index == 9 )
			{
				//機器通信のため、エラー終了をすることがある。
				if( clearOutputMode() == false )
				{
					ret = 1 ;
				}
			}
			return ret ;
		}

		public override int btnMenu_Click( int index)
		{
			int		ret = 0 ;		
			switch( index )
			{
					///////////////////////////////////////////
					//コマンドボタン（ＤＡＣ　ＳＰＡＮ補正、上げ）の場合//
					/////////////////////////////////////////
				case 1:
					collectUp();
					break;
					///////////////////////////////////////////
					//コマンドボタン（ＤＡＣ　ＳＰＡＮ補正、下げ）の場合//
					/////////////////////////////////////////
				case 2:
					collectDown();
					break;
			}
			// Always 0, so a failed span write shows only as a missing log entry.
			return	ret ;
		}
		
		public override int btnCommand_Click( int index)
		{
			int		ret = 0 ;		
			switch( index )
			{      
					///////////////////////////////////////////
					//戻るボタンの場合
					/////////////////////////////////////////
				case 1:
					//機器通信のため、エラー終了をすることがある。
					if( dispBack() == true )
					{
						// 1 is returned only after clearOutputMode succeeded and the session has
						// been pointed at displayCorrectDAC.
						ret = 1;
					}
					break;
					//////////////////////////////////////
					//ファイルへ出力はアクションされない//
					//////////////////////////////////////

				case 2:
					//ファイルに待避
					nonVol();
					break;
			}
			return ret ;
		}
	
		public override int selectChange(int i)
		{
			return 0;
		}

		public override bool collectdata()
		{
			//DAC補正のため何もしない
			return true;
		}

		private bool collectUp()
		{
			bool ret = false ;
			ulong errCode ;
		
			AVPCommunication com;

			com = (AVPCommunication)this.comStack_;

			//オフセット値（番地、オフセット値に対して、上げ方向を示す）を作る
			byte code = makeOffset( 0 );

			string adjust = sc.PullDownList[0].ListItem[sc.PullDownList[0].Listindex] ;
		
			//通信中表示
			comStack_.showProgress( 1 );

			//ＤＡＣスパン出力補正をしセーブする
			if( com.writeOutputSpanCorr( 1, code, out errCode  ) == true ) ret = true ;
		
			//通信中表示消去
			comStack_.closeProgress();

			if(ret)
			{
				log.write_log( title_, string.Format(rm.GetString("10541"), adjust ).ToString() );
			}

			return ret ;
		}

		private bool collectDown()
		{
			bool ret = false ;
			ulong errCode ;
		
			AVPCommunication com;

			com = (AVPCommunication)this.comStack_;

			//オフセット値（番地、オフセット値に対して、下げ方向を示す）を作る
			byte code = makeOffset( 1 );

			string adjust = sc.PullDownList[0].ListItem[sc.PullDownList[0].Listindex] ;
		
			//通信中表示
			comStack_.showProgress( 1 );

			//ＤＡＣスパン出力補正をしセーブする
			if( com.writeOutputSpanCorr( 1, code, out errCode  ) == true ) ret = true ;
		
			//通信中表示消去
			comStack_.closeProgress();

			if(ret)
			{
				log.write_log( title_, string.Format(rm.GetString("10542"), adjust ).ToString() );
			}

			return ret ;
		}

		//オフセット値（番地、オフセット値に対して、上げ方向下げ方向を示す）を作る
		private byte makeOffset( int upDown )
		{																						
			// Starts at 0, so an unknown upDown value acts like raising.
			byte ret = 0 ;

			//上げかそれとも下げかを決める（上げは０、下げは８０）
			if( upDown == 0 )
			{
				ret = 0 ;
			}
			else if( upDown == 1 )
			{
				// 0x80 marks the lowering direction; every step size below is under 128, so the
				// direction bit and the step size never overlap.
				ret = 128 ;
			}

			//調整する番地を作る（初期値、５番地，２５番地、１２５番地に対して）
			if( sc.PullDownList[0].Listindex == 0 )
			{
				ret = (byte) ( ret + 1 );
			}
			else if( sc.PullDownList[0].Listindex == 1)
			{
				ret = (byte) ( ret + 5 );
			}
			else if( sc.PullDownList[0].Listindex == 2)
			{
				ret = (byte) ( ret + 25 );
			}
			else if( sc.PullDownList[0].Listindex == 3)
			{
				ret = (byte) ( ret + 125 );
			}
			return ret ;
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10529");
			
			System.Collections.ArrayList objectList =new System.Collections.ArrayList();
			
			//				           enable
			//                         visible
			sc.LabelList[0] = new ColControl(true,true,1,rm.GetString("10532"),0,null,false,"0" ,"","","","",0);
			// Label 0 reuses the text of the entry screen's second choice button.
			sc.LabelList[1] = new ColControl(true,true,1,rm.GetString("30056"),0,null,false,"0" ,"","","","",0);


			// The four entries are in step order, index 0 to 3, as makeOffset expects.
			string[] readData = new string[] {rm.GetString("10535"),rm.GetString("10536"),
											rm.GetString("10537"),rm.GetString("10538")};

			sc.PullDownList[0] = new ColControl(true,true,0,"",0,readData,false,"0" ,"","","","",0);

			sc.ButtonList[0] = new ColControl(true,true,1,rm.GetString("10303"),0,null,false,"0" 
											  ,"","","","",0);
			
			sc.ButtonList[1] = new ColControl(true,true,1,rm.GetString("10304"),0,null,false,"0"
											  ,"","","","",0);
			
			sc.CmdButtonList[0] = new ColControl(true,true,1,rm.GetString("10038"),0,null,false,"0" 
												 ,"","","","",0);

			sc.CmdButtonList[1] = new ColControl(true,true,1,rm.GetString("10041"),0,null,false,"0" 
												 ,"","","","",0);


			objectList.Add(sc);

			alScreenObject = objectList;
			page     = 0 ;
			screenControl = (ScreenControl) alScreenObject[page];

			return false;		
		}

		private bool dispBack()
		{
			bool ret = false ;

			// Navigation depends on the confirmation; if the user cancels, no session entry
			// changes and the method returns false.
			if( clearOutputMode() == true )
			{
				session = app_.getSession();
				session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayCorrectDAC );
				session.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTravelTransmissior );
				ret=true;
			}
			return ret;
		}
	
		private bool clearOutputMode()
		{

			bool ret = true ;

			if (CommonCommand.QuestionMessage( rm.GetString("30053"), "", System.Windows.Forms.MessageBoxButtons.OKCancel,
				System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button2 )==System.Windows.Forms.DialogResult.OK)
			{
				log.write_log( base.Title, rm.GetString("30053") + ", " + rm.GetString("10232") );

				ulong code;

				AVPCommunication com;

				com = (AVPCommunication)this.comStack_;

				//通信中表示
				comStack_.showProgress( 1 );

				//機器通信のため、エラー確認をしない。
				com.clr_output_mode( 1, out code );
			
				//通信中表示消去
				comStack_.closeProgress();
			}
			else
			{
				log.write_log( base.Title, rm.GetString("30053") + ", " + rm.GetString("10175") );
				// Cancelling returns false without contacting the device.
				ret = false ;
			}

			return ret ;
		}

		public override void dispManual()
		{
			string manualDir = getFilePath( AVPConstant.DEVICE_AVP ) ;
			manualShow( manualDir, AVPConstant.MANUAL_CORRECT_100 ) ;
		}
	}
}
