/*
 * Runs a three-page wizard that edits the low-flow cutoff and the DP cutoff of a STEAMcube device
 * and writes both to it. designDisplay builds all three pages from resource strings and the
 * current database values, then starts on page 0. btnCommand_Click moves forward on OK. On the DP
 * cutoff page it first runs checkInput and then fills the confirmation page through setSc3Data; on
 * the last page it asks for confirmation and then sends. selectChange handles the DP cutoff page
 * pulldowns: pulldown 4 enables or disables the fields, and pulldown 14 changes db_.Unit_PP and
 * converts the typed value to the new unit. The fields beforeUnit and lrv_ carry the previous unit
 * and the last typed value between show, selectChange and setLocalData.
 */
using System;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
    /// <summary>
    /// 各種カットオフ設定ウイザード画面
    /// STEAMcubeLowFlowCutWizardを表すクラス
    /// </summary>
    public class STEAMcubeLowFlowCutWizard : STEAMcubeWizardForm
    {
        #region 固定メンバ
        /// <summary>
        /// ウィザードページ0：カットオフポイントページ
        /// ウィザードページ1：DPカットオフ参照ページ
        /// ウィザードページ2：送信ページ
        /// </summary>
        private enum pageName
        {
            /// <summary>
            /// Each member's value matches both page_ and the index of that page in
            /// alScreenObject_, so casts such as (int)pageName.DPCutoff compare directly with
            /// page_.
            /// </summary>
            CutoffPoint,
            DPCutoff,
            Send
        }
        #endregion
        #region メンバー変数
        /// <summary>
        /// Every caption and message on the three pages is looked up from this resource manager by
        /// key.
        /// </summary>
        private System.Resources.ResourceManager rm_;
        private LogOut log_;
        private SessionContext session_;
        private STEAMcubeDatabase db_;
        private STEAMcubeCommunication com_;
        /// <summary>
        /// Pressure unit index that lrv_ is expressed in. designDisplay seeds it from db_.Unit_PP,
        /// and setSc2PPUnit updates it after each unit change so the next conversion starts from
        /// the right unit.
        /// </summary>
        private int beforeUnit = 0;
        /// <summary>
        /// Last numeric value of page 1 text box 6, in beforeUnit; setLocalData converts it to the
        /// new unit and stores the result back here.
        /// </summary>
        private double lrv_ = 0.000;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public STEAMcubeLowFlowCutWizard()
        {
            // The resource manager and session come from the base class's app_, so they are
            // available before designDisplay runs.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            session_ = app_.getSession();
            // Three pages, one for each pageName member.
            maxPage = 3;									// 最大ページ数
            // Holds the per-page screen controls; entries 0 to 2 are cast to ScreenControl and
            // filled by designDisplay1 to designDisplay3.
            alScreenObject_ = GetInstance();
        }
        #endregion

        #region 画面オーバーライド
        /// <summary>
        /// 継承元のメソッドオーバーロード
        /// 各ページのデータを処理する
        /// </summary>
        public override bool show()
        {
            // Only on the DP cutoff page is the typed value captured, so a later unit change
            // converts what the user entered. An empty or non-numeric value leaves lrv_ unchanged.
            if (page_ == 1)
            {
                // Text box 6 of page 1 holds the calculated PP cutoff value that the unit
                // conversion works on.
                STEAMcubeForm.ScreenControl ctrl = (STEAMcubeForm.ScreenControl)alScreenObject_[1];
                string s = ctrl.TextBoxList[6].Value;
                if (s != null && s != "" && Check.checkIsNumeric(s.Trim()))
                {
                    lrv_ = double.Parse(s);
                }
            }

            // Always reports success; nothing here blocks the display.
            return true;
        }

        /// <summary>
        /// ウィザード画面表示情報取得
        /// 0)カットオフポイント画面表示情報取得
        /// 1)低流量DPカットオフ画面表示情報取得
        /// 2)送信画面表示情報取得
        /// </summary>
        public override bool designDisplay()
        {
            // データオブジェクト
            db_ = (STEAMcubeDatabase)comStack_.db;
            // The same comStack_ object serves both as the database holder and as the
            // communication object used by sendData.
            com_ = (STEAMcubeCommunication)comStack_;
            // Records the unit the device data is currently in, so the first unit change converts
            // from it.
            beforeUnit = db_.Unit_PP;
            // タイトル
            title_ = rm_.GetString("10429");
            // db_ must already be set, because each page builder reads stored values from it.
            // designDisplay2 also runs setSc2Control, which disables page 1 fields when the stored
            // flag says the cutoff is unused.
            designDisplay1();
            designDisplay2();
            designDisplay3();
            // Always restarts on the first page, whatever page was shown before.
            page_ = 0;
            screenControl = (ScreenControl)alScreenObject[0];
            return true;
        }
        /// <summary>
        /// No device read is done here; the pages use whatever db_ already holds.
        /// </summary>
        public override bool collectdata() { return true; }

        /// <summary>
        /// メニューボタンオーバライド
        /// </summary>
        /// <param name="index">選択されたボタン</param>
        /// <returns>処理状態</returns>
        public override int btnMenu_Click(int index)
        {
            return (int)ProcStatus.Normal;		// メニュー画面遷移先オーバーライド用
        }

        /// <summary>
        /// 画面遷移ボタンオーバーライド  OKボタンオーバーライド用
        /// </summary>
        /// <param name="index">選択されたボタン</param>
        /// <returns>処理状態</returns>
        public override int btnCommand_Click(int index)
        {
            int iRet = (int)ProcStatus.Normal;
            switch (index)
            {
                // Cancel ends the wizard from any page without writing anything.
                case 0:    // Cancelボタン押下
                    iRet = (int)ProcStatus.WizardEnd;
                    break;
                case 1:		// OKボタン押下
                    switch (page_)
                    {
                        // Page 0 is not validated here. Its text box is only parsed in getData
                        // when sending.
                        case (int)pageName.CutoffPoint:
                            page_ += 1;
                            screenControl = (ScreenControl)alScreenObject[page_];
                            break;
                        case (int)pageName.DPCutoff:
                            // On failure checkInput has already shown its message; DisplayOff is
                            // returned and the page stays put.
                            if (checkInput())
                            {
                                // Runs before the page switch so the confirmation page shows the
                                // values just accepted.
                                setSc3Data();
                                page_ += 1;
                                screenControl = (ScreenControl)alScreenObject[page_];
                            }
                            else
                            {
                                iRet = (int)ProcStatus.DisplayOff;
                            }
                            break;
                        case (int)pageName.Send:
                            // If the user answers anything other than yes, iRet stays Normal and
                            // the wizard stays on the send page.
                            if (CheckMsg(rm_.GetString("10205")) == (int)STEAMcubeConstant.OK_CANCEL_RETURN.SUCCESS)
                            {
                                // A failed write keeps the wizard open on the send page so it can
                                // be retried; a successful one ends the wizard.
                                if (!sendData())
                                {
                                    iRet = (int)ProcStatus.Normal;
                                }
                                else
                                {
                                    iRet = (int)ProcStatus.WizardEnd;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// プルダウンコントロール選択時のオーバーライド
        /// </summary>
        /// <param name="index">対象スクリーンコントロールのインデックス</param>
        /// <returns>処理状態</returns>
        public override int selectChange(int index)
        {
            int iRet = (int)ProcStatus.Normal;
            switch (page_)
            {
                // Only the DP cutoff page reacts to pulldown changes.
                case (int)pageName.DPCutoff:
                    // Index 4 is the use/not-use pulldown. The fields are re-enabled or disabled
                    // first, then the unit is applied, then the input limits are recomputed.
                    if (index == 4)
                    {
                        setSc2Control();
                        setSc2PPUnit();
                        setSc2TextInputLimit();
                    }
                    else if (index == 14)
                    {
                        // Index 14 is the unit pulldown. The limits are recomputed after
                        // setSc2PPUnit, because both limit getters read db_.Unit_PP, which that
                        // call may have changed.
                        setSc2PPUnit();
                        setSc2TextInputLimit();
                    }
                    break;
                case (int)pageName.CutoffPoint:
                case (int)pageName.Send:
                default:
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// 取説表示ボタンオーバーライド用
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(Constant.DEVICE_STEAMcube);
            // Opens the low-flow cutoff manual from the STEAMcube manual folder.
            this.manualShow(path, STEAMcubeConstant.MANUAL_LOW_FLOW_CUTOFF);
        }
        #region メニュー画面遷移ボタンオーバーライドメソッド
        /// <summary>
        /// HOME画面遷移ボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnHome_Click(int index)
        {
            return (int)ProcStatus.Normal;        // HOME画面遷移先オーバーライド用
        }
        /// <summary>
        /// サマリ画面遷移ボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnSummary_Click(int index)
        {
            return (int)ProcStatus.Normal;        // サマリ画面遷移先オーバーライド用
        }
        /// <summary>
        /// 設定環境サブメニューボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        /// 
        public override int btnSetting_Click(int index)
        {
            return (int)ProcStatus.Normal;        // 設定環境サブメニュー画面遷移先オーバーライド用
        }
        /// <summary>
        /// 表示調整サブメニューボタンオーバーライド
        /// </summary>
        /// <param name="index">選択されたボタン番号</param>
        /// <returns>処理状態</returns>
        public override int btnView_Click(int index)
        {
            return (int)ProcStatus.Normal;        // 表示調整サブメニュー画面遷移先オーバーライド用
        }
        #endregion
        #endregion

        /// <summary>
        /// 上位画面からテキスト取得して設定
        /// </summary>
        /// <param name="index">上位スクリーンでの対象ラベルコントロールインデックス</param>
        public override void setInputPadInfo(int index) { }

        /// <summary>
        /// 戻ボタン押下時のチェック処理
        /// 設定状態によって警告画面を表示するなどする
        /// </summary>
        /// <returns>処理状態</returns>
        public override int checkBack()
        {
            return (int)ProcStatus.Normal;
        }

        /// <summary>
        /// 合わせこみ2入力モード解除処理
        /// </summary>
        /// <param name="input">入力値</param>
        /// <returns>処理結果</returns>
        public override bool setDPInputMode(double input)
        {
            return true;
        }

        /// <summary>
        /// PP合わせこみ入力モード解除処理
        /// </summary>
        /// <param name="input">入力値</param>
        /// <returns>処理結果</returns>
        public override bool setPPInputMode(double input)
        {
            return true;
        }

        /// <summary>
        /// 合わせこみモード解除
        /// </summary>
        /// <returns>処理結果</returns>
        public override int clearCalibMode() { return (int)ProcStatus.Normal; }

        #region private method

        /// <summary>
        /// 送信処理
        /// </summary>
        /// <returns></returns>
        private bool sendData()
        {
            // Stays false unless both writes succeed.
            bool ret = false;
            UInt64 iMsg;
            byte[] dp_cut, lowflow_cut;
            getData(out dp_cut, out lowflow_cut);

            // Two progress steps, one for each write below.
            comStack_.showProgress(2);
            //DPカットオフ
            //低流量カットオフ
            if (com_.write_dpcut(1, dp_cut, out iMsg))
            {
                if (com_.write_lowflow_cutoff(1, lowflow_cut, out iMsg))
                {
                    ret = true;
                }
            }
            // The progress display is closed whether the writes succeed or fail.
            comStack_.closeProgress();
            return ret;
        }

        /// <summary>
        /// 送信データを取得する
        /// </summary>
        /// <param name="dp_cut"></param>
        /// <param name="lowflow_cut"></param>
        private void getData(out byte[] dp_cut, out byte[] lowflow_cut)
        {
            // Starting values only; both arrays are replaced by the makeDPCut and makeLowFlow
            // results at the end.
            dp_cut = new byte[4] { 0x00, 0x00, 0x00, 0x00 };
            lowflow_cut = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // flag is 1 when pulldown 4 maps to a non-zero code. Otherwise pp_cut is 0.00 and text
            // box 5, which then shows a hyphen, is never parsed.
            int flag = 0;
            double pp_cut;
            if (getDPCutEnable())
            {
                flag = 1;
                ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];
                pp_cut = double.Parse(ctrl1.TextBoxList[5].Value.Trim());//PPカットオフ値
            }
            else
            {
                flag = 0;
                pp_cut = 0.00;//PPカットオフ値
            }

            double lowflow_power;
            ScreenControl ctrl0 = (ScreenControl)alScreenObject_[0];
            // The low-flow value from page 0 is always parsed, whether or not the DP cutoff is in
            // use.
            lowflow_power = double.Parse(ctrl0.TextBoxList[2].Value.Trim());

            //DPカットオフ
            dp_cut = db_.makeDPCut(flag, pp_cut);

            //低流量カットオフ
            lowflow_cut = db_.makeLowFlow(lowflow_power);

        }

        /// <summary>
        /// 画面（低流量カットオフポイント）DISPLAY　
        /// </summary>
        private void designDisplay1()
        {
            ScreenControl ctrl0 = (ScreenControl)alScreenObject_[0];

            // When the OS language equals PRM_LANG_US, the unit labels on page 0 and page 2 use
            // 7.75 instead of 9.75.
            float displayFontSize = 9.75F;
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                displayFontSize = 7.75F;
            }
            ctrl0.LabelList[2] = new STEAMcubeForm.ColControl(true, true, 0, " " + rm_.GetString("10580"), 0, null, false, "", "", "", "", "", displayFontSize);//低流量カットオフ流量単位ラベル
            ctrl0.LabelList[18] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10588"), 0, null, false, "", "", "", "", "", 9.75F);//パルス/
            ctrl0.LabelList[24] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10578"), 0, null, false, "", "", "", "", "", 0.0F);//パルスの値を下限値とし、
            ctrl0.LabelList[25] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10579"), 0, null, false, "", "", "", "", "", 0.0F);//～4.00）をPPカットオフ値の下限値とします。
            // Low-flow input box on page 0. It is filled from db_.getLfcv just below and parsed by
            // getData at send time.
            ctrl0.TextBoxList[2] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "8", rm_.GetString("10580"), "0", "30", "", 0.0F);//低流量カットオフTEXTBOX
            ctrl0.TextBoxList[2].InputDigit = 2;

            ctrl0.ButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10603"), 0, null, false, "", "", "", "", "", 0.0F);//帰還対策＆元圧補正
            ctrl0.ButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10604"), 0, null, true, "", "", "", "", "", 0.0F);//各種カットオフ設定
            //低流量
            ctrl0.TextBoxList[2].Value = StringUtil.formatString(db_.getLfcv());

        }
        /// <summary>
        /// 画面（DP側カットオフポイント）DISPLAY　
        /// </summary>
        private void designDisplay2()
        {
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];

            ctrl1.LabelList[4] = new STEAMcubeForm.ColControl(true, true, 0, " " + rm_.GetString("10584"), 0, null, false, "", "", "", "", "", 0.0F);//LFCVに設定する表示DP側カットオフPLUSE ラベル
            ctrl1.LabelList[5] = new STEAMcubeForm.ColControl(true, true, 0, " " + rm_.GetString("10585"), 0, null, false, "", "", "", "", "", 0.0F);//LFCVに設定する表示DP側カットオフPLUSE ラベル
            ctrl1.LabelList[6] = new STEAMcubeForm.ColControl(true, true, 0, " " + rm_.GetString("10586"), 0, null, false, "", "", "", "", "", 0.0F);//LFCVに設定する表示DP側カットオフPLUSE ラベル
            ctrl1.LabelList[21] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10589"), 0, null, false, "", "", "", "", "", 0.0F);//eL＝PPLRV*(PLUSEW-PLUSEL)/(PLUSEH-PLUSEL)+D
            ctrl1.LabelList[24] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10581"), 0, null, false, "", "", "", "", "", 0.0F);//②の指示値YH(PPの下限値でのテーブル補正後のPP)を
            ctrl1.LabelList[25] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10582"), 0, null, false, "", "", "", "", "", 0.0F);//④のPPLRV、⑤の指示値YL(PPパルス4.00でのテーブル補正後のPP)を
            ctrl1.LabelList[26] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10583"), 0, null, false, "", "", "", "", "", 0.0F);//を計算値としてPPカットオフ計算値の欄に表示をする
            // Text boxes 5 and 6 are created enabled; setSc2Control at the end of this method
            // disables and blanks them if the stored flag says unused.
            ctrl1.TextBoxList[5] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10585"), "0.0000", "19999", "", 0.0F);//④PPカットオフ値入力
            ctrl1.TextBoxList[6] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10586"), "0", "0", "", 0.0F);//⑤LFCV設定値（低流量カットオフPLUSE値）入力
            string[] lowFlowCut = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW);
            // The pulldown's options come from the session combo list; its selection is set just
            // below from db_.getDpCutFlag.
            ctrl1.PullDownList[4] = new STEAMcubeForm.ColControl(true, true, 0, "", 0, lowFlowCut, true, "", "", "", "", "", 0.0F);//①PPカットオフ使用選択
            string[] ppUnit = db_.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PP);
            // The unit pulldown starts on the database's current PP unit index.
            ctrl1.PullDownList[14] = new STEAMcubeForm.ColControl(true, true, 0, "", db_.Unit_PP, ppUnit, true, "", "", "", "", "", 0.0F);//③DPカットオフ単位

            ctrl1.ButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10603"), 0, null, false, "", "", "", "", "", 0.0F);//帰還対策＆元圧補正
            ctrl1.ButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10604"), 0, null, true, "", "", "", "", "", 0.0F);//各種カットオフ設定
            //DP側カットオフ設定
            ctrl1.PullDownList[4].Listindex = db_.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, db_.getDpCutFlag());
            // The pulldown 4 selection has just been set from the stored flag, so the limits and
            // enable states below follow the device setting.
            setSc2TextInputLimit();
            setSc2Control();
        }

        /// <summary>
        /// DP側カットオフポイント画面制御
        /// </summary>
        private void setSc2Control()
        {
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];
            //有効か無効か判断する
            bool flg = getDPCutEnable();

            // When enabled, text box 5 is refilled from the stored DP cut value and the unit
            // pulldown is reset to db_.Unit_PP; text box 6 keeps its content.
            if (flg)
            {
                ctrl1.TextBoxList[5].Enabled = true;
                ctrl1.TextBoxList[6].Enabled = true;
                ctrl1.TextBoxList[5].Value = db_.getDpCutValue();
                ctrl1.TextBoxList[5].Align = 0;

                ctrl1.PullDownList[14].Enabled = true;
                ctrl1.PullDownList[14].Listindex = db_.Unit_PP;
            }
            else
            {
                // When disabled, text box 5 shows a hyphen with Align 1, text box 6 is emptied and
                // the unit pulldown is locked. setSc2PPUnit therefore skips conversion.
                ctrl1.TextBoxList[5].Enabled = false;
                ctrl1.TextBoxList[6].Enabled = false;

                ctrl1.TextBoxList[5].Value = STEAMcubeConstant.HYPHEN;
                ctrl1.TextBoxList[5].Align = 1;
                ctrl1.TextBoxList[6].Value = "";
                ctrl1.PullDownList[14].Enabled = false;
            }
        }

        /// <summary>
        /// PPカットオフ入力値制御（上下限設置）
        /// </summary>
        private void setSc2TextInputLimit()
        {
            //PPレンジの制限
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];
            // These bounds are strings and are recomputed on every unit change, so they always
            // follow db_.Unit_PP.
            ctrl1.TextBoxList[6].InputPadMin = getLowerPPString();
            ctrl1.TextBoxList[6].InputPadMax = getUpperPPString();
        }

        /// <summary>
        /// ＢＰ表示値下限取得
        /// </summary>
        private string getLowerPPString()
        {
            // Lower bound: 0.0 goes through getValueInputPP with base index 3, and the result is
            // formatted by getLRV_PP in the current PP unit.
            double pp = 0.0;
            int lowerbase = 3;
            double dbldispdp = db_.getValueInputPP((double)pp, lowerbase);
            return db_.getLRV_PP(dbldispdp, db_.Unit_PP);
        }

        /// <summary>
        /// ＢＰ表示値上限取得
        /// </summary>
        private string getUpperPPString()
        {
            // Upper bound, innermost call first: the current unit's LRV as a double, then
            // getValue_LRVPP for that unit, then getUpperPP_URV for the displayed string.
            return db_.getUpperPP_URV(db_.getValue_LRVPP(db_.Unit_PP, db_.getLRVPPDoulbe(db_.Unit_PP)));
        }

        /// <summary>
        /// 画面（設定内容確認）DISPLAY
        /// </summary>
        private void designDisplay3()
        {
            ScreenControl ctrl2 = (ScreenControl)alScreenObject_[2];

            ctrl2.LabelList[0] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10587"), 0, null, true, "", "", "", "", "", 0.0F);//低流量カットオフ流量
            float displayFontSize = 9.75F;
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                displayFontSize = 7.75F;
            }
            ctrl2.LabelList[1] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10580"), 0, null, true, "", "", "", "", "", displayFontSize);
            ctrl2.LabelList[2] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10590"), 0, null, true, "", "", "", "", "", 9.75F);
            // Labels 9 and 10 start empty; setSc3Data fills them when leaving the DP cutoff page.
            ctrl2.LabelList[9] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[10] = new STEAMcubeForm.ColControl(true, true, 2, "", 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[17] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10588"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[18] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10588"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[28] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10591"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[29] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10592"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[30] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10593"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.LabelList[31] = new STEAMcubeForm.ColControl(true, true, 0, rm_.GetString("10621"), 0, null, true, "", "", "", "", "", 0.0F);
            ctrl2.ButtonList[0] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10605"), 0, null, false, "", "", "", "", "", 0.0F);//カットオフ値を送信
            ctrl2.ButtonList[1] = new STEAMcubeForm.ColControl(true, true, 1, rm_.GetString("10604"), 0, null, true, "", "", "", "", "", 0.0F);//各種カットオフ設定
        }

        /// <summary>
        /// PPカットオフの値の単位を再設定する
        /// </summary>
        private void setSc2PPUnit()
        {
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];
            // This changes the unit index on the shared database object itself, not only on the
            // screen, and only while the DP cutoff is enabled.
            if (getDPCutEnable())
            {
                db_.Unit_PP = ctrl1.PullDownList[14].Listindex;
                // Conversion is skipped when text box 6 is empty, but beforeUnit is still moved to
                // the new unit.
                if (ctrl1.TextBoxList[6].Value != "")
                {
                    setLocalData();
                }
                beforeUnit = db_.Unit_PP;
            }
        }

        /// <summary>
        /// 表示DPが変更された場合
        /// LFCVに設定値LRVを書き換え、PLUSE値を算出を表示する
        /// </summary>
        private void setLocalData()
        {
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];

            // The FLP instance is used only to format the converted number as a string.
            FLP p = new FLP();
            //①「beforeUnit」単位－＞BP単位変換 
            double urv_dp = db_.getValue_LRVPP(beforeUnit, lrv_);
            //②BP単位－＞現在「defPPUnit」単位単位変換 
            double Def_dp = getLocalLRV_PP(db_.Unit_PP, urv_dp);

            // The converted value replaces the user's text, so repeated unit changes convert from
            // the last shown value.
            ctrl1.TextBoxList[6].Value = p.Convert2SFNString(Def_dp);

            // lrv_ is now in db_.Unit_PP, which the caller then copies into beforeUnit.
            lrv_ = Def_dp;
        }

        /// <summary>
        /// 単位変換
        /// 指定単位　->  現状壬単位、検出部内部単位　（Unitが 0 or 1）時は->Gage　--》現状壬単位
        /// </summary>
        /// <param name="unit">単位</param>
        /// <param name="val">値</param>
        /// <returns>単位変換値</returns>
        private double getLocalLRV_PP(int unit, double val)
        {
            // The value is scaled by pp_url and the unit coefficient. Example with val 0.5 and
            // pp_url 2.0: the product is 1.0. Unit 0 or 1 gives 1.0 × coefficient; unit 2 or above
            // gives (1.0 − GAGE_VALUE) × coefficient.
            double retD = 0.00;
            if (unit < 2)
            {
                retD = (double)(val * db_.pp_url.FLP2Double() * db_.getPPCoefficient(unit));                // 圧力単位補正
            }
            else
            {
                retD = (double)((val * db_.pp_url.FLP2Double() - STEAMcubeConstant.GAGE_VALUE) * db_.getPPCoefficient(unit));                // 圧力単位補正
            }
            return retD;
        }

        /// <summary>
        /// 設定値確認ページ画面設定値セット
        /// </summary>
        private void setSc3Data()
        {
            // Page 0 text box 2 is copied as typed into page 2 label 9; label 10 gets the computed
            // DP cutoff point or a hyphen.
            ScreenControl ctrlWz1 = (ScreenControl)alScreenObject_[0];
            ScreenControl ctrlWz2 = (ScreenControl)alScreenObject_[2];
            // 低流量カットオフパルス　
            ctrlWz2.LabelList[9].Value = ctrlWz1.TextBoxList[2].Value;
            // 低流量のPPカットオフ値
            ctrlWz2.LabelList[10].Value = getDPCutoffValue();
        }

        /// <summary>
        /// DPカットオフの使用可能不可を取得する
        /// </summary>
        /// <returns>有効かどうか</returns>
        private bool getDPCutEnable()
        {
            bool ret = false;
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];
            int idx = ctrl1.PullDownList[4].Listindex;
            // The pulldown position is mapped to its combo code. Code 0 means disabled and any
            // other code means enabled.
            int code = db_.getComboCode(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, idx);
            //使用不可の場合
            if (code == 0)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// DPカットオフの値を返す
        /// </summary>
        /// <returns></returns>
        private string getDPCutoffValue()
        {
            // A hyphen is shown when the cutoff is unused; otherwise text boxes 5 and 6 are
            // parsed.
            string retStr = STEAMcubeConstant.HYPHEN;
            if (getDPCutEnable())//使用可能(AVAILE)なら
            {
                ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];

                // The values are passed to getDPCutoffPoint as (Lflc, lowflowC): text box 6 first,
                // then text box 5.
                double lowflowC = double.Parse(ctrl1.TextBoxList[5].Value.Trim());
                double Lflc = double.Parse(ctrl1.TextBoxList[6].Value.Trim());
                retStr = db_.getDPCutoffPoint(Lflc, lowflowC);
            }
            return retStr;
        }

        /// <summary>
        /// 前画面に遷移する
        /// </summary>
        private void prevMenu()
        {
            // Sets the session's next display to the function menu.
            session_.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
        }

        /// <summary>
        /// DPカットオフの入力チェック
        /// </summary>
        /// <returns>正常か異常か</returns>
        private bool checkInput()
        {
            // When the DP cutoff is unused, nothing is checked and the result is true.
            bool ret = true;
            string msg = "";
            ScreenControl ctrl1 = (ScreenControl)alScreenObject_[1];

            //PPカットオフ計算値入力値チェック
            string Value = ctrl1.TextBoxList[6].Value;//PPカットオフ計算値
            if (getDPCutEnable())//使用可能(AVAILE)なら
            {
                // Three checks run in turn and only the first failure is reported: a numeric text
                // box 6, then a non-zero getValueInputPP result in the current unit, then a known
                // flow-total unit.
                if (Value == null || Value == "" || !Check.checkIsNumeric(Value.Trim()))
                {
                    msg = rm_.GetString("10606");//数値で入力。
                    ret = false;
                }
                else
                {
                    double dbl = double.Parse(Value);
                    if (db_.getValueInputPP(dbl, db_.Unit_PP) == 0)
                    {
                        msg = rm_.GetString("10606");
                        ret = false;
                    }
                    else
                    {
                        UnitInfo unit = db_.getUnitInfo(STEAMcubeConstant.APPLICATION_UNITS_FLOW_TOTAL, (int)db_.flow_total_unit);
                        if (unit == null)
                        {
                            msg = rm_.GetString("10635");
                            ret = false;
                        }
                    }
                }
            }
            if (!ret)
            {
                // The information message is shown only on failure.
                CommonCommand.InformationMessage(msg, "");
            }
            return ret;
        }


        /// <summary>
        /// 設定値内容確認
        /// </summary>
        /// <param name="msg">メッセー文字列</param>
        /// <returns>int </returns>
        private int CheckMsg(string msg)
        {
            int retcd = (int)STEAMcubeConstant.OK_CANCEL_RETURN.SUCCESS;
            // The default button is Button2. Only Yes returns SUCCESS, and both answers are logged
            // with their resource suffix.
            if (CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)//はい
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }
            else
            {
                retcd = (int)STEAMcubeConstant.OK_CANCEL_RETURN.CANCEL;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            return retcd;
        }
        #endregion

    }
}
