/*
 * Reads a device's settings over the communication stack into a MAGNEWDatabase and turns them into
 * titled display rows. collectdata must run first: it takes com_ and db_ from comStack_ and, under
 * a progress dialog, reads each item not already flagged as read. It then passes the loaded
 * database to setData, copies the rows into currentList_ and logs them. A button command with
 * index 1 calls viewRead, which re-reads every item in a fixed order using the com_, db_ and
 * deviceType_ that collectdata left behind. setData picks, row by row, either a real value or the
 * 10212 placeholder resource, and writeLog leaves placeholder rows out of the log line.
 */
using Selrinia.Comm.Datalink.SFNComm;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Display form for one device: each row is a ViewList of resource-text title and value,
	/// rebuilt from scratch by setData after every successful read.
	/// </summary>
	public class MAGNEWView:ViewForm
	{
		/// <summary>
		/// Set only in collectdata, from comStack_; viewRead and setData assume it is already
		/// assigned.
		/// </summary>
		private MAGNEWCommunication com_;
		/// <summary>
		/// Also set only in collectdata, from comStack_.db. setData reads most values through this
		/// field rather than through the ViewData it is given.
		/// </summary>
		private MAGNEWDatabase db_;
		private ResourceManager rm_;
		/// <summary>
		/// Pulse width code for which a numeric pulse width value is shown; any other code leaves
		/// that row as the placeholder.
		/// </summary>
		private readonly int NUMERICAL = 0;
		/// <summary>
		/// Built-in counter code for which the preset value is decoded from BCD and shown.
		/// </summary>
		private readonly int PRESET = 2;// Preset Mode
		/// <summary>
		/// Number of error history rows listed for devices of type 1, taken from history indices 0
		/// to 7.
		/// </summary>
		private static readonly int VALUE_COUNT = 8;
		// 表示データ保存フォルダ
		private String ViewSave2W = "CPadViewMagneW2W";
		/// <summary>
		/// collectdata chooses this save directory when db_.DeviceType is 1, and ViewSave2W
		/// otherwise.
		/// </summary>
		private String ViewSave4W = "CPadViewMagneW4W";
		/// <summary>
		/// Instantaneous output filled by readOutput in both read paths; setData formats it through
		/// db_.getFlow and db_.getOutput.
		/// </summary>
		private float output_ = 0;
		/// <summary>
		/// Range suffix from db_.getGSRange, refreshed right after each readOutput and appended to
		/// the monitoring value label when the range index is non-zero.
		/// </summary>
		private String gsRange_ = "";
		/// <summary>
		/// Copied from db_.DeviceType only in case 9 of collectdata's read loop; setData and
		/// viewRead branch on this copy, while a few rows in setData read db_.DeviceType directly.
		/// </summary>
		private int deviceType_ = 0;

		public MAGNEWView()
		{
			// Takes the device resource manager from the application attributes; every label and
			// placeholder text below is looked up through it.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}
		/// <summary>
		/// Always returns false and does nothing else.
		/// </summary>
		public override bool show()
		{

			return false;
		}

		//マニュアル表示  
		public override void dispManual()
		{
			// Resolves the manual path for this device and opens the view-form manual section
			// through the base class.
			String manualpath = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			base.manualShow(manualpath, MAGNEWConstant.MANUAL_VIEW);
		}

		/// <summary>
		/// Returns true when the two objects differ according to src1.Equals. src1 must not be
		/// null, or the call throws NullReferenceException.
		/// </summary>
		private bool DataCheck(object src1, object src2)
		{
			if (!(src1.Equals(src2)))
			{
				return true;
			}
			return false;
		}

		private void setData(ViewData data)
		{
			// The session supplies the device name row, and the local rm looks up the same
			// resource attribute as rm_.
			SessionContext ctx = app_.getSession();
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Both callers set loadDb from comStack_.db, the same source db_ was taken from, so
			// magneDb and db_ are used for the same data.
			MAGNEWDatabase magneDb = (MAGNEWDatabase)data.loadDb;

			// Rows are rebuilt from empty on each call, so their order here is the display order.
			viewList.Clear();
			//Write Date 
			viewList.Add(new ViewList(rm_.GetString("10081"), data.loadDate, ""));
			// User Name
			viewList.Add(new ViewList(rm_.GetString("30283"), data.loadUser, ""));
			// device name
			viewList.Add(new ViewList(rm_.GetString("10083"), (String)ctx.getAttribute(Constant.SESSION_DEVICE), ""));
			// device tag
			viewList.Add(new ViewList(rm_.GetString("10084"), data.loadDb.id.TrimEnd(), ""));

			// DE present mode
			viewList.Add(new ViewList(rm_.GetString("30284"), (magneDb.getDEMode() == 1)
					? rm_.GetString("30265")
					: rm_.GetString("30264"), ""));

			// Full Scale 1 flow rate
			String fs1 = db_.getFlow(output_, gsRange_).Trim();
			// Unit name for the range unit, appended to the flow and full scale rows below.
			String monitoringunit = db_.getUnitName(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU).TrimEnd();
			viewList.Add(new ViewList(rm_.GetString("30027"), fs1 + " " + monitoringunit, ""));

			// Monitoring Value
			String outputValue = rm_.GetString("10201");
			// Non-zero range index switches on second range rows and the range suffix; indices 1
			// and 3 also enable hysteresis further down.
			int rangeType_index = db_.getRangeIndex();
			if (rangeType_index != 0)
			{
				// For example, with a range index of 1, the label becomes the 10201 text directly
				// followed by gsRange_, with no separator between them.
				outputValue = outputValue + gsRange_;
			}
			viewList.Add(new ViewList(rm_.GetString("30028"), db_.getOutput(output_) + " " + outputValue, ""));

			// Totalizer Reading
			viewList.Add(new ViewList(rm_.GetString("30029"), db_.getBuiltInCounter(), ""));

			// Pipe diameter
			String diameter = db_.getComboName(MAGNEWConstant.APPLICATION_DIAMETER, db_.getDiameterCode());
			viewList.Add(new ViewList(rm_.GetString("30061"), diameter, ""));

			// Detector Type
			String detectortype = db_.getComboName(MAGNEWConstant.APPLICATION_TYPE, db_.getTypeCode());
			// Devices of type 0 show the fixed 30069 text instead of the looked-up detector type
			// name.
			if (deviceType_ == 0)
			{
				detectortype = rm.GetString("30069");
			}
			viewList.Add(new ViewList(rm_.GetString("30062"), detectortype, ""));

			// Sensor Factor
			viewList.Add(new ViewList(rm_.GetString("30063"), db_.getDetectorFactor().Trim(), ""));

			// Detector parameter
			String dummy = rm_.GetString("10212"); // "----";
			// Detector parameter shows db_.getDummy only when the device is type 1 and the
			// detector type's combo index is 3.
			int modelCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_TYPE, db_.getTypeCode());
			if (deviceType_ == 1 && modelCode == 3)
			{
				dummy = db_.getDummy();
			}
			viewList.Add(new ViewList(rm_.GetString("30064"), dummy.Trim(), ""));

			// Full Scale 1
			viewList.Add(new ViewList(rm_.GetString("30030"), db_.getRangeValue1().Trim() + " " + monitoringunit, ""));
			// Full Scale Velocity 1
			viewList.Add(new ViewList(rm_.GetString("30132"), db_.getVelocityValue1().Trim() + " " + rm_.GetString("30138"), ""));
			// Full Scale 2
			String fullscale2= rm_.GetString("10212"); // "----";
			String fullscale2flow= rm_.GetString("10212"); // "----";
			// Second full scale and velocity rows need both a non-zero device type and a non-zero
			// range index; otherwise both stay "----".
			if ((deviceType_ != 0) && (rangeType_index != 0))
			{
				fullscale2= db_.getRangeValue2() + " " + monitoringunit;
				fullscale2flow= db_.getVelocityValue2() + " " + rm_.GetString("30138");
			}
			viewList.Add(new ViewList(rm_.GetString("30031"), fullscale2.Trim(), ""));
			// Full Scale Velocity 2
			viewList.Add(new ViewList(rm_.GetString("30133"), fullscale2flow.Trim(), ""));

			// Specific Gravity of Measured Fluid
			String gravityValue = rm_.GetString("10212"); // "----";
			// Specific gravity is shown only when the range unit's multiplier is exactly 1; any
			// other multiplier keeps the placeholder.
			double unit_ml = db_.getUnitMultiplier(db_.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
			if (unit_ml == 1)
			{
				gravityValue = db_.getGravityValue();
			}
			viewList.Add(new ViewList(rm_.GetString("30134"), gravityValue.Trim(), ""));

			//Rate of low flow cut
			String LFC = db_.getComboName(MAGNEWConstant.APPLICATION_LFC, db_.getLFCCode());
			// An empty low flow cut name is replaced by the 30322 text rather than left blank.
			if ("".Equals(LFC.Trim()))
			{
				LFC = rm_.GetString("30322");
			}
			viewList.Add(new ViewList(rm_.GetString("30135"), LFC, ""));

			//Pulse Weight
			viewList.Add(new ViewList(rm_.GetString("30032"), db_.getPulseWeight().Trim() + " " + db_.getUnitName(magneDb.pulse_weight_unit, MAGNEWConstant.APPLICATION_UNITS_PULSE).Trim(), ""));

			// Pulse Frequency1
			String spanFrequency1Value = rm_.GetString("10212"); // "----";
			// Pulse Frequency2
			String spanFrequency2Value = rm_.GetString("10212"); // "----";
			// Pulse Width
			String pulsewidth = rm_.GetString("10212"); // "----";
			// Pulse Width Value
			String pulsewidthValue = rm_.GetString("10212"); // "----";
			// Pulse Drop Out
			String dropOut = rm_.GetString("10212"); // "----";
			// Pulse rows are filled when the device is not type 0, or when a type 0 device has a
			// non-zero open collector index.
			int iOpenCollector = magneDb.getComboIndex(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, magneDb.getOpenCollectorCode());
			if ((deviceType_ != 0) || (iOpenCollector != 0))
			{
				spanFrequency1Value = db_.getSpanFrequency1Value().Trim() + " " + rm_.GetString("30161");
				// The second pulse frequency also needs a second range, so it stays "----" when
				// the range index is 0.
				if (rangeType_index != 0)
				{
					spanFrequency2Value = db_.getSpanFrequency2Value().Trim() + " " + rm_.GetString("30161");
				}
				int pulseWidthCode = db_.getPulseWidthCode();
				pulsewidth = db_.getComboName(MAGNEWConstant.APPLICATION_PULSE_WIDTH_TYPE, pulseWidthCode);
				// With pulseWidthCode 0 (NUMERICAL) the numeric width with its 30162 unit is
				// shown; any other code keeps "----".
				if (pulseWidthCode == NUMERICAL)
				{
					pulsewidthValue = db_.getPulseWidthValue() + " " + rm_.GetString("30162");
				}
				dropOut = db_.getComboName(MAGNEWConstant.APPLICATION_DROPOUT, db_.getDropoutCode());
			}
			viewList.Add(new ViewList(rm_.GetString("30156"), spanFrequency1Value, ""));
			viewList.Add(new ViewList(rm_.GetString("30157"), spanFrequency2Value.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30158"), pulsewidth.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30159"), pulsewidthValue, ""));
			viewList.Add(new ViewList(rm_.GetString("30160"), dropOut, ""));

			// Display Format
			int upperlowerIndex = db_.getDisplayIndex();
			// The same display index selects both the format name and the upper and lower
			// sub-display values in the next two rows.
			String display = db_.getComboName(MAGNEWConstant.APPLICATION_DISPLAY, upperlowerIndex);
			viewList.Add(new ViewList(rm_.GetString("30047"), display, ""));
			// Sub-Display Upper
			viewList.Add(new ViewList(rm_.GetString("30048"), db_.getSubDisplayUp(upperlowerIndex), ""));
			// Sub-Display Lower
			viewList.Add(new ViewList(rm_.GetString("30049"), db_.getSubDisplayDown(upperlowerIndex), ""));

			// Decimal Point Format 1
			String decimalpoint1 = rm_.GetString("10212"); // "----";
			// Decimal Point Format 2
			String decimalpoint2 = rm_.GetString("10212"); // "----";
			if (deviceType_ != 0)
			{
				// The first decimal place format comes from decimal_point[0] for any non-zero
				// device type; the second uses decimal_point[1] and also needs a non-zero range
				// index.
				decimalpoint1 = db_.getComboName(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, db_.decimal_point[0]);
			}
			if ((deviceType_ != 0) && (rangeType_index != 0))
			{
				decimalpoint2 = db_.getComboName(MAGNEWConstant.APPLICATION_DECIMAL_PLACE, db_.decimal_point[1]);
			}
			viewList.Add(new ViewList(rm_.GetString("30050"), decimalpoint1, ""));
			viewList.Add(new ViewList(rm_.GetString("30089"), decimalpoint2, ""));
			// Conversion Value
			viewList.Add(new ViewList(rm_.GetString("30101"), db_.getResetValue().Trim(), ""));
			// Damping Time
			viewList.Add(new ViewList(rm_.GetString("10237"), db_.getDamping().Trim() + " " + rm_.GetString("10238"), ""));

			// External Function
			String exFunc = rm_.GetString("10212"); // "----";
			// BUILT IN COUNTER Function
			String builtinFunc = rm_.GetString("10212"); // "----";
			// Preset Value
			String presetValue = rm_.GetString("10212"); // "----";
			// STATUS INPUT
			String statusInput = rm_.GetString("10212"); // "----";
			// STATUS OUTPUT
			String statusOutput = rm_.GetString("10212"); // "----";
			// Type 1 devices fill the external function rows unless getHwDido returns 3. Type 0
			// devices get fixed texts for the first two rows. Every other case, including type 1
			// with dido 3, keeps all five rows as placeholders.
			if ((magneDb.getHwDido() != 3) && (deviceType_ == 1))
			{
				exFunc = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_RANGE, db_.getRangeIndex());
				int builtinCode = db_.getBuiltInCode();
				builtinFunc = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_BUILTIN, builtinCode);
				if (builtinCode == PRESET)
				{
					// Preset value is decoded from the raw preset_val bytes as BCD, and only for
					// built-in code 2 (PRESET).
					presetValue = db_.getByteToBCD(db_.preset_val);
				}
				statusInput = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_INPUT, db_.getStatusInputCode());
				statusOutput = db_.getComboName(MAGNEWConstant.APPLICATION_FUNC_OUTPUT, db_.getStatusOutputCode());
			}
			else if (deviceType_ == 0)
			{
				exFunc = rm_.GetString("30040");
				builtinFunc = rm.GetString("30229");
			}
			viewList.Add(new ViewList(rm_.GetString("30177"), exFunc, ""));
			viewList.Add(new ViewList(rm_.GetString("30178"), builtinFunc.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30179"), presetValue, ""));
			viewList.Add(new ViewList(rm_.GetString("30180"), statusInput.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30181"), statusOutput.Trim(), ""));

			// Open Collector
			String pulseoutput;
			pulseoutput = rm_.GetString("10212"); // "----";
			// Open collector setting is listed only for devices of type 0.
			if (deviceType_ == 0)
			{
				pulseoutput = db_.getComboName(MAGNEWConstant.APPLICATION_OPEN_COLLECTOR, db_.getOpenCollectorCode());
			}
			viewList.Add(new ViewList(rm_.GetString("30266"), pulseoutput, ""));

			// External Calibration Value
			String extcFactor = rm_.GetString("10212"); // "----";
			// External calibration value and its 30085 unit are listed only for devices of type 1.
			if (deviceType_ == 1)
			{
				extcFactor = db_.getExCalib(db_.ex_calib_val) + " " + rm_.GetString("30085");
			}
			viewList.Add(new ViewList(rm_.GetString("30084"), extcFactor.Trim(), ""));

			// Software Version
			viewList.Add(new ViewList(rm_.GetString("10312"), magneDb.getVersion(magneDb.sw_ver), ""));

			//Product listings
			if (deviceType_ == 1)
			{
				// Each title joins two resource texts, 30302 or 30303 followed by 30304 or 30305,
				// giving product number and manufacture rows for two parts; only type 1 devices
				// get these four rows.
				viewList.Add(new ViewList(rm_.GetString("30302") + rm_.GetString("30304").Trim(), db_.getProductNo(db_.converter_product), ""));
				viewList.Add(new ViewList(rm_.GetString("30302") + rm_.GetString("30305").Trim(), db_.getManufactureData(db_.converter_time), ""));
				viewList.Add(new ViewList(rm_.GetString("30303") + rm_.GetString("30304").Trim(), db_.getProductNo(db_.detector_product), ""));
				viewList.Add(new ViewList(rm_.GetString("30303") + rm_.GetString("30305").Trim(), db_.getManufactureData(db_.detector_time), ""));
			}

			// Fail Safe Operation (Analog)
			String analogoutput = db_.getComboName(MAGNEWConstant.APPLICATION_FAIL_ANALOG, db_.getFailAnalogCode());
			viewList.Add(new ViewList(rm_.GetString("30095"), analogoutput, ""));
			// Pulse
			String pulseout = db_.getComboName(MAGNEWConstant.APPLICATION_FAIL_PULSE2, db_.getFailPulseCode());
			// Fail safe pulse names come from the APPLICATION_FAIL_PULSE2 table by default, and
			// from APPLICATION_FAIL_PULSE for type 1 devices, using the same code.
			if (deviceType_ == 1)
			{
				pulseout = db_.getComboName(MAGNEWConstant.APPLICATION_FAIL_PULSE, db_.getFailPulseCode());
			}
			viewList.Add(new ViewList(rm_.GetString("30096"), pulseout, ""));
			// Contact Output STATUS-1
			String status = db_.getComboName(MAGNEWConstant.APPLICATION_FAIL_STATUS1, db_.getFailStatus1Code());
			viewList.Add(new ViewList(rm_.GetString("30097"), status, ""));
			// Contact Output STATUS-2
			String statusOut = rm_.GetString("10212"); // "----";
			// Second status output fail safe setting applies only to type 1 devices.
			if (deviceType_ == 1)
			{
				statusOut = db_.getComboName(MAGNEWConstant.APPLICATION_FAIL_STATUS2, db_.getFailStatus2Code());
			}
			viewList.Add(new ViewList(rm_.GetString("30098"), statusOut, ""));

			//Moving Averaging
			String average_sec = rm_.GetString("10212"); // "----";
			// Auto Spike Cut
			String spikecutLevel = rm_.GetString("10212"); // "----";
			// Spike Detection Time
			String spikecutTime = rm_.GetString("10212"); // "----";

			// Combo index and name are taken from the same averaging code. Index 1 adds the
			// averaging time, any other index leaves it "----".
			int averageCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_AVERAGE, db_.getAverageCode(db_.average));
			String moveavgRead = db_.getComboName(MAGNEWConstant.APPLICATION_AVERAGE, db_.getAverageCode(db_.average));
			if (averageCode == 1)
			{
				average_sec = db_.getAveragingTime(db_.average);
			}
			// For spike cut, combo index 2 is the only case that fills both the detection level
			// and the detection time.
			int spikecutCode = db_.getComboIndex(MAGNEWConstant.APPLICATION_SPIKE_CUT, db_.getSpikeCutCode(db_.spike_cut));
			String autospikeRead = db_.getComboName(MAGNEWConstant.APPLICATION_SPIKE_CUT, db_.getSpikeCutCode(db_.spike_cut));
			if (spikecutCode == 2)
			{
				spikecutLevel = db_.getSpikeCutLevel(db_.spike_cut);
				spikecutTime = db_.getSpikeCutTime(db_.spike_cut);
			}
			viewList.Add(new ViewList(rm_.GetString("30172"), moveavgRead.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30173"), average_sec.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30174"), autospikeRead.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30175"), spikecutLevel.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30176"), spikecutTime.Trim(), ""));

			// Hysteresis
			String hysteresis = rm_.GetString("10212"); // "----";
			// Hysteresis is shown only for range indices 1 and 3; indices 0 and 2 keep the
			// placeholder.
			if (rangeType_index == 1 || rangeType_index == 3)
			{
				hysteresis = db_.getComboName(MAGNEWConstant.APPLICATION_HYSTERESIS, db_.getHysteresisCode());
			}
			viewList.Add(new ViewList(rm_.GetString("30092"), hysteresis, ""));
			// Current Output Mode
			String CurrentOutputMode = rm_.GetString("10212"); // "----";
			if (deviceType_ == 1)
			{
				CurrentOutputMode = db_.getComboName(MAGNEWConstant.APPLICATION_CURRENT_OUTPUT_MODE, db_.getOutputModeIndex());
			}
			viewList.Add(new ViewList(rm_.GetString("30093"), CurrentOutputMode, ""));
			// Low Flow Cut Value
			viewList.Add(new ViewList(rm_.GetString("30022"), db_.getCoefficient().Trim(), ""));

			//External Function Selection
			int dio_fsentry = ((magneDb.func_set[2] & 0x0F));
			// Consulted only when the nibble is 15.
			byte messages = magneDb.dio_func;
			String hh_antilogsol = rm_.GetString("10212"); // "----";
			String ll_antilogsol = rm_.GetString("10212"); // "----";
			String h_antilogsol = rm_.GetString("10212"); // "----";
			String l_antilogsol = rm_.GetString("10212"); // "----";
			bool showAlarm = false;
			// Nibbles 6, 10 and 14 always show alarm values, and 15 shows them only when dio_func
			// is 3, 5 or 6; any other nibble keeps all four alarm rows as "----".
			switch (dio_fsentry)
			{
				case 6:
				case 10:
				case 14:
					showAlarm = true;
					break;
				case 15:
					showAlarm = (messages == 3) || (messages == 5) || (messages == 6);
					break;
			}
			if (showAlarm)
			{
				// Type 0 devices take the two alarm values from alarm_conf[2] and [3]. Others take
				// them from hhll_alarm[0] and [2], and also from [1] and [3] when the nibble is
				// 14.
				if (deviceType_ == 0)
				{
					hh_antilogsol = db_.getByteToString(db_.alarm_conf[2]);
					ll_antilogsol = db_.getByteToString(db_.alarm_conf[3]);
				}
				else
				{
					hh_antilogsol = db_.getByteToString(db_.hhll_alarm[0]);
					ll_antilogsol = db_.getByteToString(db_.hhll_alarm[2]);
					if (dio_fsentry == 14)
					{
						h_antilogsol = db_.getByteToString(db_.hhll_alarm[1]);
						l_antilogsol = db_.getByteToString(db_.hhll_alarm[3]);
					}
				}
			}
			viewList.Add(new ViewList(rm_.GetString("30166"), hh_antilogsol.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30167"), ll_antilogsol.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30168"), h_antilogsol.Trim(), ""));
			viewList.Add(new ViewList(rm_.GetString("30169"), l_antilogsol.Trim(), ""));
			// Flow direction name is taken from spclmode[3].
			String revflow_sw = db_.getComboName(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, db_.spclmode[3]);
			viewList.Add(new ViewList(rm_.GetString("30109"), revflow_sw, ""));

			// Sensitivity Level
			String sensitivitise = rm_.GetString("10212"); // "----";
			// Sensitivity level is shown only when db_.DeviceType is 0, matching the read in case
			// 27 that only runs for type 0.
			if (db_.DeviceType == 0)
			{
				sensitivitise = db_.getComboName(MAGNEWConstant.APPLICATION_EMPTY, db_.getSensitivityCode());
			}
			viewList.Add(new ViewList(rm_.GetString("30268"), sensitivitise, ""));

			// Error History
			if (db_.DeviceType == 1)
			{
				// Header row with empty data; writeLog keeps it, because its data "" is not the
				// placeholder.
				viewList.Add(new ViewList(rm_.GetString("30018"), "", ""));
				for (int i = 0; i < VALUE_COUNT; i++)
				{
					int counter = (int)(i + 1);
					// Titles run 1 to 8 while history indices run 0 to 7.
					viewList.Add(new ViewList(counter + "", db_.getErrorHistory(i), ""));
				}
			}

			// 状体
			ArrayList list = db_.getStatus(this);
			// Only the first status entry gets the 10085 title. The rest get " ", which writeLog
			// treats as untitled and moves to the end of the log line.
			for (int i = 0; i < list.Count; i++)
			{
				viewList.Add(new ViewList((i == 0 ? rm_.GetString("10085") : " "), (String)list[i], ""));
			}
			// Flags the base view as holding data.
			base.ViewFlg = true;
		}
		//読み込みエリア

		public override bool collectdata()
		{

			// Both fields are taken from comStack_ here, which is why viewRead only works after
			// this method has run.
			com_ = (MAGNEWCommunication)comStack_;
			db_ = (MAGNEWDatabase)comStack_.db;
			bool result = true;
			// Entry i lines up with switch case i below. A true flag skips that read because the
			// value is already in db_. Entries 1, 2 and 3 are always false, and case 12 ignores
			// its flag, so output, status, totalizer and error history are always read.
			bool[] read = 
           {
          db_.de_conf_readflg,
          false,
          false,
          false,
          db_.total_restart_readflg,
          db_.alarm_conf_readflg,
          db_.spike_cut_readflg,
          db_.average_readflg,
          db_.coef_readflg,
          db_.cur_output_mode_readflg,
          db_.decimal_point_readflg,
          db_.detector_readflg,
          false,
          db_.dio_func_readflg,
          db_.ex_calib_val_readflg,
          db_.fs_dir_readflg,
          db_.func_set_readflg,
          db_.hhll_alarm_readflg,
          db_.spclmode_readflg,
          db_.preset_val_readflg,
          db_.pulse_conf_readflg,
          db_.real_damp_readflg,
          db_.real_pulse_width_readflg,
          db_.sg_readflg,
          db_.range1_readflg,
          db_.range2_readflg,
          db_.range_unit_readflg,
          db_.sensitivity_readflg,
          db_.converter_time_readflg,
          db_.converter_product_readflg,
          db_.detector_time_readflg,
          db_.detector_product_readflg
          };

			// The read loop runs only when this count is above zero; otherwise the view is built
			// from whatever db_ already holds.
			int count = comStack_.getProgressCount(read);
			SessionContext ctx = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (String)ctx.getAttribute(Constant.SESSION_DEVICE);
			current_.loadUser = (String)ctx.getAttribute(Constant.SESSION_USERNAME);

			// Save directory is chosen from db_.DeviceType even when the read loop below does not
			// run.
			String viewSavefile = ViewSave2W;
			// 通信台数が4台の場合は、保存先を4Wタイプ
			if (db_.DeviceType == 1)
			{
				viewSavefile = ViewSave4W;
			}
			base.SaveDirectory = viewSavefile;

			if (count > 0)
			{
				comStack_.showProgress(count);

				// Cases run in index order. Case 9 must come before cases 10 to 31 because it sets
				// deviceType_, which those cases branch on.
				for (int i = 0; i < read.Length; i++)
				{
					// Status output from each read is received but never examined; only the
					// boolean result decides success.
					ulong status;
					switch (i)
					{
						//DE Configuration
						case 0:
							if (!read[i])
							{
								result = com_.read_de_conf(true, 1, out status);
							}
							break;
						// Instantaneous Output
						case 1:
							// Fills output_, then refreshes gsRange_ so the monitoring value row
							// uses the range that matches this reading.
							result = com_.readOutput(1, out status, out output_);
							gsRange_ = db_.getGSRange();
							break;
						// Output Status
						case 2:
							result = com_.readStatus(true, 1, out status);
							break;
						// Totalizer Reading
						case 3:
							result = com_.read_10digits_totalizer_value(true, 1, out status);
							break;
						// Totalizer Amount at Last Reset
						case 4:
							if (!read[i])
							{
								result = com_.read_10digits_totalizer_restart_value(true, 1, out status);
							}
							break;
						// Alarm Setting
						case 5:
							if (!read[i])
							{
								result = com_.read_alarm_conf(true, 1, out status);
							}
							break;
						// Auto Spike Cut
						case 6:
							if (!read[i])
							{
								result = com_.read_auto_spike_cut(1, out status);
							}
							break;
						// Moving Averaging
						case 7:
							if (!read[i])
							{
								result = com_.read_average(1, out status);
							}
							break;
						// Low Flow Cut Value
						case 8:
							if (!read[i])
							{
								result = com_.read_coefficient(true, 1, out status);
							}
							break;
						// Extended function output mode settings
						case 9:
							// deviceType_ is assigned before the flag check, so it is set even
							// when this item was read earlier.
							deviceType_ = db_.DeviceType;
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_current_output_mode(1, out status);
								}
								else
								{
									// A read that does not apply to this device type still
									// advances the progress bar by one step, keeping it in step
									// with the count passed to showProgress.
									com_.setProgressValue();
								}
							}
							break;
						// Extended Setting for display format 1/2
						case 10:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_decimal_place(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// Detector Diameter 及び DCF Value(DCF Value added)
						case 11:
							if (!read[i])
							{
								result = com_.read_detector_conf(true, 1, out status);
							}
							break;
						// History of Zero Fail
						case 12:
							// Error history ignores its read flag and is re-read every time for
							// type 1 devices.
							if (deviceType_ == 1)
							{
								result = com_.read_error_history(true, 1, out status);
							}
							else
							{
								com_.setProgressValue();
							}
							break;
						// Extended DIDO functions
						case 13:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_extended_dio_func(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// External Calibration Value
						case 14:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_ex_calib_value(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// Fail Safe Operation
						case 15:
							if (!read[i])
							{
								result = com_.read_fail_safe_direction(true, 1, out status);
							}
							break;
						// MGG Function Set
						case 16:
							if (!read[i])
							{
								result = com_.read_function_set(true, 1, out status);
							}
							break;
						// Hi-Hi, Low-Low Settings
						case 17:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_hhll_alarm_conf(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// Used flow meter / Forward and Reverse Mode
						case 18:
							if (!read[i])
							{
								result = com_.read_mgg_spclmode_data2(1, out status);
							}
							break;
						// Preset Value
						case 19:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_preset_value(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// Pulse Output Settings
						case 20:
							if (!read[i])
							{
								result = com_.read_pulse_conf(true, 1, out status);
							}
							break;
						// Real Damping Time
						case 21:
							if (!read[i])
							{
								result = com_.read_real_damping(true, 1, out status);
							}
							break;
						// Pulse Width
						case 22:
							if (!read[i])
							{
								result = com_.read_real_pulse_width(true, 1, out status);
							}
							break;
						// Specific Gravity of Measured Fluid
						case 23:
							if (!read[i])
							{
								result = com_.read_specific_gravity(true, 1, out status);
							}
							break;
						// 1st Range Setting
						case 24:
							if (!read[i])
							{
								result = com_.read_span1_value(true, 1, out status);
							}
							break;
						// 2nd　Range Setting
						case 25:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_span2_value(true, 1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						// Units of range
						case 26:
							if (!read[i])
							{
								result = com_.read_span_unit(true, 1, out status);
							}
							break;
						// Sensitivity Level
						case 27:
							if (!read[i])
							{
								// Inverted condition: empty-pipe sensitivity is read only for type
								// 0 devices, and type 1 only advances progress.
								if (deviceType_ == 0)
								{
									result = com_.read_empty_sensitivity(true, 1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						//変換器製造時期
						case 28:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_converter_time_data(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						//変換器製造品番
						case 29:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_converter_product_data(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						//検出部製造時期
						case 30:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_detector_time_data(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
						//検出部製造品番
						case 31:
							if (!read[i])
							{
								if (deviceType_ == 1)
								{
									result = com_.read_detector_product_data(1, out status);
								}
								else
								{
									com_.setProgressValue();
								}
							}
							break;
					}
					// First failed read stops the loop; result stays false, so setData, the list
					// copy and the log are skipped.
					if (!result)
					{
						break;
					}
				}
				// Progress is closed after the loop whether it finished or stopped early.
				comStack_.closeProgress();
			}
			if (result)
			{
				// setData receives current_ with the loaded database, and its rows are then cloned
				// into currentList_.
				current_.loadDb = comStack_.db;
				setData(current_);
				// viewlistデータコピー
				currentList_ = (ArrayList)viewList_.Clone();
				// Title and log are set only after a complete, successful read.
				title_ = rm_.GetString("10105");
				hasLoad_ = false;
				writeLog();
			}
			return result;
		}

		protected override SfnDatabase getDatabase()
		{
			// Supplies the database type the base form uses for this device.
			return new MAGNEWDatabase();
		}

		private void writeLog()
		{
			// Builds one log line of "Title Data" pairs. Rows whose trimmed data equals the 10212
			// placeholder are skipped entirely.
			LogOut log = LogOut.GetInstance();
			IEnumerator it = viewList_.GetEnumerator();
			String str = "";
			String tmp = "";
			while (it.MoveNext())
			{
				ViewList view = (ViewList)it.Current;
				if (!(rm_.GetString("10212").Equals(view.Data.Trim())))
				{
					if (!view.Title.Trim().Equals(""))
					{
						// Titled rows collect in str as "Title Data, ".
						str = str + view.Title + " " + view.Data + ", ";
					}
					else
					{
						// Untitled rows collect in tmp as ", Data" and are placed after all titled
						// pairs.
						tmp = tmp + ", " + view.Data;
					}
				}
			}
			if (!str.Equals(""))
			{
				// Strips the trailing ", ". For example, rows A=1, B=2 and an untitled X produce
				// "A 1, B 2, " in str, which becomes "A 1, B 2" and then "A 1, B 2, X". If no row
				// is titled, the line starts with ", ".
				str = str.TrimEnd().TrimEnd(',');
			}
			str = str + tmp;
			log.write_log(base.Title, str);
		}

		//ボタン押下時
		public override int btnCommand_Click(int index)
		{
			// Only index 1 triggers a re-read; every index returns 0.
			switch (index)
			{
				case 1:
					viewRead();
					break;
				default:
					break;
			}
			return 0;
		}

		//再読込
		private void viewRead()
		{
			// 36 equals the number of read steps below, with each skipped read replaced by one
			// setProgressValue call.
			comStack_.showProgress(36);
			ulong status;
			// Sesstion info
			SessionContext ctx = app_.getSession();
			current_.loadDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
			current_.loadKishu = (String)ctx.getAttribute(Constant.SESSION_DEVICE);
			// viewRead does not reset SaveDirectory, and it does not refresh deviceType_ from db_;
			// it keeps the value collectdata set.
			current_.loadUser = (String)ctx.getAttribute(Constant.SESSION_USERNAME);
			// Basic, Alternate, Read
			bool result = comStack_.readBasicDatabase(true, 1, out status)
					&& comStack_.readAltDatabase1(true, 1, out status)
					&& com_.read_de_conf(true, 1, out status)
					&& com_.readOutput(1, out status, out output_);
			// Basic and alternate databases are re-read first here, unlike collectdata. The &&
			// chain stops at the first failed read, and each later block is skipped once result is
			// false.
			if (result)
			{
				// gsRange_ is refreshed only after readOutput has succeeded.
				gsRange_ = db_.getGSRange();

				result = com_.readStatus(true, 1, out status)
						&& com_.read_10digits_totalizer_value(true, 1, out status)
						&& com_.read_10digits_totalizer_restart_value(true, 1, out status)
						&& com_.read_alarm_conf(true, 1, out status)
						&& com_.read_auto_spike_cut(1, out status)
						&& com_.read_average(1, out status)
						&& com_.read_coefficient(true, 1, out status);
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_current_output_mode(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_decimal_place(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				result = com_.read_detector_conf(true, 1, out status);
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_error_history(true, 1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_extended_dio_func(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_ex_calib_value(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				result = com_.read_fail_safe_direction(true, 1, out status)
						&& com_.read_function_set(true, 1, out status);
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_hhll_alarm_conf(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				result = com_.read_mgg_spclmode_data2(1, out status);
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_preset_value(1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				result = com_.read_pulse_conf(true, 1, out status)
						&& com_.read_real_damping(true, 1, out status)
						&& com_.read_real_pulse_width(true, 1, out status)
						&& com_.read_specific_gravity(true, 1, out status)
						&& com_.read_span1_value(true, 1, out status);
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_span2_value(true, 1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				// Pulse weight value and unit are read here; collectdata has no step for them.
				result = com_.read_span_unit(true, 1, out status)
						&& com_.read_pulse_weight_value(true, 1, out status)
						&& com_.read_pulse_weight_unit(true, 1, out status);
			}
			if (result)
			{
				if (deviceType_ == 0)
				{
					result = com_.read_empty_sensitivity(true, 1, out status);
				}
				else
				{
					com_.setProgressValue();
				}
			}
			if (result)
			{
				if (deviceType_ == 1)
				{
					result = com_.read_converter_time_data(1, out status)
							&& com_.read_converter_product_data(1, out status)
							&& com_.read_detector_time_data(1, out status)
							&& com_.read_detector_product_data(1, out status);
				}
				else
				{
					// Four progress steps stand in for the four product reads that only type 1
					// devices perform.
					com_.setProgressValue();
					com_.setProgressValue();
					com_.setProgressValue();
					com_.setProgressValue();
				}
			}
			if (result)
			{
				// Same completion steps as collectdata: build the rows, copy them to currentList_,
				// set the title and write the log.
				current_.loadDb = comStack_.db;
				setData(current_);
				currentList_ = (ArrayList)viewList_.Clone();
				title_ = rm_.GetString("10105");
				hasLoad_ = false;
				writeLog();
			}
			// Progress is closed on both success and failure.
			comStack_.closeProgress();
		}
	}
}
