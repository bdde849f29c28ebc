/*
 * Shows one sensor temperature read from the device on a single row, together with its unit, which
 * comes from the application's temperature unit list. designDisplay copies the unit names into
 * units and settles the unit index from the system parameters and the session. It stores that
 * index back in the session and builds the row with either a fixed label (lang "jp") or a unit
 * combobox. readData reads a value through comStack_, keeps it in val_ and formats it with index_
 * through the database. A combobox change re-resolves index_, saves it to the session and
 * reformats val_ without reading again. show puts the session index back into the combobox, so it
 * depends on designDisplay having filled units first.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using ApplicationContext = Selrinia.Comm.SFCabst.ApplicationContext;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// センサー温度表示クラスです。
    /// </summary>
    public class PTGSensorTemp : SeparateSetting
    {
        /// <summary>
        /// Device resource manager, taken from the application context when the form is built; it
        /// supplies the title, the row label and the command button captions by key.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Indexを設定
        /// </summary>
        private int index_ = -1;
        /// <summary>
        /// データセットで設定した値
        /// </summary>
        private float val_;
        /// <summary>
        /// 単位配列
        /// </summary>
        private string[] units;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PTGSensorTemp()
        {
            // app_ must already hold the device resource manager when this form is constructed;
            // every caption in designDisplay is read through rm.
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }
        /// <summary>
        /// 表示処理
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            SessionContext session = app_.getSession();
            // This is the string designDisplay writes, a digit already clamped to 0 or 1, so it
            // can index units directly.
            string idxstr = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
            //コンボボックスの再描画フラグをON
            setRecycleFlg(0, true);
            //Index変更
            string slctName = units[int.Parse(idxstr)];
            // Puts the unit name back into the combobox so the selection matches the session; for
            // example, idxstr "1" selects units[1].
            setRightValue(0, slctName);
            return false;
        }

        /// <summary>
        /// コマンドボタンのクリックイベント
        /// </summary>
        /// <param name="index">ボタン番号</param>
        /// <returns>次の画面</returns>
        public override int cmdButton_Click(int index)
        {
            int ret = 0;

            // Index 0 returns to the previous menu and reports 1 to the caller, index 1 reads and
            // logs, and indexes 2 and 3 (page buttons) do nothing and report 0.
            switch (index)
            {
                // memu
                case 0:
                    prevMenu();
                    ret = 1;
                    break;

                // 読み取り
                case 1:
                    // The log is written only after a successful read; a failed read leaves the
                    // displayed value and val_ unchanged.
                    if (readData() == true)
                    {
                        writeLog();
                    }
                    break;

                //ページ進む
                case 2:
                    break;

                //ペ-ジ戻る
                case 3:
                    break;
            }

            return ret;
        }

        /// <summary>
        ///  Buttton クリックイベント。
        /// </summary>
        /// <param name="index">
        ///  クリックボタン
        /// </param>
        /// <returns>
        /// 表示画面番号
        /// </returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        ///  １行目Comboboxの選択状態が変更した時のイベント
        /// </summary>
        /// <param name="index">クリックしたボタン</param>
        /// <returns>表示画面番号</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// Buttton クリックイベント。
        /// </summary>
        /// <param name="index">
        ///  クリックボタン
        /// </param>
        /// <returns>
        /// 表示画面番号
        /// </returns>
        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 3行目Comboboxの選択状態が変更した時のイベント 温度
        /// </summary>
        /// <param name="index">クリックしたボタン</param>
        /// <returns>表示画面番号</returns>
        public override int rightCombobox_Change(int index)
        {
            // Only row 0 has a combobox, so any other index is ignored.
            if (index == 0)
            {
                // The combobox text is mapped back to a list position by name; if no name matches,
                // index_ keeps its previous value.
                string slctName = getRightlValue(0);
                setSelectIndex(slctName);

                SessionContext session = app_.getSession();
                // Saving the index lets show and the next designDisplay restore the same unit.
                session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, index_.ToString());

                //データ再セット
                DataSet(val_);
            }

            return 0;
        }
        /// <summary>
        /// データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            bool result = false;

            // collectdata is the entry read: success writes a log line, failure leaves the screen
            // through prevMenu.
            result = readData();
            if (result)
            {
                writeLog();
            }
            else
            {
                prevMenu();
            }

            return result;
        }

        /// <summary>
        /// データ取得処理
        /// </summary>
        /// <returns></returns>
        private bool readData()
        {
            bool result = false;
            ulong ulo;
            float val;

            // The progress display is opened for one step and closed whether or not the read
            // succeeds.
            comStack_.showProgress(1);
            // Only the float is used; the ulong code returned alongside it is discarded.
            if (comStack_.read_second_variable(1, out ulo, out val))
            {
                // DataSet receives val directly, and val_ keeps the same value so a later unit
                // change can redraw it.
                DataSet(val);
                val_ = val;
                result = true;
            }
            comStack_.closeProgress();

            return result;
        }

        public override int btnHome_Click(int index)
        { return 0; }
        public override int btnSetting_Click(int index)
        { return 0; }
        public override int btnSummary_Click(int index)
        { return 0; }
        public override int btnView_Click(int index)
        { return 0; }


        /// <summary>
        /// Formats a temperature with db.getTemp using the current index_ and writes it to the
        /// middle label of row 0; it serves both fresh reads and unit-change redraws.
        /// </summary>
        private void DataSet(float val)
        {
            PTGDatabase db = (PTGDatabase)comStack_.db;

            setMidLabelCaption(0, db.getTemp(index_, val));
        }
        /// <summary>
        /// 表示設定
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            // Defaults to the first unit in the list unless the parameters or the session choose
            // another.
            int j = 0;
            string temp = "";
            string lang = "";
            ArrayList tempUnitList = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);                //センサー温度の単位情報の取得
            units = new string[tempUnitList.Count];
            //単位名の一覧を作成
            for (int i = 0; i < tempUnitList.Count; i++)
            {
                // Each entry is cast to UnitTemp, so the application attribute must hold only
                // UnitTemp objects in display order.
                units[i] = ((Selrinia.Comm.SFCabst.UnitTemp)tempUnitList[i]).selriniaName;
            }
            //システムパラメータの取得
            Hashtable syspram = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            // With no system parameters, lang stays empty and j stays 0.
            if (syspram != null)
            {
                lang = (string)syspram[Constant.SYSPRM_LANG];
                // 英語表示の場合は設定された単位系を確認する
                if (lang.Equals(Constant.PRM_LANG_US))
                {
                    temp = (string)syspram[PTGConstant.SYSPRM_UNIT_PTG];
                    if (temp !=null && !"".Equals(temp))
                    {
                        int unitsys = Convert.ToInt32(temp);
                        // Only the unit-system value 2 moves the default to the second unit; for
                        // example, "2" gives j = 1, while "1" leaves j = 0.
                        if (unitsys == 2)
                        {
                            j = 1;
                        }
                    }
                }
            }
            SessionContext session = app_.getSession();
            string idxstr = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);                  //センサー温度「単位」Index取得
            // A stored session index takes precedence over the system parameter, except in
            // Japanese display, which always forces index 0.
            if (idxstr != null && !"".Equals(idxstr))
            {
                if (lang.Equals(Constant.PRM_LANG_JP))
                {
                    j = 0;      // 日本語表示の場合は摂氏
                }
                else
                {
                    // For example, a stored "1" keeps the second unit across screens.
                    j = Convert.ToInt32(idxstr);                                                                
                }                     
            }
            // Limits the choice to the first two units; an out-of-range stored value such as "5"
            // falls back to 0.
            if((j<0) || (j>1))
            {
                j=0;
            }
            // The index is written back even when it was derived from defaults, so show always
            // finds a value here.
            session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, j.ToString());                    //センサー温度「単位」Index登録
            //現在設定している温度単位の取得
            string slctName = units[j];
            //選択中の単位のインデックスを設定
            setSelectIndex(slctName);
            //タイトル
            title_ = rm.GetString("10073");
            // With lang "jp" the unit is a fixed label that cannot be changed; any other language
            // gets a combobox listing every unit.
            if ("jp".Equals(lang))
            {
                createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.label);

                //日本語表示では単位を選択せずラベルで表示する
                setRightLabelCaption(0, slctName);
            }else{
                createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox,
                                            units);
                setRightValue(0, slctName);
            }
            // Only the first two command buttons get captions, matching cmdButton_Click, where
            // indexes 2 and 3 do nothing.
            cmdButton_ = new string[]{
                rm.GetString("10038"),                                      //子メニュー
                rm.GetString("10039"),                                      //読込
                "", "", };

            return false;
        }

        /// <summary>
        /// 選択された単位のインデックスを設定
        /// </summary>
        /// <param name="slctName"></param>
        private void setSelectIndex(string slctName)
        {
            ArrayList tempUnitList = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
            // Linear search by name; if names repeat, the first match wins.
            for (int cnt = 0; cnt < tempUnitList.Count; ++cnt)
            {
                if (((Selrinia.Comm.SFCabst.UnitTemp)tempUnitList[cnt]).selriniaName == slctName)
                {
                    index_ = cnt;
                    return;
                }
            }
        }

        /// <summary>
        /// マニュアルを表示
        /// </summary>
        public override void dispManual()
        {
            string path = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(path, Constant.MANUAL_SENSOR);
        }

        /// <summary>
        /// ログを書く
        /// </summary>
        private void writeLog()
        {
            SessionContext session = app_.getSession();
            LogOut log_out = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            // The log line is the row title, the formatted temperature and the unit, separated by
            // spaces.
            string logstr = getTitle(0) + " " + getMidLabelCaption(0);
            string temp = getRightLabelCaption(0);
            // The unit is taken from the fixed label by default and from the combobox when the OS
            // language is US.
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                temp = getRightlValue(0);
            }
            logstr += " " + temp;
            // The device id from the database is set as the log tag before the line is written.
            log_out.Tag = comStack_.db.id;
            log_out.write_log(Title, logstr);
        }

        /// <summary>
        /// 周期的に呼ばれるロジック
        /// </summary>
        public override void timerRenew()
        {
        }
    }
}
