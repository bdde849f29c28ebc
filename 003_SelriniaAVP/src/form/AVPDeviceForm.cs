using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;


namespace Selrinia.AVP.form
{
    /// <summary>
    /// AVP device form.
    /// </summary>
    public class AVPDeviceForm : DeviceForm
    {
        /// <summary>
        /// Initializes a new instance of AVPDeviceForm.
        /// </summary>
        public AVPDeviceForm()
        {
        }
        /// <summary>
        /// Show this instance.
        /// </summary>
        public override bool show()
        {
            return true;
        }
        public override bool collectdata()
        {
            return true;
        }

        public override bool designDisplay()
        {
            return false;
        }

        public override void dispManual()
        {
            string fileName = getFilePath(AVPConstant.DEVICE_AVP);
            manualShow(fileName, AVPConstant.MANUAL_CONF);
        }
    }
}
