/*
 * Abstract base for PT calibration screens. It holds an input and an output value, declares the
 * navigation and calibration-mode handlers that derived forms must supply, and builds a starting
 * ScreenControl. The handlers return a number, and their documented rule is that 1 to 4 stops the
 * screen change.
 */
namespace Selrinia.SCT.form
{
	///<summary>
	///PT計装データ収集receiveForm
	///</summary>
	public abstract class SCTPTCalibrationForm : SCTForm
	{
        /// <summary>
        /// Backing fields for Input and Output; the properties read and write them directly, with
        /// no checks.
        /// </summary>
        protected float input_;
        protected float output_;

        #region プロパティ
        public float Input{
            get { return input_; }
            set { input_ = value; }
        }

        public float Output
        {
            get { return output_; }
            set { output_ = value; }
        }
        #endregion

        #region abstract
        ///<summary>
		///ホームボタン押下を処理。
		///1～4を返した場合は、画面遷移させない
		///</summary> 
		///<returns>エラー番号</returns>
        public abstract int btnHome_Click(int index);

        ///<summary>
        ///情報共有セットアップへ画面をクリックしたときに処理。
        ///1～4を返した場合は、画面遷移させない
        ///</summary>
        ///<returns>エラー番号</returns>
        public abstract int btnSummary_Click(int index);

        ///<summary>
        ///詳細設定へ画面をクリックしたときに処理。
        ///1～4を返した場合は、画面遷移させない
        ///</summary>
        ///<returns>エラー番号</returns>
        public abstract int btnSetting_Click(int index);

        ///<summary>
        ///表示画面へ画面をクリックしたときに処理。
        ///1～4を返した場合は、画面遷移させない
        ///</summary>
        ///<returns>エラー番号</returns>
        public abstract int btnView_Click(int index);

        ///<summary>
        ///計装レンジ調整動作モードを解除する。
        ///1～4を返した場合は、画面遷移させない
        ///</summary>
        ///<returns>エラー番号</returns>
        public abstract int clearCalibMode();
        #endregion

        #region Public Method
        public ScreenControl GetInstance()
        {
            // Creates only the button, label and command-button arrays, sized 3, 11 and 3, and
            // fills every slot with the same placeholder arguments. Each call returns a new
            // ScreenControl, so a caller that changes the entries does not affect other instances.
            ScreenControl ret = new ScreenControl();
            ret.ButtonList = new ColControl[3] {
                new ColControl(false, true, 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0)
			};
            // Eleven label slots, so label indexes 0 to 10 are valid on a control built here.
            ret.LabelList = new ColControl[11] {
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0)
			};
            ret.CmdButtonList = new ColControl[3] {
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0),
				new ColControl(false , true , 0, "", 0, null,false, "1", "", "", "","",0)
			};

            return ret;
        }
        #endregion
    }
}
