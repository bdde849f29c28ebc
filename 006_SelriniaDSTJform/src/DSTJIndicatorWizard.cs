/*
 * A wizard controller that collects an indicator setting over combo pages and writes it to the
 * DSTJ device as an EU byte with low and high values. The constructor starts on the combo page
 * built by getWizard2. btnNext_Click stores the current page's choice through setFormInfo, then
 * builds a combo page or the four-row form list. designDisplay copies pad inputs into
 * MidLabelCaption3 and 4, and all four captions into the form rows. btnSend_Click confirms with
 * the user, derives the EU byte from captions 1 and 2, and writes it together with captions 3 and
 * 4.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.DSTJ.form
{
    /// <summary>
    /// 指示部入力表示フォームクラス
    /// </summary>
    public class DSTJIndicatorWizard : WizardController
    {
        


        #region variable
        private ResourceManager rm;
        private LogOut log;
        /// <summary>
        /// Assigned only in btnSend_Click, from comStack_.db, just before it is read there.
        /// </summary>
        private DSTJDatabase db;
        private SessionContext session;
        #endregion

        #region method
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DSTJIndicatorWizard()
        {
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
            session = app_.getSession();

            // MidLabelCaption1 starts as string 10208, the same value setFormInfo(2) stores when
            // the first choice is 10240.
            Title = rm.GetString("10057");
            MidLabelCaption1 = rm.GetString("10208");
            getWizard2();

        }

        /// <summary>
        /// 指示部設定ボタン押下処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnSend_Click(int index)
        {
            db = (DSTJDatabase)comStack_.db;

            // The second button is the default; only Yes goes on to the write, and either answer
            // is logged, with string 10079 or 10080.
            if (CommonCommand.QuestionMessage(rm.GetString("10078"), "",
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                //確認ﾒｯｾｰｼﾞで「はい」押下時、ログへ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10079"));

                //通信処理
                byte eu = 0;
                // The EU byte comes from two tests. Caption 1 equal to string 10208 picks the pair
                // 0x1B/0x1D, otherwise 0xFD/0xFF, and within the pair caption 2 equal to 10211
                // picks the first. Example: captions 10210 and 10211 give 0xFD.
                if (MidLabelCaption1.Equals(rm.GetString("10208")))
                {
                    

                    if (MidLabelCaption2.Equals(rm.GetString("10211")))
                    {
                        eu = 0x1B;
                    }
                    else
                    {
                        eu = 0x1D;
                    }
                    
                }
                else
                {
                    if (MidLabelCaption2.Equals(rm.GetString("10211")))
                    {
                        eu = 0xFD;
                    }
                    else
                    {
                        eu = 0xFF;
                    }
                }

                double eulo = 0;
                double euhi = 0;

                // "-" is the marker setFormInfo stores when caption 2 is string 10013, and then
                // the database's low value is sent. Any other text goes through Double.Parse,
                // which throws on non-numeric text.
                if (MidLabelCaption3.Equals("-"))
                {
                    eulo = Double.Parse(db.getEuLo());
                }
                else
                {
                    eulo = Double.Parse(MidLabelCaption3);
                }

                if (MidLabelCaption4.Equals("-"))
                {
                    euhi = Double.Parse(db.getEuHi());
                }
                else
                {
                    euhi = Double.Parse(MidLabelCaption4);
                }

                // Returns 0 after a successful write, and 1 when the write fails or the user
                // answers No.
                if (sendEu(eu, eulo, euhi))
                {
                    return 0;
                }

                return 1;
                
            }
            else
            {
                //確認ﾒｯｾｰｼﾞで「いいえ」押下時、ログへ出力
                log.write_log(Title, rm.GetString("10078") + ", " + rm.GetString("10080"));

                return 1;
            }
        }

        /// <summary>
        /// 【仮想関数】データ表示
        /// </summary>
        /// <returns></returns>
        public override bool show()
        {
            return false;
        }

        /// <summary>
        /// 【仮想関数】データ収集
        /// </summary>
        /// <returns></returns>
        public override bool collectdata()
        {
            return false;
        }

        /// <summary>
        /// 【仮想関数】画面描画
        /// </summary>
        /// <returns></returns>
        public override bool designDisplay()
        {
            //入力ﾊﾟｯﾄﾞの値をｾｯﾄ
            if (WizardPadList != null && WizardPadList.Count > 0)
            {
                WizardPadInfo wizardPad = null;

                // Pad inputs feed captions 3 and 4 in list order. Entries after the second are
                // ignored, and a one-entry list sets only caption 3.
                for (int i = 0; i < this.WizardPadList.Count; i++)
                {
                    wizardPad = (WizardPadInfo)WizardPadList[i];

                    if (i == 0)
                    {
                        MidLabelCaption3 = wizardPad.PadInput;
                    }
                    else if (i == 1)
                    {
                        MidLabelCaption4 = wizardPad.PadInput;
                    }
                }
            }


            
            object wizardObj = this.WizardObject;

            //ﾌｫｰﾑ
            WizardComboForm wizardForm = null;

            // Only a WizardComboFormList, as set by getWizard3, gets its rows filled; on a combo
            // page this block is skipped. GetType().Equals tests the exact type, so a subclass is
            // skipped as well.
            if (wizardObj.GetType().Equals(typeof(WizardComboFormList)))
            {

                //ﾌｫｰﾑﾘｽﾄｲﾝｽﾀﾝｽ生成
                WizardComboFormList wizardFormList = (WizardComboFormList)wizardObj;

                //ﾌｫｰﾑ
                ArrayList formList = wizardFormList.formList;

                for (int i = 0; i < formList.Count; i++)
                {
                    if (i == 0)
                    {
                        //初回Wizard選択値
                        wizardForm = (WizardComboForm)formList[i];
                        // Rows 0 to 3 receive captions 1 to 4; any further rows keep their values.
                        wizardForm.lblValue = MidLabelCaption1;
                    }
                    else if (i == 1)
                    {
                        //初回Wizard選択値
                        wizardForm = (WizardComboForm)formList[i];
                        wizardForm.lblValue = MidLabelCaption2;
                    }
                    else if (i == 2)
                    {
                        //初回Wizard選択値
                        wizardForm = (WizardComboForm)formList[i];
                        wizardForm.lblValue = MidLabelCaption3;
                    }
                    else if (i == 3)
                    {
                        //初回Wizard選択値
                        wizardForm = (WizardComboForm)formList[i];
                        wizardForm.lblValue = MidLabelCaption4;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// メッセージ表示処理(共通コマンドボタン×押下処理） 親クラスで上位クラスにその旨通知するのみのため処理なし
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnCancel_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// メッセージ表示処理（共通コマンドボタンMENU押下処理） 親クラスで上位クラスにその旨通知するのみのため処理なし
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnMenu_Click(int index)
        {
            return 0;
        }

        /// <summary>
        /// 【仮想関数】ﾏﾆｭｱﾙ表示処理で呼ばれる
        /// </summary>
        public override void dispManual()
        {
        }

        /// <summary>
        /// フォームのインデックス番号の処理
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int selectChange(int index)
        {
            // Combo changes are not handled here; the choice is read from SelectedValue when Next
            // is pressed.
            return 0;
        }

        /// <summary>
        /// 次の値をセット
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override int btnNext_Click(int index)
        {
            // Index 2 stores the first choice and rebuilds the combo page. Index 3 stores the
            // second choice and builds the four-row form list. Any other index changes nothing and
            // still returns 0.
            if (index == 2)
            {
                //現在画面の選択値を格納
                setFormInfo(index);
                //2ページ目以降はこちら
                getWizard2();
            }
            else if (index == 3)
            {
                //現在画面の選択値を格納
                setFormInfo(index);
                getWizard3();
            }


            return 0;
        }

        /// <summary>
        /// ウィザード2を取得
        /// </summary>
        /// <returns></returns>
        public void getWizard2()
        {
            // The four constructor arguments are the same every time, so this page does not depend
            // on earlier choices; page is set to 3.
            WizardCombo wizard = new WizardCombo(rm.GetString("10242"),
                rm.GetString("10013"), rm.GetString("10243"), "");


            this.WizardObject = wizard;
            this.page = 3;
        }

        /// <summary>
        /// ウィザード3を取得
        /// </summary>
        /// <returns></returns>
        public void getWizard3()
        {
            WizardComboForm wizardForm1 = null;
            WizardComboForm wizardForm2 = null;
            WizardComboForm wizardForm3 = null;
            WizardComboForm wizardForm4 = null;

            // When caption 2 is string 10211, only form 1 gets "％" and the other three get an
            // empty third argument. Otherwise forms 1 and 2 get "％" and forms 3 and 4 get "-".
            if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                wizardForm1 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10146"), "％", "");
                wizardForm2 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10147"), "", "");
                wizardForm3 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10148"), "", "");
                wizardForm4 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10149"), "", "");

            }
            else
            {
                wizardForm1 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10146"), "％", "");
                wizardForm2 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10147"), "％", "");

                wizardForm3 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10148"), "-", "");
                wizardForm4 = new WizardComboForm(rm.GetString("10244"),
                    rm.GetString("10149"), "-", "");

            }

            ArrayList arrFormList = new ArrayList();

            arrFormList.Add(wizardForm1);
            arrFormList.Add(wizardForm2);
            arrFormList.Add(wizardForm3);
            arrFormList.Add(wizardForm4);

            //ﾌｫｰﾑｲﾝｽﾀﾝｽ生成
            WizardComboFormList wizardFormList = new WizardComboFormList(arrFormList);


            this.WizardObject = wizardFormList;

            //入力ﾊﾟｯﾄﾞを設定
            WizardPadInfo wizardPad1 = null;
            WizardPadInfo wizardPad2 = null;

            // Pads are built only in the 10211 case, seeded from SeparateMidCaption4 and 5.
            // Otherwise WizardPadList keeps whatever it held before.
            if (MidLabelCaption2.Equals(rm.GetString("10211")))
            {
                string user = (string)session.getAttribute(Constant.SESSION_USERNAME);

                ArrayList wizardList = new ArrayList();

                wizardPad1 = new WizardPadInfo(rm.GetString("10148"),
                    SeparateMidCaption4,
                    "", "", "", Title, user);
                wizardPad2 = new WizardPadInfo(rm.GetString("10149"),
                    SeparateMidCaption5,
                    "", "", "", Title, user);

                wizardList.Add(wizardPad1);
                wizardList.Add(wizardPad2);

                this.WizardPadList = wizardList;

            }

        }

        /// <summary>
        /// フォームに入力した値をウィザードに格納
        /// </summary>
        /// <param name="index"></param>
        private void setFormInfo(int index)
        {


            object wizardObj = this.WizardObject;

            // Both indexes cast WizardObject to WizardCombo, so they need a combo page to be
            // current; on the form list the cast throws InvalidCastException.
            if (index == 2)
            {
                //wizardクラス
                WizardCombo wizard = (WizardCombo)wizardObj;
                //wizardに入力した値を格納
                if (wizard.SelectedValue.Equals(rm.GetString("10240")))
                {
                    MidLabelCaption1 = rm.GetString("10208");
                }
                else
                {
                    MidLabelCaption1 = rm.GetString("10210");
                }


            }
            else if (index == 3)
            {
                //wizardクラス
                WizardCombo wizard = (WizardCombo)wizardObj;
                //wizardに入力した値を格納
                if (wizard.SelectedValue.Equals(rm.GetString("10243")))
                {
                    // Choice 10243 maps to caption 10211, and any other choice is copied as it
                    // stands.
                    MidLabelCaption2 = rm.GetString("10211");
                }
                else
                {
                    MidLabelCaption2 = wizard.SelectedValue;
                }

                // Choosing 10013 also resets captions 3 and 4 to "-", so btnSend_Click then sends
                // the database's low and high values.
                if (MidLabelCaption2.Equals(rm.GetString("10013")))
                {
                    MidLabelCaption3 = "-";
                    MidLabelCaption4 = "-";
                }

            }
        }

        /// <summary>
        /// EU単位送信
        /// </summary>
        /// <param name="eu"></param>
        /// <param name="eulo"></param>
        /// <param name="euhi"></param>
        /// <returns></returns>
        private bool sendEu(byte eu, double eulo, double euhi)
        {
            bool ret = false;

            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ作成
            comStack_.showProgress(1);

            //EU単位書込み
            ulong sensArea = 0;
            // The first argument is 1, and the out value is not used. The progress display shown
            // just before is closed on both outcomes.
            if(comStack_.write_eu(1,eu,eulo,euhi,out sensArea))
            {
                ret = true;
            }

            //ﾌﾟﾛｸﾞﾚｽﾊﾞｰ削除
            comStack_.closeProgress();

            return ret;
        }


        #endregion
    }
}
