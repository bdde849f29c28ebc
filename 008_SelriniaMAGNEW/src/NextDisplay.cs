using System;

namespace Selrinia.MAGNEW
{
	#region 表示画面区分
	/// <summary>
	/// 表示画面区分
	/// </summary>
	public enum NextDisplayForm
	{
		/// <summary> Home </summary>
		nextHome = 0,
		/// <summary> Model Connect </summary>
		nextDeviceForm,
		/// <summary> Function Menu </summary>
		nextFunctionMenu,
		/// <summary> Setting Summary </summary>
		nextSummary,
		/// <summary> Separate Setting </summary>
		nextSeparateSetting,
		/// <summary> Operation/change logs </summary>
		nextLog,
		/// <summary> User level settings </summary>
		nextUser,
		/// <summary> View all data </summary>
		nextView,
		/// <summary> Correct Setting/Zero Adjustment </summary>
		nextCorrect,
		/// <summary> Measurement Range Setting </summary>
		nextAutoRange,
		/// <summary> Set Output </summary>
		nextSetOutput,
		/// <summary> Compensat Setting </summary>
		nextCompensate,
		/// <summary>
		/// Members without explicit values are numbered in order from nextHome = 0, so adding or
		/// reordering members here shifts every later value.
		/// </summary>
		nextTwoColumns,

		/// <summary> Picture </summary>
		nextPicture,

		/// <summary> 2 column - 0 System Data Output Display</summary>
		nextTwoCols,

		/// <summary> 3 column - 1 System Data Output Display</summary>
		nextThreeCols,
		/// <summary>
		/// Placed between nextThreeCols and nextChildMenu; its place in the list fixes its number.
		/// </summary>
		nextOutput,
		/// <summary> Child Menu Display Screen </summary>
		nextChildMenu,

		/// <summary> Error History </summary>
		nextErrorHistory,
		/// <summary> Flow Direction </summary>
		nextFlowDirection,
		/// <summary>
		/// Any value saved or compared as a number changes if a member is inserted before this one.
		/// </summary>
		nextZeroAdjustment,
		/// <summary> Reset BuiltIn counter </summary>
		nextResetBuiltInCounter,
		/// <summary> 4-20mA Calibration </summary>
		next4_20mACalib,
	}
	#endregion

	#region 表示対象選択用
	/// <summary>
	/// 表示対象選択用
	/// </summary>
	public enum displayForms
	{
		//0	1	1 : Monitor
		displayMonitor = 0,
		//0	1	2 : TAG
		displayTag,
		//0	1	4 : Detector configuration
		displayDetectorConf,
		//0	1	12 : Range configuration
		displayRangeConf,
		//0	1	13 : Pulse configuration
		displayPulseConf,
		//0	1	14 : Display configuration
		displayDisplayConf,
		//0	1	16 : Zero adjustment
		displayZeroAdjustment,
		//0	1	17 : Reset built-in counter
		displayResetBuiltInCounter,
		//0	1	18 : Damping
		displayDamping,
		//1	3	19 : Function configuration
		displayFunctionConf,
		//0	1	20 : Open collector output configuration
		displayOpenCollectorOutputConf,
		//0	1	21 : Output check
		displayOutputCheck,
		//1	3,5	24 : Analog output
		displayAnalogOutput,
		//1	3,5	25 : Pulse output
		displayPulseOutput,
		//0	1	26 : Status input/output
		displayStatusInputOutput,
		//0	1	27 : Excitation output
		displayExcitationOutput,
		//0	1	28 : Calibration
		displayCalibration,
		//0	1	42 : Converter Factor
		displayConverterFactor,
		//0	1	30 : 4-20mA Calib.
		display4_20mACalib,
		//0	1	41 : Gain Calib
		displayGainCalib,
		//0	1	Shipping information
		displayShippingInfo,
		//0	1	Shipping data recovery
		displayShippingDataRecovery,
		//0	1	33 : Error history
		displayErrorHistory,
		//0	1	36 : Memo
		displayMemo,
		//0	1	37 : Fail-safe direction
		displayFailSafeDir,
		//0	1	38 : Digital filter
		displayDigitalFilter,
		//0	1	39 : Dual range configuration
		displayDualRangeConf,
		//0	1	40 : Coefficient
		displayCoefficient,
		//0	1	44 : Alarm Setting
		displayAlarmConf,
		//0	1	45 : Flow Direction
		displayFlowDirection,
		//0	1	46 : DE analog
		displayDeAna,
		// 0 1 47 : configuration
		displayDEConf,
		// 0 1 54 : Summary2
		displaySummary2,
		/// <summary>
		/// Keeps its place between displaySummary2 and displayProductionNo; moving it renumbers
		/// displayProductionNo.
		/// </summary>
		displayEmpty,
		//0	1	Production number
		displayProductionNo,

	}
	#endregion
}
