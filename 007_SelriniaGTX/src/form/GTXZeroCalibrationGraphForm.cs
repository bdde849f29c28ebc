/*
 * Abstract graph-screen base on GTXHistoryForm that holds a history list and an integer scale kind
 * behind plain get/set properties. It builds a ScreenControl whose command-button list has two
 * identical placeholder entries, and subclasses must supply the four menu-button handlers, each
 * returning an int.
 */
using System.Collections;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using System.Resources;


namespace Selrinia.GTX.form{
	public abstract class  GTXZeroCalibrationGraphForm:GTXHistoryForm{
		//初期値設定
		private ArrayList histList_ = new ArrayList();
		/// <summary>
		/// scaleKind_ starts at 0, and the property stores any value it is given without checking
		/// it.
		/// </summary>
		private int scaleKind_ = 0;

		public GTXZeroCalibrationGraphForm(){		
		}
		
		public GTXHistoryForm.ScreenControl GetInstance() {
			GTXHistoryForm.ScreenControl screenControl = new GTXHistoryForm.ScreenControl();
			screenControl.CmdButtonList = new GTXHistoryForm.ColControl[]{
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
				new GTXHistoryForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0)
			};
			return screenControl;
		}
		public System.Collections.ArrayList HistList {
				get { return histList_; }
				set { histList_ = value; }
		}
		public int scaleKind{
			get { return scaleKind_; }
			set { scaleKind_ = value;}
		}
		//共通ボタン機能
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);
	}
}
