using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// Summaryの画面です。
	/// </summary>
	public abstract class AVPSummary2Form : AVPForm
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPSummary2Form() {}

		/// <summary>
		/// 画面制御情報の初期値を生成する
		/// </summary>
		public AVPForm.ScreenControl GetInstance()
		{
			ScreenControl screenControl = new ScreenControl();

			screenControl.ButtonList = new ColControl[] {
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
				};
			screenControl.CmdButtonList = new ColControl[] {
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
				};
			screenControl.LabelList = new ColControl[] {
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0),
					new ColControl(false,true,0,"",0,null,false,"1","","","","",0)
				};
			return screenControl;
		}
	}
}
