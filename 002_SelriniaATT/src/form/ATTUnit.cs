/*
 * Implements ChooseUnit for the ATT device. Unit choice is offered only when the system
 * parameters' language is PRM_LANG_US, and a unit counts as chosen when the SYSPRM_UNIT_ATT string
 * is non-empty. ShowDialog creates and shows a frmTempUnitSetting. Dispose releases that form, so
 * ShowDialog must run before Dispose.
 */
using System;
using System.Text;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ATT.form
{
    public class ATTUnit : ChooseUnit
    {
        private frmTempUnitSetting frm_;
        public ATTUnit()
        {
        }
        /// <summary>
        /// ひとつのユニットを設定する。
        /// </summary>
        /// true 設定項目がある
        /// <returns></returns>
        public override bool HasChooseUnit()
        {
            // Stays false when the system parameter table is absent, so a null table means no unit
            // setting is offered.
            bool sts = false;
            System.Collections.Hashtable syprm =
                (System.Collections.Hashtable)
                    ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);

            if (syprm != null)
            {
                string lang = (string)syprm[Constant.SYSPRM_LANG];

                // Only the PRM_LANG_US language gives true; any other language code gives false.
                if (lang.Equals(Constant.PRM_LANG_US))
                {
                    sts = true;
                }
            }
            return sts;
        }

        /// <summary>
        /// ユニット選択済みか
        /// </summary>
        /// <returns></returns>
        public override bool IsChoosed()
        {
            System.Collections.Hashtable syprm =
                (System.Collections.Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
            // Any non-empty value counts as chosen: "0" gives true, "" gives false.
            string st = (string)syprm[Constant.SYSPRM_UNIT_ATT];
            if(st.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// DialogResult
        /// </summary>
        /// <returns></returns>
        public override System.Windows.Forms.DialogResult ShowDialog()
        {
            frm_ = new frmTempUnitSetting();
            return frm_.ShowDialog();
        }

        /// <summary>
        /// メニューに記載する文字を返す
        /// </summary>
        /// <returns></returns>
        public override string GetMenuText()
        {
            System.Resources.ResourceManager rm =
                (System.Resources.ResourceManager)
                    app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // The menu label comes from the device resource manager stored on the application.
            return rm.GetString("10002");
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            frm_.Dispose();
        }
    }

}
