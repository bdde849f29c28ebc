/*
 * Drives a screen that shows the ID held in comStack_.db, reads it from a tag, and writes an
 * edited value back. designDisplay lays out one mid row and the command buttons. cmdButton_Click
 * sends button 0 to leave, button 1 to read, and button 2 to validate and write. Reading and
 * writing each wrap a comStack_ call in showProgress/closeProgress and, on success, call setData
 * to copy db.id into mid row 1 and log it. preCheck compares that row with db.id, so leaving or
 * re-reading after an unsaved edit asks for confirmation first.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.MAGNEW.form
{   
    /// <summary>
    /// MAGNEW用タグクラス
    /// </summary>
    public class MAGNEWTag : SeparateSetting
    {
        /// <summary>
        /// Resource strings for the title, messages and button captions, looked up by numeric keys.
        /// </summary>
        ResourceManager rm;
        private LogOut log;

        public MAGNEWTag()
        {
            // Every later GetString call depends on rm being taken from the app_ attribute store
            // here.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }
        /// <summary>
        /// 分かれていた画面情報を１つの情報へ統合したもの
        /// *********** 勝手に画面を表示する必要はない
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }
        /// <summary>
        /// ボタンが押されたとき
        /// </summary>
        /// <param name="index">ボタン位置</param>
        /// <returns></returns>
        public override int cmdButton_Click(int index)
        {
            // The index is the command button position, whose captions come from cmdButton_ in
            // designDisplay; index 3 has no case and just returns 0.
            switch(index)
            {
                case 0:
                    // Returns 1 only after prevMenu, and only when preCheck returns 0; every other
                    // path returns 0.
                    if (preCheck(0) == 0)
                    {
                        prevMenu();
                        return 1;
                    }
                    break;

                // A read overwrites the mid row, so an edited ID is first confirmed with message
                // 1.
                case 1:
                    if (preCheck(1) == 0)
                    {
                        collectdata1();
                    }
                    break;

                case 2:
                    if (checkInput())
                    {
                        // The value is upper-cased and trimmed again here because checkInput only
                        // validated an upper-cased, trimmed copy, so the written value is the one
                        // that was validated.
                        writeTag(getMidValue(1).ToUpper().Trim());
                    }
                    break;
            }
            return 0;
        }
        /// <summary>
        /// 中段のボタンが押されたとき
        /// </summary>
        /// <param name="index">ボタン位置</param>
        /// <returns></returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }
        /// <summary>
        /// 中段のコンボボックスが押されたとき
        /// </summary>
        /// <param name="index">ボタン位置</param>
        /// <returns></returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// 右上のボタンが押されたとき
        /// </summary>
        /// <param name="index">ボタン位置</param>
        /// <returns></returns>
        public override int rightButton_Click(int index)
        {
            return 0;
        }
        /// <summary>
        /// 右上のコンボボックスが押されたとき
        /// </summary>
        /// <param name="index">ボタン位置</param>
        /// <returns></returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;
        }
        /// <summary>
        /// Home, setting, summary and view all return preCheck's result directly, so navigation
        /// waits on the user confirming that an edited ID may be dropped.
        /// </summary>
        public override int btnHome_Click(int index)
        {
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
        /// 情報を表示する
        /// </summary>
        private void setData()
        {
            SfnDatabase db = comStack_.db;
            FLP plcData = new FLP();

            // db.id is shown with trailing blanks removed; preCheck compares against the same
            // TrimEnd form, so an unchanged ID raises no prompt.
            setMidValue(1, db.id.TrimEnd());

            writeLog();

        }
        /// <summary>
        /// データ更新
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            // Refreshes the row from db without touching the device.
            setData();
            return true;
        }
        /// <summary>
        /// データ読み込み
        /// </summary>
        /// <returns></returns>
        private bool collectdata1()
        {
            bool ret = false;
            MAGNEWDatabase db = (MAGNEWDatabase)comStack_.db;



            ulong flag;
            comStack_.showProgress(CommStack.PATTERN_TAG);
            // Mode 1 reads only the ID and mode 0 reads the basic database; any other mode skips
            // the device and counts as success, so setData still shows what db already holds.
            switch (comStack_.Mode)
            {
                case 1:
                    if (comStack_.readId(true, CommStack.PATTERN_TAG, out  flag))
                    {
                        ret = true;
                    }
                    break;

                case 0:
                    if (comStack_.readBasicDatabase(true, CommStack.PATTERN_TAG, out flag))
                    {
                        ret = true;
                    }
                    break;

                default:
                    ret = true;
                    break;
            }
            // Progress is closed whether the read succeeded or not, before the display is updated.
            comStack_.closeProgress();

		    if(ret) 
			{
			    setData();
            }
        
            return ret;
        }
        /// <summary>
        /// 表示するページのデザインを決める
        /// １段目はラベルのみで別セクションにて処理するためここでは扱わない
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10054");

            // One mid row is created, with a text value column and a label column.
            createRows(1, "", RowSetting.ColControl.DataType.text, RowSetting.ColControl.DataType.label);

            //中段。作業ID用にラベルと入力フィールドをつけて全幅表示
            setTitle(0, rm.GetString("10084"));
            setTitle(2, rm.GetString("10294"));
            setTitle(3, rm.GetString("10295"));
            setTitle(4, rm.GetString("10333"));
            setTitle(5, rm.GetString("10334"));

            // Appending "" turns a null from GetString into an empty caption; the fourth button
            // has no caption.
            cmdButton_ = new string[] { rm.GetString("10038") + "", rm.GetString("10039") + "", rm.GetString("10040") + "", "" };

            return false;
        }
        /// <summary>
        /// タグへの書き込み処理
        /// </summary>
        /// <param name="id"></param>
        private void writeTag(string id)
        {
            // The second button is the default, so the write needs an explicit Yes.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                comStack_.showProgress(CommStack.PATTERN_TAG);
                ulong flag;
                comStack_.writeId(CommStack.PATTERN_TAG, id, out flag);
                comStack_.closeProgress();

                // The row is refreshed from db only when writeId reports EXEC_COMPLETE.
                if (flag == CommStack.EXEC_COMPLETE)
                {
                    setData();
                    return;
                }
            }
            else
            {
                log.write_log(this.Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
            }
        }
        /// <summary>
        /// 入力前チェック。IDが変更されているかどうかで判断
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int preCheck(int msgNo)
        {
            int ret = CommStack.EXEC_COMPLETE;
            SfnDatabase db = comStack_.db;
            // Only the stored ID is trimmed, so trailing spaces typed by the user count as a
            // change: db.id "AB  " is shown as "AB", and typing "AB " prompts.
            if (!db.id.TrimEnd().Equals(getMidValue(1)))
            {
                ret = CheckMsg(msgNo);
            }
            return ret;
        }
        /// <summary>
        /// 入力前チェック。ただし、設定した項目がデータ変更されているか
        /// </summary>
        /// <param name="msgNo"></param>
        /// <returns></returns>
        private int CheckMsg(int msgNo)
        {
            int ret = CommStack.EXEC_COMPLETE;
            string message = "";
            // A msgNo other than 0 or 1 leaves the message empty.
            switch (msgNo)
            {
                case 0:
                    message = rm.GetString("10165");
                    break;
                case 1:
                    message = rm.GetString("10341");
                    break;
            }

            // Yes keeps EXEC_COMPLETE; any other answer gives EXEC_ERROR, and either way the
            // choice is logged.
            if (CommonCommand.QuestionMessage(message, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, message + ", " + rm.GetString("10079"));
            }
            else
            {
                ret = CommStack.EXEC_ERROR;
                log.write_log(title_, message + ", " + rm.GetString("10080"));
            }

            return ret;
        }
        /// <summary>
        /// 入力データチェック
        /// </summary>
        /// <returns></returns>
        private bool checkInput()
        {
            bool ret = false;

            string msg = "";
            // Validation runs on an upper-cased, trimmed copy of row 1.
            string str = getMidValue(1).ToUpper().Trim();

            // The limit is 8 bytes in the StringUtil.encode() encoding, not 8 characters, so a
            // character that encodes to several bytes uses up more of it.
            if (StringUtil.encode().GetByteCount(str) > 8)
            {
                msg = rm.GetString("10264");
            }
            else
            {
                string errorChar = null;
                // Reached only when the length fits; a failure selects message 10257.
                if (!Check.checkHankakuEisu(str, out errorChar))
                {
                    msg = rm.GetString("10257");
                }
                else
                {
                    ret = true;
                }

            }
            // Whichever message was chosen is shown once and logged.
            if (!ret)
            {
                CommonCommand.ErrorMessage(msg, "");
                log.write_log(this.Title, msg + ", " + rm.GetString("10232"));
            }

            return ret;
        }
        /// <summary>
        /// 画面に対するマニュアル表示処理
        /// </summary>
        public override void dispManual()
        {
            // The manual file path is resolved for this device, then opened at the tag section.
            string fileName = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
            manualShow(fileName, MAGNEWConstant.MANUAL_TAG);
        }
        /// <summary>
        /// 表示内容をログに出力する
        /// </summary>
        private void writeLog()
        {
            // Logs the caption and current value of mid row 1.
            log.write_log(this.Title, getMidLabelCaption(1) + " " + getMidValue(1));
        }
        /// <summary>
        /// 周期更新
        /// </summary>
        public override void timerRenew()
        {

        }
    }
}
