/*
 * Builds a menu screen with two correction choices plus close and write commands, and routes each
 * press either to a Yes/No confirmation that stores the next form in the session or to the
 * inherited write routine. The constructor must run first: it fetches the resource manager, logger
 * and session and takes a fresh, all-hidden ScreenControl from GetInstance. designDisplay then
 * edits that object in place and publishes it as the only page. The button handlers return 0 when
 * nothing is chosen, 1 after the next form has been stored in the session, and 2 for command
 * button 0.
 */
using System.Text;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.STEAMcube.form
{
    public class STEAMcubeCorrect : STEAMcubeThreeColumnsForm
    {

        #region フィールド
        /// <summary>
        /// Every caption, the title and both log strings in CheckMsg are looked up by numeric key
        /// through this manager.
        /// </summary>
        private ResourceManager rm_;    // 文字列取得用
        LogOut log_;                    // ログ出力用
        SessionContext session_;        // 画面遷移用

        /// <summary>
        /// Holds the ScreenControl built by GetInstance; designDisplay overwrites only a few of its
        /// slots, so the rest keep their hidden defaults.
        /// </summary>
        STEAMcubeForm.ScreenControl sc_;        // 画面情報
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary> 
        public STEAMcubeCorrect()
        {
            // rm_ must be set before designDisplay or CheckMsg runs, because both read strings
            // through it.
            rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            log_ = LogOut.GetInstance();

            session_ = app_.getSession();

            // GetInstance builds a new object on each call, so the control settings edited here
            // belong to this form alone.
            sc_ = GetInstance();
        }
        #endregion

        #region 画面表示
        /// <summary>
        ///画面表示
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }
        #endregion

        #region 画面制御初期化
        /// <summary>
        /// 画面制御初期化
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            bool ret = true;

            // title_ is also the log category used by CheckMsg, so it has to be set before any
            // button event is handled.
            title_ = rm_.GetString("10065");                // 画面名

            // Only slots 0 and 1 of ButtonList and slots 0 and 3 of CmdButtonList are replaced
            // below. Each new entry is visible and enabled, aligned 1, with input mode "0" and a
            // resource caption; every other slot keeps the hidden default from GetInstance.
            ArrayList alScreenObject = new ArrayList();
            //// ボタン設定 ////
            sc_.ButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10435"),
                0, null, false, "0", "", "", "", "", 0f);     // サニー用補正
            sc_.ButtonList[1] = new ColControl(true, true, 1, rm_.GetString("10436"),
                0, null, false, "0", "", "", "", "", 0f);    // レイニー用補正
            //// コマンドボタン設定 ////
            sc_.CmdButtonList[0] = new ColControl(true, true, 1, rm_.GetString("10038"),
                0, null, false, "0", "", "", "", "", 0f);    // 閉じる
            // Slot 3 is the last valid index here, since GetInstance sizes CmdButtonList to 4
            // entries.
            sc_.CmdButtonList[3] = new ColControl(true, true, 1, rm_.GetString("10041"),
                0, null, false, "0", "", "", "", "", 0f);    // 書き込み

            // The list holds one page, so page is set to 0 and screenControl ends up referring to
            // the same sc_ object that was just edited.
            alScreenObject.Add(sc_);
            this.alScreenObject = alScreenObject;
            this.page = 0;
            screenControl = (ScreenControl)alScreenObject[page];

            return ret;
        }
        #endregion

        #region 画面情報収集
        /// <summary>
        /// 画面情報収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            return true;
        }

        #endregion

        #region ボタンイベント用メソッド
        /// <summary>
        /// ボタンイベント
        /// </summary>
        /// <param name="index">操作ボタン</param>
        /// <returns>遷移先</returns>
        public override int btnMenu_Click(int index)
        {
            int ret = 0;

            // Indices 0 and 1 match the two ButtonList slots filled in designDisplay; any other
            // index returns 0 without showing a dialog.
            switch (index)
            {
                case 0: //サニー用補正
                    // CheckMsg returns 0 only for Yes; on any other answer no session attribute is
                    // written and ret stays 0.
                    if (CheckMsg(rm_.GetString("10511")) == 0)
                    {
                        nextDPMenu();
                        // 1 is returned only after the session attribute naming the next form has
                        // been set.
                        ret = 1;
                    }
                    break;
                case 1: // レイニー用補正
                    if (CheckMsg(rm_.GetString("10512")) == 0)
                    {
                        nextPPMenu();
                        ret = 1;
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// コマンドボタンイベント
        /// </summary>
        /// <param name="index">操作ボタン</param>
        /// <returns>遷移先</returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            switch (index)
            {
                case 0:
                    // Command slot 0 returns 2 without touching the session; any index other than
                    // 0 and 3 returns 0.
                    ret = 2;
                    break;
                case 3: // 不揮発性メモリに書き込む
                    // nonVol is inherited; ret stays 0 whatever it does.
                    nonVol();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 選択変更イベント
        /// </summary>
        /// <param name="index">操作テキストボックス</param>
        /// <returns>ここでは常に0</returns>
        public override int selectChange(int index)
        {

            return 0;

        }


        /// <summary>
        /// 取扱説明書
        /// </summary>
        /// <returns></returns>
        public override void dispManual()
        {
            string filePath = this.getFilePath(Constant.DEVICE_STEAMcube);
            // The manual location is resolved for the STEAMcube device constant and then opened
            // with the calibration manual constant.
            this.manualShow(filePath, STEAMcubeConstant.MANUAL_CALIBRATION);
        }

        /// <summary>
        /// 戻る
        /// </summary>
        /// <returns></returns>
        public override int checkBack()
        {
            return 0;
        }

        public override bool setDPInputMode(double input)
        {
            return true;
        }

        public override bool setPPInputMode(double input)
        {
            return true;
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {

            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 入力パッドの情報を設定
        /// </summary>
        /// <param name="index">操作イベント</param>
        public override void setInputPadInfo(int index)
        {
        }
        #endregion

        #region その他メソッド
        /// <summary>
        /// サニー用補正へ遷移
        /// </summary>
        private void nextDPMenu()
        {
            // nextDPMenu and nextPPMenu write the same session key, so whichever runs last decides
            // the next form.
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDPCalibration);
        }

        /// <summary>
        /// レイニー用補正へ遷移
        /// </summary>
        private void nextPPMenu()
        {
            session_.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPPCalibration);
        }

        /// <summary>
        /// メッセージボックスを表示し、Yesを押した場合0を返す
        /// </summary>
        /// <param name="msg">表示メッセージ</param>
        /// <returns>0：Yes 1:Yes以外</returns>
        private int CheckMsg(
            string msg
            )
        {
            // Every answer is logged under title_ as the message followed by one resource string
            // for Yes and a different one for any other DialogResult, which yields 1.
            int ret = 0;

            //メッセージボックス表示
            if (CommonCommand.QuestionMessage(msg
                , "", System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
            {
                ret = 1;
                log_.write_log(title_, msg + ", " + rm_.GetString("10080"));
            }
            else
            {
                log_.write_log(title_, msg + ", " + rm_.GetString("10079"));
            }

            return ret;
        }
        #endregion

        public override int clearCalibMode()
        {
            return 0;
        }
    }
}
