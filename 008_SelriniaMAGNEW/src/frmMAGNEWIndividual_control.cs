/*
 * Builds the child controls of three settings panels on the form on first use: flow direction,
 * zero adjustment, and reset of the built-in counter. Each method creates its labels, combo boxes,
 * text box and buttons, places them in an existing panel, sets font and geometry, and attaches
 * event handlers that live in other parts of this partial class. The control arrays are assigned
 * only at the end, so they also serve as a "built" flag: once they are all set, later calls skip
 * the whole block. The panels pnlFlowDirection, pnlZeroAdjustment and pnlResetBuiltInCounter are
 * not created here and must exist before these methods run.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.NetworkInformation;


namespace Selrinia.MAGNEW
{
    public partial class frmMAGNEWIndividual : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the flow-direction controls on the first call, from two labels, two combo boxes
        /// and four command buttons. The check is on the three arrays rather than the individual
        /// controls, so a call after a successful build does nothing, while any array left null
        /// causes all eight controls to be created again.
        /// </summary>
        private void operateControlFlowDirectionForm()
        {
            // The arrays are filled in the last three statements, so if an exception occurs before
            // then, the next call starts the build over.
            if (flowDirectionLabel_ == null || flowDirectionComboBox_ == null || flowDirectionCommandButton_ == null)
            {

                //  create control
                this.lblFlowDirection1 = new System.Windows.Forms.Label();
                this.lblFlowDirection2 = new System.Windows.Forms.Label();
                this.cmbFlowDirection1 = new System.Windows.Forms.ComboBox();
                this.cmbFlowDirection2 = new System.Windows.Forms.ComboBox();
                this.btnComFlowDirection1 = new System.Windows.Forms.Button();
                this.btnComFlowDirection2 = new System.Windows.Forms.Button();
                this.btnComFlowDirection3 = new System.Windows.Forms.Button();
                this.btnComFlowDirection4 = new System.Windows.Forms.Button();

                // pnlFlowDirection is only referenced here, never created; if it were still null
                // at this point, this line would throw a NullReferenceException.
                this.pnlFlowDirection.Controls.Add(this.lblFlowDirection1);
                this.pnlFlowDirection.Controls.Add(this.lblFlowDirection2);
                this.pnlFlowDirection.Controls.Add(this.cmbFlowDirection1);
                this.pnlFlowDirection.Controls.Add(this.cmbFlowDirection2);
                this.pnlFlowDirection.Controls.Add(this.btnComFlowDirection1);
                this.pnlFlowDirection.Controls.Add(this.btnComFlowDirection2);
                this.pnlFlowDirection.Controls.Add(this.btnComFlowDirection3);
                this.pnlFlowDirection.Controls.Add(this.btnComFlowDirection4);

                // Labels and buttons get a 9.75-point font in this face; the combo boxes are given
                // no font and keep the default.
                this.lblFlowDirection1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblFlowDirection1.Location = new Point(8, 8);
                this.lblFlowDirection1.Size = new Size(224, 16);

                this.lblFlowDirection2.Font = new Font("ＭＳ ゴシック", 9.75F);
                // This label covers almost the same area as cmbFlowDirection1 (x 24–216 here
                // against 28–212 for the combo, both starting at y 28), so the two share a place
                // in the layout.
                this.lblFlowDirection2.Location = new Point(24, 28);
                this.lblFlowDirection2.Size = new Size(192, 16);

                // Only location, size and the SelectedIndexChanged handler are set; no items are
                // added here, so the list is empty until other code fills it.
                this.cmbFlowDirection1.Location = new Point(28, 28);
                this.cmbFlowDirection1.Size = new Size(184, 21);
                this.cmbFlowDirection1.SelectedIndexChanged += new System.EventHandler(this.cmbFlowDirection1_SelectedIndexChanged);

                // The second combo sits on the row below, right-aligned: x 157 plus width 68 ends
                // at 225.
                this.cmbFlowDirection2.Location = new Point(157, 52);
                this.cmbFlowDirection2.Size = new Size(68, 21);
                this.cmbFlowDirection2.SelectedIndexChanged += new System.EventHandler(this.cmbFlowDirection2_SelectedIndexChanged);

                // The four command buttons form a row along the bottom: each is 60 wide at x 0,
                // 60, 120 and 180, covering x 0–240 at y 172–196. The other two methods use the
                // same row layout.
                this.btnComFlowDirection1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComFlowDirection1.Location = new Point(0, 172);
                this.btnComFlowDirection1.Size = new Size(60, 24);
                this.btnComFlowDirection1.Click += new System.EventHandler(this.btnComFlowDirection1_Click);

                this.btnComFlowDirection2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComFlowDirection2.Location = new Point(60, 172);
                this.btnComFlowDirection2.Size = new Size(60, 24);
                this.btnComFlowDirection2.Click += new System.EventHandler(this.btnComFlowDirection2_Click);

                this.btnComFlowDirection3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComFlowDirection3.Location = new Point(120, 172);
                this.btnComFlowDirection3.Size = new Size(60, 24);
                this.btnComFlowDirection3.Click += new System.EventHandler(this.btnComFlowDirection3_Click);

                this.btnComFlowDirection4.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComFlowDirection4.Location = new Point(180, 172);
                this.btnComFlowDirection4.Size = new Size(60, 24);
                this.btnComFlowDirection4.Click += new System.EventHandler(this.btnComFlowDirection4_Click);

                // Array order matches the numeric suffixes, so index 0 is lblFlowDirection1 /
                // cmbFlowDirection1 / btnComFlowDirection1. Code that indexes these arrays depends
                // on this order.
                this.flowDirectionLabel_ = new System.Windows.Forms.Label[2] { lblFlowDirection1, lblFlowDirection2 };
                this.flowDirectionComboBox_ = new System.Windows.Forms.ComboBox[2] { cmbFlowDirection1, cmbFlowDirection2 };
                this.flowDirectionCommandButton_ = new System.Windows.Forms.Button[4] { btnComFlowDirection1, btnComFlowDirection2, btnComFlowDirection3, btnComFlowDirection4 };
            }
        }


        /// <summary>
        /// Builds the zero-adjustment controls on the first call. Unlike the other two methods, it
        /// also creates a nested panel, pnlSubZeroAdjustment, which holds part of the controls. The
        /// guard checks five arrays, and all five are assigned together at the end.
        /// </summary>
        private void operateControlZeroAdjustmentForm()
        {
            if (zeroAdjustmentButton_ == null || zeroAdjustmentLabel_ == null || zeroAdjustmentPanel_ == null || zeroAdjustmentComboBox_ == null || zeroAdjustmentCommandButton_ == null)
            {
                //  create control
                this.lblZeroAdjustment1 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment2 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment3 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment4 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment5 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment6 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment7 = new System.Windows.Forms.Label();
                this.lblZeroAdjustment8 = new System.Windows.Forms.Label();
                this.btnZeroAdjustment1 = new System.Windows.Forms.Button();
                this.btnZeroAdjustment2 = new System.Windows.Forms.Button();
                this.btnZeroAdjustment3 = new System.Windows.Forms.Button();
                this.btnZeroAdjustment4 = new System.Windows.Forms.Button();
                this.btnZeroAdjustment5 = new System.Windows.Forms.Button();
                this.btnZeroAdjustment6 = new System.Windows.Forms.Button();
                this.cmbZeroAdjustment1 = new System.Windows.Forms.ComboBox();

                // This nested panel is created here, unlike the outer pnlZeroAdjustment, which
                // must already exist.
                this.pnlSubZeroAdjustment = new System.Windows.Forms.Panel();
                this.btnComZeroAdjustment1 = new System.Windows.Forms.Button();
                this.btnComZeroAdjustment2 = new System.Windows.Forms.Button();
                this.btnComZeroAdjustment3 = new System.Windows.Forms.Button();
                this.btnComZeroAdjustment4 = new System.Windows.Forms.Button();

                // These five controls belong to the nested panel, so their locations are relative
                // to it. btnZeroAdjustment3 at (40,40) therefore appears at (40,90) on the outer
                // panel, because the nested panel sits at (0,50).
                this.pnlSubZeroAdjustment.Controls.Add(this.lblZeroAdjustment7);
                this.pnlSubZeroAdjustment.Controls.Add(this.lblZeroAdjustment8);
                this.pnlSubZeroAdjustment.Controls.Add(this.btnZeroAdjustment3);
                this.pnlSubZeroAdjustment.Controls.Add(this.btnZeroAdjustment4);
                this.pnlSubZeroAdjustment.Controls.Add(this.cmbZeroAdjustment1);

                // The nested panel is added first. In WinForms, index 0 of a Controls collection
                // is frontmost, so wherever the nested panel overlaps the outer-panel buttons, it
                // is drawn on top of them.
                this.pnlZeroAdjustment.Controls.Add(this.pnlSubZeroAdjustment);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment1);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment2);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment3);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment4);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment5);
                this.pnlZeroAdjustment.Controls.Add(this.lblZeroAdjustment6);
                this.pnlZeroAdjustment.Controls.Add(this.btnZeroAdjustment1);
                this.pnlZeroAdjustment.Controls.Add(this.btnZeroAdjustment2);
                this.pnlZeroAdjustment.Controls.Add(this.btnZeroAdjustment5);
                this.pnlZeroAdjustment.Controls.Add(this.btnZeroAdjustment6);
                this.pnlZeroAdjustment.Controls.Add(this.btnComZeroAdjustment1);
                this.pnlZeroAdjustment.Controls.Add(this.btnComZeroAdjustment2);
                this.pnlZeroAdjustment.Controls.Add(this.btnComZeroAdjustment3);
                this.pnlZeroAdjustment.Controls.Add(this.btnComZeroAdjustment4);
                // The nested panel spans y 50–170, ending just above the command-button row at y
                // 172. This range covers the outer buttons at y 64–156.
                this.pnlSubZeroAdjustment.Location = new Point(0, 50);
                this.pnlSubZeroAdjustment.Size = new Size(240, 120);

                // The four outer-panel buttons form a column at x 40, 168 wide and 20 high, at y
                // 64, 88, 112 and 136, which is a 24-pixel step. btnZeroAdjustment3 and 4 use the
                // same x and size but sit in the nested panel.
                this.btnZeroAdjustment1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment1.Location = new Point(40, 64);
                this.btnZeroAdjustment1.Size = new Size(168, 20);
                this.btnZeroAdjustment1.Click += new System.EventHandler(this.btnZeroAdjustment1_Click);

                this.btnZeroAdjustment2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment2.Location = new Point(40, 88);
                this.btnZeroAdjustment2.Size = new Size(168, 20);
                this.btnZeroAdjustment2.Click += new System.EventHandler(this.btnZeroAdjustment2_Click);

                this.btnZeroAdjustment3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment3.Location = new Point(40, 40);
                this.btnZeroAdjustment3.Size = new Size(168, 20);
                this.btnZeroAdjustment3.Click += new System.EventHandler(this.btnZeroAdjustment3_Click);

                // This button has the same local coordinates (40,64) as btnZeroAdjustment1.
                // Because it is inside the nested panel, it appears at (40,114) on the outer
                // panel, where it overlaps btnZeroAdjustment5 at y 112.
                this.btnZeroAdjustment4.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment4.Location = new Point(40, 64);
                this.btnZeroAdjustment4.Size = new Size(168, 20);
                this.btnZeroAdjustment4.Click += new System.EventHandler(this.btnZeroAdjustment4_Click);

                this.btnZeroAdjustment5.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment5.Location = new Point(40, 112);
                this.btnZeroAdjustment5.Size = new Size(168, 20);
                this.btnZeroAdjustment5.Click += new System.EventHandler(this.btnZeroAdjustment5_Click);

                this.btnZeroAdjustment6.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnZeroAdjustment6.Location = new Point(40, 136);
                this.btnZeroAdjustment6.Size = new Size(168, 20);
                this.btnZeroAdjustment6.Click += new System.EventHandler(this.btnZeroAdjustment6_Click);

                // Labels 1 to 6 form a grid of two rows (y 8 and 32) and three columns (x 8, 80
                // and 168), 16 high. The columns are 72, 80 and 72 wide.
                this.lblZeroAdjustment1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment1.Location = new Point(8, 8);
                this.lblZeroAdjustment1.Size = new Size(72, 16);

                this.lblZeroAdjustment2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment2.Location = new Point(8, 32);
                this.lblZeroAdjustment2.Size = new Size(72, 16);

                this.lblZeroAdjustment3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment3.Location = new Point(80, 8);
                this.lblZeroAdjustment3.Size = new Size(80, 16);

                this.lblZeroAdjustment4.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment4.Location = new Point(80, 32);
                this.lblZeroAdjustment4.Size = new Size(80, 16);

                this.lblZeroAdjustment5.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment5.Location = new Point(168, 8);
                this.lblZeroAdjustment5.Size = new Size(72, 16);

                this.lblZeroAdjustment6.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment6.Location = new Point(168, 32);
                this.lblZeroAdjustment6.Size = new Size(72, 16);

                // Labels 7 and 8 share one row at y 16 inside the nested panel. Label 7 spans x
                // 8–160 and label 8 spans x 168–240.
                this.lblZeroAdjustment7.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment7.Location = new Point(8, 16);
                this.lblZeroAdjustment7.Size = new Size(152, 16);

                this.lblZeroAdjustment8.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblZeroAdjustment8.Location = new Point(168, 16);
                this.lblZeroAdjustment8.Size = new Size(72, 16);

                // The combo spans x 165–225 and y 20–41 in the nested panel, so it overlaps
                // lblZeroAdjustment8 (x 168–240, y 16–32).
                this.cmbZeroAdjustment1.Location = new Point(165, 20);
                this.cmbZeroAdjustment1.Size = new Size(60, 21);
                this.cmbZeroAdjustment1.SelectedIndexChanged += new System.EventHandler(this.cmbZeroAdjustment1_SelectedIndexChanged);

                // The command-button row repeats the flow-direction layout: four 60-wide buttons
                // at y 172, at x 0, 60, 120 and 180.
                this.btnComZeroAdjustment1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComZeroAdjustment1.Location = new Point(0, 172);
                this.btnComZeroAdjustment1.Size = new Size(60, 24);
                this.btnComZeroAdjustment1.Click += new System.EventHandler(this.btnComZeroAdjustment1_Click);

                this.btnComZeroAdjustment2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComZeroAdjustment2.Location = new Point(60, 172);
                this.btnComZeroAdjustment2.Size = new Size(60, 24);
                this.btnComZeroAdjustment2.Click += new System.EventHandler(this.btnComZeroAdjustment2_Click);

                this.btnComZeroAdjustment3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComZeroAdjustment3.Location = new Point(120, 172);
                this.btnComZeroAdjustment3.Size = new Size(60, 24);
                this.btnComZeroAdjustment3.Click += new System.EventHandler(this.btnComZeroAdjustment3_Click);

                this.btnComZeroAdjustment4.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComZeroAdjustment4.Location = new Point(180, 172);
                this.btnComZeroAdjustment4.Size = new Size(60, 24);
                this.btnComZeroAdjustment4.Click += new System.EventHandler(this.btnComZeroAdjustment4_Click);

                // Index 6 and 7 of the label array, and index 2 and 3 of the button array, hold
                // the controls inside the nested panel. The rest are on the outer panel. Code that
                // shows, hides or labels by index must account for this split.
                this.zeroAdjustmentLabel_ = new System.Windows.Forms.Label[8] { lblZeroAdjustment1, lblZeroAdjustment2, lblZeroAdjustment3, lblZeroAdjustment4, lblZeroAdjustment5, lblZeroAdjustment6, lblZeroAdjustment7, lblZeroAdjustment8 };
                this.zeroAdjustmentButton_ = new System.Windows.Forms.Button[6] { btnZeroAdjustment1, btnZeroAdjustment2, btnZeroAdjustment3, btnZeroAdjustment4, btnZeroAdjustment5, btnZeroAdjustment6 };
                this.zeroAdjustmentComboBox_ = new System.Windows.Forms.ComboBox[1] { cmbZeroAdjustment1 };
                // The single-element panel array gives access to the nested panel alongside the
                // other arrays. Assigning it last with the rest means the guard sees all five
                // arrays set at once.
                this.zeroAdjustmentPanel_ = new System.Windows.Forms.Panel[1] { pnlSubZeroAdjustment };
                this.zeroAdjustmentCommandButton_ = new System.Windows.Forms.Button[4] { btnComZeroAdjustment1, btnComZeroAdjustment2, btnComZeroAdjustment3, btnComZeroAdjustment4 };
            }
        }

        /// <summary>
        /// Builds the reset-counter controls on the first call: one action button, three labels,
        /// one text box and four command buttons, all added directly to pnlResetBuiltInCounter. As
        /// in the other methods, the arrays are assigned last and the guard checks all four of
        /// them.
        /// </summary>
        private void operateControlResetBuiltInCounterForm()
        {
            if (resetBuiltInCounterButton_ == null || resetBuiltInCounterLabel_ == null || resetBuiltInCounterTextBox_ == null || resetBuiltInCounterCommandButton_ == null)
            {
                //  create control
                this.btnResetBuiltInCounter1 = new System.Windows.Forms.Button();
                this.lblResetBuiltInCounter1 = new System.Windows.Forms.Label();
                this.lblResetBuiltInCounter2 = new System.Windows.Forms.Label();
                this.lblResetBuiltInCounter3 = new System.Windows.Forms.Label();
                this.txtResetBuiltInCounter1 = new System.Windows.Forms.TextBox();
                this.btnComResetBuiltInCounter1 = new System.Windows.Forms.Button();
                this.btnComResetBuiltInCounter2 = new System.Windows.Forms.Button();
                this.btnComResetBuiltInCounter3 = new System.Windows.Forms.Button();
                this.btnComResetBuiltInCounter4 = new System.Windows.Forms.Button();

                // pnlResetBuiltInCounter is not created in this method and has to exist before the
                // call.
                this.pnlResetBuiltInCounter.Controls.Add(this.btnResetBuiltInCounter1);
                this.pnlResetBuiltInCounter.Controls.Add(this.lblResetBuiltInCounter1);
                this.pnlResetBuiltInCounter.Controls.Add(this.lblResetBuiltInCounter2);
                this.pnlResetBuiltInCounter.Controls.Add(this.lblResetBuiltInCounter3);
                this.pnlResetBuiltInCounter.Controls.Add(this.txtResetBuiltInCounter1);
                this.pnlResetBuiltInCounter.Controls.Add(this.btnComResetBuiltInCounter1);
                this.pnlResetBuiltInCounter.Controls.Add(this.btnComResetBuiltInCounter2);
                this.pnlResetBuiltInCounter.Controls.Add(this.btnComResetBuiltInCounter3);
                this.pnlResetBuiltInCounter.Controls.Add(this.btnComResetBuiltInCounter4);

                this.btnResetBuiltInCounter1.Font = new Font("ＭＳ ゴシック", 9.75F);
                // The action button is at y 77, below the text box that ends at y 48. It has the
                // same x and size as the button column on the zero-adjustment panel.
                this.btnResetBuiltInCounter1.Location = new Point(40, 77);
                this.btnResetBuiltInCounter1.Size = new Size(168, 20);
                this.btnResetBuiltInCounter1.Click += new System.EventHandler(this.btnResetBuiltInCounter1_Click);

                // Labels 1 and 2 are stacked at x 8 (y 8 and 32). Label 3 is at x 120, y 8,
                // directly above the text box.
                this.lblResetBuiltInCounter1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblResetBuiltInCounter1.Location = new Point(8, 8);
                this.lblResetBuiltInCounter1.Size = new Size(112, 16);

                this.lblResetBuiltInCounter2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblResetBuiltInCounter2.Location = new Point(8, 32);
                this.lblResetBuiltInCounter2.Size = new Size(112, 16);

                this.lblResetBuiltInCounter3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.lblResetBuiltInCounter3.Location = new Point(120, 8);
                this.lblResetBuiltInCounter3.Size = new Size(120, 16);

                // The text box lines up under lblResetBuiltInCounter3 and spans x 120–225. Its
                // height is 20, which is the same as the buttons.
                this.txtResetBuiltInCounter1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.txtResetBuiltInCounter1.Location = new Point(120, 28);
                this.txtResetBuiltInCounter1.Size = new Size(105, 20);
                // The initial Text is the literal "textBox1", and values are right-aligned in the
                // box.
                this.txtResetBuiltInCounter1.Text = "textBox1";
                this.txtResetBuiltInCounter1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // Focus changes in the text box go to two handlers in another part of the class.
                // They are attached only inside the guard, once per build, so repeat calls with
                // the arrays set do not attach them again.
                this.txtResetBuiltInCounter1.LostFocus += new System.EventHandler(this.txtResetBuiltInCounter1_LostFocus);
                this.txtResetBuiltInCounter1.GotFocus += new System.EventHandler(this.txtResetBuiltInCounter1_GotFocus);

                // This is the same four-button bottom row at y 172 that the other two panels use.
                this.btnComResetBuiltInCounter1.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComResetBuiltInCounter1.Location = new Point(0, 172);
                this.btnComResetBuiltInCounter1.Size = new Size(60, 24);
                this.btnComResetBuiltInCounter1.Click += new System.EventHandler(this.btnComResetBuiltInCounter1_Click);

                this.btnComResetBuiltInCounter2.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComResetBuiltInCounter2.Location = new Point(60, 172);
                this.btnComResetBuiltInCounter2.Size = new Size(60, 24);
                this.btnComResetBuiltInCounter2.Click += new System.EventHandler(this.btnComResetBuiltInCounter2_Click);

                this.btnComResetBuiltInCounter3.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComResetBuiltInCounter3.Location = new Point(120, 172);
                this.btnComResetBuiltInCounter3.Size = new Size(60, 24);
                this.btnComResetBuiltInCounter3.Click += new System.EventHandler(this.btnComResetBuiltInCounter3_Click);

                this.btnComResetBuiltInCounter4.Font = new Font("ＭＳ ゴシック", 9.75F);
                this.btnComResetBuiltInCounter4.Location = new Point(180, 172);
                this.btnComResetBuiltInCounter4.Size = new Size(60, 24);
                this.btnComResetBuiltInCounter4.Click += new System.EventHandler(this.btnComResetBuiltInCounter4_Click);

                // Each array holds its controls in numeric-suffix order. The single button and
                // single text box are still wrapped in arrays so they match the other groups.
                this.resetBuiltInCounterButton_ = new System.Windows.Forms.Button[1] { btnResetBuiltInCounter1 };
                this.resetBuiltInCounterLabel_ = new System.Windows.Forms.Label[3] { lblResetBuiltInCounter1, lblResetBuiltInCounter2, lblResetBuiltInCounter3 };
                this.resetBuiltInCounterTextBox_ = new System.Windows.Forms.TextBox[1] { txtResetBuiltInCounter1 };
                this.resetBuiltInCounterCommandButton_ = new System.Windows.Forms.Button[4] { btnComResetBuiltInCounter1, btnComResetBuiltInCounter2, btnComResetBuiltInCounter3, btnComResetBuiltInCounter4 };
            }
        }
    }
}
