/*
 * Read-only page on a SeparateSetting form with two rows: the fail-safe direction and whether
 * NAMUR is supported, both as resource texts derived from the GTXDatabase. collectdata reads the
 * NAMUR configuration only when the database flag says it has not been read. The read button
 * reloads the basic database, alternate database 1 and the NAMUR configuration as a chain. After a
 * successful load, DataSet sets both captions and logs them. There is nothing to edit, so the
 * navigation and middle/right control handlers just return 0.
 */
using System;
using System.Text;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// フェールセーフ方向設定
    /// </summary>
    public class GTXFailSafeDir : SeparateSetting
    {
        private ResourceManager rm_;
        private LogOut log_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GTXFailSafeDir()
        {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
        }

        /// <summary>
        /// cmdButton_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int cmdButton_Click(int index)
        {
            // Command indices run from 0 here, in the order of cmdButton_: 0 goes back through
            // prevMenu and returns 1, 1 reads again, and the blank buttons 2 and 3 do nothing and
            // return 0.
            switch (index)
            {
                case 0:
                    prevMenu();
                    return 1;
                case 1:
                    // The read result is ignored; after a failure the captions simply stay as they
                    // were.
                    collectdata2();
                    break;
            }

            return 0;
        }

        /// <summary>
        /// collectdata:データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            // Starts true so that, when the NAMUR data is already in the database, no read happens
            // and DataSet shows the cached values.
            bool ret = true;

            GTXDatabase db = (GTXDatabase)comStack_.db;

            if (!db.namur_readflg)
            {
                comStack_.showProgress(1);
                UInt64 flag;
                GTXCommunication gtxCom = (GTXCommunication)comStack_;
                 ret = gtxCom.read_namur_configuration(false, 1, out flag);
                comStack_.closeProgress();
            }

            if (ret)
            {
                DataSet();
            }

            return ret;
        }

        private bool collectdata2()
        {
            bool ret = false;
            // The three reads run in order, each only if the one before succeeded. The captions
            // change only when all three succeed; otherwise the old captions stay and nothing is
            // logged.
            comStack_.showProgress(3);
            UInt64 retVal;
            if (comStack_.readBasicDatabase(true, 1, out retVal))
            {
                if (comStack_.readAltDatabase1(true, 1, out retVal))
                {
                    GTXCommunication gtxCom1 = (GTXCommunication)comStack_;
                    if (gtxCom1.read_namur_configuration(false, 1, out retVal))
                    {
                        ret = true;
                    }
                }
            }
            // Progress is closed on every path, including a failed first read.
            comStack_.closeProgress();

            if (ret)
            {
                DataSet();
            }

            return ret;
        }

        /// <summary>
        /// データセット
        /// </summary>
        private void DataSet()
        {
            // Row 0 gets the direction and row 1 the NAMUR text, matching the titles set in
            // designDisplay. writeLog reads both back from the captions, so it must run after both
            // setters.
            setMidLabelCaption(0, getFsDir());
            setMidLabelCaption(1, getNamur());
            writeLog();
        }

        /// <summary>
        /// getFsDir:FS方向の取得
        /// </summary>
        /// <returns>FS方向文字列</returns>
        private string getFsDir()
        {
            string retStr = "";

            GTXDatabase db = (GTXDatabase)this.ComStack.db;
            int mtNB, typeRange;
            mtNB = db.getMt_NB();
            typeRange = db.getTypeRange_FS();

            // Mapping: Mt_NB 0 with type range 0 gives text 10261, and with type range 1 gives
            // 10262; Mt_NB 1 gives 10263 whatever the range. Any other combination, such as Mt_NB
            // 0 with range 2, leaves the caption empty.
            if (mtNB == 0)
            {
                if (typeRange == 0)
                {
                    retStr = rm_.GetString("10261");
                }
                else if (typeRange == 1)
                {
                    retStr = rm_.GetString("10262");
                }
            }
            else if (mtNB == 1)
            {
                retStr = rm_.GetString("10263");
            }

            return retStr;
        }

        /// <summary>
        /// getNamur:NAMUR対応の取得
        /// </summary>
        /// <returns>NAMUR対応文字列</returns>
        private string getNamur()
        {
            string retStr = "";
            GTXDatabase db = (GTXDatabase)comStack_.db;

            // IsNamur() true shows text 10458 and false shows 10457, so this row is never empty.
            if (db.IsNamur())
            {
                retStr = rm_.GetString("10458");
            }
            else
            {
                retStr = rm_.GetString("10457");
            }

            return retStr;
        }

        /// <summary>
        /// designDisplay: 初期化設定
        /// </summary>
        /// <returns>true：初期化成功、false：初期化失敗</returns>
        public override bool designDisplay()
        {
            /**************************
             * タイトル設定           *
             **************************/
            title_ = rm_.GetString("10259");

            /**************************
             * ラベル設定             *
             **************************/
            setTitle(0, rm_.GetString("10260"));
            setTitle(1, rm_.GetString("10456"));

            /**************************
             * 表示設定               *
             **************************/
            setMidAlign(0, 0);
            setMidAlign(1, 0);

            /**************************
             * ボタン設定             *
             **************************/
            cmdButton_ = new string[] { rm_.GetString("10038"),    //戻る
                                        rm_.GetString("10039"),    //読み出し
                                        "",
                                        ""
                                      };
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            String path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_FAIL_SAFE_DIR);
        }

        /// <summary>
        /// midButton_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// midCombobox_Change
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// rightButton_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// rightCombobox_Change
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// timerRenew
        /// </summary>
        public override void timerRenew()
        {
        }

        /// <summary>
        /// show: デバイスフォームの表示可否
        /// </summary>
        /// <returns>表示可能な場合 true</returns>
        public override bool show()
        {
            return false;
        }

        void writeLog()
        {
            // Log format: 'title0 caption0, title1 caption1', using the texts currently on the
            // form.
            log_.write_log(Title, getTitle(0) + " " +
                                  getMidLabelCaption(0) + ", " +
                                  getTitle(1) + " " +
                                  getMidLabelCaption(1));

        }

        /// <summary>
        /// btnHome_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // Nothing on this page can be edited, so home, setting, summary and view never ask a
            // question and always return 0.
            return 0;
        }

        /// <summary>
        /// btnSetting_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// btnSummary_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// btnView_Click
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
