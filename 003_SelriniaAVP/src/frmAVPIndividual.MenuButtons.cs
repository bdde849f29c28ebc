/*
 * Handles the menu buttons and lifecycle events of the AVP individual screen. Each button handler
 * reads the current screen kind from the session key SESSION_NEXT_DISPLAY and casts the shared
 * action_ to the matching form class. That screen's own handler can answer 1 to keep this form
 * open; otherwise the form may ask for confirmation, log the choice, and close with a button code
 * in clickBtnCode_. Every button handler first checks InTransitionFlg_ and InOperationFlg_, then
 * sets InOperationFlg_ while it works, so a second press is ignored. getAction maps a screen kind
 * to a factory-made action, and btnControl turns an initialize result into a view refresh, a retry
 * or a close. Closing restores prev_ as the active window and stops the Monitor timers.
 */
using System;
namespace Selrinia.AVP
{
	/// <summary> AVPのindividual画面    
	/// </summary>
	public partial class frmAVPIndividual:System.Windows.Forms.Form
	{
		/// <summary>次に表示する画面のActionクラスのインスタンスを生成します。
		/// フォームのインスタンスは生成せず、呼出し側でインスタンスをnewしてください．
		/// </summary>
		/// <returns>	Action Class 
		/// 
		/// 固有 
		/// 特になし 
		/// 
		/// </returns>
		private Selrinia.Comm.SFCabst.form.FormBase getAction(NextDisplayForm nextDisplay)
		{
			// Stays null for any screen kind without a case below, such as nextValveSystem or
			// nextInputRange, so the caller receives null for those.
			Selrinia.Comm.SFCabst.form.FormBase action = null;
			
			// The factory is fetched from the session on every call rather than kept in a field.
			// The cast throws InvalidCastException if the session holds another type under that
			// key.
			AVPFactory factory = (AVPFactory) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FACTORY);
			
		    // Each case calls exactly one factory getter; only the action object is produced here,
		    // and the caller creates the form itself.
		    switch (nextDisplay)
			{    
			    case NextDisplayForm.nextFlow:
			        action = factory.getAVPForm();
			        break;
			    
			    case NextDisplayForm.nextTravelCutOff:
			        action = factory.getAVPTravelCutOff();
			        break;
			    
			    case NextDisplayForm.nextSaveReset:
			        action = factory.getAVPSaveReset();
			        break;
			    
			    case NextDisplayForm.nextZeroSpanAngle:
			        action = factory.getAVPZeroSpanAngle();
			        break;
			    
			    case NextDisplayForm.nextControlConf:
			        action = factory.getAVPControlConf();
			        break;
			    
			    case NextDisplayForm.nextDE:
			        action = factory.getAVPDE();
			        break;
			    
			    case NextDisplayForm.nextDummyInput:
			        action = factory.getAVPDummyInput();
			        break;
			    
			    case NextDisplayForm.nextAutoSetup:
			        action = factory.getAVPAutoSetup();
			        break;
			    
			    case NextDisplayForm.nextAutoSetupDisplay:
			        action = factory.getAVPAutoSetupDisplay();
			        break;
			    
			    case NextDisplayForm.nextSummary2:
			        action = factory.getAVPSummary2();
			        break;
			    
			    case NextDisplayForm.nextSummaryGraph:
			        action = factory.getAVPSummaryGraph();
			        break;
			    
			    case NextDisplayForm.nextDeviceInformation:
			        action = factory.getAVPDeviceInfomation();
			        break;
			    
			    case NextDisplayForm.nextTravelTransmissior:
			        action = factory.getAVPTravelTransmissiorForm();
			        break;
			    
			    case NextDisplayForm.nextCorrectDAC:
			        action = factory.getAVPCorrectDACForm();
			        break;
			    
			    case NextDisplayForm.nextMonitor:
			        action = factory.getAVPMonitorForm();
			        break;
			    }
			
			// Returns whatever the matching getter produced, or null when no case matched.
			return action;
		}

		/// <summary>
		/// Passes the flag straight to SIPControl.visible; the meaning of each int value is set by
		/// that class.
		/// </summary>
		private void  sipOn(int flg)
		{
			// SIP表示
			Selrinia.Comm.SFCabst.form.SIPControl.visible(flg);
		}
		
		/// <summary> setCaption
		/// 
		/// キャプションの設定 
		/// </summary>
		private void  setCaption()
		{
			((System.Windows.Forms.Control) btnSindan).Text = rm.GetString("00132");
			((System.Windows.Forms.Control) btnHelp).Text = rm.GetString("00115");
			((System.Windows.Forms.Control) btnHome).Text = rm.GetString("00079");
			((System.Windows.Forms.Control) btnSummary).Text = rm.GetString("00071");
			((System.Windows.Forms.Control) btnSetting).Text = rm.GetString("00076");
			((System.Windows.Forms.Control) btnView).Text = rm.GetString("00077");
		}

