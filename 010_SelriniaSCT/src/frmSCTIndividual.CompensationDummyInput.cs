/*
 * Fills and drives several setting screens of frmSCTIndividual from the screenControl model held
 * by the current action_: compensation, unit configuration, two digital-input check screens and
 * the digital-output mode screen. Each initialize routine clears selectFlg, casts action_ to its
 * screen class, copies Value, Visible, Enabled and sometimes colour from the model lists onto
 * parallel control arrays, then refreshes the status picture and log status and sets selectFlg
 * again. Event handlers return early while InTransitionFlg_ or InOperationFlg_ is set and hold
 * InOperationFlg_ for their own run. They write the user's choice back into the model, call the
 * action, and then rebuild the current screen or call initialize() according to the returned code.
 * Text box focus handlers either open an input pad from the model entry or toggle sipOn.
 */
using System;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.SCT.form;

namespace Selrinia.SCT {
    public partial class frmSCTIndividual : Form {
        #region 補正系画面
        /// <summary>
        /// 補正系画面の初期化関数
        /// </summary>
        protected void initializeCompensationForm() {
            // パネルの表示を変更
            selectFlg = false;

            // The cast requires action_ to be an SCTCompensationForm at this point; any other
            // screen object throws InvalidCastException before anything is drawn.
            SCTCompensationForm action = (SCTCompensationForm)action_;

            // タイトルを表示
            lblText.Text = action_.Title;

            //ラベルを表示
            for (int ii = 0; ii < compensateLabel_.Length; ii++) {
                // Control arrays and model lists are indexed by the same ii, so each model list
                // must hold at least as many entries as its control array, or the indexing fails
                // partway through and leaves selectFlg false.
                compensateLabel_[ii].Text = action.screenControl.LabelList[ii].Value;
                compensateLabel_[ii].Visible = action.screenControl.LabelList[ii].Visible;
                compensateLabel_[ii].Enabled = action.screenControl.LabelList[ii].Enabled;
            }

            //パラメータ値リストボックスのパラメータ値を表示用リストボックスに反映する
            for (int ii = 0; ii < compensateTextBox_.Length; ii++) {
                // Text boxes take value, visibility and enabled state straight from TextBoxList,
                // so any value shown here comes from the model, not from what the box held before.
                compensateTextBox_[ii].Text = action.screenControl.TextBoxList[ii].Value;
                compensateTextBox_[ii].Visible = action.screenControl.TextBoxList[ii].Visible;
                compensateTextBox_[ii].Enabled = action.screenControl.TextBoxList[ii].Enabled;
            }

            //各種ボタンを表示
            for (int ii = 0; ii < compensateCommandButton_.Length; ii++) {
                // Compensation command buttons get text and visibility only; their Enabled state
                // is left as it was.
                compensateCommandButton_[ii].Text = action.screenControl.CmdButtonList[ii].Value;
                compensateCommandButton_[ii].Visible = action.screenControl.CmdButtonList[ii].Visible;
            }

            // 選択されているindex値を退避
            int[] wkIndex = new int[compensateComboBox_.Length];
            // Every Listindex is copied out of the model before any combo is cleared or refilled,
            // so each combo can be restored to the model's selection after its items are rebuilt.
            for (int ii = 0; ii < compensateComboBox_.Length; ii++) {
                wkIndex[ii] = action.screenControl.PullDownList[ii].Listindex;
            }
            for (int ii = 0; ii < compensateComboBox_.Length; ii++) {
                // Hidden combos are cleared too, so a combo that becomes visible later never shows
                // a stale list.
                if (compensateComboBox_[ii].Items.Count > 0) {
                    compensateComboBox_[ii].Items.Clear();
                }
                // Only combos the model marks visible are refilled; an invisible entry takes the
                // else branch and is hidden with no items.
                if (action.screenControl.PullDownList[ii].Visible == true) {
                    //最新のリスト情報をロード
                    compensateComboBox_[ii].Visible = action.screenControl.PullDownList[ii].Visible;
                    compensateComboBox_[ii].Enabled = action.screenControl.PullDownList[ii].Enabled;
                    // Text is set before the items are added; the saved index applied below then
                    // decides the final selection when it is in range.
                    compensateComboBox_[ii].Text = action.screenControl.PullDownList[ii].Value;
                    // Items are added in ListItem order, so the saved index refers to the same
                    // position in the model's list.
                    for (int jj = 0; jj < action.screenControl.PullDownList[ii].ListItem.Length; jj++) {
                        compensateComboBox_[ii].Items.Add(action.screenControl.PullDownList[ii].ListItem[jj]);
                    }

                    // 退避していたindex値で選択する
                    if (compensateComboBox_[ii].Items.Count > wkIndex[ii]) {
                        // The saved index is applied only when it is below the item count; with
                        // three items, a saved 2 selects the third item, while a saved 3 is
                        // skipped and the combo stays unselected after the Clear. A saved -1
                        // passes the check and clears the selection.
                        compensateComboBox_[ii].SelectedIndex = wkIndex[ii];
                    }
                }
                else {
                    // Setting selectFlg false first also means this hidden combo does not feed a
                    // change back through its handler.
                    compensateComboBox_[ii].Visible = false;
                }
            }

            // getGrossStatus() is used directly as an index into imageList1, so its result must be
            // a valid image position.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            // The LogOut singleton is handed the same gs value each time a screen is redrawn,
            // keeping the logged status in step with the displayed picture.
            log.Status = (int)action_.ComStack.db.gs;
            // selectFlg becomes true only after all controls are filled; the SelectedIndexChanged
            // and GotFocus handlers ignore events raised by the assignments above while it is
            // false.
            selectFlg = true;

            // The form takes focus after the redraw.
            this.Focus();

        }

