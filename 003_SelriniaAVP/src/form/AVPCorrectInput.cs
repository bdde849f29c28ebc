/*
 * Runs a two-point input correction on the device at 4 mA and at 20 mA, then shows the measured
 * input as mA and as percent. btnMenu_Click sends menu 1 and menu 2 to confirmation flows that
 * call command_correct_input repeatedly until it stops answering retry. The attempt counter lives
 * in the retry field, and each flow resets it to zero before its loop. After a completed
 * correction the user may read the input back; collectdata2 does this read, and menu 13 also calls
 * it directly. It stores both readings only when both reads succeed and passes them through the
 * database formatters into two display labels.
 */
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
    public class AVPCorrectInput : CorrectForm
    {
        /// <summary>
        /// Upper bound on attempts in one correction run. command_correct_input reports timeout
        /// once the retry field reaches it, and the same value is passed to showProgress.
        /// </summary>
        private const int COMMANDRETRY_COUNT = 10;

        /// <summary>
        /// Command selectors handed to command_correct_input; any other value sends nothing and
        /// yields error.
        /// </summary>
        private const int COMMAND_4MA = 1;
        private const int COMMAND_20MA = 2;
        /// <summary>
        /// Outcome codes that command_correct_input returns as int. The retry code only drives the
        /// do-while loops in the callers, so it never reaches their switch statements.
        /// </summary>
        private enum CommandRtnCode
        {
            complete = 0,
            timeout = 1,
            retry = 2,
            error = 3,
        };

        private ResourceManager rm;
        private LogOut log;
        private SessionContext session;

        /// <summary>
        /// Attempts made in the current run. It rises by one on each command_correct_input call and
        /// is reset by btnMenuClick1 and btnMenuClick2. Without the reset, a run after a timeout
        /// would start at 10 and time out on its first attempt.
        /// </summary>
        private int retry = 0;

        /// <summary>
        /// Last readings stored by collectdata2; both are updated together, and only when both
        /// reads succeed.
        /// </summary>
        private float inputmA;
        private float inputpercent;

        public AVPCorrectInput()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            session = app_.getSession();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// Reports success without reading anything; the readings are fetched only by collectdata2.
        /// </summary>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// This fills topButton slots 0, 1 and 12, while btnMenu_Click handles indexes 1, 2 and 13.
        /// commandButton slots 0 and 3 show the same one-apart pattern against command indexes 1
        /// and 4.
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10323");

            topButton[0] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
            topButton[1] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);

            topButton[12] = new ColControl(rm.GetString("10333"), "", 1, true, 0, null);

            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

            label[3] = new ColControl(rm.GetString("10334"), "", 0, true, 0, null);
            label[5] = new ColControl(rm.GetString("10336"), "", 0, true, 0, null);
            label[6] = new ColControl(rm.GetString("10335"), "", 0, true, 0, null);
            label[8] = new ColControl(rm.GetString("10201"), "", 0, true, 0, null);

            // Labels 4 and 7 start empty and receive the formatted mA and percent values in
            // DataSet.
            label[4] = new ColControl("", "", 2, true, 0, null);
            label[7] = new ColControl("", "", 2, true, 0, null);

            return true;
        }

        /// <summary>
        /// Index 1 goes back to the previous menu and returns 1; index 4 calls nonVol, and every
        /// other index returns 0.
        /// </summary>
        public override int btnCommand_Click(int index)
        {
            switch (index)
            {
                case 1:
                    prevMenu();
                    return 1;
                case 4:
                    nonVol();
                    return 0;
            }
            return 0;
        }

        public override int selectChange()
        {
            return 0;
        }

        public override int btnMenu_Click(int index)
        {
            switch (index)
            {
                case 1:
                    btnMenuClick1();
                    break;
                case 2:
                    btnMenuClick2();
                    break;
                case 13:
                    collectdata2();
                    break;
            }
            return 0;
        }


        /// <summary>
        /// Runs the 4 mA correction. An OK/Cancel prompt comes first, then a Yes/No prompt, and
        /// each answer is logged. The command loop runs under the progress dialog only when both
        /// are confirmed.
        /// </summary>
        private void btnMenuClick1()
        {
            string msg = "";
            int result = (int)CommandRtnCode.complete;
            retry = 0;
            AVPCommunication comStack = (AVPCommunication)comStack_;

            if (CommonCommand.QuestionMessage(rm.GetString("10337"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                log.write_log(title_, rm.GetString("10337") + ", " + rm.GetString("10630"));
                if (CommonCommand.QuestionMessage(rm.GetString("10607"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10607") + ", " + rm.GetString("10079"));
                    comStack.showProgress(COMMANDRETRY_COUNT);

                    // Repeats while command_correct_input answers retry. That method returns
                    // timeout once retry reaches COMMANDRETRY_COUNT, so at most 10 commands are
                    // sent.
                    do
                    {
                        result = command_correct_input(COMMAND_4MA);
                    }while (result == (int)CommandRtnCode.retry);

                    comStack.closeProgress();

                    // On complete the user is offered a read-back through btnMenuClick3. On
                    // timeout two error dialogs are shown and logged one after the other.
                    switch (result)
                    {
                            // 完了
                        case (int)CommandRtnCode.complete:
                            log.write_log(Title, rm.GetString("10340"));
                            btnMenuClick3();
                            break;
                            // 失敗
                        case (int)CommandRtnCode.error:
                            msg = rm.GetString("10616") + "\n" + rm.GetString("10617");
                            CommonCommand.ErrorMessage(msg, "");
                            log.write_log(Title, msg + ", " + rm.GetString("10232"));
                            break;
                            // 中断
                        case (int)CommandRtnCode.timeout:
                            CommonCommand.ErrorMessage(rm.GetString("10633"), "");
                            log.write_log(Title, rm.GetString("10633") + ", " + rm.GetString("10232"));
                            msg = rm.GetString("10612") + " " + rm.GetString("10613");
                            CommonCommand.ErrorMessage(msg, "");
                            log.write_log(Title, msg + ", " + rm.GetString("10232"));
                            break;
                    }

                }
                else
                {
                    log.write_log(title_, rm.GetString("10607") + ", " + rm.GetString("10080"));
                }
            }
            else
            {
                log.write_log(title_, rm.GetString("10337") + ", " + rm.GetString("10631"));
            }

        }

        /// <summary>
        /// Mirror of btnMenuClick1 for the 20 mA point; only the command selector and the message
        /// keys differ.
        /// </summary>
        private void btnMenuClick2()
        {
            string msg = "";
            int result = (int)CommandRtnCode.complete;
            retry = 0;
            AVPCommunication comStack = (AVPCommunication)comStack_;

            if (CommonCommand.QuestionMessage(rm.GetString("10338"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                log.write_log(title_, rm.GetString("10338") + ", " + rm.GetString("10630"));
                if (CommonCommand.QuestionMessage(rm.GetString("10608"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    log.write_log(title_, rm.GetString("10608") + ", " + rm.GetString("10079"));
                    comStack.showProgress(COMMANDRETRY_COUNT);

                    do
                    {
                        result = command_correct_input(COMMAND_20MA);
                    }while (result == (int)CommandRtnCode.retry);
                    
                    comStack.closeProgress();

                    switch (result)
                    {
                            // 完了
                        case (int)CommandRtnCode.complete:
                            log.write_log(Title, rm.GetString("10341"));
                            btnMenuClick3();
                            break;
                            // 失敗
                        case (int)CommandRtnCode.error:
                            msg = rm.GetString("10616") + "\n" + rm.GetString("10618");
                            CommonCommand.ErrorMessage(msg, "");
                            log.write_log(Title, msg + ", " + rm.GetString("10232"));
                            break;
                            // 中断
                        case (int)CommandRtnCode.timeout:
                            CommonCommand.ErrorMessage(rm.GetString("10633"), "");
                            log.write_log(Title, rm.GetString("10633") + ", " + rm.GetString("10232"));
                            msg = rm.GetString("10614") + " " + rm.GetString("10615");
                            CommonCommand.ErrorMessage(msg, "");
                            log.write_log(Title, msg + ", " + rm.GetString("10232"));
                            break;
                    }

                }
                else
                {
                    log.write_log(title_, rm.GetString("10608") + ", " + rm.GetString("10080"));
                }
            }
            else
            {
                log.write_log(title_, rm.GetString("10338") + ", " + rm.GetString("10631"));
            }
        }

        // Input補正コマンド送信。
        private int command_correct_input(int cmd)
        {
            // flg is true when the command call returns true or when ThrowErrFlg is set; a false
            // flg gives error. Trace with ThrowErrFlg set on every call: calls 1 to 9 return retry
            // and call 10 returns timeout. The first call without it returns complete.
            int iRet = 0;
            bool flg = false;

            ulong err;
            AVPCommunication comStack = (AVPCommunication)comStack_;

            // タイムアウト判定設定
            comStack.JudgeErrFlg = true;
            // JudgeErrFlg and ThrowState are set only around the single command call and are
            // cleared right after it. ThrowErrFlg is still read below, after the clear.
            comStack.ThrowState = new long[1] { 8192L };

            if (cmd == COMMAND_4MA)
            {
                if (comStack.correct_input_4mA(1, out err) ||  comStack.ThrowErrFlg)
                {
                    flg = true;
                }              
            }
            else if (cmd == COMMAND_20MA)
            {
                if (comStack.correct_input_20mA(1, out err) || comStack.ThrowErrFlg)
                {
                    flg = true;
                }
            }

            comStack.JudgeErrFlg = false;
            comStack.ThrowState = null;
            retry++;

            if (flg == false)
            {
                iRet = (int)CommandRtnCode.error;
            }
            else
            {
                if (comStack.ThrowErrFlg)
                {
                    if (retry >= COMMANDRETRY_COUNT)
                    {
                        iRet = (int)CommandRtnCode.timeout;
                    }
                    else
                    {
                        iRet = (int)CommandRtnCode.retry;
                    }
                }
                else
                {
                    iRet = (int)CommandRtnCode.complete;
                }
            }

            return iRet;
        }

        /// <summary>
        /// Offers a read-back after a completed correction: Yes calls collectdata2, No only logs
        /// the answer.
        /// </summary>
        private void btnMenuClick3()
        {
            if (CommonCommand.QuestionMessage(rm.GetString("10339"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                log.write_log(title_, rm.GetString("10339") + ", " + rm.GetString("10079"));

                collectdata2();
            }
            else
            {
                log.write_log(title_, rm.GetString("10339") + ", " + rm.GetString("10080"));
            }
        }

        /// <summary>
        /// Reads mA first and reads the percent value only if that succeeded, all inside
        /// showProgress(2) and closeProgress. On any failure the fields and labels keep their
        /// earlier values and false is returned.
        /// </summary>
        private bool collectdata2()
        {
            bool rtn = false;
            float mA = 0;
            float per = 0;
            AVPCommunication comStack = (AVPCommunication)comStack_;

            // 進捗ダイアログ表示
            comStack.showProgress(2);

            ulong err;
            if (comStack.readInput(1, out err, out mA))
            {
                if (comStack.read_input_percent(1, out err, out per))
                {
                    rtn = true;
                    inputmA = mA;
                    inputpercent = per;
                }
            }
            comStack.closeProgress();

            if (rtn)
            {
                DataSet();
            }

            return rtn;
        }

        /// <summary>
        /// Formats both stored readings through the device database and then logs the resulting
        /// captions. It reads only inputmA and inputpercent, so it must run after those fields are
        /// set.
        /// </summary>
        private void DataSet()
        {
            AVPDatabase db = (AVPDatabase)comStack_.db;

            label[4].Caption = db.getmA(inputmA);
            label[7].Caption = db.getPercent(inputpercent);

            write_log();
        }

        public override void dispManual()
        {
            string fileName = getFilePath(AVPConstant.DEVICE_AVP);
            manualShow(fileName, AVPConstant.MANUAL_CORRECT_INPUT);

        }

        /// <summary>
        /// Uses the same resource keys as labels 3, 5, 6 and 8, so the logged line mirrors the
        /// displayed row, with the values from labels 4 and 7 placed between them.
        /// </summary>
        private void write_log()
        {
            log.write_log(Title, rm.GetString("10334") + " "
                               +label[4].Caption + " "
                               +rm.GetString("10336") +", "
                               +rm.GetString("10335") + " "
                               +label[7].Caption + " "
                               +rm.GetString("10201"));
        }

        /// <summary>
        /// The remaining handlers do nothing and return 0.
        /// </summary>
        public override int selectChange(int index)
        {
            return 0;
        }

        public override int btnHome_Click(int index)
        {
            return 0;
        }

        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        public override int btnView_Click(int index)
        {
            return 0;
        }
    }
}
