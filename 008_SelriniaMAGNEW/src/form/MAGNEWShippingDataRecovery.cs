/*
 * Sends the device's shipping-data recovery command after two confirmations. designDisplay takes
 * com_ from comStack_ and builds one page with three explanatory labels and a button. Menu index 0
 * runs sendData, which asks an OK/Cancel question and then a Yes/No question, sends the command
 * inside a progress display, waits SLEEP_TIME milliseconds and reports success. btnMenu_Click
 * returns 2 only when the command succeeds, while command index 0 returns 2 without contacting the
 * device. collectdata, show, selectChange and the footer handlers do no work and return fixed
 * values.
 */
using System;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form{

    /// <summary>
    /// MAGNEWShippingDataRecoveryの概要の説明です。
    /// </summary>
    public class MAGNEWShippingDataRecovery : MAGNEWPnlChildMenuForm
    {
        /// <summary>
        /// Resource strings by key, taken from the application's attribute store in the
        /// constructor.
        /// </summary>
        private ResourceManager rm_;
        /// <summary>
        /// Shared logger. Confirmation answers and the completion message are written through it
        /// under title_.
        /// </summary>
        private Selrinia.Comm.SFCabst.LogOut log_;
        /// <summary>
        /// Screen control filled in designDisplay. No other method here reads it.
        /// </summary>
        private MAGNEWForm.ScreenControl sc_;
        /// <summary>
        /// Device-specific communication object, assigned only in designDisplay. sendData therefore
        /// depends on designDisplay having run first.
        /// </summary>
        MAGNEWCommunication com_;

        /// <summary>
        /// 画面情報表示用リソースキー
        /// </summary>
        private static readonly string RESOURCE_NO_TITLE = "30017";
        /// <summary>
        /// Keys for the three explanatory labels placed on the page.
        /// </summary>
        private static readonly string RESOURCE_NO_MSG1 = "30103";
        private static readonly string RESOURCE_NO_MSG2 = "30104";
        private static readonly string RESOURCE_NO_MSG3 = "30105";
        /// <summary>
        /// Keys for sendData's first prompt, second prompt and completion message, in that order.
        /// </summary>
        private static readonly string RESOURCE_NO_CHK_MSG1 = "30106";
        private static readonly string RESOURCE_NO_CHK_MSG2 = "30107";
        private static readonly string RESOURCE_NO_CHK_MSG3 = "30108";
        //sleep時間
        private static readonly int SLEEP_TIME =  8000;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MAGNEWShippingDataRecovery()
        {
            string root = Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG;
            // The cast assumes the attribute stored under this key is a ResourceManager.
            rm_ = (ResourceManager)app_.getAttribute(root);

            // The screen control comes from the base class here, and its lists are filled in
            // designDisplay.
            sc_ = GetInstance();
            // Create the screen control

            log_ = Selrinia.Comm.SFCabst.LogOut.GetInstance();
        }

        /// <summary>
        /// 出荷時設定データ回復フォーム画面設定情報
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            com_ = (MAGNEWCommunication)comStack_;

            // Holds the single page that becomes alScreenObject.
            System.Collections.ArrayList arraylist = new System.Collections.ArrayList();	// Create the Array List
            // Every caption is looked up in rm_ by key. ResourceManager.GetString returns null for
            // a key it does not contain.
            title_ = rm_.GetString(RESOURCE_NO_TITLE);     // タイトル

            //ボタンの設定
            sc_.ButtonList[0] = new MAGNEWForm.ColControl(
                true,                               // Enable
                true,                               // Visible
                1,                                      // Type
                rm_.GetString("30282"),       // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //ラベルの設定
            sc_.LabelList[1] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                rm_.GetString(RESOURCE_NO_MSG1),	        // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );
            //ラベルの設定
            sc_.LabelList[2] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                rm_.GetString(RESOURCE_NO_MSG2),	        // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );
            //ラベルの設定
            sc_.LabelList[3] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                0,                                    // Type
                rm_.GetString(RESOURCE_NO_MSG3),	        // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            //ボタンの設定（Execute）
            sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(
                true,                              // Enable
                true,                               // Visible
                1,                               // Type
                rm_.GetString("10038"),       // Label
                0,                                  // Need
                null,                               // ValCheck
                false,                              // Value
                "0",                               // ItemCount
                String.Empty,                               // InStr
                String.Empty,                               // MaXValue
                String.Empty,                               // MiNValue
                String.Empty,                               // FilePath
                0                                   // Position
                );

            arraylist.Add(sc_);			                            // Put the controls to the arraylist

            // alScreenObject, page and screenControl are set together, so screenControl is page 0,
            // the only page.
            alScreenObject = arraylist;                             // Put the arraylist to the array
            page = 0;                                               // First page
            screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page]; // Screen Control
            // Every path through this method returns false.
            return(false);
        }

        /// <summary>
        /// データ収集処理
        /// </summary>
        /// <returns>なし</returns>
        public override bool collectdata()
        {
            // No device data is read for this screen, so the method returns true without any
            // communication.
            return true;
        }

        /// <summary>
        /// データ表示処理
        /// </summary>
        /// <returns>なし</returns>
        public override bool show()
        {
            return(false);
        }

        //遷移先画面表示メソッド
        public override int selectChange(int index)
        {
            // There is no navigation from this screen, so 0 is returned for every index.
            return(0);

        }
        /// <summary>
        /// メニューボタンクリック
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            // ret becomes 2 only if sendData returned true; any other index or outcome returns 0.
            int ret = 0;
            bool state = false;

            switch (index)
            {
                //ボタンの設定（Execute）
                case 0:
                    //データを送信する
                    state = sendData();
                    break;
            }
            // state is true only when both prompts were accepted and the recovery command
            // succeeded.
            if (state)
            {
                ret = 2;
            }
            return (ret);
        }
        /// <summary>
        /// ファンクションボタン処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCommand_Click(int index)
        {
            int ret = 0;

            switch (index)
            {
                //ボタンの設定（Execute）
                case 0:
                    // Returns 2 at once, without prompting or sending anything. The recovery
                    // command itself is sent only from btnMenu_Click.
                    ret = 2;
                    break;
            }

            return (ret);
        }
        /// <summary>
        /// マニュアル画面表示メソッド
        /// </summary>
        /// <returns></returns>
        public override void dispManual()
        {
            // The manual location is resolved for this device family before the screen-specific
            // manual name is passed on.
            string path = this.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            //各画面に対応したMANUAL名を渡す。
            manualShow(path, MAGNEWConstant.MANUAL_SHIPPINGDATARECOVERY);
        }

        /// <summary>
        /// HOMEフッター処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnHome_Click(int index)
        {
            // The footer buttons return 0 without any check, because this screen holds no edited
            // value to confirm.
            return (0);
        }

        /// <summary>
        /// SUMMARYフッター処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSummary_Click(int index)
        {
            return (0);
        }

        /// <summary>
        /// SETTINGフッター処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSetting_Click(int index)
        {
            return (0);
        }

        /// <summary>
        /// VIEWフッター処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnView_Click(int index)
        {
            return (0);
        }
        #region プライベート関数

        /// <summary>
        /// 出荷時設定データ回復の実行
        /// </summary>
        private bool sendData()
        {
            // isContinue is reused at each stage, so its final value is true only if every stage
            // passed.
            bool isContinue = false;
            string message = "";
            // 出荷時設定データ回復の実行確認
            isContinue = showMessageBoxOkCancel(RESOURCE_NO_CHK_MSG1);

            //本当に実行していいのかの判断
            if (isContinue)
            {
                //出荷時設定データ回復の実行の確認2
                isContinue = showMessageBoxYesNo(RESOURCE_NO_CHK_MSG2);

                //実行してよいならここを実行
                if (isContinue)
                {
                    // The progress display is sized for the single command sent below.
                    comStack_.showProgress(1);	// プログレス開始
                    //出荷時設定データ回復用のコマンド送信
                    ulong err = 0;
                    // err receives a device error code that is not examined. Only the boolean
                    // result decides what happens next.
                    isContinue = com_.shipping_data_recovery(1, out err);
                    if (isContinue)
                    {
                        // SLEEP_TIME is 8000, so the calling thread blocks for 8 seconds after a
                        // successful command while the progress display stays open.
                        Thread.Sleep(SLEEP_TIME);
                    }
                    // Progress closes whether the command succeeded or failed.
                    comStack_.closeProgress();

                    // The completion message and its log entry appear only on success. A failed
                    // command returns false with no message or log from this method.
                    if (isContinue)
                    {
                        message = rm_.GetString(RESOURCE_NO_CHK_MSG3);
                        CommonCommand.InformationMessage(message, "");
                        log_.write_log(title_, message + ", " + rm_.GetString("10079"));
                    }
                }
            }
            return isContinue;
        }

        /// <summary>
        /// ok cancel メッセージ表示
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool showMessageBoxOkCancel(string val)
        {
            bool ret = false;
            // val is a resource key, not the text itself.
            string message = rm_.GetString(val);

            // The dialog uses OK/Cancel buttons with an information icon and the second button as
            // default. The answer is logged with resource 30286 for OK and 30287 otherwise, unlike
            // the 10079/10080 texts used for Yes/No prompts.
            if (CommonCommand.QuestionMessage(message, ""
                ,MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)
                == DialogResult.OK)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("30286"));
                ret = true;
            }
            else
            {
                log_.write_log(title_, message + ", " + rm_.GetString("30287"));
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// YESNO メッセージ表示
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool showMessageBoxYesNo(string val)
        {
            // Returns true only for Yes. The answer is logged with resource 10079 for Yes and
            // 10080 otherwise.
            bool ret = false;
            string message = rm_.GetString(val);

            //出荷時設定データ回復の実行確認
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2)
            == DialogResult.Yes)
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10079"));
                ret = true;
            }
            else
            {
                log_.write_log(title_, message + ", " + rm_.GetString("10080"));
                ret = false;
            }

            return ret;
        }
        #endregion
    }
}
