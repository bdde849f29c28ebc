/*
 * Builds the grid of buttons, labels, combo boxes, text boxes and command buttons inside
 * pnlThreeCols on demand. It also gathers the controls into five arrays, so other code of the form
 * can reach them by index instead of by field name. The single method first checks whether any of
 * those arrays is still null. If one is, it creates every control, adds each to the panel, sets
 * its font, position and size, wires its event handler, and assigns the arrays last. The grid has
 * seven rows 24 pixels apart, several control sets placed on the same cells, and a strip of
 * command buttons underneath. The five arrays are the state shared with the rest of the form: once
 * all of them are set, later calls change nothing.
 */
using System;
using System.IO;					//to use File class
using System.Drawing;
using System.Diagnostics;			//to use Process class
using System.Windows.Forms;			//to use MessageBox class etc.
using System.Collections;	//to use Stack class


namespace Selrinia.MAGNEW
{
	public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
	{
		#region 10unitBox列設定操作処理

		/// <summary>
		/// Takes no arguments and returns nothing; its results are the controls now parented to
		/// pnlThreeCols and the five array fields. It can be called any number of times, because
		/// all of its work sits behind the null test below, and after one complete run that test is
		/// false.
		/// </summary>
		private void operateControlThreeColsForm()
		{
			// The five arrays are assigned only at the very end of the block, so they are all
			// non-null only after every control has been created, placed and wired. If any one of
			// them is null, the whole block runs again. Each run creates new instances of every
			// control and stores them in the fields; it does not reuse instances a field already
			// held.
			if((this.threeColsButton_==null)
				|| (this.threeColsLabel_==null)
				|| (this.threeColsTextBox_==null)
				|| (this.threeColsComboBox_==null)
				|| (this.threeColsCommandButton_==null)
				)
			{
				// Fourteen buttons form the button cells of the grid. The Location values below
				// put numbers 1 to 7 in a left column and 8 to 14 in a right column, seven rows
				// each.
				this.btnThreeCols1= new System.Windows.Forms.Button(); 
				this.btnThreeCols2= new System.Windows.Forms.Button(); 
				this.btnThreeCols3= new System.Windows.Forms.Button(); 
				this.btnThreeCols4= new System.Windows.Forms.Button(); 
				this.btnThreeCols5= new System.Windows.Forms.Button(); 
				this.btnThreeCols6= new System.Windows.Forms.Button(); 
				this.btnThreeCols7= new System.Windows.Forms.Button(); 
				this.btnThreeCols8= new System.Windows.Forms.Button(); 
				this.btnThreeCols9= new System.Windows.Forms.Button(); 
				this.btnThreeCols10= new System.Windows.Forms.Button(); 
				this.btnThreeCols11= new System.Windows.Forms.Button(); 
				this.btnThreeCols12= new System.Windows.Forms.Button(); 
				this.btnThreeCols13= new System.Windows.Forms.Button(); 
				this.btnThreeCols14= new System.Windows.Forms.Button(); 
				// Twenty-eight labels. Labels 1 to 7, 8 to 14 and 15 to 21 fill three narrow
				// columns of seven rows, and 22 to 28 are wide labels, one per row, stretching
				// across nearly the whole row.
				this.lblThreeCols1= new System.Windows.Forms.Label();
				this.lblThreeCols2= new System.Windows.Forms.Label();
				this.lblThreeCols3= new System.Windows.Forms.Label();
				this.lblThreeCols4= new System.Windows.Forms.Label();
				this.lblThreeCols5= new System.Windows.Forms.Label();
				this.lblThreeCols6= new System.Windows.Forms.Label();
				this.lblThreeCols7= new System.Windows.Forms.Label();
				this.lblThreeCols8= new System.Windows.Forms.Label();
				this.lblThreeCols9= new System.Windows.Forms.Label();
				this.lblThreeCols10= new System.Windows.Forms.Label();
				this.lblThreeCols11= new System.Windows.Forms.Label();
				this.lblThreeCols12= new System.Windows.Forms.Label();
				this.lblThreeCols13= new System.Windows.Forms.Label();
				this.lblThreeCols14= new System.Windows.Forms.Label();
				this.lblThreeCols15= new System.Windows.Forms.Label();
				this.lblThreeCols16= new System.Windows.Forms.Label();
				this.lblThreeCols17= new System.Windows.Forms.Label();
				this.lblThreeCols18= new System.Windows.Forms.Label();
				this.lblThreeCols19= new System.Windows.Forms.Label();
				this.lblThreeCols20= new System.Windows.Forms.Label();
				this.lblThreeCols21= new System.Windows.Forms.Label();
				this.lblThreeCols22= new System.Windows.Forms.Label();
				this.lblThreeCols23= new System.Windows.Forms.Label();
				this.lblThreeCols24= new System.Windows.Forms.Label();
				this.lblThreeCols25= new System.Windows.Forms.Label();
				this.lblThreeCols26= new System.Windows.Forms.Label();
				this.lblThreeCols27= new System.Windows.Forms.Label();
				this.lblThreeCols28= new System.Windows.Forms.Label();
				// Fourteen combo boxes, split like the buttons into two columns of seven rows.
				this.cmbThreeCols1 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols2 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols3 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols4 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols5 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols6 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols7 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols8 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols9 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols10 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols11 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols12 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols13 = new System.Windows.Forms.ComboBox(); 
				this.cmbThreeCols14 = new System.Windows.Forms.ComboBox(); 
				// Seven text boxes, one per row, all placed in the middle column.
				this.txtThreeCols1= new System.Windows.Forms.TextBox();
				this.txtThreeCols2= new System.Windows.Forms.TextBox();
				this.txtThreeCols3= new System.Windows.Forms.TextBox();
				this.txtThreeCols4= new System.Windows.Forms.TextBox();
				this.txtThreeCols5= new System.Windows.Forms.TextBox();
				this.txtThreeCols6= new System.Windows.Forms.TextBox();
				this.txtThreeCols7= new System.Windows.Forms.TextBox();

		
				// Command buttons go below the seven grid rows instead of inside them.
				this.btnComThreeCols1= new System.Windows.Forms.Button(); 
				this.btnComThreeCols2= new System.Windows.Forms.Button(); 
				this.btnComThreeCols3= new System.Windows.Forms.Button(); 
				this.btnComThreeCols4= new System.Windows.Forms.Button(); 

				
				// Each control is added to pnlThreeCols before its properties are set. Because the
				// panel becomes the parent, every Location below is measured from the panel's
				// client area, not the form's. The Add order also fixes each control's position in
				// the panel's Controls collection, which decides which of two overlapping controls
				// is drawn on top.
				this.pnlThreeCols.Controls.Add(this.btnThreeCols1);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols2);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols3);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols4);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols5);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols6);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols7);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols8);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols9);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols10);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols11);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols12);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols13);
				this.pnlThreeCols.Controls.Add(this.btnThreeCols14);
				// Labels are added after the buttons and before the combo and text boxes. Many
				// cells hold controls from more than one set, so moving any of these Add calls
				// changes how the sets stack.
				this.pnlThreeCols.Controls.Add(this.lblThreeCols1);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols2);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols3);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols4);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols5);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols6);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols7);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols8);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols9);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols10);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols11);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols12);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols13);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols14);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols15);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols16);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols17);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols18);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols19);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols20);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols21);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols22);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols23);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols24);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols25);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols26);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols27);
				this.pnlThreeCols.Controls.Add(this.lblThreeCols28);
				// Combo boxes follow the labels in the panel's collection.
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols1);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols2);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols3);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols4);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols5);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols6);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols7);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols8);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols9);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols10);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols11);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols12);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols13);
				this.pnlThreeCols.Controls.Add(this.cmbThreeCols14);
				// Text boxes follow the combo boxes they share cells with.
				this.pnlThreeCols.Controls.Add(this.txtThreeCols1);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols2);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols3);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols4);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols5);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols6);
				this.pnlThreeCols.Controls.Add(this.txtThreeCols7);
		
				// The four command buttons are added last; they do not overlap the grid rows.
				this.pnlThreeCols.Controls.Add(this.btnComThreeCols1);
				this.pnlThreeCols.Controls.Add(this.btnComThreeCols2);
				this.pnlThreeCols.Controls.Add(this.btnComThreeCols3);
				this.pnlThreeCols.Controls.Add(this.btnComThreeCols4);
			
		

		
				// Every control styled here uses the same font at 9.75 points. The combo boxes get
				// no font in this method, so they take the panel's font. Buttons are 76 by 20
				// pixels, and button n for n in 1..7 sits at x=82, y=4+24*(n-1). For example,
				// btnThreeCols7 lands at y=4+144=148, so its bottom edge is at 168.
				this.btnThreeCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols1.Location = new System.Drawing.Point(82, 4);
				this.btnThreeCols1.Size = new System.Drawing.Size(76, 20);
				// Each button wires its own Click handler instead of sharing one. What a button
				// does is therefore set by the handler it calls, not by its index in
				// threeColsButton_.
				this.btnThreeCols1.Click += new System.EventHandler(this.btnThreeCols1_Click);
				this.btnThreeCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols2.Location = new System.Drawing.Point(82, 28);
				this.btnThreeCols2.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols2.Click += new System.EventHandler(this.btnThreeCols2_Click);
				this.btnThreeCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols3.Location = new System.Drawing.Point(82, 52);
				this.btnThreeCols3.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols3.Click += new System.EventHandler(this.btnThreeCols3_Click);
				this.btnThreeCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols4.Location = new System.Drawing.Point(82, 76);
				this.btnThreeCols4.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols4.Click += new System.EventHandler(this.btnThreeCols4_Click);
				this.btnThreeCols5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols5.Location = new System.Drawing.Point(82, 100);
				this.btnThreeCols5.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols5.Click += new System.EventHandler(this.btnThreeCols5_Click);
				this.btnThreeCols6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols6.Location = new System.Drawing.Point(82, 124);
				this.btnThreeCols6.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols6.Click += new System.EventHandler(this.btnThreeCols6_Click);
				this.btnThreeCols7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols7.Location = new System.Drawing.Point(82, 148);
				this.btnThreeCols7.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols7.Click += new System.EventHandler(this.btnThreeCols7_Click);
				this.btnThreeCols8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// Button 8 starts the right column at x=164 and restarts the row count: button n
				// for n in 8..14 sits at y=4+24*(n-8). So button 14 is at 148, level with button
				// 7. The left column ends at 82+76=158, leaving a 6-pixel gap before 164.
				this.btnThreeCols8.Location = new System.Drawing.Point(164, 4);
				this.btnThreeCols8.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols8.Click += new System.EventHandler(this.btnThreeCols8_Click);
				this.btnThreeCols9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols9.Location = new System.Drawing.Point(164, 28);
				this.btnThreeCols9.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols9.Click += new System.EventHandler(this.btnThreeCols9_Click);
				this.btnThreeCols10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols10.Location = new System.Drawing.Point(164, 52);
				this.btnThreeCols10.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols10.Click += new System.EventHandler(this.btnThreeCols10_Click);
				this.btnThreeCols11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols11.Location = new System.Drawing.Point(164, 76);
				this.btnThreeCols11.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols11.Click += new System.EventHandler(this.btnThreeCols11_Click);
				this.btnThreeCols12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols12.Location = new System.Drawing.Point(164, 100);
				this.btnThreeCols12.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols12.Click += new System.EventHandler(this.btnThreeCols12_Click);
				this.btnThreeCols13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols13.Location = new System.Drawing.Point(164, 124);
				this.btnThreeCols13.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols13.Click += new System.EventHandler(this.btnThreeCols13_Click);
				this.btnThreeCols14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.btnThreeCols14.Location = new System.Drawing.Point(164, 148);
				this.btnThreeCols14.Size = new System.Drawing.Size(76, 20);
				this.btnThreeCols14.Click += new System.EventHandler(this.btnThreeCols14_Click);
				// Labels sit 4 pixels lower than the buttons of the same row, at y=8+24*(row-1),
				// and are 16 pixels high. Label 1 therefore spans y=8..24 beside button 1 at
				// y=4..24, so their bottom edges line up. Labels 1 to 7 occupy x=0..80, just left
				// of the button column at 82.
				this.lblThreeCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols1.Location = new System.Drawing.Point(0, 8);
				this.lblThreeCols1.Size = new System.Drawing.Size(80, 16);
				
				this.lblThreeCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols2.Location = new System.Drawing.Point(0, 32);
				this.lblThreeCols2.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols3.Location = new System.Drawing.Point(0, 56);
				this.lblThreeCols3.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols4.Location = new System.Drawing.Point(0, 80);
				this.lblThreeCols4.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols5.Location = new System.Drawing.Point(0, 104);
				this.lblThreeCols5.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols6.Location = new System.Drawing.Point(0, 128);
				this.lblThreeCols6.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols7.Location = new System.Drawing.Point(0, 152);
				this.lblThreeCols7.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				// Labels 8 to 14 start at x=80 and are 80 wide, covering x=80..160. That is the
				// same area as the left button column (82..158), the text boxes and combo boxes 1
				// to 7, so these controls overlap.
				this.lblThreeCols8.Location = new System.Drawing.Point(80, 8);
				this.lblThreeCols8.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols9.Location = new System.Drawing.Point(80, 32);
				this.lblThreeCols9.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols10.Location = new System.Drawing.Point(80, 56);
				this.lblThreeCols10.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols11.Location = new System.Drawing.Point(80, 80);
				this.lblThreeCols11.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols12.Location = new System.Drawing.Point(80, 104);
				this.lblThreeCols12.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols13.Location = new System.Drawing.Point(80, 128);
				this.lblThreeCols13.Size = new System.Drawing.Size(80, 16);
				this.lblThreeCols14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols14.Location = new System.Drawing.Point(80, 152);
				this.lblThreeCols14.Size = new System.Drawing.Size(80, 16);
				// Labels 15 to 21 are narrower: 72 pixels, from x=168 to 240. That matches combo
				// boxes 8 to 14 exactly and lies inside the right button column (164..240).
				this.lblThreeCols15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols15.Location = new System.Drawing.Point(168, 8);
				this.lblThreeCols15.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols16.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols16.Location = new System.Drawing.Point(168, 32);
				this.lblThreeCols16.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols17.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols17.Location = new System.Drawing.Point(168, 56);
				this.lblThreeCols17.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols18.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols18.Location = new System.Drawing.Point(168, 80);
				this.lblThreeCols18.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols19.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols19.Location = new System.Drawing.Point(168, 104);
				this.lblThreeCols19.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols20.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols20.Location = new System.Drawing.Point(168, 128);
				this.lblThreeCols20.Size = new System.Drawing.Size(72, 16);
				this.lblThreeCols21.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols21.Location = new System.Drawing.Point(168, 152);
				this.lblThreeCols21.Size = new System.Drawing.Size(72, 16);
				// Labels 22 to 28 each span x=8..232, almost the full width of a row. In any row,
				// one of them overlaps every other control of that row. Label 22 belongs to row 1
				// at y=8, and each later one drops by 24.
				this.lblThreeCols22.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols22.Location = new System.Drawing.Point(8, 8);
				this.lblThreeCols22.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols23.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols23.Location = new System.Drawing.Point(8, 32);
				this.lblThreeCols23.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols24.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols24.Location = new System.Drawing.Point(8, 56);
				this.lblThreeCols24.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols25.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols25.Location = new System.Drawing.Point(8, 80);
				this.lblThreeCols25.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols26.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols26.Location = new System.Drawing.Point(8, 104);
				this.lblThreeCols26.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols27.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols27.Location = new System.Drawing.Point(8, 128);
				this.lblThreeCols27.Size = new System.Drawing.Size(224, 16);
				this.lblThreeCols28.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.lblThreeCols28.Location = new System.Drawing.Point(8, 152);
				this.lblThreeCols28.Size = new System.Drawing.Size(224, 16);
		
				// Text boxes share the middle column with combo boxes 1 to 7: both start at x=80,
				// are 80 wide, and use the row positions y=4+24*(row-1). Their text is
				// right-aligned and starts as a fixed string that this method never changes
				// afterwards.
				this.txtThreeCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols1.Location = new System.Drawing.Point(80, 4);
				this.txtThreeCols1.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols1.Text = "textBox1";
				this.txtThreeCols1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				// Each box wires its own LostFocus and GotFocus pair, numbered like the box. What
				// happens when focus enters or leaves a box depends on that pair, not on the box's
				// index in threeColsTextBox_.
				this.txtThreeCols1.LostFocus += new System.EventHandler(this.txtThreeCols1_LostFocus);
				this.txtThreeCols1.GotFocus += new System.EventHandler(this.txtThreeCols1_GotFocus);
				this.txtThreeCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols2.Location = new System.Drawing.Point(80, 28);
				this.txtThreeCols2.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols2.Text = "textBox2";
				this.txtThreeCols2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols2.LostFocus += new System.EventHandler(this.txtThreeCols2_LostFocus);
				this.txtThreeCols2.GotFocus += new System.EventHandler(this.txtThreeCols2_GotFocus);
				this.txtThreeCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols3.Location = new System.Drawing.Point(80, 52);
				this.txtThreeCols3.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols3.Text = "textBox3";
				this.txtThreeCols3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols3.LostFocus += new System.EventHandler(this.txtThreeCols3_LostFocus);
				this.txtThreeCols3.GotFocus += new System.EventHandler(this.txtThreeCols3_GotFocus);
				this.txtThreeCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols4.Location = new System.Drawing.Point(80, 76);
				this.txtThreeCols4.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols4.Text = "textBox4";
				this.txtThreeCols4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols4.LostFocus += new System.EventHandler(this.txtThreeCols4_LostFocus);
				this.txtThreeCols4.GotFocus += new System.EventHandler(this.txtThreeCols4_GotFocus);
				this.txtThreeCols5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols5.Location = new System.Drawing.Point(80, 100);
				this.txtThreeCols5.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols5.Text = "textBox5";
				this.txtThreeCols5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols5.LostFocus += new System.EventHandler(this.txtThreeCols5_LostFocus);
				this.txtThreeCols5.GotFocus += new System.EventHandler(this.txtThreeCols5_GotFocus);
				this.txtThreeCols6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols6.Location = new System.Drawing.Point(80, 124);
				this.txtThreeCols6.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols6.Text = "textBox6";
				this.txtThreeCols6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols6.LostFocus += new System.EventHandler(this.txtThreeCols6_LostFocus);
				this.txtThreeCols6.GotFocus += new System.EventHandler(this.txtThreeCols6_GotFocus);
				// Text box 7 takes row 7 at y=148, the same row as button 7 and combo box 7.
				this.txtThreeCols7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
				this.txtThreeCols7.Location = new System.Drawing.Point(80, 148);
				this.cmbThreeCols1.Size=new System.Drawing.Size(95, 21);
				this.txtThreeCols7.Size = new System.Drawing.Size(80, 20);
				this.txtThreeCols7.Text = "textBox7";
				this.txtThreeCols7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				this.txtThreeCols7.LostFocus += new System.EventHandler(this.txtThreeCols7_LostFocus);
				this.txtThreeCols7.GotFocus += new System.EventHandler(this.txtThreeCols7_GotFocus);
				// Combo boxes 1 to 7 take the middle column at x=80, 80 wide. Their height of 21
				// is one pixel more than the buttons and text boxes. With rows 24 apart, row 1
				// ends at 25 and row 2 starts at 28, leaving a 3-pixel gap.
				this.cmbThreeCols1.Location = new System.Drawing.Point(80, 4);
				this.cmbThreeCols1.Size = new System.Drawing.Size(80, 21);
				// SelectedIndexChanged fires whenever the selection changes, including when code
				// sets SelectedIndex or clears the items. Filling or resetting these boxes from
				// code can therefore run the handlers just as a user choice would.
				this.cmbThreeCols1.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols1_SelectedIndexChanged);
				this.cmbThreeCols2.Location = new System.Drawing.Point(80, 28);
				this.cmbThreeCols2.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols2.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols2_SelectedIndexChanged);
				this.cmbThreeCols3.Location = new System.Drawing.Point(80, 52);
				this.cmbThreeCols3.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols3.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols3_SelectedIndexChanged);
				this.cmbThreeCols4.Location = new System.Drawing.Point(80, 76);
				this.cmbThreeCols4.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols4.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols4_SelectedIndexChanged);
				this.cmbThreeCols5.Location = new System.Drawing.Point(80, 100);
				this.cmbThreeCols5.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols5.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols5_SelectedIndexChanged);
				this.cmbThreeCols6.Location = new System.Drawing.Point(80, 124);
				this.cmbThreeCols6.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols6.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols6_SelectedIndexChanged);
				this.cmbThreeCols7.Location = new System.Drawing.Point(80, 148);
				this.cmbThreeCols7.Size = new System.Drawing.Size(80, 21);
				this.cmbThreeCols7.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols7_SelectedIndexChanged);
				// Combo boxes 8 to 14 take x=168..240, the same area as labels 15 to 21. Each is
				// 72 wide, matching those labels.
				this.cmbThreeCols8.Location = new System.Drawing.Point(168, 4);
				this.cmbThreeCols8.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols8.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols8_SelectedIndexChanged);
				this.cmbThreeCols9.Location = new System.Drawing.Point(168, 28);
				this.cmbThreeCols9.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols9.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols9_SelectedIndexChanged);
				this.cmbThreeCols10.Location = new System.Drawing.Point(168, 52);
				this.cmbThreeCols10.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols10.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols10_SelectedIndexChanged);
				this.cmbThreeCols11.Location = new System.Drawing.Point(168, 76);
				this.cmbThreeCols11.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols11.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols11_SelectedIndexChanged);
				this.cmbThreeCols12.Location = new System.Drawing.Point(168, 100);
				this.cmbThreeCols12.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols12.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols12_SelectedIndexChanged);
				this.cmbThreeCols13.Location = new System.Drawing.Point(168, 124);
				this.cmbThreeCols13.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols13.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols13_SelectedIndexChanged);
				this.cmbThreeCols14.Location = new System.Drawing.Point(168, 148);
				this.cmbThreeCols14.Size = new System.Drawing.Size(72, 21);
				this.cmbThreeCols14.SelectedIndexChanged += new System.EventHandler(this.cmbThreeCols14_SelectedIndexChanged);


				// The command buttons are 60 by 24 pixels. The first three sit at y=172, four
				// pixels below the 168 bottom edge of the seventh button row.
				this.btnComThreeCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
		
				this.btnComThreeCols1.Location = new System.Drawing.Point(0, 172);
				this.btnComThreeCols1.Size = new System.Drawing.Size(60, 24);
				this.btnComThreeCols1.Click += new System.EventHandler(this.btnComThreeCols1_Click);
			
				this.btnComThreeCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
		
				// The second command button starts 60 pixels right of the first, so the buttons
				// tile with no gap.
				this.btnComThreeCols2.Location = new System.Drawing.Point(60, 172);
				this.btnComThreeCols2.Size = new System.Drawing.Size(60, 24);
				this.btnComThreeCols2.Click += new System.EventHandler(this.btnComThreeCols2_Click);
			
				this.btnComThreeCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
		
				// The third command button ends at x=180, which is where the fourth one's x
				// position begins.
				this.btnComThreeCols3.Location = new System.Drawing.Point(120, 172);
				this.btnComThreeCols3.Size = new System.Drawing.Size(60, 24);
				this.btnComThreeCols3.Click += new System.EventHandler(this.btnComThreeCols3_Click);
			
				this.btnComThreeCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
		
				this.btnComThreeCols4.Location  = new System.Drawing.Point(180, 300);
				this.btnComThreeCols4.Size  = new System.Drawing.Size(60, 24);
				// The fourth command button also wires its own Click handler, like the other
				// three.
				this.btnComThreeCols4.Click += new System.EventHandler(this.btnComThreeCols4_Click);
			
		

		
				// Index k of threeColsButton_ holds btnThreeCols(k+1). Indexes 0..6 are the left
				// column and 7..13 the right one, so the row is k % 7 and the column is k / 7. For
				// example, k=9 gives btnThreeCols10 in row index 2 (the third row) of the right
				// column, at y=52.
				this.threeColsButton_ = new System.Windows.Forms.Button[]{this.btnThreeCols1,
																			 this.btnThreeCols2,
																			 this.btnThreeCols3,
																			 this.btnThreeCols4,
																			 this.btnThreeCols5,
																			 this.btnThreeCols6,
																			 this.btnThreeCols7,
																			 this.btnThreeCols8,
																			 this.btnThreeCols9,
																			 this.btnThreeCols10,
																			 this.btnThreeCols11,
																			 this.btnThreeCols12,
																			 this.btnThreeCols13,
																			 this.btnThreeCols14};
				// threeColsLabel_ keeps the numbering of the fields: index k holds
				// lblThreeCols(k+1). Indexes 0..6, 7..13 and 14..20 are the three narrow columns
				// at x=0, 80 and 168, and 21..27 are the wide labels. k % 7 again gives the row.
				this.threeColsLabel_ = new System.Windows.Forms.Label[]{this.lblThreeCols1,
																			 this.lblThreeCols2,
																			 this.lblThreeCols3,
																			 this.lblThreeCols4,
																			 this.lblThreeCols5,
																			 this.lblThreeCols6,
																			 this.lblThreeCols7,
																			 this.lblThreeCols8,
																			 this.lblThreeCols9,
																			 this.lblThreeCols10,
																			 this.lblThreeCols11,
																			 this.lblThreeCols12,
																			 this.lblThreeCols13,
																			 this.lblThreeCols14,
																			 this.lblThreeCols15,
																			 this.lblThreeCols16,
																			 this.lblThreeCols17,
																			 this.lblThreeCols18,
																			 this.lblThreeCols19,
																			 this.lblThreeCols20,
																			 this.lblThreeCols21,
																			 this.lblThreeCols22,
																			 this.lblThreeCols23,
																			 this.lblThreeCols24,
																			 this.lblThreeCols25,
																			 this.lblThreeCols26,
																			 this.lblThreeCols27,
																			 this.lblThreeCols28};
				// Seven entries, one per row and indexed by row. A row index taken from the other
				// arrays as k % 7 therefore selects the text box in the same row.
				this.threeColsTextBox_ = new System.Windows.Forms.TextBox[]{this.txtThreeCols1,
																				 this.txtThreeCols2,
																				 this.txtThreeCols3,
																				 this.txtThreeCols4,
																				 this.txtThreeCols5,
																				 this.txtThreeCols6,
																				 this.txtThreeCols7};
				// Same layout as threeColsButton_: indexes 0..6 are the middle column at x=80 and
				// 7..13 the right column at x=168. Index k and index k+7 share a row.
				this.threeColsComboBox_ = new System.Windows.Forms.ComboBox[]{	this.cmbThreeCols1,
																					 this.cmbThreeCols2,
																					 this.cmbThreeCols3,
																					 this.cmbThreeCols4,
																					 this.cmbThreeCols5,
																					 this.cmbThreeCols6,
																					 this.cmbThreeCols7,
																					 this.cmbThreeCols8,
																					 this.cmbThreeCols9,
																					 this.cmbThreeCols10,
																					 this.cmbThreeCols11,
																					 this.cmbThreeCols12,
																					 this.cmbThreeCols13,
																					 this.cmbThreeCols14};
				// Holds btnComThreeCols1 to btnComThreeCols3 in left-to-right order, at x=0, 60
				// and 120. This is the last of the five arrays assigned, so once it is set, later
				// calls skip the whole block.
				this.threeColsCommandButton_ = new System.Windows.Forms.Button[]{this.btnComThreeCols1,
																					   this.btnComThreeCols2,
																					   this.btnComThreeCols3};
			}
		}
		#endregion
	}
}
