/*
 * Switches the device between DE and ANA modes. designDisplay binds com_ and db_, sets captions
 * and calls setData, which shows and logs the mode from db_.getDEMode(). Menu button 7 runs the
 * switch after two confirmations: it reads the configuration, lets db_ change it and writes it
 * back. It then repeats an NVM write while the device answers with the test-execution response
 * code, sends a mode switch and waits. A successful switch, or a failed mode-switch request, sends
 * the user home without a message and returns MAGNEWForm.SKIP_WAIT.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.MAGNEW.form{
	/***
	 * DE/ANA切替 画面class
	 */

	public class MAGNEWDeAna : CorrectForm{
	 
		/** RM文字列 **/
        private ResourceManager rm_;

		/** LOG **/
		private LogOut log_;

		/** データベース **/
		private MAGNEWDatabase db_ = null;

          /** 通信スタック用**/
          private MAGNEWCommunication com_ = null;

		/** 読込要求に渡す計器番号（待ちなしの通常読込） **/
		private const int WAIT_INTERVAL = 1;

		/** 
		 * コンストラクタ
		 */
		public MAGNEWDeAna() : base(){
			/** RM文字列 **/
            this.rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			/** LOG **/
			this.log_ = LogOut.GetInstance();
		}


		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#designDisplay()
		 *
		 */
		public override bool designDisplay() {
            // Only this method sets com_ and db_, and setData below already needs db_.
            this.com_ = (MAGNEWCommunication)this.comStack_;
            this.db_ = (MAGNEWDatabase)this.comStack_.db;

            // 画面タイトル取得
            this.title_ = rm_.GetString("30025") /*DE/ANA切替*/ ;

                           
            // 画面ボタン設定
            this.topButton[6] = new ColControl( rm_.GetString("10159") /*選択*/ , "", 1, true, 0, null);

                        
            // ラベル設定
            this.label[25] = new CorrectForm.ColControl(rm_.GetString("10344"), "", 0, true, 0, null);

            // label[26] must exist before setData assigns its Caption.
            this.label[26] = new CorrectForm.ColControl("", "", 0, true, 0, null);

            // Because designDisplay calls setData, each layout also writes the current mode to the
            // log.
            this.setData();
			
            //(前回値)ボタン設定
			this.commandButton[0]= new CorrectForm.ColControl(rm_.GetString("10038")/*前回値*/, "",1, true, 0, null);

		    return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#dispManual()
		 */
		public override void dispManual() {
            String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

            manualShow(filePath, MAGNEWConstant.MANUAL_DE_ANA);
		}
		
		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 *
		 */
		public override bool collectdata(){
            return true;
		}	

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#show()
		 *
		 */
		public override bool show() {
			return false;
		}
	
		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnCommand_Click(int)
		 */
		public override int btnCommand_Click(int index) {
            int retVal = 0;
            switch (index)
            {
                // Index 1 stores the return target through prevMenu and returns 1.
                case 1:
                    //コマンドボタン「Back」が押下された場合
                    //表示前処理を行って、一つ前のメニュー画面を表示；
                    this.prevMenu();
                    retVal = 1;
                    break;
            }
			return retVal;
		}

        /***
        * 「確認値送信」ボタン押下時の処理のオーバーライド
        */
        public override int btnMenu_Click(int index)
        {
            int retVal = 0;

            //メニューボタン「確認値送信」が押下された場合
            if (index == 7)
            {
                // The current mode picks the prompt pair: DE_MODE gives the ANA messages, and any
                // other value gives the DE messages.
                int bufDeAna = this.db_.getDEMode();
                string mes1 = "";
                string mes2 = "";

                if (bufDeAna == MAGNEWConstant.DE_MODE)
                {
                    mes1 = this.rm_.GetString("10324");/*DE形式除外（ANA選択）。*/
                    mes2 = this.rm_.GetString("10326"); /*ANA送信する。*/
                }
                else
                {
                    mes1 = this.rm_.GetString("10325"); /*ANA形式除外（DE選択）。*/
                    mes2 = this.rm_.GetString("10327");/*DE送信する。*/
                }

                if (CommonCommand.QuestionMessage(mes1, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.log_.write_log(this.Title, mes1 + ", " + this.rm_.GetString("10079")/*はい*/);

                    //送信確認メッセージ
                    if (CommonCommand.QuestionMessage(this.rm_.GetString("10161") /*しますか？*/ , "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Becomes true only after the mode switch is sent; the progress bar starts
                        // at four steps, and NVM retries advance it further through
                        // setAddProgressValue.
                        bool sendFlg = false;
                        //送信確認ログ出力
                        this.log_.write_log(this.Title, this.rm_.GetString("10161") + ", " + this.rm_.GetString("10079")/*はい*/);
                        //プログレスバー表示
                        this.comStack_.showProgress(4);

                        ulong respCode = 0;

                        // 読込み要求
                        if (this.com_.read_de_conf(true, WAIT_INTERVAL, out _))
                        {
                            // Runs only after read_de_conf succeeds; write_de_conf then sends the
                            // resulting db_.de_conf1.
                            this.db_.changeDE_ANA();
                            //DE/ANA切替書き込み
                            if (this.com_.write_de_conf(1, this.db_.de_conf1, out _))
                            {
                                bool flag = true;
                                // Repeats while writeNVM succeeds and respCode equals
                                // RESP_RES_TEST_EXEC_MODE, sleeping NVM_INTERVAL between tries.
                                // Any other code ends the loop as success, and a failed call ends
                                // it with flag false.
                                while (true)
                                {
                                    // NVM書込み要求
                                    if (!this.com_.writeNVM(1, out _, out respCode))
                                    {
                                        flag = false;
                                        break;
                                    }

                                    if (respCode != MAGNEWResponse.RESP_RES_TEST_EXEC_MODE)
                                    {
                                        break;
                                    }

                                    this.comStack_.setAddProgressValue();
                                    System.Threading.Thread.Sleep(MAGNEWConstant.NVM_INTERVAL);
                                }

                                if (flag)
                                {

                                    // モード切換み要求
                                    if (!this.com_.write_switch_mode(1, out _))
                                    {
					                    // A failed mode switch closes the progress dialog itself
					                    // and leaves at once, skipping the closeProgress below.
					                    this.comStack_.closeProgress();
                                        
                                        this.homeNoMsg();
                                        return MAGNEWForm.SKIP_WAIT;
                                    }
                                    // Waits NVM_INTERVAL plus 5000 ms after the mode switch before
                                    // reporting success.
                                    System.Threading.Thread.Sleep(MAGNEWConstant.NVM_INTERVAL + 5000);
                                    sendFlg = true;
                                }
                            }
                        }
                        // Also reached after a read, write or NVM failure; sendFlg then stays
                        // false, so no message is shown and 0 is returned.
                        this.comStack_.closeProgress();
                        if (sendFlg)
                        {
                            //送信終了ログ出力
                            this.writeLog(mes2);
                            CommonCommand.InformationMessage(this.rm_.GetString("10166")/*送信終了*/ , "");
                            this.log_.write_log(this.Title,this.rm_.GetString("10166") + ", " + this.rm_.GetString("10232")/*OK*/);
                            this.homeNoMsg();
                            retVal = MAGNEWForm.SKIP_WAIT;
                        }
                    }
                    else
                    {
                        this.log_.write_log(this.Title,this.rm_.GetString("10161") + ", " + this.rm_.GetString("10080")/*いいえ*/);
                    }
                }
                else
                {
                    this.log_.write_log(this.Title, mes1 + ", " + this.rm_.GetString("10080")/*いいえ*/);
                }
            }
            return retVal;
        }

		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#selectChange()
		 *
		 */
		public override int selectChange() {
		    return 0;
		}
	
		/***
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#selectChange(int)
		 *
		 */
		public override int selectChange(int index) {
			return 0;
		}
	
		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnHome_Click(int)
		 */
		public override int btnHome_Click(int index){
			// Navigation on this screen shows no prompt; these handlers all return 0.
			return 0;
		}
	
		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSetting_Click(int)
		 */
		public override int btnSetting_Click(int index){
			return 0;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnSummary_Click(int)
		 */
		public override int btnSummary_Click(int index){
			return 0;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#btnView_Click(int)
		 */
		public override int btnView_Click(int index) {
			return 0;
		}
 
		/**
		 * DE/ANA切替情報を設定する
		 */
		protected void setData() {
			// Any value other than DE_MODE is shown as ANA.
			int deAna = this.db_.getDEMode();
			String bufDeAna = "";

  			//DE/ANA切替データの表示を今選択しているの値に設定する
			if(deAna == MAGNEWConstant.DE_MODE){
				bufDeAna = rm_.GetString("10345");	/*DE*/
			}else{
				bufDeAna = rm_.GetString("10004");	/*ANA*/
			}
            this.label[26].Caption = bufDeAna;

		    log_.write_log(this.Title, rm_.GetString("10344") + " " + bufDeAna);

		} 
		
		private void writeLog(String msg) {
			log_.write_log(this.Title, msg);
		}
		
	}
}