        /// <summary>
        /// 補正系のコマンドボックスの選択取得処理
        /// </summary>
        private void getCompensateData() {

            // Requires action_ to be an SCTCompensationForm, as in initializeCompensationForm.
            SCTCompensationForm action = (SCTCompensationForm)action_;

            //パラメータリストボックス（１）の値を取得
            for (int ii = 0; ii < compensateComboBox_.Length; ii++) {
                // Every combo's current SelectedIndex is written back, not only the changed one,
                // so the model sees the complete selection state; a combo with nothing selected
                // writes -1.
                action.screenControl.PullDownList[ii].Listindex = compensateComboBox_[ii].SelectedIndex;
            }
        }

        /// <summary>
        /// コマンドボックス（１）が選択された場合
        /// </summary>
        private void cmbCompensate1_SelectedIndexChanged(object sender, EventArgs e) {
            // A screen change in progress blocks the event entirely.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            // Holding InOperationFlg_ during the redraw makes the SelectedIndexChanged events
            // raised by initializeCompensationForm return at the check above instead of recursing.
            this.InOperationFlg_ = true;
            // selectFlg is false while a screen is being filled, so index changes made by code
            // rather than the user are not passed to the action.
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(0);
                // A nonzero return from selectChange(0) means the general initialize() redraws the
                // form; zero means only this screen is rebuilt with the updated model lists.
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            // Cleared on both paths; if selectFlg was false nothing else ran.
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// コマンドボックス（２）が選択された場合
        /// </summary>
        private void cmbCompensate2_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow as the first combo handler, but selectChange receives index 1.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(1);
                // Nonzero hands control to initialize(); zero redraws this screen.
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// コマンドボックス（３）が選択された場合
        /// </summary>
        private void cmbCompensate3_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow as the first combo handler with index 2.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(2);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// コマンドボックス（４）が選択された場合
        /// </summary>
        private void cmbCompensate4_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow as the first combo handler with index 3.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(3);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// コマンドボックス（５）が選択された場合
        /// </summary>
        private void cmbCompensate5_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow as the first combo handler with index 4.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(4);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// コマンドボックス（６）が選択された場合
        /// </summary>
        private void cmbCompensate6_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow as the first combo handler with index 5, so compensateComboBox_ and
            // PullDownList need at least six entries for these handlers.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getCompensateData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(5);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeCompensationForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// DI_CO5_LEVEL TextBoxにフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate1_GotFocus(object sender, EventArgs e) {
            // Focus events raised while the screen is being filled are ignored; unlike the click
            // and combo handlers, this one does not check InOperationFlg_ or InTransitionFlg_.
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                // InputVisible on the model entry decides between the input pad and sipOn.
                if (action.screenControl.TextBoxList[0].InputVisible == true) {
                    // The action is told which text box (index 0) the pad is for before the pad is
                    // shown.
                    action.setInputPadInfo(0);
                    // showInputPad receives both the control and its model entry; the redraw that
                    // follows takes the displayed text from the model.
                    showInputPad(textBoxCompensate1, action.screenControl.TextBoxList[0]);
                    // The screen is rebuilt afterwards so the text boxes and other controls show
                    // the model's values.
                    initializeCompensationForm();
                }
                else {
                    // Boxes without a pad get sipOn(1) instead; LostFocus undoes it with sipOn(0).
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// DI_CO5_LEVEL TextBoxからフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate1_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss, whichever branch GotFocus took.
            sipOn(0);
        }

        /// <summary>
        /// DI_CO5_LEVEL2 TextBoxにフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate2_GotFocus(object sender, EventArgs e) {
            // Same flow as the first text box handler, using TextBoxList[1].
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                if (action.screenControl.TextBoxList[1].InputVisible == true) {
                    // Index 1 matches textBoxCompensate2 and TextBoxList[1].
                    action.setInputPadInfo(1);
                    showInputPad(textBoxCompensate2, action.screenControl.TextBoxList[1]);
                    initializeCompensationForm();
                }
                else {
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// DI_CO5_LEVEL2 TextBoxからフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate2_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss of the second box.
            sipOn(0);
        }

        /// <summary>
        /// DI_CO5_LEVEL3 TextBoxにフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate3_GotFocus(object sender, EventArgs e) {
            // Same flow as the first text box handler, using TextBoxList[2].
            if (selectFlg) {
                SCTCompensationForm action = (SCTCompensationForm)action_;

                if (action.screenControl.TextBoxList[2].InputVisible == true) {
                    // Index 2 matches textBoxCompensate3 and TextBoxList[2].
                    action.setInputPadInfo(2);
                    showInputPad(textBoxCompensate3, action.screenControl.TextBoxList[2]);
                    initializeCompensationForm();
                }
                else {
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// DI_CO5_LEVEL3 TextBoxからフォーカスが移動した場合
        /// </summary>
        private void textBoxCompensate3_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss of the third box.
            sipOn(0);
        }

        /// <summary>
        /// 《創成》ボタン1が押された場合
        /// </summary>
        private void btnComCompensate1_Click(object sender, EventArgs e) {
            // Clicks during a screen change or during another handler are dropped.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTCompensationForm action = (SCTCompensationForm)action_;

            // btnCommand_Click(0) returns a result code that btnControl acts on.
            int rc = action.btnCommand_Click(0);
            btnControl(rc);
            // Of the compensation command buttons, only this first one records clickBtnCode_ = 1,
            // and it does so after btnControl has run.
            clickBtnCode_ = 1;
            // The flag is reset only after btnControl returns, so clicks raised inside it are
            // ignored.
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《創成》ボタン2が押された場合
        /// </summary>
        private void btnComCompensate2_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTCompensationForm action = (SCTCompensationForm)action_;

            // Button index 1; no clickBtnCode_ is recorded for this button.
            int rc = action.btnCommand_Click(1);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《創成》ボタン3が押された場合
        /// </summary>
        private void btnComCompensate3_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTCompensationForm action = (SCTCompensationForm)action_;

            // Button index 2; the return code goes to btnControl as for the others.
            int rc = action.btnCommand_Click(2);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《創成》ボタン4が押された場合
        /// </summary>
        private void btnComCompensate4_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTCompensationForm action = (SCTCompensationForm)action_;

            // Button index 3, the last compensation command button wired here.
            int rc = action.btnCommand_Click(3);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }
        #endregion

        #region ユニット設定系画面
        /// <summary>
        /// ユニット設定系画面の初期化関数
        /// </summary>
        protected void initializeUnitConfForm() {
            // パネルの表示を変更
            selectFlg = false;

            // Requires action_ to be an SCTUnitConfForm; the fill pattern matches the compensation
            // screen but has no text boxes.
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            // タイトルを表示
            lblText.Text = action_.Title;

            //ラベルを表示
            for (int ii = 0; ii < unitConfLabel_.Length; ii++) {
                // Unit-config labels get text and visibility only; Enabled is not touched.
                unitConfLabel_[ii].Text = action.screenControl.LabelList[ii].Value;
                unitConfLabel_[ii].Visible = action.screenControl.LabelList[ii].Visible;
            }

            //各種ボタンを表示
            for (int ii = 0; ii < unitConfCommandButton_.Length; ii++) {
                // Command buttons get text and visibility only.
                unitConfCommandButton_[ii].Text = action.screenControl.CmdButtonList[ii].Value;
                unitConfCommandButton_[ii].Visible = action.screenControl.CmdButtonList[ii].Visible;
            }

            // 選択されているindex値を退避
            int[] wkIndex = new int[unitConfComboBox_.Length];
            // Listindex values are copied from the model before the combos are rebuilt, as in the
            // compensation screen.
            for (int ii = 0; ii < unitConfComboBox_.Length; ii++) {
                wkIndex[ii] = action.screenControl.PullDownList[ii].Listindex;
            }
            for (int ii = 0; ii < unitConfComboBox_.Length; ii++) {
                // Hidden combos are emptied as well as visible ones.
                if (unitConfComboBox_[ii].Items.Count > 0) {
                    unitConfComboBox_[ii].Items.Clear();
                }
                // Unlike the compensation screen, a visible combo here is only made visible; its
                // Text and Enabled state are not set from the model.
                if (action.screenControl.PullDownList[ii].Visible == true) {
                    //最新のリスト情報をロード
                    unitConfComboBox_[ii].Visible = true;
                    // Items come from ListItem in order, so the saved index keeps its position.
                    for (int jj = 0; jj < action.screenControl.PullDownList[ii].ListItem.Length; jj++) {
                        unitConfComboBox_[ii].Items.Add(action.screenControl.PullDownList[ii].ListItem[jj]);
                    }

                    // 退避していたindex値で選択する
                    if (unitConfComboBox_[ii].Items.Count > wkIndex[ii]) {
                        // Restored only when in range; for example, two items and a saved index of
                        // 2 leave the combo with no selection.
                        unitConfComboBox_[ii].SelectedIndex = wkIndex[ii];
                    }
                }
                else {
                    // Hidden when the model marks the pull-down invisible.
                    unitConfComboBox_[ii].Visible = false;
                }
            }

            // The status picture and log status are refreshed the same way as on the other
            // screens.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;
            // Events from the filling above were ignored because selectFlg was false until this
            // point.
            selectFlg = true;

            this.Focus();

        }

        /// <summary>
        /// ユニット設定系のコマンドボックスの選択取得処理
        /// </summary>
        private void getUnitConfData() {

            // Requires action_ to be an SCTUnitConfForm.
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            //パラメータリストボックス（１）の値を取得
            for (int ii = 0; ii < unitConfComboBox_.Length; ii++) {
                // All unit-config combos are written back together, with -1 where nothing is
                // selected.
                action.screenControl.PullDownList[ii].Listindex = unitConfComboBox_[ii].SelectedIndex;
            }
        }

        /// <summary>
        /// DISP_UNIT コンボボックスが選択された場合
        /// </summary>
        private void cboDPUnit_SelectedIndexChanged(object sender, EventArgs e) {
            // Same guard pattern as the compensation combo handlers.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            // Held during the redraw so SelectedIndexChanged events from initializeUnitConfForm
            // return early.
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTUnitConfForm action = (SCTUnitConfForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getUnitConfData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(0);
                // Nonzero from selectChange(0) hands the redraw to initialize(); zero rebuilds
                // only this screen.
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeUnitConfForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// POSI_UNIT_F コンボボックスが選択された場合
        /// </summary>
        private void cboPPUnit_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow with index 1.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTUnitConfForm action = (SCTUnitConfForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getUnitConfData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(1);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeUnitConfForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// POSI_UNIT_T コンボボックスが選択された場合
        /// </summary>
        private void cboPTUnit_SelectedIndexChanged(object sender, EventArgs e) {
            // Same flow with index 2; three unit combos are wired here.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            if (selectFlg) {
                SCTUnitConfForm action = (SCTUnitConfForm)action_;

                //選択されたパラメータリストボックス（１）のindex値を取得
                getUnitConfData();

                //selectedIndexChanged状態となった場合処理を行なう
                int rc = action.selectChange(2);
                if (rc != 0) {
                    initialize();
                }
                else {
                    initializeUnitConfForm();
                }
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《実行開始》ボタンが押された場合
        /// </summary>
        private void btnComUnitConf1_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            // Index 0 goes to the action; its result code drives btnControl.
            int rc = action.btnCommand_Click(0);
            btnControl(rc);
            // Only the first unit-config button records clickBtnCode_ = 1, after btnControl.
            clickBtnCode_ = 1;
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《行列設定》ボタンが押された場合
        /// </summary>
        private void btnComUnitConf2_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            // Button index 1 with no clickBtnCode_ update.
            int rc = action.btnCommand_Click(1);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《スキル値設定》ボタンが押された場合
        /// </summary>
        private void btnComUnitConf3_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            // Button index 2 with no clickBtnCode_ update.
            int rc = action.btnCommand_Click(2);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《作業変位専用条件》ボタンが押された場合
        /// </summary>
        private void btnComUnitConf4_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTUnitConfForm action = (SCTUnitConfForm)action_;

            // Button index 3, the last unit-config command button wired here.
            int rc = action.btnCommand_Click(3);
            btnControl(rc);
            this.InOperationFlg_ = false;
        }
        #endregion

        #region DI動作確認
        /// <summary>
        /// DI動作確認の初期化関数
        /// </summary>
        protected void initializeDummyInputForm() {
            // パネルの表示を変更
            selectFlg = false;

            // Requires action_ to be an SCTDummyInputForm; this screen has plain buttons, coloured
            // labels, text boxes and command buttons, but no combos.
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // タイトルを表示
            lblText.Text = action_.Title;

            // ボタンを表示
            for (int ii = 0; ii < dummyInputButton_.Length; ii++) {
                // The plain buttons take text, visibility and enabled state from ButtonList.
                dummyInputButton_[ii].Text = action.screenControl.ButtonList[ii].Value;
                dummyInputButton_[ii].Visible = action.screenControl.ButtonList[ii].Visible;
                dummyInputButton_[ii].Enabled = action.screenControl.ButtonList[ii].Enabled;
            }

            //ラベルを表示
            for (int ii = 0; ii < dummyInputLabel_.Length; ii++) {
                dummyInputLabel_[ii].Text = action.screenControl.LabelList[ii].Value;
                dummyInputLabel_[ii].Visible = action.screenControl.LabelList[ii].Visible;
                dummyInputLabel_[ii].Enabled = action.screenControl.LabelList[ii].Enabled;
                // Label colour comes from the model's FontColor, so the action can mark a label by
                // colour.
                dummyInputLabel_[ii].ForeColor = action.screenControl.LabelList[ii].FontColor;
            }

            //パラメータ値リストボックスのパラメータ値を表示用リストボックスに反映する
            for (int ii = 0; ii < dummyInputTextBox_.Length; ii++) {
                // Text boxes take value, visibility and enabled state from TextBoxList.
                dummyInputTextBox_[ii].Text = action.screenControl.TextBoxList[ii].Value;
                dummyInputTextBox_[ii].Visible = action.screenControl.TextBoxList[ii].Visible;
                dummyInputTextBox_[ii].Enabled = action.screenControl.TextBoxList[ii].Enabled;
            }

            //各種ボタンを表示
            for (int ii = 0; ii < dummyInputCommandButton_.Length; ii++) {
                dummyInputCommandButton_[ii].Text = action.screenControl.CmdButtonList[ii].Value;
                dummyInputCommandButton_[ii].Visible = action.screenControl.CmdButtonList[ii].Visible;
                // Unlike the compensation and unit screens, command buttons here also take Enabled
                // from the model.
                dummyInputCommandButton_[ii].Enabled = action.screenControl.CmdButtonList[ii].Enabled;
            }

            // Status picture and log status are refreshed as on the other screens.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;
            // Set only after every control is filled, so focus events from the fill are ignored.
            selectFlg = true;

            this.Focus();

        }

        /// <summary>
        /// Copies the changeable parts of the model (enabled states, label text and colour, text
        /// box values) onto the existing controls without touching visibility or selectFlg, giving
        /// a lighter refresh than initializeDummyInputForm.
        /// </summary>
        private void getDummyInputData() {
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // ボタンの状態を取得
            for (int ii = 0; ii < dummyInputButton_.Length; ii++) {
                // Plain buttons take only their Enabled state from the model here.
                dummyInputButton_[ii].Enabled = action.screenControl.ButtonList[ii].Enabled;
            }

            // ラベルの表示データと表示色を取得
            for (int ii = 0; ii < dummyInputLabel_.Length; ii++) {
                // Label text and colour are refreshed; label visibility is left as it was.
                dummyInputLabel_[ii].Text = action.screenControl.LabelList[ii].Value;
                dummyInputLabel_[ii].ForeColor = action.screenControl.LabelList[ii].FontColor;
            }

            // テキストボックスの表示データを取得
            for (int ii = 0; ii < dummyInputTextBox_.Length; ii++) {
                // Only the text box values are refreshed.
                dummyInputTextBox_[ii].Text = action.screenControl.TextBoxList[ii].Value;
            }

            // コマンドボタンの状態を取得
            for (int ii = 0; ii < dummyInputCommandButton_.Length; ii++) {
                // Command buttons take only their Enabled state here.
                dummyInputCommandButton_[ii].Enabled = action.screenControl.CmdButtonList[ii].Enabled;
            }
        }

        /// <summary>
        /// ボタン1が押された場合
        /// </summary>
        private void btnDummyInput1_Click(object sender, EventArgs e) {
            // Same guard as the other click handlers.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // テスト出力を行う
            int rc = action.btnMenu_Click(0);
            // btnMenu_Click(0) result is handed to btnControl; clickBtnCode_ is not set here.
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// ボタン2が押された場合
        /// </summary>
        private void btnDummyInput2_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // テスト終了
            int rc = action.btnMenu_Click(1);
            // The && short-circuits, so initialize() runs only when btnMenu_Click(1) returns 0,
            // and the form closes only if initialize() then returns false.
            if (rc == 0 && initialize() == false) {
                // clickBtnCode_ = 2 is set before Close so it is already set when the form closes.
                clickBtnCode_ = 2;
                base.Close();
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// TXT_FILE_NAME TextBoxにフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput1_GotFocus(object sender, EventArgs e) {
            if (selectFlg) {
                SCTDummyInputForm action = (SCTDummyInputForm)action_;

                // InputVisible on TextBoxList[0] decides between the input pad and sipOn.
                if (action.screenControl.TextBoxList[0].InputVisible == true) {
                    // The action is told that index 0 is being edited before the pad is shown.
                    action.setInputPadInfo(0);
                    showInputPad(txtDummyInput1, action.screenControl.TextBoxList[0]);
                    // After the pad, the screen is rebuilt from the model and getMode() is called,
                    // as in the other two text box handlers.
                    initializeDummyInputForm();
                    getMode();
                }
                else {
                    // Without a pad, sipOn(1) is used; LostFocus switches it back with sipOn(0).
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// TXT_FILE_NAME TextBoxからフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput1_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss.
            sipOn(0);
        }

        /// <summary>
        /// TXT_LOOP_TIME TextBoxにフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput2_GotFocus(object sender, EventArgs e) {
            if (selectFlg) {
                SCTDummyInputForm action = (SCTDummyInputForm)action_;

                // Same flow as the first text box handler, for TextBoxList[1].
                if (action.screenControl.TextBoxList[1].InputVisible == true) {
                    action.setInputPadInfo(1);
                    showInputPad(txtDummyInput2, action.screenControl.TextBoxList[1]);
                    initializeDummyInputForm();
                    getMode();
                }
                else {
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// TXT_LOOP_TIME TextBoxからフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput2_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss.
            sipOn(0);
        }

        /// <summary>
        /// TXT_CO5_NO TextBoxにフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput3_GotFocus(object sender, EventArgs e) {
            if (selectFlg) {
                SCTDummyInputForm action = (SCTDummyInputForm)action_;

                // Same flow as the first text box handler, for TextBoxList[2].
                if (action.screenControl.TextBoxList[2].InputVisible == true) {
                    action.setInputPadInfo(2);
                    showInputPad(txtDummyInput3, action.screenControl.TextBoxList[2]);
                    initializeDummyInputForm();
                    getMode();
                }
                else {
                    sipOn(1);
                }
            }
        }

        /// <summary>
        /// TXT_CO5_NO TextBoxからフォーカスが移動した場合
        /// </summary>
        private void txtDummyInput3_LostFocus(object sender, EventArgs e) {
            // Called on every focus loss.
            sipOn(0);
        }

        /// <summary>
        /// 《ファイル表示》ボタンが押された場合
        /// </summary>
        private void btnComDummyInput1_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // ファイル表示処理
            int rc = action.btnCommand_Click(0);

            // 再表示処理を行なう
            switch (rc) {
                // RT_KEY_OFF leads to a full initialize() without btnControl.
                case (int)Gwm.ButtonResult.RT_KEY_OFF:
                    initialize();
                    break;
                // RT_KEY_END goes through btnControl and records clickBtnCode_ = 1.
                case (int)Gwm.ButtonResult.RT_KEY_END:
                    btnControl(rc);
                    clickBtnCode_ = 1;
                    break;
                // RT_KEY_MENU records clickBtnCode_ = 2 and closes the form; any other code
                // matches no case and only the flag below is cleared.
                case (int)Gwm.ButtonResult.RT_KEY_MENU:
                    clickBtnCode_ = 2;
                    base.Close();
                    break;
            }
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《ファイル維持》ボタンが押された場合
        /// </summary>
        private void btnComDummyInput2_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // ファイル維持
            int rc = action.btnCommand_Click(1);
            // getMode() runs after the action and before btnControl sees the result code.
            getMode();
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《設定データ送信》ボタンが押された場合
        /// </summary>
        private void btnComDummyInput3_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // 設定データ送信
            int rc = action.btnCommand_Click(2);
            // Same order as the previous button: action, getMode(), then btnControl.
            getMode();
            btnControl(rc);
            this.InOperationFlg_ = false;
        }

        /// <summary>
        /// 《「STOP」状態化》ボタンが押された場合
        /// </summary>
        private void btnComDummyInput4_Click(object sender, EventArgs e) {
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInputForm action = (SCTDummyInputForm)action_;

            // 「STOP」状態化
            int rc = action.btnCommand_Click(3);
            // This button does not call getMode(); its result goes to btnControl.
            btnControl(rc);
            this.InOperationFlg_ = false;
        }
        #endregion

        #region DI動作確認
        /// <summary>
        /// デジタル入力動作確認画面１の初期化関数
        /// </summary>
        protected void initializeDummyInput2Form()
        {
            // パネルの表示を変更
            selectFlg = false;

            // Requires action_ to be an SCTDummyInput2Form; this screen has only labels and
            // command buttons.
            SCTDummyInput2Form action = (SCTDummyInput2Form)action_;

            // タイトルを表示
            lblText.Text = action_.Title;

            // ラベルを表示
            for (int ii = 0; ii < dummyInput2Label_.Length; ii++)
            {
                // Labels take text, visibility and enabled state from LabelList.
                dummyInput2Label_[ii].Text = action.screenControl.LabelList[ii].Value;
                dummyInput2Label_[ii].Visible = action.screenControl.LabelList[ii].Visible;
                dummyInput2Label_[ii].Enabled = action.screenControl.LabelList[ii].Enabled;
            }

            // ボタンを表示
            for (int ii = 0; ii < dummyInput2CommandButton_.Length; ii++)
            {
                // Command buttons take text and visibility only.
                dummyInput2CommandButton_[ii].Text = action.screenControl.CmdButtonList[ii].Value;
                dummyInput2CommandButton_[ii].Visible = action.screenControl.CmdButtonList[ii].Visible;
            }

            // Status picture and log status are refreshed as on the other screens.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;
            // Set after filling, as on the other screens.
            selectFlg = true;

            this.Focus();
        }

        /// <summary>
        /// 《デジタル入力１参照》ボタンが押された場合
        /// </summary>
        private void btnComDummyInput2_1_Click(object sender, EventArgs e)
        {
            // Same guard as the other click handlers.
            if (this.InTransitionFlg_ == true) { return; }
            if (this.InOperationFlg_ == true) { return; }
            this.InOperationFlg_ = true;
            SCTDummyInput2Form action = (SCTDummyInput2Form)action_;

            // デジタル入力１参照処理
            int rc = action.btnCommand_Click(0);

            // 再表示処理を行なう
            switch (rc)
            {
                // Only RT_KEY_OFF is handled, with a full initialize(); btnControl is not called,
                // so every other result code leaves the screen as it is.
                case (int)Gwm.ButtonResult.RT_KEY_OFF:
                    initialize();
                    break;
            }
            // Cleared whichever code came back.
            this.InOperationFlg_ = false;
        }
        #endregion

        #region デジタル出力の出力方法
        /// <summary>
        /// デジタル出力の出力方法の初期化関数
        /// </summary>
        protected void initializeDEOutputModeForm() {
            // パネルの表示を変更
            selectFlg = false;

            // Requires action_ to be an SCTDEOutputModeForm; the fill matches
            // initializeDummyInputForm except that command buttons get no Enabled state.
            SCTDEOutputModeForm action = (SCTDEOutputModeForm)action_;

            // タイトルを表示
            lblText.Text = action_.Title;

            // ボタンを表示
            for (int ii = 0; ii < deOutputModeButton_.Length; ii++) {
                // Plain buttons take text, visibility and enabled state from ButtonList.
                deOutputModeButton_[ii].Text = action.screenControl.ButtonList[ii].Value;
                deOutputModeButton_[ii].Visible = action.screenControl.ButtonList[ii].Visible;
                deOutputModeButton_[ii].Enabled = action.screenControl.ButtonList[ii].Enabled;
            }

            //ラベルを表示
            for (int ii = 0; ii < deOutputModeLabel_.Length; ii++) {
                deOutputModeLabel_[ii].Text = action.screenControl.LabelList[ii].Value;
                deOutputModeLabel_[ii].Visible = action.screenControl.LabelList[ii].Visible;
                deOutputModeLabel_[ii].Enabled = action.screenControl.LabelList[ii].Enabled;
                // Label colour is taken from FontColor, as on the digital-input screen.
                deOutputModeLabel_[ii].ForeColor = action.screenControl.LabelList[ii].FontColor;
            }

            //パラメータ値リストボックスのパラメータ値を表示用リストボックスに反映する
            for (int ii = 0; ii < deOutputModeTextBox_.Length; ii++) {
                // Text boxes take value, visibility and enabled state from TextBoxList.
                deOutputModeTextBox_[ii].Text = action.screenControl.TextBoxList[ii].Value;
                deOutputModeTextBox_[ii].Visible = action.screenControl.TextBoxList[ii].Visible;
                deOutputModeTextBox_[ii].Enabled = action.screenControl.TextBoxList[ii].Enabled;
            }

            //各種ボタンを表示
            for (int ii = 0; ii < deOutputModeCommandButton_.Length; ii++) {
                // Command buttons get text and visibility only.
                deOutputModeCommandButton_[ii].Text = action.screenControl.CmdButtonList[ii].Value;
                deOutputModeCommandButton_[ii].Visible = action.screenControl.CmdButtonList[ii].Visible;
            }

            // Status picture and log status are refreshed as on the other screens.
            pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
            Selrinia.Comm.SFCabst.LogOut log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
            log.Status = (int)action_.ComStack.db.gs;
            // selectFlg is set again once all controls are filled.
            selectFlg = true;

            this.Focus();

        }
        #endregion
    }
}
