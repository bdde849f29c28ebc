/*
 * Shows and sets an SLX device's range. There are two editable numeric rows for the lower and
 * upper range values and a read-only upper-limit row, each followed by the session's current unit
 * name. collectdata and the latest-data button both read the basic database through the shared
 * comStack_ and refill the rows. The set button parses both edits, asks for confirmation, writes
 * LRV and span, and on success reads back so the screen shows what the device holds. Parse errors,
 * the user's answer and each refreshed reading are written to the log under the screen title.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// レンジ（LRV・URV）の表示と設定を行うクラスです。
    /// </summary>
    public class SLXRange : SeparateSetting
    {
        /// <summary>
        /// Looked up once in the constructor, so the device resource set must already be in the
        /// application context when this screen is created.
        /// </summary>
        ResourceManager rm;
        LogOut log;

        public SLXRange()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
        }

        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 画面表定義書に従い画面描画を行います。
        /// </summary>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10055");                                     // レンジ

            // Rows 0 and 1 are numeric edits in the middle column with a label on the right. The
            // same row indexes are used later by getMidValue and setMidValue.
            createRows(0, rm.GetString("10006"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);    // レンジ下限
            createRows(1, rm.GetString("10010"), RowSetting.ColControl.DataType.numtext, RowSetting.ColControl.DataType.label);    // レンジ上限
            // Row 2 gets only a title here. Its middle value is a label filled by
            // setMidLabelCaption in DataSet, so the user cannot edit it.
            base.setTitle(2, rm.GetString("10422"));                            // 上限レンジ値

            // ｺﾏﾝﾄﾞﾎﾞﾀﾝ
            cmdButton_ = new string[] { rm.GetString("10038"), rm.GetString("10039"), rm.GetString("10040"), "" };
            return false;
        }

        public override bool collectdata()
        {
            return readRange();
        }

        /// <summary>
        /// ﾎﾞﾀﾝ操作時の動作を行います。
        /// </summary>
        public override int cmdButton_Click(int index)
        {
            // Index 0 returns 1 after prevMenu. Every other index, including 3 whose caption is
            // empty, returns 0.
            switch (index)
            {
                case 0:         // 戻る
                    base.prevMenu();
                    return 1;
                case 1:         // 最新データ
                    readRange();
                    break;
                case 2:         // 入力値設定
                    writeRange();
                    break;
            }
            return 0;
        }

        /// <summary>
        /// These handlers return 0 without doing anything, so other buttons and combo changes have
        /// no effect on this screen.
        /// </summary>
        public override int midButton_Click(int index) { return 0; }
        public override int midCombobox_Change(int index) { return 0; }
        public override int rightButton_Click(int index) { return 0; }
        public override int rightCombobox_Change(int index) { return 0; }
        public override int btnHome_Click(int index) { return 0; }
        public override int btnSummary_Click(int index) { return 0; }
        public override int btnSetting_Click(int index) { return 0; }
        public override int btnView_Click(int index) { return 0; }
        public override void timerRenew() { }

        /// <summary>
        /// マニュアル表示
        /// </summary>
        public override void dispManual()
        {
            manualShow(getFilePath(Constant.DEVICE_SLX), Constant.MANUAL_RANGE);
        }

        /// <summary>
        /// LRV・SPANを読込み、画面に表示する。
        /// </summary>
        private bool readRange()
        {
            comStack_.showProgress(1);
            ulong errcode;
            // On a failed read the rows keep their previous contents, and false is passed back to
            // collectdata.
            bool ret = comStack_.readBasicDatabase(true, 1, out errcode);
            comStack_.closeProgress();
            if (ret)
            {
                DataSet();
            }
            return ret;
        }

        /// <summary>
        /// 画面にデータをセットする。
        /// </summary>
        private void DataSet()
        {
            SLXDatabase db = (SLXDatabase)comStack_.db;
            string unit = ((Unit)app_.getSession().getAttribute(Constant.SESSION_CURRENT_UNIT)).selriniaName;
            // db.Unit is the current unit index used to format each value. Trim removes
            // surrounding spaces before the text goes into the rows.
            setMidValue(0, db.getLRV(db.Unit).Trim());
            setMidValue(1, db.getURV(db.Unit).Trim());
            setMidLabelCaption(2, db.getURL(db.Unit).Trim());
            // The same session unit name is shown to the right of all three rows.
            setRightLabelCaption(0, unit);
            setRightLabelCaption(1, unit);
            setRightLabelCaption(2, unit);
            // The log line uses what the rows now hold, in the form "title0 value0, title1
            // value1".
            log.write_log(Title, getTitle(0) + " " + getMidValue(0) + ", " + getTitle(1) + " " + getMidValue(1));
        }

        /// <summary>
        /// 入力されたLRV・URVを書込む。
        /// </summary>
        private void writeRange()
        {
            SLXDatabase db = (SLXDatabase)comStack_.db;
            double lrv, urv;
            // 入力値が空または数値でない場合はエラー
            if (!double.TryParse(getMidValue(0), out lrv) || !double.TryParse(getMidValue(1), out urv))
            {
                CommonCommand.ErrorMessage(rm.GetString("10229"), "");
                log.write_log(Title, rm.GetString("10229"));
                return;
            }
            // The second button is the default, so accepting the prompt's default declines the
            // write.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "", MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));
                return;
            }
            log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

            comStack_.showProgress(1);
            ulong errcode;
            // The device is sent LRV and SPAN, not URV. getValue_SPAN is given both urv and lrv to
            // derive the span, and both values are converted in the current unit index db.Unit.
            bool ret = comStack_.writeLRVSpan(1, db.getValue_LRV(db.Unit, lrv), db.getValue_SPAN(db.Unit, urv, lrv), out errcode);
            comStack_.closeProgress();
            if (ret)
            {
                // The read-back happens only after a successful write; after a failed write the
                // edited text stays on screen.
                readRange();
            }
        }
    }
}
