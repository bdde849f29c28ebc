/*
 * Adds the home, summary, setting and view button handlers to the history form and supplies
 * GetInstance, the page template for the history menu. The template has three menu buttons and
 * four command buttons, all hidden and enabled, with empty captions and input mode "1". The caller
 * overwrites each slot it needs, and the array sizes fix how many buttons the page can hold.
 */
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXHistoryMenuFormクラスの概要の説明です。
	/// </summary>
	public abstract class GTXHistoryMenuForm:GTXHistoryForm
	{
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);

		public GTXHistoryMenuForm()
		{
		}

		public ScreenControl GetInstance()
		{
			ScreenControl wScreenControl = new ScreenControl();

			// Each call returns a new ScreenControl, so pages never share ColControl objects.
			wScreenControl.ButtonList = new ColControl[3];
			wScreenControl.ButtonList[0] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.ButtonList[1] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.ButtonList[2] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			
			wScreenControl.CmdButtonList = new ColControl[4];
			wScreenControl.CmdButtonList[0] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[1] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[2] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);
			wScreenControl.CmdButtonList[3] = new ColControl(false , true , 0 , "" , 0 , null , false , "1" , ""  , "" , "" , "" , 0);


			return wScreenControl;

		}
	}
}
