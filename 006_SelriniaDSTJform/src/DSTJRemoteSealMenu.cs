/*
 * A menu form that captions three top buttons and two command buttons, enables its buttons
 * according to the device's conf_damp value, and turns menu clicks into screen changes. Choosing
 * menu index 7, 8 or 9 writes the target form and its follow-up display into the session under
 * SESSION_DISPLAYFORM and SESSION_NEXT_DISPLAY, and btnMenu_Click then returns 1. The command bar
 * can go back to the previous menu or call nonVol. show, collectdata and the home, settings,
 * summary, view and selectChange handlers return false or 0 without acting.
 */
using System.Text;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

using Selrinia.Comm.Datalink;
using Selrinia.Comm.Datalink.SFNComm;
using System.Resources;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 精度調整メニュー画面クラス
    /// </summary>
    public class DSTJRemoteSealMenu : CorrectForm
    {
        #region [D]専用フィールド変数

        //クラスリソース
        private ResourceManager rm;

        #endregion

        #region [A] コンストラクタ ///////////////////////////////////////////

        /// <summary> コンストラクタ </summary>
        public DSTJRemoteSealMenu()
        {
            // Every caption set in designDisplay is looked up through this resource manager.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        #endregion

        #region [B] 基本インターフェイス実装メソッド ////////////////////////

        /// <summary>
        /// 		基本フォーム、専用フォームの個別フィールドを
        /// 		設定してください。
        ///
        ///		return : false 表示できません
        ///		         true  表示できました
        /// </summary>
        public override bool designDisplay()
        {
            // The database is read here only for conf_damp.
            DSTJDatabase db = (DSTJDatabase)comStack_.db;


            title_ = rm.GetString("10169");

            // Top button slots 6, 7 and 8 get captions from resource strings and otherwise
            // identical ColControl arguments.
            topButton[6] = new ColControl(rm.GetString("10173"),
                                                "",
                                                1,
                                                true, 0, null);

            topButton[7] = new ColControl(
                                rm.GetString("10193"), "", 1, true, 0, null);

            topButton[8] = new ColControl(
                                rm.GetString("10194"), "", 1, true, 0, null);

            // Thirteen flags, one per button index, all start enabled. Only indices 7 and 6 are
            // turned off below, and only when conf_damp is 128 or more.
            ButtonEnabled = new bool[] {    true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                            true,
                                        };

            //ラジオボタン有効無効決定：ビット6が1だったら変更は無効
            //conf_dampで判断
            if (db.conf_damp >= 128)
            {
                //自動リセットを有効無効に使用できないようにする
                ButtonEnabled[7] = false;

                //出力0を無効に
                ButtonEnabled[6] = false;

            }

            // Command slots 0 and 3 get captions here; btnCommand_Click acts on indices 1 and 4.
            commandButton[0]= new ColControl(
                                            rm.GetString("10038"),      //入力
                                            "",
                                            1,
                                            true, 0, null);
            commandButton[3]= new ColControl(
                                    rm.GetString("10041"),      //保存
                                    "",
                                    1,
                                    true, 0, null);
                        
            return true;
        }

        #endregion

        #region [C] 基本インターフェイス実装メソッド ////////////////////////

        /// <summary>基本クラスボタンイベントオーバーライドメソッド</summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnMenu_Click(int index)
        {
            // Indices 7, 8 and 9 each set the session target and return 1. Any other index returns
            // 0 and changes nothing.
            switch (index)
            {

                case 7:  //自動リセット
                    displayAutoRange();
                    return 1;

                case 8:  //出力値設定
                    displaySetOutput();
                    return 1;

                case 9:  //出力補正
                    displayCompensate();
                    return 1;

                default:
                    return 0;
            }
        }

        /// <summary>基本クラスコレクトイベントオーバーライドメソッド</summary>
        public override bool collectdata()
        {
            // Nothing is read from the device for this menu; the result is always false.
            return false;
        }

        /// <summary>基本クラスコマンドボタンイベントオーバーライドメソッド</summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnCommand_Click(int index)
        {
            // Index 1 leaves through prevMenu and returns 1. Index 4 calls nonVol and, like every
            // other index, returns 0.
            switch (index)
            {

                case 1:     //キャンセル

                    // メニュー画面へ遷移する。
                    prevMenu();

                    return 1;
                
                case 4:     // 保存

                    nonVol();

                    break;
            }

            return 0;
        }

        /// <summary> マニュアルの表示 </summary>
        public override void dispManual()
        {
            //2009/2/22 マニュアル切替対応
            string path = getFilePath(Constant.DEVICE_DSTJ);
            manualShow(path, Constant.MANUAL_REMOTE);
 
        }

        /// <summary>基本クラスラジオボタン変更イベントオーバーライドメソッド</summary>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int selectChange()
        {
            return 0;
        }

        /// <summary> 画面表示直前の処理 </summary>
        /// <returns>正常に終了した場合、ｔｒｕｅ</returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>ホームボタンイベント処理メソッド</summary>
        /// <param name="index">ボタンのインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }
        /// <summary>設定ボタンイベント処理メソッド</summary>
        /// <param name="index">ボタンのインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }
        /// <summary>サマリボタンイベント処理メソッド</summary>
        /// <param name="index">ボタンのインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }
        /// <summary>閲覧ボタンイベント処理メソッド</summary>
        /// <param name="index">ボタンのインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        #endregion

        #region [E] 一般出力処理 ////////////////////////////////////
        
        /// <summary>
        /// 自動リセット設定へ表示遷移
        /// </summary>
        private void displayAutoRange()
        {
            // 自動リセットゾーン点灯表示・出力状態表示・時計表示を行うフォームを呼び出す。
            SessionContext sc = app_.getSession();
            // Only session attributes change here; no form is opened directly, and btnMenu_Click
            // returns 1 right after.
            sc.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayAutoRange );

            // 開いたフォームから遷移するメニューを設定する
            sc.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextAutoRange );

            
        }


        /// <summary>
        /// 出力値設定へ表示画面遷移
        /// </summary>
        private void displaySetOutput()
        {
            // 出力値設定を行うフォームを呼び出します。
            SessionContext sc = app_.getSession();
            // Same two-attribute pattern as displayAutoRange, for the output-value setting form
            // paired with nextSetOutput.
            sc.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySetOutput);
            sc.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSetOutput );

        }
        
        /// <summary>
        /// 高圧側位置設定へ表示遷移
        /// </summary>
        private void displayHighPressurePosition()
        {
            // 高圧側位置設定を行うフォームを呼び出します。
            // 2009/3/31 フレームワーク変更点
            // <DOOR>変更要求_58  高圧側・低圧側位置設定画面をポジション設定画面の下位階層にする
            //       フレームワークにて一元管理
            SessionContext sc = app_.getSession();
            sc.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHighPressurePosition );
            sc.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHighPress );

            // 2009/3/31 フレームワーク変更点
            // <DOOR>変更要求_58  高圧側・低圧側位置設定画面をポジション設定画面の下位階層にする
            sc.setAttribute(Constant.SESSION_PRESSURE_POS, 0 );
         }
        
        /// <summary>
        /// 出力補正へ表示遷移
        /// </summary>
        private void displayCompensate()
        {
            // 出力補正を行うフォームを呼び出す。
            SessionContext sc = app_.getSession();
            // Same pattern for the compensation form, paired with NextDisplayForm.nextCorrect.
            sc.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCompensate );
            sc.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect );

        }


        #endregion

        /// <summary>基本クラスラジオボタン変更イベントオーバーライドメソッド</summary>
        /// <param name="index">ラジオボタンのインデックス</param>
        /// <returns>成功１／失敗０を返す整数型</returns>
        public override int selectChange(int index)
        {
            // This overload takes the radio index; it returns 0 and changes nothing, like the
            // parameterless one.
            return 0;
        }
    }
}
