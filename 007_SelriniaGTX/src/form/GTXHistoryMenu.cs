/*
 * Builds the history menu page, with three menu buttons and one visible command button. A menu
 * button press becomes a switch of screen by writing the next display form into the session.
 * designDisplay starts from the hidden template given by GetInstance and fills in the title and
 * captions from the device resource manager stored in the application. The remaining handlers
 * return 0 and do nothing.
 */
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXHistoryMenuクラスの概要の説明です。
	/// </summary>
	public class GTXHistoryMenu:GTXHistoryMenuForm
	{
		ResourceManager rm;
		GTXDatabase db = null;

		public GTXHistoryMenu()
		{
			// The resource manager is taken from the application attributes, so it must be
			// registered before this screen is created; every caption here is looked up through
			// it.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10346" );
			db = (GTXDatabase)comStack_.db;
			// GetInstance supplies fixed-size arrays of three buttons and four command buttons;
			// the indexes below must stay inside them or the assignment throws.
			ScreenControl sc = GetInstance();
			ArrayList alAllScreenControl = new ArrayList();
			sc.ButtonList[0] = new GTXHistoryForm.ColControl(true ,true,0 ,rm.GetString("10347"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.ButtonList[1] = new GTXHistoryForm.ColControl(true ,true,0 ,rm.GetString("10348"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.ButtonList[2] = new GTXHistoryForm.ColControl(true ,true,0 ,rm.GetString("10349"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[0] = new GTXHistoryForm.ColControl(true ,true,1 ,rm.GetString("10038"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			// Only command button 0 is made visible; slots 1 to 3 get captions but stay hidden.
			sc.CmdButtonList[1] = new GTXHistoryForm.ColControl(false ,true,1 ,rm.GetString("10039"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[2] = new GTXHistoryForm.ColControl(false ,true,1 ,rm.GetString("10040"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[3] = new GTXHistoryForm.ColControl(false ,true,1 ,rm.GetString("10041"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			alAllScreenControl.Add(sc);

			alScreenObject = alAllScreenControl;
			page = 0;
			// With a single page, entry 0 is the only one and becomes the current screenControl.
			screenControl = (ScreenControl)alScreenObject[page];
			return true;
		}

		//---------------------------
		// データ収集
		//---------------------------
		public override bool collectdata()
		{
			return true;
		}
	
		//---------------------------
		// ウインドウ表示
		//---------------------------
		public override bool show()
		{
			return false;
		}
	
		public override int selectChange(int index)
		{
			return 0;
		}

		//======================================
		//	ボタン押下
		//======================================
		public override int btnMenu_Click(int index)
		{
			int action = 0;

			// Only indexes 1, 2 and 3 act; any other index returns 0 and leaves the session
			// unchanged.
			switch( index )
			{
				case 1:		// ゼロ点校正点履歴リスト
					action = displayZeroHistory();
					break;
				case 2:		// ゼロ点校正校正データ
					action = displayZeroData();
					break;
				case 3:		// ステータス履歴
					action = displayStatusHistory();
					break;
			}

			return action;
		}

		public override int btnCommand_Click(int index)
		{
			int action = index;

			return 0;
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
	
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_GTX) ;
			manualShow( path, Constant.MANUAL_HISTORY_MENU ) ;
		}

		//======================================
		//	ゼロ点校正点履歴リスト
		//======================================
		private int displayZeroHistory()
		{
			SessionContext sc = app_.getSession();
			sc.setAttribute( Constant.SESSION_DISPLAYFORM , displayForms.displayZeroCalibHistory);
			sc.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibHistory );

			// Only this path also stores ROOT_MENU under SESSION_ROOT_GMN; the other two menu
			// entries leave that attribute as it was.
			sc.setAttribute( Constant.SESSION_ROOT_GMN, Constant.ROOT_MENU);

			// Returns 1 to the caller once the session names the next form.
			return 1;
		}

		//======================================
		//	ゼロ点校正校正データ
		//======================================
		private int displayZeroData()
		{
			SessionContext sc = app_.getSession();
			sc.setAttribute( Constant.SESSION_DISPLAYFORM , displayForms.displayZeroCalibInside);
			sc.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibInside );

			return 1;
		}

		//======================================
		//	ステータス履歴
		//======================================
		private int displayStatusHistory()
		{
			SessionContext sc = app_.getSession();
			sc.setAttribute( Constant.SESSION_DISPLAYFORM , displayForms.displayHistoryStatus);
			sc.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryStatus );

			return 1;
		}

		//============================
		// ログ出力
		//============================
		private void write_log( string str )
		{
			LogOut log = LogOut.GetInstance();
			log.write_log( Title , str );
		}
	}
}
