/*
 * Offers the SCT unit-selection dialog to a ChooseUnit host. It is offered only under the US OS
 * language, counts as chosen when the system-parameter entry for the SCT unit is not empty, and
 * shows a new frmUnitSetting on each ShowDialog call.
 */
using System;
using System.Collections;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTのUnit変更画面をつくる
	/// </summary>
	public class SCTUnit : ChooseUnit
	{
		/// <summary>
		/// 画面
		/// </summary>
		private frmUnitSetting frm_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SCTUnit()
		{
		}

		#region 継承メソッド
		/// <summary>
		/// Unit変更できるかどうかを返す
		/// </summary>
		/// <returns>true:できる、false:できない</returns>
		public override bool HasChooseUnit()
		{
			bool ret = false;
			string locale = "";
			
			locale = StringUtil.GetOsLanguage();
			// Only an exact match with PRM_LANG_US enables unit selection.
			if (Constant.PRM_LANG_US.Equals(locale))
			{
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Unit変更が設定されているかを判定する
		/// </summary>
		/// <returns>true:設定している、false:設定していない</returns>
		public override bool IsChoosed()
		{
			Hashtable syssprm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			string Unit = (string)syssprm[SCTConstant.SYSPRM_UNIT_SCT];
			// An empty string counts as no unit chosen.
			if (Unit.Length != 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 画面を表示する
		/// </summary>
		/// <returns>DialogResult.OK：OKボタンが押された、DialogResult.Cancel：CANCELボタンが押された。</returns>
		public override DialogResult ShowDialog()
		{
			// Each call creates a new form; Dispose releases only the form held in frm_, which is
			// the latest one.
			frm_ = new frmUnitSetting();
			return frm_.ShowDialog();
		}

		/// <summary>
		/// メニューレスト用の名称を返すのだって
		/// </summary>
		/// <returns>メニューリストに表示する文字列</returns>
		public override string GetMenuText()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			return rm.GetString("10305");
           
		}
        public override void Dispose()
        {
            // frm_ is null when ShowDialog was never called.
            if (frm_ != null)
            {
                frm_.Dispose();
            }
            
        }
        #endregion
       
	}
}
