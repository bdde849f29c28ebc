/*
 * Base for two-column screens whose GetInstance builds a fresh ScreenControl with every list
 * pre-filled by identical default ColControl entries: 7 buttons, 14 labels, 7 pull-downs and 4
 * command buttons. Derived forms can then assign individual slots by index without meeting null
 * entries within those sizes.
 */
using Selrinia.Comm.SFCabst;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Selrinia.STEAMcube.form {
    /// <summary>
    /// Abstract, so only derived forms are instantiated; the constructor only forwards to
    /// STEAMcubeForm.
    /// </summary>
    public abstract class STEAMcubeTwoColumnsForm : STEAMcubeForm {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeTwoColumnsForm() : base() { }

        /// <summary>
        /// Each call creates a new ScreenControl with new arrays and entries, so forms that keep
        /// the result do not share controls.
        /// </summary>
        public ScreenControl GetInstance() {
            ScreenControl ret = new ScreenControl();
            // Each default entry passes false as its first argument and "1" as its eighth, where
            // the slots set in STEAMcubeDPCalibration.designDisplay pass true and "0".
            ret.ButtonList = new ColControl[] {
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                };
            // Fourteen label slots, indexes 0 to 13.
            ret.LabelList = new ColControl[] {
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                };
            // Seven pull-down slots, created even for screens that assign none of them.
            ret.PullDownList = new ColControl[] {
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                };
            // Four command-button slots, indexes 0 to 3.
            ret.CmdButtonList = new ColControl[] {
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
                                    new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
                                };
            return ret;
        }
    }
}
