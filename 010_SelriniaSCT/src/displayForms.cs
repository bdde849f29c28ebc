/*
 * Lists 35 screen kinds without explicit values, numbered 0 to 34 in declaration order; SCTFactory
 * reads one from SESSION_DISPLAYFORM to choose which form to create, and reordering members
 * changes their numbers.
 */
namespace Selrinia.SCT
{
	/// <summary>
	/// 表示する画面を判別するために使われる定数値。
	/// </summary>
	public enum displayForms 
	{
		displaySummary1,
		displaySummary2,
		displayTag,
		displayConformity,
		displayConformityWizard,
		displayRange,
		displayCompensate,
		displayDummyInput1,
		displayDummyInput2,
		displayDamping,
		displayMonitor,
		displayOutputMode,
		display4_20mACalib,
		displayAdjustment,
		displayDPAdjustment,
		displayPPAdjustment,
		displayPTAdjustment,
		displayCalibration,
		displayDPCalibration,
		displayPPCalibration,
		displayPTCalibration,
		displayMemo,
		displayDisplay,
		displayDisplayWizard,
		displayFailSafeDir,
		displayPromNo,
		displaySWVersion,
		displayTransmitterTemp,
		displayPPRange,
		displayPTRange,
		displayMeasuringGas,
		displayDEOutputMode,
		displayDeAna,
		displayDEConf,
		displayUnitConf
	}
}
