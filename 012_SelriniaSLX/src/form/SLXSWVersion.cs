/*
 * Shows a read-only screen with two rows: row 0 holds the software version from the communication
 * stack's database, and row 1 holds a fixed model caption from the product resource set.
 * designDisplay fills both rows from data already in comStack_.db and does not talk to the device.
 * The second command button first reads the basic database from the device, then refreshes row 0.
 * Both paths end in writeLog, which records the titles and captions on screen, so the log reflects
 * what the user sees.
 */
using System;
using System.Data;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;

using System.Windows.Forms;
using System.Resources;

namespace Selrinia.SLX.form
{
    /// <summary>
    /// バージョン表示情報取得クラスです。
    /// </summary>
    public class SLXSWVersion : SeparateSetting
    {
        /// <summary> SFCⅢ 共通 </summary>
		private const string SFCⅢ_COMMON = "0.30";
		/// <summary> SFCⅢ SLX </summary>
		private const string SFCⅢ_SLX = "0.30";

        /// <summary>
        /// rm supplies the screen texts such as titles and buttons, and rms supplies the model
        /// caption. The constructor fetches both from application attributes, so app_ must already
        /// hold them when the screen is created.
        /// </summary>
        ResourceManager rm;
        ResourceManager rms;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public SLXSWVersion()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            rms = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
        }

        /// <summary>
        /// メニュー表示クラスを返却します。使用しません。
        /// </summary>
        /// <returns>falseを返却します。</returns>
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
            int result = 0;

            // Index 0 leaves the screen and returns 1. Index 1 refreshes the version. Indexes 2
            // and 3, and any other index, do nothing and return 0.
            switch (index)        // ボタンインデックス
            {
                // 戻る
                case 0:
                    base.prevMenu();
                    result = 1;
                    break;

                // 最新データ
                case 1:
                    collectdata1();
                    // The log is written whether or not the read succeeded, so after a failed read
                    // it records the version still on screen.
                    writeLog();
                    break;

                case 2:
                    break;

                case 3:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int midButton_Click(int index)
        {
            return 0;   // 使用しない
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;   // 使用しない
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int rightButton_Click(int index)
        {
            return 0;   // 使用しない
        }

        /// <summary>
        /// 使用しません。
        /// </summary>
        /// <param name="index">ボタンインデックス</param>
        /// <returns>0（固定値）。</returns>
        public override int rightCombobox_Change(int index)
        {
            return 0;   // 使用しない
        }

        /// <summary>
        /// データ取得処理を行います。
        /// </summary>
        /// <returns>データ取得が正常終了の場合はtrueを返します。</returns>
        public override bool collectdata()
        {
            return true;
        }

        /// <summary>
        /// 機器型番リード処理
        /// </summary>
        /// <returns>正常時true、異常時falseを返却する。</returns>
        private bool collectdata1()
        {
            bool result = false;

            // The progress display opens before the read and closes after it on both outcomes.
            // errcode is not inspected; only the boolean result decides whether the screen is
            // refreshed.
            comStack_.showProgress(1);

            ulong errcode;
            if (comStack_.readBasicDatabase(true, 1, out errcode))
            {
                DataSet();
                result = true;
            }
            comStack_.closeProgress();

            return result;
        }

        /// <summary>
        /// バージョン情報を設定する。
        /// </summary>
        private void DataSet()
        {
            // The cast requires the stack's database to be an SLXDatabase. getVersion turns the
            // raw sw_ver value into the caption for row 0, and alignment 0 is then applied to that
            // row.
            SLXDatabase db = (SLXDatabase)comStack_.db;

            base.setMidLabelCaption(0, db.getVersion(comStack_.db.sw_ver));
            base.setMidAlign(0, 0);
        }

        /// <summary>
        /// 画面描画を行います。
        /// </summary>
        /// <returns>falseを返却します。</returns>
        public override bool designDisplay()
        {
            title_ = rm.GetString("10069");						// 情報

            // ｺｰﾄﾞのﾊﾞｰｼﾞｮﾝ
            base.setTitle(0, rm.GetString("10162"));   // バージョン

            // Row 0 shows whatever version the database already holds, so the screen keeps the
            // last value read until the user asks for the latest data.
            DataSet();

            // 型番
            base.setTitle(1, rm.GetString("10163"));
            // Row 1 is a fixed caption from the product resources, not a value read from the
            // device.
            base.setMidLabelCaption(1, rms.GetString("00158"));                     // Ａ＿型番
            base.setMidAlign(1, 0);      

            writeLog();

            // ｺﾏﾝﾄﾞﾎﾞﾀﾝ
            cmdButton_ = new string[] { rm.GetString("10038"), "", "", "" };        // 戻る

            return false;
        }

        /// <summary>
        /// Manual取得
        /// </summary>
        public override void dispManual()
        {
            String filename = getFilePath(Constant.DEVICE_SLX);
            manualShow(filename, Constant.MANUAL_SWVERSION);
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

        /// <summary>
        /// Log出力
        /// </summary>
        private void writeLog()
        {
            SessionContext session = app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);

            // The entry has the form "<title 0> <version caption>, <title 1> <model caption>". The
            // model text comes from rms again, not from the row 1 caption.
            string strLog = getTitle(0) + " " + getMidLabelCaption(0) + ", ";        // バージョン（オペレーティング）
            strLog += getTitle(1) + " " + rms.GetString("00158");                    // 型番

            // The entry is tagged with the device id held in the database before it is written.
            log.Tag = comStack_.db.id;

            log.write_log(Title, strLog);

        }

        public override void timerRenew()
        {
        }
    }
}
