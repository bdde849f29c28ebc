/*
 * Shows a device's display settings and edits them through a wizard. SCTDisplay reads the
 * engineering unit data and, from software version 120 on, the meter status through the
 * communication stack. It copies the results into five caption rows with DataSet and logs them
 * with WriteLog. Its row-5 button stores the wizard form and a starting page number in the
 * session, and SCTDisplayWizard reads that number in its constructor to open page 1 or 2. The
 * wizard steps through its pages in btnNext_Click and keeps the choices in its mid-label captions;
 * btnSend_Click turns them into a unit code and a low/high pair that sendEu writes to the device.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTDisplay の概要の説明です
	/// </summary>
	public class SCTDisplay : SeparateSetting
	{

		/// <summary>
		/// メッセージリソース
		/// </summary>
		private ResourceManager rm_ = null;

		/// <summary>
		/// ログ出力用ユーティリティ
		/// </summary>
		private LogOut log_ = null;

		/// <summary>
		/// データベース
		/// </summary>
		private SCTDatabase db_ = null;

		/// <summary>
		/// 通信スタック
		/// </summary>
		private SCTCommunication com_ = null;

		/// <summary>
		/// セッション
		/// </summary>		
		private SessionContext session_ = null;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SCTDisplay()
		{
			// Resources and the session come from the inherited app_; db_ and com_ are not set
			// here but are fetched from comStack_ in each method that uses them.
			rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			session_ = app_.getSession();
		}

		/// <summary>
		/// 画面表示を行います。
		/// </summary>
		public override bool designDisplay()
		{
			// Keys are looked up on every call, so the captions follow the resource manager's
			// current UI culture.
			title_ = rm_.GetString("10057");

			// Rows 0 to 4 get titles here; DataSet fills their values, and WriteLog reports
			// exactly these five rows.
			this.setTitle(0, rm_.GetString("10145"));
			this.setTitle(1, rm_.GetString("10146"));
			this.setTitle(2, rm_.GetString("10147"));
			this.setTitle(3, rm_.GetString("10148"));
			this.setTitle(4, rm_.GetString("10149"));
			// Row 5 gets a label and a button type; the caption set next is on the control that
			// rightButton_Click answers at index 5.
			this.createRows(5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
			this.setRightValue(5, rm_.GetString("10153"));

			// Slot 2 has an empty caption; cmdButton_Click handles only indices 0, 1 and 3.
			this.cmdButton_ = new string[]{rm_.GetString("10038"),rm_.GetString("10039"),"",rm_.GetString("10041")};

			return false;
		}

		/// <summary>
		/// デバイス通信を行います。
		/// </summary>
		public override bool show()
		{
			// Does no device I/O; reading happens in collectdata.
			return false;
		}

		/// <summary>
		/// マニュアルを表示します。
		/// </summary>
		public override void dispManual()
		{
			this.manualShow(this.getFilePath(SCTConstant.DEVICE_SCT), SCTConstant.MANUAL_DISPLAY);
		}

		/// <summary>
		/// タイマ更新処理を行います。
		/// </summary>
		public override void timerRenew()
		{

		}

		/// <summary>
		/// コンボボックス（Right）オブジェクトの変更通知が行われます。
		/// </summary>
		/// <param name="index">コンボボックスオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int rightCombobox_Change(int index)
		{
			return 0;
		}
		/// <summary>
		/// Reads only what is still unread: the unit data when eu_readflg is false and, on version
		/// 120 or later, the meter status when m720stat_readflg is false. If neither read is
		/// needed, no progress window opens and the values already held in the database are shown.
		/// On failure the captions stay as they were and false is returned.
		/// </summary>
		public override bool collectdata()
		{
			bool result = false;

			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;
			// For example, sw_ver 119 with eu_readflg true skips all reading, while sw_ver 120
			// with m720stat_readflg false opens the progress window even though the unit data is
			// already read.
			if(db_.eu_readflg==false || (db_.sw_ver >= 120 && db_.m720stat_readflg==false)){
				comStack_.showProgress(2);
				ulong err_code;
				bool ok = true;
				// A skipped read is replaced by setProgressValue, so the two-step progress count
				// is still advanced.
				if(db_.eu_readflg==false){
					ok = com_.read_eu(true, 1, out err_code);
				}else{
					comStack_.setProgressValue();
				}
				// The status read runs only after a successful unit read; a failed unit read
				// leaves ok false and skips both the status read and its progress step.
				if(ok){
					if(db_.sw_ver >= 120 && db_.m720stat_readflg==false){
						ok = com_.read_d_meter_status(true, 1, out err_code);
					}else{
						comStack_.setProgressValue();
					}
				}
				result = ok;
				// Closed on both success and failure, before DataSet runs.
				comStack_.closeProgress();
			}else{
				result = true;
			}

			if(result){
				
				// DataSet must run before WriteLog, which reads back the captions DataSet sets.
				DataSet();

				WriteLog();
			
			}

			return result;
		}
		/// <summary>
		/// ボタン（Cmd）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常、2：ウィザード起動</returns>
		public override int cmdButton_Click(int index)
		{
			// Index 0 returns 1 after prevMenu; the other handled indices return 0, and
			// collectdata1's result is dropped, so a failed refresh also returns 0.
			switch(index)
			{
				case 0:		//閉じる
					this.prevMenu();
					return 1;
	
				case 1:		//取得
					// Unlike collectdata, rereads every item regardless of the read flags.
					collectdata1();
					break;

				case 3:		//不揮発性メモリへの記憶
					this.nonVol();
					break;
			}
			return 0;
		}
		/// <summary>
		/// ボタン（Mid）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常、2：ウィザード起動</returns>
		public override int midButton_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// コンボボックス（Mid）オブジェクトの変更通知が行われます。
		/// </summary>
		/// <param name="index">コンボボックスオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int midCombobox_Change(int index)
		{
			return 0;
		}
		/// <summary>
		/// ラベルボタンオブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常、2：ウィザード起動</returns>
		public override int rightButton_Click(int index)
		{
			// Only index 5 starts the wizard; any other index returns 0 and changes nothing.
			int result = 0;
			switch(index)
			{
				case 5:		//Mode	
					// Both session values are stored before returning 2, the wizard-launch code,
					// because SCTDisplayWizard's constructor reads SCT_NEXT_WIZARD_COUNT.
					session_.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayDisplayWizard);
					setFirstWizard();		//次の画面を選択
					result = 2;
					break;

			}

			return result;
		}

		/// <summary>
		/// ボタン（ホーム）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常、2：ウィザード起動</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタン（セッティング機能選択）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタン（サマリ）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// ボタン（表示機能選択）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常</returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#region メソッド
		/// <summary>
		/// ウィザードの設定
		/// </summary>
		private void setFirstWizard()
		{
			db_ = (SCTDatabase)comStack_.db;

			// Picks the first wizard page from the software version and the row-0 caption. It
			// stores 1 when sw_ver is 120 or more and the caption equals resource 10208, and 2
			// when sw_ver is exactly 119 or, on 120 or later, the caption equals resource 10254.
			// For example, sw_ver 118 matches neither branch and leaves any earlier stored count
			// unchanged.
			if(db_.sw_ver>=120 && rm_.GetString("10208").Equals(getMidLabelCaption(0))){
				session_.setAttribute("SCT_NEXT_WIZARD_COUNT", 1);
			}else  if(db_.sw_ver==119 || (db_.sw_ver>=120 && rm_.GetString("10254").Equals(getMidLabelCaption(0)))){
				session_.setAttribute("SCT_NEXT_WIZARD_COUNT", 2);
			}
		}

		/// <summary>
		/// 取得したデータを画面に設定します。
		/// </summary>
		private void DataSet()
		{
			db_ = (SCTDatabase)comStack_.db;
			// Unit_EU is derived by turning the unit code eu into a name and back into an index;
			// the wizard's btnNext_Click later turns Unit_EU back into a name.
			db_.Unit_EU = db_.getUnitIndex_EU(db_.getUnitName_EU(db_.eu));

			//適合指標
			setMidLabelCaption(0,db_.getConformity());
			//表示機能
			setMidLabelCaption(1,db_.getDisplay());
			//表示単位
			string unit = "";
			unit = db_.getDispUnit();
			setMidLabelCaption(2,unit);
			// Row 2 drops to a 7-point font only when the OS language matches Constant.PRM_LANG_US
			// and the unit text equals resource 20198. Every other case resets it to 9.75, so an
			// earlier small size does not persist.
			if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) && unit.Equals(rm_.GetString("20198"))){
				setMidLblFontSize(2,7);
			}else{
				setMidLblFontSize(2,9.75f);
			}

			//エンジニアリング値(LO)
			//エンジニアリング値(HI)
			string eulo = "";
			string euhi = "";
			// Both values arrive as strings and are shown without parsing.
			db_.getEuData(out eulo,out euhi);
			setMidLabelCaption(3,euhi);
			setMidLabelCaption(4,eulo);
			
			
			// A value caption equal to resource 10212 blanks its unit caption; otherwise the row
			// shows the unit name for db_.eu. Rows 3 and 4 are checked separately, so one can show
			// a unit while the other does not.
			if(getMidLabelCaption(3).Equals(rm_.GetString("10212"))){
				setRightLabelCaption(3,"");
			}
			else{
				setRightLabelCaption(3,db_.getUnitName_EU(db_.eu));
			}

			if(getMidLabelCaption(4).Equals(rm_.GetString("10212"))){
				setRightLabelCaption(4,"");
			}
			else{
				setRightLabelCaption(4,db_.getUnitName_EU(db_.eu));
			}
		}

		/// <summary>
		/// コレクトデータ
		/// </summary>
		private bool collectdata1()
		{
			// Reads three items in a fixed order behind a three-step progress window:
			// read_conf_damp, read_eu, then read_d_meter_status on version 120 or later. Each read
			// runs only if the previous one succeeded, so result stays false from the first
			// failure on.
			bool result = false;

			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;
			comStack_.showProgress(3);
			ulong err_code;
			if(com_.read_conf_damp(true, 1, out err_code)){
				if(com_.read_eu(true, 1, out err_code)){
					// Below version 120 the status read is skipped, setProgressValue stands in for
					// its step and result becomes true.
					if(db_.sw_ver >= 120){
						result = com_.read_d_meter_status(true, 1, out err_code);
					}else{
						comStack_.setProgressValue();
						result = true;
					}
				}
			}

			// Closed whatever the outcome, before the screen is updated.
			comStack_.closeProgress();

			if(result){
				
				DataSet();

				WriteLog();
			
			}

			return result;
		}

		/// <summary>
		/// Builds one line of title, mid and right captions for rows 0 to 4, joined by ", " with
		/// none after row 4; row 5 is not logged. For example, title T0, value V0 and an empty
		/// right caption give "T0 V0 , " as the first group.
		/// </summary>
		private void WriteLog()
		{
			string log="";
			log = log + getTitle(0) + " " + getMidLabelCaption(0) + " " + getRightLabelCaption(0) + ", ";
			log = log + getTitle(1) + " " + getMidLabelCaption(1) + " " + getRightLabelCaption(1) + ", ";
			log = log + getTitle(2) + " " + getMidLabelCaption(2) + " " + getRightLabelCaption(2) + ", ";
			log = log + getTitle(3) + " " + getMidLabelCaption(3) + " " + getRightLabelCaption(3) + ", ";
			log = log + getTitle(4) + " " + getMidLabelCaption(4) + " " + getRightLabelCaption(4);

			log_.write_log(this.Title, log); 
		}
		#endregion
	}

	/// <summary>
	/// SCTDisplayWizard の概要の説明です
	/// </summary>
	public class SCTDisplayWizard : WizardController
	{
		/// <summary>
		/// メッセージリソース
		/// </summary>
		private ResourceManager rm_ = null;

		/// <summary>
		/// ログ出力用ユーティリティ
		/// </summary>
		private LogOut log_ = null;

		/// <summary>
		/// データベース
		/// </summary>
		private SCTDatabase db_ = null;

		/// <summary>
		/// 通信スタック
		/// </summary>
		private SCTCommunication com_ = null;

		/// <summary>
		/// セッション
		/// </summary>		
		private SessionContext session_ = null;

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SCTDisplayWizard()
		{
			rm_ = (ResourceManager)this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			session_ = app_.getSession();

			// Uses the same title key as SCTDisplay.
			Title = rm_.GetString("10057");

			
			int page = 1;
			// The session value is unboxed to int, so it must hold a boxed int such as the 1 or 2
			// that setFirstWizard stores; any other number builds no wizard page here.
			page = (int)session_.getAttribute("SCT_NEXT_WIZARD_COUNT");
			if(page==1){
				this.getWizard1();
			}else if(page==2){
				this.getWizard2();
			}
		}

		/// <summary>
		/// ボタン（書き込みモード開始）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int btnSend_Click(int index)
		{
			db_ = (SCTDatabase)comStack_.db;

			// Nothing is written unless the user confirms; the dialog defaults to its second
			// button. Both answers are logged with the same question text and a different suffix
			// resource.
			if(CommonCommand.QuestionMessage(rm_.GetString("10078"),"",MessageBoxDefaultButton.Button2)==DialogResult.Yes){
				log_.write_log(Title,rm_.GetString("10078")+", "+rm_.GetString("10079"));
				byte EU = db_.eu;
				// The unit code comes from the display selection. When caption 2 equals resource
				// 10201 or 20268, the code is fixed at 29 if caption 1 equals resource 10208 and
				// at 255 otherwise; any other selection looks the code up from the Unit name.
				if(this.MidLabelCaption2.Equals(rm_.GetString("10201")) || this.MidLabelCaption2.Equals(rm_.GetString("20268"))){
					if(this.MidLabelCaption1.Equals(rm_.GetString("10208"))){
						EU = 29;
					}else{
						EU = 255;
					}
				}else{
					EU = db_.getUnitCode_EU(this.Unit);
				}

				double lo = 0,hi = 0;
				// A "-" caption, set by setFormInfo for some selections, keeps the device's
				// current value. Any other caption goes through double.Parse under the current
				// culture, which throws on text that is not a number.
				if(this.MidLabelCaption3.Equals("-")){
					lo = double.Parse(db_.getEuLo());
				}else{
					lo = double.Parse(this.MidLabelCaption3);
				}
				if(this.MidLabelCaption4.Equals("-")){
					hi = double.Parse(db_.getEuHi());
				}else{
					hi = double.Parse(this.MidLabelCaption4);
				}
				// Returns 0 on a successful write, and 1 on a failed write or a declined dialog.
				if(sendEu(EU,lo,hi)){
					return 0;
				}
				else{
					return 1;
				}
			}

			log_.write_log(Title,rm_.GetString("10078")+", "+rm_.GetString("10080"));
			return 1;
		}

		/// <summary>
		/// デバイス通信を行います。
		/// </summary>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// データ取得（起動時データ取得処理）を行います。
		/// </summary>
		public override bool collectdata()
		{
			// Reads nothing at start-up; the wizard works from values already held in
			// comStack_.db.
			return false;
		}

		/// <summary>
		/// ラベル、リストボックスの表示設定を行います。
		/// </summary>
		public override bool designDisplay()
		{
			//列数設定
			if(this.WizardPadList!=null && WizardPadList.Count>0){
				// Pad entries 0 and 1, built in getWizard3 for the rows titled by resources 10148
				// and 10149, overwrite captions 3 and 4 before those are copied into the form list
				// below.
				WizardPadInfo wpi = null ;
				for(int i=0; i<WizardPadList.Count; i++)
				{
					wpi = (WizardPadInfo)this.WizardPadList[i];
					if(i == 0)
					{
						MidLabelCaption3 = wpi.PadInput;
					}
					else if(i == 1)
					{
						MidLabelCaption4 = wpi.PadInput;
					}
				}
			}			
			
			object WizardObj = WizardObject;
			WizardComboForm combo = null;
			// The type test is exact, so only the form list from getWizard3 is filled; the plain
			// combos of pages 1 and 2 skip this block. Indices 0 to 3 follow the order in which
			// getWizard3 adds Form1 to Form4, and only the two value rows get the unit.
			if(WizardObj.GetType().Equals(typeof(WizardComboFormList))){
				WizardComboFormList wcbList = (WizardComboFormList)WizardObj;
				ArrayList list = wcbList.formList;
				for(int i=0;i<list.Count;i++){
					if(i == 0)
					{
						combo = (WizardComboForm)list[i];		//カレント
						combo.lblValue 	= MidLabelCaption1;
					}
					else if (i == 1)
					{
						combo	= (WizardComboForm)list[i];		//変更画面
						combo.lblValue 	= MidLabelCaption2;
					}
					else if(i == 2)
					{
						combo = (WizardComboForm)list[i];		//新エンジニアリング(LO)
						combo.lblValue	= MidLabelCaption3;
						combo.lblUnit = this.Unit;
					}
					else if(i == 3)
					{
						combo = (WizardComboForm)list[i];		//新エンジニアリング(HI)
						combo.lblValue 	= MidLabelCaption4;
						combo.lblUnit = this.Unit;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// ボタン（キャンセル）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int btnCancel_Click(int index)
		{
			return 0;
		}
		/// <summary>
		/// ボタン（メニュー）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// マニュアルを表示します
		/// </summary>
		public override void dispManual()
		{
			manualShow(getFilePath(SCTConstant.DEVICE_SCT),SCTConstant.MANUAL_DUMMY_INPUT);
		}
		/// <summary>
		/// コンボボックス（ChangeSelect）オブジェクトの変更通知が行われます
		/// </summary>
		/// <param name="index">コンボボックスオブジェクトのインデックス番号</param>
		/// <returns>0：成功、１：失敗</returns>
		public override int selectChange(int index)
		{
			return 0;
		}
		/// <summary>
		/// ボタン（Next）オブジェクトからの通知を受け取ります。
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		/// <returns>0：正常、1：異常</returns>
		public override int btnNext_Click(int index)
		{
			// Index 2 moves from the first page to the second, and index 3 from the second page to
			// the value page. setFormInfo must read the current combo before getWizard2 or
			// getWizard3 replaces WizardObject; other indices do nothing.
			if(index == 2){
				setFormInfo(index);
				getWizard2();
			}else if(index == 3){
				db_ = (SCTDatabase)comStack_.db;
				// Unit is reset from Unit_EU, which SCTDisplay's DataSet derived, so the value
				// page starts from the device's current unit.
				this.Unit = db_.getUnitName_EU(db_.Unit_EU);		//エンジニアリング単位を現在値に
				setFormInfo(index);
				getWizard3();
			}
			return 0;
		}

		#region メソッド
		private void getWizard1()		//適合指標の変更
		{
			// setFormInfo maps the choice resource 10240 on this page to caption resource 10208;
			// page then advances to 2.
			WizardCombo wiz = new WizardCombo(rm_.GetString("10239"),rm_.GetString("10240"),rm_.GetString("10241"),"");

			base.WizardObject = wiz;
			page = 2;
		}

		public void getWizard2()		//表示機能の変更
		{
			WizardCombo wiz = new WizardCombo(rm_.GetString("10242"),rm_.GetString("10013"),rm_.GetString("20199"),"");
			base.WizardObject = wiz;
			page = 3;
		}

		public void getWizard3()		//エンジニアリング値
		{
			WizardComboForm Form1 = null;
			WizardComboForm Form2 = null;
			WizardComboForm Form3 = null;
			WizardComboForm Form4 = null;
			// Builds one of two layouts. For the selections resource 20198 or 20199, the value
			// rows have empty presets and are typed in through pads; otherwise they are preset
			// from resources 10013 and 10212. The pad list is created only in the first case.
			if(this.MidLabelCaption2.Equals(rm_.GetString("20198")) || this.MidLabelCaption2.Equals(rm_.GetString("20199"))){
				Form1 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10146"),rm_.GetString("10013"),"");
				Form2 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10147"),"","");
				Form3 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10148"),"","");
				Form4 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10149"),"","");
			}else{
				Form1 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10146"),rm_.GetString("10013"),"");
				Form2 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10147"),rm_.GetString("10013"),"");
				Form3 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10148"),rm_.GetString("10212"),"");
				Form4 = new WizardComboForm(rm_.GetString("10244"),rm_.GetString("10149"),rm_.GetString("10212"),"");
			}
			ArrayList list = new System.Collections.ArrayList();
			list.Add(Form1);
			list.Add(Form2);
			list.Add(Form3);
			list.Add(Form4);
			WizardComboFormList wizObject = new WizardComboFormList(list);

			base.WizardObject = wizObject;

			WizardPadInfo wpad1 = null;
			WizardPadInfo wpad2 = null;
			if(this.MidLabelCaption2.Equals(rm_.GetString("20198")) || this.MidLabelCaption2.Equals(rm_.GetString("20199"))){
				// The pads get SeparateMidCaption4 and SeparateMidCaption5 as starting values,
				// plus the session user name.
				string userrole = (string)session_.getAttribute(Constant.SESSION_USERNAME);
				ArrayList inputlist = new ArrayList();
				wpad1 = new WizardPadInfo(rm_.GetString("10148")
					,SeparateMidCaption4 ,""  ,"" ,"" ,Title ,userrole);
				wpad2 = new WizardPadInfo(rm_.GetString("10149")
					,SeparateMidCaption5 ,""  ,"" ,"" ,Title ,userrole);
				inputlist.Add(wpad1);
				inputlist.Add(wpad2);
				this.WizardPadList = inputlist;
			}
		}

		/// <summary>
		/// ウィザードで設定した値をフォームを用いて保存する
		/// </summary>
		/// <param name="index">ボタンオブジェクトのインデックス番号</param>
		private void setFormInfo(int index)
		{
			object WizardObj = WizardObject;		//ウィザードオブジェクト
			// Index 2 stores the first-page choice in caption 1; index 3 settles caption 1 for the
			// software version and stores the second-page choice in caption 2.
			if(index == 2)
			{
				WizardCombo wiz = (WizardCombo)WizardObj;
				if(wiz.SelectedValue.Equals(rm_.GetString("10240")))
				{
					MidLabelCaption1 = rm_.GetString("10208");
				}
				else
				{
					MidLabelCaption1 = rm_.GetString("10210");
				}
			}
			else if(index == 3)
			{
				WizardCombo wiz = (WizardCombo)WizardObj;

				com_ = (SCTCommunication)comStack_;
				db_ = (SCTDatabase)comStack_.db;

				if(db_.sw_ver >= 120){
					// Null means the page-1 step did not set caption 1, so resource 10209 is used;
					// any set value other than resource 10208 becomes 10210.
					if(this.MidLabelCaption1 == null){
						this.MidLabelCaption1 = rm_.GetString("10209");
					}else{
						if(this.MidLabelCaption1.Equals(rm_.GetString("10208"))==false){
							this.MidLabelCaption1 = rm_.GetString("10210");
						}
					}
				}else{
					this.MidLabelCaption1 = db_.getDisplay();
				}
				// On version 119, a selection equal to resource 20268 is stored as resource 10013.
				if(db_.sw_ver == 119 && wiz.SelectedValue.Equals(rm_.GetString("20268"))){
					this.MidLabelCaption2 = rm_.GetString("10013");
				}else{
					MidLabelCaption2 = wiz.SelectedValue;
				}
				//アクセラレーション
				if(wiz.SelectedValue.Equals(rm_.GetString("10013")) || wiz.SelectedValue.Equals(rm_.GetString("20268"))){
					MidLabelCaption3 = "-";
					MidLabelCaption4 = "-";
				}
			}
		}

		/// <summary>
		/// エンジニアリング値をデバイスへ書き込みます。
		/// </summary>
		/// <param name="eu">エンジニアリング単位コード</param>
		/// <param name="eulo">エンジニアリング値(LO)</param>
		/// <param name="euhi">エンジニアリング値(HI)</param>
		private bool sendEu(byte eu, double eulo,double euhi)
		{
			// Writes in two steps, meter status then unit and range. From version 120 the status
			// write comes first and write_eu runs only if it succeeds; below 120 setProgressValue
			// replaces the status step.
			bool result = false;
			byte d_stat = 0;

			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;
			comStack_.showProgress(2);
			ulong err_code;
			bool statOk = true;
			if(db_.sw_ver >= 120){
				// Masking with 126 clears bits 0 and 7 and keeps bits 1 to 6. Bit 0 is then set
				// when caption 1 is not resource 10208, and bit 7 when caption 2 is not resource
				// 10201. For example, m720stat 129 gives 0, then 1, then 129.
				d_stat = (byte)(db_.m720stat & 126);
				if(MidLabelCaption1.Equals(rm_.GetString("10208"))==false){
					d_stat++;
				}
				if(MidLabelCaption2.Equals(rm_.GetString("10201"))==false){
					d_stat = (byte)(d_stat + 128);
				}
				statOk = com_.write_d_meter_status(1, d_stat, out err_code);
			}else{
				comStack_.setProgressValue();
			}

			if(statOk){
				if(com_.write_eu(1, eu, eulo, euhi, out err_code)){
					result = true;
				}
			}

			// Closed on every path, including a failed status write.
			comStack_.closeProgress();

			return result;
		}
		#endregion
	}
}
