/*
 * Supplies the fixed control layout for three-column STEAMcube screens. GetInstance returns a new
 * ScreenControl whose arrays are sized and filled with hidden default entries. A subclass such as
 * STEAMcubeCorrect then replaces chosen slots by index and publishes the object as a page. The
 * class also carries two doubles, exposed as protected fields and public properties, that start at
 * 0.0 and are not used by anything here.
 */
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.STEAMcube.form
{
    public abstract partial class STEAMcubeThreeColumnsForm : STEAMcubeForm
    {
        /// <summary>
        /// Neither the constructor nor GetInstance touches work1 or work2, so both remain 0.0 until
        /// a subclass or caller assigns them.
        /// </summary>
        protected double work1 = 0.0;
        protected double work2 = 0.0;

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

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary> 
        public STEAMcubeThreeColumnsForm()
        {
        }
        #endregion

        #region STEAMcube用画面制御データ
        /// <summary>
        /// STEAMcube用画面制御データ初期化
        /// </summary>
        /// <returns>画面制御データ</returns>
        public ScreenControl GetInstance()
        {
            // Each call builds a new object, so forms that call GetInstance never share ColControl
            // entries, and calling it again yields a clean layout.
            ScreenControl sc = new ScreenControl();

            // The array sizes fix the valid indices: ButtonList 0–6, LabelList 0–27, PullDownList
            // 0–13, TextBoxList 0–6, PictureList 0–1, PanelList 0 and CmdButtonList 0–3. Assigning
            // CmdButtonList[4], for example, would throw IndexOutOfRangeException.
            sc.ButtonList = new ColControl[7];
            // Every default entry is hidden but enabled, aligned 0, with an empty value, no
            // pull-down items, no input pad and input mode "1". A subclass makes a slot appear by
            // replacing it with an entry whose visible argument is true.
            sc.ButtonList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[1] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[2] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[3] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[4] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[5] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.ButtonList[6] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // All 28 labels start hidden, and STEAMcubeCorrect replaces none of them.
            sc.LabelList = new ColControl[28];
            sc.LabelList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[1] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[2] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[3] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[4] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[5] = new ColControl(false, true, 0, "", 
                                0, null, false, "1", "", "", "", "", 0f); 
            sc.LabelList[6] = new ColControl(false, true, 0, "", 
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[7] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[8] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[9] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[10] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[11] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[12] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[13] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[14] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[15] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[16] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[17] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[18] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[19] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[20] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[21] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[22] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[23] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[24] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[25] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[26] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.LabelList[27] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // Pull-downs start with Listindex 0 and ListItem null, so code that reads ListItem
            // must assign an array first.
            sc.PullDownList = new ColControl[14];
            sc.PullDownList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[1] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[2] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[3] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[4] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[5] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[6] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[7] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[8] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[9] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[10] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[11] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[12] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PullDownList[13] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // Text boxes differ from the other defaults only in alignment, which is 2 instead of
            // 0.
            sc.TextBoxList = new ColControl[7];
            sc.TextBoxList[0] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[1] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[2] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[3] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[4] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[5] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.TextBoxList[6] = new ColControl(false, true, 2, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // Two picture slots and one panel slot are created, with the same hidden defaults as
            // the buttons.
            sc.PictureList = new ColControl[2];
            sc.PictureList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.PictureList[1] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            sc.PanelList = new ColControl[1];
            sc.PanelList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // Four command slots are created; STEAMcubeCorrect replaces slots 0 and 3 and leaves 1
            // and 2 hidden.
            sc.CmdButtonList = new ColControl[4];
            sc.CmdButtonList[0] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.CmdButtonList[1] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.CmdButtonList[2] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);
            sc.CmdButtonList[3] = new ColControl(false, true, 0, "",
                                0, null, false, "1", "", "", "", "", 0f);

            // RadioButtonList is never assigned here, so it is still null in the returned object.
            return sc;
        }
        #endregion
    }
}
