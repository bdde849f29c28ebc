using System.Collections;

using Selrinia.Comm.SFCabst;
using Selrinia.PTG.form;

namespace Selrinia.ALTJ.form
{
	/// <summary>
	/// 4-20mA 校正(ALTJ): PTG の出力補正画面 (出力固定、DAC 零点/スパン増減、固定解除) と同じ基本コマンドで、
	/// マニュアルだけこの機種のもの。
	/// </summary>
	public class ALTJCorrectDAC : PTGCorrectDAC
	{
		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_CORRDAC);
		}
	}

	/// <summary>
	/// プロムNo(ALTJ): PTG の画面と同じくベーシックデータ (mx, serial_no, type_range) から組み立てる。
	/// マニュアルだけこの機種のもの。
	/// </summary>
	public class ALTJPromNo : PTGPromNo
	{
		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_PROM);
		}
	}

	/// <summary>
	/// 診断(ALTJ): PTG の状態画面と同じく状態を読み、この機種のデータベースの状態 (PTG と同じビットと文言) を表示する。
	/// </summary>
	public class ALTJStatus : PTGStatus
	{
		public override ArrayList getStatus()
		{
			return ((ALTJDatabase)ComStack.db).getStatus(this);
		}

		public override void dispManual()
		{
			manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), Constant.MANUAL_STATUS);
		}
	}
}
