/*
 * Base class for the auto-setup result screen. GetInstance returns a fresh ScreenControl with 21
 * labels and 4 command buttons, each hidden, enabled, empty and in input mode "1", which the
 * subclass then overwrites slot by slot. Only LabelList and CmdButtonList are created; ButtonList
 * and the other lists stay null. input_ and output_ are held alongside with plain get/set
 * properties.
 */
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// Title:AVPAutoSetupDisplayForm
    /// Description:自動設定クラス.
    /// </summary>
    public abstract class AVPAutoSetupDisplayForm : AVPForm
    {
        /**********************************************************/
        /* 変数定義                                               */
        /**********************************************************/

        /// <summary>FIN入力値</summary>
        protected float input_;
        /// <summary>出力輸送値</summary>
        protected float output_;

        /***********************************************************/
        /* コンストラクタ                                          */
        /***********************************************************/

        public AVPAutoSetupDisplayForm()
        {
        }

        /**********************************************************/
        /* プロパティ定義                                         */
        /**********************************************************/

        /// <summary>
        /// input_表示のプロパティ定義
        /// </summary>
        /// <returns>FIN入力値</returns>
        public float Input
        {
            get { return input_; }
            set { this.input_ = value; }
        }

        /// <summary>
        /// output_表示のプロパティ定義
        /// </summary>
        /// <returns>出力輸送値</returns>
        public float Output
        {
            get { return output_; }
            set { this.output_ = value; }
        }

        /***********************************************************/
        /* メソッド                                                */
        /***********************************************************/
        /// <summary>
        /// データ取得
        /// </summary>
        /// <returns></returns>
        public ScreenControl GetInstance()
        {
            // A new ScreenControl on every call, so changes made by one designDisplay do not reach
            // another instance.
            ScreenControl screenControl = new ScreenControl();
            // The 21 slots match indexes 0 to 20 used by the subclass, three groups of seven for
            // captions, values and trailing text; writing index 21 or higher would throw
            // IndexOutOfRangeException.
            screenControl.LabelList = new ColControl[21] { 
            
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 

                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0) 
            };

            // Four command buttons are created although the subclass sets only index 0; the others
            // stay hidden.
            screenControl.CmdButtonList = new ColControl[4] { 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0),
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0)
			};
            return screenControl;
        }
    }
}
