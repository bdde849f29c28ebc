using System.Windows.Forms;
namespace Selrinia.SCT.form
{
    /// <summary>
    /// Functions:
    /// -  Getting Instance object SCTForm
    /// -  Defining event for button
    /// Represents the Output Mode SCT Screen
    /// </summary>
    public abstract class SCTDEOutputModeForm : SCTForm
    {

        /// <summary>
        /// Abstract event for Home button
        /// </summary>
        /// <param name="index"></param>
        /// <returns>int type</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// Abstract event for Summary button
        /// </summary>
        /// <param name="index"></param>
        /// <returns>int type</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// Abstract event for Setting button
        /// </summary>
        /// <param name="index"></param>
        /// <returns>int type</returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// Abstract event for View button
        /// </summary>
        /// <param name="index"></param>
        /// <returns>int type</returns>
        public abstract int btnView_Click(int index);

        /// <summary>
        /// Abstract method for setting the output mode
        /// </summary>
        /// <returns>bool type</returns>
        public abstract bool setOutputMode(int index, double output);
        /// <summary>
        /// Abstract method for clearing the output mode
        /// </summary>
        /// <returns>int type</returns>
        public abstract int clearOutputMode();

        /// <summary>
        /// Input starts at 0.0f and the setter stores any value without a range check.
        /// </summary>
        protected float input_=0.0f;
        public float Input
        {
            get { return input_; }
            set { input_ = value; }
        }

        /// <summary>
        /// Output is a float, while setOutputMode takes the value as a double, so a value passed
        /// through from this property widens to double.
        /// </summary>
        protected float output_ = 0.0f;
        public float Output
        {
            get { return output_; }
            set {output_=value;}
        }

        /// <summary>
        /// Get instance of all screen controls
        /// </summary>
        /// <returns>ScreenControl type</returns>
        public SCTForm.ScreenControl GetInstance()
        {
            // Each call builds a new ScreenControl with new arrays, so a caller can change what it
            // gets back without touching another screen's copy.
            SCTForm.ScreenControl screenControl = new SCTForm.ScreenControl()
            {
                ButtonList = new ColControl[]{
                    
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),             
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                                  
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0)                                      
           
                },

                LabelList = new ColControl[]{
                
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                    
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                  
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                                    
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                    
                    new ColControl(false,true,0,"",0,null,false,"1", "","","","",0)                                     
                               
                },
                TextBoxList = new ColControl[]{

                    new ColControl(false,true,2,"",0,null,false,"1", "","","","",0),                    
                    new ColControl(false,true,2,"",0,null,false,"1", "","","","",0),                    
                    new ColControl(false,true,2,"",0,null,false,"1", "","","","",0)                     
                },

                CmdButtonList = new ColControl[]{              
                
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                      
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0),                        
                      new ColControl(false,true,0,"",0,null,false,"1", "","","","",0)
                                        
            
                }
            };

            // The result holds only these default control entries, with no input or output value
            // in it.
            return screenControl;
        }
    }
}
