/*
 * Names 49 screen targets with fixed integer values from 0 to 48, one per member, so each number
 * identifies exactly one screen.
 */
namespace Selrinia.SCT
{
	/// <summary>
	/// 次に表示する画面を判別するために使われる定数値。
	/// </summary>
	public enum NextDisplayForm
	{
		/// <summary>
		/// Each value is written out rather than left to declaration order, so inserting a member
		/// between two others does not renumber the rest; a new member needs a free number such as
		/// 49, or it would share a value with an existing one.
		/// </summary>
		nextHome			=  0,
		nextDeviceForm		=  1,
		nextFunctionMenu	=  2,
		nextSummary			=  3,
		nextSeparateSetting	=  4,
		nextLog				=  5,
		nextUser			=  6,
		nextView			=  7,
		nextCorrect			=  8,
		nextAutoRange		=  9,
		nextSetOutput		= 10,
		nextCompensate		= 11,
		nextTwoColumns		= 12,
		nextFlow			= 13,
		nextTravelCutOff	= 14,
		nextZeroSpanAngle	= 15,
		nextAutoSetup		= 16,
		nextAutoSetupDisplay= 17,
		nextValveSystem		= 18,
		nextControlConf		= 19,
		nextInputRange		= 20,
		nextSaveReset		= 21,
		nextDE				= 22,
		nextDummyInput		= 23,
		nextOutPutMode		= 24,
		nextSetFlow			= 25,
		nextSummary2		= 26,
		nextSummaryGraph	= 27,
		nextDeviceInformation=28,
		nextZeroSpanAdjust	= 29,
		nextTravelTransmissior=30,
		nextCorrectDAC		= 31,
		nextMonitor			= 32,
		nextAdjustment		= 33,
		nextDPAdjustment	= 34,
		nextPPAdjustment	= 35,
		nextPTAdjustment	= 36,
		nextCalibration		= 37,
		nextDPCalibration	= 38,
		nextPPCalibration	= 39,
		nextPTCalibration	= 40,
		nextUnitConf		= 41,
		nextDEOutputMode	= 42,
		nextDummyInput2		= 43,
		nextRange			= 44,
		nextPPRange			= 45,
		nextPTRange			= 46,
		nextDEConf			= 47,
		nextDisplay			= 48
	}
}
