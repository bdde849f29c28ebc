/*
 * Shows one temperature row: a value read from the device, converted into a unit the user can
 * pick. designDisplay sets up the unit names, picks the starting unit index from the system
 * parameters and the session, and stores it back in the session, where show and
 * rightCombobox_Change also keep it. collectdata and the read button call readData, which stores
 * the raw value in val_ and shows it through DataSet in the current unit. Changing the unit shows
 * val_ again in the new unit without a new device read.
 */
using System;
using System.Text;
using System.Resources;
using System.Collections;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.GTX.form
{
    /// <summary>
    /// 温度測定タブ表示クラス（GTX）
    /// </summary>
    public class GTXSensorTemp : SeparateSetting
    {
        #region メンバ変数宣言

        /// <summary>リソースマネージャー</summary>
        private ResourceManager rm;

        /// <summary>
        /// The last value read from the device, kept so a unit change can be shown again without
        /// another read.
        /// </summary>
        private float val_;

        /// <summary>入力単位</summary>
        private string[] units;
        /// <summary>入力単位インデックス</summary>
        private int index_ = -1;
        /// <summary>単位系のシステムパラメータ名（姉妹機種はその機種の名前）</summary>
        protected string unitParam_ = Constant.SYSPRM_UNIT_GTX;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <returns>なし</returns>
        public GTXSensorTemp()
            :base()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
        }

        /// <summary>
        /// 初期画面表示
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool show()
        {
            SessionContext session = app_.getSession();
            //入力単位
            String defUnit = (String)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
            // show reads the session index with int.Parse, so designDisplay must already have
            // stored it there.
            setRecycleFlg(0, true);
            string unit = units[int.Parse(defUnit)];
            setRightValue(0, unit);
            return false;
        }

        /// <summary>
        /// 横type(下部)ボタン押下
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします</param>
        /// <returns>処理成否</returns>
        public override int cmdButton_Click(int index)
        {
            int iRet = 0;
            bool ret;
            switch (index)
            {
                case 0://戻る
                    // Leaves the screen without reading or confirming anything, and returns 1.
                    prevMenu();
                    iRet = 1;
                    break;
                case 1://入力単位読込
                    // Reads the value again and logs only when the read succeeds.
                    ret = readData();
                    if (ret)
                    {
                        writeLog();
                    }
                    break;
                case 2: //未使用
                    break;
                case 3://未使用
                    break;
            }
            return iRet;

        }

        /// <summary>
        /// 中央ボタン押下時の処理実装
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します(0-7)</param>
        /// <returns>処理成否</returns>
        public override int midButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 中央コンボボックス変更時の処理実装
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します(0-7)</param>
        /// <returns>処理成否</returns>
        public override int midCombobox_Change(int index)
        {
            return 0;
        }

        /// <summary>
        /// 右(上部)ボタン押下時の処理実装
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します(0-7)</param>
        /// <returns>処理成否</returns>
        public override int rightButton_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 右（上部）コンボボックス変更時の処理実装
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表します(0-7)</param>
        /// <returns>処理成否</returns>
        public override int rightCombobox_Change(int index)
        {
            if (index == 0)
            {
                // Looks up the chosen unit name's index, saves it in the session so the choice
                // carries over, then shows the cached val_ in that unit.
                string sele = getRightlValue(0);
                setSelectIndex(sele);

                SessionContext context = app_.getSession();
                context.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, index_.ToString());
                DataSet(val_);
            }
            return 0;
        }


        /// <summary>
        /// 初期画面表示：画面データ収集
        /// 
        /// 画面データを作成します。
        /// スイッチを操作する直前に画面データを収集します。  
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool collectdata()
        {
            bool bRet = false;
            bRet = readData();

            if (bRet)
            {
                writeLog();
            }
            else
            {
                // When the first read fails, the screen goes back to the function menu.
                prevMenu();
            }
            return bRet;
        }

        /// <summary>
        /// 状態読み込み
        /// </summary>
        /// <returns>処理成否</returns>
        private bool readData()
        {
            bool result = false;

            comStack_.showProgress(CommunicationStack.PROGRESS_STATE_SHOW_READ);
            ulong date;
            float second;
            // On success, the raw value is shown first and then cached; on failure neither the
            // label nor val_ changes, and the date output is ignored.
            if (comStack_.read_second_variable(1, out date, out second))
            {
                DataSet(second);
                val_ = second;

                result = true;
            }

            comStack_.closeProgress();
            return result;
        }

        /// <summary>
        /// メニューシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-7)</param>
        /// <returns>処理成否</returns>
        public override int btnHome_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// セッティングシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-7)</param>
        /// <returns>処理成否</returns>
        public override int btnSetting_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// サマリーシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-7)</param>
        /// <returns>処理成否</returns>
        public override int btnSummary_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// ビューシート選択時の画面表示
        /// </summary>
        /// <param name="index">呼び出し元画面の行位置を表わします(0-7)</param>
        /// <returns>処理成否</returns>
        public override int btnView_Click(int index)
        {
            return 0;
        }

        #region プライベートメソッド

        private void DataSet(float val)
        {
            GTXDatabase db = (GTXDatabase)comStack_.db;
            // The database's getTemp turns the value into the text for the middle label, using the
            // current unit index.
            setMidLabelCaption(0, db.getTemp(index_, val));
        }

        /// <summary>
        /// 初期画面設定:
        /// </summary>
        /// <returns>処理成否</returns>
        public override bool designDisplay()
        {
            // Unit index 0 is the default; only indices 0 and 1 survive the check further down.
            int index = 0;

            string unitGtx = "";
            string language = "";

            //入力単位
            units = new string[((ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT)).Count];
            for (int i = 0; i < ((ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT)).Count; i++)
            {
                units[i] = ((UnitTemp)((ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT))[i]).selriniaName;
            }
            Hashtable sysprm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (sysprm != null)
            {
                language = (string)sysprm[Constant.SYSPRM_LANG];
                // Only with the US language setting can the system parameter choose the second
                // unit: a value of 2 picks index 1, and any other number keeps index 0.
                if (language.Equals(Constant.PRM_LANG_US))
                {
                    unitGtx = (string)sysprm[unitParam_];
                    if (unitGtx != null && !"".Equals(unitGtx))
                    {
                        int temp = System.Convert.ToInt32(unitGtx);
                        if (temp == 2)
                        {
                            index = 1;
                        }
                    }
                }
            }

            //入力単位
            SessionContext session = app_.getSession();
            String defUnit = (String)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
            // A unit index saved in the session overrides the system parameter, except under the
            // Japanese language setting, which forces index 0. For example, US language with a
            // saved "1" gives index 1, and Japanese with a saved "1" gives 0.
            if (defUnit != null && !"".Equals(defUnit))
            {
                //言語が"日語"場合“℃”を初期値とする
                if (language.Equals(Constant.PRM_LANG_JP))
                {
                    index = 0;
                }
                else
                {
                    index = System.Convert.ToInt32(defUnit);
                }
            }
            // Limits the index to 0 or 1, so the units lookup below stays within those two
            // positions.
            if (index < 0 || index > 1)
            {
                index = 0;
            }
            // Saving the final index lets show and later visits start from the same unit.
            session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, index.ToString());

            string unit = units[index];
            setSelectIndex(unit);

            title_ = rm.GetString("10073");

            // With the language "jp", the unit is a fixed label and cannot be changed; otherwise
            // it is a combobox over all unit names.
            if ("jp".Equals(language))
            {
                createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label,
                           RowSetting.ColControl.DataType.label);
                //固定値
                setRightLabelCaption(0, unit);
            }
            else
            {
                createRows(0, rm.GetString("10073"), RowSetting.ColControl.DataType.label,
                           RowSetting.ColControl.DataType.combobox,
                           units);
                setRightValue(0, unit);
            }
            // Only the first two buttons (back and read) have captions, matching cmdButton_Click,
            // where indices 2 and 3 do nothing.
            cmdButton_ = new string[]{rm.GetString("10038"),rm.GetString("10039"),"","" };
            return false;
        }

        /// <summary>
        /// 入力値単位情報からインデックスを取得
        /// </summary>
        /// <param name="slctName">入力値単位情報</param>
        /// <returns>なし</returns>
        private void setSelectIndex(string slctName)
        {
            ArrayList temaUnits = ((ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT));
            for (int i = 0; i < temaUnits.Count; i++)
            {
                // Matches on the unit's name; when no name matches, index_ keeps its previous
                // value.
                if (((UnitTemp)temaUnits[i]).selriniaName == slctName)
                {
                    index_ = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 温度測定取扱説明書参照
        /// </summary>
        /// <returns>なし</returns>
        public override void dispManual()
        {
            string path = getFilePath(Constant.DEVICE_GTX);
            manualShow(path, Constant.MANUAL_SENSOR);
        }

        /// <summary>
        /// 操作ログ設定処理
        /// </summary>
        /// <returns>なし</returns>
        private void writeLog()
        {
            SessionContext session = app_.getSession();
            LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            String msg = getTitle(0) + " " + getMidLabelCaption(0);
            // Takes the unit from the fixed label by default, but from the combobox value when the
            // OS language is the US language setting.
            string tempUnit = getRightLabelCaption(0);
            if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
            {
                tempUnit = getRightlValue(0);
            }
            msg = msg + " " + tempUnit;
            // Sets the log tag to the database id before writing the line.
            log.Tag = comStack_.db.id;
            log.write_log(Title, msg);
        }

        /// <summary>
        /// Left empty, so timer ticks change nothing on this screen.
        /// </summary>
        public override void timerRenew()
        {
        }
        #endregion
    }
}
