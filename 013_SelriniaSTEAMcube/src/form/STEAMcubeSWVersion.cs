namespace Selrinia.STEAMcube.form
{
    using System.Resources;
    using System.Windows.Forms;

    using Selrinia.Comm.SFCabst.com;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;


    /// <summary>
    /// STEAM cube ソフトバージョン画面
    /// </summary>
    public class STEAMcubeSWVersion : SeparateSetting
    {
        ResourceManager rm;
        ResourceManager rms;

        /// <summary>バージョンNo6</summary>
        private const string SFCⅢ_COMMON = "0.30";

        /// <summary>バージョンNo6</summary>
        private const string SFCⅢ_STEAMcube = "0.30";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeSWVersion()
            : base()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
	rms = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);        
        }

	    /// <summary>
	    ///	可視メソッド
	    /// </summary>
	    /// <returns>可視時はtrue,不可視はfalse</returns>
	    public override bool show()
	    {
    	    return false;
	    }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int cmdButton_Click(int index)
        {
            int ret = 0;

            switch (index)
            {
                // Returning 1 tells the caller that a menu is now shown.
                case 0:// 戻る
                    prevMenu();
                    ret = 1;
                    break;
                case 1:// 現在値
                    // The version is reread only on request. collectdata does nothing, so the
                    // screen first shows the cached version.
                    collectdata1();
                    writeLog();
                    break;
                case 2:// 未使用
                    break;
                case 3:// 未使用
                    break;
            }

            return ret;
        }

        /// <summary>
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// 
        /// ボタン押下時処理
        /// </summary>
        /// <param name="id"> クリックされたボタンにより固有の整数 </param>
        /// <returns> 0: 通常時, 1:メニュー表示時
        ///           プロシージャの制御用の戻り値（表示はされない） </returns>

        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コンボボックスが変更された時に呼ばれる
        /// </summary>
        /// <param name="id"> 変更されたコンボボックスにより固有の整数 </param>
        /// <returns> プロシージャの制御用の戻り値（表示はされない） </returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// 画面表示データ収集処理
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            return true;
        }
        private bool collectdata1()
        {
            bool completed = false;
            // プログレスバーの表示
            comStack_.showProgress(1);
            ulong id;

            // アドレスチェックのみ
            if (comStack_.readBasicDatabase(true, 1, out id))
            {
                //databaselistから画面に表示するデータを読み込む
                DataSet();
                completed = true;
            }

            // プログレスバーを閉じる
            comStack_.closeProgress();
            return completed;
        }

        /// <summary>
        /// データセットのメッソッド
        /// </summary>
        private void DataSet()
        {
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            setMidLabelCaption(0, db.getVersion(comStack_.db.sw_ver));
            setMidAlign(0, 0);
        }
        /// <summary>
        /// 画面表示設定
        /// </summary>
        /// <returns> 特殊な表示の場合、およびボタンの再設定は不要なときはtrue<br/>
        ///           通常の表示設定時はfalse </returns>
        public override bool designDisplay()
        {
            // 抬頭設定
            this.title_ = rm.GetString("10069");
            // ROMバージョンラベル 
            setTitle(0, rm.GetString("10162"));
            // ROMバージョン
            DataSet();
            // TAGIDラベルモジュール1 
            setTitle(1, rm.GetString("10163"));
	    // Row 1 always shows a fixed resource string instead of a value read from the device.
	    setMidLabelCaption(1, rms.GetString("00158"));
	    setMidAlign(1, 0);
            //ログ出力
            writeLog();
            // ボタン表示設定
            this.cmdButton_ = new string[] { rm.GetString("10038"), "","", "" };
            return false;
        }

	    /// <summary>
	    ///	マニュアル表示処理
	    /// </summary>
	    public override void dispManual()
	    {
		    //マニュアルファイルパス取得
		    string fn = getFilePath(Constant.DEVICE_STEAMcube);
		    //マニュアル表示
		    manualShow(fn, Constant.MANUAL_SWVERSION);
	    }

        /// <summary>
        /// ホームボタン処理
        /// </summary>
        /// <param name="id">クリックされたボタンにより固有の整数</param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 詳細設定ボタン処理
        /// </summary>
        /// <param name="id">クリックされたボタンにより固有の整数</param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 現在値表示ボタン処理
        /// </summary>
        /// <param name="id">クリックされたボタンにより固有の整数</param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// データ参照処理
        /// </summary>
        /// <param name="id">クリックされたボタンにより固有の整数</param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }


       // データベースリードはログ出力に依存する為に
	   //読み出しデータ以外をログ出力する形となっている。
        /// <summary>
        /// ログデータ表示時の文字列表示メソッド
        /// </summary>
        private void writeLog()
        {
            SessionContext session = app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            // The log text is built from labels and fixed strings so it does not depend on a
            // database read.
            string wk = getTitle(0) + " " + getMidLabelCaption(0) + ", ";
            wk = wk + getTitle(1) + " " + rms.GetString("00158");
	    log.Tag = comStack_.db.id;
            log.write_log(Title, wk);
        }
	    /// <summary>
	    ///	繰り返し処理
	    /// </summary>
	    public override void timerRenew()
	    {
	    }
    }

}