		/// <summary>
		/// Runs on every repaint: it draws the separator, flushes pending messages, hides the SIP
		/// button and sets iniFlag_ to true, so iniFlag_ is true from the first completed paint
		/// onward.
		/// </summary>
		private void  frmAVPIndividual_Paint(Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics grp;
			System.Drawing.Pen p;
			
			// Drawing goes through the paint's own e.Graphics; the pen is disposed once drawn.
			grp = e.Graphics;
			// A new black pen is made on each paint and disposed right after the single line is
			// drawn, so no pen outlives the handler.
			p = new System.Drawing.Pen(System.Drawing.Color.Black);
			// Horizontal line at y = 65, from x = 0 to x = 246, drawn on the paint's own Graphics.
			grp.DrawLine(p, 0, 65, 246, 65);
			p.Dispose();
			// DoEvents processes queued window messages while still inside the paint handler,
			// before the SIP button is changed.
			System.Windows.Forms.Application.DoEvents();
			
			// SIPボタン表示
			Selrinia.Comm.SFCabst.form.SIPControl.setSipButton(false);
			
			iniFlag_ = true;
		}
		
		/// <summary> btnControl()
		/// SFCabst.FormBase.initialize()の戻り値に対する制御 </summary>
		/// <param name="ret"> integer
		/// 
		/// ret 
		/// return value 
		/// 
		/// </param>
		private void  btnControl(int ret)
		{
			// The screen kind is read once up front; only the ret 0 branch and the Summary2 retry
			// use it.
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			
			// ret 0: only Flow, Summary2, SummaryGraph and Monitor get a view refresh; every other
			// screen kind passes through with nothing done.
			if (ret == 0)
			{
				switch (nextDisplay)
				{
					case NextDisplayForm.nextFlow:
						initializeFlowForm();
						break;
					
					case NextDisplayForm.nextSummary2:
						initializeSummary2Form();
						break;
					
					case NextDisplayForm.nextSummaryGraph:
						initializeSummaryGraphForm();
						// The graph is drawn after initializeSummaryGraphForm, so it uses the
						// freshly loaded form values.
						showGraph();
						break;
					
					case NextDisplayForm.nextMonitor:
						initializeMonitorForm();
						break;
					}
			}
			else if (ret == 1)
			{
				// ret 1: initialize() is run again; when it fails, the screen kind is read from
				// the session anew so that any value written during initialize() is seen.
				if (!initialize())
				{
					nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
					switch (nextDisplay)
					{
						// Only Summary2 calls initialize() once more, and that result is not
						// checked; every other kind simply returns.
						case NextDisplayForm.nextSummary2:
							// 前の画面に戻る
							this.initialize();
							break;
						
						default:
							return ;
						
					}
				}
			}
			else
			{
				// Any other ret value becomes the close code as is; for example, ret 4 closes the
				// form with clickBtnCode_ 4, the same code btnSetting_Click uses.
				clickBtnCode_ = ret;
				this.Close();
			}
			
		}
		
		/// <summary>
		/// Diagnosis button. On the Monitor screen it issues command 3 to the monitor and hands the
		/// status dialog to timer4. On every other screen it shows the status dialog at once, then
		/// updates the picture and the logged status.
		/// </summary>
		private void  btnSindan_Click(System.Object sender, System.EventArgs e)
		{
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// The screen kind decides whether the diagnosis is routed through the monitor action
			// or shown directly.
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPMonitorForm action;
			//Monitor画面を表示中は、別画面を表示しない。
			switch (nextDisplay)
			{
				case NextDisplayForm.nextMonitor: 
					// Monitor画面を表示中に診断内容表示ボタンを押下したときの処理 (ログはログインしてから終了するまでのログのため、追加しない。)
					action = (Selrinia.AVP.form.AVPMonitorForm) action_;
					// While the monitor reports CollectFlg, the press goes no further.
					if (action.CollectFlg)
					{
						return ;
					}
					//grossの診断表示
					action.btnCommand_Click(3);
					//ビューを更新
					initializeMonitorForm();
					//診断詳細画面表示中は、診断が終了するかユーザーが閉じるまで、表示画面を更新しない。
					timer4.Enabled = true;
					// Enabling timer4 moves the status dialog to timer4_Tick, so it opens only
					// after initializeMonitorForm has refreshed the view.
					break;
				
				default: 
					// 診断メニューを表示
					Selrinia.AVP.AVPFactory factory = (Selrinia.AVP.AVPFactory) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FACTORY);
					// The factory supplies the StatusForm model; frmStatus is shown modally and
					// disposed once the user closes it.
					Selrinia.Comm.SFCabst.form.StatusForm statusForm = factory.getStatusForm();
					Selrinia.Comm.SELRINIA.frmStatus frm = new Selrinia.Comm.SELRINIA.frmStatus(statusForm);
					frm.ShowDialog();
					frm.Dispose();
					// 画像の更新
					this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
					// ステータスのログをとる。
					Selrinia.Comm.SFCabst.LogOut logobj = Selrinia.Comm.SFCabst.LogOut.GetInstance();
					// The gross status value is stored as an int in the LogOut singleton, right
					// after the picture was set from getGrossStatus.
					logobj.Status = (int) action_.ComStack.db.gs;
					break;
				
			}
			
