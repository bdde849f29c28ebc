/*
 * Connects STEAMcube to unit selection. It reports that the application does not handle unit
 * choice itself, reports whether a unit is already stored in the system parameters, and opens a
 * unit-setting dialog on request. The dialog created by ShowDialog is kept in frm_ so that Dispose
 * can release it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.SCT;


namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// STEAMcubeの単位選択機能を提供する。
    /// </summary>
    // 2010/07/13 spec_display_table_AM_WIZpro_20100713.xls
    public class STEAMcubeUnit : ChooseUnit
    {
        /// <summary>
        /// Holds the dialog created by the latest ShowDialog call; it stays null until the first
        /// call.
        /// </summary>
        private frmUnitSetting frm_ = null;

        #region フォーム メソッド

        /// <summary>
        /// アプリケーションで単位を扱っている場合にTRUE、そうでなければFALSEを戻す。
        /// </summary>
        /// <returns>アプリケーションでの単位扱いに応じたフラグ</returns>
        public override bool HasChooseUnit()
        {
            // Always false, whatever the stored parameters contain.
            bool intRet = false;

            return intRet;
        }

        /// <summary>
        /// アプリケーションの単位が確定しているかを戻す。
        /// </summary>
        /// <returns>アプリケーションの単位が確定している場合にTRUE、そうでなければFALSE</returns>
        public override bool IsChoosed()
        {
            //	アプリケーションスコープから取得する
            Hashtable sysPrm = (Hashtable)this.app_.getAttribute(Constant.APPLICATION_SYSPRM);

            //	STEAMcube単位として保持しているシステムパラメータ値を検索し，単位を取得する
            String val = (String)sysPrm[Constant.SYSPRM_UNIT_STEAMcube];
            // Any non-empty string stored under the STEAMcube unit key counts as chosen; an empty
            // string returns false.
            if (val.Length != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 単位選択を行うためのダイアログを表示する。
        /// </summary>
        /// <returns>呼び元に戻す値</returns>
        public override DialogResult ShowDialog()
        {
            // A new dialog is created on each call and replaces the one held in frm_.
            frm_ = new frmUnitSetting();		// STEAMcube+以外はBOに参照しているため(STEAMcubeFormが参照されているため)
            return frm_.ShowDialog();
        }

        public override string GetMenuText()
        {
            // Spec→10000/Messageリソース読み込み
            ResourceManager rm_ = (ResourceManager)
                this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // タイトル名取得
            return rm_.GetString("10305");
        }

        public override void Dispose()
        {
            // Releases only the dialog from the latest ShowDialog call; if ShowDialog was never
            // called, nothing is disposed.
            if (frm_ != null)
            {
                frm_ . Dispose();
            }
        }
        #endregion
    }
}
