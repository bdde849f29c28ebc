/*
 * Drives the DSTJ D/A adjustment screen. Choosing zero or span first forces the output mode by
 * sending 0 or 1 to set_output_mode; on success designDisplay2 rebuilds the layout with false as
 * the fourth argument of the two selection buttons, adds step buttons, and puts the chosen target
 * in label 9. The step buttons then send the zero or span command that matches label 9's caption.
 * While topButton[0].Visible is false, leaving asks for confirmation and clears the output mode,
 * and outModeCleared carries that result from prevMenu2 back to btnCommand_Click.
 */
using System;
using System.Text;
using Selrinia.Comm.SFCabst.form;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// DSTJ修正フォーム（D/A設定）
	/// </summary>
	public class DSTJCorrectDAC : CorrectForm
	{
		private ResourceManager rm = null;
		/// <summary>
		/// Result of the last clear made through prevMenu2; btnCommand_Click reads it straight
		/// after that call to decide whether to return 1.
		/// </summary>
		private bool outModeCleared;

		private LogOut log = null;

		public DSTJCorrectDAC()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		/// <summary>
		/// 各データを表示する
		/// </summary>
		public override bool show()
		{
			// Nothing is read or displayed on entry; the return value is false in all cases.
			return false;
		}

		private void DataSet()
		{
		}

		/// <summary>
		/// 信号を採集し変数に設定する
		/// </summary>
		public override bool collectdata()
		{
			return false;
		}

		public override void dispManual()
		{
			String path = getFilePath(Constant.DEVICE_DSTJ);
			manualShow(path, Constant.MANUAL_CORRDAC);
		}

		/// <summary>
		/// 表示フォーム定義をセットする
		/// </summary>
		public override bool designDisplay()
		{
			// Initial layout: only the zero and span selection buttons and command buttons 0 and
			// 3.
			title_ = rm.GetString("10138");

			topButton[0] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
			topButton[1] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);
			
			commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);
			return false;
		}

		/// <summary>
		/// Layout after setOutMode succeeds. Buttons 4 and 5 are added and reached as menu cases 5
		/// and 6. label 9 receives the chosen target's caption, which fnc_inc and fnc_dec compare
		/// against. A btnIndex other than 1 or 2 leaves label 9 unchanged.
		/// </summary>
		private bool designDisplay2(int btnIndex)
		{
			title_ = rm.GetString("10138");

			topButton[0] = new ColControl(rm.GetString("10139"), "", 1, false, 0, null);
			topButton[1] = new ColControl(rm.GetString("10140"), "", 1, false, 0, null);
			topButton[4] = new ColControl(rm.GetString("10303"), "", 2, true, 0, null);
			topButton[5] = new ColControl(rm.GetString("10304"), "", 2, true, 0, null);

			commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
			commandButton[3] = new ColControl(rm.GetString("10041"), "", 1, true, 0, null);

			if (btnIndex == 1)
			{
				label[9] = new ColControl(rm.GetString("10139"), "", 1, true, 0, null);
			}
			else if (btnIndex == 2)
			{
				label[9] = new ColControl(rm.GetString("10140"), "", 1, true, 0, null);
			}

			return false;
		}

		/// <summary>
		/// メニューボタン押下時の動作を行う
		/// </summary>
		public override int btnMenu_Click(int index)
		{
			// Cases 1 and 2 confirm with OK/Cancel, defaulting to Cancel, and force output mode 0
			// or 1; cases 5 and 6 step the selected correction up or down. The return value is 0
			// in every case.
			int ret = index;

			switch (index)
			{
				case 1:
					if (CommonCommand.QuestionMessage(rm.GetString("10338"), "",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10232"));
						if (setOutMode(0))
						{
							designDisplay2(1);
						}
					}
					else
					{
						log.write_log(Title, rm.GetString("10338") + ", " + rm.GetString("10175"));
					}
					break;
				case 2:
					if (CommonCommand.QuestionMessage(rm.GetString("10339"), "",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10232"));
						if (setOutMode(1))
						{
							designDisplay2(2);
						}
					}
					else
					{
						log.write_log(Title, rm.GetString("10339") + ", " + rm.GetString("10175"));
					}
					break;
				case 5:
					fnc_inc();
					break;
				case 6:
					fnc_dec();
					break;
			}

			return 0;
		}

		/// <summary>
		/// コマンドボタン押下時の動作を行う
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			int ret = 0;

			switch (index)
			{
				case 1:
					// Visible selection buttons mean no output mode was forced here, so the screen
					// can leave at once; otherwise the mode must be cleared first.
					if (topButton[0].Visible == true)
					{
						prevMenu();
						ret = 1;
					}
					else
					{
						if (CommonCommand.QuestionMessage(rm.GetString("10340"), "",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
							MessageBoxDefaultButton.Button2) == DialogResult.OK)
						{
							log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
							prevMenu2();
							// Returns 1 only when the clear succeeded; after a failed clear the
							// screen stays open.
							if (outModeCleared)
							{
								ret = 1;
							}
						}
						else
						{
							log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
						}
					}
					break;
				case 4:
					nonVol();
					break;
			}

			return ret;
		}

		/// <summary>
		/// プルダウン変更時の動作を行う
		/// </summary>
		public override int selectChange()
		{
			return 0;
		}

		protected void prevMenu2()
		{
			// The next screen is set only when the forced mode is cleared.
			outModeCleared = clrOutMode();
			// When the clear fails, the next display is left as it was.
			if (!outModeCleared)
			{
				return;
			}

			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
		}

		private bool fnc_inc()
		{
			bool ret = false;
			// The target is chosen by comparing label 9's caption with the resource texts; if it
			// matches neither, nothing is sent and false is returned.
			if (label[9].Caption.Equals(rm.GetString("10139")))
			{
				comStack_.showProgress(1);
				ulong commStatus;
				if (comStack_.inc_dac_zero_corr(1, out commStatus))
				{
					ret = true;
				}
				comStack_.closeProgress();
				if (ret)
				{
					log.write_log(Title, rm.GetString("10141"));
				}
			}
			else if (label[9].Caption.Equals(rm.GetString("10140")))
			{
				comStack_.showProgress(1);
				ulong commStatus;
				if (comStack_.inc_dac_span_corr(1, out commStatus))
				{
					ret = true;
				}
				comStack_.closeProgress();
				if (ret)
				{
					log.write_log(Title, rm.GetString("10143"));
				}
			}
			return ret;
		}

		private bool fnc_dec()
		{
			bool ret = false;
			// Mirror of fnc_inc, sending the decrement commands and logging their own texts.
			if (label[9].Caption.Equals(rm.GetString("10139")))
			{
				comStack_.showProgress(1);
				ulong commStatus;
				if (comStack_.decr_dac_zero_corr(1, out commStatus))
				{
					ret = true;
				}
				comStack_.closeProgress();
				if (ret)
				{
					log.write_log(Title, rm.GetString("10142"));
				}
			}
			else if (label[9].Caption.Equals(rm.GetString("10140")))
			{
				comStack_.showProgress(1);
				ulong commStatus;
				if (comStack_.decr_dac_span_corr(1, out commStatus))
				{
					ret = true;
				}
				comStack_.closeProgress();
				if (ret)
				{
					log.write_log(Title, rm.GetString("10144"));
				}
			}
			return ret;
		}

		/// <summary>
		/// Sends set_output_mode under a one-step progress bar; the result is the call's own
		/// success.
		/// </summary>
		private bool setOutMode(double output)
		{
			bool ret = false;
			comStack_.showProgress(1);
			ulong commStatus;
			if (comStack_.set_output_mode(1, output, out commStatus))
			{
				ret = true;
			}
			comStack_.closeProgress();
			return ret;
		}
		private bool clrOutMode()
		{
			bool ret = false;
			comStack_.showProgress(1);
			ulong commStatus;
			if (comStack_.clr_output_mode(1, out commStatus))
			{
				ret = true;
			}
			comStack_.closeProgress();
			return ret;
		}

		public override int selectChange(int index)
		{
			return 0;
		}

		public override int btnHome_Click(int index)
		{
			int ret = 0;

			// Home button 9 while the selection buttons are hidden: OK clears the output mode and
			// returns 0 whatever clrOutMode reports, while Cancel returns 2.
			if (index == 9)
			{
				if (topButton[0].Visible == false)
				{
					if (CommonCommand.QuestionMessage(rm.GetString("10340"), "",
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button2) == DialogResult.OK)
					{
						log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10232"));
						clrOutMode();
					}
					else
					{
						ret = 2;
						log.write_log(Title, rm.GetString("10340") + ", " + rm.GetString("10175"));
					}
				}
			}

			return ret;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
	}
}
