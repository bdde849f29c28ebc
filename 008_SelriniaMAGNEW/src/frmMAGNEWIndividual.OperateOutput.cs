/*
 * Builds the controls of the output panel and places them all on pnlOutput: fourteen buttons,
 * twenty-three labels, seven text boxes, seven combo boxes and four command buttons.
 * operateControlOutputForm first creates every control and adds it to the panel. It then gives
 * each one its font, position, size and event handlers. Last, it stores the controls in the arrays
 * outputButton_, outputLabel_, outputTextBox_, outputComboBox_ and outputCommandButton_, where
 * array index i holds the control numbered i+1, so other code in the class can reach them by
 * index. Because the arrays are filled only at the end, they also mark whether the build has
 * already run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.MAGNEW
{
	/// <summary>
	/// MAGNEWi(^ĺ) ̗pʂ̌ȉʕ\ ̗pʉʂł 
	/// </summary>
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
	{

		#region  ŏ̐ 
/// <summary>  
/// Ŝ ʂ̂̂ɗ̂́Ah 
/// ĂgA̐̂ ď 
/// ݐݒ肵ēK p΂ǂł傤BAḼ׃qgp 
/// Ă̂H ΂ 
/// </summary> 
		private void operateControlOutputForm()
		{
			// rəʏ̎my[ʂ̂BijBio͂ẂA 
			if ( ( outputButton_ == null ) || ( outputLabel_ == null ) ||
				( outputTextBox_ == null ) || ( outputCommandButton_ == null ) )
			{ // ʊ ͉̎DinitializeComponent()ď̕  
				// The whole block runs only while at least one of outputButton_, outputLabel_,
				// outputTextBox_ or outputCommandButton_ is null; outputComboBox_ is not part of
				// that test. After one complete run all four are set, so later calls do nothing
				// and the panel keeps a single set of controls. If any one of the four is null,
				// every control below is created again, not only the missing ones. The fields then
				// point at the new instances, and any reference taken earlier still points at the
				// old control.
				this.btnOutput1             = new System.Windows.Forms.Button(); 
				this.btnOutput2             = new System.Windows.Forms.Button(); 
				this.btnOutput3             = new System.Windows.Forms.Button(); 
				this.btnOutput4             = new System.Windows.Forms.Button(); 
				this.btnOutput5             = new System.Windows.Forms.Button(); 
				this.btnOutput6             = new System.Windows.Forms.Button(); 
				this.btnOutput7             = new System.Windows.Forms.Button(); 
				this.btnOutput8             = new System.Windows.Forms.Button(); 
				this.btnOutput9             = new System.Windows.Forms.Button(); 
				this.btnOutput10            = new System.Windows.Forms.Button(); 
				this.btnOutput11            = new System.Windows.Forms.Button(); 
				this.btnOutput12            = new System.Windows.Forms.Button(); 
				this.btnOutput13            = new System.Windows.Forms.Button(); 
				this.btnOutput14            = new System.Windows.Forms.Button(); 
				// There are more labels than buttons because they form three columns of seven,
				// lblOutput1 to lblOutput21, plus two wider labels, lblOutput22 and lblOutput23,
				// which are placed outside the column pattern.
				this.lblOutput1             = new System.Windows.Forms.Label();
				this.lblOutput2             = new System.Windows.Forms.Label(); 
				this.lblOutput3             = new System.Windows.Forms.Label();
				this.lblOutput4             = new System.Windows.Forms.Label();
				this.lblOutput5             = new System.Windows.Forms.Label();
				this.lblOutput6             = new System.Windows.Forms.Label();
				this.lblOutput7             = new System.Windows.Forms.Label();
				this.lblOutput8             = new System.Windows.Forms.Label();
				this.lblOutput9             = new System.Windows.Forms.Label();
				this.lblOutput10            = new System.Windows.Forms.Label();
				this.lblOutput11            = new System.Windows.Forms.Label();
				this.lblOutput12            = new System.Windows.Forms.Label();  
				this.lblOutput13            = new System.Windows.Forms.Label();
				this.lblOutput14            = new System.Windows.Forms.Label();
				this.lblOutput15            = new System.Windows.Forms.Label();
				this.lblOutput16            = new System.Windows.Forms.Label(); 
				this.lblOutput17            = new System.Windows.Forms.Label();
				this.lblOutput18            = new System.Windows.Forms.Label();
				this.lblOutput19            = new System.Windows.Forms.Label();
				this.lblOutput20            = new System.Windows.Forms.Label();  
				this.lblOutput21            = new System.Windows.Forms.Label();
				this.lblOutput22            = new System.Windows.Forms.Label();  
				this.lblOutput23            = new System.Windows.Forms.Label();  
				// The text boxes and combo boxes come in matching sets of seven, one for each row
				// of the first button column. Both sets are later placed at x=80 on those same
				// rows.
				this.txtOutput1             = new System.Windows.Forms.TextBox();  
				this.txtOutput2             = new System.Windows.Forms.TextBox();  
				this.txtOutput3             = new System.Windows.Forms.TextBox();  
				this.txtOutput4             = new System.Windows.Forms.TextBox();  
				this.txtOutput5             = new System.Windows.Forms.TextBox();  
				this.txtOutput6             = new System.Windows.Forms.TextBox();  
				this.txtOutput7             = new System.Windows.Forms.TextBox();  
				this.cmbOutput1             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput2             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput3             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput4             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput5             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput6             = new System.Windows.Forms.ComboBox();  
				this.cmbOutput7             = new System.Windows.Forms.ComboBox();  
				// Four command buttons are created, but only the first three go into
				// outputCommandButton_ at the end of the block.
				this.btnComOutput1          = new System.Windows.Forms.Button();  
				this.btnComOutput2          = new System.Windows.Forms.Button();
				this.btnComOutput3          = new System.Windows.Forms.Button();  
				this.btnComOutput4          = new System.Windows.Forms.Button();

				// ʂ̗pʂɉ 
				// pl 
				System.Windows.Forms.Panel pl = this.pnlOutput; 

				// pƂ̑Ώۂ̂ ƂăZbg 
				pl.Controls.Add(this.btnOutput1);
				// These Add calls, starting with btnOutput1 just above, append to pl.Controls in
				// call order, so the order sets each control's index. WinForms draws the control
				// with the lower index in front. Where buttons, labels, text boxes and combo boxes
				// cover the same area, the control added earlier sits on top whenever more than
				// one is visible.
				pl.Controls.Add(this.btnOutput2);
				pl.Controls.Add(this.btnOutput3);
				pl.Controls.Add(this.btnOutput4);
				pl.Controls.Add(this.btnOutput5);
				pl.Controls.Add(this.btnOutput6);
				pl.Controls.Add(this.btnOutput7);
				pl.Controls.Add(this.btnOutput8);
				pl.Controls.Add(this.btnOutput9);
				pl.Controls.Add(this.btnOutput10);
				pl.Controls.Add(this.btnOutput11);
				pl.Controls.Add(this.btnOutput12);
				pl.Controls.Add(this.btnOutput13);
				pl.Controls.Add(this.btnOutput14);
				pl.Controls.Add(this.lblOutput1);
				pl.Controls.Add(this.lblOutput2);
				pl.Controls.Add(this.lblOutput3);
				pl.Controls.Add(this.lblOutput4);
				pl.Controls.Add(this.lblOutput5);
				pl.Controls.Add(this.lblOutput6);
				pl.Controls.Add(this.lblOutput7);
				pl.Controls.Add(this.lblOutput8);
				pl.Controls.Add(this.lblOutput9);
				pl.Controls.Add(this.lblOutput10);
				pl.Controls.Add(this.lblOutput11);
				pl.Controls.Add(this.lblOutput12);
				pl.Controls.Add(this.lblOutput13);
				pl.Controls.Add(this.lblOutput14);
				pl.Controls.Add(this.lblOutput15);
				pl.Controls.Add(this.lblOutput16);
				pl.Controls.Add(this.lblOutput17);
				pl.Controls.Add(this.lblOutput18);
				pl.Controls.Add(this.lblOutput19);
				pl.Controls.Add(this.lblOutput20);
				pl.Controls.Add(this.lblOutput21);
				pl.Controls.Add(this.lblOutput22);
				pl.Controls.Add(this.lblOutput23);
				// The text boxes are added after all the labels. lblOutput8 to lblOutput14 cover
				// the same x range, 80 to 160, on the same rows, so those labels come before the
				// text boxes in z-order.
				pl.Controls.Add(this.txtOutput1);
				pl.Controls.Add(this.txtOutput2);
				pl.Controls.Add(this.txtOutput3);
				pl.Controls.Add(this.txtOutput4);
				pl.Controls.Add(this.txtOutput5);
				pl.Controls.Add(this.txtOutput6);
				pl.Controls.Add(this.txtOutput7);
				// The combo boxes follow the text boxes on the same rows, so when both are visible
				// a text box is drawn in front of the combo box in its row.
				pl.Controls.Add(this.cmbOutput1);
				pl.Controls.Add(this.cmbOutput2);
				pl.Controls.Add(this.cmbOutput3);
				pl.Controls.Add(this.cmbOutput4);
				pl.Controls.Add(this.cmbOutput5);
				pl.Controls.Add(this.cmbOutput6);
				pl.Controls.Add(this.cmbOutput7);
				// The command buttons are added last. They lie below the seven rows, so their
				// place in z-order matters only where they meet other controls.
				pl.Controls.Add(this.btnComOutput1);
				pl.Controls.Add(this.btnComOutput2);
				pl.Controls.Add(this.btnComOutput3);
				pl.Controls.Add(this.btnComOutput4);

				// KwiSTj 
				/************ S̃{^ ورɌʃR[h ************/ 
				this.btnOutput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				// First button column: x=8 and y = 4 + 24*(n-1) for btnOutputn. Each button is 20
				// high, which leaves a 4-pixel gap between rows. For example, btnOutput5 gets 4 +
				// 24*4 = 100, and btnOutput7 ends at 148 + 20 = 168.
				this.btnOutput1.Location = new System.Drawing.Point(8, 4); 
				this.btnOutput1.Size = new System.Drawing.Size(102, 20);
				// Each button has its own Click handler rather than sharing one, so a handler
				// cannot tell buttons apart through sender.
				this.btnOutput1.Click += new System.EventHandler(this.btnOutput1_Click);
				this.btnOutput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput2.Location = new System.Drawing.Point(8, 28); 
				this.btnOutput2.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput2.Click += new System.EventHandler(this.btnOutput2_Click);
				this.btnOutput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput3.Location = new System.Drawing.Point(8, 52); 
				this.btnOutput3.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput3.Click += new System.EventHandler(this.btnOutput3_Click); 
				this.btnOutput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput4.Location = new System.Drawing.Point(8, 76);
				this.btnOutput4.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput4.Click += new System.EventHandler(this.btnOutput4_Click); 
				this.btnOutput5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput5.Location = new System.Drawing.Point(8, 100); 
				this.btnOutput5.Size = new System.Drawing.Size(102, 20);
				this.btnOutput5.Click += new System.EventHandler(this.btnOutput5_Click);
				this.btnOutput6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput6.Location = new System.Drawing.Point(8, 124); 
				this.btnOutput6.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput6.Click += new System.EventHandler(this.btnOutput6_Click);
				this.btnOutput7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput7.Location = new System.Drawing.Point(8, 148); 
				this.btnOutput7.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput7.Click += new System.EventHandler(this.btnOutput7_Click);
				this.btnOutput8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// Second button column: x=122, which is 8 + 102 of width + a 12-pixel gap. The
				// rows repeat the first column's y values, so btnOutput8 pairs with btnOutput1 at
				// y=4 and btnOutput14 with btnOutput7 at y=148. In outputButton_, index k and
				// index k+7 therefore share a row, for k from 0 to 6.
				this.btnOutput8.Location = new System.Drawing.Point(122, 4);
				this.btnOutput8.Size = new System.Drawing.Size(102, 20);
				this.btnOutput8.Click += new System.EventHandler(this.btnOutput8_Click);
				this.btnOutput9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput9.Location = new System.Drawing.Point(122, 28);
				this.btnOutput9.Size = new System.Drawing.Size(102, 20);
				this.btnOutput9.Click += new System.EventHandler(this.btnOutput9_Click);
				this.btnOutput10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput10.Location = new System.Drawing.Point(122, 52);
				this.btnOutput10.Size = new System.Drawing.Size(102, 20);
				this.btnOutput10.Click += new System.EventHandler(this.btnOutput10_Click);
				this.btnOutput11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput11.Location = new System.Drawing.Point(122, 76);
				this.btnOutput11.Size = new System.Drawing.Size(102, 20);
				this.btnOutput11.Click += new System.EventHandler(this.btnOutput11_Click);
				this.btnOutput12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput12.Location = new System.Drawing.Point(122, 100);
				this.btnOutput12.Size = new System.Drawing.Size(102, 20);
				this.btnOutput12.Click += new System.EventHandler(this.btnOutput12_Click);
				this.btnOutput13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput13.Location = new System.Drawing.Point(122, 124);
				this.btnOutput13.Size = new System.Drawing.Size(102, 20);
				this.btnOutput13.Click += new System.EventHandler(this.btnOutput13_Click);
				this.btnOutput14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnOutput14.Location = new System.Drawing.Point(122, 148);
				this.btnOutput14.Size = new System.Drawing.Size(102, 20); 
				this.btnOutput14.Click += new System.EventHandler(this.btnOutput14_Click); 
				/************ ̃{^ ہAeLXgbNX ************/ 
				this.lblOutput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// Labels sit 4 pixels lower than the buttons, at y = 8 + 24*(n-1), and are 16
				// high. On the first row a label spans y 8 to 24 and a button spans 4 to 24, so
				// their bottom edges line up.
				this.lblOutput1.Location = new System.Drawing.Point(8, 8);
				this.lblOutput1.Size = new System.Drawing.Size(72, 16);  
				this.lblOutput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.lblOutput2.Location = new System.Drawing.Point(8, 32);
				this.lblOutput2.Size = new System.Drawing.Size(72, 16);
				this.lblOutput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput3.Location = new System.Drawing.Point(8, 56);
				this.lblOutput3.Size = new System.Drawing.Size(72, 16);
				this.lblOutput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput4.Location = new System.Drawing.Point(8, 80);
				this.lblOutput4.Size = new System.Drawing.Size(72, 16);
				this.lblOutput5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput5.Location = new System.Drawing.Point(8, 104);
				this.lblOutput5.Size = new System.Drawing.Size(72, 16);
				this.lblOutput6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput6.Location = new System.Drawing.Point(8, 128);
				this.lblOutput6.Size = new System.Drawing.Size(72, 16);
				this.lblOutput7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput7.Location = new System.Drawing.Point(8, 152);
				this.lblOutput7.Size = new System.Drawing.Size(72, 16);
				this.lblOutput8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The second label column starts at x=80 and is 80 wide, ending at 160. Those are
				// the same x and width as the text boxes.
				this.lblOutput8.Location = new System.Drawing.Point(80, 8);
				this.lblOutput8.Size = new System.Drawing.Size(80, 16); 
				this.lblOutput9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.lblOutput9.Location = new System.Drawing.Point(80, 32);
				this.lblOutput9.Size = new System.Drawing.Size(80, 16);
				this.lblOutput10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput10.Location = new System.Drawing.Point(80, 56);
				this.lblOutput10.Size = new System.Drawing.Size(80, 16);
				this.lblOutput11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput11.Location = new System.Drawing.Point(80, 80);
				this.lblOutput11.Size = new System.Drawing.Size(80, 16);
				this.lblOutput12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput12.Location = new System.Drawing.Point(80, 104);
				this.lblOutput12.Size = new System.Drawing.Size(80, 16);
				this.lblOutput13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput13.Location = new System.Drawing.Point(80, 128);
				this.lblOutput13.Size = new System.Drawing.Size(80, 16);
				this.lblOutput14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput14.Location = new System.Drawing.Point(80, 152);
				this.lblOutput14.Size = new System.Drawing.Size(80, 16); 
				this.lblOutput15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The third label column starts at x=168 and is 72 wide, ending at 240. That
				// leaves an 8-pixel gap after the second column.
				this.lblOutput15.Location = new System.Drawing.Point(168, 8);
				this.lblOutput15.Size = new System.Drawing.Size(72, 16);
				this.lblOutput16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput16.Location = new System.Drawing.Point(168, 32);
				this.lblOutput16.Size = new System.Drawing.Size(72, 16);
				this.lblOutput17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput17.Location = new System.Drawing.Point(168, 56);
				this.lblOutput17.Size = new System.Drawing.Size(72, 16);
				this.lblOutput18.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput18.Location = new System.Drawing.Point(168, 80);
				this.lblOutput18.Size = new System.Drawing.Size(72, 16);
				this.lblOutput19.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput19.Location = new System.Drawing.Point(168, 104);
				this.lblOutput19.Size = new System.Drawing.Size(72, 16);
				this.lblOutput20.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput20.Location = new System.Drawing.Point(168, 128);
				this.lblOutput20.Size = new System.Drawing.Size(72, 16);
				this.lblOutput21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput21.Location = new System.Drawing.Point(168, 152);
				this.lblOutput21.Size = new System.Drawing.Size(72, 16);
				this.lblOutput22.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// lblOutput22 and lblOutput23 break the column pattern. Both sit at y=128, which
				// is the sixth row, shared with lblOutput6, lblOutput13 and lblOutput20. Each is
				// 112 wide, so together they span x 8 to 120 and 120 to 232 with no gap.
				this.lblOutput22.Location = new System.Drawing.Point(8, 128);
				this.lblOutput22.Size = new System.Drawing.Size(112, 16);
				this.lblOutput23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblOutput23.Location = new System.Drawing.Point(120, 128);
				this.lblOutput23.Size = new System.Drawing.Size(112, 16);

				/************ ̃{^ ہĚeLXgbNX ************/ 
				this.txtOutput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// Text boxes use x=80, width 80 and the button rows (y = 4 + 24*(n-1), height 20).
				// The Text value is a placeholder that stays visible until other code overwrites
				// it. Right alignment keeps the ends of the values lined up in one column.
				this.txtOutput1.Location = new System.Drawing.Point(80, 4);
				this.txtOutput1.Size = new System.Drawing.Size(80, 20);
				this.txtOutput1.Text = "textBox1"; 
				this.txtOutput1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				// Each text box gets its own GotFocus and LostFocus handler. Any change to focus
				// behaviour therefore has to be repeated for each of txtOutput1 to txtOutput7.
				this.txtOutput1.LostFocus += new System.EventHandler(this.txtOutput1_LostFocus); 
				this.txtOutput1.GotFocus += new System.EventHandler(this.txtOutput1_GotFocus); 
				this.txtOutput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtOutput2.Location = new System.Drawing.Point(80, 28);
				this.txtOutput2.Size = new System.Drawing.Size(80, 20);
				this.txtOutput2.Text = "textBox2";
				this.txtOutput2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				
				this.txtOutput2.LostFocus += new System.EventHandler(this.txtOutput2_LostFocus); 
				this.txtOutput2.GotFocus += new System.EventHandler(this.txtOutput2_GotFocus); 
				this.txtOutput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.txtOutput3.Location = new System.Drawing.Point(80, 52); 
				this.txtOutput3.Size = new System.Drawing.Size(80, 20); 
				this.txtOutput3.Text = "textBox3"; 
				this.txtOutput3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				this.txtOutput3.LostFocus += new System.EventHandler(this.txtOutput3_LostFocus); 
				this.txtOutput3.GotFocus += new System.EventHandler(this.txtOutput3_GotFocus); 
				this.txtOutput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.txtOutput4.Location = new System.Drawing.Point(80, 76); 
				this.txtOutput4.Size = new System.Drawing.Size(80, 20);
				this.txtOutput4.Text = "textBox4"; 
				this.txtOutput4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				this.txtOutput4.LostFocus += new System.EventHandler(this.txtOutput4_LostFocus); 
				this.txtOutput4.GotFocus += new System.EventHandler(this.txtOutput4_GotFocus); 
				this.txtOutput5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.txtOutput5.Location = new System.Drawing.Point(80, 100); 
				this.txtOutput5.Size = new System.Drawing.Size(80, 20); 
				this.txtOutput5.Text = "textBox5"; 
				this.txtOutput5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				this.txtOutput5.LostFocus += new System.EventHandler(this.txtOutput5_LostFocus); 
				this.txtOutput5.GotFocus += new System.EventHandler(this.txtOutput5_GotFocus); 
				this.txtOutput6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.txtOutput6.Location = new System.Drawing.Point(80, 124); 
				this.txtOutput6.Size = new System.Drawing.Size(80, 20);
				this.txtOutput6.Text = "textBox6"; 
				this.txtOutput6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				this.txtOutput6.LostFocus += new System.EventHandler(this.txtOutput6_LostFocus); 
				this.txtOutput6.GotFocus += new System.EventHandler(this.txtOutput6_GotFocus); 
				// txtOutput7 is the last row at y=148, matching btnOutput7 and cmbOutput7.
				this.txtOutput7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				this.txtOutput7.Location = new System.Drawing.Point(80, 148); 
				this.txtOutput7.Size = new System.Drawing.Size(80, 20); 
				this.txtOutput7.Text = "textBox7"; 
				this.txtOutput7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; 

				this.txtOutput7.LostFocus += new System.EventHandler(this.txtOutput7_LostFocus); 
				this.txtOutput7.GotFocus += new System.EventHandler(this.txtOutput7_GotFocus); 
				/************ ̃{^ ہǢKR{{bNX ************/ 
				this.cmbOutput1.Location = new System.Drawing.Point(80, 4);
				this.cmbOutput1.Size = new System.Drawing.Size(95, 21); 
				// In WinForms, SelectedIndexChanged fires when the index is set from code as well
				// as when the user picks an item. Filling or presetting these combo boxes will
				// therefore run these handlers too.
				this.cmbOutput1.SelectedIndexChanged += new System.EventHandler(this.cmbOutput1_SelectedIndexChanged);
				this.cmbOutput2.Location = new System.Drawing.Point(80, 28); 
				this.cmbOutput2.Size = new System.Drawing.Size(95, 21);
				this.cmbOutput2.SelectedIndexChanged += new System.EventHandler(this.cmbOutput2_SelectedIndexChanged); 
				this.cmbOutput3.Location = new System.Drawing.Point(80, 52);
				this.cmbOutput3.Size = new System.Drawing.Size(95, 21);
				this.cmbOutput3.SelectedIndexChanged += new System.EventHandler(this.cmbOutput3_SelectedIndexChanged); 
				this.cmbOutput4.Location = new System.Drawing.Point(80, 76); 
				this.cmbOutput4.Size = new System.Drawing.Size(95, 21);
				this.cmbOutput4.SelectedIndexChanged += new System.EventHandler(this.cmbOutput4_SelectedIndexChanged); 
				this.cmbOutput5.Location = new System.Drawing.Point(80, 100);
				this.cmbOutput5.Size = new System.Drawing.Size(95, 21);
				this.cmbOutput5.SelectedIndexChanged += new System.EventHandler(this.cmbOutput5_SelectedIndexChanged); 
				this.cmbOutput6.Location = new System.Drawing.Point(80, 124);
				this.cmbOutput6.Size = new System.Drawing.Size(95, 21); 
				this.cmbOutput6.SelectedIndexChanged += new System.EventHandler(this.cmbOutput6_SelectedIndexChanged);
				this.cmbOutput7.Location = new System.Drawing.Point(80, 148);
				this.cmbOutput7.Size = new System.Drawing.Size(95, 21);
				this.cmbOutput7.SelectedIndexChanged += new System.EventHandler(this.cmbOutput7_SelectedIndexChanged); 
				/************ R[h{^ ΂ҁL̃L ************/ 
				this.btnComOutput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// The first three command buttons form a bar at y=172, just below the last row,
				// which ends at 168. They are 60 wide and sit at x 0, 60 and 120 with no gaps, so
				// the bar ends at x=180.
				this.btnComOutput1.Location = new System.Drawing.Point(0, 172);
				this.btnComOutput1.Size = new System.Drawing.Size(60, 24);
				this.btnComOutput1.Click += new System.EventHandler(this.btnComOutput1_Click); 
				this.btnComOutput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnComOutput2.Location = new System.Drawing.Point(60, 172);
				this.btnComOutput2.Size = new System.Drawing.Size(60, 24);
				this.btnComOutput2.Click += new System.EventHandler(this.btnComOutput2_Click); 
				this.btnComOutput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnComOutput3.Location = new System.Drawing.Point(120, 172); 
				this.btnComOutput3.Size = new System.Drawing.Size(60, 24); 
				this.btnComOutput3.Click += new System.EventHandler(this.btnComOutput3_Click); 
				this.btnComOutput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular); 
				// btnComOutput4 continues the bar's x sequence at 180 but is placed at y=300, well
				// below the other three. It is wired to its own Click handler but is left out of
				// outputCommandButton_, so it can only be reached through its field.
				this.btnComOutput4.Location = new System.Drawing.Point(180, 300);
				this.btnComOutput4.Size = new System.Drawing.Size(60, 24);
				this.btnComOutput4.Click += new System.EventHandler(this.btnComOutput4_Click);

				/************ ĚZbeB 񂱂܂ ************/ 
				this.outputButton_ = new System.Windows.Forms.Button[] 
					{ this.btnOutput1, this.btnOutput2, this.btnOutput3, 
					this.btnOutput4, this.btnOutput5, this.btnOutput6, 
					this.btnOutput7, this.btnOutput8, this.btnOutput9, 
					this.btnOutput10, this.btnOutput11, this.btnOutput12, 
					this.btnOutput13, this.btnOutput14 }; 

				// outputLabel_ holds 23 entries in column order. Indices 0 to 6 are the first
				// column, 7 to 13 the second and 14 to 20 the third. Indices 21 and 22 are the two
				// wide labels, so outputLabel_[21] is lblOutput22.
				this.outputLabel_ = new System.Windows.Forms.Label[] 
					{ this.lblOutput1, this.lblOutput2, this.lblOutput3, 
					this.lblOutput4, this.lblOutput5, this.lblOutput6, 
					this.lblOutput7, this.lblOutput8, this.lblOutput9, 
					this.lblOutput10, this.lblOutput11, this.lblOutput12, 
					this.lblOutput13, this.lblOutput14, this.lblOutput15, 
					this.lblOutput16, this.lblOutput17, this.lblOutput18, 
					this.lblOutput19, this.lblOutput20, this.lblOutput21, 
					this.lblOutput22, this.lblOutput23 }; 

				// outputTextBox_[i], outputComboBox_[i] and outputButton_[i] share a row for i
				// from 0 to 6, so one index serves all three on that row.
				this.outputTextBox_ = new System.Windows.Forms.TextBox[] 
					{ this.txtOutput1, this.txtOutput2, this.txtOutput3, 
					this.txtOutput4, this.txtOutput5, this.txtOutput6, 
					this.txtOutput7 }; 

				// outputComboBox_ is filled here but is not part of the null test at the top, so
				// its state alone does not decide whether the block runs.
				this.outputComboBox_ = new System.Windows.Forms.ComboBox[] 
					{ this.cmbOutput1, this.cmbOutput2, this.cmbOutput3, 
					this.cmbOutput4, this.cmbOutput5, this.cmbOutput6, 
					this.cmbOutput7 }; 

				// This is the last assignment in the block and one of the four arrays the null
				// test checks. If anything above throws, it stays null and the next call rebuilds
				// every control. It holds three entries, so an index of 3 or more throws
				// IndexOutOfRangeException.
				this.outputCommandButton_ = new System.Windows.Forms.Button[] 
					{ this.btnComOutput1, this.btnComOutput2, this.btnComOutput3 }; 
			}
		}
		#endregion 
	}
}
