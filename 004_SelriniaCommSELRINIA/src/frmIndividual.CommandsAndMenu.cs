/*
 * Handles the combo box, function key, menu, view-edit and back button events of one screen. Each
 * handler casts the action object held in action_ to the type it expects: SeparateSetting,
 * DeviceForm, FunctionMenu, ViewForm, CorrectForm or TwoColumnsForm. Every button and combo
 * handler first returns if InTransitionFlg_ or InOperationFlg_ is set, then holds InOperationFlg_
 * for its own run, so events raised in the meantime are dropped instead of nested. A handler calls
 * a numbered action method and then either redraws in place (dispData, dispView) or rebuilds the
 * screen through initialize, depending on the result. Two function keys and the back button also
 * stop timer1 and give way to a running timer pass, and init_baseDisplay with init_initialize
 * prepare the screen from the session.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.Comm.SELRINIA
{
	/// <summary>
	///           :フォームクラス
	/// </summary>
	public partial class frmIndividual : System.Windows.Forms.Form
	{
        #region コンボボックスイベント処理

        #region cmbRight3_SelectedIndexChanged
        /// <summary>
        /// cmbRight3_SelectedIndexChanged
        /// </summary>
		private void cmbRight3_SelectedIndexChanged(object sender, System.EventArgs e) 
		{

            // The three early returns leave InOperationFlg_ untouched, so an event rejected here
            // never clears the flag that the handler already running still holds.
            if (InTransitionFlg_)   //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            if (redraw_)            //画面再表示の場合は処理を行わない
            {
                return;
            }

            // From here until the last line, any handler in this file that is entered returns at
            // once. This includes handlers fired by control changes made during getData, the
            // action call or dispData.
            InOperationFlg_ = true;
            // The cast needs action_ to hold a SeparateSetting, or a type derived from it,
            // whenever these combo boxes raise events; any other action type throws
            // InvalidCastException.
            SeparateSetting action = (SeparateSetting)action_;

            // getData runs before the action is told of the change and dispData runs after it, so
            // the action works on values read from the screen and the redraw shows its result.
            getData();
            // The argument is the combo box's number minus one: cmbRight3 passes 2, cmbRight4
            // passes 3, and so on up to cmbRight7, which passes 6.
            action.rightCombobox_Change(2);
            dispData();

            InOperationFlg_ = false;
		}
        #endregion

        #region cmbRight4_SelectedIndexChanged
        /// <summary>
        /// cmbRight4_SelectedIndexChanged
        /// </summary>
        private void cmbRight4_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (InTransitionFlg_)	//画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)  //いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            if (redraw_)            //画面再表示の場合は処理を行わない
            {
                return;
            }
            
            // Same guard-then-flag sequence as cmbRight3; only the slot number passed differs.
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

            getData();
            // Slot 3 for cmbRight4, under the number-minus-one rule.
            action.rightCombobox_Change(3);
            dispData();

            InOperationFlg_ = false;
        }
        #endregion

        #region cmbRight5_SelectedIndexChanged
        /// <summary>
        /// cmbRight5_SelectedIndexChanged
        /// </summary>
        private void cmbRight5_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (InTransitionFlg_)	//画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_) //いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            if (redraw_) //画面再表示の場合は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

            getData();
            // Slot 4 for cmbRight5.
            action.rightCombobox_Change(4);
            dispData();

            InOperationFlg_ = false;
        }
        #endregion

        #region cmbRight6_SelectedIndexChanged
        /// <summary>
        /// cmbRight6_SelectedIndexChanged
        /// </summary>
        private void cmbRight6_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (InTransitionFlg_)	//画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_) //いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            if (redraw_) //画面再表示の場合は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

            getData();
            // Slot 5 for cmbRight6.
            action.rightCombobox_Change(5);
            dispData();

            InOperationFlg_ = false;
        }
        #endregion

        #region cmbRight7_SelectedIndexChanged
        /// <summary>
        /// cmbRight7_SelectedIndexChanged
        /// </summary>
        private void cmbRight7_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (InTransitionFlg_)	//画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_) //いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            if (redraw_) //画面再表示の場合は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

            getData();
            // Slot 6 for cmbRight7, the highest slot these handlers pass.
            action.rightCombobox_Change(6);
            dispData();

            InOperationFlg_ = false;
        }
        #endregion

        #endregion

        #region ファンクションキー処理

        #region [F6] btnCommand1_Click
        /// <summary>
        /// btnCommand1_Click
        /// </summary>
        private void btnCommand1_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            // Stopping timer1 first means no new timer pass starts while this key is handled. No
            // path in this method re-enables the timer, including the early return just below.
            timer1.Enabled = false;

            //タイマー処理中（誤検知の可能性アリ）は処理を行わない
            if (runTimerProc_)
                return;

            // InOperationFlg_ is set only after the timer check, so returning for a running timer
            // pass leaves the flag clear for later events.
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

			getData();
            // Command index 0. A non-zero result is answered by rebuilding the screen through
            // initialize. If initialize returns false while a session still exists, it is tried
            // once more, and a second false is not acted on. A result of 0 keeps the screen and
            // only redraws it.
            if ( action.cmdButton_Click(0) != 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null)  initialize();
                }
            }
            else
            {
                dispData();
            }

            // Runs after either outcome, so the font rule in upsetLblLeftFont is applied to
            // whatever screen the key left, whether rebuilt or redrawn.
            upsetLblLeftFont();
            InOperationFlg_ = false;
        }

        /// <summary>
        /// lblLeft6・lblLeft7のフォントを設定する
        /// </summary>
        private void upsetLblLeftFont()
        {
            // The device resource manager is read from the application, and this method uses it
            // only for the two title comparisons on SLX.
            ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // Both flags start true, meaning the label gets the regular 9.75 point font. Clearing
            // a flag leaves that label's current font alone. Example: on AVP only speedType is
            // cleared, so lblLeft6 is reset and lblLeft7 is not.
            bool lineType = true;
            bool speedType = true;

            // The session is taken from the ApplicationContext singleton, not from app_. When it
            // is null, neither flag is cleared and both labels are reset.
            SessionContext Session = ApplicationContext.GetInstance().getSession();
            if (Session != null)
            {
                // The null test comes first, so GetType is never called on null. IsSubclassOf is
                // false for SeparateSetting itself, so only action types derived from it reach the
                // SLX title check.
                if ((action_ != null) && action_.GetType().IsSubclassOf(typeof(SeparateSetting)))
                {
                    SeparateSetting action = (SeparateSetting)action_;
                    // The model check runs only for those derived action types. On any other
                    // model, this block changes nothing.
                    if (Util.getModel() == (int)Util.DEVICE_KIND.SLX)
                    {
                        // On SLX, a title equal to device resource 10001 or 10063 keeps the
                        // current fonts of both labels.
                        if (action.Title.Equals(resMng.GetString("10001")) || action.Title.Equals(resMng.GetString("10063")))
                        {
                            lineType = false;
                            speedType = false;
                        }
                    }
                }
                // This check sits outside the action-type test, so on AVP lblLeft7 keeps its font
                // whatever action_ holds, as long as a session exists.
                if (Util.getModel() == (int)Util.DEVICE_KIND.AVP)
                {//グラフ表示方法恒久対応
                    speedType = false;
                }
            }

            if (lineType)
            {
                // A new Font object is built on each call for each label that is reset.
                this.lblLeft6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
            }
            if (speedType)
            {
                this.lblLeft7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75f, System.Drawing.FontStyle.Regular);
            }
        }
        #endregion

        #region [F7] btnCommand2_Click
        /// <summary>
        /// btnCommand2_Click
        /// </summary>
        private void btnCommand2_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            // No timer stop or timer-pass check here, unlike F6 and F9.
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

			getData();
            // Command index 1. The outcome handling is the same as F6: non-zero rebuilds with one
            // retry while a session exists, zero redraws. There is no font reset afterwards.
            if ( action.cmdButton_Click(1) != 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                dispData();
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [F8] btnCommand3_Click
        /// <summary>
        /// btnCommand3_Click
        /// </summary>
        private void btnCommand3_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

			getData();
            // Command index 2, with the same rebuild-or-redraw rule as F7.
            if ( action.cmdButton_Click(2) != 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                dispData();
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [F9] btnCommand4_Click
        /// <summary>
        /// btnCommand4_Click
        /// </summary>
        private void btnCommand4_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            // As with F6, the timer is stopped before the running-pass check and is not re-enabled
            // anywhere in this method.
            timer1.Enabled = false;

            //タイマー処理中（誤検知の可能性アリ）は処理を行わない
            if (runTimerProc_)
                return;

            InOperationFlg_ = true;
            SeparateSetting action = (SeparateSetting)action_;

			getData();
            // Command index 3. The result has three outcomes: 9 only registers this form as the
            // application's active window, with neither redraw nor rebuild; any other non-zero
            // value rebuilds through initialize; 0 redraws.
            int ret = action.cmdButton_Click(3);
            if (ret == 9)                  //未完了再作業登録画面
            {
                // The form stores itself under APPLICATION_ACTIVEWINDOW on the application object;
                // the screen's contents are left exactly as the action left them.
                app_.setAttribute(Constant.APPLICATION_ACTIVEWINDOW, this);
            }
            else if ( ret != 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                dispData();
            }
            InOperationFlg_ = false;
        }
        #endregion

        #endregion

        #region デバイスメニュー　ボタン処理

        #region [前へ] btnPre_Click
        /// <summary>
        /// btnPre_Click
        /// </summary>
        private void btnPre_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            // Device menu handlers need action_ to hold a DeviceForm; any other type makes the
            // cast throw.
            DeviceForm action = (DeviceForm)action_;

			// Button index 0 for this key. The edit key passes 1 and the cart-number key passes 2.
			// The return value is not read, and the screen is rebuilt whatever happens.
			action.button_Click(0);

			// The session's menu page is set back to 1 before initialize, so the value is in place
			// when the screen is rebuilt. getSession returning null here would throw at
			// setAttribute.
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_MENU_PAGE, 1);

            initialize();
            InOperationFlg_ = false;
        }
        #endregion

        #region [編集] btnMent_Click
        /// <summary>
        /// btnMent_Click
        /// </summary>
        private void btnMent_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            DeviceForm action = (DeviceForm)action_;

			// Index 1. The same page reset and rebuild follow as for the previous key.
			action.button_Click(1);

			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_MENU_PAGE, 1);

            initialize();
            InOperationFlg_ = false;
        }
        #endregion

        #region [台車番号] btnAll_Click
        /// <summary>
        /// btnAll_Click
        /// </summary>
        private void btnAll_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            DeviceForm action = (DeviceForm)action_;

			// Index 2, followed by the same page reset to 1 and rebuild.
			action.button_Click(2);

			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_MENU_PAGE, 1);

            initialize();
            InOperationFlg_ = false;
        }
        #endregion
        #endregion

        #region 機能メニュー　ボタン処理

        #region [メニュー1] btnMenu1_Click
        /// <summary>
        /// btnMenu1_Click
        /// </summary>
        private void btnMenu1_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            // Function menu handlers need action_ to hold a FunctionMenu.
            FunctionMenu action = (FunctionMenu)action_;

			// Buttons map to action indexes out of their own order. Odd-numbered btnMenuN passes
			// (N-1)/2, and even-numbered btnMenuN passes N/2+4. So btnMenu1 passes 0, btnMenu2
			// passes 5, btnMenu3 passes 1, and btnMenu10 passes 9.
			int ret = action.btnMenu_Click(0);
            // Here it is 0, not non-zero, that leads to initialize, with one retry while a session
            // exists. A non-zero result keeps the screen and only refreshes the status icon and
            // the logged status.
            if ( ret == 0 )
            {
                if (!initialize() )
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                // getGrossStatus() gives the index into imageList1. The same database object's gs
                // value is then copied as an int into the LogOut singleton's Status, so icon and
                // log status change together.
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

		#region [メニュー23] btnMenu2_Click
		/// <summary>
		/// btnMenu2_Click
		/// </summary>
		private void btnMenu2_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu2 passes 5 under the even-number rule N/2+4.
			int ret = action.btnMenu_Click(5);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [メニュー2] btnMenu3_Click
        /// <summary>
        /// btnMenu3_Click
        /// </summary>
        private void btnMenu3_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu3 passes 1 under the odd-number rule (N-1)/2.
			int ret = action.btnMenu_Click(1);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

		#region [メニュー4] btnMenu4_Click
		/// <summary>
		/// btnMenu4_Click
		/// </summary>
		private void btnMenu4_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu4 passes 6 (4/2+4).
			int ret = action.btnMenu_Click(6);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

		#region [メニュー25] btnMenu5_Click
		/// <summary>
		/// btnMenu5_Click
		/// </summary>
		private void btnMenu5_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu5 passes 2 ((5-1)/2).
			int ret = action.btnMenu_Click(2);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
		#endregion

		#region [メニュー27] btnMenu6_Click
		/// <summary>
		/// btnMenu6_Click
		/// </summary>
		private void btnMenu6_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu6 passes 7 (6/2+4).
			int ret = action.btnMenu_Click(7);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                } 
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

		#region [メニュー3] btnMenu7_Click
		/// <summary>
		/// btnMenu7_Click
		/// </summary>
		private void btnMenu7_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu7 passes 3 ((7-1)/2).
			int ret = action.btnMenu_Click(3);
			if ( ret == 0 )
			{
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
			}
			else
			{
				pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
				LogOut logout = LogOut.GetInstance();
				logout.Status = (int)action_.ComStack.db.gs;
			}
            InOperationFlg_ = false;
        }
        #endregion

		#region [メニュー28] btnMenu8_Click
		/// <summary>
		/// btnMenu8_Click
		/// </summary>
		private void btnMenu8_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// btnMenu8 passes 8 (8/2+4).
			int ret = action.btnMenu_Click(8);
            if ( ret == 0 )
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [メニュー4] btnMenu9_Click
        /// <summary>
        /// btnMenu9_Click
        /// </summary>
        private void btnMenu9_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

            // btnMenu9 passes 4 ((9-1)/2), the last odd slot.
            int ret = action.btnMenu_Click(4);
            if (ret == 0)
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [メニュー9] btnMenu10_Click
        /// <summary>
        /// btnMenu10_Click
        /// </summary>
        private void btnMenu10_Click(object sender, System.EventArgs e)
        {
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }

            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

            // btnMenu10 passes 9 (10/2+4), the highest index used.
            int ret = action.btnMenu_Click(9);
            if (ret == 0)
            {
                if (!initialize())
                {
                    if (app_.getSession() != null) initialize();
                }
            }
            else
            {
                pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];
                LogOut logout = LogOut.GetInstance();
                logout.Status = (int)action_.ComStack.db.gs;
            }
            InOperationFlg_ = false;
        }
        #endregion

        #region [閉じる] btnCommand21_Click
        /// <summary>
        /// btnCommand21_Click
        /// </summary>
        private void btnCommand21_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// Command indexes 0, 1 and 2 go to the close, redisplay and update keys. The result is
			// ignored, and initialize always follows without the retry used elsewhere.
			action.btnCommand_Click(0);
            initialize();
            InOperationFlg_ = false;
        }
        #endregion

        #region [再表示] btnCommand23_Click
        /// <summary>
        /// btnCommand23_Click
        /// </summary>
        private void btnCommand23_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

			// Index 1, then an unconditional rebuild.
			action.btnCommand_Click(1);
            initialize();
            InOperationFlg_ = false;
        }
        #endregion

		#region [更新] btnCommand24_Click
		/// <summary>
		/// btnCommand24_Click
		/// </summary>
		private void btnCommand24_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            FunctionMenu action = (FunctionMenu)action_;

            // Index 2, then an unconditional rebuild.
            action.btnCommand_Click(2);
            initialize();
            InOperationFlg_ = false;
        }
        #endregion
        #endregion

        #region フィールド編集形式（単票）処理

        #region [表示] button6_Click
        /// <summary>
        /// button6_Click
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            // Handlers in this group need action_ to hold a ViewForm.
            ViewForm action = (ViewForm)action_;

			// Index 1. A non-zero result rebuilds the screen; zero redraws the view with dispView
			// rather than dispData.
			if (action.btnCommand_Click(1) != 0)
			{
				initialize();
			}
			else
			{
				dispView();
			}
            InOperationFlg_ = false;
        }
        #endregion

		#region [取消] btnCommand32_Click
		/// <summary>
		/// btnCommand32_Click
		/// </summary>
		private void btnCommand32_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;

			// Messages here come from the SELRINIA resource manager stored on the application, not
			// from the device one used for label fonts.
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			ViewForm action = (ViewForm)action_;
			// When ViewFlg is false nothing is loaded and message 00208 is shown. When it is true,
			// load() decides between redrawing the view and showing message 00209.
			if ( action.ViewFlg == true )
			{
                if (action.load() == true)
                {
                    dispView();
                }
                else
                {
                    CommonCommand.InformationMessage(resMng.GetString("00209"), "");
                }
			}
			else
			{
                CommonCommand.InformationMessage(resMng.GetString("00208"), "");
            }
            InOperationFlg_ = false;
        }
        #endregion

		#region [OK] button2btnCommand33_Click
		/// <summary>
		/// button2btnCommand33_Click
		/// </summary>
		private void button2btnCommand33_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_) //いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;

			// Same resource manager as the cancel key; it is used only for the 00208 message.
			ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			ViewForm action = (ViewForm)action_;
			if ( action.ViewFlg == true )
			{
				// Nothing is redrawn after saving, and no result from save() is checked here.
				action.save();
			}
			else
			{
                CommonCommand.InformationMessage(resMng.GetString("00208"), "");
			}
            InOperationFlg_ = false;
        }
        #endregion

		#region [逆ビル] btnCommand34_Click
		/// <summary>
		/// btnCommand34_Click
		/// </summary>
		private void btnCommand34_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            InOperationFlg_ = true;
            ViewForm action = (ViewForm)action_;

			// When change() returns false, the screen is left as it was and no message is shown.
			if ( action.change() == true )
			{
				dispView();
			}
            InOperationFlg_ = false;
        }
        #endregion

        #endregion


        /// <summary>
        /// Empty load handler. The screen's content is set up through init_baseDisplay and
        /// init_initialize.
        /// </summary>
        private void frmIndividual_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
		/// クラス初期化処理
		/// </summary>
		public void init_baseDisplay()
		{
            System.Reflection.Assembly singleAssem = this.GetType().Assembly;
            // Captions come from this assembly's resources, under the name SELRINIAResourceInfo gives.
            ResourceManager resMng = new ResourceManager(SELRINIAResourceInfo.getResourceName(), singleAssem);
            // setCaption receives this locally built manager, not one of the managers stored on
            // the application.
            setCaption(resMng);

            // The session is cached in session_. Both casts below expect string attributes, and a
            // null session would throw at getAttribute.
            session_ = app_.getSession();
            lblUser.Text = (string)session_.getAttribute(Constant.SESSION_USERNAME);
            lblKishu.Text = (string)session_.getAttribute(Constant.SESSION_DEVICE);
				
			// 画面のサイズの変更
			OperateWindow.InitWindow2(0, 0, 240, 320);
		}

		/// <summary>
		/// クラス初期化処理
		/// </summary>
		public void init_initialize()
		{
			// Public entry point that only forwards to initialize; its bool result is dropped.
			initialize();
		}

		/// <summary>
		/// 画面のペイント
		/// </summary>
		private void frmIndividual_Paint(object sender, PaintEventArgs e)
		{
			// The separator is drawn on every paint, at y = 65 from x 0 to 246. The Pen is
			// disposed as soon as the line is drawn.
			Graphics g = e.Graphics;
			using (Pen p = new Pen(Color.Black))
				g.DrawLine(p, 0, 65, 246, 65);

			// While iniFlag_ is false, each paint also pumps pending messages with DoEvents and
			// calls setSipButton(false), so both repeat on every repaint until the flag is set.
			if ( !iniFlag_ )
			{
				System.Windows.Forms.Application.DoEvents();
                SIPControl.setSipButton(false);
			}
		}

		/// <summary>
		/// 「戻る」ボタン押下処理
		/// </summary>
		private void btnHome_Click(object sender, System.EventArgs e)
		{
            if (InTransitionFlg_)    //画面遷移中は処理を行わない
            {
                return;
            }
            if (InOperationFlg_)		//いずれかのイベント処理中は処理を行わない
            {
                return;
            }
            
            // ret stays 0 when the screen kind matches none of the four cases below. Since 0 is
            // not 1, that leads to the home confirmation.
            int ret = 0;

            // The enabled state is saved before stopping the timer, so the No answer can restore
            // it. The other paths leave the timer stopped.
            bool timeEnb = timer1.Enabled;
            timer1.Enabled = false;

            //タイマー処理中（誤検知の可能性アリ）は処理を行わない
            if (runTimerProc_)
                return;

            InOperationFlg_ = true;

            // BUG対策格納場所 2007/09/28
            SessionContext session = app_.getSession();
		    // The unboxing cast needs the session attribute to hold a NextDisplayForm value; it
		    // picks both the action type and the redraw method.
		    NextDisplayForm backDispKind = (NextDisplayForm)session.getAttribute(Constant.SESSION_NEXT_DISPLAY);
		    switch (backDispKind)
		    {
			    // Correct gathers with getCorData, the two SeparateSetting kinds gather with
			    // getData, and TwoColumns gathers nothing before btnHome_Click(0).
			    case NextDisplayForm.nextCorrect:
                    getCorData();
                    CorrectForm cAction = (CorrectForm)action_;
                    ret = cAction.btnHome_Click(0);
                    break;
                case NextDisplayForm.nextSeparateSetting:
                    getData();
                    SeparateSetting sAction = (SeparateSetting)action_;
                    ret = sAction.btnHome_Click(0);
                    break;
                case NextDisplayForm.nextSummary:
                    getData();
                    SeparateSetting nAction = (SeparateSetting)action_;
                    ret = nAction.btnHome_Click(0);
                    break;
                case NextDisplayForm.nextTwoColumns:
                    TwoColumnsForm tAction = (TwoColumnsForm)action_;
                    ret = tAction.btnHome_Click(0);
                    break;
		    }

            // A result of 1 redraws the same kind of screen without asking. Any other value,
            // including the 0 from an unmatched kind, goes to the home confirmation.
            if (ret == 1)
            {
                switch (backDispKind)
                {
                    case NextDisplayForm.nextCorrect:
                        dispCorrect();
                        break;

                    case NextDisplayForm.nextSeparateSetting:
                        dispData();
                        break;

                    case NextDisplayForm.nextSummary:
                        dispData();
                        break;

                    case NextDisplayForm.nextTwoColumns:
                        dispTwoColumns();
                        break;
                }
            }
            else
            {
                LogOut logout = LogOut.GetInstance();
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
                ResourceManager resMng2 = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                // The question joins resources 00057 and 00129 on two lines. Button2 makes the
                // second button the default, so pressing Enter does not confirm.
                string str = resMng.GetString("00057") + "\n" + resMng.GetString("00129");
                if ( CommonCommand.QuestionMessage(str, "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.Yes )
                {
                        // The log line records the action title and the answer, with resource
                        // 00002 for Yes and 00003 for No.
                        logout.write_log(action_.Title, resMng.GetString("00057") + " " + resMng.GetString("00129") + ", " + resMng.GetString("00002"));
                    
                    string v_titl = action_.Title;

                    // Only titles matching resource 00203 or 00226 get btnHome_Click(9). This
                    // switch also handles SeparateSettingLot, which the first switch does not.
                    if (v_titl.Equals(resMng.GetString("00203"))
                        || v_titl.Equals(resMng.GetString("00226")))
                    {
                        switch (backDispKind)
                        {
                            case NextDisplayForm.nextTwoColumns:
                                TwoColumnsForm tAction = (TwoColumnsForm)action_;
                                ret = tAction.btnHome_Click(9);
                                break;
                            case NextDisplayForm.nextSeparateSetting:
                            case NextDisplayForm.SeparateSettingLot:
                                SeparateSetting sAction = (SeparateSetting)action_;
                                ret = sAction.btnHome_Click(9);
                                break;
                            case NextDisplayForm.nextCorrect:
                                CorrectForm cAction = (CorrectForm)action_;
                                ret = cAction.btnHome_Click(9);
                                break;
                        }
                    }
                    else if (Util.getModel() == (int)Util.DEVICE_KIND.STEAMcube)
                    {
                        // On STEAMcube, a TwoColumns screen titled with device resource 10404 also
                        // gets btnHome_Click(9); other kinds on that model skip the call.
                        if (v_titl.Equals(resMng2.GetString("10404")))
                        {
                            switch (backDispKind)
                            {
                                case NextDisplayForm.nextTwoColumns:
                                    TwoColumnsForm tAction = (TwoColumnsForm)action_;
                                    ret = tAction.btnHome_Click(9);
                                    break;
                            }
                        }
                    }
                    // ret is either the index-9 result or, when no such call was made, the first
                    // result, which is not 1. A value of 2 keeps this screen; anything else calls
                    // home(). Example: first call 0, title unmatched, so ret is 0 and home() runs.
                    if (ret != 2)
                    {
                        home();
                    }
                }
                else
                {
                    logout.write_log(action_.Title, resMng.GetString("00057") + " " + resMng.GetString("00129") + ", " + resMng.GetString("00003"));
                    if (timeEnb) timer1.Enabled = timeEnb;     //タイマー再開（誤検知の可能性アリ）
                }
            }

            // Fonts are reset on every path past the guards and timer check, after any redraw or
            // home(), before the operation flag is cleared.
            upsetLblLeftFont();
            InOperationFlg_ = false;
        }

 	}
}