			// 操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// Monitor画面で診断内容表示ボタンが押下された後に診断内容を表示する
		/// </summary>
		private void  timer4_Tick(System.Object sender, System.EventArgs e)
		{
			//タイマー停止
			timer4.Enabled = false;
			// The timer is switched off before anything else, so it acts once per enable and
			// cannot reopen the dialog while ShowDialog is pumping messages.
			Selrinia.AVP.AVPFactory factory = (Selrinia.AVP.AVPFactory) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_FACTORY);
			Selrinia.Comm.SFCabst.form.StatusForm statusForm = factory.getStatusForm();
			Selrinia.Comm.SELRINIA.frmStatus frm = new Selrinia.Comm.SELRINIA.frmStatus(statusForm);
			frm.ShowDialog();
			frm.Dispose();
			// 画像の更新
			this.pictureBox1.Image = this.imageList1.Images[action_.ComStack.db.getGrossStatus()];
			// ステータスのログをとる。
			Selrinia.Comm.SFCabst.LogOut logobj = Selrinia.Comm.SFCabst.LogOut.GetInstance();
			// Same picture update and status logging as the non-Monitor path of btnSindan_Click.
			logobj.Status = (int) action_.ComStack.db.gs;
		}
		
		/// <summary>
		/// Help button: it forwards to dispManual on the current screen's action.
		/// </summary>
		private void  btnHelp_Click(System.Object sender, System.EventArgs e)
		{
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// Each case below casts action_ to the class for this screen kind, so action_ must
			// hold that class or the cast throws InvalidCastException.
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			
			// One typed local per screen class; only the one for the matching case is ever
			// assigned.
			Selrinia.AVP.form.AVPFlowForm action0 = null;
			Selrinia.AVP.form.AVPTravelCutOffForm action1 = null;
			Selrinia.AVP.form.AVPZeroSpanAngleForm action2 = null;
			Selrinia.AVP.form.AVPDEForm action3 = null;
			Selrinia.AVP.form.AVPDummyInputSignalForm action4 = null;
			Selrinia.AVP.form.AVPAutoSetupForm action5 = null;
			Selrinia.AVP.form.AVPAutoSetupDisplayForm action6 = null;
			Selrinia.AVP.form.AVPControlConfForm action7 = null;
			Selrinia.AVP.form.AVPSaveResetForm action8 = null;
			Selrinia.AVP.form.AVPDeviceInformationForm action9 = null;
			Selrinia.AVP.form.AVPSummary2Form action10 = null;
			Selrinia.AVP.form.AVPSummaryGraphForm action11 = null;
			Selrinia.AVP.form.AVPCorrectDACForm action12 = null;
			Selrinia.AVP.form.AVPTravelTransmissiorForm action13 = null;
			Selrinia.AVP.form.AVPMonitorForm action14 = null;
			
			
			// Kinds with no case here, such as nextValveSystem and nextInputRange, show no manual.
			switch (nextDisplay)
			{
				case NextDisplayForm.nextFlow:
					action0 = (Selrinia.AVP.form.AVPFlowForm) action_;
					action0.dispManual();
					break;
				
				case NextDisplayForm.nextTravelCutOff: 
					action1 = (Selrinia.AVP.form.AVPTravelCutOffForm) action_;
					action1.dispManual();
					break;
				
				case NextDisplayForm.nextZeroSpanAngle: 
					action2 = (Selrinia.AVP.form.AVPZeroSpanAngleForm) action_;
					action2.dispManual();
					break;
				
				case NextDisplayForm.nextDE: 
					action3 = (Selrinia.AVP.form.AVPDEForm) action_;
					action3.dispManual();
					break;
				
				case NextDisplayForm.nextDummyInput: 
					action4 = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
					action4.dispManual();
					break;
				
				case NextDisplayForm.nextAutoSetup: 
					action5 = (Selrinia.AVP.form.AVPAutoSetupForm) action_;
					action5.dispManual();
					break;
				
				case NextDisplayForm.nextAutoSetupDisplay: 
					action6 = (Selrinia.AVP.form.AVPAutoSetupDisplayForm) action_;
					action6.dispManual();
					break;
				
				case NextDisplayForm.nextControlConf: 
					action7 = (Selrinia.AVP.form.AVPControlConfForm) action_;
					action7.dispManual();
					break;
				
				case NextDisplayForm.nextSaveReset: 
					action8 = (Selrinia.AVP.form.AVPSaveResetForm) action_;
					action8.dispManual();
					break;
				
				case NextDisplayForm.nextDeviceInformation: 
					action9 = (Selrinia.AVP.form.AVPDeviceInformationForm) action_;
					action9.dispManual();
					break;
				
				case NextDisplayForm.nextSummary2: 
					action10 = (Selrinia.AVP.form.AVPSummary2Form) action_;
					action10.dispManual();
					break;
				
				case NextDisplayForm.nextSummaryGraph: 
					action11 = (Selrinia.AVP.form.AVPSummaryGraphForm) action_;
					action11.dispManual();
					break;
				
				case NextDisplayForm.nextTravelTransmissior: 
					action13 = (Selrinia.AVP.form.AVPTravelTransmissiorForm) action_;
					action13.dispManual();
					break;
				
				case NextDisplayForm.nextCorrectDAC: 
					action12 = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
					action12.dispManual();
					break;
				
				case NextDisplayForm.nextMonitor: 
					action14 = (Selrinia.AVP.form.AVPMonitorForm) action_;
					action14.dispManual();
					break;
				}
			
			//  操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		
		/// <summary> btnHome_Click(SENDER, EventArgs)
		/// homeボタンが押下された場合の処理 </summary>
		private void  btnHome_Click(System.Object sender, System.EventArgs e)
		{
			
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// ret starts at 0 and stays 0 for screens with no handler call below; only a result of
			// 1 from a screen skips the confirmation and the close.
			int ret = 0;
			
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPControlConfForm action0 = null;
			Selrinia.AVP.form.AVPFlowForm action1 = null;
			Selrinia.AVP.form.AVPTravelCutOffForm action2 = null;
			Selrinia.AVP.form.AVPZeroSpanAngleForm action3 = null;
			Selrinia.AVP.form.AVPDEForm action4 = null;
			Selrinia.AVP.form.AVPDummyInputSignalForm action5 = null;
			Selrinia.AVP.form.AVPCorrectDACForm action12 = null;
			Selrinia.AVP.form.AVPMonitor action15 = null;
			// Device-specific resource manager from the application attributes; it is used only
			// for the string 10529 in the title check.
			System.Resources.ResourceManager resMng = (System.Resources.ResourceManager) app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			switch (nextDisplay)
			{
				
				case NextDisplayForm.nextControlConf: 
					action0 = (Selrinia.AVP.form.AVPControlConfForm) action_;
					// First pass with argument 0; a second pass with 9 is made for some screens
					// after the user confirms.
					ret = action0.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextFlow: 
					action1 = (Selrinia.AVP.form.AVPFlowForm) action_;
					ret = action1.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextTravelCutOff: 
					action2 = (Selrinia.AVP.form.AVPTravelCutOffForm) action_;
					ret = action2.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextZeroSpanAngle: 
					action3 = (Selrinia.AVP.form.AVPZeroSpanAngleForm) action_;
					ret = action3.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextDE: 
					action4 = (Selrinia.AVP.form.AVPDEForm) action_;
					ret = action4.btnHome_Click(0);
					break;
				
				// Monitor has no handler of its own here: while CollectFlg is set the method
				// returns, otherwise ret stays 0 and the confirmation follows.
				case NextDisplayForm.nextMonitor: 
					action15 = (Selrinia.AVP.form.AVPMonitor) action_;
					//※ 作動回数の計算中はボタンを押しても確認画面に遷移しない
					if (action15.CollectFlg)
					{
						return ;
					}
					break;
				
				case NextDisplayForm.nextDummyInput: 
					action5 = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
					ret = action5.btnHome_Click(0);
					break;
				
				// These kinds leave ret at 0, so the confirmation dialog follows directly.
				case NextDisplayForm.nextAutoSetup: 
				case NextDisplayForm.nextAutoSetupDisplay: 
				case NextDisplayForm.nextValveSystem: 
				case NextDisplayForm.nextInputRange: 
				case NextDisplayForm.nextSaveReset: 
					break;
				
				case NextDisplayForm.nextCorrectDAC: 
					action12 = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
					ret = action12.btnHome_Click(0);
					break;
				}
			
			// メニューに戻らない場合に実行
			if (ret != 1)
			{
				//ログオブジェクト
				Selrinia.Comm.SFCabst.LogOut logobj = Selrinia.Comm.SFCabst.LogOut.GetInstance();
				//画面遷移を行いますか？
				if ((Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("00057") + "\n" + rm.GetString("00129"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes))
				{
					//OKのログ
					logobj.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00002"));
					// The second pass runs only when the screen title equals one of four resource
					// strings and the kind is DummyInput or CorrectDAC; a title match on any other
					// kind leaves ret unchanged.
					if (action_.Title.Equals(rm.GetString("00220")) || action_.Title.Equals(rm.GetString("00221")) || action_.Title.Equals(rm.GetString("00219")) || action_.Title.Equals(resMng.GetString("10529")))
					{
						//ボタンの状態を戻す。
						switch (nextDisplay)
						{
							
							case NextDisplayForm.nextDummyInput: 
								//dumy入力信号校正画面
								Selrinia.AVP.form.AVPDummyInputSignalForm actionDummyInput = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
								// Called again with 9 after the user said Yes; a result of 1 here
								// still keeps the form open.
								ret = actionDummyInput.btnHome_Click(9);
								break;
							
							case NextDisplayForm.nextCorrectDAC: 
								//出力校正画面
								Selrinia.AVP.form.AVPCorrectDACForm actionOut = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
								ret = actionOut.btnHome_Click(9);
								break;
							}
					}
					// Closing with clickBtnCode_ 2 marks Home as the reason the form closed.
					if (ret != 1)
					{
						//  （Monitor以外かつ“ダミー入力信号校正”“出力校正”以外の場合もしくはmonitorのライン同調中）
						clickBtnCode_ = 2;
						this.Close();
					}
				}
				else
				{
					//Cancelのログ
					logobj.write_log(action_.Title, rm.GetString("00057") + " " + rm.GetString("00129") + ", " + rm.GetString("00003"));
				}
			}
			
			// 操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// Summary button: it follows the same two-pass pattern as Home but shows no confirmation
		/// dialog, and it closes with code 3. For DummyInput, both passes call that screen's
		/// btnHome_Click.
		/// </summary>
		private void  btnSummary_Click(System.Object sender, System.EventArgs e)
		{
			
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// As in Home, only a result of 1 from a screen handler stops the close.
			int ret = 0;
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPControlConfForm action0 = null;
			Selrinia.AVP.form.AVPFlowForm action1 = null;
			Selrinia.AVP.form.AVPTravelCutOffForm action2 = null;
			Selrinia.AVP.form.AVPZeroSpanAngleForm action3 = null;
			Selrinia.AVP.form.AVPDEForm action4 = null;
			Selrinia.AVP.form.AVPDummyInputSignalForm action5 = null;
			Selrinia.AVP.form.AVPCorrectDACForm action12 = null;
			Selrinia.AVP.form.AVPMonitor action15 = null;
			System.Resources.ResourceManager resMng = (System.Resources.ResourceManager) app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			// Same dispatch as btnHome_Click, except that most screens are asked through their
			// btnSummary_Click.
			switch (nextDisplay)
			{
				
				case NextDisplayForm.nextControlConf: 
					action0 = (Selrinia.AVP.form.AVPControlConfForm) action_;
					ret = action0.btnSummary_Click(0);
					break;
				
				case NextDisplayForm.nextFlow: 
					action1 = (Selrinia.AVP.form.AVPFlowForm) action_;
					ret = action1.btnSummary_Click(0);
					break;
				
				case NextDisplayForm.nextTravelCutOff: 
					action2 = (Selrinia.AVP.form.AVPTravelCutOffForm) action_;
					ret = action2.btnSummary_Click(0);
					break;
				
				case NextDisplayForm.nextZeroSpanAngle: 
					action3 = (Selrinia.AVP.form.AVPZeroSpanAngleForm) action_;
					ret = action3.btnSummary_Click(0);
					break;
				
				case NextDisplayForm.nextDE: 
					action4 = (Selrinia.AVP.form.AVPDEForm) action_;
					ret = action4.btnSummary_Click(0);
					break;
				
				// While the monitor reports CollectFlg the method returns; otherwise ret stays 0
				// and the form closes.
				case NextDisplayForm.nextMonitor: 
					action15 = (Selrinia.AVP.form.AVPMonitor) action_;
					//※ 作動回数の計算中はボタンを押しても確認画面に遷移しない
					if (action15.CollectFlg)
					{
						return ;
					}
					break;
				
				case NextDisplayForm.nextDummyInput: 
					action5 = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
					// DummyInput is asked through btnHome_Click with 0 here, as in the Home,
					// Setting and View handlers.
					ret = action5.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextCorrectDAC: 
					action12 = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
					ret = action12.btnSummary_Click(0);
					break;
				
				case NextDisplayForm.nextAutoSetup: 
				case NextDisplayForm.nextAutoSetupDisplay: 
				case NextDisplayForm.nextValveSystem: 
				case NextDisplayForm.nextInputRange: 
				case NextDisplayForm.nextSaveReset: 
					break;
				}
			
			//メニューに戻らない場合に実行
			if (ret != 1)
			{
				// Same title check as Home; a match on DummyInput or CorrectDAC runs a second pass
				// whose result can still keep the form open.
				if (action_.Title.Equals(rm.GetString("00220")) || action_.Title.Equals(rm.GetString("00221")) || action_.Title.Equals(rm.GetString("00219")) || action_.Title.Equals(resMng.GetString("10529")))
				{
					//ボタンの状態を戻す。
					switch (nextDisplay)
					{
						
						case NextDisplayForm.nextDummyInput: 
							//dumy入力信号校正画面
							Selrinia.AVP.form.AVPDummyInputSignalForm actionDummyInput = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
							ret = actionDummyInput.btnHome_Click(9);
							break;
						
						case NextDisplayForm.nextCorrectDAC: 
							//出力校正画面
							Selrinia.AVP.form.AVPCorrectDACForm actionOut = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
							// CorrectDAC's second pass goes through btnSummary_Click with 9, while
							// DummyInput uses btnHome_Click with 9.
							ret = actionOut.btnSummary_Click(9);
							break;
						}
				}
				//  （Monitor以外かつ“ダミー入力信号校正”“出力校正”以外の場合もしくはmonitorのライン同調中）
				if (ret != 1)
				{
					//メニュー画面に戻る
					clickBtnCode_ = 3;
					// Close code 3 marks Summary as the reason the form closed.
					this.Close();
				}
			}
			// 操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// Setting button: no confirmation dialog, close code 4. It has the same first pass, title
		/// check and second pass as Summary.
		/// </summary>
		private void  btnSetting_Click(System.Object sender, System.EventArgs e)
		{
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// Only a result of 1 from the current screen's handler stops the close.
			int ret = 0;
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPControlConfForm action0 = null;
			Selrinia.AVP.form.AVPFlowForm action1 = null;
			Selrinia.AVP.form.AVPTravelCutOffForm action2 = null;
			Selrinia.AVP.form.AVPZeroSpanAngleForm action3 = null;
			Selrinia.AVP.form.AVPDEForm action4 = null;
			Selrinia.AVP.form.AVPDummyInputSignalForm action5 = null;
			Selrinia.AVP.form.AVPCorrectDACForm action12 = null;
			Selrinia.AVP.form.AVPMonitor action15 = null;
			
			System.Resources.ResourceManager resMng = (System.Resources.ResourceManager) app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			
			// Dispatch by screen kind; most screens are asked through their btnSetting_Click with
			// 0.
			switch (nextDisplay)
			{
				
				case NextDisplayForm.nextControlConf: 
					action0 = (Selrinia.AVP.form.AVPControlConfForm) action_;
					ret = action0.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextFlow: 
					action1 = (Selrinia.AVP.form.AVPFlowForm) action_;
					ret = action1.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextTravelCutOff: 
					action2 = (Selrinia.AVP.form.AVPTravelCutOffForm) action_;
					ret = action2.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextZeroSpanAngle: 
					action3 = (Selrinia.AVP.form.AVPZeroSpanAngleForm) action_;
					ret = action3.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextDE: 
					action4 = (Selrinia.AVP.form.AVPDEForm) action_;
					ret = action4.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextMonitor: 
					action15 = (Selrinia.AVP.form.AVPMonitor) action_;
					//※ 作動回数の計算中はボタンを押しても確認画面に遷移しない
					if (action15.CollectFlg)
					{
						// During CollectFlg the handler returns; otherwise ret stays 0 and the
						// form closes.
						return ;
					}
					break;
				
				case NextDisplayForm.nextDummyInput: 
					action5 = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
					ret = action5.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextCorrectDAC: 
					action12 = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
					ret = action12.btnSetting_Click(0);
					break;
				
				case NextDisplayForm.nextAutoSetup: 
				case NextDisplayForm.nextAutoSetupDisplay: 
				case NextDisplayForm.nextValveSystem: 
				case NextDisplayForm.nextInputRange: 
				case NextDisplayForm.nextSaveReset: 
					break;
				}
			
			//メニューに戻らない場合に実行
			if (ret != 1)
			{
				// When the title matches, close only if the second pass does not return 1; with
				// any other title, close at once.
				if (action_.Title.Equals(rm.GetString("00220")) || action_.Title.Equals(rm.GetString("00221")) || action_.Title.Equals(rm.GetString("00219")) || action_.Title.Equals(resMng.GetString("10529")))
				{
					//ボタンの状態を戻す。
					switch (nextDisplay)
					{
						
						case NextDisplayForm.nextDummyInput: 
							//dumy入力信号校正画面
							Selrinia.AVP.form.AVPDummyInputSignalForm actionDummyInput = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
							ret = actionDummyInput.btnHome_Click(9);
							break;
						
						case NextDisplayForm.nextCorrectDAC: 
							//出力校正画面
							Selrinia.AVP.form.AVPCorrectDACForm actionOut = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
							// CorrectDAC's second pass uses btnSetting_Click with 9.
							ret = actionOut.btnSetting_Click(9);
							break;
						}
					// A second-pass result of 1 keeps the form open; any other value closes it
					// with code 4.
					if (ret != 1)
					{
						clickBtnCode_ = 4;
						this.Close();
					}
				}
				else
				{
					//  （Monitor以外かつ“ダミー入力信号校正”以外の場合もしくはmonitorのライン同調中）
					clickBtnCode_ = 4;
					// A title that does not match skips the second pass and closes with code 4.
					this.Close();
				}
			}
			
			//  操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// View button: the same flow as Home, with a single-message confirmation and close code 5.
		/// Both the Yes and the Cancel answer are written to the log under the screen title.
		/// </summary>
		private void  btnView_Click(System.Object sender, System.EventArgs e)
		{
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// 操作中判定
			if (InOperationFlg_)
			{
				// 押下できないように制御する
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			// ret stays 0 for screens without a handler call, which leads to the confirmation.
			int ret = 0;
			
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPControlConfForm action0 = null;
			Selrinia.AVP.form.AVPFlowForm action1 = null;
			Selrinia.AVP.form.AVPTravelCutOffForm action2 = null;
			Selrinia.AVP.form.AVPZeroSpanAngleForm action3 = null;
			Selrinia.AVP.form.AVPDEForm action4 = null;
			Selrinia.AVP.form.AVPDummyInputSignalForm action5 = null;
			Selrinia.AVP.form.AVPCorrectDACForm action12 = null;
			Selrinia.AVP.form.AVPMonitor action15 = null;
			System.Resources.ResourceManager resMng = (System.Resources.ResourceManager) app_.getAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			// The log object is fetched only when the confirmation is actually shown.
			Selrinia.Comm.SFCabst.LogOut logobj;
			
			// Same dispatch as the other buttons; most screens are asked through btnView_Click
			// with 0.
			switch (nextDisplay)
			{
				
				case NextDisplayForm.nextControlConf: 
					action0 = (Selrinia.AVP.form.AVPControlConfForm) action_;
					ret = action0.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextFlow: 
					action1 = (Selrinia.AVP.form.AVPFlowForm) action_;
					ret = action1.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextTravelCutOff: 
					action2 = (Selrinia.AVP.form.AVPTravelCutOffForm) action_;
					ret = action2.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextZeroSpanAngle: 
					action3 = (Selrinia.AVP.form.AVPZeroSpanAngleForm) action_;
					ret = action3.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextDE: 
					action4 = (Selrinia.AVP.form.AVPDEForm) action_;
					ret = action4.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextMonitor: 
					action15 = (Selrinia.AVP.form.AVPMonitor) action_;
					//※ 作動回数の計算中はボタンを押しても確認画面に遷移しない
					if (action15.CollectFlg)
					{
						// During CollectFlg nothing more happens; otherwise ret stays 0 and the
						// confirmation is shown.
						return ;
					}
					break;
				
				case NextDisplayForm.nextDummyInput: 
					action5 = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
					ret = action5.btnHome_Click(0);
					break;
				
				case NextDisplayForm.nextCorrectDAC: 
					action12 = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
					ret = action12.btnView_Click(0);
					break;
				
				case NextDisplayForm.nextAutoSetup: 
				case NextDisplayForm.nextAutoSetupDisplay: 
				case NextDisplayForm.nextValveSystem: 
				case NextDisplayForm.nextInputRange: 
				case NextDisplayForm.nextSaveReset: 
					break;
				}
			
			//メニューに戻らない場合に実行
			if (ret != 1)
			{
				// The LogOut singleton records both answers of the dialog below under the current
				// screen's title.
				logobj = Selrinia.Comm.SFCabst.LogOut.GetInstance();
				//画面を切り替えますか？
				if ((Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(rm.GetString("00080"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes))
				{
					//OKのログ
					logobj.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00002"));
					// Same four-string title check as Home; only DummyInput and CorrectDAC get a
					// second pass.
					if (action_.Title.Equals(rm.GetString("00220")) || action_.Title.Equals(rm.GetString("00221")) || action_.Title.Equals(rm.GetString("00219")) || action_.Title.Equals(resMng.GetString("10529")))
					{
						//ボタンの状態を戻す。
						switch (nextDisplay)
						{
							
							case NextDisplayForm.nextDummyInput: 
								//dumy入力信号校正画面
								Selrinia.AVP.form.AVPDummyInputSignalForm actionDummyInput = (Selrinia.AVP.form.AVPDummyInputSignalForm) action_;
								ret = actionDummyInput.btnHome_Click(9);
								break;
							
							case NextDisplayForm.nextCorrectDAC: 
								//出力校正画面
								Selrinia.AVP.form.AVPCorrectDACForm actionOut = (Selrinia.AVP.form.AVPCorrectDACForm) action_;
								// CorrectDAC's second pass uses btnView_Click with 9; a result of
								// 1 still keeps the form open.
								ret = actionOut.btnView_Click(9);
								break;
							}
					}
					if (ret != 1)
					{
						// Close code 5 marks View as the reason the form closed.
						clickBtnCode_ = 5;
						this.Close();
					}
				}
				else
				{
					//Cancelのログ
					logobj.write_log(action_.Title, rm.GetString("00080") + ", " + rm.GetString("00003"));
				}
			}
			
			//操作中フラグを戻す
			InOperationFlg_ = false;
		}
		
		/// <summary>
		/// On close, prev_ becomes the active window again, and for the Monitor screen timers 2 to
		/// 4 are stopped so none of them ticks after the form has closed.
		/// </summary>
		private void  frmAVPIndividual_Closed(System.Object sender, System.EventArgs e)
		{
			
			// 元の画面を再表示する
			app_.setAttribute(Selrinia.Comm.SFCabst.Constant.APPLICATION_ACTIVEWINDOW, prev_);
			
			// Monitor画面のタイマー停止
			NextDisplayForm nextDisplay = (NextDisplayForm) session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
			Selrinia.AVP.form.AVPMonitorForm action;
			switch (nextDisplay)
			{
				
				case NextDisplayForm.nextMonitor: 
					action = (Selrinia.AVP.form.AVPMonitorForm) action_;
					// All three timers are disabled whatever their current state; this happens
					// only when the screen kind is Monitor.
					timer2.Enabled = false;
					timer3.Enabled = false;
					timer4.Enabled = false;
					break;
				}
		}
		
		/// <summary>
		/// On each focus gain outside a transition, the window is placed and raised even while an
		/// operation is running. Only the Monitor refresh after that is guarded by InOperationFlg_.
		/// </summary>
		private void  frmAVPIndividual_GotFocus(System.Object sender, System.EventArgs e)
		{
			// 画面遷移中は押下できないように制御する
			if (InTransitionFlg_)
			{
				return ;
			}
			
			// The stored handle is passed in and replaced by the result; the window is placed at
			// 0,0 with size 240 by 320.
			hWnd_ = Selrinia.Comm.SFCabst.form.OperateWindow.InitWindow(hWnd_, 0, 0, 240, 320);
			
			this.BringToFront();
			
			// 操作中判定
			if (InOperationFlg_)
			{
				return ;
			}
			
			// 操作中とする
			InOperationFlg_ = true;
			
			app_.getSession();
			// With no action_ there is no screen to refresh, so only the flag reset below runs.
			if (action_ != null)
			{
				object obj = session_.getAttribute(Selrinia.Comm.SFCabst.Constant.SESSION_NEXT_DISPLAY);
				// The type check guards the cast: if the session holds anything other than a
				// NextDisplayForm under this key, the refresh is skipped.
				if (obj.GetType().Equals(typeof(NextDisplayForm)))
				{
					NextDisplayForm nextDisplay = (NextDisplayForm) obj;
					Selrinia.AVP.form.AVPMonitorForm monitor;
					switch (nextDisplay)
					{
						case NextDisplayForm.nextMonitor: 
							monitor = (Selrinia.AVP.form.AVPMonitorForm) action_;
							// The Monitor view is rebuilt on focus only when the monitor action
							// reports UnitSettingFlg.
							if (monitor.UnitSettingFlg)
							{
								initializeMonitorForm();
							}
							break;
						}
				}
			}
			
			// 操作中フラグを戻す
			InOperationFlg_ = false;
		}
	}
}
