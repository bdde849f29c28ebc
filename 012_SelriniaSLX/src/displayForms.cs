using System;

namespace Selrinia.SLX
{
	/// <summary>
	/// displayForms の概要の説明です。
	/// </summary>
	public enum displayForms
	{
		/// <summary>
		/// These numbers are stored in the session and cast back, so existing values must not be
		/// renumbered.
		/// </summary>
		displaySummary				= 0,				// Setting
		dispalyMonitor				= 1,				// Monitor
		displayRange				= 2,				// Range
		displayTag					= 3,				// Tag
		displaySet					= 4,
		displayCorrent				= 5,
		displayIndicator			= 6,				// Indicator
		displayOutput				= 7,
		displayIndicatorWizard		= 8,				// Indicator Adjustment
		displayOutputWizard			= 9,
		displayCorrDAC				= 10,
		displayRemoteSeal			= 11,				// Remote Seal
		displayAutoRange			= 12,
		displaySetOutput			= 13,
		displayCompensate			= 14,
		displayDeAna				= 15,
		displayOutputMode			= 16,				// Output Mode
		displaySWVersion			= 17,				// S/W Version
		displaySensorTemp			= 18,				// Sensor Temp
		displayDEConf				= 19,
		displayOutputLimit			= 20,
		displayMemo					= 21,				// Memo
		displayDamping				= 22,				// Damping
		displayFailSafeDir			= 23,				// FailSafe Dir.
		displayPromNo				= 24,				// PROM No.
		displayHighPressurePosition	= 25,
		displayHistoryMenu			= 26,
		displayZeroCalibInside		= 27,
		displayHistoryStatus		= 28,
		displayZeroCalibHistory		= 29,
		displayZeroCalibGraph		= 30,
		displaySpecificGravity		= 31,				// Specific Gravity
		displayTQTemp				= 32,				// T/Q Temp.Coef
		displayHardwareInformation	= 33,				// Hardware Information
		displayRestoreDefaults		= 34,
		displayExternalSwitch		= 35,				// External Switch
		displaySummary2 			= 36,				// Summary 2
		displayMonitor2				= 37,				// Monitor 2
		/// <summary>
		/// The factory handles only some of these values; the others make its get methods throw.
		/// </summary>
		displayCalibrationWizard	= 38
	}
}
