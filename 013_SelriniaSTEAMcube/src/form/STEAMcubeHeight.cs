/*
 * Provides a single-page form that shows, edits and writes the STEAMcube height value.
 * designDisplay lays out a label, a text box, a trailing label, a language-dependent picture and
 * four command buttons, and it must run before the other members because it sets db_ and com_.
 * collectdata and the read button fill the text box from db_.getHeightString() through
 * readCommand, and the drive button sends the box value to the device through sendData. The set
 * and navigation buttons first call preCheck, which asks for confirmation only when the box
 * differs from the database string.
 */
namespace Selrinia.STEAMcube.form { 
    using System;
    using System.Data;
    using System.Collections;
    using System.Text;
    using System.Windows.Forms;
    using System.Resources;
    using Selrinia.Comm.SFCabst;
    

    /// <summary>
    /// 高さのフォームクラス
    /// </summary>
    public class STEAMcubeHeight : STEAMcubeThreeColumnsForm {
        //リソース
        private ResourceManager rm_;
        // ログ用
        private LogOut log_;
        
        //画面用
        private ScreenControl sc_;
        // データベース用
        private STEAMcubeDatabase db_;
        // コマンド用インタフェースオブジェクト
        private STEAMcubeCommunication com_;

        /// <summary>
        /// rm_ is taken from the application attributes here, so app_ must already be usable when
        /// the constructor runs; db_ and com_ wait for designDisplay.
        /// </summary>
        public STEAMcubeHeight() {
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log_ = LogOut.GetInstance();
            // sc_ is the ScreenControl whose lists the rest of the class fills and reads.
            sc_ = this.GetInstance();
        }
        public override bool show() {
            return false;
        }
        public override bool designDisplay() {

            //画面上部
            db_ = (STEAMcubeDatabase)comStack_.db;
            // comStack_ serves both as the communication object and as the carrier of the database
            // used below.
            com_ = (STEAMcubeCommunication)comStack_;
            
            title_ = rm_.GetString("10433");

            this.GetInstance();
            ArrayList lst = new ArrayList();

            // ラベル
            sc_.LabelList[0] = new ColControl(true, true, 0, rm_.GetString("10463"), 0, null, false, "0", "", "", "", "", 0);

            // テキストボックス
            sc_.TextBoxList[1] = new ColControl(true, true, 0, "", 0, null, true, "1", rm_.GetString("10463"), "-30", "30", "", 0);

            // ラベル
            sc_.LabelList[15] = new ColControl(true, true, 0, rm_.GetString("10464"), 0, null, false, "0", "", "", "", "", 0);


            // Picture slot 0 is filled when the OS language is Japanese and slot 1 otherwise, so
            // only one of the two pictures is set.
            if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage())){
                sc_.PictureList[0] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            } else {
                sc_.PictureList[1] = new ColControl(true, true, 1, "", 0, null, false, "0", "", "", "", "", 0);
            }
            // コマンドボタン"セット"
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);

            // コマンドボタン"リード"
            sc_.CmdButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);

            // コマンドボタン"ドライブ"
            sc_.CmdButtonList[2] = new ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);

            // コマンドボタン"戻る"
            sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"), 0, null, false, "0", "", "", "", "", 0);

            // The list holds one ScreenControl, so the form has only page 0.
            lst.Add(sc_);
            alScreenObject = lst;

            page = 0;
            screenControl = (ScreenControl)alScreenObject[page];

            return false;
        }
        public override bool collectdata() {
            // When steamcube_height_reading is true, the device read is skipped and only the
            // stored height is shown and logged; when it is false, a fresh read is made first.
            return this.readCommand( db_.steamcube_height_reading );
        }
        public override int btnMenu_Click(int index) {
            return 0;
        }
        public override int btnCommand_Click(int index) {

            // Only the set command can return 2, and only after preCheck(0) passes; every other
            // path returns 0.
            int retStat = 0;
            switch (index) {
                //セット
                case 0:
                    if (this.preCheck(0) == 0) {
                        retStat = 2;
                    }
                    break;
                //リード
                case 1:
                    if (preCheck(1) == 0) {
                        // Reading goes ahead only when the box matches the stored height or the
                        // user confirms the question.
                        this.readCommand(false);
                    }
                    break;
                //ドライブ
                case 2:
                    this.sendData();
                    break;
                //戻る
                case 3:
                    nonVol();
                    break;
            }
            return retStat;
        }
        public override int selectChange(int index) {
            return 0;
        }

        /// <summary>
        /// マニュアルダウンロードを選択した場合の処理。
        /// </summary>
        public override void dispManual() {
            String path = getFilePath(Constant.DEVICE_STEAMcube);
            manualShow(path, STEAMcubeConstant.MANUAL_HEIGHT);
        }

        public override int btnHome_Click(int index) {
            // Home, summary, setting and view all call preCheck(0): 0 lets the move go on and 1
            // stops it.
            return preCheck(0);
        }

        public override int btnSummary_Click(int index) {
            return preCheck(0);
        }

        public override int btnSetting_Click(int index) {
            return preCheck(0);
        }

        public override int btnView_Click(int index) {
            return preCheck(0);
        }

        public override void setInputPadInfo(int index) {
        }

        /// <summary>
        ///  読込コマンド
        /// </summary>
        /// <param name="readFlag">フラグ</param>
        /// <returns>正常(true)、異常(false)。</returns>
        private bool readCommand( bool readFlag )
        {
            bool ret       = true;

            // 高さ読込の場合
            if ( !readFlag )
            {
                // The progress display surrounds only the device read, and it is closed after the
                // read whether that read succeeds or fails.
                comStack_.showProgress(1);
                ulong resCode;
                // 操作の高さ読込みを行います
                ret = com_.read_extspt_height(true, 1, out resCode);
                
                comStack_.closeProgress();
            }
            // 読込成功の場合
            if ( ret == true ) {
                // 画面に出力します
                setData();

                // ログ出力
                writeLog();
            }
            // On failure the text box keeps its old value and nothing is logged.
            return ret;
        }

        /// <summary>
        ///  駆動コマンド
        /// </summary>
        /// <returns>正常(true)、異常(false)。</returns>
        private bool sendData()
        {
            // ret stays true when the user declines, so a declined drive also reports success.
            bool ret = true;

            // メッセージ表示
            if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                
                // ログ出力
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10079"));
                // プログレスバー表示
                comStack_.showProgress(1);
                // The text box must hold text that double.Parse accepts in the current culture, or
                // the parse throws before any write is sent.
                ulong resCode;
                // 操作の高さ書込みを行います
                ret = com_.write_extspt_height(1, double.Parse(sc_.TextBoxList[1].Value), out resCode);
                
                // The text box is not refreshed after the write; a success only logs the values
                // currently on screen.
                comStack_.closeProgress();

                //ログ出力
                if (ret == true){
                    writeLog();
                }

            } else {
                // ログ出力
                log_.write_log(this.Title, rm_.GetString("10078") + ", " + rm_.GetString("10080"));
            }
            return ret;
        }

        /// <summary>
        ///  リード値 高さを表示する
        /// </summary>
        private void setData()
        {
            // 高さ
            sc_.TextBoxList[1].Value = db_.getHeightString();
        }

        /// <summary>
        ///  画面データをログ出力
        /// </summary>
        private void writeLog()
        {
            // The log line is the label 0 text, the trimmed box value and the label 15 text joined
            // by spaces; a box value of " 1.5" is logged as "1.5".
            string log = sc_.LabelList[0].Value + " " + sc_.TextBoxList[1].Value.Trim() + " " + sc_.LabelList[15].Value;
            // ログ出力
            log_.write_log(base.Title, log);

        }

        /// <summary>
        ///  テキストボックス値を入力チェックによる画面変更確認
        /// </summary>
        /// <param name="msgNo">問合せメッセージ</param>
        /// <returns>続行(0)、中止(1)。</returns>
        private int preCheck( int msgNo )
        {
            int ret = 0;
            bool flag = true;
            // The check is a plain string comparison with the database's formatted height, so
            // "1.5" against "1.50" counts as a change and brings up the question.
            string val = db_.getHeightString();

            if (val.Equals(sc_.TextBoxList[1].Value)){
                flag = false;
            }
            if ( flag )
            {
                ret = CheckMsg(msgNo);
            }
            return ret;
        }

        /// <summary>
        ///  メッセージボックスを生成し、戻りボタンにより処理する。
        /// </summary>
        /// <param name="msgNo">メッセージNo</param>
        /// <returns>はい(0)、いいえ(1)。</returns>
        private int CheckMsg( int msgNo )
        {
            int ret             = 0;
            string message      = "";

            // msgNo 0 is used by the set and navigation paths and 1 by the read path; any other
            // value leaves the message empty.
            switch (msgNo){
                case 0:{
                        message = rm_.GetString("10165");
                        break;
                    }
                case 1: {
                        message = rm_.GetString("10341");
                        break;
                    }
            }

            // A Yes answer is logged with one suffix and returns 0; any other answer is logged
            // with the other suffix and returns 1.
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                log_.write_log(this.title_, message + ", " + rm_.GetString("10079"));
            }
            else {
                log_.write_log(this.title_, message + ", " + rm_.GetString("10080"));
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        ///  バックボタン押下時の前処理チェック
        /// </summary>
        /// <returns>0</returns>
        public override int checkBack()
        {
            return 0;
        }

        /// <summary>
        /// 差圧入力モードを設定する。
        /// </summary>
        /// <param name="input">入力値</param>
        public override bool setDPInputMode( double input) {

            // This screen has no pressure input modes or calibration mode, so these overrides only
            // report success.
            return true;
        }

        /// <summary>
        /// 静圧入力モードを設定する。
        /// </summary>
        /// <param name="input">入力値</param>
        public override bool setPPInputMode( double input) {
            return true;
        }

        /// <summary>
        /// 校正モードをクリアする。
        /// </summary>
        public override int clearCalibMode() {

            return 0;
        }
    }
}
