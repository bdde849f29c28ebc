using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
    /// <summary>
    /// Device-level form for this device type: its buttons (DeviceForm.button_Click) open the
    /// function menu of the chosen type. Its only specific behaviour is opening the configuration
    /// manual.
    /// </summary>
    public class ALTJDeviceForm : DeviceForm
    {
        public ALTJDeviceForm()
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
            string path = getFilePath(ALTJConstant.DEVICE_ALTJ);

            manualShow(path, Constant.MANUAL_CONF);
        }
    }
}
