/*
 * Base for device information forms, with the same Input and Output values as AVPDEForm. Its
 * GetInstance hides the base method and builds a ScreenControl with six labels and two command
 * buttons, assigning no pull-down or button lists. Subclasses fill those slots themselves.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
    public abstract class AVPDeviceInformationForm : AVPForm
    {
        protected float input_;
        protected float output_;

        public AVPDeviceInformationForm()
		{
		}
        public float Input
        {
            get { return input_; }
            set { input_ = value; }
        }
        public float Output
        {
            get { return output_; }
            set { output_ = value; }
        }

        /// <summary>
        /// Each call returns a new instance. Label indexes above 5 and command button indexes above
        /// 1 are out of range.
        /// </summary>
        public new ScreenControl GetInstance()
        {
            ScreenControl sc;
            sc = new ScreenControl();
            sc.LabelList = new ColControl[6] {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            sc.CmdButtonList = new ColControl[2] {
                    new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                    ,new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                };
            return sc;
        }
    }
}
