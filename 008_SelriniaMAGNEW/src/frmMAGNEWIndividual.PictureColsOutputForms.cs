/*
 * Drives four sub-screens of one form (picture, two-column selection, three-column selection and
 * result output) by moving data between the WinForms control arrays and the screen-control lists
 * of the current action form held in action_. Each initialize method fills titles, labels, picture
 * boxes, buttons, text boxes and pull-downs from action_.screenControl, then calls setGrossStatus.
 * The click and selection handlers forward the user's action to action_, and then either act on
 * the returned code through btnControl or rebuild the screen. InTransitionFlg_ and InOperationFlg_
 * are shared guards against input during a transition and against re-entry, and selectFlg tells
 * handlers whether a screen is still being filled. Each handler casts action_ to the panel type of
 * its own screen, so it must run only while that screen's action form is current.
 */
using System;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using Selrinia.MAGNEW.form;



namespace Selrinia.MAGNEW
{
	/// <summary>
	/// frmMAGNEWIndividual の概要の説明です。
	/// </summary>
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form 
	{
        #region 画面共通部分
        /// <summary>
        /// 原本frmMAGNEW.csより
        /// フォーカスされた時の制御処理を行うイベント
        /// WndProcだとborder抜かすためGotFocusにした(警告にはなるが抑止はしない)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMAGNEWIndividual_GotFocus(Object sender, EventArgs e)
        {
            // While a screen transition is in progress, a focus event changes nothing, not even
            // the window placement below.
            if (InTransitionFlg_)
            {
                return;
            }
            // Passes the current hWnd_ and the values 0, 0, 240, 320 to OperateWindow.InitWindow
            // and keeps the handle it returns, so every accepted focus event reapplies the same
            // window setup.
            hWnd_ = OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
            // The form is raised before the operation guard is checked, so it comes to the front
            // even while another operation holds InOperationFlg_.
            this.BringToFront();
            // Re-entry guard: a focus event that arrives while a handler in this form is still
            // running stops here after the window work above.
            if (InOperationFlg_)
            {
                return;
            }
            InOperationFlg_ = true;

            // getSession on app_ is called before session_ is read below.
            app_.getSession();
            // The session lookup is made only when an action form is present.
            if (action_ != null)
            {
                Object nextDisplayForm = session_.getAttribute(Constant.SESSION_NEXT_DISPLAY);
                // GetType().Equals compares the exact runtime type, so an object of a class
                // derived from NextDisplayForm does not match this test.
                if (nextDisplayForm.GetType().Equals(typeof(NextDisplayForm)))
                {
                }
            }
            // Releases the guard so that later focus, click and selection events are accepted
            // again.
            InOperationFlg_ = false;
        }
        #endregion

        #region 画像画面の画面部品

        /// <summary>
        /// Rebuilds the picture screen from the MAGNEWPnlPictureForm in action_. selectFlg stays
        /// false while the controls are filled, so focus handlers that check it treat events raised
        /// during the refill as setup rather than user input. The order runs title, labels, the
        /// picture box chosen by ImageIndex, and command buttons, with setGrossStatus last so that
        /// it sees every control already set.
        /// </summary>
        protected void initializePictureForm()
        {
             // Cleared first so that any event raised while the controls below are filled is
             // treated as part of initialization.
             selectFlg=false;

             // The cast throws InvalidCastException if action_ holds any other panel type, so this
             // method must be called only while the picture screen is current.
             MAGNEWPnlPictureForm myActionForm = (MAGNEWPnlPictureForm)action_;

             // サブ画面タイトルの初期化
             setTitle();
 
             // サブ画面ラベルの初期化
             setLabelControl(pictureLabel_, myActionForm.screenControl.LabelList);

             // サブ画面ピクチャーボックスの初期化
             // 設定されているイメージインデックスのピクチャーボックスを表示する
             setPictureBoxControl(picturePictureBox_, myActionForm.ImageIndex);

             // サブ画面ボタンの初期化
             setButtonControl(pictureCommandButton_, myActionForm.screenControl.CmdButtonList);
 
             // 全体状態変更
             setGrossStatus();

             // Set back only after every control and the overall status are in place; from here
             // on, events count as user input.
             selectFlg=true;

             // Returns focus to the form itself rather than leaving it on whichever control was
             // filled last.
             base.Focus();
        }

        /// <summary>
        /// Command button 1 of the picture screen maps to zero-based index 0 in btnCommand_Click.
        /// The returned code decides the next step: 2 closes this form, and any other value
        /// rebuilds the picture screen.
        /// </summary>
        private void btnComPicture1_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            // Taken before the action form is called, so a second tap that arrives while
            // btnCommand_Click is running is dropped by the check above.
            InOperationFlg_ = true;

            MAGNEWPnlPictureForm myActionForm = (MAGNEWPnlPictureForm)action_;

            // コマンドボタン１のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(0);

            // For example, if btnCommand_Click(0) changes ImageIndex and returns 0,
            // initializePictureForm shows the new image; a return of 2 skips the rebuild and
            // closes the form.
            if (retActCode != 2)
            {
                initializePictureForm();
            }
            else
            {
                // Close runs while InOperationFlg_ is still true, and the flag is cleared only
                // afterwards.
                this.Close();
            }

            // Released on both branches, after either the rebuild or the Close call.
            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 2 maps to index 0-based 1. Unlike button 1, the code from
        /// btnCommand_Click is not examined here, and the picture screen is rebuilt in every case.
        /// </summary>
        private void btnComPicture2_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlPictureForm myActionForm = (MAGNEWPnlPictureForm)action_;

            // コマンドボタン２のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(1);

            // The rebuild reads ImageIndex and the label and button lists again, so whatever
            // btnCommand_Click(1) changed in the action form is shown.
            initializePictureForm();

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        #endregion

        #region 2列選択画面の画面部品

        /// <summary>
        /// Rebuilds the two-column selection screen from the MAGNEWPnlTwoColsForm in action_:
        /// title, labels, text boxes, pull-downs, then command buttons, with setGrossStatus last.
        /// Unlike the three-column and output screens, no ButtonList is applied. selectFlg is false
        /// for the whole refill, so pull-down changes made by the refill are ignored by
        /// cmbTwoCols_SelectIndexChanged.
        /// </summary>
        protected void initializeTwoColsForm()
        {
             selectFlg=false;

             MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

             // サブ画面タイトルの初期化
             setTitle();

             // サブ画面ラベルの初期化
             setLabelControl(twoColsLabel_, myActionForm.screenControl.LabelList);

             // サブ画面テキストボックスの初期化
             setTextBoxControl(twoColsTextBox_, myActionForm.screenControl.TextBoxList);

             // サブ画面プルダウンの初期化
             setComboBoxControl(twoColsComboBox_, myActionForm.screenControl.PullDownList);

             // サブ画面ボタンの初期化
             setButtonControl(twoColsCommandButton_, myActionForm.screenControl.CmdButtonList);
 
             // 全体状態変更
             setGrossStatus();

             // Set back to true only once every control is filled, which is what lets
             // cmbTwoCols_SelectIndexChanged and the text box focus handlers react to the user
             // again.
             selectFlg=true;

             base.Focus();
        }

        /// <summary>
        /// テキストボックス、プルダウンの値をActionFormに格納
        /// </summary>
        private void getTwoColsData()
        {
            // Copies the on-screen values into the action form by position: text box i goes to
            // TextBoxList[i].Value and pull-down i goes to PullDownList[i].Listindex. Each list
            // needs at least as many entries as its control array, or the indexer throws. A
            // pull-down with nothing selected has SelectedIndex -1, and that value is copied as it
            // is.
            MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

            // テキストボックスの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.twoColsTextBox_.Length; iLoop++)
            {
                // Text is copied as it stands, with no trimming or checking here.
                myActionForm.screenControl.TextBoxList[iLoop].Value = this.twoColsTextBox_[iLoop].Text;
            }
            // プルダウンの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.twoColsComboBox_.Length; iLoop++)
            {
                // The selected position, not the item text, is what the action form receives.
                myActionForm.screenControl.PullDownList[iLoop].Listindex = this.twoColsComboBox_[iLoop].SelectedIndex;
            }
        }
        /// <summary>
        /// プルダウンの値が変更された場合のメソッド
        /// </summary>
        private void cmbTwoCols_SelectIndexChanged(Int32 index)
        {
            // Shared body for the seven pull-down wrappers below; index is the zero-based
            // pull-down number. Both guards run before selectFlg is tested, so a change during a
            // transition or another operation is dropped.
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            // 初期化処理かどうか
            if (selectFlg == true)
            {
                // Reached only when selectFlg is true, so changes made while initializeTwoColsForm
                // fills the pull-downs do not re-enter selectChange.
                InOperationFlg_ = true;

                // The cast requires the two-column action form to be current, as in
                // initializeTwoColsForm.
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

 				//全テキストボックス、プルダウンの値をActionFormへ保存する
                getTwoColsData();

                // 引数で選択された項目が画面制御パッド画面を表示する項目ならば、
                // 画面制御パッド画面に係る情報を設定し、画面制御コードを初期化する。
                if (myActionForm.selectChange(index) != 0)
                {
                    // 目的地番号が変更された場合
                    initialize();
                }
                else
                {
                    // selectChange returned 0, so only this screen is redrawn. For example,
                    // selectChange(2) returning 0 leads here, and initializeTwoColsForm sets
                    // selectFlg to false and back to true around its refill; a nonzero return
                    // instead runs initialize() for the whole form.
                    initializeTwoColsForm();
                }

                // The guard is released after the chosen re-initialization has finished.
                InOperationFlg_ = false;
            }
        }
        /// <summary>
        /// Pull-down 1 is passed as index 0; the wrappers below map pull-downs 2 to 7 to indexes 1
        /// to 6 in the same way.
        /// </summary>
        private void cmbTwoCols1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(0);
        }
        private void cmbTwoCols2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(1);
        }
        private void cmbTwoCols3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(2);
        }
        private void cmbTwoCols4_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(3);
        }
        private void cmbTwoCols5_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(4);
        }
        private void cmbTwoCols6_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(5);
        }
        private void cmbTwoCols7_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbTwoCols_SelectIndexChanged(6);
        }
        /// <summary>
        /// "TxtTwoCols1"についた場合、入力不可であなければタッチパイプに入力値、テキスト表示枠、入力条件を引き渡す
        /// "TxtTwoCols1"についていない場合、何もしない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTwoCols1_GotFocus(object sender, EventArgs e)
        {
            // Only when selectFlg is true and TextBoxList[0] allows input is the input pad
            // prepared and shown: setInputPadInfo(0) runs first, then showInputPad with this box
            // and its list entry, then getTwoColsData. A box that does not allow input gets
            // nothing from this handler.
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[0].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(0);

                    // The control and its TextBoxList entry go to showInputPad together, so box 1
                    // is always paired with entry 0.
                    this.showInputPad(this.txtTwoCols1, myActionForm.screenControl.TextBoxList[0]);

                    // Runs after showInputPad returns, copying every text box and pull-down, not
                    // just this box, into the action form.
                    getTwoColsData();
                }
            }
            else
            {
                // Focus that arrives while the screen is being initialized calls sipOn(1) instead
                // of opening the input pad.
                this.sipOn(1);
            }
        }
        /// <summary>
        /// タッチパッドの入力対象テキストボックスからフォーカスが外れた場合、タッチパッドの入力を使用不可にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTwoCols1_LostFocus(object sender, System.EventArgs e)
        {
            // Every text box LostFocus handler in this file calls sipOn(0), the counterpart of the
            // sipOn(1) calls in the GotFocus handlers.
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow as txtTwoCols1_GotFocus, but for text box 2, which is paired with
        /// TextBoxList[1] and setInputPadInfo(1).
        /// </summary>
        private void txtTwoCols2_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[1].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(1);

                    // Box 2 is paired with list entry 1, keeping the one-lower offset used by
                    // every two-column box.
                    this.showInputPad(this.txtTwoCols2, myActionForm.screenControl.TextBoxList[1]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        /// <summary>
        /// Turns the input off when box 2 loses focus, as for box 1.
        /// </summary>
        private void txtTwoCols2_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow for text box 3, using index 2 for both the input check and setInputPadInfo.
        /// </summary>
        private void txtTwoCols3_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[2].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(2);

                    this.showInputPad(this.txtTwoCols3, myActionForm.screenControl.TextBoxList[2]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtTwoCols3_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow for text box 4, using index 3.
        /// </summary>
        private void txtTwoCols4_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[3].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(3);

                    this.showInputPad(this.txtTwoCols4, myActionForm.screenControl.TextBoxList[3]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtTwoCols4_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow for text box 5, using index 4.
        /// </summary>
        private void txtTwoCols5_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[4].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(4);

                    this.showInputPad(this.txtTwoCols5, myActionForm.screenControl.TextBoxList[4]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtTwoCols5_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow for text box 6, using index 5.
        /// </summary>
        private void txtTwoCols6_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[5].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(5);

                    this.showInputPad(this.txtTwoCols6, myActionForm.screenControl.TextBoxList[5]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtTwoCols6_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Same flow for text box 7, using index 6, which is the last entry the two-column handlers
        /// use.
        /// </summary>
        private void txtTwoCols7_GotFocus(object sender, EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[6].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(6);

                    this.showInputPad(this.txtTwoCols7, myActionForm.screenControl.TextBoxList[6]);

                    getTwoColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtTwoCols7_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Command button 1 maps to zero-based index 0. After btnControl acts on the returned code,
        /// clickBtnCode_ is set to 1. Because the assignment follows btnControl, btnControl still
        /// sees the value left by the previous click.
        /// </summary>
        private void btnComTwoCols1_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

            // コマンドボタン１のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(0);

            // btnControl decides the follow-up, such as a redraw or a transition, from the code
            // returned by the action form.
            this.btnControl(retActCode);
            // Only command button 1 of this screen records itself in clickBtnCode_; buttons 2 to 4
            // leave the field unchanged.
            clickBtnCode_ = 1;

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 2 maps to index 1, and its code goes to btnControl without changing
        /// clickBtnCode_.
        /// </summary>
        private void btnComTwoCols2_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

            // コマンドボタン２のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(1);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 3 maps to index 2, handled like button 2.
        /// </summary>
        private void btnComTwoCols3_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

            // コマンドボタン３のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(2);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 4 maps to index 3, handled like button 2.
        /// </summary>
        private void btnComTwoCols4_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlTwoColsForm myActionForm = (MAGNEWPnlTwoColsForm)action_;

            // コマンドボタン４のクリックイベントを実行する
            int retActCode = myActionForm.btnCommand_Click(3);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        #endregion

        #region 3列選択画面の画面部品

        /// <summary>
        /// Rebuilds the three-column selection screen from the MAGNEWPnlThreeColsForm in action_.
        /// Unlike the two-column screen, ButtonList is applied to threeColsButton_ before the
        /// labels, and the command buttons come last before setGrossStatus. The selectFlg bracket
        /// works the same way as in the other initialize methods.
        /// </summary>
        protected void initializeThreeColsForm()
        {
             selectFlg=false;

             MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

             // サブ画面タイトルの初期化
             setTitle();

             // サブ画面ボタンの初期化
             setButtonControl(threeColsButton_, myActionForm.screenControl.ButtonList);

             // サブ画面ラベルの初期化
             setLabelControl(threeColsLabel_, myActionForm.screenControl.LabelList);

             // サブ画面テキストボックスの初期化
             setTextBoxControl(threeColsTextBox_, myActionForm.screenControl.TextBoxList);

             // サブ画面プルダウンの初期化
             setComboBoxControl(threeColsComboBox_, myActionForm.screenControl.PullDownList);

             // サブ画面ボタンの初期化
             setButtonControl(threeColsCommandButton_, myActionForm.screenControl.CmdButtonList);
 
             // 全体状態変更
             setGrossStatus();

             // Input handling resumes only after the whole screen, including the status, has been
             // set.
             selectFlg=true;

             base.Focus();
        }

        /// <summary>
        /// テキストボックス、プルダウンの値をActionFormに格納
        /// </summary>
        private void getThreeColsData()
        {
            // Same positional copy as getTwoColsData, but into the three-column action form;
            // TextBoxList and PullDownList must be at least as long as threeColsTextBox_ and
            // threeColsComboBox_.
            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // テキストボックスの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.threeColsTextBox_.Length; iLoop++)
            {
                // Box i writes only to entry i, so the order of the array must match the order of
                // the list.
                myActionForm.screenControl.TextBoxList[iLoop].Value = this.threeColsTextBox_[iLoop].Text;
            }
            // プルダウンの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.threeColsComboBox_.Length; iLoop++)
            {
                // A SelectedIndex of -1 for an empty selection is copied unchanged.
                myActionForm.screenControl.PullDownList[iLoop].Listindex = this.threeColsComboBox_[iLoop].SelectedIndex;
            }
        }

        private void btnThreeCols1_Click(object sender, System.EventArgs e)
        {
        }
        private void btnThreeCols2_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Menu buttons pass their own number to btnMenu_Click, so button 3 passes 3, unlike
        /// command buttons, which pass a zero-based index.
        /// </summary>
        private void btnThreeCols3_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // メニューボタン３を実行する
            int retActCode = myActionForm.btnMenu_Click(3);

            // The menu code is handled by the same btnControl path as the command buttons.
            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 4 passes 4 to btnMenu_Click and hands the result to btnControl.
        /// </summary>
        private void btnThreeCols4_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // メニューボタン４を実行する
            int retActCode = myActionForm.btnMenu_Click(4);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnThreeCols5_Click(object sender, System.EventArgs e)
        {
        }
        private void btnThreeCols6_Click(object sender, System.EventArgs e)
        {
        }
        private void btnThreeCols7_Click(object sender, System.EventArgs e)
        {
        }
        private void btnThreeCols8_Click(object sender, System.EventArgs e)
        {
        }
        private void btnThreeCols9_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Menu button 10 passes 10, following the one-based numbering of the menu buttons.
        /// </summary>
        private void btnThreeCols10_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // メニューボタン１０を実行する
            int retActCode = myActionForm.btnMenu_Click(10);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 11 passes 11 and follows the same guard, call and btnControl sequence.
        /// </summary>
        private void btnThreeCols11_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // メニューボタン１１を実行する
            int retActCode = myActionForm.btnMenu_Click(11);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnThreeCols12_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Menu button 13 passes 13, with the same guards and btnControl handling.
        /// </summary>
        private void btnThreeCols13_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // メニューボタン１３を実行する
            int retActCode = myActionForm.btnMenu_Click(13);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnThreeCols14_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Same flow as the two-column focus handlers, but against the three-column action form:
        /// text box 1 uses TextBoxList[0] and setInputPadInfo(0), then getThreeColsData after
        /// showInputPad.
        /// </summary>
        private void txtThreeCols1_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[0].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(0);

                    this.showInputPad(this.txtThreeCols1, myActionForm.screenControl.TextBoxList[0]);

                    getThreeColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        /// <summary>
        /// Turns the input off when box 1 loses focus.
        /// </summary>
        private void txtThreeCols1_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Text box 2 uses index 1 for the input check, the pad info and the list entry passed to
        /// showInputPad.
        /// </summary>
        private void txtThreeCols2_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[1].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(1);

                    this.showInputPad(this.txtThreeCols2, myActionForm.screenControl.TextBoxList[1]);

                    getThreeColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtThreeCols2_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Text box 3 uses index 2.
        /// </summary>
        private void txtThreeCols3_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[2].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(2);

                    this.showInputPad(this.txtThreeCols3, myActionForm.screenControl.TextBoxList[2]);

                    getThreeColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtThreeCols3_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Text box 4 uses index 3.
        /// </summary>
        private void txtThreeCols4_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[3].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(3);

                    this.showInputPad(this.txtThreeCols4, myActionForm.screenControl.TextBoxList[3]);

                    getThreeColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtThreeCols4_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// Text box 5 uses index 4.
        /// </summary>
        private void txtThreeCols5_GotFocus(object sender, System.EventArgs e)
        {
            if (selectFlg == true)
            {
                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;
 
                if (myActionForm.screenControl.TextBoxList[4].InputVisible == true)
                {
                    // テキストボックスに入力許可がある場合
                    // タッチパッドを利用可能にする
                    myActionForm.setInputPadInfo(4);

                    this.showInputPad(this.txtThreeCols5, myActionForm.screenControl.TextBoxList[4]);

                    getThreeColsData();
                }
            }
            else
            {
                this.sipOn(1);
            }
        }
        private void txtThreeCols5_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtThreeCols6_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Box 6 still switches the input off when it loses focus.
        /// </summary>
        private void txtThreeCols6_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtThreeCols7_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Box 7 also switches the input off when it loses focus.
        /// </summary>
        private void txtThreeCols7_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        /// <summary>
        /// プルダウンの値が変更された場合のメソッド
        /// </summary>
        /// <param name="index"></param>
        private void cmbThreeCols_SelectedIndexChanged(Int32 index)
        {
            // Shared body for the fourteen pull-down wrappers below. It follows the same steps as
            // the two-column version: both guards, then, only when selectFlg is true, save all
            // values, call selectChange and re-initialize either the whole form or just this
            // screen.
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            // 初期化処理かどうか
            if (selectFlg == true)
            {
                // Taken only when the change came from the user, that is, outside
                // initializeThreeColsForm.
                InOperationFlg_ = true;

                MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

                // 全テキストボックス、プルダウンの値をActionFormへ保存する
                getThreeColsData();

                // 引数で選択された項目が画面制御パッド画面を表示する項目ならば、
                // 画面制御パッド画面に係る情報を設定し、画面制御コードを初期化する。
                if (myActionForm.selectChange(index) != 0)
                {
                    // 目的地番号が変更された場合
                    initialize();
                }
                else
                {
                    // A return of 0 from selectChange redraws only the three-column screen; a
                    // nonzero return runs initialize() for the whole form.
                    initializeThreeColsForm();
                }

                // Released after whichever re-initialization ran.
                InOperationFlg_ = false;
            }
        }
        /// <summary>
        /// Pull-down 1 is passed as index 0; the wrappers that follow map pull-downs 2 to 14 to
        /// indexes 1 to 13.
        /// </summary>
        private void cmbThreeCols1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(0);
        }
        private void cmbThreeCols2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(1);
        }
        private void cmbThreeCols3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(2);
        }
        private void cmbThreeCols4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(3);
        }
        private void cmbThreeCols5_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(4);
        }
        private void cmbThreeCols6_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(5);
        }
        private void cmbThreeCols7_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(6);
        }
        private void cmbThreeCols8_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(7);
        }
        private void cmbThreeCols9_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(8);
        }
        private void cmbThreeCols10_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(9);
        }
        private void cmbThreeCols11_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(10);
        }
        private void cmbThreeCols12_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(11);
        }
        private void cmbThreeCols13_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(12);
        }
        private void cmbThreeCols14_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.cmbThreeCols_SelectedIndexChanged(13);
        }
        /// <summary>
        /// Command button 1 maps to index 0. After btnControl, clickBtnCode_ becomes 1 unless it
        /// already holds 6.
        /// </summary>
        private void btnComThreeCols1_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // コマンドボタン１を実行する
            int retActCode = myActionForm.btnCommand_Click(0);

            this.btnControl(retActCode);

            // For example, a value of 6 left in clickBtnCode_ after btnControl is kept, while 0 or
            // 3 becomes 1.
            if (clickBtnCode_ != 6)
            {
                clickBtnCode_ = 1;
            }

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 2 maps to index 1 and does not touch clickBtnCode_.
        /// </summary>
        private void btnComThreeCols2_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // コマンドボタン２を実行する
            int retActCode = myActionForm.btnCommand_Click(1);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 3 maps to index 2, handled like button 2.
        /// </summary>
        private void btnComThreeCols3_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // コマンドボタン３を実行する
            int retActCode = myActionForm.btnCommand_Click(2);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Command button 4 maps to index 3, handled like button 2.
        /// </summary>
        private void btnComThreeCols4_Click(object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlThreeColsForm myActionForm = (MAGNEWPnlThreeColsForm)action_;

            // コマンドボタン４を実行する
            int retActCode = myActionForm.btnCommand_Click(3);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        #endregion

        #region 結果表示画面の画面部品

        /// <summary>
        /// Rebuilds the result output screen from the MAGNEWPnlOutputForm in action_, in the same
        /// order as the three-column screen: title, ButtonList, labels, text boxes, pull-downs,
        /// command buttons, then setGrossStatus.
        /// </summary>
        protected void initializeOutputForm()
        {
             selectFlg=false;

             MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

             // サブ画面タイトルの初期化
             setTitle();

             // サブ画面ボタンの初期化
             setButtonControl(outputButton_, myActionForm.screenControl.ButtonList);

             // サブ画面ラベルの初期化
             setLabelControl(outputLabel_, myActionForm.screenControl.LabelList);

             // サブ画面テキストボックスの初期化
             setTextBoxControl(outputTextBox_, myActionForm.screenControl.TextBoxList);

             // サブ画面プルダウンの初期化
             setComboBoxControl(outputComboBox_, myActionForm.screenControl.PullDownList);

             // サブ画面ボタンの初期化
             setButtonControl(outputCommandButton_, myActionForm.screenControl.CmdButtonList);
 
             // 全体状態変更
             setGrossStatus();

             // Re-enabled only after every control is filled, as on the other screens.
             selectFlg=true;

             base.Focus();
        }

        /// <summary>
        /// テキストボックス、プルダウンの値をActionFormに格納
        /// </summary>
        private void getOutputData()
        {
            // Positional copy from the output controls into the output action form; the list
            // lengths must cover outputTextBox_ and outputComboBox_.
            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // テキストボックスの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.outputTextBox_.Length; iLoop++)
            {
                myActionForm.screenControl.TextBoxList[iLoop].Value = this.outputTextBox_[iLoop].Text;
            }
            // プルダウンの値をActionFormに格納
            for (int iLoop = 0; iLoop < this.outputComboBox_.Length; iLoop++)
            {
                myActionForm.screenControl.PullDownList[iLoop].Listindex = this.outputComboBox_[iLoop].SelectedIndex;
            }
        }
        /// <summary>
        /// Output menu buttons pass their own one-based number to btnMenu_Click, so button 1 passes
        /// 1, and btnControl then acts on the code returned.
        /// </summary>
        private void btnOutput1_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン１を実行する
            int retActCode = myActionForm.btnMenu_Click(1);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 2 passes 2 and follows the same guard, call and btnControl sequence.
        /// </summary>
        private void btnOutput2_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン２を実行する
            int retActCode = myActionForm.btnMenu_Click(2);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 3 passes 3.
        /// </summary>
        private void btnOutput3_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン３を実行する
            int retActCode = myActionForm.btnMenu_Click(3);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 4 passes 4.
        /// </summary>
        private void btnOutput4_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン４を実行する
            int retActCode = myActionForm.btnMenu_Click(4);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        /// <summary>
        /// Menu button 5 passes 5.
        /// </summary>
        private void btnOutput5_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン５を実行する
            int retActCode = myActionForm.btnMenu_Click(5);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnOutput6_Click(object sender, System.EventArgs e)
        {
        }
        private void btnOutput7_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Button 8 opens the input pad instead of calling btnMenu_Click: setInputPadInfo(0) runs
        /// first, then showInputPad with no text box and ButtonList[7], the zero-based entry for
        /// button 8. No code is returned, so btnControl is not called.
        /// </summary>
        private void btnOutput8_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // タッチパット画面を表示する
            myActionForm.setInputPadInfo(0);

            // With null as the control, the pad is driven only by the ButtonList entry, unlike the
            // text box handlers, which pass both the control and its list entry.
            this.showInputPad(null, myActionForm.screenControl.ButtonList[7]);

            // The guard is held for the whole time showInputPad runs, so other buttons are ignored
            // until it returns.
            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnOutput9_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Menu button 10 passes 10 to btnMenu_Click and forwards the result to btnControl.
        /// </summary>
        private void btnOutput10_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン１０を実行する
            int retActCode = myActionForm.btnMenu_Click(10);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnOutput11_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Menu button 12 passes 12.
        /// </summary>
        private void btnOutput12_Click(System.Object sender, EventArgs e)
        {
            if (InTransitionFlg_)               //遷移中フラグの値が「１」
            {
                return;
            }
            if (InOperationFlg_)                //連続操作防止フラグの値が「１」
            {
                return;
            }
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm myActionForm = (MAGNEWPnlOutputForm)action_;

            // メニューボタン１２を実行する
            int retActCode = myActionForm.btnMenu_Click(12);

            this.btnControl(retActCode);

            InOperationFlg_ = false;       // 連続操作防止フラグに"0"を格納する
        }
        private void btnOutput13_Click(object sender, System.EventArgs e)
        {
        }
        private void btnOutput14_Click(object sender, System.EventArgs e)
        {
        }
        private void txtOutput1_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// As with the other screens, losing focus on output box 1 calls sipOn(0).
        /// </summary>
        private void txtOutput1_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtOutput2_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Output box 2 switches the input off in the same way.
        /// </summary>
        private void txtOutput2_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtOutput3_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Output box 3 switches the input off.
        /// </summary>
        private void txtOutput3_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtOutput4_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Output box 4 switches the input off.
        /// </summary>
        private void txtOutput4_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        private void txtOutput5_GotFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Output box 5 switches the input off.
        /// </summary>
        private void txtOutput5_LostFocus(object sender, System.EventArgs e)
        {
            this.sipOn(0);
        }
        #endregion
    }
}
