/*
 * Builds the calibration menu in the same way as the adjustment menu. The abstract base makes a
 * ScreenControl with three hidden menu buttons and two hidden command buttons, and designDisplay
 * fills in DP, PP and PT calibration captions plus save and update, then publishes the
 * ScreenControl as page 0. A confirmed choice writes the matching calibration form and
 * next-display flag to the session. The PT entry is disabled for the saturated-steam formula.
 */
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SCT.form{
	//	*****	基本調整画面	*****

	/// <summary>
	/// SCTCalibrationForm の概要の説明です。
	/// </summary>
	public abstract class SCTCalibrationForm : SCTForm{
		protected float input_;
		protected float output_;
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);


		public SCTCalibrationForm() {
		}

		public float Input { 
			set { input_ = value; }
			get { return input_; }
		}
		public float Output { 
			set { output_ = value; }
			get { return output_; }
		}

		/// <summary>
		/// Fresh placeholders on every call; designDisplay replaces all five slots, so the sizes
		/// here fix which indices it may use.
		/// </summary>
		public SCTForm.ScreenControl GetInstance(){

			SCTForm.ScreenControl sc = new SCTForm.ScreenControl();
			sc.ButtonList = new SCTForm.ColControl[3]{
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//2
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//3
							};
			sc.CmdButtonList = new SCTForm.ColControl[2]{
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//1
								new SCTForm.ColControl(false, true, 0, "",0,null,false,"1","","","","",0.0f),//2
							};
			return sc;
		}
	}
	/// <summary>
	/// SCTCalibration の概要の説明です。
	/// </summary>
	public class SCTCalibration : SCTCalibrationForm{
		private ResourceManager rm_;
		private LogOut log_;
		private SCTDatabase db_;
		private SessionContext session_;
		private SCTForm.ScreenControl sc_;

		/// <summary>
		/// sc_ is created before designDisplay, which overwrites its slots; rm_, log_ and session_
		/// are fetched once here.
		/// </summary>
		public SCTCalibration(){
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			session_ = app_.getSession();
			sc_ = GetInstance();
		}

		//画面項目設定
		public override bool designDisplay(){
			// Requires comStack_ and its db to be set, because db_ is read from it here and again
			// before the formula check.
			db_ = (SCTDatabase)comStack_.db;

			//----------画面項目設定
			title_ = rm_.GetString("20005");	//基本調整

			ArrayList alScreenObject = new ArrayList();//描画オブジェクトリスト

			sc_.ButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20006"),0,null,false,"0","","","","",0.0f);	//DP 温度/圧力/PT1補正
			sc_.ButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20007"),0,null,false,"0","","","","",0.0f);	//PP 温度/圧力/PT1補正
			sc_.ButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20008"),0,null,false,"0","","","","",0.0f);	//PT  PT 温度/圧力/PT2,PT3,PT4,PT5補正
			sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"),0,null,false,"0","","","","",0.0f);	//保存
			sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"),0,null,false,"0","","","","",0.0f);	//更新
			alScreenObject.Add(sc_);

			db_ = (SCTDatabase)comStack_.db;
			// Saturated steam disables the PT calibration entry at ButtonList[2]; the other two
			// entries stay enabled.
			if( db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM ){//飽和蒸気
				sc_.ButtonList[2].Enabled = false;
			}
			//----------

			this.alScreenObject = alScreenObject;
			// Only one page is built, so page stays 0.
			this.page = 0;
			this.screenControl = (SCTForm.ScreenControl)alScreenObject[this.page];
			return false;
		}

		//手動表示
		public override void dispManual(){
			string path = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(path, SCTConstant.MANUAL_CALIBRATION);
		}

		public override bool collectdata(){
			return true;
		}

		public override bool show(){
			return false;
		}

		//コマンドボタンクリック処理
		public override int btnCommand_Click(int index) {
			// Index 0 returns 2 (back), index 3 saves with nonVol and returns 0, and other indices
			// return 0.
			int i = index;
			switch(i) {
				case 0: //戻る
					return 2;
				case 3: //保存
					nonVol();
					break;
			}
			return 0;
		}

		//メニューボタンクリック処理
		public override int btnMenu_Click(int index){
			int ret = 0;
			string msg1 = "";
			object nextForm = null;
			object nextFlag= null;

			int i = index;
			// The prompts reuse the same message keys (20048 to 20050) as the adjustment menu;
			// only the target forms and flags differ. An unknown index returns 0 with no prompt.
			switch(i){
				case 0: //DP 温度/圧力/PT1補正
					msg1 = rm_.GetString("20048");
					nextForm = displayForms.displayDPCalibration;
					nextFlag= NextDisplayForm.nextDPCalibration;
					break;
				case 1: //PP 温度/圧力/PT1補正
					msg1 = rm_.GetString("20049");
					nextForm = displayForms.displayPPCalibration;
					nextFlag= NextDisplayForm.nextPPCalibration;
					break;
				case 2: //PT  PT 温度/圧力/PT2,PT3,PT4,PT5補正
					msg1 = rm_.GetString("20050");
					nextForm = displayForms.displayPTCalibration;
					nextFlag= NextDisplayForm.nextPTCalibration;
					break;
				default:
					return ret;
			}

			// The session is written only on Yes, and the method returns 0 whatever the answer.
			if( CommonCommand.QuestionMessage(msg1, "", System.Windows.Forms.MessageBoxDefaultButton.Button2)== System.Windows.Forms.DialogResult.Yes) {
				log_.write_log(this.Title, msg1 + ", " + rm_.GetString("10079"));
				session_.setAttribute(SCTConstant.SESSION_DISPLAYFORM, nextForm);
				session_.setAttribute(SCTConstant.SESSION_NEXT_DISPLAY, nextFlag);
			}
			else {
				log_.write_log(this.Title, msg1 + ", " + rm_.GetString("10080"));
			}
			return 0;
		}

		public override int selectChange(int index) {
			return 0;
		}


		/// <summary>
		/// Navigation handlers take no action on this screen.
		/// </summary>
		public override int btnHome_Click(int index){
			return 0;
		}
		public override int btnSummary_Click(int index){
			return 0;
		}
		public override int btnSetting_Click(int index){
			return 0;
		}
		public override int btnView_Click(int index){
			return 0;
		}
	}
}
