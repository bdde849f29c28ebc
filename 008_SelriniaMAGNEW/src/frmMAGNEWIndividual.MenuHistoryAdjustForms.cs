/*
 * Routes the events of several child screens into the screen object held in action_, which is cast
 * to the type of the screen on display, and redraws the controls from that object's screenControl
 * lists. Most handlers return while InTransitionFlg_ or InOperationFlg_ is set, hold
 * InOperationFlg_ for the whole call, and pass the integer the screen object returns to
 * btnControl, initialize or Close. Each initialize…Form method clears selectFlg, copies the
 * screenControl lists into its control arrays, calls setGrossStatus, then sets selectFlg and
 * focuses the form. The get…Data methods copy control values back into screenControl before the
 * screen object is asked to react.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.MAGNEW.form;

namespace Selrinia.MAGNEW {
    /// <summary>
    /// 磁気流量計（SELRINIA-MAGNEW）子画面画面用Formクラス
    /// </summary>
    public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
    {
        #region メンバメソッド

        //バインドアクセスを行うメソッド

        /// <summary>
        /// [OUTPUT]画面用の入力イベントメソッド(出力選択）※1
        /// </summary>
        /// <param name="index">イベント発生元</param>
        private void cmbOutput_SelectedIndexChanged(int index)
        {
            // While InTransitionFlg_ is set, the event is dropped before InOperationFlg_ is
            // touched, so this early return leaves no flag to clear.
            if (InTransitionFlg_)
            {
                return;
            }
            // When a SelectedIndexChanged is raised while an earlier handler is still running, it
            // ends at this check, so one selection is processed at a time.
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            //画面初期処理中の動作は除く
            if (selectFlg)
            {
                // The explicit cast throws InvalidCastException unless action_ holds the output
                // screen object, so this handler only works while that screen is current.
                MAGNEWPnlOutputForm f
                    = (MAGNEWPnlOutputForm)action_;

                // getOutputData runs before selectChange. The flow-direction and zero-adjustment
                // handlers use the same order, and their getters copy each combo box's
                // SelectedIndex into PullDownList for the screen object to read.
                getOutputData();
                // selectChange returns 0 on success, and any other result counts as an unexpected
                // failure. index is the zero-based box position: 0 for cmbOutput1 through 6 for
                // cmbOutput7.
                if (f.selectChange(index) != 0)
                {//不測の事態が発生
                    // The bool returned by initialize is not checked here, unlike in
                    // btnChildMenu_Click, so the form stays open whatever it returns.
                    initialize();
                }
                else
                {
                    // On success the output screen is rebuilt from the updated screenControl.
                    // InOperationFlg_ is still true at this point, so any selection event raised
                    // while the screen redraws returns at the top.
                    initializeOutputForm();
                }
            }
            // Cleared on each normal exit, including when selectFlg was false and no work was
            // done.
            InOperationFlg_ = false;
        }

        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The seven cmbOutputN handlers differ only in the index they pass, which is N minus
            // 1, so one method serves every box.
            cmbOutput_SelectedIndexChanged(0);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput2_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOutput_SelectedIndexChanged(1);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput3_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOutput_SelectedIndexChanged(2);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput4_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOutput_SelectedIndexChanged(3);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput5_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOutput_SelectedIndexChanged(4);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput6_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOutput_SelectedIndexChanged(5);
        }
        /// <summary>
        /// 出力選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbOutput7_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cmbOutput7 passes 6, the highest index sent to selectChange from this screen.
            cmbOutput_SelectedIndexChanged(6);
        }


        /// <summary>
        /// [OUTPUT]画面用の入力イベントメソッド(出力設定)
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtOutput6_GotFocus(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// [OUTPUT]画面用の入力イベントメソッド(出力設定)
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtOutput6_LostFocus(object sender, System.EventArgs e)
        {
            // Leaving either output text box calls sipOn(0), the same call
            // txtResetBuiltInCounter1_LostFocus makes. The paired GotFocus handlers have no body.
            sipOn(0);
        }


        /// <summary>
        /// [OUTPUT]画面用の入力イベントメソッド(出力設定)
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtOutput7_GotFocus(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// [OUTPUT]画面用の入力イベントメソッド(出力設定)
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtOutput7_LostFocus(object sender, System.EventArgs e)
        {
            sipOn(0);
        }

        /// <summary>
        /// [OUTPUT]画面用のＯＫボタン／キャンセルボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComOutput1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            // The cast throws unless the output screen object is current.
            MAGNEWPnlOutputForm form
                = (MAGNEWPnlOutputForm)action_;

            // Command index 1 is sent for this button. The result is compared with 1 instead of
            // being passed to btnControl, so no navigation starts from this handler.
            int btnControlCode = form.btnCommand_Click(1);
            if (btnControlCode != 1)
            {//不測の事態が発生
                // Any code other than 1 reinitializes the form, and the bool returned by
                // initialize is ignored.
                initialize();
            }
            InOperationFlg_ = false;
        }

        /// <summary>
        /// [OUTPUT]画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComOutput2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlOutputForm form
                = (MAGNEWPnlOutputForm)action_;

            // Command index 2 is sent. Unlike btnComOutput1_Click, the returned code is not
            // inspected here; btnControl alone decides what each code means.
            int btnControlCode = form.btnCommand_Click(2);
            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [OUTPUT]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComOutput3_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// [OUTPUT]画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComOutput4_Click(object sender, System.EventArgs e)
        {
        }

        #endregion メンバメソッド


        #region メンバメソッド

        //子画面「メニュー」画面

        /// <summary>
        /// [メニュー]画面の初期化メソッド
        /// </summary>
        protected void initializeChildMenuForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast assumes the child menu screen object is in action_ and throws
            // InvalidCastException otherwise.
            MAGNEWPnlChildMenuForm form
                = (MAGNEWPnlChildMenuForm)action_;

            // The title comes first, then menu buttons, labels and command buttons, each copied
            // from the matching screenControl list. Control arrays and lists are paired by
            // position.
            setTitle();
            setButtonControl(childMenuButton_, form.screenControl.ButtonList);
            setLabelControl(childMenuLabel_, form.screenControl.LabelList);
            setButtonControl(childMenuCommandButton_, form.screenControl.CmdButtonList);
 
            //総合結果ステータス表示処理
            setGrossStatus();

            // selectFlg is set only after every control has been filled, so selection handlers
            // that test it ignore changes made while the screen was being drawn.
            selectFlg = true;
            Focus();
        }



        /// <summary>
        /// [メニュー]画面用のイベントメソッド（表示内容選択）
        /// </summary>
        /// <param name="index">ボタンの番号</param>
        private void btnChildMenu_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlChildMenuForm form
                = (MAGNEWPnlChildMenuForm)action_;

            // btnMenu_Click returns a code that the switch below handles directly instead of
            // calling btnControl. index is 0 for btnChildMenu1 up to 6 for btnChildMenu7.
            int btnControlCode = form.btnMenu_Click(index);
            switch (btnControlCode)
            {
                // Code 0 redraws through initialize. If initialize returns false, the form closes
                // with clickBtnCode_ set to 2, the same outcome as code 2.
                case 0:
                    if (!initialize())
                    {
                        clickBtnCode_ = 2;
                        // 不測の事態が発生
                        Close();
                    }
                    break;
                // Code 2 closes the form at once. clickBtnCode_ is written before Close, so it
                // already holds 2 while the form shuts.
                case 2:
                    clickBtnCode_ = 2;
                    Close();
                    break;
                // Code 3 also reinitializes. A false result leads to a second initialize call
                // rather than closing the form.
                case 3:
                    if (!initialize())
                    {
                        // 不測の事態が発生
                        initialize();
                    }
                    break;
                // Code 4 closes the form with clickBtnCode_ set to 6. Codes other than 0, 2, 3 and
                // 4 fall through the switch and leave the form unchanged.
                case 4:
                    clickBtnCode_ = 6;
                    Close();
                    break;
            }

            // Reached on every branch of the switch, including the ones that closed the form.
            InOperationFlg_ = false;
        }




        /// <summary>
        /// [メニュー]画面用のメニュー１ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu1_Click(object sender, System.EventArgs e)
        {
            // Each btnChildMenuN_Click passes N minus 1, so all seven buttons share
            // btnChildMenu_Click.
            btnChildMenu_Click(0);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー２ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu2_Click(object sender, System.EventArgs e)
        {
            btnChildMenu_Click(1);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー３ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu3_Click(object sender, System.EventArgs e)
        {
            btnChildMenu_Click(2);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー４ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu4_Click(object sender, System.EventArgs e)
        {
            btnChildMenu_Click(3);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー５ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu5_Click(object sender, System.EventArgs e)
        {
            btnChildMenu_Click(4);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー６ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu6_Click(object sender, System.EventArgs e)
        {
            btnChildMenu_Click(5);
        }

        /// <summary>
        /// [メニュー]画面用のメニュー７ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnChildMenu7_Click(object sender, System.EventArgs e)
        {
            // btnChildMenu7 passes 6, the last menu index on this screen.
            btnChildMenu_Click(6);
        }



        /// <summary>
        /// [メニュー]画面用のＯＫボタン／キャンセルボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComChildMenu1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlChildMenuForm form
                = (MAGNEWPnlChildMenuForm)action_;

            // Command index 0 is sent for the menu screen's first command button. A result of 9 is
            // the only code handled here as a failure.
            int btnControlCode = form.btnCommand_Click(0);
            if (btnControlCode == 9)
            {//不測の事態が発生
                // On code 9 the form is reinitialized; neither the bool from initialize nor
                // clickBtnCode_ is touched.
                initialize();
            }
            else
            {
                // Every code other than 9 goes to btnControl, and clickBtnCode_ is set to 1
                // afterwards regardless of what btnControl did.
                btnControl(btnControlCode);

                //誕生直後の気味悪さを解消
                clickBtnCode_ = 1;
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [メニュー]画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComChildMenu2_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// [メニュー]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComChildMenu3_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// [メニュー]画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComChildMenu4_Click(object sender, System.EventArgs e)
        {
        }




        //子画面「エラー履歴」画面

        /// <summary>
        /// [エラー履歴]画面の初期化メソッド
        /// </summary>
        protected void initializeErrorHistoryForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast throws unless the error history screen object is current.
            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // The fill order matches the menu screen: title, number buttons, labels, then command
            // buttons.
            setTitle();
            setButtonControl(errorHistoryButton_, form.screenControl.ButtonList);
            setLabelControl(errorHistoryLabel_, form.screenControl.LabelList);
            setButtonControl(errorHistoryCommandButton_, form.screenControl.CmdButtonList);
  
            //総合結果ステータス表示処理
            setGrossStatus();

            // selectFlg is turned back on only after every list has been copied.
            selectFlg = true;
            Focus();
        }

        /// <summary>
        /// [エラー履歴]画面用のエラー番号ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnErrorHistory1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // Only one number-button handler exists for this screen, so menu index 0 is fixed here
            // and the code goes straight to btnControl.
            int btnControlCode = form.btnMenu_Click(0);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [エラー履歴]画面用の止おろすボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComErrorHistory1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // Command index 0 is sent, and its code goes straight to btnControl. clickBtnCode_
            // then becomes 1 whatever the code was.
            int btnControlCode = form.btnCommand_Click(0);

            btnControl(btnControlCode);

            clickBtnCode_ = 1;

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [エラー履歴]画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComErrorHistory2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // Command buttons 2, 3 and 4 on this screen send indexes 1, 2 and 3 and differ in
            // nothing else.
            int btnControlCode = form.btnCommand_Click(1);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [エラー履歴]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComErrorHistory3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // Index 2 is sent for the back button, and the code is not inspected before
            // btnControl.
            int btnControlCode = form.btnCommand_Click(2);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [エラー履歴]画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComErrorHistory4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlErrorHistoryForm form
                = (MAGNEWPnlErrorHistoryForm)action_;

            // Index 3 is sent for the end button, the last command index on this screen.
            int btnControlCode = form.btnCommand_Click(3);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }
        #endregion メンバメソッド


        #region メンバメソッド

        //子画面「流向選択」画面

        /// <summary>
        /// 流向選択画面の初期化メソッド
        /// </summary>
        protected void initializeFlowDirectionForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast throws unless the flow-direction screen object is current.
            MAGNEWPnlFlowDirectionForm form
                = (MAGNEWPnlFlowDirectionForm)action_;

            setTitle();
            // This screen has no number buttons. Labels, the pull-down list and command buttons
            // are filled, in that order, after the title.
            setLabelControl(flowDirectionLabel_, form.screenControl.LabelList);
            // Any SelectedIndexChanged raised while the pull-down list is copied finds selectFlg
            // false and does nothing beyond setting and clearing InOperationFlg_.
            setComboBoxControl(flowDirectionComboBox_, form.screenControl.PullDownList);
            setButtonControl(flowDirectionCommandButton_, form.screenControl.CmdButtonList);
 
            //総合結果ステータス表示処理
            setGrossStatus();

            selectFlg = true;
            Focus();
        }

        /// <summary>
        /// [流向選択]画面用のデータ取得メソッド
        /// </summary>
        private void getFlowDirectionData()
        {
            // Copies each flow-direction combo box's SelectedIndex into the matching PullDownList
            // entry's Listindex. A box with nothing selected gives -1.
            MAGNEWPnlFlowDirectionForm f
                = (MAGNEWPnlFlowDirectionForm)action_;
            // The loop is bounded by the control array, so PullDownList must have at least as many
            // entries as flowDirectionComboBox_, or the indexing throws.
            for (int i = 0; i < flowDirectionComboBox_.Length; i++)
            {
                f.screenControl.PullDownList[i].Listindex
                        = flowDirectionComboBox_[i].SelectedIndex;
            }
        }

        /// <summary>
        /// 流向選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbFlowDirection1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo-box events go to the int overload of the same name; the integer argument
            // selects it. Box 1 passes 0 and box 2 passes 1.
            cmbFlowDirection1_SelectedIndexChanged(0);
        }
        
        /// <summary>
        /// 流向選択のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbFlowDirection2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The second box reuses the first box's overload with index 1.
            cmbFlowDirection1_SelectedIndexChanged(1);
        }
        
        /// <summary>
        /// [流向選択]画面用の入力イベントメソッド(流向選択）
        /// </summary>
        /// <param name="index">イベント発生元</param>
        private void cmbFlowDirection1_SelectedIndexChanged(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            //画面初期処理中の動作は除く
            if (selectFlg)
            {
                MAGNEWPnlFlowDirectionForm f
                    = (MAGNEWPnlFlowDirectionForm)action_;

                // Current selections are copied into PullDownList before selectChange, so the
                // screen object sees the value just picked.
                getFlowDirectionData();
                // A nonzero result is treated as failure and the whole form is reinitialized. Zero
                // rebuilds only this screen.
                if (f.selectChange(index) != 0)
                {//不測の事態が発生
                    initialize();
                }
                else
                {
                    // The rebuild runs while InOperationFlg_ is still true, so any selection event
                    // raised by the redraw returns at the top.
                    initializeFlowDirectionForm();
                }
            }
            InOperationFlg_ = false;
        }


        /// <summary>
        /// 流向選択画面用のＯＫボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComFlowDirection1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlFlowDirectionForm form
                = (MAGNEWPnlFlowDirectionForm)action_;

            // Command index 0 is sent for the OK button. Its code goes to btnControl, and
            // clickBtnCode_ is then set to 1.
            int btnControlCode = form.btnCommand_Click(0);

            btnControl(btnControlCode);

            //誕生直後の気味悪さを解消
            clickBtnCode_ = 1;

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 流向選択画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComFlowDirection2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlFlowDirectionForm form
                = (MAGNEWPnlFlowDirectionForm)action_;

            // Indexes 1 and 2 are sent by the return-to-menu and back buttons. The end button's
            // handler has no body, so index 3 is never sent from this screen.
            int btnControlCode = form.btnCommand_Click(1);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 流向選択画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComFlowDirection3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlFlowDirectionForm form
                = (MAGNEWPnlFlowDirectionForm)action_;

            int btnControlCode = form.btnCommand_Click(2);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// 流向選択画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComFlowDirection4_Click(object sender, System.EventArgs e)
        {
        }
        #endregion メンバメソッド


        #region メンバメソッド

        //子画面「ゼロ調整」画面

        /// <summary>
        /// ゼロ調整選択画面の初期化メソッド
        /// </summary>
        protected void initializeZeroAdjustmentForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast throws unless the zero-adjustment screen object is current.
            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            setTitle();
            // This initializer fills more control groups than any other here: buttons, labels,
            // combo boxes, panels and command buttons.
            setButtonControl(zeroAdjustmentButton_, form.screenControl.ButtonList);
            setLabelControl(zeroAdjustmentLabel_, form.screenControl.LabelList);
            setComboBoxControl(zeroAdjustmentComboBox_, form.screenControl.PullDownList);
            // Panels are filled after the combo boxes and before the command buttons. No other
            // initializer in this file calls setPanelControl.
            setPanelControl(zeroAdjustmentPanel_, form.screenControl.PanelList);
            setButtonControl(zeroAdjustmentCommandButton_, form.screenControl.CmdButtonList);
  
            //総合結果ステータス表示処理
            setGrossStatus();

            selectFlg = true;
            Focus();
        }

        /// <summary>
        /// [ゼロ調整]画面用のデータ取得メソッド
        /// </summary>
        private void getZeroAdjustmentData()
        {
            // Performs the same copy as getFlowDirectionData, but over zeroAdjustmentComboBox_.
            // PullDownList must be at least as long as that control array.
            MAGNEWPnlZeroAdjustmentForm f
                = (MAGNEWPnlZeroAdjustmentForm)action_;
            for (int i = 0; i < zeroAdjustmentComboBox_.Length; i++)
            {
                f.screenControl.PullDownList[i].Listindex
                        = zeroAdjustmentComboBox_[i].SelectedIndex;
            }
        }

        /// <summary>
        /// ゼロ調整のコンボボックスのイベント呼出し用
        /// </summary>
        /// <param name="sender">選択したコンボボックス</param>
        /// <param name="e"></param>
        private void cmbZeroAdjustment1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            //画面初期処理中の動作は除く
            if (selectFlg)
            {
                MAGNEWPnlZeroAdjustmentForm f
                    = (MAGNEWPnlZeroAdjustmentForm)action_;

                getZeroAdjustmentData();
                // There is no per-box int overload here, so index 0 is passed to selectChange
                // directly.
                if (f.selectChange(0) != 0)
                {//不測の事態が発生
                    initialize();
                }
                else
                {
                    // Success rebuilds the zero-adjustment screen and failure falls back to
                    // initialize, the same split as in the flow-direction handler.
                    initializeZeroAdjustmentForm();
                }
            }
            InOperationFlg_ = false;
        }


        /// <summary>
        /// [ゼロ調整]画面用のイベントメソッド（ＮＯ選択）
        /// </summary>
        /// <param name="index">ボタンの番号</param>
        private void btnZeroAdjustment_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            // index runs from 0 to 5 for btnZeroAdjustment1 to btnZeroAdjustment6, and the
            // returned code is handed to btnControl unchecked.
            int btnControlCode = form.btnMenu_Click(index);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }



        /// <summary>
        /// [ゼロ調整]画面用のメニュー１ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment1_Click(object sender, System.EventArgs e)
        {
            // Each of the six number buttons passes its own number minus 1.
            btnZeroAdjustment_Click(0);
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニュー２ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment2_Click(object sender, System.EventArgs e)
        {
            btnZeroAdjustment_Click(1);
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニュー３ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment3_Click(object sender, System.EventArgs e)
        {
            btnZeroAdjustment_Click(2);
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニュー４ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment4_Click(object sender, System.EventArgs e)
        {
            btnZeroAdjustment_Click(3);
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニュー５ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment5_Click(object sender, System.EventArgs e)
        {
            btnZeroAdjustment_Click(4);
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニュー６ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnZeroAdjustment6_Click(object sender, System.EventArgs e)
        {
            btnZeroAdjustment_Click(5);
        }



        /// <summary>
        /// [ゼロ調整]画面用のＯＫボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComZeroAdjustment1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            // OK sends command index 0 and then sets clickBtnCode_ to 1, as on the flow-direction
            // screen.
            int btnControlCode = form.btnCommand_Click(0);

            btnControl(btnControlCode);

            //誕生直後の気味悪さを解消
            clickBtnCode_ = 1;

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [ゼロ調整]画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComZeroAdjustment2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            // Indexes 1, 2 and 3 belong to the remaining three command buttons, and each of them
            // only forwards the code to btnControl.
            int btnControlCode = form.btnCommand_Click(1);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [ゼロ調整]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComZeroAdjustment3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            int btnControlCode = form.btnCommand_Click(2);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [ゼロ調整]画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComZeroAdjustment4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlZeroAdjustmentForm form
                = (MAGNEWPnlZeroAdjustmentForm)action_;

            int btnControlCode = form.btnCommand_Click(3);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }
        #endregion メンバメソッド


        #region メンバメソッド

        //子画面「内蔵積算カウンタ」画面

        /// <summary>
        /// 内蔵積算カウンタリセット選択画面の初期化メソッド
        /// </summary>
        protected void initializeResetBuiltInCounterForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast throws unless the counter-reset screen object is current.
            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            setTitle();
            setButtonControl(resetBuiltInCounterButton_, form.screenControl.ButtonList);
            setLabelControl(resetBuiltInCounterLabel_, form.screenControl.LabelList);
            // This screen has text boxes instead of combo boxes. setTextBoxControl also switches
            // disabled boxes to centred multiline display.
            setTextBoxControl(resetBuiltInCounterTextBox_, form.screenControl.TextBoxList);
            setButtonControl(resetBuiltInCounterCommandButton_, form.screenControl.CmdButtonList);
 
            //総合結果ステータス表示処理
            setGrossStatus();

            selectFlg = true;
            Focus();
        }

        /// <summary>
        /// [積算カウンタリセット]画面用のデータ取得メソッド
        /// </summary>
        private void getResetBuiltInCounterData()
        {
            // Copies each text box's Text into the matching TextBoxList entry's Value. TextBoxList
            // must be at least as long as resetBuiltInCounterTextBox_.
            MAGNEWPnlResetBuiltInCounterForm f
                = (MAGNEWPnlResetBuiltInCounterForm)action_;
            for (int i = 0; i < resetBuiltInCounterTextBox_.Length; i++)
            {
                f.screenControl.TextBoxList[i].Value
                        = resetBuiltInCounterTextBox_[i].Text;
            }
        }




        /// <summary>
        /// [積算カウンタリセット]画面用のメニュー１ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnResetBuiltInCounter1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            // Only one number-button handler exists for this screen, so menu index 0 is fixed.
            int btnControlCode = form.btnMenu_Click(0);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [積算カウンタリセット]画面用の入力イベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtResetBuiltInCounter1_GotFocus(object sender, System.EventArgs e)
        {
            // selectFlg is cleared from the start of each initializer until it finishes. When
            // focus arrives while it is false, only sipOn(1) is called and no input pad opens.
            if (selectFlg)
            {
                MAGNEWPnlResetBuiltInCounterForm f
                    = (MAGNEWPnlResetBuiltInCounterForm)action_;

                // The input pad opens only when the first TextBoxList entry has InputVisible set.
                // Otherwise, focusing the box does nothing.
                if (f.screenControl.TextBoxList[0].InputVisible)
                {
                    //キーパッド
                    f.setInputPadInfo(0);
                    // setInputPadInfo(0) prepares the screen object for text box 0 before
                    // showInputPad receives both the control and its TextBoxList entry.
                    showInputPad(txtResetBuiltInCounter1, f.screenControl.TextBoxList[0]);

                    // The text box values are copied back after showInputPad returns, so whatever
                    // the boxes hold at that point reaches TextBoxList.
                    getResetBuiltInCounterData();
                }
            }
            else
            {
                // Passes 1, whereas the LostFocus handler passes 0.
                sipOn(1);
            }
        }

        /// <summary>
        /// [積算カウンタリセット]画面用の入力イベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void txtResetBuiltInCounter1_LostFocus(object sender, System.EventArgs e)
        {
            // Leaving the box always calls sipOn(0), whether or not the input pad was shown.
            sipOn(0);
        }



        /// <summary>
        /// [積算カウンタリセット]画面用のＯＫボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComResetBuiltInCounter1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            // OK on this screen sends command index 0, and clickBtnCode_ is set to 1 after
            // btnControl.
            int btnControlCode = form.btnCommand_Click(0);

            btnControl(btnControlCode);

            //誕生直後の気味悪さを解消
            clickBtnCode_ = 1;

            InOperationFlg_ = false;
        }
        /// <summary>
        /// [積算カウンタリセット]画面用のメニューへ戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComResetBuiltInCounter2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            // Indexes 1 to 3 of the remaining command buttons are forwarded to btnControl
            // unchanged.
            int btnControlCode = form.btnCommand_Click(1);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [積算カウンタリセット]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComResetBuiltInCounter3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            int btnControlCode = form.btnCommand_Click(2);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [積算カウンタリセット]画面用の終了ボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnComResetBuiltInCounter4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnlResetBuiltInCounterForm form
                = (MAGNEWPnlResetBuiltInCounterForm)action_;

            int btnControlCode = form.btnCommand_Click(3);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }
        #endregion メンバメソッド


        #region メンバメソッド

        //子画面「４－２０ｍＡ調整」画面

        /// <summary>
        /// [４－２０ｍＡ調整]画面の初期化メソッド
        /// </summary>
        protected void initialize4_20mACalibForm()
        {
            // 処理の途中で有効になる可能性があるのでここで無効化します。
            selectFlg = false;

            // The cast throws unless the 4–20 mA calibration screen object is current.
            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            setTitle();
            // Only buttons, labels and command buttons are filled; this screen has no input
            // controls to read back.
            setButtonControl(calib4_20mAButton_, form.screenControl.ButtonList);
            setLabelControl(calib4_20mALabel_, form.screenControl.LabelList);
            setButtonControl(calib4_20mACommandButton_, form.screenControl.CmdButtonList);

            //総合結果ステータス表示処理
            setGrossStatus();

            selectFlg = true;
            Focus();
        }



        /// <summary>
        /// [４－２０ｍＡ調整]画面用のイベントメソッド（４－２０ｍＡ調整）
        /// </summary>
        /// <param name="index">ボタンの番号</param>
        private void btn4_20mACalib_Click(int index)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            // index runs from 0 to 3 for btn4_20mACalib1 to btn4_20mACalib4, and the code goes to
            // btnControl unchecked.
            int btnControlCode = form.btnMenu_Click(index);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }


        /// <summary>
        /// [４－２０ｍＡ調整]画面用のメニュー１ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btn4_20mACalib1_Click(object sender, System.EventArgs e)
        {
            btn4_20mACalib_Click(0);
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のメニュー２ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btn4_20mACalib2_Click(object sender, System.EventArgs e)
        {
            btn4_20mACalib_Click(1);
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のメニュー３ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btn4_20mACalib3_Click(object sender, System.EventArgs e)
        {
            btn4_20mACalib_Click(2);
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のメニュー４ボダンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btn4_20mACalib4_Click(object sender, System.EventArgs e)
        {
            btn4_20mACalib_Click(3);
        }




        /// <summary>
        /// [４－２０ｍＡ調整]画面用の戻るボタンクリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnCom4_20mACalib1_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            // The result of command index 0 is checked for code 2 before btnControl sees it.
            int btnControlCode = form.btnCommand_Click(0);
            if (btnControlCode == 2)
            {
                // Code 2 closes the form itself and records 2 in clickBtnCode_; here the
                // assignment comes after Close.
                Close();
                clickBtnCode_ = 2;
            }
            else
            {
                // Every other code goes to btnControl, and clickBtnCode_ becomes 1.
                btnControl(btnControlCode);
                clickBtnCode_ = 1;
            }

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のコマンドボタン２クリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnCom4_20mACalib2_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            // Buttons 2 to 4 send indexes 1 to 3, with no special codes checked.
            int btnControlCode = form.btnCommand_Click(1);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のコマンドボタン３クリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnCom4_20mACalib3_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            int btnControlCode = form.btnCommand_Click(2);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        /// <summary>
        /// [４－２０ｍＡ調整]画面用のコマンドボタン４クリック時のイベントメソッド
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e"></param>
        private void btnCom4_20mACalib4_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)
            {
                return;
            }
            if (InOperationFlg_)
            {
                return;
            }
            //二重動作防止
            InOperationFlg_ = true;

            MAGNEWPnl4_20mACalibForm form
                = (MAGNEWPnl4_20mACalibForm)action_;

            int btnControlCode = form.btnCommand_Click(3);

            btnControl(btnControlCode);

            InOperationFlg_ = false;
        }

        #endregion メンバメソッド


        #region 画面設定の共通部品

        /// <summary>
        /// タイトル部（上部表示）に画面名を表示します。
        /// </summary>
        private void setTitle()
        {
            // The device resource manager comes from app_'s attribute store. The cast assumes that
            // attribute holds a ResourceManager.
            ResourceManager rs
                = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            String newStr = action_.Title;
            // The label is written only when the title differs, so redrawing the same screen does
            // not reset its text.
            if (!newStr.Equals(lblText.Text))
            {
                lblText.Text = action_.Title;
            }

            //タイトルが（空）の場合は小さいフォントで表示する
            if (((String)(rs.GetString("30026"))).Equals(lblText.Text))
            {
                // This runs when the label text equals the resource string with key "30026". The
                // check runs on every call, so a matching title gets a new 8.25-point regular Font
                // each time.
                System.Drawing.Font myFont
                    = new System.Drawing.Font("ＭＳ ゴシック", 8.25F,
                    System.Drawing.FontStyle.Regular);

                lblText.Font = myFont;
            }
        }

        /// <summary>
        /// Label Controlの表示を更新します。
        /// </summary>
        /// <param name="labelList">ラベルのプロパティリスト</param>
        /// <param name="actLabelList">ラベルコントロールオブジェクトのリスト</param>
        private void setLabelControl(Label[] labelList, MAGNEWForm.ColControl[] actLabelList)
        {
            // Walks labelList by position and pushes each ColControl property only where it
            // differs from the label. Labels of type longMidLabel are also fixed at width 100 on
            // every call.
            string stringStr = "";
            Boolean boolStr;

            bool enabled;

            int val;
            ContentAlignment ContentAlignmentType
                            = ContentAlignment.TopLeft;

            Font myFont = null;
            // fontName and fontSize live outside the loop, so they carry over between labels. An
            // entry with an empty FontName or a size of 0 or less takes the last value set by an
            // earlier label. Example: label 0 sets size 12 and label 1 has 0, so label 1 is drawn
            // at 12.
            string fontName = "ＭＳ ゴシック";
            float fontSize = 9.75F;
            bool fontBold = false;

            // The loop runs over labelList, so actLabelList must have at least as many entries.
            // Any extra entries are ignored.
            for (int i = 0; i < labelList.Length; i++)
            {
                // 値
                stringStr = actLabelList[i].Value;
                // A null Value leaves the current text unchanged rather than clearing it.
                if ((stringStr != null) && (!stringStr.Equals(labelList[i].Text)))
                {
                    labelList[i].Text = stringStr;
                }

                // Visible
                boolStr = actLabelList[i].Visible;
                if (boolStr != labelList[i].Visible)
                {
                    labelList[i].Visible = boolStr;
                }

                // Enabled
                enabled = actLabelList[i].Enabled;
                if (enabled != labelList[i].Enabled)
                {
                    labelList[i].Enabled = enabled;
                }


                // フラグのようなものはサイズ固定で折りたたむ
                if (actLabelList[i].Type
                        == MAGNEWForm.ColControl.DataType.longMidLabel)
                {
                    //Width
                    labelList[i].Width = 100;
                }


                // Align
                val = actLabelList[i].Align;
                // Align 2 maps to TopRight and 1 to TopCenter. Any other value, including
                // negatives, maps to TopLeft, so text always stays at the top.
                if (val == 2)
                {
                    ContentAlignmentType = ContentAlignment.TopRight;
                }
                else if (val == 1)
                {
                    ContentAlignmentType = ContentAlignment.TopCenter;
                }
                else
                {
                    ContentAlignmentType = ContentAlignment.TopLeft;
                }
                // TextAlign is written only when it changes.
                if (ContentAlignmentType != labelList[i].TextAlign)
                {
                    labelList[i].TextAlign = ContentAlignmentType;
                }


                // Font
                if (!actLabelList[i].FontName.Equals(""))
                {
                    // An empty FontName keeps the name carried from the previous label, or the
                    // default for the first label.
                    fontName = actLabelList[i].FontName;
                }

                // fontSize
                if (actLabelList[i].FontSize > 0)
                {
                    // A size of 0 or less keeps the carried-over size, which is 9.75 points until
                    // some label sets another.
                    fontSize = actLabelList[i].FontSize;
                }

                // fontBold
                fontBold = actLabelList[i].Bold;
                // A Font is created for every label on every call, even when the comparison below
                // leaves the label's font in place.
                if (fontBold)
                {
                    myFont = new Font(fontName, fontSize, FontStyle.Bold);
                }
                else
                {
                    myFont = new Font(fontName, fontSize, FontStyle.Regular);
                }
                // && binds tighter than ||. The font is replaced when the name is non-null and
                // differs, or when the size differs, or when the style differs.
                if (myFont.Name != null
                        && !myFont.Name.Equals(labelList[i].Font.Name)
                        || myFont.Size != labelList[i].Font.Size
                        || myFont.Style != labelList[i].Font.Style)
                {
                    labelList[i].Font = myFont;
                }
            }
        }

        /// <summary>
        /// TextBox Controlの表示を更新します。
        /// </summary>
        /// <param name="textBoxList">テキストボックスのプロパティリスト</param>
        /// <param name="actTextBoxList">テキストボックスオブジェクトのリスト</param>
        private void setTextBoxControl(TextBox[] textBoxList, MAGNEWForm.ColControl[] actTextBoxList)
        {
            // Performs the same change-only update as setLabelControl for Value, Visible and
            // Enabled. textBoxList must not be longer than actTextBoxList.
            string stringStr = "";
            Boolean boolStr;

            bool enabled;

            for (int i = 0; i < textBoxList.Length; i++)
            {
                // 値
                stringStr = actTextBoxList[i].Value;
                // A null Value keeps the existing text.
                if ((stringStr != null) && (!stringStr.Equals(textBoxList[i].Text)))
                {
                    textBoxList[i].Text = stringStr;
                }

                // Visible
                boolStr = actTextBoxList[i].Visible;
                if (boolStr != textBoxList[i].Visible)
                {
                    textBoxList[i].Visible = boolStr;
                }


                // Enabled
                enabled = actTextBoxList[i].Enabled;
                if (enabled != textBoxList[i].Enabled)
                {
                    textBoxList[i].Enabled = enabled;
                }


                // Multiline is reset to false on every call, so a box that was disabled last time
                // returns to a single line once it is enabled.
                textBoxList[i].Multiline = false;
                // 割り切った実装　使用不可テキストボックスはメモにしていまう
                if (!enabled)
                {
                    // A disabled box becomes multiline with centred text, which shows it as a
                    // read-only note.
                    textBoxList[i].Multiline = true;
                    textBoxList[i].TextAlign = HorizontalAlignment.Center;
                }
            }
        }
        #endregion 画面設定の共通部品




    }
}
