/*
 * Shows a live five-value readout from a STEAMcube device on a SeparateSetting screen and logs
 * each reading. designDisplay builds five rows with titles and unit captions plus a start/stop
 * button on row 6. It also stores the resource manager that the other STEAMcube screens read back
 * from the application. A single read, from collectdata or right button 3, goes through readData:
 * it fetches the PP basis if the database has not read it yet, then the five values. Right button
 * 6 toggles continuous reading: it returns APP_NEXTDO_TIMER, and timerRenew then polls through
 * readData2 on each tick. Every successful read fills the mid-label captions through DataSet and
 * then writes one log line built from the screen.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.STEAMcube.form
{
    /**
     * STEAMcube流量表示
     */
    public class STEAMcubeMonitor : SeparateSetting
    {
        // 読み込み中フラグ
        private bool collectFlg = false;

        // 通信中止フラグ
        private bool abortFlg = false;
        /** 
         * STEAMcubemonitorのコンストラクタです。
         */
        public STEAMcubeMonitor()
        {
        }

        /**
         * <P>
         * 画面表示処理を実行します
         * </P>
         * @return ブール値
         * <br>true：正常、false：異常
         */
        public override bool show()
        {
            return false;
        }

        /**
         * 押下ボタンの番号を取得しボタンに応じた処理を実行します。
         * @param index 押下ボタン番号
         * @return アプリケーション制御値
         */
        public override int cmdButton_Click(int index)
        {
            // Only index 0 is acted on: it returns APP_NEXTDO_PREVMENU after prevMenu. Every other
            // index gives APP_BTN_RESULT_DO_NONE.
            switch (index)
            {
                // ターミナルメニューへ戻る
                case 0:
                    prevMenu();
                    return STEAMcubeConstant.APP_NEXTDO_PREVMENU;
                default :
                    return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
            }
        }

        /**
         * 押下ボタンの番号を取得しボタンに応じた処理を実行します。
         * @param index 押下ボタン番号
         * @return アプリケーション制御値
         */
        public override int midButton_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }
        
        /**
         * コンボボックスのインデックスを取得しインデックスに応じた処理を実行します。
         * @param index コンボボックスインデックス
         * @return アプリケーション制御値
         */
        public override int midCombobox_Change(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * 押下ボタンの番号を取得しボタンに応じた処理を実行します。
         * @param index 押下ボタン番号
         * @return アプリケーション制御値
         */
        public override int rightButton_Click(int index)
        {
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            ResourceManager resMan = new ResourceManager(Selrinia.Comm.SFCabst.util.ResourceInfo.getResourceName(), myAssembly);
            
            // Index 3 takes one reading the same way collectdata does. A failed read stays on this
            // screen instead of calling prevMenu, and the method still returns
            // APP_BTN_RESULT_DO_NONE.
            if (index == 3)
            {
                bool flg = readData();
                if (flg)
                {
                    writeLog();
                }
            }
            else if (index == 6)
            {
                // 読み込みスタート
                base.TimerInterval = 2000;
                // TimerInterval 2000 and BtnKind 2 are assigned on every press of index 6, whether
                // that press starts or stops polling.
                base.BtnKind = 2;         // ボタンタイプ
                // comFlg is not declared in this class and holds the polling state, where false
                // means idle. Starting clears abortFlg so readData2 will read again, swaps the
                // button caption and disables the command buttons while polling runs.
                if (comFlg == false)
                {
                    // 待機状態→Ready状態
                    abortFlg = false;
                    base.setRightValue(6, resMan.GetString("10015"));
                    comFlg = true;
                    setCmdBtnEnabled(false);
                }
                else
                {
                    // Run状態→待機状態
                    abortFlg = true;    // 二重通信防止
                    // With abortFlg already set, a later tick that reaches readData2 skips
                    // communication. The caption goes back to the one designDisplay set, and the
                    // command buttons are enabled again.
                    comFlg = false;
                    base.setRightValue(6, resMan.GetString("10508"));
                    setCmdBtnEnabled(true);
                }
                // Both branches return APP_NEXTDO_TIMER, so the caller handles the timer after
                // either a start or a stop.
                return STEAMcubeConstant.APP_NEXTDO_TIMER;
            }

            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * コンボボックスのインデックスを取得しインデックスに応じた処理を実行します。
         * @param index コンボボックスインデックス
         * @return アプリケーション制御値
         */
        public override int rightCombobox_Change(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * STEAMcubeより受信したデータを画面に表示する。<br/>
         * @param data I/O読込で取得したデータ
         * @return　なし
         */
        private void DataSet(byte[] data)
        {
            // The row 0 unit caption is re-read from the database on every call, not only in
            // designDisplay. The data bytes are decoded by getFiveValueDirect into five display
            // strings.
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            string ref_flow_label = db.getUnitName_FlowValue();
            base.setRightLabelCaption(0, ref_flow_label);
            string flow, pt, cum_flow, temp1, temp2;
            db.getFiveValueDirect(data, out flow, out pt, out cum_flow, out temp1, out temp2);
            base.setMidLabelCaption(0, flow);
            base.setMidLabelCaption(1, cum_flow);
            // The row order differs from the out parameters: cumulative flow goes to row 1, and pt
            // goes to row 2, whose unit caption designDisplay sets to the PP unit.
            base.setMidLabelCaption(2, pt);
            base.setMidLabelCaption(3, temp1);
            base.setMidLabelCaption(4, temp2);
        }



        /**
         * Viewボタンを押したときに呼ばれる
         * @return なし
         */
        public override bool collectdata()
        {
            bool flg = false;
            // A failed read sends the screen back through prevMenu. Success logs the values
            // DataSet has just shown.
            flg = readData();
            if (flg)
            {
                writeLog();
            }
            else
            {
                prevMenu();
            }
            return flg;
        }

        /**
         * 画面表示を行う。
         * @return なし
         */
        public override bool designDisplay()
        {
            System.Reflection.Assembly myAssembly = this.GetType().Assembly;
            ResourceManager resMan = new ResourceManager(Selrinia.Comm.SFCabst.util.ResourceInfo.getResourceName(), myAssembly);
            // STEAMcubeOutputMode and STEAMcubePeek read this resource manager back from
            // APPLICATION_DEVICE_RESMNG in their constructors.
            app_.setAttribute(Constant.APPLICATION_DEVICE_RESMNG, resMan);

            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            title_ = resMan.GetString("10063");

            // Units for flow, PP and temperature come from the database. Rows 3 and 4 share the
            // temperature unit, and row 1 uses a fixed resource string.
            string ref_flow_label = db.getUnitName_FlowValue();
            string ref_pp_label = db.getUnitName_PP();
            string ref_temp_label = db.getUnitName_Temp();

            base.setTitle(0, resMan.GetString("10502"));
            base.setRightLabelCaption(0, ref_flow_label);
            base.setTitle(1, resMan.GetString("10504"));
            base.setRightLabelCaption(1, resMan.GetString("10507"));
            base.setTitle(2, resMan.GetString("10503"));
            base.setRightLabelCaption(2, ref_pp_label);
            base.setTitle(3, resMan.GetString("10505"));
            base.setRightLabelCaption(3, ref_temp_label);
            base.setTitle(4, resMan.GetString("10506"));
            base.setRightLabelCaption(4, ref_temp_label);

            // 「読みこみ開始ボタン」追加 *****
            base.createRows(6, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);
            // Row 6 holds the start/stop button handled by rightButton_Click index 6. This idle
            // caption is the one restored when polling stops.
            base.setRightValue(6, resMan.GetString("10508"));

            // Four command captions, of which only the first is non-empty; cmdButton_Click handles
            // only index 0. setCmdBtnEnabled covers the same four slots.
            cmdButton_ = new String[]
            {
                resMan.GetString("10038"),
                "",
                "",
                ""
            };

            return true;
        }

        /**
         * ログファイル出力を行う。
         * @return なし
         */
        private void writeLog()
        {
            SessionContext session = app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            // The entry is tagged with the device database id. One line is then built from rows 0
            // to 4 as title, value and unit joined by ", ", e.g. "T0 12.3 U0, T1 456 U1, ...". It
            // reads the captions back, so it records what DataSet last wrote.
            log.Tag = comStack_.db.id;
            log.write_log(base.Title, base.getTitle(0) + " " + base.getMidLabelCaption(0) + " " + base.getRightLabelCaption(0)
            + ", " + base.getTitle(1) + " " + base.getMidLabelCaption(1) + " " + base.getRightLabelCaption(1)
            + ", " + base.getTitle(2) + " " + base.getMidLabelCaption(2) + " " + base.getRightLabelCaption(2)
            + ", " + base.getTitle(3) + " " + base.getMidLabelCaption(3) + " " + base.getRightLabelCaption(3)
            + ", " + base.getTitle(4) + " " + base.getMidLabelCaption(4) + " " + base.getRightLabelCaption(4));
        }

        /**
         * マニュアルを表示する。
         * @return なし
         */
        public override void dispManual()
        {
            string path = base.getFilePath(Constant.DEVICE_STEAMcube);
            // Opens the monitor section of the manual found under the device file path.
            base.manualShow(path, Constant.MANUAL_MONITOR);
        }

        /**
         * タイマーが発火するたびに実行される。
         * @return なし
         */
        public override void timerRenew()
        {
            // A failed or skipped read stops polling: abortFlg blocks further reads, comFlg
            // returns to idle, and a resource caption is written to row 5.
            bool flg = readData2();
            if (flg)
            {
                writeLog();
            }
            else
            {
                System.Reflection.Assembly myAssembly = this.GetType().Assembly;
                ResourceManager resMan = new ResourceManager(Selrinia.Comm.SFCabst.util.ResourceInfo.getResourceName(), myAssembly);

                // 読み込み失敗
                abortFlg = true;    // 二重通信防止
                comFlg = false;
                base.setRightValue(5, resMan.GetString("10014"));
            }
        }

        /**
         * STEAMcubeのPP絶対圧基準と５値を取得する
         * @return 読み込み成否<br>
         * true 成功 false失敗
         */
        private bool readData()
        {
            // Progress is opened for two exchanges, the PP basis read and the five-value read, and
            // is closed at the end whatever the outcome.
            bool flg = false;

            // 進捗表示を行う（通信回数は２回）
            comStack_.showProgress(2);

            STEAMcubeCommunication com = (STEAMcubeCommunication)comStack_;

            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;
            ulong ref_k40=0;
            byte[] data;
            // ppRead starts true so that the five-value read still runs when the database already
            // holds the PP basis.
            bool ppRead = true;
            if (db.pp_url_readflg == false)
            {
                byte[] ppData;
                ppRead = com.read_pp_basic_database(false, 1, out ref_k40, out ppData);
            }
            else
            {
                // With the basis already read, the request is skipped and setProgressValue is
                // called in its place.
                comStack_.setProgressValue();
            }

            // && short-circuits here: a failed PP basis read skips the five-value read and the
            // method returns false.
            if (ppRead && com.read_5_values_direct(false, 1, out ref_k40, out data))
            {
                DataSet(data);
                flg = true;

            }

            comStack_.closeProgress();

            return flg;
        }



        /**
         * I/O読込初回読込
         * @return 読み込み成否
         * <br>true 成功
         * <br>false 失敗
         */
        private bool readData2()
        {
            // Unlike readData, this never reads the PP basis; it does at most one five-value read.
            bool flg = false;
            comStack_.showProgress(1, false);
            STEAMcubeCommunication com = (STEAMcubeCommunication)comStack_;

            // collectFlg stays set for the length of the read and is cleared on both outcomes, so
            // a tick arriving during a read skips communication. abortFlg, set by a stop press or
            // an earlier failure, also skips it. In both skip cases flg stays false.
            if (!abortFlg && !collectFlg)
            {
                collectFlg = true;
                ulong k40;
                byte[] data;

                if (com.read_5_values_direct(false, 1, out k40, out data))
                {
                    collectFlg = false;
                    DataSet(data);
                    flg = true;
                }
                else
                {
                    collectFlg = false;
                }
            }
            comStack_.closeProgress();

            // Any false result, a skipped read included, re-enables the command buttons that
            // starting the poll disabled.
            if (!flg)
            {
                setCmdBtnEnabled(true);
            }
            return flg;
        }

        /**
         * Homeボタンを押したときに呼ばれる
         * @return なし
         */
        public override int btnHome_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * Settingボタンを押したときに呼ばれる
         * @return なし
         */
        public override int btnSetting_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * Summaryボタンを押したときに呼ばれる
         * @return なし
         */
        public override int btnSummary_Click(int index)
        {
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * Viewボタンを押したときに呼ばれる
         * @return なし
         */
        public override int btnView_Click(int index)
        {
            //押下しても何も起こらない
            return STEAMcubeConstant.APP_BTN_RESULT_DO_NONE;
        }

        /**
         * コマンドボタンの有効・無効を設定する。
         * @return なし
         */
        private void setCmdBtnEnabled(bool flg)
        {
            // Covers the four slots designDisplay declares in cmdButton_.
            for (int i = 0; i < 4; i++)
            {
                cmdBtnEnabled_[i] = flg;
            }
        }
    }
}
