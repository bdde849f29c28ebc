/*
 * Shows the device's fail-safe direction as one caption, with no editable values. collectdata
 * fills it from the database already in the cache. The refresh button calls collectdata2, which
 * reads the device again before DataSet turns getTypeRange_FS into a resource string and writes it
 * to the history log. The navigation handlers and the middle and right controls all return 0
 * without any checks.
 */
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using SFCabst = Selrinia.Comm.SFCabst;

namespace Selrinia.ATT.form
{
    /// <summary>
    /// FAIL SAFE DIR表示画面のクラス
    /// </summary>
    public class ATTFailSafeDir : SeparateSetting
    {
        /// <summary>
        ///リソースマネージャー
        ///</summary>
        private ResourceManager rm_;

        /// <summary>
        ///エラーログクラス
        /// </summary>
        private SFCabst.LogOut log_;

        #region Constructors (1) 

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ATTFailSafeDir()
            : base()
        { 
            //リソースマネージャー取得
            this.rm_ = (ResourceManager)app_.getAttribute(SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
            //エラーログインターフェースクラスのインスタンスを取得
            this.log_ = SFCabst.LogOut.GetInstance();
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// 終了ボタン押下時の処理
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            // Index 0 leaves and returns 1 to report the exit; index 1 reads the device again; any
            // other index only returns 0.
            switch (index)
            {
                //終了
                case 0:
                    this.prevMenu();
                    return 1;
                //最新データ表示
                case 1:
                    this.collectdata2();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// 既設定データ取得処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        public override bool collectdata()
        {
            // Uses whatever is already in the database cache, with no device access, and always
            // reports success.
            this.DataSet();
            return true;
        }

        /// <summary>
        /// 最新データ取得処理
        /// </summary>
        /// <returns>処理結果（true:実行、false:設定失敗）</returns>
        private bool collectdata2()
        {
            bool blrResult = false;
            //プログレスバー表示
            this.comStack_.showProgress(2);
            //Deviceアクセス
            ulong status;
            // The basic database is read first; the mode decides the second step only if that read
            // succeeds.
            if (this.comStack_.readBasicDatabase(true, 1, out status))
            {
                bool readOk = true;
                // Mode 1 skips the second read and only advances the progress bar; mode 0 also
                // reads alternate database 1, and that read decides the result; any other mode
                // counts the basic read alone as success.
                int _mode = comStack_.Mode;
                if (_mode == 1)
                {
                    comStack_.setProgressValue();
                }
                else if (_mode == 0)
                {
                    readOk = comStack_.readAltDatabase1(true, 1, out status);
                }
                blrResult = readOk;
            }
            //プログレスバーを閉じる
            this.comStack_.closeProgress();
            
            // A failed read keeps the previous caption and writes no history line.
            if (blrResult)
            {
                this.DataSet();
            }
            return blrResult;
        }

        /// <summary>
        /// データをコントロールにセット
        /// </summary>
        private void DataSet()
        {
            this.setMidLabelCaption(0, getFsDir());
            this.writeLog();
        }

        /// <summary>
        /// FAIL SAFE DIRの表示文字列を取得する。
        /// </summary>
        /// <returns>表示文字列</returns>
        private string getFsDir()
        {
            string fsDir = "";
            ATTDatabase db = (ATTDatabase)this.ComStack.db;
            // Value 0 maps to resource 10261 and 1 to 10262; any other value shows an empty
            // caption.
            int fsType = db.getTypeRange_FS();
            if (fsType == 0)
            {
                fsDir = rm_.GetString("10261");
            }
            else if (fsType == 1)
            {
                fsDir = rm_.GetString("10262");
            }
            return fsDir;
        }

        /// <summary>
        /// デバイスごとに表示する項目名称、選択項目名称、ボタン名称を、リソースより取得し、初期化する。
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            //タイトルをセットする。
            this.title_ = rm_.GetString("10259");
            //ラベルを取得。
            this.setTitle(0, rm_.GetString("10260"));//FAIL SAFE DIR

            // Only the first two captions are set, matching cmdButton_Click's index 0 (exit) and
            // index 1 (refresh); the two empty strings leave the other buttons without a caption.
            this.cmdButton_ = new string[] { rm_.GetString("10038"),    //10038=終了
                                             rm_.GetString("10039"),    //10039=最新データ表示
                                             "",
                                             ""
                                            };
            return false;
        }

        /// <summary>
        /// 設定マニュアルボタンクリック時の処理
        /// </summary>
        public override void dispManual()
        {
            //マニュアルファイル取得
            string manualPath = getFilePath(SFCabst.Constant.DEVICE_ATT);
            manualShow(manualPath, SFCabst.Constant.MANUAL_FAIL_SAFE_DIR);
        }

        /// <summary>
        /// ボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタン番号</param>
        public override int midButton_Click(int index)
        {
            return 0;
        }


        /// <summary>
        /// コンボボックス1の変化時処理
        /// </summary>
        /// <param name="index">コンボボックスの選択Index</param>
        public override int midCombobox_Change(int index)
        {
            //そのまま続行する。
            return 0;
        }


        /// <summary>
        /// ボタン押下時の処理
        /// </summary>
        /// <param name="index">ボタンI番号</param>
        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コンボボックス変更イベントの処理 
        /// </summary>
        /// <param name="index">コンボボックスの選択Index</param>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// 時間同期処理
        /// </summary>
        public override void timerRenew()
        {
        }

        /// <summary>
        /// 画面表示処理
        /// </summary>
        /// <returns>処理結果（true：実行、false：設定失敗）</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 履歴書き込み処理
        /// </summary>
        private void writeLog()
        {
            // Logs the label text, a space and the current caption, so an unknown type value gives
            // a line that ends in a space.
            this.log_.write_log(Title, getTitle(0) + " " + getMidLabelCaption(0));
        }

        #endregion Methods

        #region 2.30用新nonVol遷移
        /// <summary>
        /// Returns 0 with no change check, since nothing on this screen can be edited.
        /// </summary>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
        #endregion
    }
}
