/*
 * Builds and drives the function menu for the PTG device. designDisplay reads the menu type from
 * the session and fills one of three layouts (preparation, maintenance or all functions): the
 * title, button captions, enabled flags, font sizes and command buttons. When a menu button is
 * pressed, btnMenu_Click turns the button index plus a page offset into a call to one display
 * helper. Each helper writes two session attributes: one names the setting content to show and the
 * other names the screen that hosts it. btnCommand_Click handles paging, return and the
 * non-volatile write, and dispManual picks the manual page that matches the menu type. The
 * position of each caption in designDisplay must match the case number in btnMenu_Click, because
 * both use the same button index.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// PTGのメニュー
    /// </summary>
    public class PTGFuncMenu : FunctionMenu
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PTGFuncMenu()
        {
        }

        /// <summary>
        /// マニュアル参照
        /// </summary>
        /// <since>1.00</since>
        /// <returns>なし</returns>
        public override void dispManual()
        {
            //ファイルパス取得
            string strFilePath = this.getFilePath(PTGConstant.DEVICE_PTG);
            // Stays empty when typeMenu_ holds none of the three menu types, and manualShow is
            // then still called with that empty name.
            string strDispName = "";
            // typeMenu_ is the value designDisplay last read from the session, so the manual
            // chosen here follows the layout that was built for the screen.
            switch (typeMenu_)
            {
                //メニュー種類により、PDF表示するテキストの取得
                case (int)FuncMenuType.typePreparation:
                    strDispName = Constant.MANUAL_PREPARATION;
                    break;
                case (int)FuncMenuType.typeMaintenance:
                    strDispName = Constant.MANUAL_MAINTENANCE;
                    break;
                // The all-function menu has its own manual entry, separate from the preparation
                // and maintenance ones.
                case (int)FuncMenuType.typeAllFunction:
                    strDispName = Constant.MANUAL_ALL_FUNC;
                    break;
                default:

                    break;
            }
            //PDF表示
            this.manualShow(strFilePath, strDispName);
            return;
        }

        /// <summary>
        /// 接続中画面用の表示（表示用クラスを差し替えているため未実装）
        /// </summary>
        /// <since>1.00</since>
        public override bool show()
        {
            // Returns false and touches no state; this menu's content is produced by
            // designDisplay.
            return false;
        }

        /// <summary>
        /// メニューボタン押下
        /// </summary>
        /// <since>1.00</since>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0</returns>
        public override int btnMenu_Click(int index)
        {
            //------------------------------------------------------------------
            // セッションを更新する。
            //------------------------------------------------------------------
            SessionContext session = app_.getSession();

            //------------------------------------------------------------------
            // メニューの中身を選択する。
            //------------------------------------------------------------------

            //ページ情報をセッションに登録(各ボタン押下時の値を決め打ち)
            session.setAttribute(Constant.SESSION_MENU_PAGE,page_);
            // typeMenu_ is assigned in designDisplay, so designDisplay must have run before a
            // click reaches this cast. A value outside the three known types falls to the outer
            // default, and only the page attribute written just above reaches the session.
            FuncMenuType type = (FuncMenuType)typeMenu_;
            //ボタン押下時の情報を登録
            switch (type)
            {
                //メニュー種類により、ボタン押下
                case FuncMenuType.typePreparation:
                    // The flat item number is index + (Page - 1) * 10, which gives each page ten
                    // buttons; on Page 1 the index is used as is, and a number with no case below
                    // leaves the session's display attributes unchanged.
                    switch ((index) + (this.Page - 1)*10)
                    {
                        // Cases 0 to 6 follow the order of the seven preparation captions in
                        // designDisplay (tag, range, indicator, damping, fail-safe, memo,
                        // monitor); reordering one list without the other opens the wrong screen
                        // for a button.
                        case 0:
                            displayTag();
                            break;
                        case 1:
                            displayRange();
                            break;
                        case 2:
                            displayIndicator();
                            break;
                        case 3:
                        //減衰時定数
                            displayDamping();
                            break;
                        case 4:
                        //フェールセーフ機能
                            displayFailSafeDir();
                            break;
                        case 5:
                        //メモリ
                            displayMemo();
                            break;
                        case 6:
                            displayMonitor();
                            break;
                        default:
                            break;
                    }
                    break;
                case FuncMenuType.typeMaintenance:
                    // Same page arithmetic as above; cases 0 to 7 follow the eight maintenance
                    // captions (monitor, set, loop current, mode, I/O calibration, memo, program
                    // number, SW version) in that order.
                    switch ((index)+ (this.Page - 1)*10)
                    {
                        case 0:
                            displayMonitor();
                            break;
                        case 1:
                            displaySet();
                            break;
                        case 2:
                            //ループ電流値
                            displayCorrent();
                            break;
                        case 3:
                            //モード切換
                            displayOutMode();
                            break;
                        case 4:
                            //入出力校正
                            displayCorrDAC();
                            break;
                        case 5:
                            //メモリ
                            displayMemo();
                            break;
                        case 6:
                            //プログラム番号
                            displayPromNo();
                            break;
                        case 7:
                            // SW version is offered in the maintenance and all-function layouts
                            // but has no case in the preparation layout.
                            displaySWVersion();
                            break;
                        default:
                            break;
                    }
                    break;
                case FuncMenuType.typeAllFunction:
                    // All-function layout with sixteen items over pages of ten. For example, the
                    // fourth button (index 3) on page 2 gives 3 + (2 - 1) * 10 = 13 and opens
                    // sensor temperature, while index 3 on page 1 gives 3 and opens the monitor.
                    switch (index + (this.Page - 1)*10)
                    {
                        // Cases 0 to 15 follow the sixteen all-function captions in designDisplay
                        // in the same order. The ButtonEnabled indices 5, 8, 14 and 15 set there
                        // therefore mean I/O calibration, memo, DE analog and DE transmission
                        // here.
                        case 0:
                            displayTag();
                            break;
                        case 1:
                            displayRange();
                            break;
                        case 2:
                            displayDamping();
                            break;
                        case 3:
                            displayMonitor();
                            break;
                        case 4:
                            //モード切換
                            displayOutMode();
                            break;
                        case 5:
                            //入出力校正
                            displayCorrDAC();
                            break;
                        case 6:
                            displaySet();
                            break;
                        case 7:
                            //ループ電流値
                            displayCorrent();
                            break;
                        case 8:
                            displayMemo();
                            break;
                        case 9:
                            displayIndicator();
                            break;
                        case 10:
                            //フェールセーフ機能
                            displayFailSafeDir();
                            break;
                        case 11:
                            //プログラム番号
                            displayPromNo();
                            break;
                        case 12:
                            //SWバージョン
                            displaySWVersion();
                            break;
                        // Sensor temperature, DE analog and DE transmission (items 13 to 15) exist
                        // only in this layout, and they sit on page 2 given the ten-per-page
                        // offset.
                        case 13:
                            //変換部温度
                            displaySensorTemp();
                            break;
                        // Items 14 and 15 are the ones designDisplay disables when sw_ver is below
                        // 227.
                        case 14:
                            //差圧アナログ
                            displayDeAna();
                            break;
                        case 15:
                            //DE伝送
                            displayDEConf();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            // Always returns 0; the chosen screen is passed on only through the session attributes
            // that the helper wrote.
            return (0);
        }

        /// <summary>
        /// 前ページ、次ページボタン押下
        /// </summary>
        /// <param name="index">押下されたボタンのインデックス</param>
        /// <returns>0</returns>
        public override int btnCommand_Click(int index)
        {
            // Assigned only in the return branch, because that is the only button here that writes
            // to the session directly.
            SessionContext session;
            // The all-function layout puts previous/next page in slots 0 and 1. The other two
            // layouts put return in slot 0 and leave slot 1 with an empty caption, matching the
            // txtCommandButton arrays in designDisplay.
            if (typeMenu_ == (int)FuncMenuType.typeAllFunction)
            {
                switch (index)
                {
                        //前ページボタン
                    case 0:
                        // prevPage and nextPage are inherited; whether slots 0 and 1 are enabled
                        // for the current page is set by pageEnabled.
                        prevPage();
                        break;
                        //次ページボタン
                    case 1:
                        nextPage();
                        break;
                        //不揮発性メモリライトボタン
                    case 2:
                        // Slot 2 is the non-volatile memory write in every layout, so both
                        // branches send it to nonVol.
                        nonVol();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Index 1 falls to default here because slot 1 has an empty caption in the
                // preparation and maintenance layouts.
                switch (index)
                {
                    //戻るボタン
                    case 0:
                       session = app_.getSession();
                       // Return names the device form as the next display and leaves
                       // SESSION_DISPLAYFORM as it was.
                       session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
                       break;
                    //不揮発性メモリライトボタン
                    case 2:
                       nonVol();
                       break;
                    default:
                        break;
                }

            }
            // Returns 0 whichever button was pressed, including unknown indices.
            return (0);
        }

        /// <summary>
        /// データ採取処理（表示用クラスを差し替えているため未実装）
        /// </summary>
        /// <since>1.00</since>
        public override bool collectdata()
        {
            // Returns false and performs no device read for this menu.
            return false;
        }

        /// <summary>
        /// データを画面に設定する。
        /// </summary>
        /// <since>1.00</since>
        public override bool designDisplay()
        {

            SessionContext session = app_.getSession();
            // Read first because the switch below, and later calls to btnMenu_Click,
            // btnCommand_Click and dispManual, all branch on typeMenu_; the stored session value
            // is unboxed to int.
            typeMenu_ = (int)session.getAttribute(Constant.SESSION_TYPE_MENU);
            //------------------------------------------------------------------
            // リソースを設定。
            //------------------------------------------------------------------

            //デバイス用リソース取得
            System.Resources.ResourceManager rm
                = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // The device database is used here only through sw_ver and getDEMode, which disable
            // single buttons below.
            PTGDatabase db = (PTGDatabase)this.comStack_.db;

            //システムパラメータの言語種類取得
            string strProductLanguage = Constant.PRM_LANG_JP;
            // The language starts as the Japanese code and is replaced only when the system
            // parameter table exists, taking its SYSPRM_LANG entry.
            Hashtable tmpMap = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);

            //NULLでないならシステムパラメータから言語種類を取得する
            if (tmpMap != null)
            {
                strProductLanguage = (string)tmpMap[Constant.SYSPRM_LANG];
            }


            //ボタンキャプション設定
            FuncMenuType type = (FuncMenuType)typeMenu_;
            // Each case fills the arrays in parallel: index i of ButtonCaption, ButtonEnabled and
            // ButtonFont all describe button i, so the three arrays must keep the same length and
            // order.
            switch (type)
            {
                //予備設定
                case FuncMenuType.typePreparation:
                    // Title and captions are looked up in the device resource manager by numeric
                    // key, so the shown text follows that resource set.
                    title_ = rm.GetString("10051");
                    //ボタンキャプションテキスト
                    this.ButtonCaption = new string[]
                    {
                        //タグ
                        rm.GetString("10054"),
                        //測定レンジ
                        rm.GetString("10055"),
                        //指示
                        rm.GetString("10057"),
                        //減衰時定数
                        rm.GetString("10058"),
                        //フェールセーフ機能
                        rm.GetString("10060"),
                        //メモリ
                        rm.GetString("10062"),
                        //モニタ
                        rm.GetString("10063")
                    };

                    //ボタン活性・非活性
                    this.ButtonEnabled = new bool[] { true, true, true, true, true, true, true };

                    //Rev2.26以下では、メモリ印字非活性
                    if (db.sw_ver < 226)
                    {
                        // Index 5 is the memo button in this layout; it is disabled only when
                        // sw_ver is below 226, so a value of exactly 226 keeps it enabled.
                        this.ButtonEnabled[5] = false;
                    }

                    // Three command slots: return, an empty slot 1, and the non-volatile write;
                    // btnCommand_Click relies on this slot order.
                    this.txtCommandButton = new string[]
                    {
                         //戻る
                        rm.GetString("10038"),
                        //null
                        "",
                        //不揮発性メモリライト
                        rm.GetString("10041")
                    };
                    // All three slots start enabled, including the empty slot 1, which
                    // btnCommand_Click ignores.
                    this.txtCommandButtonEnabled = new bool[] { true, true, true };

                    // Both known language codes set 9.75 for every button; for any other code this
                    // method does not assign ButtonFont at all.
                    if (strProductLanguage.Equals(Constant.PRM_LANG_JP))
                    {
                        this.ButtonFont = new float[]
                        {   //タグ
                            9.75f,
                            //測定レンジ
                            9.75f,
                            //指示
                            9.75f,
                            //減衰時定数
                            9.75f,
                            //フェールセーフ機能
                            9.75f,
                            //メモリ
                            9.75f,
                            //モニタ
                            9.75f
                        };
                    }
                    else if (strProductLanguage.Equals(Constant.PRM_LANG_US))
                    {
                        this.ButtonFont = new float[]
                        {  //タグ
                            9.75f,
                            //測定レンジ
                            9.75f,
                            //指示
                            9.75f,
                            //減衰時定数
                            9.75f,
                            //フェールセーフ機能
                            9.75f,
                            //メモリ
                            9.75f,
                            //モニタ
                            9.75f
                            };
                    }
                    break;

               //メンテナンス
                case FuncMenuType.typeMaintenance:
                    // Maintenance layout with eight buttons. The disabling checks come after the
                    // arrays so that they act on the freshly created ButtonEnabled and are not
                    // overwritten by it.
                    title_ = rm.GetString("10052");
                    //ボタンキャプションテキスト
                    this.ButtonCaption = new string[]
                    {
                        //モニタ
                        rm.GetString("10063"),
                        //設定値変更
                         rm.GetString("10064"),
                        //ループ電流値
                        rm.GetString("10065"),
                        //モード切換
                        rm.GetString("10066"),
                        //入出力校正
                        rm.GetString("10138"),
                        //メモリ
                        rm.GetString("10062"),
                        //プログラム番号
                        rm.GetString("10068"),
                        //SWバージョン
                        rm.GetString("10069")
                    };

                    //ボタン活性
                    this.ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true};

                    // Same command slot order as the preparation layout, so btnCommand_Click
                    // treats both layouts alike.
                    this.txtCommandButton = new string[]
                    {
                         //戻る
                        rm.GetString("10038"),
                        //null
                        "",
                        //不揮発性メモリライト
                        rm.GetString("10041")
                    };
                    this.txtCommandButtonEnabled = new bool[] { true, true, true };
                    //フォントサイズ

                    if (strProductLanguage.Equals(Constant.PRM_LANG_JP))
                    {
                        this.ButtonFont = new float[]
                        {   //モニタ
                            9.75f,
                            //設定値変更
                            9.75f,
                            //ループ電流値
                            9.75f,
                            //モード切換
                            9.75f,
                            //入出力校正
                            9.75f,
                            //メモリ
                            9.75f,
                            //プログラム番号
                            9.75f,
                            //SWバージョン
                            9.75f,
                        };
                    }
                    else if (strProductLanguage.Equals(Constant.PRM_LANG_US))
                    {
                        this.ButtonFont = new float[]
                        {  //モニタ
                            9.75f,
                            //設定値変更
                            9.75f,
                            //ループ電流値
                            9.75f,
                            //モード切換
                            9.75f,
                            //入出力校正
                            9.75f,
                            //メモリ
                            9.75f,
                            //プログラム番号
                            9.75f,
                            //SWバージョン
                            9.75f,
                        };
                    }
					
                    //Rev2.26以下では、メモリ印字非活性
                    if (db.sw_ver < 226)
                    {
                        // Memo sits at index 5 here, as in the preparation layout, so the same
                        // sw_ver test applies.
                        this.ButtonEnabled[5] = false;
                    }
					
                    //DEモード時、入出力校正非活性
                    if (db.getDEMode() == 1)
                    {
                        // Index 4 is I/O calibration here; it is disabled when getDEMode returns 1
                        // and stays enabled for any other return value.
                        this.ButtonEnabled[4] = false;
                    }

                    break;
                //全機能設定
                case FuncMenuType.typeAllFunction:
                    // All-function layout with sixteen captions; btnMenu_Click pages them ten at a
                    // time, so page 2 carries items 10 to 15.
                    title_ = rm.GetString("10053");
                    //ボタンキャプションテキスト
                    this.ButtonCaption = new string[]
                    {
                        //タグ
                        rm.GetString("10054"),
                        //測定レンジ
                        rm.GetString("10055"),
                        //減衰時定数
                        rm.GetString("10058"),
                        //モニタ
                        rm.GetString("10063"),
                        //モード切換
                        rm.GetString("10066"),
                        //入出力校正
                        rm.GetString("10138"),
                        //設定値変更
                        rm.GetString("10064"),
                        //ループ電流値
                        rm.GetString("10065"),
                        //メモリ
                        rm.GetString("10062"),
                        //指示
                        rm.GetString("10057"),
                        //フェールセーフ機能
                        rm.GetString("10060"),
                        //プログラム番号
                        rm.GetString("10068"),
                        //SWバージョン
                        rm.GetString("10069"),
                        //変換部温度
                        rm.GetString("10073"),
                        //差圧アナログ
                        rm.GetString("10074"),
                        //DE伝送
                        rm.GetString("10392")
                    };

                    //ボタン活性
                    this.ButtonEnabled = new bool[] { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true};

                    //DEモード時、入出力校正非活性
                    if (db.getDEMode() == 1)
                    {
                        // I/O calibration is index 5 in this layout, not 4 as in maintenance,
                        // because the caption order differs.
                        this.ButtonEnabled[5] = false;
                    }

                    //Rev2.26以下では、メモリ印字非活性
                    if (db.sw_ver < 226)
                    {
                        // Memo is index 8 in this layout.
                        this.ButtonEnabled[8] = false;
                    }

                    //Rev2.27以下では、差圧アナログ、DE伝送非活性
                    if (db.sw_ver < 227)
                    {
                        // Below 227 both DE analog (14) and DE transmission (15) are disabled, and
                        // below 226 memo is disabled as well. Outside DE mode, sw_ver 225
                        // therefore disables three buttons, 226 disables two and 227 disables
                        // none.
                        this.ButtonEnabled[14] = false;
                        this.ButtonEnabled[15] = false;
                    }

                    if (strProductLanguage.Equals(Constant.PRM_LANG_JP))
                    {
                        this.ButtonFont = new float[]
                        {   //タグ
                            9.75f,
                            //測定レンジ
                            9.75f,
                            //減衰時定数
                            9.75f,
                            //モニタ
                            9.75f,
                            //モード切換
                            9.75f,
                            //入出力校正
                            9.75f,
                            //設定値変更
                            9.75f,
                            //ループ電流値
                            9.75f,
                            //メモリ
                            9.75f,
                            //指示
                            9.75f,
                            //フェールセーフ機能
                            9.75f,
                            //プログラム番号
                            9.75f,
                            //SWバージョン
                            9.75f,
                            //変換部温度
                            9.75f,
                            //差圧アナログ
                            9.75f,
                            //DE伝送
                            9.75f
                        };
                    }
                    else if (strProductLanguage.Equals(Constant.PRM_LANG_US))
                    {
                        this.ButtonFont = new float[]
                        {   //タグ
                            9.75f,
                            //測定レンジ
                            9.75f,
                            //減衰時定数
                            9.75f,
                            //モニタ
                            9.75f,
                            //モード切換
                            9.75f,
                            //入出力校正
                            9.75f,
                            //設定値変更
                            9.75f,
                            //ループ電流値
                            9.75f,
                            //メモリ
                            9.75f,
                            //指示
                            9.75f,
                            //フェールセーフ機能
                            9.75f,
                            //プログラム番号
                            9.75f,
                            //SWバージョン
                            9.75f,
                            //変換部温度
                            9.75f,
                            //差圧アナログ
                            9.75f,
                            //DE伝送
                            9.75f
                        };
                    }

                    // Slots 0 and 1 here are previous and next page instead of return and empty,
                    // matching the all-function branch of btnCommand_Click.
                    this.txtCommandButton = new string[]
                    {
                         //前ページ
                        rm.GetString("10070"),
                        //次ページ
                        rm.GetString("10071"),
                         //不揮発性メモリライト
                        rm.GetString("10041")
                    };
                    // Reset to all enabled before pageEnabled, which then overwrites slots 0 and
                    // 1; calling pageEnabled before this line would have its result replaced by
                    // the new array.
                    this.txtCommandButtonEnabled = new bool[] { true, true, true };
                    // Only this layout pages, so only it adjusts the page buttons.
                    pageEnabled();
                    break;

                default:

                    break;
            }
            // Returns false whichever layout was built, including an unknown menu type.
            return false;
        }
        /// <summary>
        /// ページボタン活性・非活性用処理
        /// </summary>
        /// <since>1.00</since>
        private void pageEnabled()
        {
            //ページ初期値の場合、前ページボタン非活性
            if (this.Page == 1)
            {
                // Previous is disabled on page 1 and enabled on any other page. Both branches
                // assign, so the result does not depend on the flag left by an earlier call.
                this.txtCommandButtonEnabled[0] = false;
            }
            else
            {
                this.txtCommandButtonEnabled[0] = true;
            }
            //最大ページ場合、次ページボタン非活性
            if (this.Page == maxPage())
            {
                // Next is disabled only when Page equals maxPage(), and enabled on every other
                // page.
                this.txtCommandButtonEnabled[1] = false;
            }
            else
            {
                this.txtCommandButtonEnabled[1] = true;
            }
        }

        /// <summary>
        /// モニタ画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayMonitor()
        {
            //モニタ
            SessionContext session = app_.getSession();
            // Each display helper writes the same pair of keys: SESSION_DISPLAYFORM names the
            // setting content and SESSION_NEXT_DISPLAY names the host screen. btnMenu_Click calls
            // at most one helper per click, so the pair in the session always belongs to the same
            // target.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// 指示画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayIndicator()
        {
            //指示
            SessionContext session = app_.getSession();
            // The indicator opens through the separate-setting host, the base class that
            // PTGIndicator derives from.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayIndicator );
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// タグ画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayTag()
       {
            //タグ
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// レンジ画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayRange()
        {
            //レンジ
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// 設定値変更画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displaySet()
        {
            //設定値変更
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySet);
            // Set, loop current, I/O calibration, damping, memo, analog, DE and program number
            // open through the correct form, while monitor, indicator, tag, range, SW version,
            // sensor temperature and fail-safe go through the separate-setting form.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// ループ電流値画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayCorrent()
        {
            //ループ電流値
            SessionContext session = app_.getSession();
            // Loop current goes through the correct host, like set and I/O calibration.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrent);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// 入出力校正画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayCorrDAC()
        {
            //入出力校正
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrDAC);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// 出力モード画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayOutMode()
        {
            //出力モード
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
            // Output mode is the only target routed through the two-column form.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
        }

        /// <summary>
        /// SWバージョン画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displaySWVersion()
        {
            //SWバージョン
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
            // SW version is shown through the separate-setting host, like tag and range.
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// 変換部温度画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displaySensorTemp()
        {
            //変換部温度
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySensorTemp);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// 差圧アナログ画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayDeAna()
        {
            //差圧アナログ
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeAna);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// DE伝送画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayDEConf()
        {
            //DE伝送
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// 減衰時定数画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayDamping()
        {
            //時定数
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// メモリ画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayMemo()
        {
            //メモリ
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }

        /// <summary>
        /// フェールセーフ動作選択画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayFailSafeDir()
        {
            // Fail-safe direction goes through the separate-setting host, like monitor and
            // indicator.
            SessionContext session = app_.getSession();
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
        }

        /// <summary>
        /// プログラムNo画面遷移用処理
        /// </summary>
        /// <since>1.00</since>
        private void displayPromNo()
        {
            SessionContext session = app_.getSession();
            // Program number goes through the correct host, like set and memo.
            session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
            session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
        }
    }
}
