/*
 * Implements the DSTJ indicator settings screen on the row-based SeparateSetting layout. Five
 * titled rows show damping and EU information from the device database, and a sixth row carries a
 * button that opens the indicator wizard. collectdata reads EU data from the device when sw_ver is
 * at least 176 and eu_readflg is false, then fills the rows through DataSet; if the read fails, it
 * returns to the previous menu. Command index 0 goes back, 1 rereads through collectdata1, and 3
 * calls nonVol. The row-5 button stores the wizard form and an item count in the session.
 * setFirstWizard compares against the row captions that DataSet writes, so DataSet must have run
 * before that button is used.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// DSTJのインジケータ設定画面クラス
    /// </summary>
    public class DSTJIndicator : SeparateSetting
    {
        /// <summary></summary>
        ResourceManager rm;
        /// <summary></summary>
        LogOut log;
        /// <summary></summary>
        DSTJDatabase db;
        /// <summary></summary>
        SessionContext session;

        /// <summary>
        /// A private constant, so any other reader of this session value must use the same literal
        /// key; setFirstWizard stores either 1 or 2 under it.
        /// </summary>
        const string SESSION_WIZARD_COUNT = "DSTJ_NEXT_WIZARD_COUNT";		// インジケーター設定のウィザードの項目数

        /// <summary>
        /// 画面クラスのインスタンスを作成
        /// </summary>
        public DSTJIndicator()
        {
            // rm, log and the session are all captured once at construction, so rightButton_Click
            // and setFirstWizard write into the session that existed at that point.
            this.rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            this.session = this.app_.getSession();
        }

        /// <summary>
        /// 画面オブジェクトのデザイン
        /// </summary>
        /// <returns>表示タイトル位置[false-上から,true-下から]</returns>
        public override bool designDisplay()
        {
            // ウインドウID
            title_ = this.rm.GetString("10057");

            // タイトル行とメッセージの制御
            this.setTitle( 0, this.rm.GetString("10145"));
            // Titles 0 to 4 label the rows whose middle captions DataSet fills using the same
            // indexes.
            this.setTitle( 1, this.rm.GetString("10146"));
            this.setTitle( 2, this.rm.GetString("10147"));
            this.setTitle( 3, this.rm.GetString("10148"));
            this.setTitle( 4, this.rm.GetString("10149"));

            // Row 5 is the only row with a right-side button. rightButton_Click expects the same
            // index 5.
            this.createRows( 5," ", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button

            );
            // Sets the caption of the row-5 button created just above.
            this.setRightValue(5,this.rm.GetString("10153"));

            // コマンドボタンの制御
            this.cmdButton_ = new String[]
                                {this.rm.GetString("10038"),
                                 this.rm.GetString("10039"),
                                 "",
                                 this.rm.GetString("10041")
                                };

            // Returns false, the "from the top" title position in the contract above.
            return false;
        }

        /// <summary>
        /// 各画面の表示更新メソッド
        /// </summary>
        /// <returns>true[表示を更新しない],false[表示を更新する]</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// マニュアルを起動する
        /// </summary>
        public override void dispManual ()
        {
            string fPath = this.getFilePath(Constant.DEVICE_DSTJ);
            this.manualShow(fPath, Constant.MANUAL_INDICATOR);
        }

        /// <summary>
        /// 表示定期更新処理
        /// </summary>
        public override void timerRenew()
        {
        }

        /// <summary>
        /// コンボボックスの値を変更したときのイベントハンドラ
        /// </summary>
        /// <param name="index">コントロール管理番号</param>
        /// <returns>画面遷移リターン値[0:画面遷移なし 1:ウインドウ遷移 2:ダイアログ表示]</returns>
        public override int rightCombobox_Change( int index )
        {
            return 0;
        }

        //=============================================
        //データ更新処理
        //=============================================
        public override bool collectdata( )
        {
            // ret starts false, so DataSet runs only after a successful read_eu or when the read
            // is skipped entirely. A failed read calls prevMenu instead, and collectdata returns
            // false.
            bool ret = false;

            // デバイスのデータベース取得
            this.db = (DSTJDatabase)comStack_.db;

            // EU, conf_damp取得
            if ( this.db.sw_ver >= 176 && this.db.eu_readflg==false )
            {
                // This branch is taken only when sw_ver is 176 or more and eu_readflg is false.
                // With an sw_ver of 175, or with the flag already true, ret becomes true directly
                // and the values already in the database are shown.
                this.comStack_.showProgress( 1 );
                ulong ver;
                if ( comStack_.read_eu(true, 1, out ver) )
                {
                    this.comStack_.closeProgress( );
                    ret = true;
                }
            }
            else
            {
                ret = true;
            }

            // データセット
            if ( ret == true ) {
                this.DataSet( );
            }
            else {
                this.prevMenu();
            }

            return ret;
        }

        public override int cmdButton_Click(int index)
        {
            // index is copied to ret only to be switched on. Case 0 returns 1 right after
            // prevMenu; every other index, including 2 and any unmapped value, returns 0.
            int ret = index;
            switch(ret){
                // Homeボタン
                case  0:
                    this.prevMenu();
                    return 1;

                // 更新ボタン
                case 1:
                    this.collectdata1();
                    break;

				// 不揮発メモリ書き込み
				case 3:
					this.nonVol();
					break;
            }
            return 0;

        }

        public override int midButton_Click(int index){
            return 0;
        }
        public override int midCombobox_Change(int index){
            return 0;
        }
        public override int rightButton_Click(int index){
            int ret = 0;

            // Any index other than 5 returns 0 without touching the session. For index 5, the
            // wizard form is stored, setFirstWizard chooses the wizard count from the current
            // row-0 caption, and 2 is returned.
            if (index == 5)
            {
                this.session.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayIndicatorWizard);
                this.setFirstWizard();
                ret = 2;
            }

            return ret;
        }

        //=============================================
        //ボタン押下時の処理
        //=============================================
        //リンク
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
        public override int btnView_Click (int index)
        {
            return 0;
        }

        /// <summary>
        /// 一番目のウィザードを決定する
        /// </summary>
        private void setFirstWizard()
        {
            // Compares the current middle caption of row 0, as set by DataSet, with two resource
            // strings: the one under key 10208 stores 1, and the one under 10254 stores 2. If
            // neither matches, the session value keeps whatever it held before.
            if(base.getMidLabelCaption(0).Equals(rm.GetString("10208")))
            {
                this.session.setAttribute(SESSION_WIZARD_COUNT,1);
            }
            else if (base.getMidLabelCaption(0).Equals(rm.GetString("10254")))
            {
                this.session.setAttribute(SESSION_WIZARD_COUNT,2);
            }
        }
        private void DataSet( )
        {
            // デバイスのデータベース取得
            this.db = (DSTJDatabase)comStack_.db;

            // ダンピング値データセット
            if ( this.db.conf_damp < 128 ) {
                // When conf_damp is below 128, row 0 shows key 10208 and row 1 depends on eu: for
                // example, eu 12 gives 10208, while eu 30 or more gives 10210. When conf_damp is
                // 128 or more, rows 0 and 1 show 10254 and 10209. One branch is always taken, so
                // rows 0 and 1 are always set.
                base.setMidLabelCaption(0, this.rm.GetString("10208"));
                if ( this.db.eu < 30 ) {
                    base.setMidLabelCaption(1, this.rm.GetString("10208"));
                }
                else {
                    base.setMidLabelCaption(1, this.rm.GetString("10210"));
                }
            }
            else if ( this.db.conf_damp >= 128 ) {
                base.setMidLabelCaption(0, this.rm.GetString("10254"));
                base.setMidLabelCaption(1, this.rm.GetString("10209"));
            }

            // EU
            if ( this.db.eu == 0x1d || this.db.eu == 0xff ) {
                // An eu of 0x1d or 0xff shows key 10013 on row 2; every other value shows 10211.
                base.setMidLabelCaption(2, this.rm.GetString("10013"));
            }
            else {
                base.setMidLabelCaption(2, this.rm.GetString("10211"));
            }
            // Rows 3 and 4 default to "-". The EU low and high values are fetched only when row 2
            // shows the 10211 caption, which happens exactly when eu is neither 0x1d nor 0xff. Lo
            // goes to row 3 and Hi to row 4.
            string Hi = "-";
            string Lo = "-";
            if ( this.rm.GetString("10211").Equals(base.getMidLabelCaption(2)) )
            {
                Lo = this.db.getEuLo();
                Hi = this.db.getEuHi();
            }
            base.setMidLabelCaption(3, Lo);
            base.setMidLabelCaption(4, Hi);

            // ログ出力
            WriteLog();
        }

        //データ更新処理
        private bool collectdata1( )
        {
            bool ret = false;
            // Mode selects what is read: 0 reads the basic database and 1 reads conf_damp. In both
            // cases read_eu follows only when the first read succeeds and sw_ver is 176 or more.
            // Any other mode reads nothing but still closes progress and reruns DataSet.
            int cmd_mode = this.comStack_.Mode;
            ulong ver = 0;
            // EU, conf_damp取得
            if ( this.db.sw_ver >= 176 )
            {
                // A progress count of 2 is used when an EU read may follow the first read;
                // otherwise it is 1.
                this.comStack_.showProgress( 2 );
            }
            else {
                this.comStack_.showProgress( 1 );
            }
            if ( cmd_mode == 0 )
            {
                if ( this.comStack_.readBasicDatabase(true, 1, out ver) )
                {
                    if ( this.db.sw_ver >= 176 )
                    {
                        this.comStack_.read_eu(true, 1, out ver);
                    }
                }
            }
            else if ( cmd_mode == 1 )
            {
                if ( this.comStack_.read_conf_damp(true, 1,out ver) )
                {
                    if ( this.db.sw_ver >= 176 )
                    {
                        this.comStack_.read_eu(true, 1, out ver);
                    }
                }
            }

            // DataSet runs whatever the read results were, so the rows show whatever values the
            // database holds after the attempt.
            this.comStack_.closeProgress( );

            // データセット
            this.DataSet();

            return ret;
        }

        //=============================================
        //ログ出力
        //=============================================
        private void WriteLog()
        {
            //書込みデータ作成
            string str = "";

            // 区間1
            str = str + base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0) + ", ";
            // 区間2
            str = str + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1) + ", ";
            // 区間3
            str = str + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2) + ", ";
            // 区間4
            str = str + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3) + ", ";
            // 区間5
            str = str + base.getTitle(4) + " " + base.getMidLabelCaption(4) + " " + base.getRightLabelCaption(4);

            // ログ出力
            log.write_log(Title, str);
        }
    }
}
