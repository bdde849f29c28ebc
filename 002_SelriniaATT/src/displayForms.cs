/*
 * Declares an enumeration of display identifiers whose members have no explicit values.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace Selrinia.ATT
{
    #region displayTag

    /// <summary>
    /// Members number from zero in declaration order, so displaySummary is 0, displayTag is 3 and
    /// dispBurnOutDetect is 29; inserting or reordering members shifts every later value.
    /// </summary>
    public enum displayForms {
		displaySummary,
		dispalyMonitor,
		displayRange,
		displayTag,
		displaySet,
		displayCorrent,
		displayIndicator,
		displayOutput,
		displayIndicatorWizard,
		displayOutputWizard,
		displayCorrDAC,
		displayRemoteSeal,
		displayAutoRange,
		displaySetOutput,
		displayCompensate,
		displayDeAna,
		displayOutputMode,
		displaySWVersion,
		displaySensorTemp,
		displaySensorType,
		displayDEConf,
		displayOutputLimit,
		displayMemo,
		displayDamping,
		displayFailSafeDir,
		displayPromNo,
		displayCjt,
		displayPVHighLow,
		displayFilter,
		dispBurnOutDetect }
    #endregion
}
