using Selrinia.Comm.SFCabst;

namespace Selrinia.AVP.form
{
    /// <summary>
    /// AVP - Programming (Travel Cutoff) 画面定義クラス
    /// </summary>
    public abstract class AVPTravelCutOffForm : AVPForm
    {
        #region ■■■■■■メンバー変数■■■■■■
        /// <summary>
        /// These are plain fields with public property access. GetInstance does not read them.
        /// </summary>
        protected float input_;
        protected float output_;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AVPTravelCutOffForm()
        {
        }

        #region ■■■■■■プロパティ■■■■■■
        /// <summary>
        /// Inputプロパティ
        /// </summary>
        public float Input
        {
            get { return this.input_; }
            set { this.input_ = value; }
        }
        /// <summary>
        /// Outputプロパティ
        /// </summary>
        public float Output
        {
            get { return this.output_; }
            set { this.output_ = value; }
        }

        #endregion

        #region ■■■■■■描画クラス指定関数■■■■■■
        /// <summary>
        /// 各画面表示パーツの設定を行う
        /// </summary>
        /// <returns>画面表示定義</returns>
        public ScreenControl GetInstance()
        {
            // Each call returns a new definition. Callers such as designDisplay change the entries
            // on their own copy.
            ScreenControl screen = new ScreenControl();
            // ラベルリスト作成
            screen.LabelList = new ColControl[] {
    		// ラベル								（Conductor位置,表示ON/OFF）										（ラベル情報[Text]）					（項目詳細情報[DataType]	（[書式]）	（[データ配列]） （[受付Series]） （[例外選択時処理]）																															
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// ラベル　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// ラベル　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// ラベル　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0)// ラベル　設定に使用
            };

            // テキストボックスリスト作成
            screen.TextBoxList = new ColControl[] {
    		// テキストボックス				（Conductor位置,表示ON/OFF）													  （ラベル情報[Text]） （項目詳細情報[DataType]）	（[書式]）	（[データ配列]） （[受付Series]） （[例外選択時処理]）																															
            new ColControl(false, true, (int)ColControl.DataType.STRING, "", 0, null, false, "1", "", "", "", "", 0),// テキストボックス　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.STRING, "", 0, null, false, "1", "", "", "", "", 0)// テキストボックス　設定に使用
            };

            // コマンドボタンリスト作成
            screen.CmdButtonList = new ColControl[] {
    		// コマンドボタン						（Conductor位置,表示ON/OFF）										（ラベル情報[Text]） （項目詳細情報[DataType]	（[書式]）	（[データ配列]） （[受付Series]） （[例外選択時処理]）																															
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// コマンドボタン　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// コマンドボタン　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0),// コマンドボタン　設定に使用
            new ColControl(false, true, (int)ColControl.DataType.NUMERIC, "", 0, null, false, "1", "", "", "", "", 0)// コマンドボタン　設定に使用
            };

            return screen;
        }
        #endregion

        /// <summary>
        /// 画面切り替え
        /// </summary>
        /// <param name="index">表示命令番号</param>
        /// <returns>表示画面</returns>
        public abstract int btnHome_Click(int index);
        /// <summary>
        /// 画面切り替え
        /// </summary>
        /// <param name="index">表示命令番号</param>
        /// <returns>表示画面</returns>
        public abstract int btnSummary_Click(int index);
        /// <summary>
        /// 画面切り替え
        /// </summary>
        /// <param name="index">表示命令番号</param>
        /// <returns>表示画面</returns>
        public abstract int btnSetting_Click(int index);
        /// <summary>
        /// 画面切り替え
        /// </summary>
        /// <param name="index">表示命令番号</param>
        /// <returns>表示画面</returns>
        public abstract int btnView_Click(int index);
    }
}
