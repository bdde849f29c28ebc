/*
 * Lets the user view and change a device's user tag, which is shown as middle value 1 and compared
 * with the id held in comStack_.db. Whenever the two differ, leaving the screen or reloading first
 * asks the user to confirm discarding the edit. Reloading reads the id from the device and puts it
 * back on screen. Setting validates the entry (at most 8 encoded bytes, half-width alphanumerics
 * only) and, after the user confirms, writes it to the device and redisplays the database id. Each
 * confirmation answer and each displayed value goes to the shared log instance.
 */
using System;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

using System.Windows.Forms;
using System.Resources;

namespace Selrinia.SLX.form
{
    public class SLXTAG : SeparateSetting
    {
        /// <summary>
        /// rm supplies all screen texts and message strings, and log is the shared LogOut instance
        /// used by every method here.
        /// </summary>
        ResourceManager rm;
        LogOut log;

        public SLXTAG()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// ﾎﾞﾀﾝ操作時の動作を行います。
        /// </summary>
        /// <param name="index">ボタンインデックス。</param>
        /// <returns>非使用。</returns>
        public override int cmdButton_Click(int index)
        {
            // The method returns 1 only when the back button actually leaves the screen. Every
            // other path, including a declined confirmation, returns 0.
            switch (index)        // ボタンインデックス
            {
                case 0:			// 戻る
                    // preCheck returns 0 when the entry matches the database id or the user agrees
                    // to discard it. Only then does navigation or reload go ahead.
                    if (preCheck(0) == 0)
                    {
                        base.prevMenu();
                        return 1;
                    }
                    break;
                
                case 1:			// 最新データ
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;

                case 2:			// 入力値設定
                    // The entry is validated before writing, and its uppercased, trimmed form is
                    // sent to the device.
                    if (checkInput())
                    {
                        writeTag(getMidValue(1).ToUpper().Trim());
                    }
                    break;
            }
            
            return 0;
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int midButton_Click(int index)
        {
            return 0;       // 使用しない
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;       // 使用しない
        }

        public override int rightButton_Click(int index)
        {
            // Only index 3 triggers anything, a call to show(). Every index returns 0.
            switch (index)  // ボタンインデックス
            {
                case 3:     // SEARCH
                    show();
                    break;
            }

            return 0;       // 使用しない
        }

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;       // 使用しない
        }

        public override int btnHome_Click(int index)
        {
            // Each of the four navigation handlers returns preCheck(0). The result is 1 only when
            // the entry differs from the database id and the user does not answer Yes to the
            // discard question.
            return preCheck(0);
        }

        public override int btnSetting_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnSummary_Click(int index)
        {
            return preCheck(0);
        }

        public override int btnView_Click(int index)
        {
            return preCheck(0);
        }

        /// <summary>
        /// 画面にデータをセットする。
        /// </summary>
        private void DataSet()
        {
            // Row 1 gets the database id with trailing spaces removed, the same trimming preCheck
            // applies. Right after this call, the entry matches the form it is compared against.
            SfnDatabase db = comStack_.db;
            FLP flp = new FLP();

            base.setMidValue(1, db.id.TrimEnd());
            writeLog();
        }

        public override bool collectdata()
        {
            // This only redisplays the id already in the database; unlike collectdata1, no device
            // read happens here.
            DataSet();

            return true;
        }

        /// <summary>
        /// 通信バッファに設定データ取得要求コマンドを送信する。
        /// </summary>
        /// <returns>正常時true、異常時falseを返却する。</returns>
        private bool collectdata1()
        {
            bool rtn = true;
            SLXDatabase db = (SLXDatabase)comStack_.db;
            int Mode = comStack_.Mode;

            // The progress display closes whether or not readId succeeded. The screen is refreshed
            // only on success, so a failed read leaves the user's entry in place.
            comStack_.showProgress(1);

            // バッファNO.0	形名表示指令取込要求[26]
            ulong errcode;
            if (!comStack_.readId(true, 1, out errcode))
            {
                rtn = false;
            }

            comStack_.closeProgress();

            // メインメニュー画面データセット
            if (rtn)
            {
                DataSet();
            }

            return rtn;
        }

        /// <summary>
        /// 画面表定義書に従い画面描画を行います。
        /// </summary>
        /// <returns>falseを返却します。</returns>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10054");						// 情報

            // 対象情報
            createRows(1, "", RowSetting.ColControl.DataType.text, RowSetting.ColControl.DataType.label);

            // 型式
            base.setTitle(0, rm.GetString("10084"));                 // ユーザタグ

