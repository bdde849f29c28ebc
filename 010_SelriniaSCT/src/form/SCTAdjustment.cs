/*
 * Builds the basic adjustment menu. The abstract base makes a ScreenControl with three hidden menu
 * buttons and two hidden command buttons, and the concrete form fills them with captions in
 * designDisplay and publishes that ScreenControl as the only page. Choosing a menu entry asks for
 * confirmation and, on Yes, stores the matching target form and next-display flag in the session.
 * The PT entry is disabled when the database formula is saturated steam.
 */
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
namespace Selrinia.SCT.form{
	//	*****	基本調整画面	*****

	/// <summary>
	/// SCTAdjustmentForm の概要の説明です。
	/// </summary>
	public abstract class SCTAdjustmentForm : SCTForm{
		protected float input_;
		protected float output_;
		public abstract int btnHome_Click(int index);
		public abstract int btnSummary_Click(int index);
		public abstract int btnSetting_Click(int index);
		public abstract int btnView_Click(int index);

		public SCTAdjustmentForm() {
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
		/// Each call returns new placeholders that are hidden, enabled and at align 0. The array
		/// sizes of 3 and 2 bound the indices that designDisplay may fill.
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
	/// SCTAdjustment の概要の説明です。
	/// </summary>
	public class SCTAdjustment : SCTAdjustmentForm{
		private ResourceManager rm_;
		private LogOut log_;
		private SCTDatabase db_;
		private SessionContext session_;
		private SCTForm.ScreenControl sc_;

		/// <summary>
		/// sc_ is built here, so its slots already exist when designDisplay replaces them; rm_ and
		/// session_ are fetched once from app_.
		/// </summary>
		public SCTAdjustment(){
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
			session_ = app_.getSession();
			sc_ = GetInstance();
		}

		//画面項目設定
		public override bool designDisplay(){
			// comStack_.db is dereferenced, so comStack_ must be set before designDisplay runs.
			db_ = (SCTDatabase)comStack_.db;

			//----------画面項目設定
			title_ = rm_.GetString("20001");	//基本調整

			ArrayList alScreenObject = new ArrayList();//描画オブジェクトリスト

			sc_.ButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20002"),0,null,false,"0","","","","",0.0f);	//DP DP計測/調整
			sc_.ButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20003"),0,null,false,"0","","","","",0.0f);	//PP PP計測/調整
			sc_.ButtonList[2] = new SCTForm.ColControl(true, true, 1, rm_.GetString("20004"),0,null,false,"0","","","","",0.0f);	//PT PT計測/調整
			sc_.CmdButtonList[0] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10038"),0,null,false,"0","","","","",0.0f);	//保存
			sc_.CmdButtonList[1] = new SCTForm.ColControl(true, true, 1, rm_.GetString("10041"),0,null,false,"0","","","","",0.0f);	//更新
			alScreenObject.Add(sc_);

			db_ = (SCTDatabase)comStack_.db;
			// Saturated steam disables only ButtonList[2], the PT entry; DP and PP stay enabled.
			if( db_.getFomular() == SCTConstant.FOMULAR_SATURATED_STEAM ){//飽和蒸気
				sc_.ButtonList[2].Enabled = false;
			}
			//----------

			this.alScreenObject = alScreenObject;
			// With a single page, page 0 and screenControl both refer to sc_.
			this.page = 0;
			this.screenControl = (SCTForm.ScreenControl)alScreenObject[this.page];
			return false;
		}

		//手動表示
		public override void dispManual(){
			string path = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(path, SCTConstant.MANUAL_ADJUSTMENT);
		}

		public override bool collectdata(){
			return true;
		}

		public override bool show(){
			return false;
		}

		//コマンドボタンクリック処理
		public override int btnCommand_Click(int index) {
			// Index 0 returns 2 (back), index 3 saves through nonVol and returns 0, and any other
			// index returns 0.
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
			// Indices 0 to 2 pick DP, PP or PT with their own prompt, form and flag; any other
			// index returns 0 at once with no prompt.
			switch(i){
				case 0: //DP DP計測/調整
					msg1 = rm_.GetString("20048");
					nextForm = displayForms.displayDPAdjustment;
					nextFlag= NextDisplayForm.nextDPAdjustment;
					break;
				case 1: //PP PP計測/調整
					msg1 = rm_.GetString("20049");
					nextForm = displayForms.displayPPAdjustment;
					nextFlag= NextDisplayForm.nextPPAdjustment;
					break;
				case 2: //PT PT計測/調整
					msg1 = rm_.GetString("20050");
					nextForm = displayForms.displayPTAdjustment;
					nextFlag= NextDisplayForm.nextPTAdjustment;
					break;
				default:
					return ret;
			}

			// Only a Yes answer writes the two session attributes, while No just logs. The return
			// value is 0 either way, so it does not reflect the choice.
			if( CommonCommand.QuestionMessage(msg1, "", System.Windows.Forms.MessageBoxDefaultButton.Button2)== System.Windows.Forms.DialogResult.Yes) {
				log_.write_log(this.Title, msg1 + ", " + rm_.GetString("10079"));
				session_.setAttribute(SCTConstant.SESSION_DISPLAYFORM, nextForm);
				session_.setAttribute(SCTConstant.SESSION_NEXT_DISPLAY, nextFlag);
			}
			else {
				log_.write_log(this.Title, msg1 + ", " + rm_.GetString("10080"));
			}
			return ret;
		}

		public override int selectChange(int index) {
			return 0;
		}


		/// <summary>
		/// The four navigation handlers take no action on this screen and return 0.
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
