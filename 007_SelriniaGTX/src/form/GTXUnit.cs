/*
 * Turns off unit choosing for the GTX device: no chooser is reported, nothing counts as chosen,
 * the dialog returns Cancel without showing anything, the menu text is empty and Dispose does
 * nothing.
 */
using System.Windows.Forms;

using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// GTX の単位切替（伝送器単位の選択画面は持たない）
    /// </summary>
    public class GTXUnit : ChooseUnit
    {
        public GTXUnit()
        {
        }

        /// <summary>
        /// 単位選択機能がない
        /// </summary>
        public override bool HasChooseUnit()
        {
            return false;
        }

        public override bool IsChoosed()
        {
            return false;
        }

        public override DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }

        public override string GetMenuText()
        {
            return "";
        }

        public override void Dispose()
        {
        }
    }
}
