using System.Resources;

#if WindowsCE
#else
using WindowsForm = System.Windows.Forms;
using PanelControl = System.Windows.Forms.Panel;
#endif

namespace Selrinia.SCT.form
{
    public abstract class SCTPTAdjustmentForm : SCTForm
    {
        protected float input_;
        protected float output_;
        protected double work1 = 0;
        protected double work2 = 0;
        protected bool lrvFlag_ = false;
        protected double lrvdate_ = 0;
        protected double urvdata_ = 0;

        public abstract new int btnHome_Click(int index);
        
        public abstract new int btnSummary_Click(int index);
        
        public abstract new int btnSetting_Click(int index);
        
        public abstract new int btnView_Click(int index);

        public abstract int clearCalibMode();
        
        public abstract void setInputPadInfo(int index);

		public SCTPTAdjustmentForm()
			: base()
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

        public SCTForm.ScreenControl GetInstance()
        {
            SCTForm.ScreenControl sc = new SCTForm.ScreenControl();

            sc.ButtonList = new SCTForm.ColControl[2]{
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
            };

            sc.LabelList = new SCTForm.ColControl[8]{
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
            };

            sc.CmdButtonList = new SCTForm.ColControl[4]{
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
            };

            sc.TextBoxList = new SCTForm.ColControl[2]{
                new SCTForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0),
                new SCTForm.ColControl(false, true, 2, "", 0, null, false, "1", "", "", "", "", 0),
            };

            sc.PullDownList = new SCTForm.ColControl[1]{
                new SCTForm.ColControl(false, true, 0, "", 0, null, false, "1", "", "", "", "", 0),
            };

            return (sc);
        }

        public double Work1
        {
            get { return work1; }
            set { work1 = value; }
        }

        public double Work2
        {
            get { return work2; }
            set { work2 = value; }
        }

        public bool LrvFlag_
        {
            get { return lrvFlag_; }
            set { lrvFlag_ = value; }
        }

        public double LrvData_
        {
            get { return lrvdate_; }
            set { lrvdate_ = value; }
        }

        public double UrvData_
        {
            get { return urvdata_; }
            set { urvdata_ = value; }
        }
    }
}
