using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{   
   /// <summary>
    /// The form for to display fail safe direction
    /// </summary>
    public class SCTFailSafeDir : SeparateSetting
    {
        /** The instance of ResourceManager, for to get resource data */
        private ResourceManager rm_;

        /** The instance of LogOut */
        private LogOut log_;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SCTFailSafeDir() 
        {
            this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            this.log_ = LogOut.GetInstance();
        }

        #region Required Method

        /// <summary>
        /// Command Button Click Action.
        /// </summary>
        /// <param name="index">Button position</param>
        /// <returns>
        /// Process result Code and State transition control <br/>
        ///     0 : Process completion)  <br/>
        ///     1 : The termination of Dispform data input <br/>
        ///     2 : Transition request to other display form);   <br/>
        ///     3 : Initial request of the intermediate input form <br/>
        /// </returns>
        public override int cmdButton_Click(int index)
        {
            int result = index;

            switch (result)
            {
                // Back returns 1 so the caller ends this form's data input; the refresh button
                // returns 0 and keeps the form open.
                case 0:
                    this.prevMenu();
                    return 1;
                case 1:
                    this.collectdata2();
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Save the input data.
        /// </summary>
        public override bool collectdata()
        {
            this.DataSet();

            return true;
        }

        /// <summary>
        /// Communice with SCT9000 and get Data
        /// </summary>
        private bool collectdata2()
        {
            bool Isgood = false;
            this.comStack_.showProgress(2);
            ulong value;
            // Both databases must read successfully; the second read is skipped if the first
            // fails, and the screen keeps its old value.
            if (comStack_.readBasicDatabase(true, 1, out value) && comStack_.readAltDatabase1(true, 1, out value))
            {
                Isgood = true;
            }
            this.comStack_.closeProgress();

            if (Isgood)
            {
                // Only after a good read is the label refreshed and logged, so stale data is not
                // written to the log as new.
                this.DataSet();
            }
            
            return Isgood;
        }

        /// <summary>
        /// Set the input data to screen.
        /// </summary>
        private void DataSet()
        {
            this.setMidLabelCaption(0, getFsDir());
            // Logging reads the caption back from the label, so it has to follow
            // setMidLabelCaption.
            writeLog();
        }

        private string getFsDir()
        {
            string FsDir = "";
            int MT_NBtype = 0;
            int typerange = 0;

            SCTDatabase SCTDB = (SCTDatabase)this.ComStack.db;

            MT_NBtype = SCTDB.getMt_NB();
            typerange = SCTDB.getTypeRange_FS();

            // Type 0 picks the text from the range code and type 1 uses a fixed text. Any other
            // combination leaves the direction empty, which is still shown and logged.
            if (MT_NBtype == 0)
            {
                if (typerange == 0)
                {
                    FsDir = rm_.GetString("10261");
                }
                else if (typerange == 1)
                {
                    FsDir = rm_.GetString("10262");
                }
            }
            else if (MT_NBtype == 1)
            {
                FsDir = rm_.GetString("10263");
            }
            
            return FsDir;
        }

        #endregion

        #region Required form Method

        /// <summary>
        /// Design Display.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm_.GetString("10259");
            this.setTitle(0, rm_.GetString("10260"));
            // Four command slots: back, refresh, and two blank slots with no action.
            this.cmdButton_ = new string[4] { rm_.GetString("10038"), rm_.GetString("10039"),"","" };
            return false;
        }

        /// <summary>
        /// Display manual in lower window.
        /// </summary>
        public override void dispManual()
        {
            String path = this.getFilePath(SCTConstant.DEVICE_SCT);
            this.manualShow(path, SCTConstant.MANUAL_FAIL_SAFE_DIR);
        }

        /// <summary>
        /// Press Middle Button.(not use)
        /// </summary>
        /// <param name="index">Selected Label position</param>
        /// <returns></returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ComboBox Change.(not use)
        /// </summary>
        /// <param name="index">Selected ComboBox position</param>
        /// <returns></returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// Press Right Button.(not use)
        /// </summary>
        /// <param name="index">Selected Label position</param>
        /// <returns></returns>
        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ComboBox Change.(not use)
        /// </summary>
        /// <param name="index">Selected ComboBox position</param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// Timer Process.(not use)
        /// </summary>
        public override void timerRenew()
        {
        }

        /// <summary>
        /// Display screen(not use).
        /// </summary>
        /// <returns>False: Necessary to redraw, True: Unnecessary to redraw.</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Write the input data to log.
        /// </summary>
        private void writeLog()
        {
            this.log_.write_log(this.Title, this.getTitle(0) + " " + this.getMidLabelCaption(0));
        }

        #endregion

        #region Process of three Buttons
        /// <summary>
        /// Home Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process</returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Setting Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// Summary Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process, 2: Exit the Dummy Input Mode, -1: fail safe error</returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// View Calibration Button Click Action.(not use)
        /// </summary>
        /// <param name="index">Selected menu position</param>
        /// <returns>0: No Process</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        #endregion
    }
}
