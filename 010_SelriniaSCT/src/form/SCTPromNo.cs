/*
 * Shows one value, the prom number from the device database, on a single screen and logs it every
 * time it is displayed. designDisplay sets the title, an empty value label and one command button.
 * collectdata shows the value the database already holds. Command 2 first rereads the basic
 * database from the device under a progress display and redisplays only when that read succeeds.
 * Command 1 returns to the previous menu, and the home, setting, summary and view buttons always
 * return 0.
 */
using System.Windows.Forms;
using System.Resources;

namespace Selrinia.SCT.form
{
    public class SCTPromNo : Selrinia.Comm.SFCabst.form.CorrectForm
    {
        /// <summary>	メッセージリソース管理	</summary>
        private ResourceManager	rm;

        /// <summary>	ログ書込み/読込み		</summary>
        private Selrinia.Comm.SFCabst.LogOut	log;

        public SCTPromNo()
            : base()
        {
            rm = (ResourceManager)app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
        }

        public override bool show()
        {
            return (false);
        }

        /// <summary>
        /// メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;

            return ret;
        }

        /// <summary>
        /// メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            switch (index)
            {
                //画面移動
                case 1:
                    // Index 1 is the only case that returns 1, after prevMenu has left the screen;
                    // indexes 3 and 4 and unknown indexes do nothing and return 0.
                    prevMenu();
                    ret = 1;
                    break;
                //数値取得
                case 2:
                    collectdata1();
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
            return ret;
        }

        public override int selectChange()
        {
            return 0;
        }
        
        public override bool collectdata()
        {
            bool ret = true;

            //プロモ番号表示切替え処理
            DataSet();

            return ret;
        }

        private bool collectdata1()
        {
            // Returns true only when readBasicDatabase succeeds. The progress display is closed
            // either way, and on failure the label and the log are left unchanged.
            bool ret = false;
            
            //プログレスを表示
            comStack_.showProgress(1);

            ulong retValue;
            if (comStack_.readBasicDatabase(true, 1, out retValue))
            {
                ret = true;
            }

            //プログレスを非表示
            comStack_.closeProgress();

            //プロモ番号表示切替え処理
            if (ret)
                DataSet();

            return ret;
        }

		/// <summary>
		/// プロモ番号画面を作成します
		/// </summary>
		/// <returns>この処理の実行結果(常にfalse)</returns>
        public override bool designDisplay()
        {
            //title設定
            title_ = rm.GetString("10068");
            
            // Label 10 shows the title text as well, and label 17 starts empty until DataSet fills
            // it.
            label[10] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10068"), "", 0, true, 0, null);
            label[17] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl("", "", 0, true, 0, null);
            commandButton[0] = new Selrinia.Comm.SFCabst.form.CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            return false;
        }
                

        public override void dispManual()
        {
            string	address = "";

            address = getFilePath(Selrinia.SCT.SCTConstant.DEVICE_SCT);
            manualShow(address, Selrinia.SCT.SCTConstant.MANUAL_PROM_NO);
        }

        /// <summary>
        /// ＨＯＭＥメニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            //画面遷移なし
            return 0;
        }

        /// <summary>
        /// 設定メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            //画面遷移なし
            return 0;
        }

        /// <summary>
        /// サマリメニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            //画面遷移なし  現在機能なし
            return 0;
        }

        /// <summary>
        /// 表示メニューボタンのイベントハンドラ
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            //画面遷移なし  現在機能なし
            return 0;
        }

        private void DataSet()
        {
            // collectdata and collectdata1 both end here, so each displayed prom number is read
            // from the database held by the communication stack and then logged.
            SCTDatabase db = (SCTDatabase)comStack_.db;

            label[17].Caption = db.getPromNo();

            WriteLog();
        }

        private void WriteLog()
        {
            string	work;

            // The log text is the title resource followed by the caption now shown in label 17.
            work = rm.GetString("10068") + " " + label[17].Caption;
            log.write_log(Title, work);
        }

        public override int selectChange(int index)
        {
            return 0;
        }
    }

}
