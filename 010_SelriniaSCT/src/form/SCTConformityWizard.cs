/*
 * Runs the conformity wizard. It collects a conformity on/off choice, a low-flow cutoff choice
 * with an optional typed value, and two further selections, then writes them to the device. The
 * constructor shows the first combo. Each btnNext_Click first records the answer to the page being
 * left into MidLabelCaption1 to 4 through setFormInfo, then builds the next page with getWizard2
 * to 5; some answers jump straight to the summary page. designDisplay copies the pad input and the
 * four captions into the summary rows, and btnSend_Click turns the captions back into two bytes
 * and sends them through sendConfDamp.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTConformityWizard の概要の説明です。
	/// </summary>
	public class SCTConformityWizard : WizardController
	{
		// リソースマネージャの定義
		private ResourceManager rm;
		LogOut log;
		private SCTDatabase db = null;
		SessionContext session;		
		/// <summary>
		/// 
		/// </summary>
		public SCTConformityWizard() : base ()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
			session = app_.getSession();

			base.Title = rm.GetString(SCTConstant.CAPTION_10059);
			// form is fixed to WIZARD_FORM_1, so the constructor always starts with getWizard1.
			int form = SCTConstant.WIZARD_FORM_1;
			switch(form)
			{
				case SCTConstant.WIZARD_FORM_1:
					getWizard1();
					break;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnSend_Click(int index)
		{
			db = (SCTDatabase)comStack_.db;
			int ret = SCTConstant.RESULT_SHOW;
			if(CommonCommand.QuestionMessage(rm.GetString(SCTConstant.CAPTION_10078),
				SCTConstant.NONE,
				MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10078)+
					", "+rm.GetString(SCTConstant.CAPTION_10079));
				byte  onoff,tmp_1;
				byte tmp_2 = 0;
				// If caption 1 is CAPTION_10208 the CONF_DAMP_CONF_ON flag is used; any other text
				// gives the OFF flag.
				if(MidLabelCaption1.Equals(rm.GetString(SCTConstant.CAPTION_10208)))
				{
					onoff = SCTConstant.CONF_DAMP_CONF_ON;
				}
				else
				{
					onoff = SCTConstant.CONF_DAMP_CONF_OFF;
				}
				// Keeps the damping bits the device last reported (conf_damp masked with
				// CONF_DAMP_VALUE_MASK) and adds the chosen on/off flag, so this write changes
				// only the conformity flag.
				tmp_2 = (byte)(db.conf_damp & SCTConstant.CONF_DAMP_VALUE_MASK);
				tmp_1 = (byte)(onoff+tmp_2);
				byte tmp_3 = 0;
				// Maps the captions to the low-flow cutoff code. Caption 2 equal to CAPTION_10213
				// gives LFCM_DISP_Z. Otherwise the pairs of caption 3 (CAPTION_10214 or
				// CAPTION_10208) and caption 4 (CAPTION_10215 or CAPTION_10258) give H, M, L and
				// F. Any other combination leaves tmp_3 at 0.
				if(MidLabelCaption2.Equals(rm.GetString(SCTConstant.CAPTION_10213)))
				{
					tmp_3 = SCTConstant.LFCM_DISP_Z;
				}
				else
				{
					if (MidLabelCaption3.Equals(rm.GetString(SCTConstant.CAPTION_10214)) && 
						MidLabelCaption4.Equals(rm.GetString(SCTConstant.CAPTION_10215)))
					{
						tmp_3 = SCTConstant.LFCM_VIEW_H;
					}
					else
					{
						if(MidLabelCaption3.Equals(rm.GetString(SCTConstant.CAPTION_10208)) &&
							MidLabelCaption4.Equals(rm.GetString(SCTConstant.CAPTION_10215)))
						{
							tmp_3 = SCTConstant.LFCM_VIEW_M;
						}
                    }
					if(MidLabelCaption3.Equals(rm.GetString(SCTConstant.CAPTION_10214)) &&
						MidLabelCaption4.Equals(rm.GetString(SCTConstant.CAPTION_10258)))
					{
						tmp_3 = SCTConstant.LFCM_VIEW_L;
					}
					else
					{
						if(MidLabelCaption3.Equals(rm.GetString(SCTConstant.CAPTION_10208)) &&
							MidLabelCaption4.Equals(rm.GetString(SCTConstant.CAPTION_10258)))
						{
							tmp_3 = SCTConstant.LFCM_VIEW_F;
						}
                    }
				}
				// Returns RESULT_NONE after a successful send and RESULT_SHOW when either write
				// fails. RESULT_SHOW is also returned when the user declines.
				if(sendConfDamp(tmp_1,tmp_3))
				{
					ret = SCTConstant.RESULT_NONE;
				}
				else
				{
					ret = SCTConstant.RESULT_SHOW;
				}
			}
			else
			{
				log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10078)+
					", "+rm.GetString(SCTConstant.CAPTION_10080));
				ret = SCTConstant.RESULT_SHOW;
			}
			return ret;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			return false;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			// Only the first pad entry is used: its typed value replaces caption 2, which
			// sendConfDamp later parses as the cutoff value. The pad list is set by getWizard3 and
			// cleared by getWizard4 and getWizard5.
			if(WizardPadList != null)
			{
				if(WizardPadList.Count > 0)
				{
					WizardPadInfo wizardPadInfo = null;
					for (int i = 0 ; i < WizardPadList.Count ; i++)
					{
						wizardPadInfo = (WizardPadInfo)(WizardPadList[i]);
						if(i == 0)
						{
							MidLabelCaption2 = wizardPadInfo.PadInput;
						}
					}
				}
			}

			object wizardObject = WizardObject;
			WizardComboForm wizardForm = null;
			// The four rows are filled in list order from captions 1 to 4 only when the current
			// page is the WizardComboFormList built by getWizard5.
			if(wizardObject.GetType().Equals(typeof(WizardComboFormList)))
			{
				WizardComboFormList tmpWizardForm= (WizardComboFormList)wizardObject;
				ArrayList formList = tmpWizardForm.formList;
				for(int i=0; i<formList.Count;i++)
				{
					if(i == 0)
					{
						wizardForm = (WizardComboForm)formList[i];
						wizardForm.lblValue = MidLabelCaption1;
					}
					else if(i == 1)
					{
						wizardForm = (WizardComboForm)formList[i];
						wizardForm.lblValue = MidLabelCaption2;
					}
					else if(i == 2)
					{
						wizardForm = (WizardComboForm)formList[i];
						wizardForm.lblValue = MidLabelCaption3;
					}
					else if(i == 3)
					{
						wizardForm = (WizardComboForm)formList[i];
						wizardForm.lblValue = MidLabelCaption4;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCancel_Click(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnNext_Click(int index)
		{
			// index names the page being left. setFormInfo must run before getWizardN, because it
			// reads the current WizardObject before getWizardN replaces it, and getWizard3 reads
			// caption 2 as setFormInfo has just set it. Indexes other than FORM_2 to FORM_5 do
			// nothing.
			if(index == SCTConstant.WIZARD_FORM_2)
			{
				setFormInfo(index);
				getWizard2();
			}
			else if(index == SCTConstant.WIZARD_FORM_3) 
			{
				setFormInfo(index);
				getWizard3();
			}
			else if(index == SCTConstant.WIZARD_FORM_4) 
			{
				setFormInfo(index);
				getWizard4();
			}
			else if(index == SCTConstant.WIZARD_FORM_5) 
			{
				setFormInfo(index);
				getWizard5();
			}
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			// Index 99 rebuilds the same picture combo that getWizard2 shows, with "1" instead of
			// NONE2 as the last argument, and sets page to WIZARD_FORM_3.
			if(index == 99)
			{
				WizardComboPicture wizardComboPicture = 
					new WizardComboPicture(rm.GetString(SCTConstant.CAPTION_10247),
					rm.GetString(SCTConstant.CAPTION_10248),
					rm.GetString(SCTConstant.CAPTION_10249),
					SCTConstant.DAMPING_MODE_1,"1");
				WizardObject = wizardComboPicture;
				page = SCTConstant.WIZARD_FORM_3;
			}
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}
		
		/// <summary>
		/// 
		/// </summary>
		public override void dispManual()
		{
		}
		
		/// <summary>
		/// 
		/// </summary>
		public override int selectChange(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}
		
		/// <summary>
		///
		/// </summary>
		private void getWizard1()
		{
			// First page: a combo offering CAPTION_10208 or CAPTION_10246. page is set to
			// WIZARD_FORM_2, so the next btnNext_Click is handled as leaving page 2.
			WizardCombo wizardForm = new WizardCombo(
				rm.GetString(SCTConstant.CAPTION_10245),
				rm.GetString(SCTConstant.CAPTION_10208),
				rm.GetString(SCTConstant.CAPTION_10246),
				SCTConstant.NONE);
			WizardObject = wizardForm;
			page = SCTConstant.WIZARD_FORM_2;
		}
		/// <summary>
		///
		/// </summary>
		public void getWizard2()
		{
			object wizardObject = WizardObject;
			WizardCombo wizardForm = (WizardCombo)wizardObject;
			// Choosing CAPTION_10208 skips the remaining questions and goes to the summary. For
			// this case setFormInfo has already filled captions 2 to 4 with CAPTION_10212.
			if(wizardForm.SelectedValue.Equals(rm.GetString(SCTConstant.CAPTION_10208)))
			{
				getWizard5();
				return;
			}
			else
			{
				WizardComboPicture wizardComboPicture = 
					new WizardComboPicture(rm.GetString(SCTConstant.CAPTION_10247),
					rm.GetString(SCTConstant.CAPTION_10248),
					rm.GetString(SCTConstant.CAPTION_10249),
					SCTConstant.DAMPING_MODE_1,SCTConstant.NONE2);
				WizardObject = wizardComboPicture;
				page = SCTConstant.WIZARD_FORM_3;
			}
		}
		
		/// <summary>
		///
		/// </summary>
		public void getWizard3()
		{
			// Caption 2 equals CAPTION_10213 when CAPTION_10248 was picked on the previous page,
			// and that choice skips to the summary.
			if(MidLabelCaption2.Equals(rm.GetString(SCTConstant.CAPTION_10213)))
			{
				getWizard5();
				return;
			}
			else
			{
				WizardComboPicture wizardComboPicture = 
					new WizardComboPicture(rm.GetString(SCTConstant.CAPTION_10250),
					rm.GetString(SCTConstant.CAPTION_10208),
					rm.GetString(SCTConstant.CAPTION_10214),
					SCTConstant.LFCM_REVISE_DISP, SCTConstant.NONE2);
				WizardObject = wizardComboPicture;
				page = SCTConstant.WIZARD_FORM_4;
				// Pad for the cutoff value, starting from SeparateMidCaption2 with
				// WIZARD_PAD_VAL_MIN and "20" as further arguments. designDisplay copies its input
				// into caption 2.
				ArrayList wizardPadList = new ArrayList();
				string user = (string)session.getAttribute(Constant.SESSION_USERNAME);
				WizardPadInfo wizardPadInfo = new WizardPadInfo(
					rm.GetString(SCTConstant.CAPTION_10251),
					SeparateMidCaption2, 
					SCTConstant.WIZARD_PAD_VAL_MIN, 
					"20", SCTConstant.NONE,
					Title,user);
				wizardPadInfo.PadMode = CommonConstants.CHAR_STRING_2;
				wizardPadList.Add(wizardPadInfo);
				WizardPadList = wizardPadList;
			}
		}

		/// <summary>
		///
		/// </summary>
		public void getWizard4()
		{
			WizardComboPicture wizardComboPicture = 
				new WizardComboPicture(rm.GetString(SCTConstant.CAPTION_10252),
										rm.GetString(SCTConstant.CAPTION_10215),
										rm.GetString(SCTConstant.CAPTION_10216),
										SCTConstant.LFCM_REVISE_VIEW, SCTConstant.NONE2);
			WizardObject = wizardComboPicture;
			page = SCTConstant.WIZARD_FORM_5;
			// Clearing the pad list stops designDisplay from overwriting caption 2 on the later
			// pages.
			WizardPadList = null;
		}
		/// <summary>
		///
		/// </summary>
		public void getWizard5()
		{
			// Summary page: four rows titled with the same captions as the rows of SCTConformity
			// (CAPTION_10145, 10150, 10151 and 10152). Only the second row gets CAPTION_10201 as
			// its last argument. designDisplay fills in their values.
			WizardComboForm wizardForm = new WizardComboForm(
				rm.GetString(SCTConstant.CAPTION_10253) ,
				rm.GetString(SCTConstant.CAPTION_10145) ,
				SCTConstant.NONE ,
				SCTConstant.NONE );
			WizardComboForm wizardForm2 = new WizardComboForm(
				rm.GetString(SCTConstant.CAPTION_10253) ,
				rm.GetString(SCTConstant.CAPTION_10150) ,
				SCTConstant.NONE ,
				rm.GetString(SCTConstant.CAPTION_10201));
			WizardComboForm wizardForm3 = new WizardComboForm(
				rm.GetString(SCTConstant.CAPTION_10253) ,
				rm.GetString(SCTConstant.CAPTION_10151) ,
				SCTConstant.NONE ,
				SCTConstant.NONE );
			WizardComboForm wizardForm4 = new WizardComboForm(
				rm.GetString(SCTConstant.CAPTION_10253) ,
				rm.GetString(SCTConstant.CAPTION_10152) ,
				SCTConstant.NONE ,
				SCTConstant.NONE );
			ArrayList comboFormList = new ArrayList();
			comboFormList.Add(wizardForm);
			comboFormList.Add(wizardForm2);
			comboFormList.Add(wizardForm3);
			comboFormList.Add(wizardForm4);
			WizardComboFormList wizardFormList = new WizardComboFormList(comboFormList);
			WizardObject = wizardFormList;
			WizardPadList = null;

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		private void setFormInfo(int index)
		{
			// Records the answer to the page being left. Each branch casts WizardObject to the
			// type the matching getWizard method created, so a mismatched index and page would
			// fail the cast.
			object wizardObject = WizardObject;
			if(index == SCTConstant.WIZARD_FORM_2)
			{
				WizardCombo wizardForm = (WizardCombo)wizardObject;
				if(wizardForm.SelectedValue.Equals(rm.GetString(SCTConstant.CAPTION_10208)))
				{
					MidLabelCaption1 = rm.GetString(SCTConstant.CAPTION_10208);
				}
				else
				{
					MidLabelCaption1 = rm.GetString(SCTConstant.CAPTION_10254);
				}
				// These are the defaults for the path that continues through the pages. If
				// CAPTION_10208 was chosen, captions 2 to 4 are overwritten with CAPTION_10212,
				// which sendConfDamp treats as "no cutoff value to parse".
				MidLabelCaption2 = rm.GetString(SCTConstant.CAPTION_10213);
				MidLabelCaption3 = rm.GetString(SCTConstant.CAPTION_10208);
				MidLabelCaption4 = rm.GetString(SCTConstant.CAPTION_10215);
				if(wizardForm.SelectedValue.Equals(rm.GetString(SCTConstant.CAPTION_10208)))
				{
					MidLabelCaption2 = rm.GetString(SCTConstant.CAPTION_10212);
					MidLabelCaption3 = rm.GetString(SCTConstant.CAPTION_10212);
					MidLabelCaption4 = rm.GetString(SCTConstant.CAPTION_10212);
				}
			}
			else if(index == SCTConstant.WIZARD_FORM_3)
			{
				WizardComboPicture wizardComboPicture = (WizardComboPicture)wizardObject;
				if(wizardComboPicture.SelectedValue.Equals(rm.GetString(SCTConstant.CAPTION_10248)))
				{
					MidLabelCaption2 = rm.GetString(SCTConstant.CAPTION_10213);
				}
				else
				{
					// NONE stays until designDisplay copies the pad input over it while the pad
					// list from getWizard3 is set.
					MidLabelCaption2 = SCTConstant.NONE;
				}
			}
			else if(index == SCTConstant.WIZARD_FORM_4)
			{
				WizardComboPicture wizardComboPicture = (WizardComboPicture)wizardObject;
				MidLabelCaption3 = wizardComboPicture.SelectedValue;
			}
			else if(index == SCTConstant.WIZARD_FORM_5)
			{
				WizardComboPicture wizardComboPicture = (WizardComboPicture)wizardObject;
				// A choice of CAPTION_10216 is stored as CAPTION_10258, the text btnSend_Click
				// matches for the L and F codes. Any other choice is stored as it is.
				if(wizardComboPicture.SelectedValue.Equals(rm.GetString(SCTConstant.CAPTION_10216)))
				{
					MidLabelCaption4 = rm.GetString(SCTConstant.CAPTION_10258);
				}
				else
				{
					MidLabelCaption4 = wizardComboPicture.SelectedValue;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="conf_damp">配管振動フィルタの定数</param>
		/// <param name="lfcm">低流量カットオフ機能</param>
		/// <returns>設定</returns>
		private bool sendConfDamp(byte conf_damp,byte lfcm)
		{
			// Writes the conformity/damping byte first and the low-flow cutoff only if that write
			// succeeds. The progress window closes in every case, and true means both writes
			// succeeded.
			ulong exist_slave;
			double lfcm_value= 0;
			// The value is parsed only when caption 2 holds typed input rather than CAPTION_10212
			// or CAPTION_10213; for example "15" gives 0.15. Otherwise 0 is sent.
			if(!(rm.GetString(SCTConstant.CAPTION_10212).Equals(MidLabelCaption2)) &&
				!(rm.GetString(SCTConstant.CAPTION_10213).Equals(MidLabelCaption2)))
			{
				lfcm_value = double.Parse(MidLabelCaption2)/100;
			}
			byte[] lfcm_rev = {SCTConstant.HEXDATA_255, 
								SCTConstant.HEXDATA_255, 
								SCTConstant.HEXDATA_255, 
								SCTConstant.HEXDATA_255};
			bool ret = false;
			comStack_.showProgress(2);
			if(ComStack.write_conf_damping(SCTConstant.ADDRESS, conf_damp, out exist_slave) == true)
			{
				if(ComStack.writeLowflowCutoff(SCTConstant.ADDRESS,
					lfcm,
					lfcm_value,
					lfcm_rev,
					out exist_slave) == true)
				{
					ret = true;
				}
			}
			comStack_.closeProgress();
			return ret;
		}
	}
}
