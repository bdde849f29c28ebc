/*
 * Shows one code string built from fields already held in the device database. The string combines
 * the two nibbles of mx, three two-character slices of serial_no and two bit groups of type_range.
 * collectdata builds it from those fields as they are, without device access. The renew button
 * first reads the basic database and rebuilds only if that read succeeds. Every rebuild writes the
 * string to the log.
 */
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.PTG.form
{
    /// <summary>
    /// メーカーコード照合
    /// </summary>
    public class PTGPromNo : CorrectForm
    {
        /// <summary>
        /// Read from the application attribute in the constructor, so that attribute must already
        /// be set when this form is created.
        /// </summary>
        private ResourceManager rm;
        private LogOut log;

        public PTGPromNo()
            : base()
        {

            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();

        }

        public override bool show()
        {
            return false;
        }

        //=================================================================================
        // 関数名  ：btnMenu_Click
        // 機能概要：メニューボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnMenu_Click(int index)
        {
            // Menu buttons, function selection and the navigation buttons have no action here and
            // keep the form shown.
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：btnCommand_Click
        // 機能概要：サブメニュー押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnCommand_Click(int index)
        {
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            // Only back and renew act; the read and write cases do nothing and keep this form
            // shown.
            switch (index)
            {
                // 戻る
                case (int)CommandButton.BUTTON_BACK:
                    prevMenu();
                    dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_PREVIOUSFORM;
                    break;
                // 再
                case (int)CommandButton.BUTTON_RENEW_ORBY:
                    collectdata1();
                    break;
                // 読込
                case (int)CommandButton.BUTTON_IDDATA_READ:
                    break;
                // 書込
                case (int)CommandButton.BUTTON_IDDATA_WRITE:
                    break;
                default:
                    break;
            }
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：selectChange
        // 機能概要：機能選択選択処理通知
        // 引数　　：なし
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int selectChange()
        {
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：selectChange
        // 機能概要：機能選択選択処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int selectChange(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：collectdata
        // 機能概要：画面データを読み込む
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override bool collectdata()
        {
            // Always returns true, because nothing is read from the device; the code reflects
            // whatever db held when the form opened.
            bool readResult = true;

            DataSet();

            return readResult;
        }

        //=================================================================================
        // 関数名  ：collectdata1
        // 機能概要：画面データを読み込む
        // 引数　　：なし
        // 戻り値　：読み込み結果(true:読み込み成功、false:読み込み失敗)
        //---------------------------------------------------------------------------------
        // 作成日　：2009/09/16
        //=================================================================================
        private bool collectdata1()
        {
            //---------------ベース情報読込--------------------------
            bool readResult = false;
            // Reads the basic database with arguments true and 1 inside a progress display closed
            // on every path. The code is rebuilt and logged only after a good read, so a failure
            // leaves the previous text on screen and returns false.
            ulong data;

            comStack_.showProgress(1);
            if (comStack_.readBasicDatabase(true, 1, out data) == true)
            {
                readResult = true;
            }
            comStack_.closeProgress();
            if (readResult == true)
            {
                DataSet();
            }
            return readResult;
        }

        //=================================================================================
        // 関数名  ：designDisplay
        // 機能概要：画面の初期設定を行う
        // 引数　　：なし
        // 戻り値　：false
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override bool designDisplay()
        {
            // Resource 10068 serves as the title, the caption of the combo-side label and the
            // prefix of each log entry. The text label starts empty until DataSet fills it. Only
            // the first command button is created, with the resource the other forms use for their
            // first command.
            title_ = rm.GetString("10068");

            label[(int)CorrectLabel.LABEL_CORRECT_COMBO_1] = new ColControl(rm.GetString("10068"), "", 0, true, 0, null);
            label[(int)CorrectLabel.LABEL_CORRECT_TXT_1] = new ColControl("", "", 0, true, 0, null);
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);

            return false;
        }

        //=================================================================================
        // 関数名  ：dispManual
        // 機能概要：取扱説明書を表示する
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override void dispManual()
        {
            string filepath = getFilePath(PTGConstant.DEVICE_PTG);
            manualShow(filepath, Constant.MANUAL_PROM);
        }

        //=================================================================================
        // 関数名  ：btnHome_Click
        // 機能概要：ホームボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnHome_Click(int index)
        {
            int dispMode = (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
            return dispMode;
        }

        //=================================================================================
        // 関数名  ：btnSetting_Click
        // 機能概要：設定ボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnSetting_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnSummary_Click
        // 機能概要：サマリボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnSummary_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：btnView_Click
        // 機能概要：ビューボタン押下処理通知
        // 引数　　：index：添え数
        // 戻り値　：エラーコード
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        public override int btnView_Click(int index)
        {
            return (int)MenuFormsDisplay.MENUFORMS_DISPLAYMENU_THISFORM;
        }

        //=================================================================================
        // 関数名  ：DataSet
        // 機能概要：読み込んだデータを画面データに変換する
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2011/07/05
        //=================================================================================
        private void DataSet()
        {
            // Appends, in order: mx's high and low nibble; serial_no characters 4–5, 2–3 and 0–1,
            // so "ABCDEF" adds "EF", "CD", "AB"; then type_range bits 7–6 and bits 2–0. Nibbles
            // are written in decimal, so a nibble of 10 to 15 adds two characters; mx 0x3A adds
            // "3" then "10". serial_no needs at least six characters or Substring throws. Example:
            // mx 0x12, serial_no "ABCDEF" and type_range 0x45 give "12EFCDAB15".
            int index = 0;
            string str = "";

            //・メーカコード１
            index = (comStack_.db.mx & 0xF0) >> 4;
            str = index.ToString();

            //・メーカコード２
            index = comStack_.db.mx & 0x0F;
            str += index.ToString();

            //・年月
            str += comStack_.db.serial_no.Substring(4, 2);

            //・製造番号
            str += comStack_.db.serial_no.Substring(2, 2);

            //・日付
            str += comStack_.db.serial_no.Substring(0, 2);

            //・タイプコード１
            index = (comStack_.db.type_range & 0xC0) >> 6;
            // Masking with 0xC0 then shifting by 6 yields 0 to 3, and masking with 0x07 yields 0
            // to 7, so each type part is one digit; bits 5 to 3 of type_range are not used.
            str += index.ToString();

            //・タイプコード２
            index = comStack_.db.type_range & 0x07;
            str += index.ToString();

            //・メーカコード
            label[(int)CorrectLabel.LABEL_CORRECT_TXT_1].Caption = str;

            // Logging happens inside every rebuild, so both collectdata and a successful renew add
            // an entry.
            WriteLog();
        }

        //=================================================================================
        // 関数名  ：WriteLog
        // 機能概要：ログ書き出し
        // 引数　　：なし
        // 戻り値　：なし
        //---------------------------------------------------------------------------------
        // 作成日　：2011/06/14
        //=================================================================================
        private void WriteLog()
        {
            // The entry is resource 10068, a space, then the built code, written under the form's
            // Title.
            string messageId = rm.GetString("10068") + " " + label[(int)CorrectLabel.LABEL_CORRECT_TXT_1].Caption;

            log.write_log(Title, messageId);
        }
    }
}
