/*
 * Adds the status list and a template of four command buttons to the history form for the status
 * screen. historyStatus is shared: readStatus in the subclass replaces it after each successful
 * read, and saveData walks it to write the file. It therefore stays null until the first read
 * succeeds.
 */
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXHistoryStatusFormクラスの概要の説明です。
	/// </summary>
	public abstract class GTXHistoryStatusForm:GTXHistoryForm
	{
		protected ArrayList historyStatus_ = null;

		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);

		public GTXHistoryStatusForm()
		{
		}

		public ArrayList historyStatus
		{
			get{ return historyStatus_; }
			set{ historyStatus_ = value; }
		}

		public ScreenControl GetInstance()
		{
			ScreenControl wScreenControl = new ScreenControl();

			// Four visible, enabled slots with empty captions; designDisplay overwrites all of
			// them.
			wScreenControl.CmdButtonList = new ColControl[4];
			wScreenControl.CmdButtonList[0] = new ColControl(true , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[1] = new ColControl(true , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[2] = new ColControl(true , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[3] = new ColControl(true , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			
			return wScreenControl;

		}
	}
}
