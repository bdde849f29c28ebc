/*
 * Abstract base for the status history screen. It adds abstract Home, Summary, Setting and View
 * handlers, the historyStatus list that the concrete screen fills and saves, and a GetInstance
 * that supplies four command-button slots. Unlike the menu variant, these slots are created
 * visible, and no menu button list is made, so ButtonList stays null.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 保存履歴画面制御抽象クラスファイル
    /// </summary>
    public abstract class DSTJHistoryStatusForm : DSTJHistoryForm
    {
        /// <summary>ステータス履歴</summary>
        protected ArrayList historyStatus_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSTJHistoryStatusForm()
        {
        }

        /// <summary>
        /// Homeボタンをクリックしたときのイベントハンドラー
        /// </summary>
        /// <param name="index">コントロール管理番号</param>
        /// <returns>画面遷移リターン値</returns>
        public abstract int btnHome_Click(int index);

        /// <summary>
        /// Summaryボタンをクリックしたときのイベントハンドラー
        /// </summary>
        /// <param name="index">コントロール管理番号</param>
        /// <returns>画面遷移リターン値</returns>
        public abstract int btnSummary_Click(int index);

        /// <summary>
        /// Settingボタンをクリックしたときのイベントハンドラー
        /// </summary>
        /// <param name="index">コントロール管理番号</param>
        /// <returns>画面遷移リターン値</returns>
        public abstract int btnSetting_Click(int index);

        /// <summary>
        /// Viewボタンをクリックしたときのイベントハンドラー
        /// </summary>
        /// <param name="index">コントロール管理番号</param>
        /// <returns>画面遷移リターン値</returns>
        public abstract int btnView_Click(int index);

        /// <summary>
        /// ステータス履歴プロパティ
        /// </summary>
        public ArrayList historyStatus
        {
            // historyStatus starts null and is only ever replaced as a whole list, so callers that
            // read Count must allow for null before the first successful read.
            get{return this.historyStatus_;}
            set{this.historyStatus_ = value;}
        }


        /// <summary>
        /// 画面オブジェクト設定処理
        /// </summary>
        /// <returns>スクリーンコントロール</returns> 
        public new ScreenControl GetInstance()
        {
            // Creates a new ScreenControl on each call and assigns only CmdButtonList: four
            // visible, enabled, left-aligned entries with empty text and input mode "1".
            // DSTJHistoryStatus then overwrites them slot by slot.
            ScreenControl screenControl = new ScreenControl();
            // -----------------------------------------------------
            // コマンドボタン初期化処理
            // -----------------------------------------------------
            screenControl.CmdButtonList = new ColControl[ ]{            // コマンドボタン
                                                            new ColControl (true  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),
                                                            new ColControl (true  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),
                                                            new ColControl (true  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),
                                                            new ColControl (true  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0) };

            return screenControl;
        }
    }
}
