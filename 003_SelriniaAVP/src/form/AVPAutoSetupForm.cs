/*
 * Base class for the auto-setup start screen. GetInstance builds a fresh ScreenControl with two
 * buttons, one label and four command buttons, each hidden, enabled, empty and in input mode "1",
 * which AVPAutoSetup.designDisplay then overwrites. TextBoxList, PullDownList, RadioButtonList and
 * PanelList stay null. input_ and output_ are exposed through plain Input and Output properties.
 */
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.AVP.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// Title:AVPAutoSetupForm
    /// Description:自動設定クラス.
    /// </summary>
    public abstract class AVPAutoSetupForm : AVPForm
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

        public AVPAutoSetupForm()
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
        /// 画面構築
        /// </summary>
        /// <returns></returns>
        public ScreenControl GetInstance()
        {
            ScreenControl screenControl = new ScreenControl();
            // The array sizes fix the usable indexes: ButtonList 0 to 1, LabelList 0 only, and
            // CmdButtonList 0 to 3; AVPAutoSetup writes within these limits.
            screenControl.ButtonList = new ColControl[2] {
                new ColControl(false, true, 0, "", 0, null,  false, "1","","","","",0),new ColControl(false, true, 0, "",0,null,false, "1","","","","",0)};
            screenControl.LabelList = new ColControl[1] { new ColControl(false, true, 0, "", 0,null,false, "1","","","","",0) };
            screenControl.CmdButtonList = new ColControl[4] { 
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0),
                new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0), new ColControl(false, true, 0, "", 0, null, false, "1","","","","",0)
			};
            return screenControl;
        }
    }
}
