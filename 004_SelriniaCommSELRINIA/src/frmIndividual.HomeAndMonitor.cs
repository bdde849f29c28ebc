/*
 * Partial form logic that routes navigation, button and mode events to the current screen object
 * held in action_. That object is cast to the screen type the event belongs to: CorrectForm,
 * SeparateSetting, TwoColumnsForm, ViewForm or HighPressForm. A handler calls that object, reads
 * the return code, and then either redraws the screen or goes back toward home, logout and session
 * teardown. The handlers share two flags: InTransitionFlg_ and InOperationFlg_ make a click return
 * early while a transition or another operation is in progress. Mode labels and text wrapping are
 * chosen from the device model, the system-parameter language or the OS language, and values held
 * in app_ and session_.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.STEAMcube;
using Selrinia.SCT;
using Selrinia.GTX;


using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;
using NextDisplayForm = Selrinia.Comm.SFCabst.NextDisplayForm;

namespace Selrinia.Comm.SELRINIA
{
	public partial class frmIndividual : System.Windows.Forms.Form
	{
        /// <summary>
        /// 画面を戻るクリックイベントを呼び出す
        /// </summary>
		private void backHome() 
        {
            // bRet stays 0 when the session's next-screen value matches none of the four cases, so
            // such a screen always falls through to the return-home confirmation below.
            int bRet = 0;
            // セッションで、遷移先の画面を取得する
            SessionContext sessionCtx = app_.getSession();
            // The attribute is unboxed straight to the enum, so the session must already hold a
            // NextDisplayForm value under this key.
            NextDisplayForm next = (NextDisplayForm)sessionCtx.getAttribute(Constant.SESSION_NEXT_DISPLAY);

            // The screens that take input first copy the form's current input into the action
            // object (getCorData or getData), then ask it to handle Home with argument 0. The
            // two-column screen collects nothing before the call.
            switch (next)
            {
                case NextDisplayForm.nextCorrect: // 設定画面 の場合
                    getCorData();

                    // The session value and the runtime type of action_ must agree, or this cast
                    // throws InvalidCastException.
                    CorrectForm corForm = (CorrectForm)action_;
                    bRet = corForm.btnHome_Click(0);
                    break;
                case NextDisplayForm.nextSeparateSetting: // 片系表示画面の場合
                    getData();
                    SeparateSetting separateForm = (SeparateSetting)action_;
                    bRet = separateForm.btnHome_Click(0);
                    break;
                // The summary screen is driven through the same SeparateSetting type as the
                // separate-setting screen, so both cases run identical steps.
                case NextDisplayForm.nextSummary: // 優先系表示画面の場合
                    getData();
                    SeparateSetting separatePrefForm = (SeparateSetting)action_;
                    bRet = separatePrefForm.btnHome_Click(0);
                    break;
                case NextDisplayForm.nextTwoColumns: // ２列表示画面の場合
                    TwoColumnsForm twoColumnsForm = (TwoColumnsForm)action_;
                    bRet = twoColumnsForm.btnHome_Click(0);
                    break;
            }

            // A return of 1 means the action object handled the back step itself and only this
            // form needs redrawing. Any other value, including the default 0, asks whether to
            // leave for the home screen.
            if (bRet == 1)
            {// 戻る処理
                switch (next)
                {
                    case NextDisplayForm.nextCorrect: // 設定画面 の場合
                        dispCorrect();
                        break;
                    case NextDisplayForm.nextSeparateSetting: // 片系表示画面の場合
                        dispData();
                        break;
                    case NextDisplayForm.nextSummary: // 優先系表示画面の場合
                        dispData();
                        break;
                    case NextDisplayForm.nextTwoColumns: // ２列表示画面の場合
                        dispTwoColumns();
                        break;
                }
            }
            else // ホーム画面に戻る
            {
                // The question defaults to the second button, so pressing Enter does not log out.
                // Both answers are logged with the same message text, followed by resource 00002
                // or 00003, and only the Yes path calls home().
                LogOut logOutClass = LogOut.GetInstance();
                
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                if (CommonCommand.QuestionMessage(resMng.GetString("00057") + "\n" +
                                                  resMng.GetString("00129"),
                                                  "",
                                                  MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    logOutClass.write_log(action_.Title, resMng.GetString("00057") + " " + resMng.GetString("00129") + ", " + resMng.GetString("00002"));
                    home();
                }
                else
                {
                    logOutClass.write_log(action_.Title, resMng.GetString("00057") + " " + resMng.GetString("00129") + ", " + resMng.GetString("00003"));
                }
            }
        }

        /// <summary>
        /// コンボボックスをリサイクルする(片系切換画面用)
        /// </summary>
        private void recycleComboSeparate()
        {
            // Any exception here is swallowed. Rows handled before the failure keep their new
            // contents, and later rows keep their flags.
            try
            {
                SeparateSetting setForm = (SeparateSetting)action_;

                int recCnt = 0;
                // The loop is fixed at eight rows, so rightCombo_ and the rows of setForm must
                // both cover indexes 0 to 7. Only rows whose right column is a combobox with
                // RecycleFlg set are rebuilt.
                for (recCnt = 0; recCnt < 8; recCnt++)
                {
                    if (setForm.Rows(recCnt).Right.Type == SeparateSetting.RowSetting.ColControl.DataType.combobox)
                    {// コンボボックスの場合
                        if (setForm.Rows(recCnt).Right.RecycleFlg)
                        {// リサイクルフラグがtrueの場合

                            // The combo is made visible even when ListItem is null, in which case
                            // it is shown empty after the Clear.
                            rightCombo_[recCnt].Visible = true;

                            // リストをクリア
                            rightCombo_[recCnt].Items.Clear();

                            if (setForm.Rows(recCnt).Right.ListItem != null) // リストの数が０でない場合
                            {
                                // コンボボックスに設定値を登録
                                for (int listCnt = 0; listCnt < setForm.Rows(recCnt).Right.ListItem.Length; listCnt++)
                                {
                                    rightCombo_[recCnt].Items.Add(setForm.Rows(recCnt).Right.ListItem[listCnt]);
                                }
                                // A non-empty Value selects the item equal to it. An empty Value
                                // falls back to the stored Listindex, which must be a valid index
                                // into the list just added.
                                if (setForm.Rows(recCnt).Right.Value.Length != 0)
                                {
                                    // ※基本はリストのイベントは無くす設計
                                    rightCombo_[recCnt].SelectedItem = setForm.Rows(recCnt).Right.Value;
                                }
                                else
                                {
                                    rightCombo_[recCnt].SelectedIndex = setForm.Rows(recCnt).Right.Listindex;
                                }
                            }
                            // Clearing the flag means the next call skips this row until the
                            // action object flags it again.
                            setForm.Rows(recCnt).Right.RecycleFlg = false;
                        }
                    }
                }

                // This second pass only resets RecycleFlg on label-type middle columns. It touches
                // no controls.
                int notRecCnt = 0;
                for (notRecCnt = 0; notRecCnt < 8; notRecCnt++)
                {
                    if (setForm.Rows(notRecCnt).Mid.Type == SeparateSetting.RowSetting.ColControl.DataType.label)
                    {
                        setForm.Rows(notRecCnt).Mid.RecycleFlg = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// コンボボックスをリサイクルする(設定画面用)
        /// </summary>
        private void recycleComboCorrect()
        {
            try
            {
                // recycleFlg is true only while the combos are rebuilt. It is reset on both the
                // normal path and the exception path.
                recycleFlg = true;
                CorrectForm corForm = (CorrectForm)action_;

                // リサイクルフラグがtrueの場合、リサイクルを行う
                int recCnt = 0;
                // The loop runs over correctCombo_.Length, so corForm.pullDown must have at least
                // that many entries.
                for (recCnt = 0; recCnt < correctCombo_.Length; recCnt++)
                {
                    if (corForm.pullDown[recCnt].RecycleFlg)
                    {
                        // A combo is refilled only if it already has items and its item count is
                        // at least Listindex. For example, with 3 items and Listindex 5, the list
                        // is left as is, but its visibility is still updated and its flag still
                        // cleared. A combo that starts empty is never filled by this method.
                        if (correctCombo_[recCnt].Items.Count >= corForm.pullDown[recCnt].Listindex &&
                            correctCombo_[recCnt].Items.Count != 0)
                        {
                            correctCombo_[recCnt].Items.Clear();

                            // コンボボックスに設定値を登録
                            for (int listCnt = 0; listCnt < corForm.pullDown[recCnt].ListItem.Length; listCnt++)
                            {
                                correctCombo_[recCnt].Items.Add(corForm.pullDown[recCnt].ListItem[listCnt]);
                            }

                            // Listindex indexes the new list. A value past its end throws, and the
                            // catch below ends the whole refresh.
                            correctCombo_[recCnt].SelectedIndex = corForm.pullDown[recCnt].Listindex;
                        }
                        // Visibility is copied from pullDown even when the list itself was not
                        // rebuilt.
                        correctCombo_[recCnt].Visible = corForm.pullDown[recCnt].Visible;
                        corForm.pullDown[recCnt].RecycleFlg = false;
                    }
                }
                recycleFlg = false;
            }
            catch (Exception)
            {
                recycleFlg = false;
            }
        }        

        /// <summary>
        /// メニューコンポーネント
        /// </summary>
        public void createMenuBase()
        {
            // Each call replaces menuBase_ with a new instance bound to this form.
            menuBase_ = new menuBase();            
            menuBase_.InitializeComponent(this);
        }        

        /// <summary>
        /// OS38バイト/10バイトの改行処理
        /// </summary>
        /// <param name="subitem">アクションオブジェクト</param>
        /// <param name="reAl">値</param>
        /// <param name="statusint">ステータスのint値</param>
        /// <param name="count">解除時のステータスの数</param>
        /// <returns></returns>
        protected int viewLine(string subitem, ArrayList reAl, int statusint, int count)
        {
            // The method splits one item value into display lines, refills reAl with them and
            // returns the line count. The width limit in bytes depends on the language and the
            // screen state. For Japanese with hasLoad it is 12 when statusint <= count and 16
            // otherwise, and 19 without hasLoad. For other languages it is 17 with hasLoad and 20
            // without.
            ViewForm viewForm = (ViewForm)action_;

            Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            reAl.Clear();

            int viewSize = 0;
            // Without a system-parameter table, lang stays empty and the non-Japanese widths are
            // used.
            string lang = "";
            if (prm != null)
            {
                lang = (string)prm[Constant.SYSPRM_LANG];
            }

            if (lang.Equals(Constant.PRM_LANG_JP))
            {
                if (viewForm.hasLoad)
                {
                    if (statusint <= count)
                    {
                        viewSize = 12;
                    }
                    else
                    {
                        viewSize = 16;
                    }
                }
                else
                {
                    viewSize = 19;
                }
            }
            else
            {
                if (viewForm.hasLoad)
                {
                    viewSize = 17;
                }
                else
                {
                    viewSize = 20;
                }
            }

            if (subitem == null)
            {
                subitem = "";
            }

            string tmp = subitem.TrimEnd();//スペースsubと付け足した分の直後のスペーストリム
            // When statusint exceeds count, the limit grows by half the number of spaces, rounded
            // down. "A B C" has two spaces, so 16 becomes 17. A single space adds nothing.
            if (statusint > count)
            {
                int numSpace = tmp.Split(' ').Length - 1;
                viewSize = viewSize + (numSpace / 2);
            }

            // Length is measured in bytes under the encoding from StringUtil.encode(), not in
            // characters. Text over the limit is split by StringTokenizerWidthView; for example,
            // 20 bytes against a limit of 16 yields several pieces, while 10 bytes yields one
            // line.
            if (StringUtil.encode().GetByteCount(tmp) > viewSize)
            {
                ArrayList tmpitem = StringUtil.StringTokenizerWidthView(tmp, viewSize);//viewSizeで分割するトークンストリーム
                for (int k = 0; k < tmpitem.Count; k++)
                {
                    reAl.Add(tmpitem[k]);
                }
            }
            else
            {
                // The untrimmed subitem is added, not tmp, so trailing spaces survive when the
                // text fits on one line.
                reAl.Add(subitem);
            }

            return reAl.Count;
        }

        /// <summary>
        /// OS38バイト/10バイトの改行処理(タイトル)
        /// </summary>
        /// <param name="sTitle">タイトル</param>
        /// <param name="arrTitle">値</param>
        /// <param name="statusint">ステータスのint値</param>
        /// <param name="count">解除時のステータスの数</param>
        /// <returns></returns>
        protected int viewLineTitle(string sTitle, ArrayList arrTitle, int statusint, int count)
        {
            // This is the title counterpart of viewLine, with the same space widening and byte
            // splitting. The language comes from the OS rather than the system parameters. Widths
            // are 14 or 16 for Japanese and 12 or 16 for other languages, with the smaller value
            // used when hasLoad is set.
            int viewSize = 0;

            arrTitle.Clear();

            ViewForm viewForm = (ViewForm)action_;
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
            {
                if (viewForm.hasLoad)
                {
                    viewSize = 14;
                }
                else
                {
                    viewSize = 16;
                }
            }
            else
            {
                if (viewForm.hasLoad)
                {
                    viewSize = 12;
                }
                else
                {
                    viewSize = 16;
                }
            }

            if (sTitle == null)
            {
                sTitle = "";
            }

            string tmp = sTitle.TrimEnd();//スペースsubと付け足した分の直後のスペーストリム
            if (statusint > count)
            {
                int numSpace = tmp.Split(' ').Length - 1;
                viewSize = viewSize + (numSpace / 2);
            }
            if (StringUtil.encode().GetByteCount(tmp) > viewSize)
            {
                ArrayList tmpTitle = StringUtil.StringTokenizerWidthView(tmp, viewSize);//viewSizeで分割するトークンストリーム
                for (int k = 0; k < tmpTitle.Count; k++)
                {
                    arrTitle.Add(tmpTitle[k]);
                }
            }
            else
            {
                // As in viewLine, a title that fits is added untrimmed.
                arrTitle.Add(sTitle);
            }

            return arrTitle.Count;
        }
		#region 共通ボタン系

        /// <summary>
        /// レポートのホームボタンに遷移する
        /// </summary>
		private void home() 
		{

            // The form is hidden before logout. The log object is then taken from the session, so
            // it must be read before terminateSession discards that session.
            this.Hide();

            // セッションからログクラスを取得
            SessionContext session = app_.getSession();
            LogOut logClass = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            // This is the logout log object stored in the session, not the LogOut.GetInstance()
            // object that backHome writes its question log to.
            logClass.write_log_login(1); // ログアウトログ書き出し

            // Path is cleared before Close, and the session is terminated only after the log is
            // closed.
            logClass.Path = null; // パス情報をクリアする。
 
            logClass.Close();

            // セッションの削除
            app_.terminateSession();
        }
        #endregion

        #region 画面固有表示メソッド


        /// <summary>
        /// 現在のモードを判定し、画面に表示する
        /// </summary>
        /// <returns></returns>
        private void getMode()
        {
            // The label depends on the device model. Models 2, 4 and 9 show a mode text, model 5
            // shows the write-protect label and device name, and any other model hides the label.
            int device = Util.getModel();
            if ( device == 2)
            {//ATテスト

                // For model 2 the mode comes from the session, and lang defaults to Japanese when
                // there are no system parameters. If the mode is neither monitor nor config, the
                // label is left as it was.
                string mode = (string)session_.getAttribute(Constant.SESSION_OPE_MODE);
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

                Hashtable prm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
                string lang = Constant.PRM_LANG_JP;
                if (prm != null)
                {
                    lang = (string)prm[Constant.SYSPRM_LANG];
                }


                if (Constant.OPE_MONITOR_MODE.Equals(mode))
                { //モニタモードの場合
                    if (lang.Equals(Constant.PRM_LANG_US))
                    {//説明書があっていないため修正
                        // For US English the font shrinks to 8.25pt. The same change is repeated
                        // for the config mode below.
                        lblMode.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular);
                    }
                    lblMode.Text = resMng.GetString("00238");
                    lblMode.Visible = true;
                }
                else if (Constant.OPE_CONFIG_MODE.Equals(mode))
                { //設定モードの場合
                    if (lang.Equals(Constant.PRM_LANG_US))
                    {//説明書があっていないため修正
                        lblMode.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular);
                    }
                    lblMode.Text = resMng.GetString("00239");
                    lblMode.Visible = true;
                }
            }
            else if (device == 4)
            {//cubeテスト
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                // For model 4 the mode text is derived from status2 of the device database. On a
                // Japanese OS, only the mode equal to resource 20075 gets the 9pt font, and other
                // modes keep the label's current font.
                string mode = SCTDatabase.getStatusMode(action_.ComStack.db.status2);

                if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
                {
                    if (resMng.GetString("20075").Equals(mode))
                    {
                        lblMode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
                    }
                }

                lblMode.TextAlign = ContentAlignment.TopCenter;
                lblMode.Text = mode;
                lblMode.Visible = true;
            }
            else if (device == 5) //架台付加R3
            {
                // The model 5 label follows the hardware configuration bits rather than an
                // operating mode.
                setWriteProtectLevel();
            }
            else if (device == 9) //STEAMcubeSLX
            {
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                // Model 9 follows the same steps as model 4, but reads STEAMcubeDatabase and
                // compares with resource 10614.
                string mode = STEAMcubeDatabase.getStatusMode(action_.ComStack.db.status2);

                if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
                {
                    if (resMng.GetString("10614").Equals(mode))
                    {
                        lblMode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
                    }
                }
                lblMode.TextAlign = ContentAlignment.TopCenter;
                lblMode.Text = mode;
                lblMode.Visible = true;
            }
            else
            {
                lblMode.Visible = false;
            }
        }
        #endregion

        #region 画面ボタン押下動作
        /// <summary>
        /// 「モニタモード」ボタン押下時の動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnMoniMode_Click(object sender, EventArgs e)
        {
            // ダイアログ重複発生防止
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            // The flag is set before the message box is shown, so clicks handled while the box is
            // open return at the checks above.
            InOperationFlg_ = true;

            // Monitor mode is written to the session straight away, without a confirmation; config
            // mode below asks first.
            SessionContext session = app_.getSession();

            // セッションにモニタモードをセットする。
            session.setAttribute(Constant.SESSION_OPE_MODE, Constant.OPE_MONITOR_MODE);

            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            // ログオブジェクトを取得。
            LogOut log = LogOut.GetInstance();

            // 運用操作ログに "モニタモード" と記述する。
            CommonCommand.InformationMessage(res.GetString("00240"), "");
            log.write_log(action_.Title, res.GetString("00240") + ", " + res.GetString("00004"));

            // getMode reads the mode just stored in the session to refresh the label.
            getMode();

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 「設定モード」ボタン押下時の動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnSetMode_Click(object sender, EventArgs e)
        {
            // ダイアログ重複発生防止
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            // ログオブジェクトを取得
            LogOut log = LogOut.GetInstance();

            // 運用操作ログに "設定モード" と記述する
            CommonCommand.InformationMessage(res.GetString("00241"), "");
            log.write_log(action_.Title, res.GetString("00241") + ", " + res.GetString("00004"));


            // The question defaults to No. Declining logs the answer, clears the operation flag
            // and returns before the session mode is changed.
            if (CommonCommand.QuestionMessage(res.GetString("00242"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(action_.Title, res.GetString("00242") + ", " + res.GetString("00002"));
            }
            else
            {
                log.write_log(action_.Title, res.GetString("00242") + ", " + res.GetString("00003"));
                InOperationFlg_ = false;
                return;
            }

            SessionContext session = app_.getSession();
            
            // セッションに設定モードをセットする。
            session.setAttribute(Constant.SESSION_OPE_MODE, Constant.OPE_CONFIG_MODE);

            // The session already holds config mode at this point, so the label refresh shows it.
            getMode();

            InOperationFlg_ = false;
        }

        /// <summary>
        ///「↑ｷｬﾝｾﾙUP」ボタン押下時の動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnPressCancel_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            HighPressForm hp = (HighPressForm)action_;
            // Argument 0 selects cancel-up and 1 selects display-up. Any non-zero return makes the
            // whole form reinitialize.
            if (hp.btnMenu_Click(0) != 0)
            {
                this.initialize();
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        ///「↑表示UP」ボタン押下時の動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnPressNext_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            HighPressForm hp = (HighPressForm)action_;
            if (hp.btnMenu_Click(1) != 0)
            {
                this.initialize();
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        ///「タンク位置上」チェックボタン動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void rdoUpperSide_CheckedChanged(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            // CheckedChanged fires both for the button being unchecked and for the one being
            // checked. Acting only when Checked is true sends one tank-position change per switch:
            // 0 for upper, 1 for lower.
            if (rdoUpperSide.Checked)
            {
                HighPressForm hp = (HighPressForm)action_;
                hp.rdoTankPos_CheckedChanged(0);
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        ///「タンク位置下」チェックボタン動作
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void rdoLowerSide_CheckedChanged(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            if (rdoLowerSide.Checked)
            {
                HighPressForm hp = (HighPressForm)action_;
                hp.rdoTankPos_CheckedChanged(1);
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 「ヘルプ」ボタン押下時の動作。画面ヘルプを表示する。
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnViewHelp_Click(object sender, EventArgs e)
        {
            // Help from this button runs exactly the same handler as the common help button.
            btnHelp_Click(sender, e);
        }


        #region AT 書き込みレベル設定
        /// <summary>
        /// Only the low two bits of hw_conf decide the label. For example, 0x04 &amp; 0x03 is 0, so
        /// resource 30078 is shown, while 0x05 gives 1 and leaves the label empty but visible.
        /// </summary>
        private void setWriteProtectLevel()
        {
            string label = "";


            // 書き込みレベルが０の場合は、メッセージを表示する

            ResourceManager resman = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // ハードウェア構成の下位2ビットが00の場合
            if ((action_.ComStack.db.hw_conf & 0x03) == 0)
            {
                label = resman.GetString("30078");
            }

            lblMode.Text = label;
            lblMode.Visible = true;


            // 機種名
            lblKishu.Text = (String)session_.getAttribute(Constant.SESSION_DEVICE);

        }
        #endregion


        #endregion


        #region 右ボタン
        /// <summary>
        /// 右８ボタン押し
        /// </summary>
        /// <param name="sender">Object型のオブジェクト。</param>
        /// <param name="e">EventArgs型のクラスの変数。</param>
        private void btnRight8_Click(object sender, EventArgs e)
        {   
            // title and res are read before the guards because title decides below whether the
            // operation flag is set.
            String title = action_.Title;
            ResourceManager res = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            // ダイアログ重複発生防止
            if ( InTransitionFlg_ )
            {
                return;
            }
            if ( InOperationFlg_ )
            {
                return;
            }

            // 運用設定試験の場合はダイアログ重複発生を行ってはならない
            if ( !title.Equals(res.GetString("00155")))
            {
                InOperationFlg_ = true;
            }
            
            SeparateSetting act = (SeparateSetting)action_;
            // The action object handles Right8 and returns a code from ButtonRtnCode, which
            // selects the follow-up steps below.
            int rtn_code = act.rightButton_Click((int)Def.ActNumber.Right8);

            // The wizard opens only on a GTX model. Any result other than Cancel makes the action
            // re-collect its data. The dialog is disposed explicitly because forms shown with
            // ShowDialog are not disposed on close.
            if (rtn_code == (int)ButtonRtnCode.showWizard && Util.getModel() == (int)Util.DEVICE_KIND.GTX)
            {
                frmWizard wizard = new frmWizard(act);
                if (wizard.ShowDialog() != DialogResult.Cancel)
                {
                    action_.collectdata();
                }
                wizard.Dispose();
            }
            // setTimer restarts the timer using the interval the action object now holds.
            if (rtn_code == (int)ButtonRtnCode.setTimer)
            {
                setTimerCondition(act.TimerInterval);
            }
            
            // The screen is not redrawn once an application exit has been flagged.
            if (CommonCommand.AppExitFlg == false)
            {
                dispData();
            }

            InOperationFlg_=false;
        }

        /// <summary>
        ///右ボタン押下後の復帰コード
        /// </summary>
        private enum ButtonRtnCode
        {
            /// <summary>
            /// Return codes from rightButton_Click start at 1. Only showWizard and setTimer change
            /// behavior in btnRight8_Click; every other code just leads to the redraw.
            /// </summary>
            eventCode = 1,
            showWizard = 2,
            setTimer = 3,
            summary = 4,
            setting = 5,
            view = 6
        }

        #endregion
    }
}
