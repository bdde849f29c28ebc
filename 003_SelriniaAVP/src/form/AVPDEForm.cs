/*
 * Base for DE forms. It holds input and output values behind the Input and Output properties and
 * builds the screen layout. GetInstance hides the base method with new, so it runs only when
 * called through this type or a subclass such as AVPDE. It returns a fresh ScreenControl with
 * seven labels, three pull-downs, one button and four command buttons, all created with the same
 * placeholder arguments for subclasses to replace. Subclasses must implement the four navigation
 * handlers.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
    public abstract class AVPDEForm : AVPForm
    {
        protected float input_;
        protected float output_;

        public AVPDEForm()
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
        /// Each call makes a new ScreenControl. The array sizes bound the indexes subclasses may
        /// use; for example, PullDownList runs from 0 to 2.
        /// </summary>
        public new ScreenControl GetInstance()
        {
            ScreenControl sc;
            sc = new ScreenControl();
            sc.LabelList = new ColControl[7] {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            sc.PullDownList = new ColControl[3] {
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
            sc.ButtonList = new ColControl[1] {
                    new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                };
            sc.CmdButtonList = new ColControl[4] {
                    new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                    ,new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                    ,new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                    ,new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
                };
            return sc;
        }

       
        public abstract int btnHome_Click(int index);
        public abstract int btnSummary_Click(int index);
        public abstract int btnSetting_Click(int index);
        public abstract int btnView_Click(int index);
    }
}
