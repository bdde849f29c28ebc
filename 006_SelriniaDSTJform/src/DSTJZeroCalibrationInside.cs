/*
 * Shows the zero calibration points read from the device (five entries), each as a URL ratio in
 * percent and as a value in the selected unit. designDisplay builds the layout into the
 * ScreenControl sc and picks up db, so it has to run before show, selectChange or dataSet, which
 * all write into sc and read db. collectdata reads the five points through comStack_ into points_,
 * and dataSet renders points_ in db.Unit. show and a unit change rerun dataSet without reading the
 * device again. The back command records the history menu in the session and returns 1; the reread
 * command calls collectdata again.
 */
using System;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// ゼロ動特校正（装置内データ）画面
    /// 装置に記録されたゼロ校正データ（最新から5件）を表示する
    /// </summary>
    public class DSTJZeroCalibrationInside : DSTJZeroCalibrationInsideForm
    {
        // ＜リソース＞
        private System.Resources.ResourceManager rm;

        // ＜表示装飾情報保存＞
        private DSTJHistoryForm.ScreenControl sc;

        /// <summary>
        /// Set in designDisplay from comStack_.db; dataSet, selectChange and show all read it, so
        /// designDisplay has to run first.
        /// </summary>
        private DSTJDatabase db;

        // ＜装置内データ＞ 校正データ1～5（URL比）
        private FLP[] points_ = new FLP[5];

        /// <summary>
        /// DSTJZeroCalibrationInside クラスのインスタンスを初期化
        /// </summary>
        public DSTJZeroCalibrationInside()
            : base()
        {
            // リソース
            rm = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            // 表示様式生成
            sc = this.GetInstance();
        }

        #region 分類Ｂ

        /// <summary>
        /// Display 領域 入力
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool designDisplay()
        {
            // The cast needs the communication stack to hold a DSTJDatabase; its new-hidden
            // conversion methods are reached only through this typed reference.
            db = (DSTJDatabase)this.comStack_.db;

            //ﾌﾟﾙﾀﾞｳﾝﾘｽﾄの生成
            System.Collections.ArrayList allunit = (System.Collections.ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
            // The array has one entry per unit in APPLICATION_UNITS, in the same order, so a
            // pulldown index can be stored straight into db.Unit.
            string[] unitListItem = new string[allunit.Count];
            for (int i = 0; i < allunit.Count; i++)
            {
                // The type is checked per device, so every entry uses the same field: sub-names
                // for type "AP", main names for any other type.
                if ("AP".Equals(db.getTypeName()))
                {
                    // APの場合は副名表示にする
                    unitListItem[i] = ((Unit)allunit[i]).selriniaSubname;
                }
                else
                {
                    unitListItem[i] = ((Unit)allunit[i]).selriniaName;
                }
            }

            title_ = rm.GetString("10348");

            // 表題部
            // 対象
            this.sc.LabelList[16] = new DSTJHistoryForm.ColControl(true, true, 0, rm.GetString("10034"), 0, null, false, "0");
            // 値データ
            this.sc.LabelList[17] = new DSTJHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");

            // 明細部 No.／URL比(%)／単位換算値 の5行
            int[] rowTop = { 0, 4, 7, 10, 13 };
            for (int i = 0; i < rowTop.Length; i++)
            {
                this.sc.LabelList[rowTop[i]] = new DSTJHistoryForm.ColControl(true, true, 0, (i + 1).ToString(), 0, null, false, "0");
                // Row 0 skips slot 1, so the five rows use slots 0/2/3, 4/5/6, 7/8/9, 10/11/12 and
                // 13/14/15. dataSet writes the two value columns with the same expression, so both
                // places must change together.
                this.sc.LabelList[rowTop[i] + 1 + (i == 0 ? 1 : 0)] = new DSTJHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");
                this.sc.LabelList[rowTop[i] + 2 + (i == 0 ? 1 : 0)] = new DSTJHistoryForm.ColControl(true, true, 2, "", 0, null, false, "0");
            }

            // プルダウンリスト部
            // 単位
            this.sc.PullDownList[0] = new DSTJHistoryForm.ColControl(true, true, 1, "", db.Unit, unitListItem, false, "0");

            // ボタン部
            // 戻る
            this.sc.CmdButtonList[0] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10038"), 0, null, false, "0");
            // 本日（装置内データを読み直して反映）
            this.sc.CmdButtonList[1] = new DSTJHistoryForm.ColControl(true, true, 1, rm.GetString("10350"), 0, null, false, "0");

            // The screen has a single page; the list holds that one ScreenControl, and page 0
            // selects it.
            System.Collections.ArrayList alScreenObject = new System.Collections.ArrayList();
            alScreenObject.Add(sc);

            // Base格納
            this.alScreenObject = alScreenObject;
            page = 0;
            this.screenControl = (DSTJHistoryForm.ScreenControl)this.alScreenObject[page];

            return false;
        }

        /// <summary>
        /// データ収集（装置内のゼロ校正データを読込む）
        /// </summary>
        /// <returns>読込めた場合 true</returns>
        public override bool collectdata()
        {
            ulong status;
            FLP p1, p2, p3, p4, p5;
            float curZero;
            int zeroCnt;

            // The progress display is closed whether or not the read succeeds.
            comStack_.showProgress(1);
            bool ret = comStack_.read_correct_data(true, 1, out status, out p1, out p2, out p3, out p4, out p5, out curZero, out zeroCnt);
            comStack_.closeProgress();
            if (ret)
            {
                // The five points are replaced and the labels refreshed only on success; on
                // failure the previous points and display stay as they were.
                points_ = new FLP[] { p1, p2, p3, p4, p5 };
                this.dataSet();
            }
            return ret;
        }

        /// <summary>
        /// 画面項目設定（選択単位で表示する）
        /// </summary>
        private void dataSet()
        {
            // URL
            this.sc.LabelList[17].Value = db.getURL(db.Unit);

            int[] rowTop = { 0, 4, 7, 10, 13 };
            for (int i = 0; i < rowTop.Length; i++)
            {
                string rate = "";
                string value = "";
                // A null point, as in the initial array before any successful read, leaves both
                // cells blank.
                if (points_[i] != null)
                {
                    // Example: a point of 0.25 gives ToHalfAdjust(25, 2) for the percent cell, and
                    // with URL 200 and coefficient 1, getInput yields 0.25 × 200 × 1 = 50 in SFN
                    // string form.
                    double dPoint = points_[i].FLP2Double();
                    // URL比(%)
                    rate = db.ToHalfAdjust(dPoint * 100, 2);
                    // 単位換算値
                    value = db.getInput(db.Unit, (float)dPoint);
                }
                this.sc.LabelList[rowTop[i] + 1 + (i == 0 ? 1 : 0)].Value = rate;
                this.sc.LabelList[rowTop[i] + 2 + (i == 0 ? 1 : 0)].Value = value;
            }
        }

        #endregion

        #region 分類s

        /// <summary>
        /// メニューボタンイベント処理
        /// </summary>
        /// <param name="index">メニューAXボタンインデックス</param>
        /// <returns>0固定</returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// コマンドボタンイベント処理
        /// </summary>
        /// <param name="index">コマンドボタンインデックス</param>
        /// <returns>1:画面遷移、0:再表示、-1:何もしない</returns>
        public override int btnCommand_Click(int index)
        {
            // For any index other than 1 or 2, or when the reread fails, the result stays -1 and
            // the caller does nothing.
            int ret = -1;
            switch (index)
            {
                case 1:
                    // 戻る
                    SessionContext session = app_.getSession();
                    // Both session entries are set before returning 1, which the caller takes as a
                    // screen change toward the history menu.
                    session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHistoryMenu);
                    session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);
                    ret = 1;
                    break;
                case 2:
                    // 本日（反映）
                    if (this.collectdata())
                    {
                        // 0 asks for a redisplay of this screen with the freshly read points.
                        ret = 0;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// selectChange イベントの ハンドラ
        /// </summary>
        /// <param name="index">リストボックスインデックス</param>
        /// <returns>常に 0 を返す</returns>
        public override int selectChange(int index)
        {
            // 単位
            if (index == 1)
            {
                // Only index 1 is handled. The chosen unit is written into the database object
                // itself, so later readers of db.Unit see the same choice.
                db.Unit = sc.PullDownList[0].Listindex;
                this.dataSet();
            }
            return 0;
        }

        /// <summary>
        /// PreProces イベントの ハンドラ
        /// </summary>
        /// <returns>固定 false</returns>
        public override bool show()
        {
            // The pulldown is synced to db.Unit before redrawing, so a unit changed elsewhere,
            // such as by frmUnitSetting's OK handler, shows here.
            sc.PullDownList[0].Listindex = db.Unit;
            this.dataSet();
            return false;
        }

        #endregion

        #region サブメニューボタン

        /// <summary>
        /// メインメニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnHome_Click(int index)
        {
            // サブメニューでのみ実装
            return 0;
        }

        /// <summary>
        /// 集計メニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnSummary_Click(int index)
        {
            // サブメニューでのみ実装
            return 0;
        }

        /// <summary>
        /// 設定メニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnSetting_Click(int index)
        {
            // サブメニューでのみ実装
            return 0;
        }

        /// <summary>
        /// システムメニューボタン　クリック時の画面遷移処理
        /// </summary>
        public override int btnView_Click(int index)
        {
            // サブメニューでのみ実装
            return 0;
        }
        #endregion

        #region 操作説明（機能固有）
        /// <summary>
        /// 操作説明（機能固有）
        /// </summary>
        public override void dispManual()
        {
            string filePath = this.getFilePath(Constant.DEVICE_DSTJ);
            this.manualShow(filePath, Constant.MANUAL_ZERO_INSIDE);
        }
        #endregion
    }
}
