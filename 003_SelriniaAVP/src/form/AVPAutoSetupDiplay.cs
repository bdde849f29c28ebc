/*
 * Shows the values found by auto setup. designDisplay lays out seven rows, each made of a caption
 * label, a value label and a trailing-text label. collectdata reads three data blocks from the
 * device, and DataSet copies seven database values into the value labels and writes every row to
 * the log. The ScreenControl built in designDisplay is kept in sc and DataSet writes into it, so
 * designDisplay must run before collectdata. The back button calls prevMenu, which points the
 * session at the auto-setup start screen.
 */
using System.Text;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.AVP.form;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// Title:AVPAutoSetupDiplay
    /// Description:自動設定クラス
    /// </summary>
    public class AVPAutoSetupDiplay : AVPAutoSetupDisplayForm
    {
        /**********************************************************/
        /* 定数定義                                               */
        /**********************************************************/
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Reassigned from the communication stack in both designDisplay and DataSet.
        /// </summary>
        AVPDatabase db;
        /// <summary>
        /// Layout built in designDisplay; DataSet fills its labels 7 to 13 in place, and sc is null
        /// until designDisplay has run.
        /// </summary>
        ScreenControl sc;
        private SessionContext session;
        private AVPCommunication com;

        /**********************************************************/
        /* コンストラクタ                                         */
        /**********************************************************/

        public AVPAutoSetupDiplay()
        {
            this.rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            this.log = LogOut.GetInstance();
            this.session = app_.getSession();
        }

        /**********************************************************/
        /* メソッド                                               */
        /**********************************************************/
        /// <summary>
        /// Create Document
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            db = (AVPDatabase)base.comStack_.db;

            sc = GetInstance();
            ArrayList alScreen = new ArrayList();

            title_ = rm.GetString("10314");

            // ラベル
            sc.LabelList[0] = new ColControl(true, true, 1, rm.GetString("10422"), 0, null, false, "0","","","","",0);
            sc.LabelList[1] = new ColControl(true, true, 1, rm.GetString("10423"), 0, null, false, "0","","","","",0);
            sc.LabelList[2] = new ColControl(true, true, 1, rm.GetString("10424"), 0, null, false, "0","","","","",0);
            sc.LabelList[3] = new ColControl(true, true, 1, rm.GetString("10425"), 0, null, false, "0","","","","",0);
            sc.LabelList[4] = new ColControl(true, true, 1, rm.GetString("10426"), 0, null, false, "0","","","","",0);
            sc.LabelList[5] = new ColControl(true, true, 1, rm.GetString("10427"), 0, null, false, "0","","","","",0);
            sc.LabelList[6] = new ColControl(true, true, 1, rm.GetString("10428"), 0, null, false, "0","","","","",0);

            // Labels 7 to 13 start empty and receive their values in DataSet; row i is made of
            // label i, label i + 7 and label i + 14.
            sc.LabelList[7] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[8] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[9] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[10] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[11] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[12] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[13] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);

            // Labels 14 to 20 hold the text after each value: 14 and 15 come from resources, and
            // 16 to 18 stay empty.
            sc.LabelList[14] = new ColControl(true, true, 1, rm.GetString("10429"), 0, null, false, "0","","","","",0);
            sc.LabelList[15] = new ColControl(true, true, 1, rm.GetString("10013"), 0, null, false, "0","","","","",0);
            sc.LabelList[16] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[17] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[18] = new ColControl(true, true, 1, "", 0, null, false, "0","","","","",0);
            sc.LabelList[19] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0); 
            // Index 19 ends up holding the 10430 text because this line replaces the empty entry
            // set just above; index 20 gets the same text.
            sc.LabelList[19] = new ColControl(true, true, 1, rm.GetString("10430"), 0, null, false, "0","","","","",0);  
            sc.LabelList[20] = new ColControl(true, true, 1, rm.GetString("10430"), 0, null, false, "0","","","","",0);  

            // コマンドボタン
            sc.CmdButtonList[0] = new ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0","","","","",0);	// 戻る

            // Command buttons 1 to 3 keep the hidden defaults from GetInstance.
            alScreen.Add(sc);

            alScreenObject = alScreen;
            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            string dir = getFilePath(AVPConstant.DEVICE_AVP);
            // Opens the confirm-data manual key, which differs from the key AVPAutoSetup uses.
            base.manualShow(dir, AVPConstant.MANUAL_AUTO_SETUP_CONFIRM_DATA);
        }

        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {

            // Reads with readBasicDatabase, then read_positioner_conf, then read_travel_zero_span;
            // && stops at the first call that returns false, so later reads are skipped and ret
            // stays false.
            com = (AVPCommunication)comStack_;
            bool ret = false;
            ulong mod = 0;


            // プログラスコントロールを表示（データ取得中..）
            base.comStack_.showProgress(3);

            // 通信・データセット
            if (com.readBasicDatabase(true, 1, out mod)
                && com.read_positioner_conf(true, 1, out mod)
                && com.read_travel_zero_span(true, 1, out mod))
            {
                ret = true;
            }

            // プログラスコントロールを閉じる
            base.comStack_.closeProgress();

            // 一つでもエラーがあったら処理終了
            if (ret != true)
            {
                // Any failed read returns false here, after the progress has been closed, and
                // leaves the labels unchanged.
                return ret;
            }
            // 正常に通信できている場合のみデータをセット
            if (mod == 0)
            {
                // All three calls write the same mod variable, so only the value from the last
                // call made decides; a nonzero mod returns true without filling the labels.
                DataSet();
            }

            return ret;
        }
        /// <summary>
        /// データセット
        /// </summary>
        private void DataSet()
        {
           
            // Databaseからの値を取り出し
            db = (AVPDatabase)this.ComStack.db;

            // Values come from the database getters, which see the data just read; this path goes
            // through the ComStack property, while designDisplay uses comStack_.
            sc.LabelList[7].Value = db.getAverageSpeed();
            sc.LabelList[8].Value = db.getHysteresisRate();
            sc.LabelList[9].Value = db.getGlandPackingType();
            sc.LabelList[10].Value = db.getActuatorSize();		// アクチュエータサイズ
            sc.LabelList[11].Value = db.getActuator();		// アクチュエータクラス
            sc.LabelList[12].Value = db.getTravelAngle100();		// TRAVEL 100%
            // The log line joins each row as caption, value and trailing text separated by spaces,
            // for example labels 0, 7 and 14 for the first row, with rows 0 to 6 separated by
            // commas.
            sc.LabelList[13].Value = db.getTravelAngleZero();		// TRAVEL 0%

            // ログ出力
            log.write_log(title_, sc.LabelList[0].Value + " " + sc.LabelList[7].Value + " " +  sc.LabelList[14].Value + ", "
                                + sc.LabelList[1].Value + " " + sc.LabelList[8].Value + " " + sc.LabelList[15].Value + ", "
                                + sc.LabelList[2].Value + " " + sc.LabelList[9].Value + " " + sc.LabelList[16].Value + ", " 
                                + sc.LabelList[3].Value + " " + sc.LabelList[10].Value + " " + sc.LabelList[17].Value + ", " 
                                + sc.LabelList[4].Value + " " + sc.LabelList[11].Value + " " + sc.LabelList[18].Value + ", "
                                + sc.LabelList[5].Value + " " + sc.LabelList[12].Value + " " + sc.LabelList[19].Value + ", "
                                + sc.LabelList[6].Value + " " + sc.LabelList[13].Value + " " + sc.LabelList[20].Value);
        }

        /// <summary>
        /// 表示データの更新
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// ボタンメニュー押下動作
        /// </summary>
        /// <param name="index">メニュー番号</param>
        public override int btnCommand_Click(int index)
        {
            // Index 0 records the previous screen through prevMenu and returns 2; index 3 calls
            // nonVol and returns 0; other indexes return 0.
            switch (index)
            {
                case 0: //前の画面へ
                    prevMenu();  //前メニューへ
                    return 2;
                case 3:
                    nonVol();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// コマンドボタン押下動作
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>true/false:遷移する/遷移しない</returns>
        public override int btnMenu_Click(int index)
        {
            // This screen lays out no menu buttons, so every index returns 0.
            return 0;
        }

        /// <summary>
        /// selectChange
        /// </summary>
        /// <param index="index">インデックス番号</param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            return 0;
        }
        /// <summary>
        /// 前の画面へ
        /// </summary>
        protected void prevMenu()
        {
            // Points both session keys back at the auto-setup screen entries, the reverse of
            // processCheckCurrentData in AVPAutoSetup.
            SessionContext session = this.app_.getSession();
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_DISPLAYFORM, displayForms.displayAutoSetup);
            session.setAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoSetup);
        }
    }
}