            // MINフラグ
            base.setTitle(2, rm.GetString("10294"));                // ＭＩＮフラグ                               
            base.setTitle(3, rm.GetString("10295"));                // ＭＩＮ値

            // MAXフラグ                               
            base.setTitle(4, rm.GetString("10333"));                // ＭＡＸフラグ
            base.setTitle(5, rm.GetString("10334"));                // ＭＡＸ値

            // ｺﾏﾝﾄﾞﾎﾞﾀﾝ
            cmdButton_ = new string[] { rm.GetString("10038"), rm.GetString("10039"), rm.GetString("10040"), "" };

            return false;
        }

        /// <summary>
        /// タグを書込む。
        /// </summary>
        /// <param name="id"></param>
        private void writeTag(string id)
        {
            // The write happens only after the user answers Yes. Both answers are logged together
            // with the prompt text.
            DialogResult retValue = CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2);           // 記憶スイッチを押してください
            if (retValue == DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(1);

                // バッファNO.0	形名表示指令取込要求[21]
                ulong errcode;
                // Success is judged by errcode alone. On 0 the screen is refreshed from the
                // database id; on any other code the entry stays as typed.
                comStack_.writeId(1, id, out errcode);
                comStack_.closeProgress();
                if (errcode == 0)
                {
                    DataSet();
                    return;
                }
            }
            else
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// プラグが同じと成るかチェックする
        /// </summary>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            int result = 0;

            SfnDatabase db = comStack_.db;
            // For example, database id "TAG1    " trims to "TAG1", so an entry of "TAG1" returns 0
            // without asking. "TAG2", or "tag1" since the match is case-sensitive, leads to the
            // confirmation.
            if (db.id.TrimEnd().Equals(getMidValue(1)))
            {
                return result;
            }

            result = CheckMsg(msgNo);

            return result;
        }


        /// <summary>
        /// 確認ﾒｯｾｰｼﾞを表示する
        /// </summary>
        private int CheckMsg(int msgNo)
        {
            int result = 0;
            string message = "";
            // msgNo 0 selects the leave-screen question and 1 selects the reload question. Any
            // other value leaves the message empty but still shows the dialog.
            switch (msgNo)
            {
                case 0:// 戻る前確認
                    message = rm.GetString("10165");
                    break;
                case 1://最新データ前確認
                    message = rm.GetString("10341");
                    break;
            }

            // Yes returns 0 and any other answer returns 1. The message is logged together with
            // the text of the chosen answer.
            DialogResult retValue = CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2);           // 対象が異なります。データを破棄しますか？
            if (retValue == DialogResult.Yes)
            {
                log.write_log(title_, message + ", " + rm.GetString("10079"));         // はい
            }
            else
            {
                result = 1;
                log.write_log(title_, message + ", " + rm.GetString("10080"));         // いいえ
            }

            return result;
        }

        /// <summary>
        /// 入力チェックを行う。
        /// </summary>
        /// <returns>ﾁｪｯｸ OKの場合 true</returns>
        private bool checkInput()
        {
            bool result = false;
            string message = "";            // エラーメッセージ
            // Validation runs on the trimmed, uppercased value, the same value that is written.
            string Value = getMidValue(1).ToUpper().Trim();          // ﾕｰｻﾞﾀｸﾞ
            string invalidChars = null;

            // The limit counts encoded bytes, not characters, so a character that encodes to more
            // than one byte uses up more of the 8. For example, "ABCDEFGH" passes while
            // "ABCDEFGHI" fails.
            if (StringUtil.encode().GetByteCount(Value) > 8)        // ８文字越えの場合
            {
                message = rm.GetString("10264");

            }
            else if (!Check.checkHankakuEisu(Value, out invalidChars))      // 半角英数のみのﾁｪｯｸ
            {
                message = rm.GetString("10257");

            }
            else
            {
                result = true;
            }

            if (!result)
            {
                // Only the first failing rule is reported. Its message is shown and then logged
                // with a fixed resource suffix.
                CommonCommand.ErrorMessage(message, "");   // エラーメッセージ
                log.write_log(Title, message + ", " + rm.GetString("10232"));
            }

            return result;
        }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            String filename = getFilePath(Constant.DEVICE_SLX);
            manualShow(filename, Constant.MANUAL_TAG);
        }

        /// <summary>
        /// Log出力
        /// </summary>
        private void writeLog()
        {
            // set to log
            log.write_log(Title, this.getMidLabelCaption(1) + " " + this.getMidValue(1));
        }

        public override void timerRenew()
        {
        }
    }
}
