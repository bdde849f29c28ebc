/*
 * Shows the PTG indicator settings as rows of a separate-setting form. designDisplay lays out five
 * titled rows, a sixth row whose button leads to the indicator wizard, and four command buttons.
 * collectdata reads the scaling value from the device only if the database says it has not been
 * read yet; DataSet then fills the middle column from conf_damp, eu and the low/high values, and
 * logs the rows through WriteLog. The data-collection command button re-reads from the device
 * through collectdata1, choosing what to read by the current mode. The resource manager, log
 * object and session are fetched once in the constructor and reused by every later method.
 */
using System;
using System.Text;
using System.Resources;
using System.Data;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// 指示画面
    /// </summary>
    /// <since>1.00</since>
    /// <remarks>
    /// <para>更新情報</para>
    /// <list type="table">
    ///     <listheader>
    ///     <term>日付</term>
    ///     <description>摘要</description>
    ///     </listheader>
    ///     <item>
    ///         <term>2007/10/11</term>
    ///         <description>初版</description>
    ///     </item>
    ///     <item>
    ///         <term>2011/08/01</term>
    ///         <description>ダウンスケール対応</description>
    ///     </item>
    /// <item>
    ///         <term>2011/08/02</term>
    ///         <description>指示ウイザードボタン追加</description>
    ///     </item>
    /// </list>
    /// </remarks>
    public class PTGIndicator : SeparateSetting
    {
        //リソース
        private  ResourceManager rm;

        //ログ出力オブジェクト
        private LogOut log = null;

        //プログラムステーション
        private PTGDatabase db;

        /// <summary>
        /// セッション
        /// </summary>
        private SessionContext session;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <since>1.00</since>
        public PTGIndicator() : base()
        {
            // Runs after base(), and the three fields are fetched only here, so later handlers
            // such as rightButton_Click use the session held at construction.
            rm = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            log = LogOut.GetInstance();

            session = app_.getSession();
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        /// <since>1.00</since>
        /// <returns>false</returns> 
        public override bool designDisplay()
        {
            //タイトルの表示
            title_ = rm.GetString("10057");

            //タグの表示
            base.setTitle(0, rm.GetString("10145"));
            //指示単位の表示
            base.setTitle(1, rm.GetString("10146"));
            //小数点桁数の表示
            base.setTitle(2, rm.GetString("10147"));
            //最大指示値の表示
            base.setTitle(3, rm.GetString("10148"));
            //最小指示値の表示
            base.setTitle(4, rm.GetString("10149"));

            // Row 5 is created with a label in the middle column and a button on the right; its
            // right value becomes the button text, and rightButton_Click answers for index 5.
            base.createRows(5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            base.setRightValue(5, rm.GetString("10153"));

            //------------------------------------------------------------------
            // ボタンを作成する。
            //------------------------------------------------------------------

            //リソースから、ボタン用文字列を取得する。
            this.cmdButton_ = new string[] {
                   rm.GetString("10038"),
                   rm.GetString("10039"),
                   "",rm.GetString("10041")
                   };
            // Slot 2 of cmdButton_ is empty, which is why cmdButton_Click has cases 0, 1 and 3
            // only.
            return false;
        }

        /// <summary>
        /// 表示
        /// </summary>
        /// <since>1.00</since>
        /// <returns>false</returns>
        public override bool show()
        {
            // Returns false; the screen is laid out by designDisplay and filled by DataSet.
            return false;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        /// <since>1.00</since>
        /// <returns>なし</returns>
        public override void dispManual()
        {
            // Opens the indicator page of the PTG manual directly, without the menu-type switch
            // used by the function menu.
            this.manualShow(this.getFilePath(PTGConstant.DEVICE_PTG), Constant.MANUAL_INDICATOR);
        }

        /// <summary>
        /// 画面再描画時に毎回呼ばれる処理（ＣＰ２５・通信なし）
        /// </summary>
        /// <since>1.00</since>
        /// <returns>なし</returns>
        public override void timerRenew()
        {
            //何もしない
        }

        /// <summary>
        /// メインコンボボックス変更時イベント
        /// </summary>
        /// <since>1.00</since>
        /// <returns>0</returns>
        public override int rightCombobox_Change(int index)
        {
            // Ignores the combo box change and returns 0.
            return 0;
        }

        /// <summary>
        /// データ採取処理
        /// </summary>
        /// <since>1.00</since>
        /// <returns>成功:true,失敗:false</returns>
        public override bool collectdata()
        {
            bool result = false;

            //プログラムステーションからデータを取得する。
            db = (PTGDatabase)this.comStack_.db;

            //スケーリング値読込済フラグがFalseだったら
            //スケーリング値読込コマンド発行
            if (!db.eu_readflg)
            {
                // The scaling value is read only while eu_readflg is false; once it is set, the
                // values already in the database are shown without device access.
                comStack_.showProgress(1);
                ulong id;
                if (this.comStack_.read_eu(true, 1, out id))
                {
                    // The progress display is closed on this success path, and the read id is not
                    // used afterwards.
                    this.comStack_.closeProgress();
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            //プログラムステーションよりデータ取得成功したか
            if (result)
            {
                
                //成功なら、画面に編集結果を表示する。
                DataSet();
            }
            else
            {
                // A failed read skips DataSet and goes back to the previous menu.
                base.prevMenu();
            }

            return result;
        }

        /// <summary>
        /// コマンドボタンが押下されたときのイベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>システム処理。
        /// </returns>
        public override int cmdButton_Click(int index)
        {
            switch (index)
            {
                //戻るボタンが押下された場合
                case 0:
                    base.prevMenu();

                    // Back returns 1 while the other handled buttons return 0.
                    return 1;

                //データ採取ボタンが押下された場合
                case 1:
                    // The result of collectdata1 is dropped; on failure the screen keeps its
                    // previous values.
                    collectdata1();
                    break;


                //不揮発性メモリライト
                case 3:
                    base.nonVol();
                    break;
            }
            return 0;
        }
        /// <summary>
        /// サブボタンが押下されたときのイベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns></returns>
        public override int midButton_Click(int index)
        {
           //このメソッドは今回は使用しない。
            return 0;
        }

        /// <summary>
        /// サブコンボボックスに変更があったときのイベント処理。
        /// </summary>
        /// <since>1.00</since>
        public override int midCombobox_Change(int index)
        {
            //このメソッドは今回は使用しない。
            return 0;
        }

        /// <summary>
        /// オプションボタンが押下されたときのイベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns></returns>
        public override int rightButton_Click(int index)
        {
            int ret = 0;

            //指示ウイザードボタン
            if (index == 5)
            {
                session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayIndicatorWizard);
                // Names the wizard as the display form and returns 2; any other index returns 0
                // and changes nothing.
                ret = 2;
            }
            return ret;
        }

        /// <summary>
        /// ホームボタンが押下されたときのイベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>システム処理結果</returns>
        public override int btnHome_Click(int index)
        {
           //このメソッドは今回は使用しない。
            return 0;
        }

        /// <summary>
        /// 設定ボタン押下イベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>システム処理。
        /// </returns>
        public override int btnSetting_Click(int index)
        {
           //このメソッドは今回は使用しない。
            return 0;
        }

        /// <summary>
        /// サマリーボタンの押下イベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>システム処理結果</returns>
        public override int btnSummary_Click(int index)
        {
            //このメソッドは今回は使用しない。
            return 0;
        }

        /// <summary>
        /// ビューボタンの押下イベント。
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>システム処理結果</returns>
        public override int btnView_Click(int index)
        {
           //このメソッドは今回は使用しない。
            return 0;
        }


        /// <summary>
        /// データを画面に設定する。
        /// </summary>
        /// <since>1.00</since>
        /// <returns>なし</returns>
        private void DataSet()
        {
            //プログラムステーションからデータを取得する。
            db = (PTGDatabase)this.comStack_.db;

            //DAMPによって[出力領域下限]か[出力下限]かを判定する
            if (db.conf_damp < 128)
            {
                //出力レンジの表示
                //出力領域下限(
                base.setMidLabelCaption(0, rm.GetString("10208"));

                //EU値の表示
                if (db.eu < 30)
                {
                    // With conf_damp below 128, row 1 depends on eu: below 30 it shows the same
                    // caption as row 0 (10208), otherwise 10210. For example, eu 12 gives 10208
                    // and eu 40 gives 10210.
                    base.setMidLabelCaption(1, rm.GetString("10208"));
                }
                else
                {
                    base.setMidLabelCaption(1, rm.GetString("10210"));
                }
            }
            else if (db.conf_damp >= 128)
            {
                //出力レンジの表示
                //出力下限(
                base.setMidLabelCaption(0, rm.GetString("10254"));

                // The else-if covers every value of 128 or more, so exactly one branch runs; here
                // row 1 uses 10209 regardless of eu.
                base.setMidLabelCaption(1, rm.GetString("10209"));
            }

            //EUが255、または放射温度計(ID=29)指定なら[カスタム]とする
            //それ以外は、LRVとURVを表示する
            if ((db.eu == 29) || (db.eu == 255))
            {
                //測定レンジの表示
                base.setMidLabelCaption(2, rm.GetString("10013"));
            }
            else
            {
                //測定レンジの表示
                //出力領域下限レンジ・出力領域上限レンジ
                base.setMidLabelCaption(2, rm.GetString("10211"));
            }

            //編集結果を画面に表示する
            string strMinValue = "-";
            // Low and high default to "-" and are replaced only when row 2 shows the
            // measurement-range caption.
            string strMaxValue = "-";

            //測定レンジのときのみ算出結果を表示
            if (rm.GetString("10211").Equals(
                base.getMidLabelCaption(2)))
            {
                // Reads row 2's caption back and compares it with resource 10211, which the branch
                // above sets whenever eu is neither 29 nor 255.
                strMinValue = this.db.getEuLo();
                strMaxValue = this.db.getEuHi();
            }

            // Rows 3 and 4 are written on every call, so values from an earlier range are cleared
            // to "-" once the range becomes custom.
            base.setMidLabelCaption(3, strMinValue);
            base.setMidLabelCaption(4, strMaxValue);

            //ログ出力
            this.WriteLog();

            return;
        }

        /// <summary>
        /// データ採取処理
        /// </summary>
        /// <since>1.00</since>
        /// <returns>成功:true,失敗:false</returns>
        private bool collectdata1()
        {
            bool result = false;

            ulong id;

            int imode;
            

            // The mode selects the first read: 0 reads the basic database, 1 reads conf_damp, and
            // any other value skips that step with readOk still true.
            imode = comStack_.Mode;//モードの値取得

            comStack_.showProgress(2);

            bool readOk = true;
            if (imode == 0)//RUNモードならば
            {
                if (!comStack_.readBasicDatabase(true, 1, out id))
                {
                    readOk = false;
                }
            }
            else if(imode == 1)//CONFIGURATIONモードならば
            {
                if (!comStack_.read_conf_damp(true, 1, out id))
                {
                    readOk = false;
                }
            }

            // read_eu runs only when the first read succeeded, because && stops at a false readOk.
            if (readOk && comStack_.read_eu(true, 1, out id))
            {
                result = true;
            }

            // Unlike collectdata, the progress display is closed on both success and failure, and
            // a failure stays on this screen.
            comStack_.closeProgress();
            //プログラムステーションよりデータ取得成功したか
            if (result)
            {
                //成功なら、画面に編集結果を表示する。
                DataSet();
            }
            return result;
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <since>1.00</since>
        /// <returns>なし</returns>
        private void WriteLog()
        {
            //ログ出力用文字列
            string strEdit = "";
            string name = strEdit;
            // Joins rows 0 to 4 as "title middle right", with ", " between rows and none after the
            // last; name holds the text built so far.
            strEdit = name + base.getTitle(0) + " " +
                base.getMidLabelCaption(0) + " " +
                base.getRightLabelCaption(0) + ", ";
            //入力単位・選択値・設定値
            name = strEdit;
            strEdit = name + base.getTitle(1) + " " +
                base.getMidLabelCaption(1) + " " +
                base.getRightLabelCaption(1) + ", ";
            //出力単位・選択値・設定値
            name = strEdit;
            strEdit = name + base.getTitle(2) + " " +
                base.getMidLabelCaption(2) + " " +
                base.getRightLabelCaption(2) + ", ";
            //最大指示値・選択値・設定値
            name = strEdit;
            strEdit = name + base.getTitle(3) + " " +
                base.getMidLabelCaption(3) + " " +
                base.getRightLabelCaption(3) + ", ";
            //最小指示値・選択値・設定値
            name = strEdit;
            // Row 4 is appended without the trailing separator, ending the line that is written
            // under this screen's title.
            strEdit = name + base.getTitle(4) + " " +
                base.getMidLabelCaption(4) + " " +
                base.getRightLabelCaption(4);
            //ログ処理
            log.write_log(this.Title, strEdit);
        }
    }
}
