using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
    /// <summary>
    /// SCT Dummy Input Form Abstract Class.
    /// </summary>
    public abstract class SCTDummyInput2Form : SCTForm
    {
        /** Input Value */
        protected float input_;

        /** Output Value */
        protected float output_;

        /// <summary>
        /// Input Value Property.
        /// </summary>
        public float Input
        {
            get
            {
                return this.input_;
            }
            set
            {
                this.input_ = value;
            }
        }

        /// <summary>
        /// Output Value Property.
        /// </summary>
        public float Output
        {
            get
            {
                return this.output_;
            }
            set
            {
                this.output_ = value;
            }
        }

        #region Process of three Buttons

        /// <summary>
        /// Home Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// Summary Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// Setting Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// View Calibration Button Click Action.
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process</returns>
        public abstract int btnView_Click(int index);

        #endregion

        /// <summary>
        /// Clear Dummy Input Mode
        /// </summary>
        /// <returns>0: No Process, 1: Cancelled, 2: Exit the Dummy Input Mode</returns>
        public abstract int clearInputMode2();

        /// <summary>
        /// Return the instance of ScreenControl.
        /// </summary>
        /// <returns>The instance of ScreenControl</returns>
        public ScreenControl GetInstance()
        {
            // The returned control starts with nine hidden placeholder labels and one command
            // button; the concrete screen overwrites each slot by index in its layout step.
            ScreenControl sc = new ScreenControl();

            // Slot order matters to subclasses: 0-2 caption labels, 3-5 value labels, 6-8 unit
            // labels, read back by position when logging.
            sc.LabelList = new ColControl[]{
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f),
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };

            // Exactly one command button slot; the concrete screen maps index 0 to the back
            // action.
            sc.CmdButtonList = new ColControl[]{
                new ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0f)
            };
        
            return sc;
        }
    }
}
