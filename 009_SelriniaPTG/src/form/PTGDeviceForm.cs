/*
 * Device configuration screen whose only behaviour of its own is opening its section of the
 * manual. show returns true, while collectdata and designDisplay do nothing and return false.
 */
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    public class PTGDeviceForm : DeviceForm
    {
        public PTGDeviceForm()
            : base()
        {
        }

        public override bool show()
        {
            return true;
        }

        public override bool collectdata()
        {
            return false;
        }

        public override bool designDisplay()
        {
            return false;
        }

        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);

            manualShow(path, Constant.MANUAL_CONF);
        }
    }
}
