/*
 * Adds a protected read-write flag, IsBackFromInPut, to the three-column form base.
 */
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
    public abstract partial class STEAMcubeThreeColumnsForm : STEAMcubeForm
    {
        protected bool IsBackFromInPut { set; get; }
    }
}
