/*
 * Adds abstract Home, Summary, Setting and View click handlers on top of DSTJHistoryForm. It also
 * provides GetInstance, which builds a fresh ScreenControl for the history menu. That layout has
 * three menu buttons and four command buttons, all hidden, enabled and left-aligned, with empty
 * text and input mode "1". DSTJHistoryMenu calls GetInstance and then overwrites individual slots.
 * Because GetInstance is declared with new, it hides any inherited GetInstance only when called
 * through this type or a subclass reference.
 */
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 履歴画面制御抽象クラスファイル
    /// </summary>
    public abstract class DSTJHistoryMenuForm : DSTJHistoryForm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSTJHistoryMenuForm ()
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
        /// 画面オブジェクト設定処理
        /// </summary>
        /// <returns>スクリーンコントロール</returns> 
        public new ScreenControl GetInstance()
        {
            // Each call creates a new object with new arrays, so a screen that edits its copy
            // affects no other caller. Only ButtonList and CmdButtonList are filled; the label,
            // text box, pull-down, radio button and panel lists stay null, and indexing them
            // throws.
            ScreenControl screenControl = new ScreenControl();
            // --------------------------------------------------
            // ボタン制御クラス初期化
            // --------------------------------------------------
            screenControl.ButtonList = new ColControl[ ]{                 // メニュー制御
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),         // GMNボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),         // ロゴボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0) };       // ページ表示
            // -----------------------------------------------------
            // コマンドボタン初期化処理
            // -----------------------------------------------------
            screenControl.CmdButtonList = new ColControl[ ]{            // コマンドボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0) ,    //Homeボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),    //Summaryボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0),     //Settingボタン
                                                            new ColControl (false  , true , 0 , "" ,  0, null, false,"1","","","" ,"",0) };   //Viewボタン
            return screenControl;
        }
    }
}
