/*
 * Builds the controls of each screen panel of frmAVPIndividual the first time that panel is asked
 * for, and wires them to the form's own event handlers. operateControl takes a NextDisplayForm
 * value and calls the one build method that matches it. Each build method first checks whether its
 * control arrays are already set and returns at once if so, so a panel is built once and later
 * requests cost only a null check. A build creates the controls, sets their font, position, size
 * and initial text, subscribes Click, focus or selection handlers, adds them to the panel, and
 * leaves the panel hidden at x = 0 and 240 pixels wide. The arrays built last fix which control
 * sits at which index, and that order does not always follow the numbers in the control names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.AVP	
{
	public partial class frmAVPIndividual : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dispatches on the screen that is about to be shown and makes sure that screen's controls
		/// exist. Each case calls exactly one build method and breaks. A value with no case here,
		/// including any enum member not listed, leaves the switch without doing anything. Every
		/// build method returns early once its arrays are set, so calling this again with the same
		/// value after the first build creates no duplicate controls and adds nothing more to the
		/// panel.
		/// </summary>
		private void operateControl(NextDisplayForm from)
		{
			// The case labels and the method names do not always match word for word:
			// nextZeroSpanAngle builds through operateZeroAngle, and nextSummary2 through
			// operateSummary. Adding a screen needs a new case here plus a build method that sets
			// its own guard arrays, or the new screen is never built.
			switch (from)
			{
				case NextDisplayForm.nextMonitor:
					// This case is where timer2, timer3 and timer4 get created. The monitor build
					// makes them together with the monitor panel's labels and buttons.
					operateMonitor();
					break;
			
				case NextDisplayForm.nextFlow:
					// operateFlow builds one selection button, one combo box and the four-button
					// command row of pnlFlow.
					operateFlow();
					break;
			
				case NextDisplayForm.nextTravelCutOff:
					// operateTravelCutOff builds two captioned text boxes and a four-button
					// command row on pnlTravelCutoff.
					operateTravelCutOff();
					break;
	
				case NextDisplayForm.nextSaveReset:
					// operateSaveReset builds three stacked action buttons and a four-button
					// command row on pnlSaveReset.
					operateSaveReset();
					break;
	
				case NextDisplayForm.nextZeroSpanAngle:
					// The zero/span angle screen is built by operateZeroAngle, which fills
					// pnlZeroSpanAngle.
					operateZeroAngle();
					break;

				case NextDisplayForm.nextControlConf:
					// operateControlConf builds the largest set in this class: 17 labels, 7 text
					// boxes, 2 combo boxes and 4 command buttons on pnlControlConf.
					operateControlConf();
					break;
	
				case NextDisplayForm.nextDE:
					// operateDE builds pnlDE. Unlike most other panels, its command row sits at y
					// = 168 instead of 172.
					operateDE();
					break;

				case NextDisplayForm.nextDummyInput:
					// operateDummyInput puts two overlapping groups of controls (the duInput group
					// and the outputMode group) onto the single panel pnlDummyInput.
					operateDummyInput();
					break;

				case NextDisplayForm.nextAutoSetup:
					// nextAutoSetup and nextAutoSetupDisplay are separate screens with separate
					// panels (pnlAutoSetup and pnlAutoSetupDisaplay). Building one does not build
					// the other.
					operateAutoSetup();
					break;

				case NextDisplayForm.nextAutoSetupDisplay:
					// operateAutoSetupDisplay builds a seven-row, three-column grid of labels plus
					// two command buttons.
					operateAutoSetupDisplay();
					break;
	
				case NextDisplayForm.nextSummary2:
					// The enum member carries a 2 but maps to operateSummary. That build creates
					// suBtnGraph, but not the graph panel it relates to; the graph panel is only
					// built by the next case.
					operateSummary();
					break;
				case NextDisplayForm.nextSummaryGraph:
					// operateSummaryGraph guards on summaryGraphButton_ alone. The picture box it
					// creates is not placed in any array.
					operateSummaryGraph();
					break;

				case NextDisplayForm.nextDeviceInformation:
					// operateDeviceInformation builds six labels in a two-column layout plus two
					// command buttons.
					operateDeviceInformation();
					break;

				case NextDisplayForm.nextTravelTransmissior:
					// operateTravelTransmissior builds pnlTravelTransmissior. That panel is placed
					// at y = 60, four pixels higher than most other panels.
					operateTravelTransmissior();
					break;

					//--->V02.32 Add correction of DAC (2006.9.7)
				case NextDisplayForm.nextCorrectDAC:
					// operateCorrectDAC builds pnlCorrectDAC, also placed at y = 60. Its combo box
					// gets no selection handler in the build.
					operateCorrectDAC();
					break;
					//---<<<V02.32
			}
	
		}

		/// <summary>
		/// Builds pnlFlow on first use. The guard tests only flowButton_, flowCombo_ and
		/// flowCommandButton_. flowLabel_ and flowTextBox_ are assigned empty arrays, so after a
		/// build they are non-null but have no elements. The arrays are assigned before the
		/// controls are added to the panel, which is the reverse of several later build methods.
		/// Either order works, because nothing here reads the arrays.
		/// </summary>
		private void operateFlow()
		{
			// Automatic generation of flowButton objects //

			if (flowButton_ != null && flowCombo_ != null && flowCommandButton_ != null)
				return;

			// Automatic generation of flowButton objects //

			this.btnFlow1 = new System.Windows.Forms.Button();
			// Control creation comes first so that the property block below, the arrays and the
			// Controls.Add calls all refer to live objects. Touching a field before its new here
			// would throw a NullReferenceException on the first build.
			this.cmbBoxFlow1 = new System.Windows.Forms.ComboBox();
			this.btnComFlow4 = new System.Windows.Forms.Button();
			this.btnComFlow3 = new System.Windows.Forms.Button();
			this.btnComFlow2 = new System.Windows.Forms.Button();
			this.btnComFlow1 = new System.Windows.Forms.Button();

			// 
			// btnFlow1
			// 
			btnFlow1.Location = new System.Drawing.Point(24, 56);
			// 192 pixels wide starting at x = 24 leaves 24 pixels on each side of the 240-pixel
			// panel, so the button is centred horizontally. It stays hidden until some other code
			// sets Visible.
			btnFlow1.Size = new System.Drawing.Size(192, 52);
			// //--->V01.01 CHANGE 2006.2.14
			btnFlow1.Text = "btnFlow1";
			//---<<<V01.01
			btnFlow1.Visible = false;
			// Subscribing here, once per build, means the handler is attached a single time. A
			// second subscription would make each click run btnFlow1_Click twice, and the early
			// return at the top of this method prevents that.
			btnFlow1.Click += new System.EventHandler(this.btnFlow1_Click);
			// 
			// cmbBoxFlow1
			// 
			cmbBoxFlow1.Location = new System.Drawing.Point(53, 8);
			// The combo box spans x = 53 to 189 at the top of the panel and starts hidden, like
			// btnFlow1.
			cmbBoxFlow1.Size = new System.Drawing.Size(136, 20);
			cmbBoxFlow1.Visible = false;
			// SelectedIndexChanged is raised for programmatic changes to SelectedIndex as well as
			// for user picks, so code that fills or preselects this combo will also run
			// cmbBoxFlow1_SelectedIndexChanged.
			cmbBoxFlow1.SelectedIndexChanged += new System.EventHandler(this.cmbBoxFlow1_SelectedIndexChanged);

			// The command row repeats on nearly every panel: four 60x24 buttons at y = 172, so the
			// row ends at y = 196, the panel's bottom edge. Each control gets its own Font
			// instance of the same family at 9.75 pt. They are created in reverse order but placed
			// left to right by their number.
			this.btnComFlow4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComFlow4.Location = new System.Drawing.Point(180, 172);
			this.btnComFlow4.Size = new System.Drawing.Size(60, 24);
			this.btnComFlow4.Click += new System.EventHandler(this.btnComFlow4_Click);

			this.btnComFlow3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComFlow3.Location = new System.Drawing.Point(120, 172);
			this.btnComFlow3.Size = new System.Drawing.Size(60, 24);
			this.btnComFlow3.Click += new System.EventHandler(this.btnComFlow3_Click);

			this.btnComFlow2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComFlow2.Location = new System.Drawing.Point(60, 172);
			this.btnComFlow2.Size = new System.Drawing.Size(60, 24);
			this.btnComFlow2.Click += new System.EventHandler(this.btnComFlow2_Click);

			this.btnComFlow1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComFlow1.Location = new System.Drawing.Point(0, 172);
			this.btnComFlow1.Size = new System.Drawing.Size(60, 24);
			this.btnComFlow1.Click += new System.EventHandler(this.btnComFlow1_Click);

			// flowButton_ has a single element. Code that indexes it by position can only use
			// index 0.
			flowButton_ = new System.Windows.Forms.Button[]
			{
				btnFlow1
			};
			// An empty array rather than null, so a loop over flowLabel_ runs zero times instead
			// of throwing.
			flowLabel_ = new System.Windows.Forms.Label[]
			{
			};
			flowCombo_ = new System.Windows.Forms.ComboBox[]
			{
				cmbBoxFlow1
			};

			flowTextBox_ = new System.Windows.Forms.TextBox[]
	{
	};

			// Index i of flowCommandButton_ is the button at x = 60 * i. For example, index 2 is
			// btnComFlow3 at x = 120, the third slot from the left in the command row.
			flowCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnComFlow1,
				this.btnComFlow2,
				this.btnComFlow3,
				this.btnComFlow4
			};

			// 
			// pnlFlow
			// 
			this.pnlFlow.Controls.Add(this.btnFlow1);
			// In Windows Forms the first control in a Controls collection is in front of the
			// z-order. Where controls on a panel overlap, the one added earlier is drawn on top.
			// None of the flow controls overlap.
			this.pnlFlow.Controls.Add(this.cmbBoxFlow1);
			this.pnlFlow.Controls.Add(this.btnComFlow4);
			this.pnlFlow.Controls.Add(this.btnComFlow3);
			this.pnlFlow.Controls.Add(this.btnComFlow2);
			this.pnlFlow.Controls.Add(this.btnComFlow1);
			// The panel starts at y = 64 on the form and is 196 high, so it covers form rows 64 to
			// 260. Every command row at y = 172 therefore lands at form row 236.
			this.pnlFlow.Location = new System.Drawing.Point(0, 64);
			this.pnlFlow.Size = new System.Drawing.Size(240, 196);
			this.pnlFlow.Visible = false;
		}

		/// <summary>
		/// Builds pnlTravelCutoff on first use. The layout has two blocks: a caption at y = 8 with
		/// a right-aligned text box at y = 40 and a small label beside it, then the same pattern at
		/// y = 72, 104 and 112. The command row sits below both blocks. The guard checks the label,
		/// command-button and text-box arrays, all of which are assigned after the controls are
		/// added to the panel.
		/// </summary>
		private void operateTravelCutOff()
		{
			// Automatic generation of travelCutOff objects //

			if (travelCutOffLabel_ != null && travelCutOffCommandButton_ != null && travelCutOffTextBox_ != null)
				return;

			// Automatic generation of travelCutOff objects //

			this.travelCutOffHilab3 = new System.Windows.Forms.Label();
			// Both text boxes are created with placeholder texts that match their field names.
			// Those texts show until something else assigns a value.
			this.travelCutOffHitex1 = new System.Windows.Forms.TextBox();
			this.travelCutOffHilab1 = new System.Windows.Forms.Label();
			this.travelCutOffLolab2 = new System.Windows.Forms.Label();
			this.travelCutOffLotex2 = new System.Windows.Forms.TextBox();
			this.travelCutOffLolab4 = new System.Windows.Forms.Label();
			this.travelbut1 = new System.Windows.Forms.Button();
			this.travelbut2 = new System.Windows.Forms.Button();
			this.travelbut3 = new System.Windows.Forms.Button();
			this.travelbut4 = new System.Windows.Forms.Button();

			// travelCutOffHilab3 is 24x24 at (184, 48), just right of travelCutOffHitex1, which
			// runs from x = 56 to 176. travelCutOffLolab4 sits at (184, 112) in the same relation
			// to travelCutOffLotex2.
			this.travelCutOffHilab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffHilab3.Location = new System.Drawing.Point(184, 48);
			this.travelCutOffHilab3.Size = new System.Drawing.Size(24, 24);
			this.travelCutOffHilab3.Text = "travelCutOffHilab3";

			this.travelCutOffHitex1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffHitex1.Location = new System.Drawing.Point(56, 40);
			this.travelCutOffHitex1.Multiline = true;
			// Multiline is set together with an explicit 19-pixel height. The text is
			// right-aligned, so numbers line up against the unit label to the right.
			this.travelCutOffHitex1.Size = new System.Drawing.Size(120, 19);
			this.travelCutOffHitex1.Text = "travelCutOffHitex1";
			this.travelCutOffHitex1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// Each text box gets both a LostFocus and a GotFocus handler, so the form is told when
			// editing of a value starts and ends. These are separate events, and the order in
			// which they are subscribed has no effect.
			this.travelCutOffHitex1.LostFocus += new System.EventHandler(this.travelCutOffHitex1_LostFocus);
			this.travelCutOffHitex1.GotFocus += new System.EventHandler(this.travelCutOffHitex1_GotFocus);

			this.travelCutOffHilab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffHilab1.Location = new System.Drawing.Point(4, 8);
			this.travelCutOffHilab1.Size = new System.Drawing.Size(144, 20);
			this.travelCutOffHilab1.Text = "travelCutOffHilab1";

			this.travelCutOffLolab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffLolab2.Location = new System.Drawing.Point(4, 72);
			this.travelCutOffLolab2.Size = new System.Drawing.Size(144, 20);
			this.travelCutOffLolab2.Text = "travelCutOffLolab2";

			this.travelCutOffLotex2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffLotex2.Location = new System.Drawing.Point(56, 104);
			this.travelCutOffLotex2.Multiline = true;
			this.travelCutOffLotex2.Size = new System.Drawing.Size(120, 19);
			this.travelCutOffLotex2.Text = "travelCutOffLotex2";
			this.travelCutOffLotex2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.travelCutOffLotex2.LostFocus += new System.EventHandler(this.travelCutOffLotex2_LostFocus);
			// travelCutOffLotex2 mirrors travelCutOffHitex1 one block lower: the text box is at y
			// = 104 instead of 40, and its caption at y = 72 instead of 8.
			this.travelCutOffLotex2.GotFocus += new System.EventHandler(this.travelCutOffLotex2_GotFocus);

			this.travelCutOffLolab4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelCutOffLolab4.Location = new System.Drawing.Point(184, 112);
			this.travelCutOffLolab4.Size = new System.Drawing.Size(24, 24);
			this.travelCutOffLolab4.Text = "travelCutOffLolab4";

			this.travelbut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// Same command row as the other panels. travelbut1 to travelbut4 sit at x = 0, 60, 120
			// and 180.
			this.travelbut1.Location = new System.Drawing.Point(0, 172);
			this.travelbut1.Size = new System.Drawing.Size(60, 24);
			this.travelbut1.Text = "travelbut1";
			this.travelbut1.Click += new System.EventHandler(this.travelbut1_Click);

			this.travelbut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelbut2.Location = new System.Drawing.Point(60, 172);
			this.travelbut2.Size = new System.Drawing.Size(60, 24);
			this.travelbut2.Text = "travelbut2";
			this.travelbut2.Click += new System.EventHandler(this.travelbut2_Click);

			this.travelbut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelbut3.Location = new System.Drawing.Point(120, 172);
			this.travelbut3.Size = new System.Drawing.Size(60, 24);
			this.travelbut3.Text = "travelbut3";
			this.travelbut3.Click += new System.EventHandler(this.travelbut3_Click);

			this.travelbut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelbut4.Location = new System.Drawing.Point(180, 172);
			this.travelbut4.Size = new System.Drawing.Size(60, 24);
			this.travelbut4.Text = "travelbut4";
			this.travelbut4.Click += new System.EventHandler(this.travelbut4_Click);

			// None of these controls overlap, so the order of the Add calls does not change what
			// is shown.
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffHilab3);
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffHitex1);
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffHilab1);
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffLolab2);
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffLotex2);
			this.pnlTravelCutoff.Controls.Add(this.travelCutOffLolab4);
			this.pnlTravelCutoff.Controls.Add(this.travelbut1);
			this.pnlTravelCutoff.Controls.Add(this.travelbut2);
			this.pnlTravelCutoff.Controls.Add(this.travelbut3);
			this.pnlTravelCutoff.Controls.Add(this.travelbut4);
			this.pnlTravelCutoff.Location = new System.Drawing.Point(0, 64);
			this.pnlTravelCutoff.Size = new System.Drawing.Size(240, 196);
			this.pnlTravelCutoff.Visible = false;

			// The index order follows the numeric suffix, not the order of creation. Index 0 and 1
			// are the captions at x = 4 (upper and lower block). Index 2 and 3 are the small
			// labels at x = 184 beside the upper and lower text boxes.
			travelCutOffLabel_ = new System.Windows.Forms.Label[]
			{
				this.travelCutOffHilab1,
				this.travelCutOffLolab2,
				this.travelCutOffHilab3,
				this.travelCutOffLolab4
			};

			// Index i is the command button at x = 60 * i, the same mapping as on the flow panel.
			travelCutOffCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.travelbut1,
				this.travelbut2,
				this.travelbut3,
				this.travelbut4
			};

			// Index 0 is the upper text box and index 1 the lower one, matching the order of the
			// captions at label indices 0 and 1.
			travelCutOffTextBox_ = new System.Windows.Forms.TextBox[]
			{
				this.travelCutOffHitex1,
				this.travelCutOffLotex2
			};
		}

		/// <summary>
		/// Builds pnlSaveReset on first use. It has three wide action buttons stacked in the middle
		/// of the panel and the usual four-button command row. The guard checks only
		/// saveResetCommandButton_ and saveMenuButton_, the two arrays this method fills.
		/// </summary>
		private void operateSaveReset()
		{
			// Automatic generation of saveReset objects //

			if (saveResetCommandButton_ != null && saveMenuButton_ != null)
				return;

			// Automatic generation of saveReset objects //

			this.btnSaveReset4 = new System.Windows.Forms.Button();
			// All seven buttons are created before any property is set, because the property
			// blocks below refer to them by field.
			this.btnSaveReset3 = new System.Windows.Forms.Button();
			this.btnSaveReset2 = new System.Windows.Forms.Button();
			this.btnSaveReset1 = new System.Windows.Forms.Button();
			this.btnInitialData = new System.Windows.Forms.Button();
			this.btnResetCorrects = new System.Windows.Forms.Button();
			this.btnUserDataSave = new System.Windows.Forms.Button();

			this.btnSaveReset4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// btnSaveReset4 is the rightmost slot of the command row: x = 180 to 240, y = 172 to
			// 196.
			this.btnSaveReset4.Location = new System.Drawing.Point(180, 172);
			this.btnSaveReset4.Size = new System.Drawing.Size(60, 24);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnSaveReset4.Text = "button7";
			//---<<<V01.01
			this.btnSaveReset4.Click += new System.EventHandler(this.btnSaveReset4_Click);

			this.btnSaveReset3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSaveReset3.Location = new System.Drawing.Point(120, 172);
			this.btnSaveReset3.Size = new System.Drawing.Size(60, 24);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnSaveReset3.Text = "button6";
			//---<<<V01.01
			this.btnSaveReset3.Click += new System.EventHandler(this.btnSaveReset3_Click);

			this.btnSaveReset2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSaveReset2.Location = new System.Drawing.Point(60, 172);
			this.btnSaveReset2.Size = new System.Drawing.Size(60, 24);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnSaveReset2.Text = "button5";
			//---<<<V01.01
			this.btnSaveReset2.Click += new System.EventHandler(this.btnSaveReset2_Click);

			this.btnSaveReset1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnSaveReset1.Location = new System.Drawing.Point(0, 172);
			this.btnSaveReset1.Size = new System.Drawing.Size(60, 24);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnSaveReset1.Text = "button4";
			//---<<<V01.01
			this.btnSaveReset1.Click += new System.EventHandler(this.btnSaveReset1_Click);

			this.btnInitialData.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnInitialData.Location = new System.Drawing.Point(48, 96);
			// btnInitialData is 144 wide at x = 48, so (240 - 144) / 2 = 48 centres it. The two
			// buttons above are 180 wide at x = 30, centred the same way: (240 - 180) / 2 = 30.
			this.btnInitialData.Size = new System.Drawing.Size(144, 32);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnInitialData.Text = "button3";
			//---<<<V01.01
			this.btnInitialData.Click += new System.EventHandler(this.btnInitialData_Click);

			this.btnResetCorrects.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnResetCorrects.Location = new System.Drawing.Point(30, 56);
			this.btnResetCorrects.Size = new System.Drawing.Size(180, 32);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnResetCorrects.Text = "button2";
			//---<<<V01.01
			this.btnResetCorrects.Click += new System.EventHandler(this.btnResetCorrects_Click);

			this.btnUserDataSave.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnUserDataSave.Location = new System.Drawing.Point(30, 16);
			// The three action buttons are 32 high at y = 16, 56 and 96, so they occupy 16..48,
			// 56..88 and 96..128, with an 8-pixel gap between each.
			this.btnUserDataSave.Size = new System.Drawing.Size(180, 32);
			// //--->V01.01 CHANGE 2006.2.14
			this.btnUserDataSave.Text = "button1";
			//---<<<V01.01
			this.btnUserDataSave.Click += new System.EventHandler(this.btnUserDataSave_Click);

			// Index i is btnSaveReset(i+1) at x = 60 * i in the command row.
			saveResetCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnSaveReset1,
				this.btnSaveReset2,
				this.btnSaveReset3,
				this.btnSaveReset4
			};

			// Index order is top to bottom on the panel: 0 is btnUserDataSave at y = 16, 1 is
			// btnResetCorrects at y = 56, and 2 is btnInitialData at y = 96. This order differs
			// from the numbering of their placeholder texts.
			saveMenuButton_ = new System.Windows.Forms.Button[]
			{
				this.btnUserDataSave,
				this.btnResetCorrects,
				this.btnInitialData
			};

			// The buttons are added in reverse of their screen order. None of them overlap, so
			// z-order has no visible effect here.
			this.pnlSaveReset.Controls.Add(this.btnSaveReset4);
			this.pnlSaveReset.Controls.Add(this.btnSaveReset3);
			this.pnlSaveReset.Controls.Add(this.btnSaveReset2);
			this.pnlSaveReset.Controls.Add(this.btnSaveReset1);
			this.pnlSaveReset.Controls.Add(this.btnInitialData);
			this.pnlSaveReset.Controls.Add(this.btnResetCorrects);
			this.pnlSaveReset.Controls.Add(this.btnUserDataSave);
			this.pnlSaveReset.Location = new System.Drawing.Point(0, 64);
			this.pnlSaveReset.Size = new System.Drawing.Size(240, 196);
			this.pnlSaveReset.Visible = false;
		}

		/// <summary>
		/// Builds pnlControlConf on first use. The guard requires all four arrays to be set. Apart
		/// from the four command buttons, every control is created hidden, so after a build the
		/// panel shows only its command row until other code makes the labels, text boxes and combo
		/// boxes visible. The panel has a header row with two captioned combo boxes, a two-column
		/// grid of three text boxes with a label on each side, and a single text box on a row of
		/// its own.
		/// </summary>
		private void operateControlConf()
		{
			// Automatic generation of controlConf objects //

			if (controlConfLabel_ != null && controlConfCombo_ != null && controlConfTextBox_ != null && controlConfCommandButton_ != null)
				return;

			// Automatic generation of controlConf objects //

			this.btnCC4 = new System.Windows.Forms.Button();
			// Twenty-four fields are created here before any of them is configured. Each one must
			// exist before its property block, its Controls.Add call and the array initialisers
			// near the end reference it.
			this.btnCC3 = new System.Windows.Forms.Button();
			this.btnCC2 = new System.Windows.Forms.Button();
			this.btnCC1 = new System.Windows.Forms.Button();
			this.textBoxCC7 = new System.Windows.Forms.TextBox();
			this.textBoxCC6 = new System.Windows.Forms.TextBox();
			this.textBoxCC5 = new System.Windows.Forms.TextBox();
			this.textBoxCC4 = new System.Windows.Forms.TextBox();
			this.textBoxCC3 = new System.Windows.Forms.TextBox();
			this.textBoxCC2 = new System.Windows.Forms.TextBox();
			this.textBoxCC1 = new System.Windows.Forms.TextBox();
			this.lblCC17 = new System.Windows.Forms.Label();
			this.lblCC16 = new System.Windows.Forms.Label();
			this.lblCC15 = new System.Windows.Forms.Label();
			this.lblCC14 = new System.Windows.Forms.Label();
			this.lblCC13 = new System.Windows.Forms.Label();
			this.lblCC12 = new System.Windows.Forms.Label();
			this.lblCC11 = new System.Windows.Forms.Label();
			this.lblCC10 = new System.Windows.Forms.Label();
			this.lblCC9 = new System.Windows.Forms.Label();
			this.lblCC8 = new System.Windows.Forms.Label();
			this.lblCC7 = new System.Windows.Forms.Label();
			this.lblCC6 = new System.Windows.Forms.Label();
			this.lblCC5 = new System.Windows.Forms.Label();
			this.lblCC4 = new System.Windows.Forms.Label();
			this.lblCC3 = new System.Windows.Forms.Label();
			this.comboBoxCC2 = new System.Windows.Forms.ComboBox();
			this.comboBoxCC1 = new System.Windows.Forms.ComboBox();
			this.lblCC2 = new System.Windows.Forms.Label();
			this.lblCC1 = new System.Windows.Forms.Label();

			this.btnCC4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The command row on this panel has no Text assignments, so button captions come from
			// elsewhere or stay empty.
			this.btnCC4.Location = new System.Drawing.Point(180, 172);
			this.btnCC4.Size = new System.Drawing.Size(60, 24);
			this.btnCC4.Click += new System.EventHandler(this.btnCC4_Click);

			this.btnCC3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCC3.Location = new System.Drawing.Point(120, 172);
			this.btnCC3.Size = new System.Drawing.Size(60, 24);
			this.btnCC3.Click += new System.EventHandler(this.btnCC3_Click);

			this.btnCC2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCC2.Location = new System.Drawing.Point(60, 172);
			this.btnCC2.Size = new System.Drawing.Size(60, 24);
			this.btnCC2.Click += new System.EventHandler(this.btnCC2_Click);

			this.btnCC1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnCC1.Location = new System.Drawing.Point(0, 172);
			this.btnCC1.Size = new System.Drawing.Size(60, 24);
			this.btnCC1.Click += new System.EventHandler(this.btnCC1_Click);

			this.textBoxCC7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// textBoxCC7 is the lone box on the bottom row, at (56, 149) and 56 wide, so it spans
			// x = 56 to 112. lblCC16 to its left and lblCC17 to its right frame it.
			this.textBoxCC7.Location = new System.Drawing.Point(56, 149);
			this.textBoxCC7.Size = new System.Drawing.Size(56, 20);
			// Text starts empty rather than as a placeholder, unlike the text boxes on the travel
			// cut-off and zero-angle panels.
			this.textBoxCC7.Text = "";
			this.textBoxCC7.Visible = false;
			this.textBoxCC7.LostFocus += new System.EventHandler(this.textBoxCC7_LostFocus);
			this.textBoxCC7.GotFocus += new System.EventHandler(this.textBoxCC7_GotFocus);

			this.textBoxCC6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.textBoxCC6.Location = new System.Drawing.Point(144, 120);
			this.textBoxCC6.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC6.Text = "";
			this.textBoxCC6.Visible = false;
			this.textBoxCC6.LostFocus += new System.EventHandler(this.textBoxCC6_LostFocus);
			this.textBoxCC6.GotFocus += new System.EventHandler(this.textBoxCC6_GotFocus);

			this.textBoxCC5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.textBoxCC5.Location = new System.Drawing.Point(144, 96);
			this.textBoxCC5.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC5.Text = "";
			this.textBoxCC5.Visible = false;
			this.textBoxCC5.LostFocus += new System.EventHandler(this.textBoxCC5_LostFocus);
			this.textBoxCC5.GotFocus += new System.EventHandler(this.textBoxCC5_GotFocus);

			this.textBoxCC4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.textBoxCC4.Location = new System.Drawing.Point(144, 72);
			this.textBoxCC4.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC4.Text = "";
			this.textBoxCC4.Visible = false;
			this.textBoxCC4.LostFocus += new System.EventHandler(this.textBoxCC4_LostFocus);
			this.textBoxCC4.GotFocus += new System.EventHandler(this.textBoxCC4_GotFocus);

			this.textBoxCC3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.textBoxCC3.Location = new System.Drawing.Point(24, 120);
			this.textBoxCC3.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC3.Text = "";
			this.textBoxCC3.Visible = false;
			this.textBoxCC3.LostFocus += new System.EventHandler(this.textBoxCC3_LostFocus);
			this.textBoxCC3.GotFocus += new System.EventHandler(this.textBoxCC3_GotFocus);

			this.textBoxCC2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.textBoxCC2.Location = new System.Drawing.Point(24, 96);
			this.textBoxCC2.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC2.Text = "";
			this.textBoxCC2.Visible = false;
			this.textBoxCC2.LostFocus += new System.EventHandler(this.textBoxCC2_LostFocus);
			this.textBoxCC2.GotFocus += new System.EventHandler(this.textBoxCC2_GotFocus);

			this.textBoxCC1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The grid of six boxes uses two columns of 56-wide boxes: textBoxCC1 to textBoxCC3 at
			// x = 24 and textBoxCC4 to textBoxCC6 at x = 144, on rows y = 72, 96 and 120. Each row
			// is 24 pixels below the previous one.
			this.textBoxCC1.Location = new System.Drawing.Point(24, 72);
			this.textBoxCC1.Size = new System.Drawing.Size(56, 20);
			this.textBoxCC1.Text = "";
			this.textBoxCC1.Visible = false;
			this.textBoxCC1.LostFocus += new System.EventHandler(this.textBoxCC1_LostFocus);
			this.textBoxCC1.GotFocus += new System.EventHandler(this.textBoxCC1_GotFocus);

			this.lblCC17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The grid labels bracket each box. lblCC4 to lblCC6 (16 wide at x = 8) end just
			// before the left boxes at x = 24. lblCC7 to lblCC9 start at x = 88, after the left
			// boxes end at 80. lblCC10 to lblCC12 (24 wide at x = 120) end at 144, where the right
			// boxes begin. lblCC13 to lblCC15 start at x = 208, after the right boxes end at 200.
			this.lblCC17.Location = new System.Drawing.Point(120, 152);
			this.lblCC17.Size = new System.Drawing.Size(24, 16);
			this.lblCC17.Visible = false;

			this.lblCC16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC16.Location = new System.Drawing.Point(8, 152);
			this.lblCC16.Size = new System.Drawing.Size(48, 16);
			this.lblCC16.Visible = false;

			this.lblCC15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC15.Location = new System.Drawing.Point(208, 120);
			this.lblCC15.Size = new System.Drawing.Size(32, 16);
			this.lblCC15.Visible = false;

			this.lblCC14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC14.Location = new System.Drawing.Point(208, 96);
			this.lblCC14.Size = new System.Drawing.Size(32, 16);
			this.lblCC14.Visible = false;

			this.lblCC13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC13.Location = new System.Drawing.Point(208, 72);
			this.lblCC13.Size = new System.Drawing.Size(32, 16);
			this.lblCC13.Visible = false;

			this.lblCC12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC12.Location = new System.Drawing.Point(120, 120);
			this.lblCC12.Size = new System.Drawing.Size(24, 16);
			this.lblCC12.Visible = false;

			this.lblCC11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC11.Location = new System.Drawing.Point(120, 96);
			this.lblCC11.Size = new System.Drawing.Size(24, 16);
			this.lblCC11.Visible = false;

			this.lblCC10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC10.Location = new System.Drawing.Point(120, 72);
			this.lblCC10.Size = new System.Drawing.Size(24, 16);
			this.lblCC10.Visible = false;

			this.lblCC9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The labels right of the left column sit at y = 74, 98 and 122, two pixels lower than
			// the boxes at 72, 96 and 120. The labels right of the right column (lblCC13 to
			// lblCC15) use the box rows exactly.
			this.lblCC9.Location = new System.Drawing.Point(88, 122);
			this.lblCC9.Size = new System.Drawing.Size(32, 16);
			this.lblCC9.Visible = false;

			this.lblCC8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC8.Location = new System.Drawing.Point(88, 98);
			this.lblCC8.Size = new System.Drawing.Size(32, 16);
			this.lblCC8.Visible = false;

			this.lblCC7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC7.Location = new System.Drawing.Point(88, 74);
			this.lblCC7.Size = new System.Drawing.Size(32, 16);
			this.lblCC7.Visible = false;

			this.lblCC6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC6.Location = new System.Drawing.Point(8, 122);
			this.lblCC6.Size = new System.Drawing.Size(16, 16);
			this.lblCC6.Visible = false;

			this.lblCC5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC5.Location = new System.Drawing.Point(8, 98);
			this.lblCC5.Size = new System.Drawing.Size(16, 16);
			this.lblCC5.Visible = false;

			this.lblCC4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC4.Location = new System.Drawing.Point(8, 74);
			this.lblCC4.Size = new System.Drawing.Size(16, 16);
			this.lblCC4.Visible = false;

			this.lblCC3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// lblCC3 is a 144-wide heading at y = 56, just above the first grid row at y = 72.
			this.lblCC3.Location = new System.Drawing.Point(8, 56);
			this.lblCC3.Size = new System.Drawing.Size(144, 16);
			this.lblCC3.Visible = false;

			// The two combo boxes share the row at y = 24. comboBoxCC1 spans x = 8 to 96 and
			// comboBoxCC2 spans x = 116 to 220. Their captions lblCC1 and lblCC2 sit above them at
			// y = 8.
			this.comboBoxCC2.Location = new System.Drawing.Point(116, 24);
			this.comboBoxCC2.Size = new System.Drawing.Size(104, 20);
			this.comboBoxCC2.Visible = false;
			// As on the flow panel, SelectedIndexChanged also fires when code sets the selection,
			// so filling these combos runs their handlers.
			this.comboBoxCC2.SelectedIndexChanged += new System.EventHandler(this.comboBoxCC2_SelectedIndexChanged);

			this.comboBoxCC1.Location = new System.Drawing.Point(8, 24);
			this.comboBoxCC1.Size = new System.Drawing.Size(88, 20);
			this.comboBoxCC1.Visible = false;
			this.comboBoxCC1.SelectedIndexChanged += new System.EventHandler(this.comboBoxCC1_SelectedIndexChanged);

			this.lblCC2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC2.Location = new System.Drawing.Point(88, 8);
			this.lblCC2.Size = new System.Drawing.Size(160, 16);
			this.lblCC2.Visible = false;
			
			this.lblCC1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblCC1.Location = new System.Drawing.Point(0, 8);
			this.lblCC1.Size = new System.Drawing.Size(96, 16);
			this.lblCC1.Visible = false;

			// Controls are added in reverse of their numbering. The grid controls do not overlap,
			// except that lblCC9 to lblCC12 stand edge to edge with their neighbours, so add order
			// has no visible effect.
			this.pnlControlConf.Controls.Add(this.btnCC4);
			this.pnlControlConf.Controls.Add(this.btnCC3);
			this.pnlControlConf.Controls.Add(this.btnCC2);
			this.pnlControlConf.Controls.Add(this.btnCC1);
			this.pnlControlConf.Controls.Add(this.textBoxCC7);
			this.pnlControlConf.Controls.Add(this.textBoxCC6);
			this.pnlControlConf.Controls.Add(this.textBoxCC5);
			this.pnlControlConf.Controls.Add(this.textBoxCC4);
			this.pnlControlConf.Controls.Add(this.textBoxCC3);
			this.pnlControlConf.Controls.Add(this.textBoxCC2);
			this.pnlControlConf.Controls.Add(this.textBoxCC1);
			this.pnlControlConf.Controls.Add(this.lblCC17);
			this.pnlControlConf.Controls.Add(this.lblCC16);
			this.pnlControlConf.Controls.Add(this.lblCC15);
			this.pnlControlConf.Controls.Add(this.lblCC14);
			this.pnlControlConf.Controls.Add(this.lblCC13);
			this.pnlControlConf.Controls.Add(this.lblCC12);
			this.pnlControlConf.Controls.Add(this.lblCC11);
			this.pnlControlConf.Controls.Add(this.lblCC10);
			this.pnlControlConf.Controls.Add(this.lblCC9);
			this.pnlControlConf.Controls.Add(this.lblCC8);
			this.pnlControlConf.Controls.Add(this.lblCC7);
			this.pnlControlConf.Controls.Add(this.lblCC6);
			this.pnlControlConf.Controls.Add(this.lblCC5);
			this.pnlControlConf.Controls.Add(this.lblCC4);
			this.pnlControlConf.Controls.Add(this.lblCC3);
			this.pnlControlConf.Controls.Add(this.comboBoxCC2);
			this.pnlControlConf.Controls.Add(this.comboBoxCC1);
			this.pnlControlConf.Controls.Add(this.lblCC2);
			this.pnlControlConf.Controls.Add(this.lblCC1);
			this.pnlControlConf.Location = new System.Drawing.Point(0, 64);
			this.pnlControlConf.Size = new System.Drawing.Size(240, 196);
			this.pnlControlConf.Visible = false;

			// Index k holds lblCC(k+1). For example, index 9 is lblCC10 at (120, 72), the label
			// just left of textBoxCC4. Index 15 and 16 are the two labels framing textBoxCC7 on
			// the bottom row.
			controlConfLabel_ = new System.Windows.Forms.Label[]
			{
				this.lblCC1,
				this.lblCC2,
				this.lblCC3,
				this.lblCC4,
				this.lblCC5,
				this.lblCC6,
				this.lblCC7,
				this.lblCC8,
				this.lblCC9,
				this.lblCC10,
				this.lblCC11,
				this.lblCC12,
				this.lblCC13,
				this.lblCC14,
				this.lblCC15,
				this.lblCC16,
				this.lblCC17
			};
			// Index 0 is the left combo at x = 8 and index 1 the right combo at x = 116.
			controlConfCombo_ = new System.Windows.Forms.ComboBox[]
			{
				this.comboBoxCC1,
				this.comboBoxCC2
			};
			// Index i holds textBoxCC(i+1). Indices 0 to 2 are the left column top to bottom, 3 to
			// 5 the right column top to bottom, and 6 the lone box on the bottom row.
			controlConfTextBox_ = new System.Windows.Forms.TextBox[]
			{
				this.textBoxCC1,
				this.textBoxCC2,
				this.textBoxCC3,
				this.textBoxCC4,
				this.textBoxCC5,
				this.textBoxCC6,
				this.textBoxCC7
			};
			// Index i is btnCC(i+1) at x = 60 * i in the command row.
			controlConfCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnCC1,
				this.btnCC2,
				this.btnCC3,
				this.btnCC4
			};
		}

		
		/// <summary>
		/// Builds pnlZeroSpanAngle on first use. The panel holds two captioned, right-aligned entry
		/// boxes, a third row with a right-aligned value label and a read button, small unit labels
		/// at x = 166, and the four-button command row. The guard requires the label, text-box,
		/// button and command-button arrays. The arrays are filled after the panel has received its
		/// controls.
		/// </summary>
		private void operateZeroAngle()
		{
			// Automatic generation of zeroAngle objects //

			if (zeroAngleLabel_ != null && zeroAngleTextBox_ != null && zeroAngleButton_ != null && zeroAngleCommandButton_ != null)
				return;

			// Automatic generation of zeroAngle objects //

			this.zeroAnglelab7 = new System.Windows.Forms.Label();
			// zeroAngleReadbut5 is the only button outside the command row, so it gets its own
			// single-element array, zeroAngleButton_.
			this.zeroAngleReadbut5 = new System.Windows.Forms.Button();
			this.zeroAnglelab4 = new System.Windows.Forms.Label();
			this.zeroAngle100tex1 = new System.Windows.Forms.TextBox();
			this.zeroAngle100lab1 = new System.Windows.Forms.Label();
			this.zeroAngle0lab2 = new System.Windows.Forms.Label();
			this.zeroAnglelab3 = new System.Windows.Forms.Label();
			this.zeroAngle0tex2 = new System.Windows.Forms.TextBox();
			this.zeroAnglelab5 = new System.Windows.Forms.Label();
			this.zeroAnglelab6 = new System.Windows.Forms.Label();
			this.zeroAnglebut1 = new System.Windows.Forms.Button();
			this.zeroAnglebut2 = new System.Windows.Forms.Button();
			this.zeroAnglebut3 = new System.Windows.Forms.Button();
			this.zeroAnglebut4 = new System.Windows.Forms.Button();

			this.zeroAnglelab7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// zeroAnglelab7 is 106 wide from x = 56 and right-aligned, so its text ends near x =
			// 162, just before the unit label zeroAnglelab6 at x = 166 on the same row.
			this.zeroAnglelab7.Location = new System.Drawing.Point(56, 104);
			this.zeroAnglelab7.Size = new System.Drawing.Size(106, 20);
			this.zeroAnglelab7.Text = "zeroAnglelab7";
			this.zeroAnglelab7.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.zeroAngleReadbut5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAngleReadbut5.Location = new System.Drawing.Point(184, 104);
			// The read button spans x = 184 to 232 on the row at y = 104, beside zeroAnglelab7.
			this.zeroAngleReadbut5.Size = new System.Drawing.Size(48, 24);
			this.zeroAngleReadbut5.Text = "zeroAngleReadbut5";
			this.zeroAngleReadbut5.Click += new System.EventHandler(this.zeroAngleReadbut5_Click);

			this.zeroAnglelab4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglelab4.Location = new System.Drawing.Point(166, 32);
			this.zeroAnglelab4.Size = new System.Drawing.Size(15, 20);
			this.zeroAnglelab4.Text = "zeroAnglelab4";

			this.zeroAngle100tex1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// zeroAngle100tex1 spans x = 64 to 160 at y = 28. Its caption zeroAngle100lab1 is at y
			// = 8 and its unit label zeroAnglelab4 at (166, 32).
			this.zeroAngle100tex1.Location = new System.Drawing.Point(64, 28);
			this.zeroAngle100tex1.Multiline = true;
			this.zeroAngle100tex1.Size = new System.Drawing.Size(96, 20);
			this.zeroAngle100tex1.Text = "zeroAngle100tex1";
			this.zeroAngle100tex1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// As on the travel cut-off panel, each entry box reports both focus gain and focus
			// loss to its own pair of handlers.
			this.zeroAngle100tex1.LostFocus += new System.EventHandler(this.zeroAngle100tex1_LostFocus);
			this.zeroAngle100tex1.GotFocus += new System.EventHandler(this.zeroAngle100tex1_GotFocus);

			this.zeroAngle100lab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAngle100lab1.Location = new System.Drawing.Point(4, 8);
			this.zeroAngle100lab1.Size = new System.Drawing.Size(144, 20);
			this.zeroAngle100lab1.Text = "zeroAngle100lab1";

			this.zeroAngle0lab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAngle0lab2.Location = new System.Drawing.Point(4, 52);
			this.zeroAngle0lab2.Size = new System.Drawing.Size(144, 20);
			this.zeroAngle0lab2.Text = "zeroAngle0lab2";

			this.zeroAnglelab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglelab3.Location = new System.Drawing.Point(4, 104);
			this.zeroAnglelab3.Size = new System.Drawing.Size(42, 20);
			this.zeroAnglelab3.Text = "zeroAnglelab3";

			this.zeroAngle0tex2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// zeroAngle0tex2 repeats the upper entry layout one block lower: caption at y = 52,
			// box at y = 72 and unit label zeroAnglelab5 at (166, 80).
			this.zeroAngle0tex2.Location = new System.Drawing.Point(64, 72);
			this.zeroAngle0tex2.Multiline = true;
			this.zeroAngle0tex2.Size = new System.Drawing.Size(96, 20);
			this.zeroAngle0tex2.Text = "zeroAngle0tex2";
			this.zeroAngle0tex2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.zeroAngle0tex2.LostFocus += new System.EventHandler(this.zeroAngle0tex2_LostFocus);
			this.zeroAngle0tex2.GotFocus += new System.EventHandler(this.zeroAngle0tex2_GotFocus);

			this.zeroAnglelab5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglelab5.Location = new System.Drawing.Point(166, 80);
			this.zeroAnglelab5.Size = new System.Drawing.Size(15, 20);
			this.zeroAnglelab5.Text = "zeroAnglelab5";

			this.zeroAnglelab6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglelab6.Location = new System.Drawing.Point(166, 108);
			this.zeroAnglelab6.Size = new System.Drawing.Size(15, 20);
			this.zeroAnglelab6.Text = "zeroAnglelab6";

			this.zeroAnglebut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The command row again uses x = 60 * i for the i-th button, with zeroAnglebut1 at x =
			// 0.
			this.zeroAnglebut1.Location = new System.Drawing.Point(0, 172);
			this.zeroAnglebut1.Size = new System.Drawing.Size(60, 24);
			this.zeroAnglebut1.Text = "zeroAnglebut1";
			this.zeroAnglebut1.Click += new System.EventHandler(this.zeroAnglebut1_Click);

			this.zeroAnglebut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglebut2.Location = new System.Drawing.Point(60, 172);
			this.zeroAnglebut2.Size = new System.Drawing.Size(60, 24);
			this.zeroAnglebut2.Text = "zeroAnglebut2";
			this.zeroAnglebut2.Click += new System.EventHandler(this.zeroAnglebut2_Click);

			this.zeroAnglebut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglebut3.Location = new System.Drawing.Point(120, 172);
			this.zeroAnglebut3.Size = new System.Drawing.Size(60, 24);
			this.zeroAnglebut3.Text = "zeroAnglebut3";
			this.zeroAnglebut3.Click += new System.EventHandler(this.zeroAnglebut3_Click);

			this.zeroAnglebut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.zeroAnglebut4.Location = new System.Drawing.Point(180, 172);
			this.zeroAnglebut4.Size = new System.Drawing.Size(60, 24);
			this.zeroAnglebut4.Text = "zeroAnglebut4";
			this.zeroAnglebut4.Click += new System.EventHandler(this.zeroAnglebut4_Click);

			// None of the zero-angle controls overlap, so add order does not affect drawing.
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglelab7);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAngleReadbut5);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglelab4);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAngle100tex1);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAngle100lab1);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAngle0lab2);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglelab3);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAngle0tex2);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglelab5);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglelab6);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglebut1);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglebut2);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglebut3);
			this.pnlZeroSpanAngle.Controls.Add(this.zeroAnglebut4);
			this.pnlZeroSpanAngle.Location = new System.Drawing.Point(0, 64);
			this.pnlZeroSpanAngle.Size = new System.Drawing.Size(240, 196);
			this.pnlZeroSpanAngle.Visible = false;

			// Index 0 is the upper caption and 1 the lower caption. Indices 2 to 6 are
			// zeroAnglelab3 to zeroAnglelab7 in suffix order. For example, index 6 is the
			// right-aligned value label on the read row, and index 4 is the unit label beside the
			// lower entry box.
			zeroAngleLabel_ = new System.Windows.Forms.Label[]
			{
				this.zeroAngle100lab1,
				this.zeroAngle0lab2,
				this.zeroAnglelab3,
				this.zeroAnglelab4,
				this.zeroAnglelab5,
				this.zeroAnglelab6,
				this.zeroAnglelab7
			};

			// Index 0 is the upper entry box and 1 the lower one, the same order as the captions
			// at label indices 0 and 1.
			zeroAngleTextBox_ = new System.Windows.Forms.TextBox[]
			{
				this.zeroAngle100tex1,
				this.zeroAngle0tex2
			};
			zeroAngleButton_ = new System.Windows.Forms.Button[]
			{
				this.zeroAngleReadbut5
			};
			// Index i is zeroAnglebut(i+1) at x = 60 * i.
			zeroAngleCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.zeroAnglebut1,
				this.zeroAnglebut2,
				this.zeroAnglebut3,
				this.zeroAnglebut4
			};
		}

		//-- Add below 2003/07/16 0100
		private void operateDE()
		{
			// Automatic generation of DE objects //

			if (deLabel_ != null && deCombo_ != null && deButton_ != null && deCommandButton_ != null)
				return;

			// Automatic generation of DE objects //

			this.deSwitchbut5 = new System.Windows.Forms.Button();
			// operateDE builds pnlDE on first use and returns early once all four of its arrays
			// are set. The layout has a status line at y = 8, a wide switch button below it, a
			// heading at y = 72, three caption/combo rows and a command row at y = 168. That
			// command row ends at y = 192, four pixels above the panel bottom, whereas other
			// panels end theirs at 196.
			this.deFsModecombo1 = new System.Windows.Forms.ComboBox();
			this.deConfiglab1 = new System.Windows.Forms.Label();
			this.debut1 = new System.Windows.Forms.Button();
			this.debut4 = new System.Windows.Forms.Button();
			this.deFsModelab2 = new System.Windows.Forms.Label();
			this.deFormat3 = new System.Windows.Forms.Label();
			this.dePvType4 = new System.Windows.Forms.Label();
			this.deFormatcombo2 = new System.Windows.Forms.ComboBox();
			this.dePvTypecombo3 = new System.Windows.Forms.ComboBox();
			this.debut2 = new System.Windows.Forms.Button();
			this.debut3 = new System.Windows.Forms.Button();
			this.deDEANA5 = new System.Windows.Forms.Label();
			this.deCurrModeTitle = new System.Windows.Forms.Label();
			this.deCurrMode = new System.Windows.Forms.Label();

			this.deSwitchbut5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);;
			// deSwitchbut5 spans x = 80 to 232 at y = 32, under the mode display. It is the only
			// non-command button here, so it alone fills deButton_.
			this.deSwitchbut5.Location = new System.Drawing.Point(80, 32);
			this.deSwitchbut5.Size = new System.Drawing.Size(152, 24);
			this.deSwitchbut5.Text = "deSwitchbut5";
			this.deSwitchbut5.Click += new System.EventHandler(deSwitchbut5_Click);
			
			this.deFsModecombo1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The three combo boxes are stacked 24 pixels apart at y = 88, 112 and 136, all from x
			// = 96 to 232. Their captions at x = 4 sit 8 pixels lower (y = 96, 120, 144), so each
			// caption lines up with the lower part of its combo.
			this.deFsModecombo1.Location = new System.Drawing.Point(96, 88);
			this.deFsModecombo1.Size = new System.Drawing.Size(136, 21);
			// The handler names end in SelectedIndexChange without the d. The event is still
			// SelectedIndexChanged, and it is also raised when code sets the selection.
			this.deFsModecombo1.SelectedIndexChanged += new System.EventHandler(this.deFsModecombo1_SelectedIndexChange);

			this.deConfiglab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deConfiglab1.Location = new System.Drawing.Point(4, 72);
			this.deConfiglab1.Size = new System.Drawing.Size(212, 16);
			this.deConfiglab1.Text = "deConfiglab1";

			this.debut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// debut1 to debut4 sit at x = 0, 60, 120 and 180 on the row at y = 168. They are
			// configured in the order 1, 4, 2, 3, but the array at the end puts them in numeric
			// order.
			this.debut1.Location = new System.Drawing.Point(0, 168);
			this.debut1.Size = new System.Drawing.Size(60, 24);
			this.debut1.Text = "debut1";
			this.debut1.Click += new System.EventHandler(this.debut1_Click);

			this.debut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.debut4.Location = new System.Drawing.Point(180, 168);
			this.debut4.Size = new System.Drawing.Size(60, 24);
			this.debut4.Text = "debut4";
			this.debut4.Click += new System.EventHandler(this.debut4_Click);

			this.deFsModelab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deFsModelab2.Location = new System.Drawing.Point(4, 96);
			this.deFsModelab2.Size = new System.Drawing.Size(83, 16);
			this.deFsModelab2.Text = "deFsModelab2";

			this.deFormat3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deFormat3.Location = new System.Drawing.Point(4, 120);
			this.deFormat3.Size = new System.Drawing.Size(83, 16);
			this.deFormat3.Text = "deFormat3";

			this.dePvType4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.dePvType4.Location = new System.Drawing.Point(4, 144);
			this.dePvType4.Size = new System.Drawing.Size(83, 16);
			this.dePvType4.Text = "dePvType4";

			this.deCurrModeTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The top row holds three labels: deDEANA5 at x = 4, the fixed caption deCurrModeTitle
			// from x = 96 to 176, and deCurrMode from x = 181 to 237. deCurrMode starts with a
			// placeholder.
			this.deCurrModeTitle.Location = new System.Drawing.Point(96, 8);
			this.deCurrModeTitle.Size = new System.Drawing.Size(80, 16);
			this.deCurrModeTitle.Text = "Current Mode";

			this.deCurrMode.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deCurrMode.Location = new System.Drawing.Point(181, 8);
			this.deCurrMode.Size = new System.Drawing.Size(56, 16);
			this.deCurrMode.Text = "deCurrMode";

			this.deFormatcombo2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deFormatcombo2.Location = new System.Drawing.Point(96, 112);
			this.deFormatcombo2.Size = new System.Drawing.Size(136, 21);
			this.deFormatcombo2.SelectedIndexChanged += new System.EventHandler(this.deFormatcombo2_SelectedIndexChange);

			this.dePvTypecombo3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.dePvTypecombo3.Location = new System.Drawing.Point(96, 136);
			this.dePvTypecombo3.Size = new System.Drawing.Size(136, 21);
			this.dePvTypecombo3.SelectedIndexChanged += new System.EventHandler(this.dePvTypecombo3_SelectedIndexChange);

			this.debut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.debut2.Location = new System.Drawing.Point(60, 168);
			this.debut2.Size = new System.Drawing.Size(60, 24);
			this.debut2.Text = "debut2";
			this.debut2.Click += new System.EventHandler(this.debut2_Click);

			this.debut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.debut3.Location = new System.Drawing.Point(120, 168);
			this.debut3.Size = new System.Drawing.Size(60, 24);
			this.debut3.Text = "debut3";
			this.debut3.Click += new System.EventHandler(this.debut3_Click);

			this.deDEANA5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deDEANA5.Location = new System.Drawing.Point(4, 8);
			this.deDEANA5.Size = new System.Drawing.Size(68, 16);
			this.deDEANA5.Text = "deDEANA5";

			// The mode labels are added first, so they sit at the front of the z-order. No DE
			// controls overlap, so the order has no visible effect.
			this.pnlDE.Controls.Add(this.deCurrMode);
			this.pnlDE.Controls.Add(this.deCurrModeTitle);
			this.pnlDE.Controls.Add(this.deSwitchbut5);
			this.pnlDE.Controls.Add(this.deFsModecombo1);
			this.pnlDE.Controls.Add(this.deConfiglab1);
			this.pnlDE.Controls.Add(this.debut1);
			this.pnlDE.Controls.Add(this.debut4);
			this.pnlDE.Controls.Add(this.deFsModelab2);
			this.pnlDE.Controls.Add(this.deFormat3);
			this.pnlDE.Controls.Add(this.dePvType4);
			this.pnlDE.Controls.Add(this.deFormatcombo2);
			this.pnlDE.Controls.Add(this.dePvTypecombo3);
			this.pnlDE.Controls.Add(this.debut2);
			this.pnlDE.Controls.Add(this.debut3);
			this.pnlDE.Controls.Add(this.deDEANA5);
			this.pnlDE.Location = new System.Drawing.Point(0, 64);
			this.pnlDE.Size = new System.Drawing.Size(240, 196);
			this.pnlDE.Visible = false;
			
			// Index order: 0 heading, 1 to 3 the captions of the three combo rows top to bottom, 4
			// deDEANA5, 5 the Current Mode caption, and 6 the mode value. For example, deLabel_[6]
			// is the label at (181, 8).
			deLabel_ = new System.Windows.Forms.Label[]
			{
				this.deConfiglab1,
				this.deFsModelab2,
				this.deFormat3,
				this.dePvType4,
				this.deDEANA5,
				this.deCurrModeTitle,
				this.deCurrMode
			};

			// Index i is the combo on row i: 0 is deFsModecombo1 at y = 88, 1 is deFormatcombo2 at
			// y = 112, and 2 is dePvTypecombo3 at y = 136.
			deCombo_ = new System.Windows.Forms.ComboBox[]
			{
				this.deFsModecombo1,
				this.deFormatcombo2,
				this.dePvTypecombo3
			};

			deButton_ = new System.Windows.Forms.Button[]
			{
				this.deSwitchbut5
			};

			// Index i is debut(i+1) at x = 60 * i.
			deCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.debut1,
				this.debut2,
				this.debut3,
				this.debut4
			};
		}

		//-- Add above 2003/07/16 0100

		//-- Add below 2003/07/18 1300
		private void operateDummyInput()
		{
			// Automatic generation of DummyInput objects //

			if (dummyInputLabel_ != null && dummyInputButton_ != null && dummyInputModeTextBox_ != null && dummyInputCommandButton_ != null)
				return;

			// Automatic generation of DummyInput objects //

			this.dummySignal = new System.Windows.Forms.TextBox();
			// operateDummyInput builds pnlDummyInput on first use and returns early once its four
			// arrays are set. Two groups of controls share this one panel. The duInput group has
			// seven buttons in two columns, three read buttons and value labels. The outputMode
			// group has a caption, an entry box, unit text and three buttons. Both groups start
			// near (4, 8), so the two groups cover the same area. Unlike the earlier panels, every
			// control is added to the panel before its properties are set, which matters for
			// duInputlab2's ParentChanged subscription below.
			this.duInputbut1 = new System.Windows.Forms.Button();
			this.duInputbut2 = new System.Windows.Forms.Button();
			this.duInputbut3 = new System.Windows.Forms.Button();
			this.duInputbut4 = new System.Windows.Forms.Button();
			this.duInputbut5 = new System.Windows.Forms.Button();
			this.duInputbut7 = new System.Windows.Forms.Button();
			this.duInputbut6 = new System.Windows.Forms.Button();
			this.duInputReadbut8 = new System.Windows.Forms.Button();
			this.duInputbutBack10 = new System.Windows.Forms.Button();
			this.duInputbutBack11 = new System.Windows.Forms.Button();
			this.duInputReadbut12 = new System.Windows.Forms.Button();
			this.duInputlab2 = new System.Windows.Forms.Label();
			this.duInputlab3 = new System.Windows.Forms.Label();
			this.duInputlab4 = new System.Windows.Forms.Label();
			this.duInputReadbut9 = new System.Windows.Forms.Button();
			this.duInputlab5 = new System.Windows.Forms.Label();
			this.duInputlab9 = new System.Windows.Forms.Label();
			this.duInputlab8 = new System.Windows.Forms.Label();
			this.duInputlab1 = new System.Windows.Forms.Label();
			this.outPutModelab1 = new System.Windows.Forms.Label();
			this.outputModetex1 = new System.Windows.Forms.TextBox();
			this.outPutModelab2 = new System.Windows.Forms.Label();
			this.outputModebut1 = new System.Windows.Forms.Button();
			this.outputModebut2 = new System.Windows.Forms.Button();
			this.outputModebut3 = new System.Windows.Forms.Button();
			this.duInputlab6 = new System.Windows.Forms.Label();
			this.duInputlab7 = new System.Windows.Forms.Label();
			this.duInputlab10 = new System.Windows.Forms.Label();

			// Controls that are already parented take later property changes immediately, so
			// setting Location, Size and Text after Add gives the same result as setting them
			// before. Add order still decides z-order: where these controls overlap, the one added
			// earlier is drawn in front.
			this.pnlDummyInput.Controls.Add(this.dummySignal);
			this.pnlDummyInput.Controls.Add(this.duInputbut1);
			this.pnlDummyInput.Controls.Add(this.duInputbut2);
			this.pnlDummyInput.Controls.Add(this.duInputbut3);
			this.pnlDummyInput.Controls.Add(this.duInputbut4);
			this.pnlDummyInput.Controls.Add(this.duInputbut5);
			this.pnlDummyInput.Controls.Add(this.duInputbut7);
			this.pnlDummyInput.Controls.Add(this.duInputbut6);
			this.pnlDummyInput.Controls.Add(this.duInputReadbut8);
			this.pnlDummyInput.Controls.Add(this.duInputbutBack10);
			this.pnlDummyInput.Controls.Add(this.duInputbutBack11);
			this.pnlDummyInput.Controls.Add(this.duInputReadbut12);
			this.pnlDummyInput.Controls.Add(this.duInputlab2);
			this.pnlDummyInput.Controls.Add(this.duInputlab3);
			this.pnlDummyInput.Controls.Add(this.duInputlab4);
			this.pnlDummyInput.Controls.Add(this.duInputReadbut9);
			this.pnlDummyInput.Controls.Add(this.duInputlab5);
			this.pnlDummyInput.Controls.Add(this.duInputlab9);
			this.pnlDummyInput.Controls.Add(this.duInputlab8);
			this.pnlDummyInput.Controls.Add(this.duInputlab1);
			this.pnlDummyInput.Controls.Add(this.outPutModelab1);
			this.pnlDummyInput.Controls.Add(this.outputModetex1);
			this.pnlDummyInput.Controls.Add(this.outPutModelab2);
			this.pnlDummyInput.Controls.Add(this.outputModebut1);
			this.pnlDummyInput.Controls.Add(this.outputModebut2);
			this.pnlDummyInput.Controls.Add(this.outputModebut3);
			this.pnlDummyInput.Controls.Add(this.duInputlab6);
			this.pnlDummyInput.Controls.Add(this.duInputlab7);
			this.pnlDummyInput.Controls.Add(this.duInputlab10);
			this.pnlDummyInput.Location = new System.Drawing.Point(0, 64);
			this.pnlDummyInput.Size = new System.Drawing.Size(240, 196);
			this.pnlDummyInput.Visible = false;

			// dummySignal is hidden, zero pixels wide and placed at y = 300, below the 196-pixel
			// panel. It can never be seen, but it is still a focusable control with a GotFocus
			// handler.
			this.dummySignal.Location = new System.Drawing.Point(0, 300);
			this.dummySignal.Visible = false;
			this.dummySignal.Size = new System.Drawing.Size(0, 19);
			this.dummySignal.Text = "";
			this.dummySignal.GotFocus += new EventHandler(dummySignal_GotFocus);

			this.duInputbut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The left column buttons duInputbut1 to duInputbut5 are 110x18 at x = 4, on rows y =
			// 8, 30, 53, 75 and 98 (22 or 23 pixels apart). duInputbut6 and duInputbut7 form a
			// short right column at x = 126 on the last two of those rows.
			this.duInputbut1.Location = new System.Drawing.Point(4, 8);
			this.duInputbut1.Size = new System.Drawing.Size(110, 18);
			this.duInputbut1.Text = "duInputbut1";
			this.duInputbut1.Click += new System.EventHandler(this.duInputbut1_Click);

			this.duInputbut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut2.Location = new System.Drawing.Point(4, 30);
			this.duInputbut2.Size = new System.Drawing.Size(110, 18);
			this.duInputbut2.Text = "duInputbut2";
			this.duInputbut2.Click += new System.EventHandler(this.duInputbut2_Click);

			this.duInputbut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut3.Location = new System.Drawing.Point(4, 53);
			this.duInputbut3.Size = new System.Drawing.Size(110, 18);
			this.duInputbut3.Text = "duInputbut3";
			this.duInputbut3.Click += new System.EventHandler(this.duInputbut3_Click);

			this.duInputbut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut4.Location = new System.Drawing.Point(4, 75);
			this.duInputbut4.Size = new System.Drawing.Size(110, 18);
			this.duInputbut4.Text = "duInputbut4";
			this.duInputbut4.Click += new System.EventHandler(this.duInputbut4_Click);

			this.duInputbut5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut5.Location = new System.Drawing.Point(4, 98);
			this.duInputbut5.Size = new System.Drawing.Size(110, 18);
			this.duInputbut5.Text = "duInputbut5";
			this.duInputbut5.Click += new System.EventHandler(this.duInputbut5_Click);

			this.duInputbut7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut7.Location = new System.Drawing.Point(126, 98);
			this.duInputbut7.Size = new System.Drawing.Size(110, 18);
			this.duInputbut7.Text = "duInputbut7";
			this.duInputbut7.Click += new System.EventHandler(this.duInputbut7_Click);

			this.duInputbut6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbut6.Location = new System.Drawing.Point(126, 75);
			this.duInputbut6.Size = new System.Drawing.Size(110, 18);
			this.duInputbut6.Text = "duInputbut6";
			this.duInputbut6.Click += new System.EventHandler(this.duInputbut6_Click);

			this.duInputReadbut8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The read buttons are all 48 wide at x = 187. duInputReadbut8 covers y = 120 to 138
			// and duInputReadbut9 covers 144 to 162. duInputReadbut12, 40 high from y = 125, spans
			// the band that the other two cover together.
			this.duInputReadbut8.Location = new System.Drawing.Point(187, 120);
			this.duInputReadbut8.Size = new System.Drawing.Size(48, 18);
			this.duInputReadbut8.Text = "duInputReadbut8";
			this.duInputReadbut8.Click += new System.EventHandler(this.duInputReadbut8_Click);

			this.duInputbutBack10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// duInputbutBack10 and duInputbutBack11 take the first two slots of the command row (x
			// = 0 and 60). outputModebut3, configured below, is also placed at x = 0, y = 172.
			this.duInputbutBack10.Location = new System.Drawing.Point(0, 172);
			this.duInputbutBack10.Size = new System.Drawing.Size(60, 24);
			this.duInputbutBack10.Text = "duInputbutBack10";
			this.duInputbutBack10.Click += new System.EventHandler(this.duInputbutBack10_Click);

			this.duInputbutBack11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputbutBack11.Location = new System.Drawing.Point(60, 172);
			this.duInputbutBack11.Size = new System.Drawing.Size(60, 24);
			this.duInputbutBack11.Text = "duInputbutBack11";
			this.duInputbutBack11.Click += new System.EventHandler(this.duInputbutBack11_Click);

			this.duInputReadbut12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputReadbut12.Location = new System.Drawing.Point(187, 125);
			this.duInputReadbut12.Size = new System.Drawing.Size(48, 40);
			this.duInputReadbut12.Text = "duInputReadbut12";
			this.duInputReadbut12.Click += new System.EventHandler(this.duInputReadbut12_Click);

			this.duInputlab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab2.Location = new System.Drawing.Point(120, 32);
			this.duInputlab2.Size = new System.Drawing.Size(72, 18);
			this.duInputlab2.Text = "duInputlab2";
			this.duInputlab2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// The handler is attached after the label was already added to pnlDummyInput, so that
			// Add does not raise ParentChanged during this build. The handler runs only on a later
			// change of parent.
			this.duInputlab2.ParentChanged += new System.EventHandler(this.duInputlab2_ParentChanged);

			this.duInputlab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab3.Location = new System.Drawing.Point(200, 32);
			this.duInputlab3.Size = new System.Drawing.Size(16, 18);
			this.duInputlab3.Text = "duInputlab3";

			this.duInputlab4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The lower area forms two value rows. Captions duInputlab4 and duInputlab5 are at x =
			// 4. Right-aligned values duInputlab6 and duInputlab7 run from x = 88 to 157. Small
			// labels duInputlab8 and duInputlab9 are at x = 166. The read buttons at x = 187 sit
			// beside them.
			this.duInputlab4.Location = new System.Drawing.Point(4, 128);
			this.duInputlab4.Size = new System.Drawing.Size(84, 18);
			this.duInputlab4.Text = "duInputlab4";

			this.duInputReadbut9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputReadbut9.Location = new System.Drawing.Point(187, 144);
			this.duInputReadbut9.Size = new System.Drawing.Size(48, 18);
			this.duInputReadbut9.Text = "duInputReadbut9";
			this.duInputReadbut9.Click += new System.EventHandler(this.duInputReadbut9_Click);

			this.duInputlab5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab5.Location = new System.Drawing.Point(4, 150);
			this.duInputlab5.Size = new System.Drawing.Size(84, 18);
			this.duInputlab5.Text = "duInputlab5";

			this.duInputlab9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab9.Location = new System.Drawing.Point(166, 152);
			this.duInputlab9.Size = new System.Drawing.Size(16, 18);
			this.duInputlab9.Text = "duInputlab9";

			this.duInputlab8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab8.Location = new System.Drawing.Point(166, 128);
			this.duInputlab8.Size = new System.Drawing.Size(16, 18);
			this.duInputlab8.Text = "duInputlab8";

			this.duInputlab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// duInputlab1 sits beside the first left-column button at (120, 10). duInputlab2
			// (right-aligned, 72 wide) and duInputlab3 (16 wide at x = 200) pair up on the next
			// row at y = 32.
			this.duInputlab1.Location = new System.Drawing.Point(120, 10);
			this.duInputlab1.Size = new System.Drawing.Size(110, 18);
			this.duInputlab1.Text = "duInputlab1";

			this.duInputlab10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab10.Location = new System.Drawing.Point(64, 80);
			// duInputlab10 is a hidden 1x1 label with no text. It still occupies the last slot of
			// dummyInputLabel_.
			this.duInputlab10.Size = new System.Drawing.Size(1, 1);
			this.duInputlab10.Visible = false;
			
			this.outPutModelab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// outPutModelab1 is placed at (4, 8), the same point as duInputbut1, so the
			// output-mode group lies over the top of the duInput group.
			this.outPutModelab1.Location = new System.Drawing.Point(4, 8);
			this.outPutModelab1.Size = new System.Drawing.Size(60, 24);
			this.outPutModelab1.Text = "outPutModelab1";

			this.outputModetex1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The entry box spans x = 69 to 149 at y = 8 to 32. Like the other numeric entries in
			// this class, it is multiline and right-aligned and reports focus gain and loss to
			// handlers.
			this.outputModetex1.Location = new System.Drawing.Point(69, 8);
			this.outputModetex1.Multiline = true;
			this.outputModetex1.Size = new System.Drawing.Size(80, 24);
			this.outputModetex1.Text = "outputModetex1";
			this.outputModetex1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.outputModetex1.LostFocus += new System.EventHandler(this.outputModetex1_LostFocus);
			this.outputModetex1.GotFocus += new System.EventHandler(this.outputModetex1_GotFocus);
			
			
			this.outPutModelab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.outPutModelab2.Location = new System.Drawing.Point(155, 12);
			this.outPutModelab2.Size = new System.Drawing.Size(25, 20);
			this.outPutModelab2.Text = "outPutModelab1";

			this.outputModebut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The two output-mode buttons are 80 wide at y = 40: outputModebut1 spans x = 69 to
			// 149 (under the entry box) and outputModebut2 spans x = 155 to 235.
			this.outputModebut1.Location = new System.Drawing.Point(69, 40);
			this.outputModebut1.Size = new System.Drawing.Size(80, 24);
			this.outputModebut1.Text = "outputModebut1";
			this.outputModebut1.Click += new System.EventHandler(this.outputModebut1_Click);
			
			this.outputModebut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.outputModebut2.Location = new System.Drawing.Point(155, 40);
			this.outputModebut2.Size = new System.Drawing.Size(80, 24);
			this.outputModebut2.Text = "outputModebut2";
			this.outputModebut2.Click += new System.EventHandler(this.outputModebut2_Click);

			this.outputModebut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// No Size is set for outputModebut3, so it keeps the Button default size while sharing
			// its location with duInputbutBack10.
			this.outputModebut3.Location = new System.Drawing.Point(0, 172);
			this.outputModebut3.Text = "outputModebut3";
			this.outputModebut3.Click += new System.EventHandler(this.outputModebut3_Click);

			this.duInputlab6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab6.Location = new System.Drawing.Point(88, 128);
			this.duInputlab6.Size = new System.Drawing.Size(69, 18);
			this.duInputlab6.Text = "duInputlab6";
			this.duInputlab6.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.duInputlab7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.duInputlab7.Location = new System.Drawing.Point(88, 152);
			this.duInputlab7.Size = new System.Drawing.Size(69, 18);
			this.duInputlab7.Text = "duInputlab7";
			this.duInputlab7.TextAlign = System.Drawing.ContentAlignment.TopRight;

			// Indices 0 to 8 hold duInputlab1 to duInputlab9 in order, 9 and 10 the output-mode
			// labels, and 11 the hidden 1x1 label. For example, dummyInputLabel_[5] is
			// duInputlab6, the upper right-aligned value at (88, 128).
			dummyInputLabel_ = new System.Windows.Forms.Label[]
			{
				this.duInputlab1,
				this.duInputlab2,
				this.duInputlab3,
				this.duInputlab4,
				this.duInputlab5,
				this.duInputlab6,
				this.duInputlab7,
				this.duInputlab8,
				this.duInputlab9,
				this.outPutModelab1,
				this.outPutModelab2,
				this.duInputlab10
			};

			// Indices 0 to 6 are duInputbut1 to duInputbut7, 7 and 8 are duInputReadbut8 and
			// duInputReadbut9, 9 and 10 the output-mode buttons, and 11 duInputReadbut12. The
			// numbers in the names stop matching the index from index 9 on.
			dummyInputButton_ = new System.Windows.Forms.Button[]
			{
				this.duInputbut1,
				this.duInputbut2,
				this.duInputbut3,
				this.duInputbut4,
				this.duInputbut5,
				this.duInputbut6,
				this.duInputbut7,
				this.duInputReadbut8,
				this.duInputReadbut9,
				outputModebut1,
				outputModebut2,
				this.duInputReadbut12
			};

			// The output-mode entry box is the only text box in this panel's arrays. dummySignal
			// is not listed in any of them.
			dummyInputModeTextBox_ = new System.Windows.Forms.TextBox[]
			{
				this.outputModetex1
			};

			// Index order here is not name order: 0 is duInputbutBack10, 1 is outputModebut3 and 2
			// is duInputbutBack11. Index 0 and 1 are the two controls at x = 0, y = 172 in the
			// command row.
			dummyInputCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.duInputbutBack10,
				outputModebut3,
				this.duInputbutBack11
			};
		}

		//-- Add below 2003/07/18 1300
		private void operateAutoSetup()
		{
			// Automatic generation of AutoSetup objects //

			if (autoSetupLabel_ != null && autoSetupButton_ != null && autoSetupCommandButton_ != null)
				return;

			// Automatic generation of AutoSetup objects //

			//--->V01.19 btComAT1 -> btnComAT1、btnsAT1 -> btnAT1、lblAT2 -> lblAT1 
			this.btnComAT1 = new System.Windows.Forms.Button();
			// operateAutoSetup builds pnlAutoSetup on first use and stops early once its label,
			// button and command-button arrays exist. It has two centred action buttons with a
			// centred label between them, and a command row of only two buttons, at the left and
			// right slots (x = 0 and 180). That row sits at y = 171, one pixel higher than on most
			// panels.
			this.btnComAT2 = new System.Windows.Forms.Button();
			this.btnAT2 = new System.Windows.Forms.Button();
			this.lblAT1 = new System.Windows.Forms.Label();
			this.btnAT1 = new System.Windows.Forms.Button();

			this.btnComAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComAT1.Location = new System.Drawing.Point(0, 171);
			this.btnComAT1.Size = new System.Drawing.Size(60, 24);
			this.btnComAT1.Click += new System.EventHandler(this.btnComAT1_Click);

			this.btnComAT2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComAT2.Location = new System.Drawing.Point(180, 171);
			this.btnComAT2.Size = new System.Drawing.Size(60, 24);
			this.btnComAT2.Click += new System.EventHandler(this.btnComAT2_Click);

			this.btnAT2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnAT2.Location = new System.Drawing.Point(41, 126);
			// btnAT2 spans x = 41 to 201 at y = 126 to 150, below the label. btnAT1, set further
			// down, has the same width but is 48 high, at y = 12 to 60.
			this.btnAT2.Size = new System.Drawing.Size(160, 24);
			this.btnAT2.Click += new System.EventHandler(this.btnAT2_Click);

			this.lblAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblAT1.Location = new System.Drawing.Point(33, 89);
			this.lblAT1.Size = new System.Drawing.Size(179, 30);
			// lblAT1 is 179 wide from x = 33, and its text is centred at the top. Centred text
			// keeps a message of any length under the middle of the two 160-wide buttons.
			this.lblAT1.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.btnAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnAT1.Location = new System.Drawing.Point(41, 12);
			this.btnAT1.Size = new System.Drawing.Size(160, 48);
			this.btnAT1.Click += new System.EventHandler(this.btnAT1_Click);

			// All five controls are separate on screen, so add order has no visible effect.
			this.pnlAutoSetup.Controls.Add(this.btnComAT1);
			this.pnlAutoSetup.Controls.Add(this.btnComAT2);
			this.pnlAutoSetup.Controls.Add(this.btnAT2);
			this.pnlAutoSetup.Controls.Add(this.lblAT1);
			this.pnlAutoSetup.Controls.Add(this.btnAT1);
			//---<<<V01.19
			this.pnlAutoSetup.Location = new System.Drawing.Point(0, 64);
			this.pnlAutoSetup.Size = new System.Drawing.Size(240, 196);
			this.pnlAutoSetup.Visible = false;

			autoSetupLabel_ = new System.Windows.Forms.Label[]
			{
				this.lblAT1
			};
			
			// Index 0 is the upper, taller btnAT1 and index 1 is btnAT2 below the label.
			autoSetupButton_ = new System.Windows.Forms.Button[]
			{
				this.btnAT1,
				this.btnAT2
			};

			// Index 0 is the left command button at x = 0 and index 1 the right one at x = 180.
			// There are no middle slots, so code that assumes four command buttons per panel would
			// go out of range here.
			autoSetupCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnComAT1,
				this.btnComAT2
			};
		}

		/// <summary>
		/// Builds pnlAutoSetupDisaplay on first use. The guard needs both the label and
		/// command-button arrays. It lays out seven rows of three labels (a left caption, a
		/// right-aligned middle value and a short right label) plus left and right command buttons.
		/// Here the arrays are filled before the controls are added to the panel. None of these
		/// labels gets a Text, so they start empty.
		/// </summary>
		private void operateAutoSetupDisplay()
		{

			// Automatic generation of AutoSetupDisplay objects //

			if (autoSetupDisplayLabel_ != null && autoSetupDisplayCommandButton_ != null)
				return;

			// Automatic generation of AutoSetupDisplay objects //

			this.lblleftAT1 = new System.Windows.Forms.Label();
			// Twenty-one labels and two buttons are created first, because the property blocks
			// below set them in an order that does not match their creation order.
			this.lblleftAT2 = new System.Windows.Forms.Label();
			this.lblleftAT3 = new System.Windows.Forms.Label();
			this.lblleftAT4 = new System.Windows.Forms.Label();
			this.lblleftAT5 = new System.Windows.Forms.Label();
			this.lblleftAT6 = new System.Windows.Forms.Label();
			this.lblleftAT7 = new System.Windows.Forms.Label();
			this.lblMidAT1 = new System.Windows.Forms.Label();
			this.lblMidAT2 = new System.Windows.Forms.Label();
			this.lblMidAT3 = new System.Windows.Forms.Label();
			this.lblMidAT4 = new System.Windows.Forms.Label();
			this.lblMidAT5 = new System.Windows.Forms.Label();
			this.lblMidAT6 = new System.Windows.Forms.Label();
			this.lblMidAT7 = new System.Windows.Forms.Label();
			this.lblRightAT1 = new System.Windows.Forms.Label();
			this.lblRightAT2 = new System.Windows.Forms.Label();
			this.lblRightAT3 = new System.Windows.Forms.Label();
			this.lblRightAT4 = new System.Windows.Forms.Label();
			this.lblRightAT5 = new System.Windows.Forms.Label();
			this.lblRightAT6 = new System.Windows.Forms.Label();
			this.lblRightAT7 = new System.Windows.Forms.Label();
			this.btnATDis1 = new System.Windows.Forms.Button();
			this.btnATDis2 = new System.Windows.Forms.Button();

			this.btnATDis2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// btnATDis2 takes the right slot (x = 180) and btnATDis1 the left slot (x = 0) of the
			// command row. The middle 120 pixels stay empty.
			this.btnATDis2.Location = new System.Drawing.Point(180, 172);
			this.btnATDis2.Size = new System.Drawing.Size(60, 24);
			this.btnATDis2.Click += new System.EventHandler(this.btnATDis2_Click);

			this.btnATDis1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnATDis1.Location = new System.Drawing.Point(0, 172);
			this.btnATDis1.Size = new System.Drawing.Size(60, 24);
			this.btnATDis1.Click += new System.EventHandler(this.btnATDis1_Click);

			this.lblRightAT7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// Row r (1 to 7) sits at y = 8 + 24 * (r - 1). Row 7 therefore lands at 8 + 144 = 152
			// and ends at 168, just above the command row at 172. In every row the left label
			// spans x = 0 to 136, the middle label 144 to 200 (right-aligned) and the right label
			// 208 to 240.
			this.lblRightAT7.Location = new System.Drawing.Point(208, 152);
			this.lblRightAT7.Size = new System.Drawing.Size(32, 16);

			this.lblMidAT7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT7.Location = new System.Drawing.Point(144, 152);
			this.lblMidAT7.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.lblleftAT7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT7.Location = new System.Drawing.Point(0, 152);
			this.lblleftAT7.Size = new System.Drawing.Size(136, 16);

			this.lblRightAT6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblRightAT6.Location = new System.Drawing.Point(208, 128);
			this.lblRightAT6.Size = new System.Drawing.Size(32, 16);

			this.lblMidAT6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT6.Location = new System.Drawing.Point(144, 128);
			this.lblMidAT6.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.lblleftAT6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT6.Location = new System.Drawing.Point(0, 128);
			this.lblleftAT6.Size = new System.Drawing.Size(136, 16);

			this.lblRightAT5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblRightAT5.Location = new System.Drawing.Point(208, 104);
			this.lblRightAT5.Size = new System.Drawing.Size(32, 16);

			this.lblMidAT5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT5.Location = new System.Drawing.Point(144, 104);
			this.lblMidAT5.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT5.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.lblleftAT5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT5.Location = new System.Drawing.Point(0, 104);
			this.lblleftAT5.Size = new System.Drawing.Size(136, 16);
			
			this.lblMidAT4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT4.Location = new System.Drawing.Point(144, 80);
			this.lblMidAT4.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.lblleftAT4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT4.Location = new System.Drawing.Point(0, 80);
			this.lblleftAT4.Size = new System.Drawing.Size(136, 16);

			this.lblRightAT3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblRightAT3.Location = new System.Drawing.Point(208, 56);
			this.lblRightAT3.Size = new System.Drawing.Size(32, 16);

			this.lblMidAT3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// Row 3's middle label is wider than the others: it starts at x = 133 and is 66 wide,
			// so it still ends at 199, next to the 200 of the other rows. Its right-aligned text
			// therefore lines up with them, and it overlaps the left label's last 3 pixels.
			this.lblMidAT3.Location = new System.Drawing.Point(133, 56);
			this.lblMidAT3.Size = new System.Drawing.Size(66, 16);
			this.lblMidAT3.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.lblleftAT3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT3.Location = new System.Drawing.Point(0, 56);
			this.lblleftAT3.Size = new System.Drawing.Size(136, 16);
			
			this.lblRightAT2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblRightAT2.Location = new System.Drawing.Point(208, 32);
			this.lblRightAT2.Size = new System.Drawing.Size(32, 16);
			
			this.lblMidAT2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT2.Location = new System.Drawing.Point(144, 32);
			this.lblMidAT2.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.lblleftAT2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT2.Location = new System.Drawing.Point(0, 32);
			this.lblleftAT2.Size = new System.Drawing.Size(136, 16);

			this.lblRightAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblRightAT1.Location = new System.Drawing.Point(208, 8);
			this.lblRightAT1.Size = new System.Drawing.Size(32, 16);
			
			this.lblMidAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblMidAT1.Location = new System.Drawing.Point(144, 8);
			this.lblMidAT1.Size = new System.Drawing.Size(56, 16);
			this.lblMidAT1.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.lblleftAT1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.lblleftAT1.Location = new System.Drawing.Point(0, 8);
			this.lblleftAT1.Size = new System.Drawing.Size(136, 16);

			this.lblRightAT4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// lblRightAT4 is configured last, out of row order, but its position follows the same
			// formula: row 4 is y = 8 + 24 * 3 = 80.
			this.lblRightAT4.Location = new System.Drawing.Point(208, 80);
			this.lblRightAT4.Size = new System.Drawing.Size(32, 16);

			// The array is column-major: index = 7 * column + (row - 1), with column 0 left, 1
			// middle and 2 right. For example, lblMidAT3 is 7 * 1 + 2 = 9, and lblRightAT7 is 7 *
			// 2 + 6 = 20, the last element.
			autoSetupDisplayLabel_ = new System.Windows.Forms.Label[]
			{
				this.lblleftAT1,
				this.lblleftAT2,
				this.lblleftAT3,
				this.lblleftAT4,
				this.lblleftAT5,
				this.lblleftAT6,
				this.lblleftAT7,
				this.lblMidAT1,
				this.lblMidAT2,
				this.lblMidAT3,
				this.lblMidAT4,
				this.lblMidAT5,
				this.lblMidAT6,
				this.lblMidAT7,
				this.lblRightAT1,
				this.lblRightAT2,
				this.lblRightAT3,
				this.lblRightAT4,
				this.lblRightAT5,
				this.lblRightAT6,
				this.lblRightAT7
			};

			// Index 0 is the left button and index 1 the right button, as on the auto setup panel.
			autoSetupDisplayCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnATDis1,
				this.btnATDis2
			};

			// The add order is close to reverse row order, with lblRightAT4 added last. No
			// controls overlap, so drawing does not depend on it.
			this.pnlAutoSetupDisaplay.Controls.Add(this.btnATDis2);
			this.pnlAutoSetupDisaplay.Controls.Add(this.btnATDis1);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT7);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT7);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT7);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT6);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT6);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT6);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT5);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT5);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT5);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT4);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT4);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT3);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT3);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT3);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT2);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT2);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT2);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT1);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblMidAT1);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblleftAT1);
			this.pnlAutoSetupDisaplay.Controls.Add(this.lblRightAT4);
			this.pnlAutoSetupDisaplay.Location = new System.Drawing.Point(0, 64);
			this.pnlAutoSetupDisaplay.Size = new System.Drawing.Size(240, 196);
			this.pnlAutoSetupDisaplay.Visible = false;
		}

		/// <summary>
		/// Builds pnlSummary on first use. The guard needs the label, button and command-button
		/// arrays. Three rows of labels sit at y = 8, 32 and 56, with a hidden, centred graph
		/// button below them and one command button at the left. Only suBtnCmd1 gets an explicit
		/// Font. The labels and suBtnGraph set none, so they take the panel's font, because Font is
		/// an ambient property in Windows Forms. Controls are parented before they are configured,
		/// as on the dummy input panel.
		/// </summary>
		private void operateSummary()
		{
			// Automatic generation of Summary objects //

			if (summaryLabel_ != null && summaryButton_ != null && summaryCommandButton_ != null)
				return;

			// Automatic generation of Summary objects //

			//--->V01.19 suComAT1 -> suBtnCmd1、suBtnAT2 -> suBtnGraph
			this.sulblRight1 = new System.Windows.Forms.Label();
			// The labels are named by column and row (Left, Mid, Right and 0 to 2). The right
			// column has no row 0.
			this.sulblRight2 = new System.Windows.Forms.Label();
			this.sulblMid2 = new System.Windows.Forms.Label();
			this.sulblMid1 = new System.Windows.Forms.Label();
			this.sulblMid0 = new System.Windows.Forms.Label();
			this.sulblLeft2 = new System.Windows.Forms.Label();
			this.sulblLeft1 = new System.Windows.Forms.Label();
			this.sulblLeft0 = new System.Windows.Forms.Label();
			this.suBtnGraph = new System.Windows.Forms.Button();
			this.suBtnCmd1 = new System.Windows.Forms.Button();

			this.pnlSummary.Controls.Add(this.sulblRight1);
			this.pnlSummary.Controls.Add(this.sulblRight2);
			this.pnlSummary.Controls.Add(this.sulblMid2);
			this.pnlSummary.Controls.Add(this.sulblMid1);
			this.pnlSummary.Controls.Add(this.sulblMid0);
			this.pnlSummary.Controls.Add(this.sulblLeft2);
			this.pnlSummary.Controls.Add(this.sulblLeft1);
			this.pnlSummary.Controls.Add(this.sulblLeft0);
			this.pnlSummary.Controls.Add(this.suBtnGraph);
			this.pnlSummary.Controls.Add(this.suBtnCmd1);
			//---<<<V01.19
			this.pnlSummary.Location = new System.Drawing.Point(0, 64);
			this.pnlSummary.Size = new System.Drawing.Size(240, 196);
			this.pnlSummary.Visible = false;

			// The right column spans x = 171 to 219 on rows y = 32 and 56. The middle column
			// starts at x = 114 on those rows, while sulblMid0 on the top row starts at x = 125
			// and stretches to 237.
			this.sulblRight1.Location = new System.Drawing.Point(171, 32);
			this.sulblRight1.Size = new System.Drawing.Size(48, 16);
			this.sulblRight1.Text = "label5";
			
			this.sulblRight2.Location = new System.Drawing.Point(171, 56);
			this.sulblRight2.Size = new System.Drawing.Size(48, 16);
			this.sulblRight2.Text = "label4";

			this.sulblMid2.Location = new System.Drawing.Point(114, 56);
			this.sulblMid2.Size = new System.Drawing.Size(50, 16);
			this.sulblMid2.Text = "label1";

			this.sulblMid1.Location = new System.Drawing.Point(114, 32);
			this.sulblMid1.Size = new System.Drawing.Size(50, 16);
			this.sulblMid1.Text = "label1";

			this.sulblMid0.Location = new System.Drawing.Point(125, 8);
			this.sulblMid0.Size = new System.Drawing.Size(112, 16);
			this.sulblMid0.Text = "label1";

			// The left labels all start at x = 0, but their widths differ by row: 80 at y = 8, 96
			// at y = 32 and 104 at y = 56. Each still ends before the middle column at x = 114 or
			// 125.
			this.sulblLeft2.Location = new System.Drawing.Point(0, 56);
			this.sulblLeft2.Size = new System.Drawing.Size(104, 16);
			this.sulblLeft2.Text = "label1";

			this.sulblLeft1.Location = new System.Drawing.Point(0, 32);
			this.sulblLeft1.Size = new System.Drawing.Size(96, 16);
			this.sulblLeft1.Text = "label1";

			this.sulblLeft0.Location = new System.Drawing.Point(0, 8);
			this.sulblLeft0.Size = new System.Drawing.Size(80, 16);
			this.sulblLeft0.Text = "label1";

			// suBtnGraph is 136 wide at x = 52, so (240 - 136) / 2 = 52 centres it. It spans y =
			// 100 to 152, clear of the label rows and of the command row, and it starts hidden.
			this.suBtnGraph.Location = new System.Drawing.Point(52, 100);
			this.suBtnGraph.Size = new System.Drawing.Size(136, 52);
			this.suBtnGraph.Text = "show Graph";
			this.suBtnGraph.Visible = false;		
			this.suBtnGraph.Click += new System.EventHandler(this.suBtnGraph_Click);
		
			this.suBtnCmd1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// suBtnCmd1 is the only command button on this panel and takes the left slot at x = 0.
			this.suBtnCmd1.Location = new System.Drawing.Point(0, 172);
			this.suBtnCmd1.Size = new System.Drawing.Size(60, 24);
			this.suBtnCmd1.Click += new System.EventHandler(this.suBtnCmd1_Click);

			// Index order runs by column, then by row: 0 to 2 the left column (rows 0 to 2), 3 to
			// 5 the middle column, and 6 and 7 the right column's rows 1 and 2. For example,
			// summaryLabel_[4] is sulblMid1 at (114, 32).
			summaryLabel_ = new System.Windows.Forms.Label[]
			{
				this.sulblLeft0,
				this.sulblLeft1,
				this.sulblLeft2,
				this.sulblMid0,
				this.sulblMid1,
				this.sulblMid2,
				this.sulblRight1,
				this.sulblRight2
			};

			// summaryButton_ and summaryCommandButton_ each hold one button, so only index 0 is
			// valid in either.
			summaryButton_ = new System.Windows.Forms.Button[]
			{
				this.suBtnGraph
			};

			summaryCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.suBtnCmd1
			};
		}

		/// <summary>
		/// Builds pnlSummaryGraph on first use. It guards on summaryGraphButton_ alone, the only
		/// array this method assigns. The panel holds a picture box filling the area above the
		/// buttons, plus two hidden buttons at the bottom right. suPicGraph is reached only through
		/// its field, because no array lists it.
		/// </summary>
		private void operateSummaryGraph()
		{
			// Automatic generation of SummaryGraph objects //

			if (summaryGraphButton_ != null)
				return;

			// Automatic generation of SummaryGraph objects //

			this.suPicGraph = new System.Windows.Forms.PictureBox();
			// The two buttons are created after the picture box, and all three exist before they
			// are added to the panel just below.
			this.suBtnUpdate = new System.Windows.Forms.Button();
			this.suBtnExit = new System.Windows.Forms.Button();

			//--->V01.19 suBtnGraph -> suPicGraph
			this.pnlSummaryGraph.Controls.Add(this.suPicGraph);
			//---<<<V01.19
			this.pnlSummaryGraph.Controls.Add(this.suBtnUpdate);
			// suPicGraph is added first, so it is at the front of the z-order. It ends at y = 168
			// and the buttons start at 170, so they do not overlap it.
			this.pnlSummaryGraph.Controls.Add(this.suBtnExit);
			this.pnlSummaryGraph.Location = new System.Drawing.Point(0, 64);
			this.pnlSummaryGraph.Size = new System.Drawing.Size(240, 196);
			this.pnlSummaryGraph.Visible = false;
			//--->V01.19 suBtnGraph -> suPicGraph
			this.suPicGraph.Size = new System.Drawing.Size(240, 168);
			//---<<<V01.19
			this.suBtnUpdate.Location = new System.Drawing.Point(64, 170);
			this.suBtnUpdate.Size = new System.Drawing.Size(80, 24);
			this.suBtnUpdate.Text = "入力値更新";
			// Both buttons start hidden and stay so until other code sets Visible.
			this.suBtnUpdate.Visible = false;		
			this.suBtnUpdate.Click += new System.EventHandler(this.suBtnUpdate_Click);
		
			this.suBtnExit.Location = new System.Drawing.Point(152, 170);
			this.suBtnExit.Size = new System.Drawing.Size(80, 24);
			this.suBtnExit.Text = "グラフ終了";
			this.suBtnExit.Visible = false;		
			this.suBtnExit.Click += new System.EventHandler(this.suBtnExit_Click);

			// Index 0 is suBtnUpdate (left) and index 1 is suBtnExit (right).
			summaryGraphButton_ = new System.Windows.Forms.Button[]
			{
				this.suBtnUpdate,
				this.suBtnExit
			};
		}

		/// <summary>
		/// Builds pnlDeviceInfo on first use. The guard needs the label and command-button arrays.
		/// Six labels form three rows of two columns, and two command buttons take the left slots
		/// of the command row. Controls are added to the panel before their properties are set.
		/// </summary>
		private void operateDeviceInformation()
		{
			// Automatic generation of DeviceInfomation objects //

			if (deviceInfoLabel_ != null && deviceInfoCommandButton_ != null)
				return;

			// Automatic generation of DeviceInfomation objects //

			this.deviceInfolab1 = new System.Windows.Forms.Label();
			this.deviceInfobut1 = new System.Windows.Forms.Button();
			this.deviceInfobut2 = new System.Windows.Forms.Button();
			this.deviceInfolab2 = new System.Windows.Forms.Label();
			this.deviceInfolab4 = new System.Windows.Forms.Label();
			this.deviceInfolab3 = new System.Windows.Forms.Label();
			this.deviceInfolab6 = new System.Windows.Forms.Label();
			this.deviceInfolab5 = new System.Windows.Forms.Label();

			// No device-information controls overlap, so add order has no visible effect.
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab1);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfobut1);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfobut2);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab2);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab4);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab3);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab6);
			this.pnlDeviceInfo.Controls.Add(this.deviceInfolab5);
			this.pnlDeviceInfo.Location = new System.Drawing.Point(0, 64);
			this.pnlDeviceInfo.Size = new System.Drawing.Size(240, 196);
			this.pnlDeviceInfo.Visible = false;


			this.deviceInfolab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// Odd-numbered labels form the left column (x = 4, 116 wide) and even-numbered labels
			// the right column (x = 136, 88 wide). Rows sit at y = 8, 32 and 60. The gap before
			// the third row is 28 pixels, where the earlier rows are 24 apart.
			this.deviceInfolab1.Location = new System.Drawing.Point(4, 8);
			this.deviceInfolab1.Size = new System.Drawing.Size(116, 16);
			this.deviceInfolab1.Text = "deviceInfolab1";
			
			this.deviceInfobut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// deviceInfobut1 and deviceInfobut2 occupy x = 0 and 60 of the command row. The slots
			// at 120 and 180 are left empty.
			this.deviceInfobut1.Location = new System.Drawing.Point(0, 172);
			this.deviceInfobut1.Size = new System.Drawing.Size(60, 24);
			this.deviceInfobut1.Text = "deviceInfobut1";
			this.deviceInfobut1.Click += new System.EventHandler(this.deviceInfobut1_Click);
			
			this.deviceInfobut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfobut2.Location = new System.Drawing.Point(60, 172);
			this.deviceInfobut2.Size = new System.Drawing.Size(60, 24);
			this.deviceInfobut2.Text = "deviceInfobut2";
			this.deviceInfobut2.Click += new System.EventHandler(this.deviceInfobut2_Click);
			
			this.deviceInfolab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfolab2.Location = new System.Drawing.Point(136, 8);
			this.deviceInfolab2.Size = new System.Drawing.Size(88, 16);
			this.deviceInfolab2.Text = "deviceInfolab2";
			
			this.deviceInfolab4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfolab4.Location = new System.Drawing.Point(136, 32);
			this.deviceInfolab4.Size = new System.Drawing.Size(88, 16);
			this.deviceInfolab4.Text = "deviceInfolab4";
			
			this.deviceInfolab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfolab3.Location = new System.Drawing.Point(4, 32);
			this.deviceInfolab3.Size = new System.Drawing.Size(116, 16);
			this.deviceInfolab3.Text = "deviceInfolab3";
			
			this.deviceInfolab6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfolab6.Location = new System.Drawing.Point(136, 60);
			this.deviceInfolab6.Size = new System.Drawing.Size(88, 16);
			this.deviceInfolab6.Text = "deviceInfolab6";
			
			this.deviceInfolab5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.deviceInfolab5.Location = new System.Drawing.Point(4, 60);
			this.deviceInfolab5.Size = new System.Drawing.Size(116, 16);
			this.deviceInfolab5.Text = "deviceInfolab5";

			// Even indices are the left column and odd indices the right column, with row = index
			// / 2. For example, index 3 is deviceInfolab4: odd, so the right column, and row 3 / 2
			// = 1, so y = 32.
			deviceInfoLabel_ = new System.Windows.Forms.Label[]
			{
				this.deviceInfolab1,
				this.deviceInfolab2,
				this.deviceInfolab3,
				this.deviceInfolab4,
				this.deviceInfolab5,
				this.deviceInfolab6
			};

			// Index 0 is the button at x = 0 and index 1 the one at x = 60.
			deviceInfoCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.deviceInfobut1,
				this.deviceInfobut2
			};
		}


		// travel transmissor
		private void operateTravelTransmissior()
		{
			// Automatic generation of TravelTransmissior objects //
			if (travelTransmissiorLabel_ != null && travelTransmissiorButton_ != null && travelTransmissiorCommandButton_ != null)
				return;

			// Automatic generation of travelTransmissor objects //
			this.travelTransmissorlab1 = new System.Windows.Forms.Label();
			// operateTravelTransmissior builds pnlTravelTransmissior on first use and returns once
			// its label, button and command-button arrays are set. Two wide buttons near the top
			// are followed by three full-width labels and left and right command buttons. The name
			// spelling differs between the arrays and panel (Transmissior) and the controls
			// (Transmissor); both are used as written.
			this.travelTransmissorlab2 = new System.Windows.Forms.Label();
			this.travelTransmissorlab3 = new System.Windows.Forms.Label();
			this.travelTransmissorbut1 = new System.Windows.Forms.Button();
			this.travelTransmissorbut2 = new System.Windows.Forms.Button();
			this.travelTransmissorbut3 = new System.Windows.Forms.Button();
			this.travelTransmissorbut4 = new System.Windows.Forms.Button();

			// Controls are parented first and configured afterwards, which has the same visual
			// result as the reverse order.
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorlab1);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorlab2);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorlab3);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorbut1);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorbut2);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorbut3);
			this.pnlTravelTransmissior.Controls.Add(this.travelTransmissorbut4);
			// This panel starts at y = 60 rather than 64, so it covers form rows 60 to 256 and its
			// command row lands at form row 232.
			this.pnlTravelTransmissior.Location = new System.Drawing.Point(0, 60);
			this.pnlTravelTransmissior.Size = new System.Drawing.Size(240, 196);
			this.pnlTravelTransmissior.Visible = false;

			this.travelTransmissorlab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelTransmissorlab1.Location = new System.Drawing.Point(0, 90);
			// The first two labels are 240 wide, the full panel width, at y = 90 and 110. Each
			// spans a whole line below the two buttons.
			this.travelTransmissorlab1.Size = new System.Drawing.Size(240, 16);
			this.travelTransmissorlab1.Text = "travelTransmissorlab1";
			this.travelTransmissorlab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelTransmissorlab2.Location = new System.Drawing.Point(0, 110);
			this.travelTransmissorlab2.Size = new System.Drawing.Size(240, 16);
			this.travelTransmissorlab2.Text = "travelTransmissorlab2";
			this.travelTransmissorlab3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelTransmissorlab3.Location = new System.Drawing.Point(0, SUM_GRAPH_POSITION_Y_0);
			this.travelTransmissorlab3.Size = new System.Drawing.Size(240, 16);
			this.travelTransmissorlab3.Text = "travelTransmissorlab3";

			this.travelTransmissorbut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// Both buttons are 148 wide at x = 46, so (240 - 148) / 2 = 46 centres them. They
			// occupy y = 14 to 39 and 48 to 73.
			this.travelTransmissorbut1.Location = new System.Drawing.Point(46, 14);
			this.travelTransmissorbut1.Size = new System.Drawing.Size(148, 25);
			this.travelTransmissorbut1.Text = "travelTransmissorbut1";
			this.travelTransmissorbut1.Click += new System.EventHandler(this.travelTransmissorbut1_Click);

			this.travelTransmissorbut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelTransmissorbut2.Location = new System.Drawing.Point(46, 48);
			this.travelTransmissorbut2.Size = new System.Drawing.Size(148, 25);
			this.travelTransmissorbut2.Text = "travelTransmissorbut2";
			this.travelTransmissorbut2.Click += new System.EventHandler(this.travelTransmissorbut2_Click);

			this.travelTransmissorbut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// travelTransmissorbut3 and travelTransmissorbut4 take the left (x = 0) and right (x =
			// 180) slots of the command row.
			this.travelTransmissorbut3.Location = new System.Drawing.Point(0, 172);
			this.travelTransmissorbut3.Size = new System.Drawing.Size(60, 24);
			this.travelTransmissorbut3.Text = "travelTransmissorbut3";
			this.travelTransmissorbut3.Click += new System.EventHandler(this.travelTransmissorbut3_Click);

			this.travelTransmissorbut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.travelTransmissorbut4.Location = new System.Drawing.Point(180, 172);
			this.travelTransmissorbut4.Size = new System.Drawing.Size(60, 24);
			this.travelTransmissorbut4.Text = "travelTransmissorbut4";
			this.travelTransmissorbut4.Click += new System.EventHandler(this.travelTransmissorbut4_Click);

			// Index i holds travelTransmissorlab(i+1), in top-to-bottom order for the first two.
			travelTransmissiorLabel_ = new System.Windows.Forms.Label[]
			{
				this.travelTransmissorlab1,
				this.travelTransmissorlab2,
				this.travelTransmissorlab3
			};

			// Index 0 is the upper centred button and index 1 the lower one.
			travelTransmissiorButton_ = new System.Windows.Forms.Button[]
			{
				this.travelTransmissorbut1,
				this.travelTransmissorbut2
			};

			// Index 0 is the left command button and index 1 the right one.
			travelTransmissiorCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.travelTransmissorbut3,
				this.travelTransmissorbut4
			};
		}
		//Add below by V2.32 (2006.9.7)
		private void operateCorrectDAC()
		{
			// Automatic generation of correctDAC objects //
			if (correctDACLabel_ != null && correctDACCombo_ != null && correctDACButton_ != null && correctDACCommandButton_ != null)
				return;
			// Automatic generation of correctDAC objects //
			this.correctDACbut1 = new System.Windows.Forms.Button();
			// operateCorrectDAC builds pnlCorrectDAC on first use and returns early once its four
			// arrays are set. Two captions and a combo box fill the left side, two tall buttons
			// are stacked on the right, and the command row has left and right buttons. Like the
			// travel transmitter panel, it starts at y = 60.
			this.correctDACcombo1 = new System.Windows.Forms.ComboBox();
			this.correctDAClab1 = new System.Windows.Forms.Label();
			this.correctDAClab2 = new System.Windows.Forms.Label();
			this.correctDACbut2 = new System.Windows.Forms.Button();
			this.correctDACbut3 = new System.Windows.Forms.Button();
			this.correctDACbut4 = new System.Windows.Forms.Button();

			// All seven controls are parented before being configured.
			this.pnlCorrectDAC.Controls.Add(this.correctDACbut1);
			this.pnlCorrectDAC.Controls.Add(this.correctDACcombo1);
			this.pnlCorrectDAC.Controls.Add(this.correctDAClab1);
			this.pnlCorrectDAC.Controls.Add(this.correctDAClab2);
			this.pnlCorrectDAC.Controls.Add(this.correctDACbut2);
			this.pnlCorrectDAC.Controls.Add(this.correctDACbut3);
			this.pnlCorrectDAC.Controls.Add(this.correctDACbut4);
			// The panel covers form rows 60 to 256, four pixels higher than the panels placed at y
			// = 64.
			this.pnlCorrectDAC.Location = new System.Drawing.Point(0, 60);
			this.pnlCorrectDAC.Size = new System.Drawing.Size(240, 196);
			this.pnlCorrectDAC.Visible = false;

			this.correctDACbut1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// correctDACbut1 spans x = 144 to 212 and y = 38 to 90. correctDACbut2, set below, has
			// the same size at y = 94 to 146, leaving a 4-pixel gap between them.
			this.correctDACbut1.Location = new System.Drawing.Point(144, 38);
			this.correctDACbut1.Size = new System.Drawing.Size(68, 52);
			this.correctDACbut1.Text = "correctDACbut1";
			this.correctDACbut1.Click += new System.EventHandler(this.correctDACbut1_Click);

			this.correctDACcombo1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The combo box spans x = 6 to 121 at y = 62, under its caption correctDAClab2 at y =
			// 38. No SelectedIndexChanged handler is attached here, so a change of selection runs
			// no code in this class's build.
			this.correctDACcombo1.Location = new System.Drawing.Point(6, 62);
			this.correctDACcombo1.Size = new System.Drawing.Size(115, 21);

			this.correctDAClab1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.correctDAClab1.Location = new System.Drawing.Point(4, 14);
			this.correctDAClab1.Size = new System.Drawing.Size(SUM_GRAPH_LINE_END_Y, 18);
			this.correctDAClab1.Text = "correctDAClab1";

			this.correctDAClab2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.correctDAClab2.Location = new System.Drawing.Point(7, 38);
			this.correctDAClab2.Size = new System.Drawing.Size(150, 18);
			this.correctDAClab2.Text = "correctDAClab2";

			this.correctDACbut2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.correctDACbut2.Location = new System.Drawing.Point(144, 94);
			this.correctDACbut2.Size = new System.Drawing.Size(68, 52);
			this.correctDACbut2.Text = "correctDACbut2";
			this.correctDACbut2.Click += new System.EventHandler(this.correctDACbut2_Click);

			this.correctDACbut3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// The command row uses only the left (x = 0) and right (x = 180) slots.
			this.correctDACbut3.Location = new System.Drawing.Point(0, 172);
			this.correctDACbut3.Size = new System.Drawing.Size(60, 24);
			this.correctDACbut3.Text = "correctDACbut3";
			this.correctDACbut3.Click += new System.EventHandler(this.correctDACbut3_Click);

			this.correctDACbut4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.correctDACbut4.Location = new System.Drawing.Point(180, 172);
			this.correctDACbut4.Size = new System.Drawing.Size(60, 24);
			this.correctDACbut4.Text = "correctDACbut4";
			this.correctDACbut4.Click += new System.EventHandler(this.correctDACbut4_Click);

			// Index 0 is the top caption at y = 14 and index 1 the combo caption at y = 38.
			correctDACLabel_ = new System.Windows.Forms.Label[]
			{
				this.correctDAClab1,
				this.correctDAClab2
			};

			correctDACCombo_ = new System.Windows.Forms.ComboBox[]
			{
				this.correctDACcombo1
			};

			// Index 0 is the upper tall button and index 1 the lower one.
			correctDACButton_ = new System.Windows.Forms.Button[]
			{
				this.correctDACbut1,
				this.correctDACbut2
			};

			// Index 0 is the left command button and index 1 the right one.
			correctDACCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.correctDACbut3,
				this.correctDACbut4
			};
		}
		//Add above by V2.32 (2006.9.7)
		private void operateMonitor()
		{
			// Automatic generation of monitor objects //

			if (monitorLabel_ != null && monitorButton_ != null && monitorCommandButton_ != null)
				return;

			// Automatic generation of monitor objects //

			this.labelMonitor16 = new System.Windows.Forms.Label();
			// operateMonitor builds pnlMonitor on first use. It returns early once its label,
			// button and command-button arrays are set. It lays out five rows, each with a
			// caption, a right-aligned value, a unit label and an ON/OFF button pair, followed by
			// a centred status line, ALL-on and ALL-off buttons and a command row. It also creates
			// three Windows Forms timers and hooks up their Tick handlers. The panel is 200 high
			// where most others are 196.
			this.labelMonitor15 = new System.Windows.Forms.Label();
			this.labelMonitor14 = new System.Windows.Forms.Label();
			this.labelMonitor13 = new System.Windows.Forms.Label();
			this.labelMonitor12 = new System.Windows.Forms.Label();
			this.labelMonitor11 = new System.Windows.Forms.Label();
			this.labelMonitor10 = new System.Windows.Forms.Label();
			this.labelMonitor9 = new System.Windows.Forms.Label();
			this.labelMonitor8 = new System.Windows.Forms.Label();
			this.labelMonitor7 = new System.Windows.Forms.Label();
			this.labelMonitor6 = new System.Windows.Forms.Label();
			this.labelMonitor5 = new System.Windows.Forms.Label();
			this.labelMonitor4 = new System.Windows.Forms.Label();
			this.labelMonitor3 = new System.Windows.Forms.Label();
			this.labelMonitor2 = new System.Windows.Forms.Label();
			this.labelMonitor1 = new System.Windows.Forms.Label();
			this.btnMonitor9 = new System.Windows.Forms.Button();
			this.btnMonitor10 = new System.Windows.Forms.Button();
			this.btnMonitor7 = new System.Windows.Forms.Button();
			this.btnMonitor8 = new System.Windows.Forms.Button();
			this.btnMonitor5 = new System.Windows.Forms.Button();
			this.btnMonitor6 = new System.Windows.Forms.Button();
			this.btnMonitor3 = new System.Windows.Forms.Button();
			this.btnMonitor4 = new System.Windows.Forms.Button();
			this.btnMonitor1 = new System.Windows.Forms.Button();
			this.btnMonitor2 = new System.Windows.Forms.Button();
			this.btnMonitor11 = new System.Windows.Forms.Button();
			this.btnMonitor12 = new System.Windows.Forms.Button();
			this.btnComMonitor1 = new System.Windows.Forms.Button();
			this.btnComMonitor3 = new System.Windows.Forms.Button();
			this.btnComMonitor2 = new System.Windows.Forms.Button();
			// The timers are created disabled, as every System.Windows.Forms.Timer is. Setting
			// Interval and Tick below does not start them; they tick only after something sets
			// Enabled or calls Start.
			this.timer2 = new System.Windows.Forms.Timer();
			this.timer3 = new System.Windows.Forms.Timer();
			this.timer4 = new System.Windows.Forms.Timer();
			

			// Buttons are added before labels, so where a button and a label touch, the button is
			// in front. btnComMonitor3 is added before btnComMonitor2, and the two occupy exactly
			// the same rectangle, so when both are visible the Stop button is drawn over the Start
			// button.
			this.pnlMonitor.Controls.Add(this.btnMonitor9);
			this.pnlMonitor.Controls.Add(this.btnMonitor10);
			this.pnlMonitor.Controls.Add(this.btnMonitor7);
			this.pnlMonitor.Controls.Add(this.btnMonitor8);
			this.pnlMonitor.Controls.Add(this.btnMonitor5);
			this.pnlMonitor.Controls.Add(this.btnMonitor6);
			this.pnlMonitor.Controls.Add(this.btnMonitor3);
			this.pnlMonitor.Controls.Add(this.btnMonitor4);
			this.pnlMonitor.Controls.Add(this.btnMonitor1);
			this.pnlMonitor.Controls.Add(this.btnMonitor2);
			this.pnlMonitor.Controls.Add(this.btnMonitor11);
			this.pnlMonitor.Controls.Add(this.btnMonitor12);
			this.pnlMonitor.Controls.Add(this.btnComMonitor1);
			this.pnlMonitor.Controls.Add(this.btnComMonitor3);
			this.pnlMonitor.Controls.Add(this.btnComMonitor2);
			this.pnlMonitor.Controls.Add(this.labelMonitor16);
			this.pnlMonitor.Controls.Add(this.labelMonitor15);
			this.pnlMonitor.Controls.Add(this.labelMonitor14);
			this.pnlMonitor.Controls.Add(this.labelMonitor13);
			this.pnlMonitor.Controls.Add(this.labelMonitor12);
			this.pnlMonitor.Controls.Add(this.labelMonitor11);
			this.pnlMonitor.Controls.Add(this.labelMonitor10);
			this.pnlMonitor.Controls.Add(this.labelMonitor9);
			this.pnlMonitor.Controls.Add(this.labelMonitor8);
			this.pnlMonitor.Controls.Add(this.labelMonitor7);
			this.pnlMonitor.Controls.Add(this.labelMonitor6);
			this.pnlMonitor.Controls.Add(this.labelMonitor5);
			this.pnlMonitor.Controls.Add(this.labelMonitor4);
			this.pnlMonitor.Controls.Add(this.labelMonitor3);
			this.pnlMonitor.Controls.Add(this.labelMonitor2);
			this.pnlMonitor.Controls.Add(this.labelMonitor1);
			this.pnlMonitor.Location = new System.Drawing.Point(0, 64);
			// With a height of 200 from y = 64, this panel covers form rows 64 to 264, four rows
			// more than the 196-high panels. Its command row at y = 172 still ends at 196, leaving
			// 4 pixels of empty space below.
			this.pnlMonitor.Size = new System.Drawing.Size(240, 200);
			this.pnlMonitor.Visible = false;

			this.labelMonitor16.Location = new System.Drawing.Point(16, 128);
			// labelMonitor16 is a 208-wide status line centred horizontally (16 + 208 + 16 = 240),
			// with its text centred at y = 128, between the fifth data row and the ALL buttons.
			this.labelMonitor16.Size = new System.Drawing.Size(208, 16);
			// //--->V01.01 CHANGE 2006.2.14
			this.labelMonitor16.Text = "label16";
			//---<<<V01.01
			this.labelMonitor16.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.labelMonitor15.Location = new System.Drawing.Point(155, 104);
			// Data row r (0 to 4) sits at y = 8 + 24 * r. The caption spans x = 0 to 80, the value
			// x = 76 to 155 (right-aligned, so digits end at 155), and the unit x = 155 to 177.
			// Row 4 is therefore at y = 104, which is where these three labels are.
			this.labelMonitor15.Size = new System.Drawing.Size(22, 20);
			this.labelMonitor15.Text = "%";
			
			this.labelMonitor14.Location = new System.Drawing.Point(76, 104);
			this.labelMonitor14.Size = new System.Drawing.Size(79, 20);
			// The fifth row's value label starts with the text from AVPConstant.OVER_FLOW rather
			// than a number. The other value labels start with fixed sample texts.
			this.labelMonitor14.Text = AVPConstant.OVER_FLOW;
			this.labelMonitor14.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.labelMonitor13.Location = new System.Drawing.Point(0, 104);
			this.labelMonitor13.Size = new System.Drawing.Size(80, 20);
			this.labelMonitor13.Text = "Temperatur";

			this.labelMonitor12.Location = new System.Drawing.Point(155, 80);
			this.labelMonitor12.Size = new System.Drawing.Size(22, 20);
			this.labelMonitor12.Text = "%";

			this.labelMonitor11.Location = new System.Drawing.Point(76, 80);
			this.labelMonitor11.Size = new System.Drawing.Size(79, 20);
			// All value labels are right-aligned, so a wide placeholder such as this one and a
			// short reading line up on their last character at x = 155.
			this.labelMonitor11.Text = "-19999.00";
			this.labelMonitor11.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.labelMonitor10.Location = new System.Drawing.Point(0, 80);
			this.labelMonitor10.Size = new System.Drawing.Size(80, 20);
			this.labelMonitor10.Text = "EPM駆動信号";

			this.labelMonitor9.Location = new System.Drawing.Point(155, 56);
			this.labelMonitor9.Size = new System.Drawing.Size(22, 20);
			this.labelMonitor9.Text = "%";

			this.labelMonitor8.Location = new System.Drawing.Point(76, 56);
			this.labelMonitor8.Size = new System.Drawing.Size(79, 20);
			this.labelMonitor8.Text = "label8";
			this.labelMonitor8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.labelMonitor7.Location = new System.Drawing.Point(0, 56);
			this.labelMonitor7.Size = new System.Drawing.Size(80, 20);
			this.labelMonitor7.Text = "label9";

			this.labelMonitor6.Location = new System.Drawing.Point(155, 32);
			this.labelMonitor6.Size = new System.Drawing.Size(22, 20);
			this.labelMonitor6.Text = "℃";

			this.labelMonitor5.Location = new System.Drawing.Point(76, 32);
			this.labelMonitor5.Size = new System.Drawing.Size(79, 20);
			this.labelMonitor5.Text = "label5";
			this.labelMonitor5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			
			this.labelMonitor4.Location = new System.Drawing.Point(0, 32);
			this.labelMonitor4.Size = new System.Drawing.Size(80, 20);
			this.labelMonitor4.Text = "label4";
			
			// Only labelMonitor1 and labelMonitor3 get an explicit 9 pt font of a different
			// family. The other monitor labels set no Font and take the panel's ambient font.
			this.labelMonitor3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
			this.labelMonitor3.Location = new System.Drawing.Point(155, 8);
			this.labelMonitor3.Size = new System.Drawing.Size(22, 20);
			this.labelMonitor3.Text = "mA";

			this.labelMonitor2.Location = new System.Drawing.Point(76, 8);
			this.labelMonitor2.Size = new System.Drawing.Size(79, 20);
			this.labelMonitor2.Text = "12.01";
			this.labelMonitor2.TextAlign = System.Drawing.ContentAlignment.TopRight;

			this.labelMonitor1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular);
			this.labelMonitor1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelMonitor1.Location = new System.Drawing.Point(0, 8);
			this.labelMonitor1.Size = new System.Drawing.Size(80, 20);
			this.labelMonitor1.Text = "Input_mA";

			this.btnMonitor9.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			// Each data row has an ON button at x = 176 and an OFF button at x = 209, both 31
			// wide, at y = 4 + 24 * r, four pixels above the row's labels. Row 4's pair is at y =
			// 100, matching the labels at 104. These buttons use 8.25 pt, smaller than the 9.75 pt
			// used elsewhere, to fit 31-pixel widths.
			this.btnMonitor9.Location = new System.Drawing.Point(176, 100);
			this.btnMonitor9.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor9.Text = "ON";
			this.btnMonitor9.Click += new System.EventHandler(this.btnMonitor9_Click);

			this.btnMonitor10.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor10.Location = new System.Drawing.Point(209, 100);
			this.btnMonitor10.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor10.Text = "OFF";
			this.btnMonitor10.Click += new System.EventHandler(this.btnMonitor10_Click);

			this.btnMonitor7.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor7.Location = new System.Drawing.Point(176, 76);
			this.btnMonitor7.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor7.Text = "ON";
			this.btnMonitor7.Click += new System.EventHandler(this.btnMonitor7_Click);

			this.btnMonitor8.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor8.Location = new System.Drawing.Point(209, 76);
			this.btnMonitor8.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor8.Text = "OFF";
			this.btnMonitor8.Click += new System.EventHandler(this.btnMonitor8_Click);

			this.btnMonitor5.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor5.Location = new System.Drawing.Point(176, 52);
			this.btnMonitor5.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor5.Text = "ON";
			this.btnMonitor5.Click += new System.EventHandler(this.btnMonitor5_Click);

			this.btnMonitor6.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor6.Location = new System.Drawing.Point(209, 52);
			this.btnMonitor6.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor6.Text = "OFF";
			this.btnMonitor6.Click += new System.EventHandler(this.btnMonitor6_Click);

			this.btnMonitor3.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor3.Location = new System.Drawing.Point(176, 28);
			this.btnMonitor3.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor3.Text = "ON";
			this.btnMonitor3.Click += new System.EventHandler(this.btnMonitor3_Click);

			this.btnMonitor4.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor4.Location = new System.Drawing.Point(209, 28);
			this.btnMonitor4.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor4.Text = "OFF";
			this.btnMonitor4.Click += new System.EventHandler(this.btnMonitor4_Click);

			this.btnMonitor1.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor1.Location = new System.Drawing.Point(176, 4);
			this.btnMonitor1.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor1.Text = "ON";
			this.btnMonitor1.Click += new System.EventHandler(this.btnMonitor1_Click);

			this.btnMonitor2.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular);
			this.btnMonitor2.Location = new System.Drawing.Point(209, 4);
			this.btnMonitor2.Size = new System.Drawing.Size(31, 20);
			this.btnMonitor2.Text = "OFF";
			this.btnMonitor2.Click += new System.EventHandler(this.btnMonitor2_Click);

			this.btnMonitor11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular);
			// btnMonitor11 and btnMonitor12 sit side by side at y = 144: x = 112 to 176 and x =
			// 176 to 240. They fill the right half of the row below the status line.
			this.btnMonitor11.Location = new System.Drawing.Point(112, 144);
			this.btnMonitor11.Size = new System.Drawing.Size(64, 24);
			//--->V01.01 CHANGE 2006.2.14
			this.btnMonitor11.Text = "ALL->ON";
			//---<<<V01.01
			this.btnMonitor11.Click += new System.EventHandler(this.btnMonitor11_Click);
			
			this.btnMonitor12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular);
			this.btnMonitor12.Location = new System.Drawing.Point(176, 144);
			this.btnMonitor12.Size = new System.Drawing.Size(64, 24);
			//--->V01.01 CHANGE 2006.2.14
			this.btnMonitor12.Text = "ALL->OFF";
			//---<<<V01.01
			this.btnMonitor12.Click += new System.EventHandler(this.btnMonitor12_Click);

			this.btnComMonitor1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// btnComMonitor1 takes the left slot of the command row. The right-hand 128 pixels (x
			// = 112 to 240) are shared by the Start and Stop buttons below.
			this.btnComMonitor1.Location = new System.Drawing.Point(0, 172);
			this.btnComMonitor1.Size = new System.Drawing.Size(60, 24);
			this.btnComMonitor1.Text = "<Back";
			this.btnComMonitor1.Click += new System.EventHandler(this.btnComMonitor1_Click);

			this.btnComMonitor3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			// btnComMonitor3 and btnComMonitor2 have identical location and size, so on screen
			// they are interchangeable, and which one the user sees depends on their Visible
			// values.
			this.btnComMonitor3.Location = new System.Drawing.Point(112, 172);
			this.btnComMonitor3.Size = new System.Drawing.Size(128, 24);
			this.btnComMonitor3.Text = "Stop monitoring";
			this.btnComMonitor3.Click += new System.EventHandler(this.btnComMonitor3_Click);


			this.btnComMonitor2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
			this.btnComMonitor2.Location = new System.Drawing.Point(112, 172);
			this.btnComMonitor2.Size = new System.Drawing.Size(128, 24);
			//--->V01.01 CHANGE 2006.2.14
			this.btnComMonitor2.Text = "Start monitoring";
			//---<<<V01.01
			this.btnComMonitor2.Click += new System.EventHandler(this.btnComMonitor2_Click);

			//--->V01.19 add timer2,timer3 2004-11-24
			this.timer2.Interval = 3000;
			// timer2 ticks every 3000 ms, once every three seconds, once it is enabled.
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);

			// An interval of 1 ms asks for ticks as often as the Windows Forms timer can deliver
			// them. The real rate is bounded by the system timer resolution and the message loop,
			// so it is far below 1000 ticks per second.
			this.timer3.Interval = 1;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);

			// timer4 has the same 1 ms interval as timer3 but its own Tick handler, so the two can
			// be started and stopped independently.
			this.timer4.Interval = 1;
			this.timer4.Tick += new System.EventHandler(this.timer4_Tick);


			// Index k holds labelMonitor(k+1). For data row r (0 to 4), the caption is at 3r, the
			// value at 3r + 1 and the unit at 3r + 2. Index 15 is the status line. For example,
			// index 10 is labelMonitor11, the value of row 3 at y = 8 + 24 * 3 = 80.
			monitorLabel_ = new System.Windows.Forms.Label[]
			{
				this.labelMonitor1,
				this.labelMonitor2,
				this.labelMonitor3,
				this.labelMonitor4,
				this.labelMonitor5,
				this.labelMonitor6,
				this.labelMonitor7,
				this.labelMonitor8,
				this.labelMonitor9,
				this.labelMonitor10,
				this.labelMonitor11,
				this.labelMonitor12,
				this.labelMonitor13,
				this.labelMonitor14,
				this.labelMonitor15,
				this.labelMonitor16
			};

			// For row r, index 2r is the ON button and 2r + 1 the OFF button. Index 10 is ALL->ON
			// and 11 is ALL->OFF. For example, monitorButton_[6] is btnMonitor7, the ON button of
			// row 3 at y = 76.
			monitorButton_ = new System.Windows.Forms.Button[]
			{
				this.btnMonitor1,
				this.btnMonitor2,
				this.btnMonitor3,
				this.btnMonitor4,
				this.btnMonitor5,
				this.btnMonitor6,
				this.btnMonitor7,
				this.btnMonitor8,
				this.btnMonitor9,
				this.btnMonitor10,
				this.btnMonitor11,
				this.btnMonitor12
			};

			// Index 0 is the Back button, 1 the Start button (btnComMonitor2) and 2 the Stop
			// button (btnComMonitor3). The array order differs from the add order, which put Stop
			// before Start.
			monitorCommandButton_ = new System.Windows.Forms.Button[]
			{
				this.btnComMonitor1,
				this.btnComMonitor2,
				this.btnComMonitor3
			};
		}
	}
}
