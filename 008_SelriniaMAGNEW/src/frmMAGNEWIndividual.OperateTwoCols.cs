/*
 * Builds the controls of the two-column panel pnlTwoCols on first use and gathers them into four
 * arrays that the rest of the form can index. It creates 15 labels, 7 text boxes, 7 combo boxes
 * and 4 buttons, adds them to the panel, and gives each a fixed position, size and font. Its
 * focus, selection and click events are wired to handler methods of this form by name. The four
 * arrays are assigned only at the very end, and the method's null check tests those arrays, so
 * later calls skip the build once it has completed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Selrinia.MAGNEW;

namespace Selrinia.MAGNEW
{
    public partial class frmMAGNEWIndividual : Form
    {

        /// <summary>
        /// Builds the panel once. Row geometry follows a 24-pixel pitch: row n (1 to 7) puts its
        /// left label at y = 8 + 24*(n-1) and its input at y = 4 + 24*(n-1). For example, row 4
        /// gives a label at y 80 and an input at y 76. The command buttons sit below row 7 at y
        /// 172.
        /// </summary>
        private void operateControlTwoColsForm()
        {
            // The build runs if any one of the four group arrays is still null. Since all four are
            // assigned together at the end, they are either all null or all set once the method
            // has returned normally. A caller can reach the controls through the arrays only after
            // this method has run once.
            if (twoColsLabel_ == null
                || twoColsTextBox_ == null
                || twoColsComboBox_ == null
                || twoColsCommandButton_ == null)
            {
                // ***************************************************
                // *  [2列]パネル
                // ***************************************************
                this.lblTwoCols1 = new System.Windows.Forms.Label();
                // Each control is created with new, and every field is overwritten when the guard
                // passes. Anything that reads these fields before the first call finds them unset.
                this.lblTwoCols2 = new System.Windows.Forms.Label();
                this.lblTwoCols3 = new System.Windows.Forms.Label();
                this.lblTwoCols4 = new System.Windows.Forms.Label();
                this.lblTwoCols5 = new System.Windows.Forms.Label();
                this.lblTwoCols6 = new System.Windows.Forms.Label();
                this.lblTwoCols7 = new System.Windows.Forms.Label();
                this.lblTwoCols8 = new System.Windows.Forms.Label();
                this.lblTwoCols9 = new System.Windows.Forms.Label();
                this.lblTwoCols10 = new System.Windows.Forms.Label();
                this.lblTwoCols11 = new System.Windows.Forms.Label();
                this.lblTwoCols12 = new System.Windows.Forms.Label();
                this.lblTwoCols13 = new System.Windows.Forms.Label();
                this.lblTwoCols14 = new System.Windows.Forms.Label();
                this.lblTwoCols15 = new System.Windows.Forms.Label();
                this.txtTwoCols1 = new System.Windows.Forms.TextBox();
                this.txtTwoCols2 = new System.Windows.Forms.TextBox();
                this.txtTwoCols3 = new System.Windows.Forms.TextBox();
                this.txtTwoCols4 = new System.Windows.Forms.TextBox();
                this.txtTwoCols5 = new System.Windows.Forms.TextBox();
                this.txtTwoCols6 = new System.Windows.Forms.TextBox();
                this.txtTwoCols7 = new System.Windows.Forms.TextBox();
                this.cmbTwoCols1 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols2 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols3 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols4 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols5 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols6 = new System.Windows.Forms.ComboBox();
                this.cmbTwoCols7 = new System.Windows.Forms.ComboBox();
                this.btnComTwoCols1 = new System.Windows.Forms.Button();
                this.btnComTwoCols2 = new System.Windows.Forms.Button();
                this.btnComTwoCols3 = new System.Windows.Forms.Button();
                this.btnComTwoCols4 = new System.Windows.Forms.Button();
                // Add order sets the z-order inside the panel. In Windows Forms the control added
                // earliest sits on top. The right-column labels, text boxes and combo boxes share
                // rectangles at x 120, so this order decides which one is drawn in front when more
                // than one is visible.
                this.pnlTwoCols.Controls.Add(this.lblTwoCols1);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols2);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols3);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols4);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols5);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols6);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols7);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols8);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols9);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols10);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols11);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols12);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols13);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols14);
                this.pnlTwoCols.Controls.Add(this.lblTwoCols15);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols1);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols2);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols3);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols4);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols5);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols6);
                this.pnlTwoCols.Controls.Add(this.txtTwoCols7);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols1);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols2);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols3);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols4);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols5);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols6);
                this.pnlTwoCols.Controls.Add(this.cmbTwoCols7);
                this.pnlTwoCols.Controls.Add(this.btnComTwoCols1);
                this.pnlTwoCols.Controls.Add(this.btnComTwoCols2);
                this.pnlTwoCols.Controls.Add(this.btnComTwoCols3);
                this.pnlTwoCols.Controls.Add(this.btnComTwoCols4);

                // 
                // lblTwoCols1
                // 
                this.lblTwoCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Left-column labels start at x 8 and are 112 wide, so they end exactly at x 120
                // where the input column begins. Each is 16 high on the 24-pixel row pitch, which
                // leaves an 8-pixel gap between rows.
                this.lblTwoCols1.Location = new System.Drawing.Point(8, 8);
                this.lblTwoCols1.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols2
                // 
                this.lblTwoCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Same left-column geometry, shifted one row down (y 32 = 8 + 24).
                this.lblTwoCols2.Location = new System.Drawing.Point(8, 32);
                this.lblTwoCols2.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols3
                // 
                this.lblTwoCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols3.Location = new System.Drawing.Point(8, 56);
                this.lblTwoCols3.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols4
                // 
                this.lblTwoCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols4.Location = new System.Drawing.Point(8, 80);
                this.lblTwoCols4.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols5
                // 
                this.lblTwoCols5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols5.Location = new System.Drawing.Point(8, 104);
                this.lblTwoCols5.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols6
                // 
                this.lblTwoCols6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Row 6 of the left column, y 128 = 8 + 24*5.
                this.lblTwoCols6.Location = new System.Drawing.Point(8, 128);
                this.lblTwoCols6.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols7
                // 
                this.lblTwoCols7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // The last left-column label is row 7 at y 152. It ends at y 168, just above the
                // button row at y 172.
                this.lblTwoCols7.Location = new System.Drawing.Point(8, 152);
                this.lblTwoCols7.Size = new System.Drawing.Size(112, 16);
                // 
                // lblTwoCols8
                // 
                this.lblTwoCols8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // The second group of seven labels starts at x 120 with width 105. That is the
                // same rectangle as the text boxes and combo boxes of the matching row, so row n's
                // right label (lblTwoCols(n+7)) covers the input of row n.
                this.lblTwoCols8.Location = new System.Drawing.Point(120, 8);
                this.lblTwoCols8.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols9
                // 
                this.lblTwoCols9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Right-column label for row 2. lblTwoCols9 pairs with txtTwoCols2 and cmbTwoCols2
                // at y 28.
                this.lblTwoCols9.Location = new System.Drawing.Point(120, 32);
                this.lblTwoCols9.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols10
                // 
                this.lblTwoCols10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols10.Location = new System.Drawing.Point(120, 56);
                this.lblTwoCols10.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols11
                // 
                this.lblTwoCols11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Right-column label for row 4, pairing with the inputs at y 76.
                this.lblTwoCols11.Location = new System.Drawing.Point(120, 80);
                this.lblTwoCols11.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols12
                // 
                this.lblTwoCols12.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols12.Location = new System.Drawing.Point(120, 104);
                this.lblTwoCols12.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols13
                // 
                this.lblTwoCols13.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.lblTwoCols13.Location = new System.Drawing.Point(120, 128);
                this.lblTwoCols13.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols14
                // 
                this.lblTwoCols14.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // The last right-column label, row 7, pairs with txtTwoCols7 and cmbTwoCols7 at y
                // 148.
                this.lblTwoCols14.Location = new System.Drawing.Point(120, 152);
                this.lblTwoCols14.Size = new System.Drawing.Size(105, 16);
                // 
                // lblTwoCols15
                // 
                this.lblTwoCols15.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // A narrow 15-wide label placed at x 225, immediately right of the 105-wide column
                // (120 + 105). It spans x 225 to 240, the same right edge as the button row (4 ×
                // 60 = 240). It is on the first row only.
                this.lblTwoCols15.Location = new System.Drawing.Point(225, 8);
                this.lblTwoCols15.Size = new System.Drawing.Size(15, 16);
                // 
                // txtTwoCols1
                // 
                this.txtTwoCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Text boxes start 4 pixels above their row's label and are 20 high. Row 1 spans y
                // 4 to 24, so its bottom edge lines up with the label's bottom at 8 + 16 = 24.
                this.txtTwoCols1.Location = new System.Drawing.Point(120, 4);
                this.txtTwoCols1.Size = new System.Drawing.Size(105, 20);
                // The text box keeps this initial text until other code assigns Text. Anything
                // that reads Text before that sees this literal.
                this.txtTwoCols1.Text = "textBox1";
                // Right alignment applies to every text box in the group. Entered or assigned
                // values line up against the column's right edge, next to lblTwoCols15 on row 1.
                this.txtTwoCols1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // Each text box has its own LostFocus and GotFocus handler, not a shared one.
                // Changing the number of text boxes therefore means adding or removing a matching
                // handler pair.
                this.txtTwoCols1.LostFocus += new System.EventHandler(this.txtTwoCols1_LostFocus);
                this.txtTwoCols1.GotFocus += new System.EventHandler(this.txtTwoCols1_GotFocus);
                // 
                // txtTwoCols2
                // 
                this.txtTwoCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Row 2 text box at y 28 = 4 + 24, directly over the combo box cmbTwoCols2 at the
                // same point and size width.
                this.txtTwoCols2.Location = new System.Drawing.Point(120, 28);
                this.txtTwoCols2.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols2.Text = "textBox2";
                this.txtTwoCols2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.txtTwoCols2.LostFocus += new System.EventHandler(this.txtTwoCols2_LostFocus);
                this.txtTwoCols2.GotFocus += new System.EventHandler(this.txtTwoCols2_GotFocus);
                // 
                // txtTwoCols3
                // 
                this.txtTwoCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txtTwoCols3.Location = new System.Drawing.Point(120, 52);
                this.txtTwoCols3.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols3.Text = "textBox3";
                this.txtTwoCols3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.txtTwoCols3.LostFocus += new System.EventHandler(this.txtTwoCols3_LostFocus);
                this.txtTwoCols3.GotFocus += new System.EventHandler(this.txtTwoCols3_GotFocus);
                // 
                // txtTwoCols4
                // 
                this.txtTwoCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txtTwoCols4.Location = new System.Drawing.Point(120, 76);
                this.txtTwoCols4.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols4.Text = "textBox4";
                this.txtTwoCols4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // Row 4 handlers follow the same per-box pattern, one method pair for each index.
                this.txtTwoCols4.LostFocus += new System.EventHandler(this.txtTwoCols4_LostFocus);
                this.txtTwoCols4.GotFocus += new System.EventHandler(this.txtTwoCols4_GotFocus);
                // 
                // txtTwoCols5
                // 
                this.txtTwoCols5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txtTwoCols5.Location = new System.Drawing.Point(120, 100);
                this.txtTwoCols5.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols5.Text = "textBox5";
                this.txtTwoCols5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.txtTwoCols5.LostFocus += new System.EventHandler(this.txtTwoCols5_LostFocus);
                this.txtTwoCols5.GotFocus += new System.EventHandler(this.txtTwoCols5_GotFocus);
                // 
                // txtTwoCols6
                // 
                this.txtTwoCols6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                this.txtTwoCols6.Location = new System.Drawing.Point(120, 124);
                this.txtTwoCols6.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols6.Text = "textBox6";
                this.txtTwoCols6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.txtTwoCols6.LostFocus += new System.EventHandler(this.txtTwoCols6_LostFocus);
                this.txtTwoCols6.GotFocus += new System.EventHandler(this.txtTwoCols6_GotFocus);
                // 
                // txtTwoCols7
                // 
                this.txtTwoCols7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Row 7 text box at y 148, the last input row. Its bottom edge at 168 stays above
                // the buttons at 172.
                this.txtTwoCols7.Location = new System.Drawing.Point(120, 148);
                this.txtTwoCols7.Size = new System.Drawing.Size(105, 20);
                this.txtTwoCols7.Text = "textBox7";
                this.txtTwoCols7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // Last focus handler pair. The handlers are bound only inside this one-time block,
                // so each handler is attached to its event exactly once.
                this.txtTwoCols7.LostFocus += new System.EventHandler(this.txtTwoCols7_LostFocus);
                this.txtTwoCols7.GotFocus += new System.EventHandler(this.txtTwoCols7_GotFocus);
                // 
                // cmbTwoCols1
                // 
                this.cmbTwoCols1.Location = new System.Drawing.Point(120, 4);
                // Combo boxes use the same x and y as the text box of their row, with height 21
                // instead of 20. No Font is assigned, so each combo inherits the panel's font
                // through the ambient Font property rather than the fixed Gothic font used
                // elsewhere.
                this.cmbTwoCols1.Size = new System.Drawing.Size(105, 21);
                // The method is written without this., which binds to the same instance method as
                // the this.-qualified handlers above. Each combo box gets its own handler.
                this.cmbTwoCols1.SelectedIndexChanged += new System.EventHandler(cmbTwoCols1_SelectedIndexChanged);
                // 
                // cmbTwoCols2
                // 
                this.cmbTwoCols2.Location = new System.Drawing.Point(120, 28);
                // Row 2 combo at y 28, the same slot as txtTwoCols2.
                this.cmbTwoCols2.Size = new System.Drawing.Size(105, 21);
                this.cmbTwoCols2.SelectedIndexChanged += new System.EventHandler(cmbTwoCols2_SelectedIndexChanged);
                // 
                // cmbTwoCols3
                // 
                this.cmbTwoCols3.Location = new System.Drawing.Point(120, 52);
                this.cmbTwoCols3.Size = new System.Drawing.Size(105, 21);
                this.cmbTwoCols3.SelectedIndexChanged += new System.EventHandler(cmbTwoCols3_SelectedIndexChanged);
                // 
                // cmbTwoCols4
                // 
                this.cmbTwoCols4.Location = new System.Drawing.Point(120, 76);
                this.cmbTwoCols4.Size = new System.Drawing.Size(105, 21);
                // Row 4 combo handler, matching index 3 of the combo array built below.
                this.cmbTwoCols4.SelectedIndexChanged += new System.EventHandler(cmbTwoCols4_SelectedIndexChanged);
                // 
                // cmbTwoCols5
                // 
                this.cmbTwoCols5.Location = new System.Drawing.Point(120, 100);
                this.cmbTwoCols5.Size = new System.Drawing.Size(105, 21);
                this.cmbTwoCols5.SelectedIndexChanged += new System.EventHandler(cmbTwoCols5_SelectedIndexChanged);
                // 
                // cmbTwoCols6
                // 
                this.cmbTwoCols6.Location = new System.Drawing.Point(120, 124);
                this.cmbTwoCols6.Size = new System.Drawing.Size(105, 21);
                this.cmbTwoCols6.SelectedIndexChanged += new System.EventHandler(cmbTwoCols6_SelectedIndexChanged);
                // 
                // cmbTwoCols7
                // 
                this.cmbTwoCols7.Location = new System.Drawing.Point(120, 148);
                // Row 7 combo, y 148, the same slot as txtTwoCols7.
                this.cmbTwoCols7.Size = new System.Drawing.Size(105, 21);
                this.cmbTwoCols7.SelectedIndexChanged += new System.EventHandler(cmbTwoCols7_SelectedIndexChanged);
                // 
                // btnComTwoCols1
                // 
                this.btnComTwoCols1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Four 60-wide buttons tile the bottom row at x 0, 60, 120 and 180. Together they
                // cover x 0 to 240 at y 172 to 196. The first starts at x 0, not at the labels' x
                // 8.
                this.btnComTwoCols1.Location = new System.Drawing.Point(0, 172);
                this.btnComTwoCols1.Size = new System.Drawing.Size(60, 24);
                // Each button has its own Click handler. The handler's position in this sequence
                // matches the button's index in twoColsCommandButton_.
                this.btnComTwoCols1.Click += new System.EventHandler(this.btnComTwoCols1_Click);
                // 
                // btnComTwoCols2
                // 
                this.btnComTwoCols2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Second button, x 60 = 0 + 60, butted against the first with no gap.
                this.btnComTwoCols2.Location = new System.Drawing.Point(60, 172);
                this.btnComTwoCols2.Size = new System.Drawing.Size(60, 24);
                this.btnComTwoCols2.Click += new System.EventHandler(this.btnComTwoCols2_Click);
                // 
                // btnComTwoCols3
                // 
                this.btnComTwoCols3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Third button at x 120, aligned with the left edge of the input column.
                this.btnComTwoCols3.Location = new System.Drawing.Point(120, 172);
                this.btnComTwoCols3.Size = new System.Drawing.Size(60, 24);
                this.btnComTwoCols3.Click += new System.EventHandler(this.btnComTwoCols3_Click);
                // 
                // btnComTwoCols4
                // 
                this.btnComTwoCols4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                // Last button at x 180. It ends at x 240, the same edge as lblTwoCols15.
                this.btnComTwoCols4.Location = new System.Drawing.Point(180, 172);
                this.btnComTwoCols4.Size = new System.Drawing.Size(60, 24);
                this.btnComTwoCols4.Click += new System.EventHandler(this.btnComTwoCols4_Click);

                // コントロールグループ
                this.twoColsLabel_ = new System.Windows.Forms.Label[] {
                    lblTwoCols1, lblTwoCols2, lblTwoCols3, lblTwoCols4, 
                    lblTwoCols5, lblTwoCols6, lblTwoCols7, lblTwoCols8,
                    lblTwoCols9, lblTwoCols10, lblTwoCols11, lblTwoCols12,
                    lblTwoCols13, lblTwoCols14, lblTwoCols15 };
                // Array position follows the numeric suffix: twoColsTextBox_[i] is txtTwoCols(i+1)
                // on row i+1. Together with the label array, index i links twoColsLabel_[i]
                // (left), twoColsLabel_[i+7] (right) and twoColsLabel_[14] (the narrow one). For
                // example, i = 3 gives lblTwoCols4 at y 80, lblTwoCols11 at y 80, and txtTwoCols4
                // at y 76.
                this.twoColsTextBox_ = new System.Windows.Forms.TextBox[] {
                    txtTwoCols1, txtTwoCols2, txtTwoCols3, txtTwoCols4, 
                    txtTwoCols5, txtTwoCols6, txtTwoCols7 };
                // twoColsComboBox_ uses the same 0-to-6 row indexing as twoColsTextBox_. The
                // element at a given index occupies the same rectangle as the text box at that
                // index.
                this.twoColsComboBox_ = new System.Windows.Forms.ComboBox[] {
                    cmbTwoCols1, cmbTwoCols2, cmbTwoCols3, cmbTwoCols4, 
                    cmbTwoCols5, cmbTwoCols6, cmbTwoCols7 };
                // This is the last of the four arrays the guard tests. Once it is assigned, a
                // later call finds every array set and skips the whole build.
                this.twoColsCommandButton_ = new System.Windows.Forms.Button[] {
                    btnComTwoCols1, btnComTwoCols2, btnComTwoCols3, btnComTwoCols4 };
            }
        }
    }
}
