/*
 * Implements the history menu screen. designDisplay takes the default layout from
 * DSTJHistoryMenuForm.GetInstance, fills in captions from the device resource manager, and stores
 * the result as the screen's only page. btnMenu_Click maps menu indexes 1 to 3 to three history
 * screens: it writes the target form and next-display values into the application session and
 * returns 1. Any other index returns 0 and changes nothing. The Home, Summary, Setting, View,
 * command and selection handlers all return 0, and collectdata and show do no work, so only the
 * three menu buttons and the manual request have an effect.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 履歴画面クラスファイル
    /// </summary>
    public class DSTJHistoryMenu :DSTJHistoryMenuForm
    {
        #region --- フィールド値 ---

            /// <summary></summary>
            ResourceManager rm;
            /// <summary></summary>
            DSTJDatabase db;

        #endregion

        /// <summary>
        /// インスタンス生成
        /// </summary>
        public DSTJHistoryMenu()
        {
            // The resource manager is read once from the application attributes. If the attribute
            // is absent, rm stays null and the first GetString call in designDisplay throws.
            this.rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        #region --- Helper ---

            /// <summary>
            /// 画面オブジェクトのデザイン
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            public override bool designDisplay()
            {
                // ウインドウID
                title_ = this.rm.GetString("10346");

                // デバイスのデータベース取得
                this.db = (DSTJDatabase)comStack_.db;

                // 画面クラスの生成
                ScreenControl[] scList = new ScreenControl[]{(DSTJHistoryMenu.ScreenControl)null};

                // 画面オブジェクト設定
                scList[0]= base.GetInstance();
                // Replaces the hidden default entries from GetInstance with visible, enabled,
                // left-aligned buttons that use input mode "0". The indexes 0 to 2 must stay
                // within the three-element array that GetInstance creates.
                scList[0].ButtonList[0] = new ColControl (true, true, 0, this.rm.GetString("10347"), 0, null,false,"0","","","" ,"",0);  // GMNボタン
                scList[0].ButtonList[1] = new ColControl (true, true, 0, this.rm.GetString("10348"), 0, null,false,"0","","","" ,"",0);  // ロゴボタン
                scList[0].ButtonList[2] = new ColControl (true, true, 0, this.rm.GetString("10349"), 0, null,false,"0","","","" ,"",0);  // ページ表示
                // Only Home at index 0 is created with visible true. Summary, Setting and View get
                // captions but carry visible false, and all four are centred with align 1.
                scList[0].CmdButtonList[0] = new ColControl (true, true, 1, this.rm.GetString("10038"), 0, null, false,"0","","","","",0);  //Homeボタン
                scList[0].CmdButtonList[1] = new ColControl (false, true, 1, this.rm.GetString("10039"), 0, null, false,"0","","","","",0);  //Summaryボタン
                scList[0].CmdButtonList[2] = new ColControl (false, true, 1, this.rm.GetString("10040"), 0, null, false,"0","","","","",0);  //Settingボタン
                scList[0].CmdButtonList[3] = new ColControl (false, true, 1, this.rm.GetString("10041"), 0, null, false,"0","","","","",0);  //Viewボタン

                // The ArrayList is built from a one-element array, so page 0 is the only valid
                // page. page_ must be set before the cast on the next line reads
                // alScreenObject[page].
                this.alScreenObject_ = new System.Collections.ArrayList(scList);
                this.page_ = 0;
                this.screenControl_ = (ScreenControl)alScreenObject[page];

                return true;
            }

            /// <summary>
            /// 各画面の表示を更新するために値を投げるメソッド
            /// </summary>
            /// <returns>true[成功],false[失敗]</returns>
            public override bool collectdata()
            {
                return true;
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
            /// コマンドボタンの値を変更したときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            public override int selectChange(int index)
            {
                int ret = 0;

                return ret;
            }

            /// <summary>
            /// メニュー系のボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnMenu_Click(int index)
            {
                int ret = 0;

                // For indexes 1, 2 and 3, ret takes the helper's return value of 1. Any other
                // value, including 0 or a negative number, falls through with ret still 0 and the
                // session untouched.
                switch(index)
                {
                    case 1:
                        ret = this.displayZeroHistory();
                        break;
                    case 2:
                        ret = this.displayZeroData();
                        break;
                    case 3:
                        ret = this.displayStatusHistory();
                        break;
                }

                return ret;
            }

            /// <summary>
            /// コマンドボタンをクリックしたときのイベントハンドラ
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            public override int btnCommand_Click (int index)
            {
                int base_index = index;
                return 0;
            }

            /// <summary>
            /// Homeボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnHome_Click(int index)
            {
                return 0;
            }
            /// <summary>
            /// Summaryボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnSummary_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// Settingボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnSetting_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// Viewボタンをクリックしたときのイベントハンドラー
            /// </summary>
            /// <param name="index">コントロール管理番号</param>
            /// <returns>画面遷移リターン値[0:画面遷移なし 1:ダイアログ表示]</returns>
            override public int btnView_Click (int index)
            {
                return 0;
            }

            /// <summary>
            /// マニュアルを起動する
            /// </summary>
            public override void dispManual ()
            {
                // Resolves the manual path for the DSTJ device and opens it with the
                // MANUAL_HISTORY_MENU identifier; nothing is returned to the caller.
                string fPath = this.getFilePath(Constant.DEVICE_DSTJ);
                this.manualShow(fPath, Constant.MANUAL_HISTORY_MENU);
            }

            /// <summary>
            /// ゼロ点履歴を表示する
            /// </summary>
            /// <returns>1[表示]</returns>
            private int displayZeroHistory()
            {
                // Of the three navigation helpers, only this one also sets SESSION_ROOT_GMN to
                // ROOT_MENU. displayZeroData and displayStatusHistory leave that attribute as it
                // was.
                SessionContext session = app_.getSession();
                session.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayZeroCalibHistory);
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibHistory);
                session.setAttribute(Constant.SESSION_ROOT_GMN, Constant.ROOT_MENU);

                // The 1 is passed straight back as the return value of btnMenu_Click; the session
                // values set above decide which screen is named.
                return 1;
            }

            /// <summary>
            /// ゼロ点データを表示する
            /// </summary>
            /// <returns>1[表示]</returns>
            private int displayZeroData()
            {
                SessionContext session = app_.getSession();
                session.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayZeroCalibInside);
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextZeroCalibInside);
                return 1;
            }

            /// <summary>
            /// ステータス履歴表示
            /// </summary>
            /// <returns>1[表示]</returns>
            private int displayStatusHistory()
            {
                SessionContext session = app_.getSession();
                session.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayHistoryStatus);
                session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryStatus);

                return 1;
            }

            /// <summary>
            /// Fetches the LogOut instance on every call and tags each line with the screen Title.
            /// </summary>
            private void write_log(string str)
            {
                LogOut log = LogOut.GetInstance();
                log.write_log(Title, str);
            }

            #endregion
    }
}
