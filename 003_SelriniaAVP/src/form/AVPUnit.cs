/*
 * Supplies the unit-selection hook for the AVP device. Unit choice is offered only when the
 * system-parameter language equals PRM_LANG_US, and counts as done once the AVP unit parameter is
 * non-empty. The choice is made through a frmAVPUnitSetting dialog, which Dispose later releases.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;



namespace Selrinia.AVP.form {

	/// <summary>
	/// AVPUnit の概要の説明です。
	/// </summary>
	public class AVPUnit : ChooseUnit {

		private frmAVPUnitSetting frm_;

		public AVPUnit()
		{
		}

		// 単位選択の有無チェック
		public override bool HasChooseUnit() {

			bool rtn = false;

			// When the system-parameter table is missing, rtn stays false and no unit choice is
			// offered.
			Hashtable wsys = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
			
			if (wsys != null) {
				string wunit = (string)wsys[Constant.SYSPRM_LANG];

				if (wunit.Equals(Constant.PRM_LANG_US)) {
					rtn = true;
				}
			}

			return rtn;		// 日本語の場合は表示しない
		}

		// 単位設定済みチェック 
		public override bool IsChoosed() {

			Hashtable sysPrm = (Hashtable)this.app_.getAttribute(Constant.APPLICATION_SYSPRM);
			string unit = (string)sysPrm[AVPConstant.SYSPRM_UNIT_AVP];

			if (unit.Length != 0) {
				return true;	// 設定済み
			}
			return false;
		}


		// チェック済みの場合は以下の2メソッドをオーバライド
		// 単位設定画面表示
		public override DialogResult ShowDialog()
		{
			// Each call creates a new dialog and keeps only the latest one in frm_, which is the
			// one Dispose releases.
			frm_ = new frmAVPUnitSetting();
			
			return frm_.ShowDialog();
		}
		
		// 登録済みの場合     単位設定メニュー  
		public override string GetMenuText()
		{
			ResourceManager rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			return rm.GetString("10305");
		}

		public override void Dispose()
		{
			if (this.frm_ != null) {
				this.frm_.Dispose();
			}
		}
	}
}
