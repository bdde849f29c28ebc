/*
 * Reads the current state of a STEAMcube device through the shared communication stack and shows
 * it as a list of labelled rows. collectdata and viewRead fill the direct-read fields and current_
 * from the device, then call DataSet, which turns the device database and those fields into rows.
 * currentList_ keeps a copy of the rows, and WriteLog1 writes them as one log line. collectdata
 * skips block reads whose values the database already marks as read, while viewRead always reads
 * every block. show rebuilds the rows from whatever current_ and the fields already hold, without
 * talking to the device.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form {
  public class STEAMcubeView :ViewForm {

    // formの変数格納場所 Direct_READの場合
    private int flow_total_ = 0;
    private float flow_value_ = 0.0f;
    /// <summary>
    /// Raw bytes from read_5_values_direct, decoded by getFiveValueDirect in DataSet. It stays null
    /// until the first successful read.
    /// </summary>
    private byte[] five_data_;
    /// <summary>
    /// Peak values from read_peak. Flow, DP and PP peaks are formatted into rows by DataSet.
    /// </summary>
    private double flow_peak_ = 0;
    private double dp_peak_ = 0;
    private double pp_peak_ = 0;
    private double pt_peak_ = 0;

    #region フィールド

    // Viewの保存ファイル名。モジュール毎に異なる
    private string ViewSave = "CPadViewSTEAMcube";

    #endregion フィールド

    #region コンストラクタ

    /// <summary>
    /// Only sets the save location. The rows are filled later by collectdata, viewRead or show.
    /// </summary>
    public STEAMcubeView():base() {
      
      base.SaveDirectory = ViewSave;
    }

    #endregion コンストラクタ

    #region 基本メソッド

    /// <summary>
    /// Rebuilds the rows from current_ and the stored direct-read values, copies them to
    /// currentList_ and logs them. It always returns false and clears hasLoad_.
    /// </summary>
    public override bool show() {
      DataSet(current_);
      currentList_ = (ArrayList)viewList_.Clone();

      WriteLog1();
      hasLoad_ = false;
      return false;
    }

    /// <summary>
    /// Looks up the manual file path for the STEAMcube device and opens its view manual page.
    /// </summary>
    public override void dispManual() {
      string path = getFilePath(Constant.DEVICE_STEAMcube);
      manualShow(path, Constant.MANUAL_VIEW);
    }

    /// <summary>
    /// コミュニケーションスタックの値がテキスト入力されたデータと違うか確認するメソッド。
    /// </summary>
    /// <param name="src1"></param>
    /// <param name="src2"></param>
    /// <returns>True:解析スタックの値がテキスト入力した値と違う;False:それ以外</returns>
    private bool DataCheck(object src1, object src2) {
      if (!src1.Equals(src2)) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// データセットのワークエリアに取り込んだデータをコンバートして、viewListに渡す
    /// </summary>
    /// <param name="data">データ領域のデータセット</param>
    private void DataSet(Selrinia.Comm.SFCabst.form.ViewForm.ViewData data) {
      SessionContext sCtx = app_.getSession(  );
      FLP flp = new FLP();
      Unit unit = (Unit)sCtx.getAttribute(Constant.SESSION_CURRENT_UNIT);
      string tempIndex = (string)sCtx.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
      ArrayList temp = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
      double cutpoint = data.loadDb.url.FLP2Double();
      double mult = unit.selriniaMultiplier;
      // 自デバイス特有のdb_に変換。コードを簡略化をしたい時用
      System.Resources.ResourceManager mrm=(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
      // Throws InvalidCastException if loadDb is not a STEAMcubeDatabase, so current_.loadDb must
      // hold the STEAMcube database, as collectdata and viewRead set it.
      STEAMcubeDatabase db = (STEAMcubeDatabase)data.loadDb;
      // Reset ViewList
      viewList.Clear();
      string temp_string = "";
      // viewListに単位やラベル名を除いた数値をデータセットしていく

      /// 基本情報
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10081"), data.loadDate, "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10082"), data.loadUser, "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10083"), (string)sCtx.getAttribute(Constant.SESSION_DEVICE), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10084"), data.loadDb.id.TrimEnd(), "", false));
      // PDTレベルで羅列する
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10265"), db.getDEMode() == 1 ? "DE XMTR" : "ANA XMTR", "", false));
      // Builds the serial display string from three fields. It takes each nibble of mx as a
      // decimal number, then the six characters of serial_no in reversed two-character pairs, then
      // bits 7-6 and bits 2-0 of type_range. Example: mx 0x12, serial_no "ABCDEF", type_range 0xC5
      // give "1"+"2"+"EF"+"CD"+"AB"+"3"+"5". A nibble above 9 adds two digits, and serial_no
      // shorter than six characters makes Substring throw.
      int temp_val = (comStack_.db.mx & 0xF0) >> 4;
      temp_string = temp_val.ToString();
      temp_val = (comStack_.db.mx & 0x0F);
      temp_string += temp_val.ToString();
      temp_string += comStack_.db.serial_no.Substring(4, 2);
      temp_string += comStack_.db.serial_no.Substring(2, 2);
      temp_string += comStack_.db.serial_no.Substring(0, 2);
      temp_val = (comStack_.db.type_range & 0xc0) >> 6;
      temp_string += temp_val.ToString();
      temp_val = comStack_.db.type_range & 0x07;
      temp_string += temp_val.ToString();
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10068"), temp_string, "", false));

      viewList.Add(new ViewForm.ViewList(mrm.GetString("10312"), db.getVersion( comStack_.db.sw_ver ).Trim(), "", false));

      /// テストモード情報
      // testmode (ANA)
      if (mrm.GetString("10212").Equals(db.getDamping())) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10237"), mrm.GetString("10212"), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10237"), db.getDamping() + " s", "", false));
      }
      // testmode (FEULO)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10609"), db.getFeuloString().Trim() + " " + db.getUnitName_FlowValue(), "", false));
      // testmode (FEUHI)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10610"), db.getFeuhiString().Trim() + " " + db.getUnitName_FlowValue(), "", false));

      /// 機能設定情報
      // flow direction (STEAMcube)
      int idx = db.getFSDirIndex();
      // The array has exactly three entries, so getFSDirIndex must return -1 or a value from 0 to
      // 2. Any other value throws IndexOutOfRangeException, and -1 shows the placeholder.
      string[] flowdir_items = new string[3] { mrm.GetString("10263"), mrm.GetString("10261"), mrm.GetString("10262") };
      if (idx > -1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10538"), flowdir_items[idx].Trim(), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10538"), mrm.GetString("10212"), "", false));
      }
      // pulse width (STEAMcube)
      if (db.sw_ver >= 0x20) {
        int indexpw = db.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_PULSE, db.pulse_bo);
        string[] pw_items = db.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_PULSE);
        if (indexpw > -1) {
          viewList.Add(new ViewForm.ViewList(mrm.GetString("10539"), pw_items[indexpw].Trim(), "", false));
        } else {
          viewList.Add(new ViewForm.ViewList(mrm.GetString("10539"), mrm.GetString("10212"), "", false));
        }
      }
      // height (STEAMcube)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10463"), db.getHeightString().Trim() + " " + mrm.GetString("10464"), "", false));
      // analog output (STEAMcube)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10416"), db.getAnalogOutputString().Trim(), "", false));
      // Display (Main) (STEAMcube)
      int index_lcd_main = db.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN, db.getDispLcdMain());
      // getComboIndex returns -1 when the stored code is not in the combo list. Unlike most rows,
      // the display rows then show an empty value rather than the placeholder.
      string[] lcdmain_items = db.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DISP_MAIN);
      if (index_lcd_main > -1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10467"), lcdmain_items[index_lcd_main].Trim(), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10467"), "", "", false));
      }
      // Display (Sub) (STEAMcube)
      int index_lcd_sub = db.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB, db.getDispLcdSub());
      string[] lcdsub_items = db.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DISP_SUB);
      if (index_lcd_sub > -1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10468"), lcdsub_items[index_lcd_sub].Trim(), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10468"), "", "", false));
      }
      // log flow cutoff value (STEAMcube)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10574"), db.getLfcv().Trim() + " " + mrm.GetString("10588"), "", false));
      // low flow cut mode (STEAMcube)
      ArrayList dpcutmode_list = (ArrayList)app_.getAttribute(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW);
      // The mode name comes from the ComboInfo list stored as an application attribute, not from
      // getSessionComboList. The index from getComboIndex is used directly on that list.
      int index_dpmode = db.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, db.getDpCutFlag());
      if (index_dpmode > -1) {
        ComboInfo dpcutflag_combo = (ComboInfo)dpcutmode_list[index_dpmode];
        string dpcutflag_item = dpcutflag_combo.name;
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10575"), dpcutflag_item.Trim(), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10575"), "", "", false));
      }
      // low flow cutoff value (STEAMcube)
      int index_dpmode_val = db.getComboCode(STEAMcubeConstant.APPLICATION_CMB_LOWFLOW, index_dpmode);
      if (index_dpmode_val == 1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10576"), db.getDpCutValue().Trim() + " " + mrm.GetString("10589"), "", false));
      }
      // puese unit and puese weight (STEAMcube)
      int index_pe = db.getComboIndex(STEAMcubeConstant.APPLICATION_UNITS_PULSE, db.peu);
      string[] puese_units = db.getSessionComboList(STEAMcubeConstant.APPLICATION_UNITS_PULSE);
      // When the pulse unit is not found, the weight is shown without a unit.
      if (index_pe > -1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10492"), db.getPulseWeightWidth().Trim() + " " + puese_units[index_pe], "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10492"), db.getPulseWeightWidth().Trim() + "", "", false));
      }
      // puese width (STEAMcube)
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10493"), db.getPulseWidth().Trim() + " " + mrm.GetString("10495"), "", false));
      // density correction (STEAMcube)
      int index_dc = db.getComboIndex(STEAMcubeConstant.APPLICATION_CMB_DENSITY, db.temp_correct);
      string[] dc_mode_list = db.getSessionComboList(STEAMcubeConstant.APPLICATION_CMB_DENSITY);
      if (index_dc > -1) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10477"), dc_mode_list[index_dc].Trim(), "", false));
      } else {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10477"), mrm.GetString("10212"), "", false));
      }
      // density correction value (STEAMcube)
      if (db.temp_correct == 2) {
        viewList.Add(new ViewForm.ViewList(mrm.GetString("10478"), db.getTempCorrectValue().Trim() + " " + mrm.GetString("10479"), "", false));
      }
      // Flow Coefficient D (STEAMcube)
      string str_flowcoef_D = db.ToHalfAdjust(db.getFlowcoef_D(), 1);
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10482"), str_flowcoef_D.Trim() + " " + mrm.GetString("10486"), "", false));
      // Flow Coefficient d (STEAMcube)
      string str_flowcoef_d = db.ToHalfAdjust(db.getFlowcoef_d(), 2);
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10483"), str_flowcoef_d.Trim() + " " + mrm.GetString("10486"), "", false));
      // Flow Coefficient Range URL (STEAMcube)
      string str_flowcoef_url = db.ToHalfAdjust(db.getFlowcoef_url(), 0);
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10484"), str_flowcoef_url.Trim() + " " + mrm.GetString("10487"), "", false));
      // Flow Calibration Coefficient (STEAMcube)
      string str_calibflevel = flp.Convert2SFNString(db.getCfactor());
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10485"), str_calibflevel.Trim(), "", false));

      /// 現在のプロセス
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10414"), flow_total_.ToString().Trim() + " " + db.getUnitName_FlowTotal(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10415"), db.getFlowValueString(flow_value_).Trim() + " " + db.getUnitName_FlowValue(), "", false));
      string str_out = db.getOutput((float)data.Out);
      double float_out = Convert.ToDouble(str_out);
      if ((-199.97 <= float_out) && (199.97 >= float_out)) {
        str_out = db.getOutput((float)data.Out);
      } else {
        // 桁あふれ
        str_out = Constant.OVER_FLOW;
      }
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10417"), str_out.Trim() + " %", "", false));
      string str_five_vFlowValue;
      string str_five_vPressValue;
      string str_five_vtempValue;
      string str_five_vXTemp;
      string str_five_vRTemp;
      // Decodes five_data_ into five strings. XTemp and RTemp go into the temperature rows, and
      // the press and temp values go under the PP and PT headings below.
      db.getFiveValueDirect(five_data_,
          out str_five_vFlowValue, out str_five_vPressValue, out str_five_vtempValue, out str_five_vXTemp, out str_five_vRTemp);
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10505"), str_five_vXTemp.Trim() + " " + db.getUnitName_Temp(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10506"), str_five_vRTemp.Trim() + " " + db.getUnitName_Temp(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10615"), flp.Convert2SFNString(flow_peak_).Trim() + " " + db.getUnitName_FlowValue().Trim(), "", false));
      // The DP peak is narrowed from double to float before being formatted by getInput with
      // selector 1.
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10616"), db.getInput(1,(float)(dp_peak_)).Trim() + " " + mrm.GetString("10475"), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10617"), db.getInput_PP(db.Unit_PP, pp_peak_).Trim() + " " + db.getUnitName_PP().Trim(), "", false));
      // A row with a title and empty data works as a section heading for the rows that follow it.
      // The same holds for the rows added at 240 and 244.
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10611"), "", "", false));
      // The range limits are formatted in the unit from resource 10528, and that same string is
      // appended as the unit label.
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10524"), db.getLRV(mrm.GetString("10528")).Trim() + " " + mrm.GetString("10528"), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10525"), db.getURV(mrm.GetString("10528")).Trim() + " " + mrm.GetString("10528"), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10619"), str_five_vtempValue.Trim() + " " + mrm.GetString("10507"), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10612"), "", "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10547"), db.getLRV_PP(db.Unit_PP).Trim() + " " + db.getUnitName_PP(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10548"), db.getURV_PP(db.Unit_PP).Trim() + " " + db.getUnitName_PP(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10620"), str_five_vPressValue.Trim() + " " + db.getUnitName_PP(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10613"), "", "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10568"), db.getLRV_Temp(db.Unit_Temp).Trim() + " " + db.getUnitName_Temp(), "", false));
      viewList.Add(new ViewForm.ViewList(mrm.GetString("10569"), db.getURV_Temp(db.Unit_Temp).Trim() + " " + db.getUnitName_Temp(), "", false));
      // getStatus receives this view. Only the first status line gets the status label. Each later
      // line gets a single-space title, which WriteLog1 treats as having no title because of Trim.
      ArrayList statuslist = db.getStatus(this);
      for (int i = 0; i < statuslist.Count; i++) {
        viewList.Add(new ViewForm.ViewList((i == 0) ? mrm.GetString("10085") : " ", (string)statuslist[i], "", false));
      }
      // Currentの値がすべて読み込まれている旨のフラグをセット
      base.ViewFlg = true;
    }
    /// <summary>
    /// 現在の情報の取得を行うメソッド。collectDataという
    /// </summary>
    /// <returns></returns>
    public override bool collectdata() {
      // Readの成功失敗判定 true:成功 false:失敗
      bool retStatus = false;

      // These casts assume comStack_ is the STEAMcube communication stack and that its db is a
      // STEAMcubeDatabase. Otherwise they throw InvalidCastException before any read is made.
      STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;
      STEAMcubeDatabase cmdDb = (STEAMcubeDatabase)comStack_.db;

      // Opens the progress display with 18 steps. Each skipped read below calls setProgressValue
      // so the bar still advances for that step.
      comStack_.showProgress(18);

      System.Resources.ResourceManager mrm=(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

      ulong targetreg;
      SessionContext session = app_.getSession();
      // Dateset用に現在のPC日付をセットしておく
      current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
      current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
      current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

      //幾つかの領域を読んでくる必要があるのでここで列挙する
      do {
        // Each block is read only if its reading flag in the database is not yet set, so repeated
        // polling reuses settings that have already been read.
        if (!cmdDb.steamcube_height_reading) {
          if (!comm.read_extspt_height(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        if (!cmdDb.disp_lcd_reading) {
          if ( !comm.read_lcd_value(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        if (!cmdDb.lowflow_cut_reading) {
          if (!comm.read_lowflow_cutoff(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        if (!cmdDb.dp_cut_reading) {
          if (!comm.read_dpcut(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        // pulse_bo is read only when it is not cached and the software version is 0x20 or above.
        // Older versions take the progress-only branch.
        if ((!cmdDb.pulse_bo_reading) && (cmdDb.sw_ver >= 0x20)) {
          if (!comm.read_pulse_bo(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        // Temperature correction is read again when either the mode or the value is missing,
        // because one read supplies both.
        if (!cmdDb.temp_correct_reading || !cmdDb.temp_correct_value_reading) {
          if (!comm.read_temp_correct(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        if (!cmdDb.steamcube_detector_reading) {
          if (!comm.read_detector(false, 1, out targetreg))
            break;
        } else {
          comStack_.setProgressValue();
        }
        int tmpFlow_total = 0;
        float tmpFlow_value;
        float tmpOut;
        byte[] tmpFiveData;
        // The direct reads are chained, so each one runs only if the one before it succeeded. A
        // failure inside the chain does not break, but it still ends the loop because retStatus
        // stays false.
        if (comm.read_flow_total_direct(false, 1, out targetreg, out tmpFlow_total)) {
          flow_total_ = tmpFlow_total;
          if (comm.read_flow_value_direct(false, 1, out targetreg, out tmpFlow_value)) {
            flow_value_ = tmpFlow_value;
            if (comm.readOutput(1, out targetreg, out tmpOut)) {
              current_.Out = tmpOut;
              if (comm.read_5_values_direct(false, 1, out targetreg, out tmpFiveData)) {
                five_data_ = tmpFiveData;
                double tmp_flow_peak;
                double tmp_dp_peak;
                double tmp_pp_peak;
                double tmp_pt_peak;
                if (comm.read_peak(false, 1, out targetreg, out tmp_flow_peak, out tmp_dp_peak, out tmp_pp_peak, out tmp_pt_peak)) {
                  flow_peak_ = tmp_flow_peak;
                  dp_peak_ = tmp_dp_peak;
                  pp_peak_ = tmp_pp_peak;
                  pt_peak_ = tmp_pt_peak;
                  // The PP database is read only if any of its seven read flags is still clear.
                  // The bytes it returns are not used here, because the read updates the database.
                  bool pp_db_flag = cmdDb.pp_tr_readflg && cmdDb.pp_url_readflg && cmdDb.pp_srl_readflg &&
                    cmdDb.pp_lrv_readflg && cmdDb.pp_span_readflg && cmdDb.pp_ref_readflg && cmdDb.pp_elv_readflg;
                  if (!pp_db_flag) {
                    byte[] outdat;
                    if (!comm.read_pp_basic_database(false, 1, out targetreg, out outdat)) break;
                  } else {
                    comStack_.setProgressValue();
                  }
                  bool pt_db_flag = cmdDb.pt_tr_readflg && cmdDb.pt_serial_readflg && cmdDb.pt_sv_readflg &&
                    cmdDb.pt_ms_readflg && cmdDb.pt_unit_readflg && cmdDb.pt_sn_readflg && cmdDb.pt_url_readflg &&
                    cmdDb.pt_lrl_readflg && cmdDb.pt_lrv_readflg && cmdDb.pt_span_readflg && cmdDb.pt_ref_readflg && cmdDb.pt_elv_readflg;
                  if (!pt_db_flag) {
                    if (!comm.read_pt_basic_database(false, 1, out targetreg)) break;
                  } else {
                    comStack_.setProgressValue();
                  }
                  // Polling中ステータスを各読む
                  if ((comm.readStatus(false, 1, out targetreg)) && (comm.read_status2(false, 1, out targetreg)) && (comm.read_status3(false, 1, out targetreg))) {
                    bool fl_flow_flag = cmdDb.feulo_reading && cmdDb.feuhi_reading;
                    if (!fl_flow_flag) {
                      if (!comm.read_flow_range(false, 1, out targetreg))
                        break;
                    } else {
                      comStack_.setProgressValue();
                    }
                    // ここまで来たら読み切り、DataSet用の値がすべてそろったのでDataSet関数を呼ぶ
                    current_.loadDb = comStack_.db;
                    DataSet(current_);
                    currentList_ = (ArrayList)viewList_.Clone();
                    title_ = mrm.GetString("10105"); // 読込

                    hasLoad_ = false;
                    retStatus=true;
                  }
                }
              }
            }
          }
        }
      } while (false);

      // 失敗時処理
      comStack_.closeProgress();
      // The log is written only after a complete read. On failure the previous rows and
      // currentList_ stay as they were.
      if (retStatus) {
        WriteLog1();
      }
      return retStatus;
    }
    //解析結果を格納するデータベースのクラスを返す
    protected override SfnDatabase getDatabase() {
      return new STEAMcubeDatabase();
    }

    #endregion 基本メソッド

    #region ログ出力

    /// <summary>
    /// viewList_の内容をログに出力する。
    /// </summary>
    private void WriteLog1() {
      LogOut outLog = LogOut.GetInstance();
      IEnumerator ie = viewList_.GetEnumerator();
      System.Resources.ResourceManager mrm=(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
      string str = "";
      string indent = "";

      while (ie.MoveNext()) {
        ViewForm.ViewList list = (ViewForm.ViewList)ie.Current;
        // "----"だったら出力しない
        if (!mrm.GetString("10212").Equals(list.Data.Trim())) {
          string datastr = list.Data;
          // dataにカンマがあったら変換しないと複数の値のログが出せない
          if (datastr.IndexOf(",") != -1) {
            datastr = datastr.Replace(",", "@");
          }
          // ","を付けて入れていく
          if (!list.Title.Trim().Equals("")) {
            str += indent + list.Title + " " + datastr + ", ";
          } else {
            // Titleが無い時はまえの行の末尾に付加する。
            indent += ", " + datastr;
          }
        }
      }
      // 最後の,を削除したものをログに出力する
      if (!str.Equals("")) {
        // Trims the trailing ", " left by the last titled row. For example, "A 1, B 2, " becomes
        // "A 1, B 2".
        str = str.TrimEnd().TrimEnd(',');
      }
      str += indent;
      outLog.write_log(Title, str);
    }

    /// <summary>
    /// viewList_の内容をログに出力する。
    /// </summary>
    private void WriteLog2() {
      LogOut outLog=LogOut.GetInstance();
      IEnumerator ie = viewList_.GetEnumerator();
      string log1 = "";
      string log2 = "";
      while (ie.MoveNext()) {
        ViewForm.ViewList list = (ViewForm.ViewList)ie.Current;
        if (!list.Title.Trim().Equals("")) {
          log1 += list.Title + " " + list.Data + ", ";
          log2 += list.Title + " " + list.Data2 + ", ";
        } else {
          log1 += list.Data;
          log2 += list.Data2;
        }
      }
      
      if (!log1.Equals("")) {
        log1 = log1.TrimEnd().TrimEnd(',');
      }
      if (!log2.Equals("")) {
        log2 = log2.TrimEnd().TrimEnd(',');
      }
      outLog.write_log(Title, log1 + "\n" + log2);
    } 

    /// <summary>
    /// 入力された単語が含まれているかどうか調べる
    /// </summary>
    /// <param name="text">調べられる側の文字列</param>
    /// <param name="kigou">調べる側の文字列</param>
    /// <returns>含まれていた場合はtrue、含まれていない場合はfalse</returns>
    private bool SonzaiCheck(string text, string kigou) {
      // String.IndexOf(string) is culture-sensitive and returns 0 for an empty kigou, so an empty
      // search word counts as found.
      if (text.IndexOf(kigou) == -1) {
        return false;
      } else {
        return true;
      }
    }

    #endregion ログ出力


    /// <summary>
    /// Only index 1 does anything: it starts a full read. Every index returns 0.
    /// </summary>
    public override int btnCommand_Click( int index ) {
      switch(index){
        // ビューデータ読込み
        case 1:
          viewRead();
          break;
        default:
          break;
      }
      return 0;
    }

    //
    // 本Viewデータを読込む
    //
    private void viewRead() {
      // Readの成功失敗判定 true:成功 false:失敗
      bool retStatus = false;
      STEAMcubeCommunication comm = (STEAMcubeCommunication)comStack_;
      STEAMcubeDatabase cmdDb = (STEAMcubeDatabase)comStack_.db;
      System.Resources.ResourceManager mrm=(System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
      
      comStack_.showProgress(21);

      ulong targetreg;
      SessionContext session = app_.getSession();
      // Dateset用に現在のPC日付をセットしておく
      current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
      current_.loadKishu = (string)session.getAttribute(Constant.SESSION_DEVICE);
      current_.loadUser = (string)session.getAttribute(Constant.SESSION_USERNAME);

      // Basic Databaseは必須
      if (comm.readBasicDatabase(false, 1, out targetreg) &&
          comm.readAltDatabase1(true, 1, out targetreg) &&
          comm.read_steam_database(true, 1, out targetreg) &&
          comm.read_extspt_height(true, 1, out targetreg) &&
          comm.read_analog_output(true, 1, out targetreg) &&
          comm.read_lcd_value(false, 1, out targetreg) &&
          comm.read_lowflow_cutoff(false, 1, out targetreg) &&
          comm.read_dpcut(false, 1, out targetreg) &&
          comm.read_pulse_bo(false, 1, out targetreg) &&
          comm.read_temp_correct(false, 1, out targetreg) &&
          comm.read_detector(false, 1, out targetreg)) {
        int tmpFlow_total = 0;
        float tmpFlow_value;
        float tmpOut;
        byte[] tmpFiveData;
        // Same nested direct-read chain as collectdata. Each field is updated as soon as its own
        // read succeeds.
        if (comm.read_flow_total_direct(false, 1, out targetreg, out tmpFlow_total)) {
          flow_total_ = tmpFlow_total;
          if (comm.read_flow_value_direct(false, 1, out targetreg, out tmpFlow_value)) {
            flow_value_ = tmpFlow_value;
            if (comm.readOutput(1, out targetreg, out tmpOut)) {
              current_.Out = tmpOut;
              if (comm.read_5_values_direct(false, 1, out targetreg, out tmpFiveData)) {
                five_data_ = tmpFiveData;
                double tmp_flow_peak;
                double tmp_dp_peak;
                double tmp_pp_peak;
                double tmp_pt_peak;
                if (comm.read_peak(false, 1, out targetreg, out tmp_flow_peak, out tmp_dp_peak, out tmp_pp_peak, out tmp_pt_peak)) {
                  flow_peak_ = tmp_flow_peak;
                  dp_peak_ = tmp_dp_peak;
                  pp_peak_ = tmp_pp_peak;
                  pt_peak_ = tmp_pt_peak;
                  byte[] outdat;
                  // The PP and PT databases and the three status words are always read here,
                  // short-circuiting on the first failure.
                  if (comm.read_pp_basic_database(false, 1, out targetreg, out outdat) &&
                      comm.read_pt_basic_database(false, 1, out targetreg) &&
                      comm.readStatus(false, 1, out targetreg) &&
                      comm.read_status2(false, 1, out targetreg) &&
                      comm.read_status3(false, 1, out targetreg)) {
                    current_.loadDb = comStack_.db;
                    DataSet(current_);
                    currentList_ = (ArrayList)viewList_.Clone();
                    title_ = mrm.GetString("10105");
                    hasLoad_ = false;
                    retStatus = true;
                  }
                }
              }
            }
          }
        }
      }
      // The progress bar is closed whether the read succeeds or fails. The view is logged only
      // after a complete read, and unlike collectdata the result is not returned.
      comStack_.closeProgress();
      if (retStatus) {
        WriteLog1();
      }

    }
  }
}
