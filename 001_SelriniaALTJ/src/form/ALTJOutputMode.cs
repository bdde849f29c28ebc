/*
 * Lets the user pin the device output at a fixed fraction or release the pin, then reads back the
 * output. designDisplay builds one top button per OUTPUTS entry and a release button at
 * CLEAR_BUTTON. btnMenu_Click maps the one-based button index back to those slots, asks through
 * ALTJPage.confirm and sends the command. On success it logs the button caption and calls
 * collectdata to refresh label[1].
 */
using System;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 出力モード(ALTJ): 出力を 0/25/50/75/100% に固定する (set_output_mode 0x86)、
	/// 固定を解除する (clr_output_mode 0x87)。固定後の出力を読んで表示する。
	/// </summary>
	public class ALTJOutputMode : TwoColumnsForm
	{
		/// <summary>
		/// Fractions of full output; designDisplay shows each as a percentage, e.g. 0.75 * 100
		/// gives the caption "75" followed by resource 10013.
		/// </summary>
		private static readonly double[] OUTPUTS = { 0.0, 0.25, 0.5, 0.75, 1.0 };
		/// <summary>
		/// Zero-based slot of the release button; btnMenu_Click receives it as index 10.
		/// </summary>
		private const int CLEAR_BUTTON = 9;
		private ResourceManager rm;
		private LogOut log;

		public ALTJOutputMode() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10066");
			for (int i = 0; i < OUTPUTS.Length; i++)
			{
				topButton[i] = new ColControl((OUTPUTS[i] * 100).ToString() + rm.GetString("10013"), "", constType.ctButton, true);
			}
			topButton[CLEAR_BUTTON] = new ColControl(rm.GetString("10223"), "", constType.ctButton, true);
			label[0] = new ColControl(rm.GetString("10008"), "", constType.ctLabel, true);
			label[1] = new ColControl("", "", constType.ctValue, true);
			label[2] = new ColControl(rm.GetString("10013"), "", constType.ctLabel, true);
			commandButton[0] = new ColControl(rm.GetString("10038"), "", constType.ctButton, true);
			commandButton[1] = new ColControl(rm.GetString("10039"), "", constType.ctButton, true);
			return false;
		}

		/// <summary>
		/// 上部ボタン (1..5: 固定出力, 10: 解除)
		/// </summary>
		public override int btnMenu_Click(int index)
		{
			// Indices 1 to 5 pick OUTPUTS[index - 1], e.g. index 3 sends 0.5; index 10 releases.
			// Other indices, or a declined confirmation, send nothing.
			if ((index <= OUTPUTS.Length || index == CLEAR_BUTTON + 1) && ALTJPage.confirm(Title))
			{
				ulong status;
				comStack_.showProgress(1);
				bool ret = index <= OUTPUTS.Length ? comStack_.set_output_mode(1, OUTPUTS[index - 1], out status)
													: comStack_.clr_output_mode(1, out status);
				comStack_.closeProgress();
				if (ret)
				{
					// topButton is zero-based while index is one-based, hence index - 1; for the
					// release this is slot 9.
					log.write_log(Title, topButton[index - 1].Caption);
					collectdata();
				}
			}
			return 0;
		}

		/// <summary>
		/// Command indices here are one-based, unlike the zero-based cmdButton_Click of the
		/// SeparateSetting screens.
		/// </summary>
		public override int btnCommand_Click(int index)
		{
			switch (index)
			{
				case 1:	//戻る
					prevMenu();
					return 1;
				case 2:	//読込
					collectdata();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 出力を読んで表示する
		/// </summary>
		public override bool collectdata()
		{
			ulong status;
			float outp;
			comStack_.showProgress(1);
			bool ret = comStack_.readOutput(1, out status, out outp);
			comStack_.closeProgress();
			if (ret)
			{
				// Only the value label changes; the title and unit labels keep what designDisplay
				// set.
				label[1].Caption = ((ALTJDatabase)comStack_.db).getOutput(outp);
				log.write_log(Title, label[0].Caption + " " + label[1].Caption + " " + label[2].Caption);
			}
			return ret;
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_OUTPUTMODE);
		}

		public override bool show() { return false; }
		public override int btnHome_Click(int index) { return 0; }
		public override int btnSetting_Click(int index) { return 0; }
		public override int btnSummary_Click(int index) { return 0; }
		public override int btnView_Click(int index) { return 0; }
	}
}
