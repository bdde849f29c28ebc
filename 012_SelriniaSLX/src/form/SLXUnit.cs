/*
 * Decides from the system parameter table in the application context whether the SLX unit-switch
 * menu is offered and which unit system is active, and shows the unit setting form on request. The
 * menu is offered only when the language parameter equals the US value. The unit parameter counts
 * as international units unless its first character is 'E'. ShowDialog keeps the created form in
 * frm_, and Dispose releases that field.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// 単位切替情報を表示を行うクラスです。
    /// </summary>
    public class SLXUnit : ChooseUnit
    {
        frmUnitSetting frm_;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SLXUnit()
        {
        }

        /// <summary>
        /// 単位切替情報の存在チェック
        /// </summary>
        /// <returns>存在する場合は True が返却される</returns>
        public override bool HasChooseUnit() {
            bool result = false;
            ApplicationContext app = ApplicationContext.GetInstance();
            // 単位切替メニュー表示
            // 条件：言語設定がUS
            System.Collections.Hashtable sysPrmTbl             //sysPrmUSEN
                 = (System.Collections.Hashtable)app.getAttribute(Constant.APPLICATION_SYSPRM);
            // Without the parameter table the menu is not offered. With it, the language entry
            // must exactly equal the US constant.
            if (sysPrmTbl != null)
            {
                String lang = (String)sysPrmTbl[Constant.SYSPRM_LANG];
                if (lang.Equals(Constant.PRM_LANG_US))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 単位切替情報の設定値のFormat判定
        /// </summary>
        /// <returns>
        /// Format = True :  国際単位系 M(Metric) 又は G(Gravitational)被選択
        /// Format = False :  ヤード・ポンド法 E を選択された場合がある
        /// </returns>
        public override bool IsChoosed() {
            ApplicationContext app = (ApplicationContext)ApplicationContext.GetInstance();
            System.Collections.Hashtable sysPrmTbl             //sysPrmUSEN
                 = (System.Collections.Hashtable)app.getAttribute(Constant.APPLICATION_SYSPRM);
            String unit = (String)sysPrmTbl[Constant.SYSPRM_UNIT_SLX];
            // An empty unit string counts as international units and returns true before the first
            // character is read.
            if (unit.Length == 0) {
                return true;    // 単位が選択されていない場合は国際単位系とする
            }
            char unitFlg = unit[0];

            // For example, "E" or "EX" returns false, while "M", "G" or any other first character
            // returns true.
            if (unitFlg == 0x45) {  // 45 = E(ヤード・ポンド法)

            }
            else  {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 単位切替情報を表示し結果を返却します。
        /// </summary>
        /// <returns>表示時に推下されたボタン</returns>
        public override DialogResult ShowDialog()
        {
            // 単位切替選択画面表示
            frm_ = new frmUnitSetting();
            // Each call creates a new form, replacing any earlier one in frm_, and returns its
            // dialog result unchanged.
            return frm_.ShowDialog();
        }

        public override string GetMenuText() {
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            return rm.GetString("10305");            // 単位切替を行う
        }

        /// <summary>
        /// リソースを解放します
        /// </summary>
        public override void Dispose()
        {
            frm_.Dispose();
        }
    }
}
