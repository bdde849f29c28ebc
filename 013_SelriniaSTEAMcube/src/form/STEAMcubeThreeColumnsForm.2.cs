using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ColControl = Selrinia.STEAMcube.form.STEAMcubeFormSetting.ColControl;

namespace Selrinia.STEAMcube.form
{
    public abstract class STEAMcubeThreeColumnsForm : _3ColumnsForm
    {
        /// <summary>
        /// Marks a return from the input pad, letting derived screens tell that case apart from a
        /// fresh entry.
        /// </summary>
        protected bool IsBackFromInPut { set; get; }
    }
}
