/*
 * Builds, on first use, the Windows Forms controls for one screen of frmSCTIndividual, chosen by
 * the NextDisplayForm value passed to operateControl. For each screen the method creates buttons,
 * labels, text boxes and combo boxes and adds them to that screen's panel. It gives each one a
 * font, position and size in panel coordinates and hooks its Click, GotFocus, LostFocus or
 * SelectedIndexChanged handler. It then collects the controls into per-screen arrays held in form
 * fields, and those fields also mark the screen as built, so a repeat call returns before creating
 * anything. The cases in the final group build nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Selrinia.Comm.SFCabst;


namespace Selrinia.SCT
{
    public partial class frmSCTIndividual : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes the screen about to be shown and makes sure its controls exist; it returns nothing
        /// and reports no outcome. As a precondition, the panel each case fills (pnlAdjustment,
        /// pnlDPAdjustment, pnlRange and so on) must already be constructed. Every case calls
        /// Controls.Add on it directly, so a null panel would raise NullReferenceException at the
        /// first Add, before any group array is assigned.
        /// </summary>
        private void operateControl(NextDisplayForm from)
        {
            // The switch has no default branch, so a NextDisplayForm value that no case names
            // passes straight through with no effect, just like the empty cases at the end. The
            // guards use return rather than break, which has the same effect here because no
            // statement follows the switch.
            switch (from)
            {
                // 表示が「A/D point A」の場合
                case NextDisplayForm.nextAdjustment:
                    // Build-once guard. Both arrays are assigned only at the end of this case,
                    // after every control has been created and configured, so both being non-null
                    // means an earlier call finished the build. Without this return, a second call
                    // would put another set of buttons into pnlAdjustment and point the
                    // btnAdjustment fields at the new set. Because of the &&, if only one array
                    // were set the whole screen would be built again; within this method the two
                    // are always assigned together.
                    if (adjustmentButton_ != null &&
                        adjustmentCommandButton_ != null)
                    {
                        // Leaving here also skips every += below, so each button built by this
                        // case keeps a single Click subscription for as long as the arrays stay
                        // assigned.
                        return;
                    }

                    // New instances replace whatever the btnAdjustment fields held before. The
                    // guard above limits this to calls made while the group arrays are unset.
                    // These three buttons end up in adjustmentButton_ and form a column near the
                    // top of the panel.
                    this.btnAdjustment1 = new System.Windows.Forms.Button();
                    this.btnAdjustment2 = new System.Windows.Forms.Button();
                    this.btnAdjustment3 = new System.Windows.Forms.Button();

                    // These two end up in adjustmentCommandButton_ and sit on the bottom row of
                    // the panel at y 172.
                    this.btnComAdjustment1 = new System.Windows.Forms.Button();
                    this.btnComAdjustment2 = new System.Windows.Forms.Button();

                    // Controls are added before their Font, Location and Size are set; WinForms
                    // applies these properties to a parented control just as it does to an
                    // unparented one, so the layout comes out the same. Each Add appends to the
                    // collection, and the control at index 0 is front-most in the z-order, so
                    // earlier-added controls are drawn over later ones wherever they overlap.
                    this.pnlAdjustment.Controls.Add(this.btnAdjustment1);
                    this.pnlAdjustment.Controls.Add(this.btnAdjustment2);
                    this.pnlAdjustment.Controls.Add(this.btnAdjustment3);
                    this.pnlAdjustment.Controls.Add(this.btnComAdjustment1);
                    this.pnlAdjustment.Controls.Add(this.btnComAdjustment2);

                    // Nearly every control in this method gets its own new Font object with this
                    // face name, 9.75 points and Regular style. The exceptions are the few places
                    // where an OS-language test picks a smaller size, and the controls given no
                    // font, which take their panel's font. If the face name is not installed, GDI+
                    // falls back to a default family rather than failing.
                    this.btnAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The upper buttons are 168 wide starting at x 40, so each spans x 40 to 208.
                    // Rows are 24 apart (y 5, 29, 53) and the buttons are 20 high, which leaves a
                    // 4-pixel gap between neighbours. Every screen with an upper button column
                    // uses this same geometry.
                    this.btnAdjustment1.Location = new System.Drawing.Point(40, 5);
                    this.btnAdjustment1.Size = new System.Drawing.Size(168, 20);
                    // The handler is attached with +=. Because the guard stops this block from
                    // running again while the arrays are set, the button is never subscribed
                    // twice.
                    this.btnAdjustment1.Click += new System.EventHandler(this.btnAdjustment1_Click);

                    this.btnAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Second row: y 29 is the first row's y 5 plus the 24-pixel step.
                    this.btnAdjustment2.Location = new System.Drawing.Point(40, 29);
                    this.btnAdjustment2.Size = new System.Drawing.Size(168, 20);
                    this.btnAdjustment2.Click += new System.EventHandler(this.btnAdjustment2_Click);

                    // Third row at y 53 (29 + 24); its bottom edge at 73 leaves the middle of the
                    // panel free down to the command row.
                    this.btnAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnAdjustment3.Location = new System.Drawing.Point(40, 53);
                    this.btnAdjustment3.Size = new System.Drawing.Size(168, 20);
                    this.btnAdjustment3.Click += new System.EventHandler(this.btnAdjustment3_Click);

                    // Command buttons are 60 by 24 and start at y 172, so they occupy y 172 to
                    // 196. The bottom row works as four 60-pixel slots at x 0, 60, 120 and 180
                    // across a 240-pixel width. With only two command buttons, this screen uses
                    // the first and last slots and leaves x 60 to 180 empty.
                    this.btnComAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComAdjustment1.Location = new System.Drawing.Point(0, 172);
                    this.btnComAdjustment1.Size = new System.Drawing.Size(60, 24);
                    this.btnComAdjustment1.Click += new System.EventHandler(this.btnComAdjustment1_Click);

                    // The last slot: 180 + 60 = 240 puts this button's right edge at 240, the
                    // width the slot grid assumes.
                    this.btnComAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComAdjustment2.Location = new System.Drawing.Point(180, 172);
                    this.btnComAdjustment2.Size = new System.Drawing.Size(60, 24);
                    this.btnComAdjustment2.Click += new System.EventHandler(this.btnComAdjustment2_Click);

                    // ボタン
                    this.adjustmentButton_ = new System.Windows.Forms.Button[] {
                        this.btnAdjustment1,
                        this.btnAdjustment2,
                        this.btnAdjustment3
                    };
                    // コマンドボタン
                    this.adjustmentCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComAdjustment1,
                        this.btnComAdjustment2
                    };
                    // adjustmentButton_ holds the three upper buttons in top-to-bottom order, and
                    // adjustmentCommandButton_ holds the two command buttons left to right. Index
                    // 0 is therefore the top button and the leftmost command button. Code that
                    // reaches these controls by index depends on that order.
                    break;

                // 表示が「D/P point A」の場合
                case NextDisplayForm.nextDPAdjustment:
                    // Same build-once guard, this time over three arrays. The screen counts as
                    // built only when the button, label and command-button arrays are all set, and
                    // this case assigns all three together at its end.
                    if (dpadjustmentButton_ != null &&
                        dpadjustmentLabel_ != null &&
                        dpadjustmentCommandButton_ != null)
                    {
                        return;
                    }

                    // Two upper buttons, at y 5 and 29, in the same x 40 to 208 column as on the
                    // other screens.
                    this.btnDPAdjustment1 = new System.Windows.Forms.Button();
                    this.btnDPAdjustment2 = new System.Windows.Forms.Button();

                    // The nine labels form a three-by-three grid: lblDPAdjustment1 to 3 run down
                    // the left column, 4 to 6 down the middle and 7 to 9 down the right. Each
                    // column uses the rows y 80, 104 and 128.
                    this.lblDPAdjustment1 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment2 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment3 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment4 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment5 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment6 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment7 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment8 = new System.Windows.Forms.Label();
                    this.lblDPAdjustment9 = new System.Windows.Forms.Label();

                    // Three command buttons take the bottom-row slots at x 0, 60 and 180, leaving
                    // the x 120 slot empty.
                    this.btnComDPAdjustment1 = new System.Windows.Forms.Button();
                    this.btnComDPAdjustment2 = new System.Windows.Forms.Button();
                    this.btnComDPAdjustment3 = new System.Windows.Forms.Button();

                    // The Add order matters for one pair here. lblDPAdjustment2 is added before
                    // lblDPAdjustment5, so it is drawn in front of it. The two overlap by two
                    // pixels, because the second left label is set to 82 wide below.
                    this.pnlDPAdjustment.Controls.Add(this.btnDPAdjustment1);
                    this.pnlDPAdjustment.Controls.Add(this.btnDPAdjustment2);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment1);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment2);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment3);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment4);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment5);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment6);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment7);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment8);
                    this.pnlDPAdjustment.Controls.Add(this.lblDPAdjustment9);
                    this.pnlDPAdjustment.Controls.Add(this.btnComDPAdjustment1);
                    this.pnlDPAdjustment.Controls.Add(this.btnComDPAdjustment2);
                    this.pnlDPAdjustment.Controls.Add(this.btnComDPAdjustment3);

                    // Top row of the upper column: x 40 to 208, y 5 to 25.
                    this.btnDPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnDPAdjustment1.Location = new System.Drawing.Point(40, 5);
                    this.btnDPAdjustment1.Size = new System.Drawing.Size(168, 20);
                    this.btnDPAdjustment1.Click += new System.EventHandler(this.btnDPAdjustment1_Click);

                    // Second row, y 29 to 49; the label grid starts 31 pixels lower at y 80.
                    this.btnDPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnDPAdjustment2.Location = new System.Drawing.Point(40, 29);
                    this.btnDPAdjustment2.Size = new System.Drawing.Size(168, 20);
                    this.btnDPAdjustment2.Click += new System.EventHandler(this.btnDPAdjustment2_Click);

                    // Left column, first row: x 0 to 80, y 80 to 96.
                    this.lblDPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPAdjustment1.Location = new System.Drawing.Point(0, 80);
                    this.lblDPAdjustment1.Size = new System.Drawing.Size(80, 16);

                    // The size depends on the OS language. When StringUtil.GetOsLanguage() equals
                    // Constant.PRM_LANG_US the label gets 8 points; any other value gets 9.75. On
                    // a system reported as the US setting, only this label shrinks while its
                    // neighbours stay at 9.75. Every other language, including the Japanese
                    // constant, keeps 9.75 here.
                    this.lblDPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPAdjustment2.Location = new System.Drawing.Point(0, 104);
                    // This label is 82 wide instead of 80, so it runs from x 0 to 82. It overlaps
                    // lblDPAdjustment5, which starts at x 80 on the same y 104 row, by two pixels,
                    // and is drawn in front of it because it was added first.
                    this.lblDPAdjustment2.Size = new System.Drawing.Size(82, 16);

                    this.lblDPAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Left column, third row at y 128, ending at 144 and leaving 28 pixels above
                    // the command row at 172.
                    this.lblDPAdjustment3.Location = new System.Drawing.Point(0, 128);
                    this.lblDPAdjustment3.Size = new System.Drawing.Size(80, 16);

                    this.lblDPAdjustment4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle-column labels start at x 80 and use MiddleRight alignment, so their
                    // text ends flush at x 160, the column's right edge. The 8-pixel gap to x 168
                    // separates them from the right column.
                    this.lblDPAdjustment4.Location = new System.Drawing.Point(80, 80);
                    this.lblDPAdjustment4.Size = new System.Drawing.Size(80, 16);
                    this.lblDPAdjustment4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPAdjustment5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, second row (y 104), level with the language-dependent left
                    // label that overlaps it by two pixels.
                    this.lblDPAdjustment5.Location = new System.Drawing.Point(80, 104);
                    this.lblDPAdjustment5.Size = new System.Drawing.Size(80, 16);
                    this.lblDPAdjustment5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPAdjustment6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPAdjustment6.Location = new System.Drawing.Point(80, 128);
                    this.lblDPAdjustment6.Size = new System.Drawing.Size(80, 16);
                    this.lblDPAdjustment6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPAdjustment7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The right column starts at x 168, 8 pixels past the middle column's edge at
                    // 160. Its labels keep the default top-left alignment, unlike the
                    // right-aligned middle column.
                    this.lblDPAdjustment7.Location = new System.Drawing.Point(168, 80);
                    this.lblDPAdjustment7.Size = new System.Drawing.Size(80, 16);

                    this.lblDPAdjustment8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPAdjustment8.Location = new System.Drawing.Point(168, 104);
                    this.lblDPAdjustment8.Size = new System.Drawing.Size(80, 16);

                    this.lblDPAdjustment9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPAdjustment9.Location = new System.Drawing.Point(168, 128);
                    this.lblDPAdjustment9.Size = new System.Drawing.Size(80, 16);

                    // First command slot, x 0 to 60.
                    this.btnComDPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDPAdjustment1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDPAdjustment1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPAdjustment1.Click += new System.EventHandler(this.btnComDPAdjustment1_Click);

                    this.btnComDPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Second slot, x 60 to 120, directly beside the first with no gap.
                    this.btnComDPAdjustment2.Location = new System.Drawing.Point(60, 172);
                    this.btnComDPAdjustment2.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPAdjustment2.Click += new System.EventHandler(this.btnComDPAdjustment2_Click);

                    this.btnComDPAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; the slot at x 120 stays empty on this screen.
                    this.btnComDPAdjustment3.Location = new System.Drawing.Point(180, 172);
                    this.btnComDPAdjustment3.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPAdjustment3.Click += new System.EventHandler(this.btnComDPAdjustment3_Click);

                    // ボタン
                    this.dpadjustmentButton_ = new System.Windows.Forms.Button[] {
                        this.btnDPAdjustment1,
                        this.btnDPAdjustment2
                    };
                    // ラベル
                    this.dpadjustmentLabel_ = new System.Windows.Forms.Label[] {
                        this.lblDPAdjustment1,
                        this.lblDPAdjustment2,
                        this.lblDPAdjustment3,
                        this.lblDPAdjustment4,
                        this.lblDPAdjustment5,
                        this.lblDPAdjustment6,
                        this.lblDPAdjustment7,
                        this.lblDPAdjustment8,
                        this.lblDPAdjustment9,
                    };
                    // コマンドボタン
                    this.dpadjustmentCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDPAdjustment1,
                        this.btnComDPAdjustment2,
                        this.btnComDPAdjustment3
                    };
                    // dpadjustmentLabel_ lists the nine labels column by column, so the index runs
                    // down a column before moving right. For example, index 4 is lblDPAdjustment5,
                    // the middle cell of the middle column at (80, 104).
                    // dpadjustmentCommandButton_ runs left to right over slots 0, 60 and 180.
                    break;

                // 表示が「P/P point A」の場合
                case NextDisplayForm.nextPPAdjustment:
                    // Guard over five arrays. This screen adds text boxes and a one-element
                    // combo-box array to the usual groups, and all five must be set before the
                    // screen counts as built.
                    if (ppadjustmentButton_ != null &&
                        ppadjustmentLabel_ != null &&
                        ppadjustmentTextBox_ != null &&
                        ppadjustmentCommandButton_ != null &&
                        ppadjustmentComboBox_ != null)
                    {
                        // Returning here keeps the existing text boxes, together with whatever
                        // they hold, instead of building new empty ones.
                        return;
                    }

                    // Two upper buttons at y 5 and 29, in the same column as the other screens.
                    this.btnPPAdjustment1 = new System.Windows.Forms.Button();
                    this.btnPPAdjustment2 = new System.Windows.Forms.Button();

                    // Six labels around the input controls. lblPPAdjustment1 to 3 fill the left
                    // column at y 80, 104 and 128. lbl4 is the only middle-column label, on the
                    // third row. lbl5 and lbl6 take the right column on the second and third rows.
                    // The first row's middle and right cells hold a text box and the combo box.
                    this.lblPPAdjustment1 = new System.Windows.Forms.Label();
                    this.lblPPAdjustment2 = new System.Windows.Forms.Label();
                    this.lblPPAdjustment3 = new System.Windows.Forms.Label();
                    this.lblPPAdjustment4 = new System.Windows.Forms.Label();
                    this.lblPPAdjustment5 = new System.Windows.Forms.Label();
                    this.lblPPAdjustment6 = new System.Windows.Forms.Label();

                    // The two text boxes fill the middle column on the first two rows (y 76 and
                    // 100), beside left labels 1 and 2.
                    this.textBoxPPAdjustment1 = new System.Windows.Forms.TextBox();
                    this.textBoxPPAdjustment2 = new System.Windows.Forms.TextBox();

                    // Four command buttons, so all four bottom-row slots at x 0, 60, 120 and 180
                    // are used.
                    this.btnComPPAdjustment1 = new System.Windows.Forms.Button();
                    this.btnComPPAdjustment2 = new System.Windows.Forms.Button();
                    this.btnComPPAdjustment3 = new System.Windows.Forms.Button();
                    this.btnComPPAdjustment4 = new System.Windows.Forms.Button();

                    // One combo box, in the right cell of the first row, beside the first text
                    // box.
                    this.cmbPPAdjustment = new System.Windows.Forms.ComboBox();

                    // None of this screen's controls overlap, so the Add order only sets the
                    // z-order and does not change what is drawn.
                    this.pnlPPAdjustment.Controls.Add(this.btnPPAdjustment1);
                    this.pnlPPAdjustment.Controls.Add(this.btnPPAdjustment2);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment1);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment2);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment3);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment4);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment5);
                    this.pnlPPAdjustment.Controls.Add(this.lblPPAdjustment6);
                    this.pnlPPAdjustment.Controls.Add(this.textBoxPPAdjustment1);
                    this.pnlPPAdjustment.Controls.Add(this.textBoxPPAdjustment2);
                    this.pnlPPAdjustment.Controls.Add(this.btnComPPAdjustment1);
                    this.pnlPPAdjustment.Controls.Add(this.btnComPPAdjustment2);
                    this.pnlPPAdjustment.Controls.Add(this.btnComPPAdjustment3);
                    this.pnlPPAdjustment.Controls.Add(this.btnComPPAdjustment4);
                    this.pnlPPAdjustment.Controls.Add(this.cmbPPAdjustment);

                    // First upper button, x 40 to 208, y 5 to 25.
                    this.btnPPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPPAdjustment1.Location = new System.Drawing.Point(40, 5);
                    this.btnPPAdjustment1.Size = new System.Drawing.Size(168, 20);
                    this.btnPPAdjustment1.Click += new System.EventHandler(this.btnPPAdjustment1_Click);

                    this.btnPPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPPAdjustment2.Location = new System.Drawing.Point(40, 29);
                    this.btnPPAdjustment2.Size = new System.Drawing.Size(168, 20);
                    this.btnPPAdjustment2.Click += new System.EventHandler(this.btnPPAdjustment2_Click);

                    // Label for the first row; its text box sits 4 pixels higher at y 76, as
                    // explained where the text box is placed.
                    this.lblPPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPAdjustment1.Location = new System.Drawing.Point(0, 80);
                    this.lblPPAdjustment1.Size = new System.Drawing.Size(80, 16);

                    // Same OS-language test as on the other screens (8 points for the US constant,
                    // otherwise 9.75). This label stays 80 wide, so unlike the DP screens it does
                    // not reach into the middle column.
                    this.lblPPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPAdjustment2.Location = new System.Drawing.Point(0, 104);
                    this.lblPPAdjustment2.Size = new System.Drawing.Size(80, 16);

                    this.lblPPAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPAdjustment3.Location = new System.Drawing.Point(0, 128);
                    this.lblPPAdjustment3.Size = new System.Drawing.Size(80, 16);

                    this.lblPPAdjustment4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The only middle-column label here, on the third row (y 128) below the two
                    // text boxes. It is right-aligned to line up with the text boxes'
                    // right-aligned contents.
                    this.lblPPAdjustment4.Location = new System.Drawing.Point(80, 128);
                    this.lblPPAdjustment4.Size = new System.Drawing.Size(80, 16);
                    this.lblPPAdjustment4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPPAdjustment5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The right column starts on the second row because the first row's right cell
                    // holds cmbPPAdjustment.
                    this.lblPPAdjustment5.Location = new System.Drawing.Point(168, 104);
                    this.lblPPAdjustment5.Size = new System.Drawing.Size(80, 16);

                    this.lblPPAdjustment6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPAdjustment6.Location = new System.Drawing.Point(168, 128);
                    this.lblPPAdjustment6.Size = new System.Drawing.Size(80, 16);

                    // Text box 1 sits at y 76 and is 20 high, so its bottom edge is 96. That
                    // matches the first label row's bottom (80 + 16 = 96), so label and box share
                    // a bottom line. The text starts empty and is right-aligned, matching the
                    // right-aligned labels in the middle column.
                    this.textBoxPPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxPPAdjustment1.Location = new System.Drawing.Point(80, 76);
                    this.textBoxPPAdjustment1.Size = new System.Drawing.Size(80, 20);
                    this.textBoxPPAdjustment1.Text = "";
                    this.textBoxPPAdjustment1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    // Each text box gets its own pair of handlers, named after the box, for losing
                    // and gaining focus.
                    this.textBoxPPAdjustment1.LostFocus += new System.EventHandler(this.textBoxPPAdjustment1_LostFocus);
                    this.textBoxPPAdjustment1.GotFocus += new System.EventHandler(this.textBoxPPAdjustment1_GotFocus);

                    this.textBoxPPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Second row: y 100 to 120, bottom edge level with lblPPAdjustment2 (104 +
                    // 16).
                    this.textBoxPPAdjustment2.Location = new System.Drawing.Point(80, 100);
                    this.textBoxPPAdjustment2.Size = new System.Drawing.Size(80, 20);
                    this.textBoxPPAdjustment2.Text = "";
                    this.textBoxPPAdjustment2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxPPAdjustment2.LostFocus += new System.EventHandler(this.textBoxPPAdjustment2_LostFocus);
                    this.textBoxPPAdjustment2.GotFocus += new System.EventHandler(this.textBoxPPAdjustment2_GotFocus);

                    // Bottom row, first slot; the four command buttons together span the full 240
                    // pixels.
                    this.btnComPPAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPPAdjustment1.Location = new System.Drawing.Point(0, 172);
                    this.btnComPPAdjustment1.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPAdjustment1.Click += new System.EventHandler(this.btnComPPAdjustment1_Click);

                    this.btnComPPAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPPAdjustment2.Location = new System.Drawing.Point(60, 172);
                    this.btnComPPAdjustment2.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPAdjustment2.Click += new System.EventHandler(this.btnComPPAdjustment2_Click);

                    this.btnComPPAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Third slot at x 120, which the three-button screens leave empty.
                    this.btnComPPAdjustment3.Location = new System.Drawing.Point(120, 172);
                    this.btnComPPAdjustment3.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPAdjustment3.Click += new System.EventHandler(this.btnComPPAdjustment3_Click);

                    this.btnComPPAdjustment4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPPAdjustment4.Location = new System.Drawing.Point(180, 172);
                    this.btnComPPAdjustment4.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPAdjustment4.Click += new System.EventHandler(this.btnComPPAdjustment4_Click); 

                    // This test differs from the labels' test. The labels check for the US
                    // constant, but this combo checks for the Japanese one: the Japanese setting
                    // gives 9.75 points and every other language gives 7. Worked through: US gives
                    // label 8 and combo 7; Japanese gives 9.75 for both; any third language gives
                    // label 9.75 and combo 7.
                    if (Constant.PRM_LANG_JP.Equals(StringUtil.GetOsLanguage()))
                    {
                        this.cmbPPAdjustment.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        // The integer literal 7 converts implicitly to the float size parameter,
                        // giving 7 points.
                        this.cmbPPAdjustment.Font = new System.Drawing.Font("ＭＳ ゴシック", 7, System.Drawing.FontStyle.Regular);
                    }
                    
                    // The combo sits at x 168 and is 72 wide, so its right edge is at 240; y 76
                    // aligns it with text box 1. A DropDown-style ComboBox sizes its own height
                    // from its font, so the 21 given here need not be the final height.
                    this.cmbPPAdjustment.Location = new System.Drawing.Point(168, 76);
                    this.cmbPPAdjustment.Size = new System.Drawing.Size(72, 21);
                    this.cmbPPAdjustment.Visible = true;
                    // SelectedIndexChanged fires whenever SelectedIndex changes, including changes
                    // made from code. Filling the list or selecting an item programmatically
                    // therefore also reaches this handler.
                    this.cmbPPAdjustment.SelectedIndexChanged += new System.EventHandler(this.cmbPPAdjustment_SelectedIndexChanged);

                    // The upper buttons in top-to-bottom order (y 5, then 29).
                    this.ppadjustmentButton_ = new System.Windows.Forms.Button[] {
                        this.btnPPAdjustment1,
                        this.btnPPAdjustment2
                    };
                    // The label order follows the numbers, not the grid. Indexes 0 to 2 are the
                    // left column, index 3 is the middle label on row 3, and indexes 4 and 5 are
                    // the right labels on rows 2 and 3.
                    this.ppadjustmentLabel_ = new System.Windows.Forms.Label[] {
                        this.lblPPAdjustment1,
                        this.lblPPAdjustment2,
                        this.lblPPAdjustment3,
                        this.lblPPAdjustment4,
                        this.lblPPAdjustment5,
                        this.lblPPAdjustment6
                    };
                    // Index 0 is the first-row box (y 76) and index 1 the second-row box (y 100);
                    // each sits beside the left label with the same index.
                    this.ppadjustmentTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.textBoxPPAdjustment1,
                        this.textBoxPPAdjustment2
                    };
                    // Left to right over all four slots; index i sits at x = 60 × i, for example
                    // index 3 at x 180.
                    this.ppadjustmentCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComPPAdjustment1,
                        this.btnComPPAdjustment2,
                        this.btnComPPAdjustment3,
                        this.btnComPPAdjustment4
                    };
                    // A one-element array, so 0 is the only valid index.
                    this.ppadjustmentComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cmbPPAdjustment
                    };
                    break;

                // 表示が「P/T point A」の場合
                case NextDisplayForm.nextPTAdjustment:
                    // Guard over the same five groups as the PP adjustment screen, for the PT
                    // controls.
                    if (ptadjustmentButton_ != null &&
                        ptadjustmentLabel_ != null &&
                        ptadjustmentTextBox_ != null &&
                        ptadjustmentCommandButton_ != null &&
                        ptadjustmentComboBox_ != null)
                    {
                        return;
                    }

                    // Two upper buttons at y 5 and 29, in the x 40 to 208 column.
                    this.btnPTAdjustment1 = new System.Windows.Forms.Button();
                    this.btnPTAdjustment2 = new System.Windows.Forms.Button();

                    // Eight labels on a four-row grid (y 80, 104, 128, 152). The left column holds
                    // lbl1 to lbl4. The middle column holds lbl5 on row 1 and lbl6 on row 4, with
                    // the text boxes on rows 2 and 3. The right column holds lbl7 and lbl8 on rows
                    // 3 and 4, with the combo on row 2 and row 1 empty.
                    this.lblPTAdjustment1 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment2 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment3 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment4 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment5 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment6 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment7 = new System.Windows.Forms.Label();
                    this.lblPTAdjustment8 = new System.Windows.Forms.Label();

                    // The text boxes take the middle column on rows 2 and 3, one row lower than on
                    // the PP adjustment screen.
                    this.textBoxPTAdjustment1 = new System.Windows.Forms.TextBox();
                    this.textBoxPTAdjustment2 = new System.Windows.Forms.TextBox();

                    // Four command buttons, filling every bottom-row slot.
                    this.btnComPTAdjustment1 = new System.Windows.Forms.Button();
                    this.btnComPTAdjustment2 = new System.Windows.Forms.Button();
                    this.btnComPTAdjustment3 = new System.Windows.Forms.Button();
                    this.btnComPTAdjustment4 = new System.Windows.Forms.Button();

                    // One combo box, in the right cell of row 2 beside the first text box.
                    this.cmbPTAdjustment = new System.Windows.Forms.ComboBox();

                    // No controls overlap on this screen. The fourth label row ends at 168 (152 +
                    // 16), 4 pixels above the command row.
                    this.pnlPTAdjustment.Controls.Add(this.btnPTAdjustment1);
                    this.pnlPTAdjustment.Controls.Add(this.btnPTAdjustment2);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment1);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment2);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment3);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment4);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment5);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment6);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment7);
                    this.pnlPTAdjustment.Controls.Add(this.lblPTAdjustment8);
                    this.pnlPTAdjustment.Controls.Add(this.textBoxPTAdjustment1);
                    this.pnlPTAdjustment.Controls.Add(this.textBoxPTAdjustment2);
                    this.pnlPTAdjustment.Controls.Add(this.btnComPTAdjustment1);
                    this.pnlPTAdjustment.Controls.Add(this.btnComPTAdjustment2);
                    this.pnlPTAdjustment.Controls.Add(this.btnComPTAdjustment3);
                    this.pnlPTAdjustment.Controls.Add(this.btnComPTAdjustment4);
                    this.pnlPTAdjustment.Controls.Add(this.cmbPTAdjustment);

                    // First upper button, x 40 to 208, y 5 to 25.
                    this.btnPTAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPTAdjustment1.Location = new System.Drawing.Point(40, 5);
                    this.btnPTAdjustment1.Size = new System.Drawing.Size(168, 20);
                    this.btnPTAdjustment1.Click += new System.EventHandler(this.btnPTAdjustment1_Click);

                    this.btnPTAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPTAdjustment2.Location = new System.Drawing.Point(40, 29);
                    this.btnPTAdjustment2.Size = new System.Drawing.Size(168, 20);
                    this.btnPTAdjustment2.Click += new System.EventHandler(this.btnPTAdjustment2_Click);

                    // Row 1 of the left column (y 80). The middle cell beside it holds
                    // lblPTAdjustment5 rather than a text box.
                    this.lblPTAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTAdjustment1.Location = new System.Drawing.Point(0, 80);
                    this.lblPTAdjustment1.Size = new System.Drawing.Size(80, 16);

                    this.lblPTAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTAdjustment2.Location = new System.Drawing.Point(0, 104);
                    this.lblPTAdjustment2.Size = new System.Drawing.Size(80, 16);

                    // On this screen the OS-language size test applies to the third left label
                    // (row 3, y 128), not the second. It gives 8 points for the US constant and
                    // 9.75 otherwise.
                    this.lblPTAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTAdjustment3.Location = new System.Drawing.Point(0, 128);
                    this.lblPTAdjustment3.Size = new System.Drawing.Size(80, 16);

                    this.lblPTAdjustment4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Row 4 at y 152, which the two-row-shorter screens above do not use.
                    this.lblPTAdjustment4.Location = new System.Drawing.Point(0, 152);
                    this.lblPTAdjustment4.Size = new System.Drawing.Size(80, 16);

                    this.lblPTAdjustment5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, row 1, right-aligned so its text ends at x 160 like the text
                    // boxes below it.
                    this.lblPTAdjustment5.Location = new System.Drawing.Point(80, 80);
                    this.lblPTAdjustment5.Size = new System.Drawing.Size(80, 16);
                    this.lblPTAdjustment5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTAdjustment6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, row 4 (y 152), below the second text box.
                    this.lblPTAdjustment6.Location = new System.Drawing.Point(80, 152);
                    this.lblPTAdjustment6.Size = new System.Drawing.Size(80, 16);
                    this.lblPTAdjustment6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTAdjustment7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The right column starts on row 3, because row 1 is empty and row 2 holds the
                    // combo.
                    this.lblPTAdjustment7.Location = new System.Drawing.Point(168, 128);
                    this.lblPTAdjustment7.Size = new System.Drawing.Size(80, 16);

                    this.lblPTAdjustment8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTAdjustment8.Location = new System.Drawing.Point(168, 152);
                    this.lblPTAdjustment8.Size = new System.Drawing.Size(80, 16);

                    this.textBoxPTAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Text box 1 is on row 2: y 100 to 120, with its bottom level with
                    // lblPTAdjustment2 (104 + 16 = 120).
                    this.textBoxPTAdjustment1.Location = new System.Drawing.Point(80, 100);
                    this.textBoxPTAdjustment1.Size = new System.Drawing.Size(80, 20);
                    this.textBoxPTAdjustment1.Text = "";
                    this.textBoxPTAdjustment1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxPTAdjustment1.LostFocus += new System.EventHandler(this.textBoxPTAdjustment1_LostFocus);
                    this.textBoxPTAdjustment1.GotFocus += new System.EventHandler(this.textBoxPTAdjustment1_GotFocus);

                    this.textBoxPTAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Text box 2 is on row 3: y 124 to 144, matching lblPTAdjustment3's bottom
                    // (128 + 16).
                    this.textBoxPTAdjustment2.Location = new System.Drawing.Point(80, 124);
                    this.textBoxPTAdjustment2.Size = new System.Drawing.Size(80, 20);
                    this.textBoxPTAdjustment2.Text = "";
                    this.textBoxPTAdjustment2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxPTAdjustment2.LostFocus += new System.EventHandler(this.textBoxPTAdjustment2_LostFocus);
                    this.textBoxPTAdjustment2.GotFocus += new System.EventHandler(this.textBoxPTAdjustment2_GotFocus);

                    // First command slot; the four buttons fill x 0 to 240.
                    this.btnComPTAdjustment1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTAdjustment1.Location = new System.Drawing.Point(0, 172);
                    this.btnComPTAdjustment1.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTAdjustment1.Click += new System.EventHandler(this.btnComPTAdjustment1_Click);

                    this.btnComPTAdjustment2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTAdjustment2.Location = new System.Drawing.Point(60, 172);
                    this.btnComPTAdjustment2.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTAdjustment2.Click += new System.EventHandler(this.btnComPTAdjustment2_Click);

                    this.btnComPTAdjustment3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTAdjustment3.Location = new System.Drawing.Point(120, 172);
                    this.btnComPTAdjustment3.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTAdjustment3.Click += new System.EventHandler(this.btnComPTAdjustment3_Click);

                    this.btnComPTAdjustment4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTAdjustment4.Location = new System.Drawing.Point(180, 172);
                    this.btnComPTAdjustment4.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTAdjustment4.Click += new System.EventHandler(this.btnComPTAdjustment4_Click); 
                    
                    // This combo gets no Font assignment, so it takes its panel's font, because
                    // Font is an ambient property when left unset. Its size therefore does not
                    // follow the language test used for cmbPPAdjustment. It sits on row 2 with its
                    // right edge at 240.
                    this.cmbPTAdjustment.Location = new System.Drawing.Point(168, 100);
                    this.cmbPTAdjustment.Size = new System.Drawing.Size(72, 21);
                    this.cmbPTAdjustment.Visible = true;
                    // SelectedIndexChanged also fires for index changes made from code, not only
                    // for user picks.
                    this.cmbPTAdjustment.SelectedIndexChanged += new System.EventHandler(this.cmbPTAdjustment_SelectedIndexChanged);

                    // The upper buttons, top to bottom.
                    this.ptadjustmentButton_ = new System.Windows.Forms.Button[] {
                        this.btnPTAdjustment1,
                        this.btnPTAdjustment2
                    };
                    // Indexes 0 to 3 are the left column rows 1 to 4. Indexes 4 and 5 are the
                    // middle labels on rows 1 and 4. Indexes 6 and 7 are the right labels on rows
                    // 3 and 4.
                    this.ptadjustmentLabel_ = new System.Windows.Forms.Label[] {
                        this.lblPTAdjustment1,
                        this.lblPTAdjustment2,
                        this.lblPTAdjustment3,
                        this.lblPTAdjustment4,
                        this.lblPTAdjustment5,
                        this.lblPTAdjustment6,
                        this.lblPTAdjustment7,
                        this.lblPTAdjustment8
                    };
                    // Index 0 is row 2 (y 100) and index 1 is row 3 (y 124); each shares a row
                    // with left label index i + 1.
                    this.ptadjustmentTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.textBoxPTAdjustment1,
                        this.textBoxPTAdjustment2
                    };
                    // Command buttons left to right, index i at x = 60 × i.
                    this.ptadjustmentCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComPTAdjustment1,
                        this.btnComPTAdjustment2,
                        this.btnComPTAdjustment3,
                        this.btnComPTAdjustment4
                    };
                    // One-element array holding the row-2 combo.
                    this.ptadjustmentComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cmbPTAdjustment
                    };
                    break;

                // 表示が「CAL1」の場合
                case NextDisplayForm.nextCalibration:
                    // Guard over two arrays, the same shape as the A/D adjustment case: upper
                    // buttons and command buttons only.
                    if (calibrationButton_ != null &&
                        calibrationCommandButton_ != null)
                    {
                        return;
                    }

                    // Three upper buttons at y 5, 29 and 53, spanning x 40 to 208.
                    this.btnCalibration1 = new System.Windows.Forms.Button();
                    this.btnCalibration2 = new System.Windows.Forms.Button();
                    this.btnCalibration3 = new System.Windows.Forms.Button();
                    
                    // Two command buttons, placed below in the first and last slots.
                    this.btnComCalibration1 = new System.Windows.Forms.Button();
                    this.btnComCalibration2 = new System.Windows.Forms.Button();

                    // No controls overlap here, so the Add order has no visible effect.
                    this.pnlCalibration.Controls.Add(this.btnCalibration1);
                    this.pnlCalibration.Controls.Add(this.btnCalibration2);
                    this.pnlCalibration.Controls.Add(this.btnCalibration3);
                    this.pnlCalibration.Controls.Add(this.btnComCalibration1);
                    this.pnlCalibration.Controls.Add(this.btnComCalibration2);
                    
                    // Top row, y 5 to 25.
                    this.btnCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnCalibration1.Location = new System.Drawing.Point(40, 5);
                    this.btnCalibration1.Size = new System.Drawing.Size(168, 20);
                    this.btnCalibration1.Click += new System.EventHandler(this.btnCalibration1_Click);

                    this.btnCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnCalibration2.Location = new System.Drawing.Point(40, 29);
                    this.btnCalibration2.Size = new System.Drawing.Size(168, 20);
                    this.btnCalibration2.Click += new System.EventHandler(this.btnCalibration2_Click);

                    // Third row, y 53 to 73; nothing else is placed between it and the command
                    // row.
                    this.btnCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnCalibration3.Location = new System.Drawing.Point(40, 53);
                    this.btnCalibration3.Size = new System.Drawing.Size(168, 20);
                    this.btnCalibration3.Click += new System.EventHandler(this.btnCalibration3_Click);

                    // First slot, x 0 to 60, y 172 to 196.
                    this.btnComCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComCalibration1.Location = new System.Drawing.Point(0, 172);
                    this.btnComCalibration1.Size = new System.Drawing.Size(60, 24);
                    this.btnComCalibration1.Click += new System.EventHandler(this.btnComCalibration1_Click);

                    // Last slot, x 180 to 240; the two middle slots stay empty.
                    this.btnComCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComCalibration2.Location = new System.Drawing.Point(180, 172);
                    this.btnComCalibration2.Size = new System.Drawing.Size(60, 24);
                    this.btnComCalibration2.Click += new System.EventHandler(this.btnComCalibration2_Click);

                    // ボタン
                    this.calibrationButton_ = new System.Windows.Forms.Button[] {
                        this.btnCalibration1,
                        this.btnCalibration2,
                        this.btnCalibration3
                    };
                    // コマンドボタン
                    this.calibrationCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComCalibration1,
                        this.btnComCalibration2
                    };
                    // calibrationButton_ lists the buttons top to bottom and
                    // calibrationCommandButton_ left to right. Both are assigned together just
                    // before this break, so the guard sees either both or neither.
                    break;

                // Like the other cases, this one builds once behind a guard. It has four upper
                // buttons, so its label grid sits one row lower than on the DP adjustment screen.
                case NextDisplayForm.nextDPCalibration:
                    // Guard over buttons, labels and command buttons; all three are assigned only
                    // at the end of this case.
                    if (dpcalibrationButton_ != null &&
                        dpcalibrationLabel_ != null &&
                        dpcalibrationCommandButton_ != null)
                    {
                        return;
                    }

                    // Four upper buttons at y 5, 29, 53 and 77. The fourth ends at 97, which is
                    // why the label rows here start at 104 instead of 80.
                    this.btnDPCalibration1 = new System.Windows.Forms.Button();
                    this.btnDPCalibration2 = new System.Windows.Forms.Button();
                    this.btnDPCalibration3 = new System.Windows.Forms.Button();
                    this.btnDPCalibration4 = new System.Windows.Forms.Button();

                    // Nine labels in a three-by-three grid. Labels 1 to 3 are on the left, 4 to 6
                    // in the middle (right-aligned) and 7 to 9 on the right, on rows y 104, 128
                    // and 152.
                    this.lblDPCalibration1 = new System.Windows.Forms.Label();
                    this.lblDPCalibration2 = new System.Windows.Forms.Label();
                    this.lblDPCalibration3 = new System.Windows.Forms.Label();
                    this.lblDPCalibration4 = new System.Windows.Forms.Label();
                    this.lblDPCalibration5 = new System.Windows.Forms.Label();
                    this.lblDPCalibration6 = new System.Windows.Forms.Label();
                    this.lblDPCalibration7 = new System.Windows.Forms.Label();
                    this.lblDPCalibration8 = new System.Windows.Forms.Label();
                    this.lblDPCalibration9 = new System.Windows.Forms.Label();

                    // Three command buttons, for slots 0, 60 and 180.
                    this.btnComDPCalibration1 = new System.Windows.Forms.Button();
                    this.btnComDPCalibration2 = new System.Windows.Forms.Button();
                    this.btnComDPCalibration3 = new System.Windows.Forms.Button();

                    // As on the DP adjustment screen, lblDPCalibration2 is added before
                    // lblDPCalibration5 and overlaps it by two pixels, so the left label is drawn
                    // in front.
                    this.pnlDPCalibration.Controls.Add(this.btnDPCalibration1);
                    this.pnlDPCalibration.Controls.Add(this.btnDPCalibration2);
                    this.pnlDPCalibration.Controls.Add(this.btnDPCalibration3);
                    this.pnlDPCalibration.Controls.Add(this.btnDPCalibration4);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration1);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration2);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration3);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration4);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration5);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration6);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration7);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration8);
                    this.pnlDPCalibration.Controls.Add(this.lblDPCalibration9);
                    this.pnlDPCalibration.Controls.Add(this.btnComDPCalibration1);
                    this.pnlDPCalibration.Controls.Add(this.btnComDPCalibration2);
                    this.pnlDPCalibration.Controls.Add(this.btnComDPCalibration3);

                    // First upper button, y 5 to 25.
                    this.btnDPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnDPCalibration1.Location = new System.Drawing.Point(40, 5);
                    this.btnDPCalibration1.Size = new System.Drawing.Size(168, 20);
                    this.btnDPCalibration1.Click += new System.EventHandler(this.btnDPCalibration1_Click);

                    this.btnDPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnDPCalibration2.Location = new System.Drawing.Point(40, 29);
                    this.btnDPCalibration2.Size = new System.Drawing.Size(168, 20);
                    this.btnDPCalibration2.Click += new System.EventHandler(this.btnDPCalibration2_Click);

                    this.btnDPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnDPCalibration3.Location = new System.Drawing.Point(40, 53);
                    this.btnDPCalibration3.Size = new System.Drawing.Size(168, 20);
                    this.btnDPCalibration3.Click += new System.EventHandler(this.btnDPCalibration3_Click);

                    this.btnDPCalibration4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Fourth row: y 77 = 53 + 24. Its bottom at 97 leaves 7 pixels before the
                    // first label row at 104.
                    this.btnDPCalibration4.Location = new System.Drawing.Point(40, 77);
                    this.btnDPCalibration4.Size = new System.Drawing.Size(168, 20);
                    this.btnDPCalibration4.Click += new System.EventHandler(this.btnDPCalibration4_Click);

                    this.lblDPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Left column, row 1 (y 104 to 120).
                    this.lblDPCalibration1.Location = new System.Drawing.Point(0, 104);
                    this.lblDPCalibration1.Size = new System.Drawing.Size(80, 16);

                    // OS-language size test: 8 points for the US constant, 9.75 for any other
                    // value.
                    this.lblDPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration2.Location = new System.Drawing.Point(0, 128);
                    // 82 wide, so this label spans x 0 to 82 and covers the first two pixels of
                    // lblDPCalibration5 on the same y 128 row.
                    this.lblDPCalibration2.Size = new System.Drawing.Size(82, 16);

                    this.lblDPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration3.Location = new System.Drawing.Point(0, 152);
                    this.lblDPCalibration3.Size = new System.Drawing.Size(80, 16);

                    this.lblDPCalibration4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column starts at x 80, right-aligned, so the text ends at x 160.
                    this.lblDPCalibration4.Location = new System.Drawing.Point(80, 104);
                    this.lblDPCalibration4.Size = new System.Drawing.Size(80, 16);
                    this.lblDPCalibration4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPCalibration5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration5.Location = new System.Drawing.Point(80, 128);
                    this.lblDPCalibration5.Size = new System.Drawing.Size(80, 16);
                    this.lblDPCalibration5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPCalibration6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration6.Location = new System.Drawing.Point(80, 152);
                    this.lblDPCalibration6.Size = new System.Drawing.Size(80, 16);
                    this.lblDPCalibration6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDPCalibration7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Right column at x 168, left-aligned by default.
                    this.lblDPCalibration7.Location = new System.Drawing.Point(168, 104);
                    this.lblDPCalibration7.Size = new System.Drawing.Size(80, 16);

                    this.lblDPCalibration8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration8.Location = new System.Drawing.Point(168, 128);
                    this.lblDPCalibration8.Size = new System.Drawing.Size(80, 16);

                    this.lblDPCalibration9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDPCalibration9.Location = new System.Drawing.Point(168, 152);
                    // Last right-column row at y 152, ending at 168, 4 pixels above the command
                    // row.
                    this.lblDPCalibration9.Size = new System.Drawing.Size(80, 16);

                    // First command slot.
                    this.btnComDPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDPCalibration1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDPCalibration1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPCalibration1.Click += new System.EventHandler(this.btnComDPCalibration1_Click);

                    this.btnComDPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Second slot at x 60.
                    this.btnComDPCalibration2.Location = new System.Drawing.Point(60, 172);
                    this.btnComDPCalibration2.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPCalibration2.Click += new System.EventHandler(this.btnComDPCalibration2_Click);

                    this.btnComDPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; x 120 stays empty.
                    this.btnComDPCalibration3.Location = new System.Drawing.Point(180, 172);
                    this.btnComDPCalibration3.Size = new System.Drawing.Size(60, 24);
                    this.btnComDPCalibration3.Click += new System.EventHandler(this.btnComDPCalibration3_Click);

                    // ボタン
                    this.dpcalibrationButton_ = new System.Windows.Forms.Button[] {
                        this.btnDPCalibration1,
                        this.btnDPCalibration2,
                        this.btnDPCalibration3,
                        this.btnDPCalibration4
                    };
                    // ラベル
                    this.dpcalibrationLabel_ = new System.Windows.Forms.Label[] {
                        this.lblDPCalibration1,
                        this.lblDPCalibration2,
                        this.lblDPCalibration3,
                        this.lblDPCalibration4,
                        this.lblDPCalibration5,
                        this.lblDPCalibration6,
                        this.lblDPCalibration7,
                        this.lblDPCalibration8,
                        this.lblDPCalibration9,
                    };
                    // コマンドボタン
                    this.dpcalibrationCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDPCalibration1,
                        this.btnComDPCalibration2,
                        this.btnComDPCalibration3
                    };
                    // dpcalibrationButton_ has four entries in top-to-bottom order.
                    // dpcalibrationLabel_ runs column by column, so index 3 is lblDPCalibration4,
                    // the top of the middle column at (80, 104).
                    break;

                // Same layout as the DP calibration case above, for the PP controls on
                // pnlPPCalibration.
                case NextDisplayForm.nextPPCalibration:
                    // Guard over the PP calibration button, label and command-button arrays.
                    if (ppcalibrationButton_ != null &&
                        ppcalibrationLabel_ != null &&
                        ppcalibrationCommandButton_ != null)
                    {
                        return;
                    }

                    // Four upper buttons at y 5, 29, 53 and 77, which pushes the label grid down
                    // to start at y 104.
                    this.btnPPCalibration1 = new System.Windows.Forms.Button();
                    this.btnPPCalibration2 = new System.Windows.Forms.Button();
                    this.btnPPCalibration3 = new System.Windows.Forms.Button();
                    this.btnPPCalibration4 = new System.Windows.Forms.Button();

                    // Nine labels in the same three-by-three grid on rows 104, 128 and 152.
                    this.lblPPCalibration1 = new System.Windows.Forms.Label();
                    this.lblPPCalibration2 = new System.Windows.Forms.Label();
                    this.lblPPCalibration3 = new System.Windows.Forms.Label();
                    this.lblPPCalibration4 = new System.Windows.Forms.Label();
                    this.lblPPCalibration5 = new System.Windows.Forms.Label();
                    this.lblPPCalibration6 = new System.Windows.Forms.Label();
                    this.lblPPCalibration7 = new System.Windows.Forms.Label();
                    this.lblPPCalibration8 = new System.Windows.Forms.Label();
                    this.lblPPCalibration9 = new System.Windows.Forms.Label();

                    // Three command buttons for slots 0, 60 and 180.
                    this.btnComPPCalibration1 = new System.Windows.Forms.Button();
                    this.btnComPPCalibration2 = new System.Windows.Forms.Button();
                    this.btnComPPCalibration3 = new System.Windows.Forms.Button();

                    // No controls overlap on this screen, because the language-dependent left
                    // label stays 80 wide.
                    this.pnlPPCalibration.Controls.Add(this.btnPPCalibration1);
                    this.pnlPPCalibration.Controls.Add(this.btnPPCalibration2);
                    this.pnlPPCalibration.Controls.Add(this.btnPPCalibration3);
                    this.pnlPPCalibration.Controls.Add(this.btnPPCalibration4);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration1);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration2);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration3);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration4);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration5);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration6);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration7);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration8);
                    this.pnlPPCalibration.Controls.Add(this.lblPPCalibration9);
                    this.pnlPPCalibration.Controls.Add(this.btnComPPCalibration1);
                    this.pnlPPCalibration.Controls.Add(this.btnComPPCalibration2);
                    this.pnlPPCalibration.Controls.Add(this.btnComPPCalibration3);

                    // First upper button, x 40 to 208.
                    this.btnPPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPPCalibration1.Location = new System.Drawing.Point(40, 5);
                    this.btnPPCalibration1.Size = new System.Drawing.Size(168, 20);
                    this.btnPPCalibration1.Click += new System.EventHandler(this.btnPPCalibration1_Click);

                    this.btnPPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPPCalibration2.Location = new System.Drawing.Point(40, 29);
                    this.btnPPCalibration2.Size = new System.Drawing.Size(168, 20);
                    this.btnPPCalibration2.Click += new System.EventHandler(this.btnPPCalibration2_Click);

                    this.btnPPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPPCalibration3.Location = new System.Drawing.Point(40, 53);
                    this.btnPPCalibration3.Size = new System.Drawing.Size(168, 20);
                    this.btnPPCalibration3.Click += new System.EventHandler(this.btnPPCalibration3_Click);

                    this.btnPPCalibration4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Fourth upper button, y 77 to 97.
                    this.btnPPCalibration4.Location = new System.Drawing.Point(40, 77);
                    this.btnPPCalibration4.Size = new System.Drawing.Size(168, 20);
                    this.btnPPCalibration4.Click += new System.EventHandler(this.btnPPCalibration4_Click);

                    this.lblPPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Left column, row 1.
                    this.lblPPCalibration1.Location = new System.Drawing.Point(0, 104);
                    this.lblPPCalibration1.Size = new System.Drawing.Size(80, 16);

                    // 8 points when GetOsLanguage() equals the US constant, 9.75 otherwise. At 80
                    // wide the label ends exactly where the middle column starts, so it does not
                    // overlap lblPPCalibration5 the way its DP counterpart does.
                    this.lblPPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration2.Location = new System.Drawing.Point(0, 128);
                    this.lblPPCalibration2.Size = new System.Drawing.Size(80, 16);

                    this.lblPPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration3.Location = new System.Drawing.Point(0, 152);
                    this.lblPPCalibration3.Size = new System.Drawing.Size(80, 16);

                    this.lblPPCalibration4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, right-aligned, text ending at x 160.
                    this.lblPPCalibration4.Location = new System.Drawing.Point(80, 104);
                    this.lblPPCalibration4.Size = new System.Drawing.Size(80, 16);
                    this.lblPPCalibration4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPPCalibration5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration5.Location = new System.Drawing.Point(80, 128);
                    this.lblPPCalibration5.Size = new System.Drawing.Size(80, 16);
                    this.lblPPCalibration5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPPCalibration6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration6.Location = new System.Drawing.Point(80, 152);
                    this.lblPPCalibration6.Size = new System.Drawing.Size(80, 16);
                    this.lblPPCalibration6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPPCalibration7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Right column, x 168, rows 104 to 152.
                    this.lblPPCalibration7.Location = new System.Drawing.Point(168, 104);
                    this.lblPPCalibration7.Size = new System.Drawing.Size(80, 16);

                    this.lblPPCalibration8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration8.Location = new System.Drawing.Point(168, 128);
                    this.lblPPCalibration8.Size = new System.Drawing.Size(80, 16);

                    this.lblPPCalibration9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPPCalibration9.Location = new System.Drawing.Point(168, 152);
                    this.lblPPCalibration9.Size = new System.Drawing.Size(80, 16);

                    // First command slot.
                    this.btnComPPCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPPCalibration1.Location = new System.Drawing.Point(0, 172);
                    this.btnComPPCalibration1.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPCalibration1.Click += new System.EventHandler(this.btnComPPCalibration1_Click);

                    this.btnComPPCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPPCalibration2.Location = new System.Drawing.Point(60, 172);
                    this.btnComPPCalibration2.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPCalibration2.Click += new System.EventHandler(this.btnComPPCalibration2_Click);

                    this.btnComPPCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; slot 120 stays empty.
                    this.btnComPPCalibration3.Location = new System.Drawing.Point(180, 172);
                    this.btnComPPCalibration3.Size = new System.Drawing.Size(60, 24);
                    this.btnComPPCalibration3.Click += new System.EventHandler(this.btnComPPCalibration3_Click);

                    // ボタン
                    this.ppcalibrationButton_ = new System.Windows.Forms.Button[] {
                        this.btnPPCalibration1,
                        this.btnPPCalibration2,
                        this.btnPPCalibration3,
                        this.btnPPCalibration4
                    };
                    // ラベル
                    this.ppcalibrationLabel_ = new System.Windows.Forms.Label[] {
                        this.lblPPCalibration1,
                        this.lblPPCalibration2,
                        this.lblPPCalibration3,
                        this.lblPPCalibration4,
                        this.lblPPCalibration5,
                        this.lblPPCalibration6,
                        this.lblPPCalibration7,
                        this.lblPPCalibration8,
                        this.lblPPCalibration9,
                    };
                    // コマンドボタン
                    this.ppcalibrationCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComPPCalibration1,
                        this.btnComPPCalibration2,
                        this.btnComPPCalibration3
                    };
                    // The label array is ordered left column, middle column, right column. Index i
                    // + 3 is therefore the middle label on the same row as left label i, and index
                    // i + 6 is the right label on that row.
                    break;

                // The PT calibration screen uses three upper buttons and an eleven-label grid on
                // four rows.
                case NextDisplayForm.nextPTCalibration:
                    // Guard over the PT calibration button, label and command-button arrays.
                    if (ptcalibrationButton_ != null &&
                        ptcalibrationLabel_ != null &&
                        ptcalibrationCommandButton_ != null)
                    {
                        return;
                    }

                    // Three upper buttons at y 5, 29 and 53, so the label rows start at y 80.
                    this.btnPTCalibration1 = new System.Windows.Forms.Button();
                    this.btnPTCalibration2 = new System.Windows.Forms.Button();
                    this.btnPTCalibration3 = new System.Windows.Forms.Button();

                    // Eleven labels on rows y 80, 104, 128 and 152. Labels 1 to 4 fill the left
                    // column and 5 to 8 the middle column (right-aligned). Labels 9 to 11 fill the
                    // right column from row 2 down, so the right cell of row 1 is empty.
                    this.lblPTCalibration1 = new System.Windows.Forms.Label();
                    this.lblPTCalibration2 = new System.Windows.Forms.Label();
                    this.lblPTCalibration3 = new System.Windows.Forms.Label();
                    this.lblPTCalibration4 = new System.Windows.Forms.Label();
                    this.lblPTCalibration5 = new System.Windows.Forms.Label();
                    this.lblPTCalibration6 = new System.Windows.Forms.Label();
                    this.lblPTCalibration7 = new System.Windows.Forms.Label();
                    this.lblPTCalibration8 = new System.Windows.Forms.Label();
                    this.lblPTCalibration9 = new System.Windows.Forms.Label();
                    this.lblPTCalibration10 = new System.Windows.Forms.Label();
                    this.lblPTCalibration11 = new System.Windows.Forms.Label();

                    // Three command buttons, for slots 0, 60 and 180.
                    this.btnComPTCalibration1 = new System.Windows.Forms.Button();
                    this.btnComPTCalibration2 = new System.Windows.Forms.Button();
                    this.btnComPTCalibration3 = new System.Windows.Forms.Button();

                    // No controls overlap here; the z-order follows this Add order but has no
                    // visible effect.
                    this.pnlPTCalibration.Controls.Add(this.btnPTCalibration1);
                    this.pnlPTCalibration.Controls.Add(this.btnPTCalibration2);
                    this.pnlPTCalibration.Controls.Add(this.btnPTCalibration3);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration1);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration2);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration3);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration4);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration5);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration6);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration7);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration8);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration9);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration10);
                    this.pnlPTCalibration.Controls.Add(this.lblPTCalibration11);
                    this.pnlPTCalibration.Controls.Add(this.btnComPTCalibration1);
                    this.pnlPTCalibration.Controls.Add(this.btnComPTCalibration2);
                    this.pnlPTCalibration.Controls.Add(this.btnComPTCalibration3);

                    // First upper button, y 5 to 25.
                    this.btnPTCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPTCalibration1.Location = new System.Drawing.Point(40, 5);
                    this.btnPTCalibration1.Size = new System.Drawing.Size(168, 20);
                    this.btnPTCalibration1.Click += new System.EventHandler(this.btnPTCalibration1_Click);

                    this.btnPTCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPTCalibration2.Location = new System.Drawing.Point(40, 29);
                    this.btnPTCalibration2.Size = new System.Drawing.Size(168, 20);
                    this.btnPTCalibration2.Click += new System.EventHandler(this.btnPTCalibration2_Click);

                    this.btnPTCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnPTCalibration3.Location = new System.Drawing.Point(40, 53);
                    this.btnPTCalibration3.Size = new System.Drawing.Size(168, 20);
                    this.btnPTCalibration3.Click += new System.EventHandler(this.btnPTCalibration3_Click);

                    // Left column, row 1 (y 80).
                    this.lblPTCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration1.Location = new System.Drawing.Point(0, 80);
                    this.lblPTCalibration1.Size = new System.Drawing.Size(80, 16);

                    this.lblPTCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration2.Location = new System.Drawing.Point(0, 104);
                    this.lblPTCalibration2.Size = new System.Drawing.Size(80, 16);

                    // Here the language test is on the third left label (row 3), matching the PT
                    // adjustment screen. It gives 8 points for the US constant and 9.75 otherwise.
                    this.lblPTCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration3.Location = new System.Drawing.Point(0, 128);
                    this.lblPTCalibration3.Size = new System.Drawing.Size(80, 16);

                    this.lblPTCalibration4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Row 4 at y 152, ending at 168.
                    this.lblPTCalibration4.Location = new System.Drawing.Point(0, 152);
                    this.lblPTCalibration4.Size = new System.Drawing.Size(80, 16);

                    this.lblPTCalibration5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, row 1, right-aligned to x 160.
                    this.lblPTCalibration5.Location = new System.Drawing.Point(80, 80);
                    this.lblPTCalibration5.Size = new System.Drawing.Size(80, 16);
                    this.lblPTCalibration5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTCalibration6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration6.Location = new System.Drawing.Point(80, 104);
                    this.lblPTCalibration6.Size = new System.Drawing.Size(80, 16);
                    this.lblPTCalibration6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTCalibration7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration7.Location = new System.Drawing.Point(80, 128);
                    this.lblPTCalibration7.Size = new System.Drawing.Size(80, 16);
                    this.lblPTCalibration7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTCalibration8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, row 4; all four middle rows are filled on this screen.
                    this.lblPTCalibration8.Location = new System.Drawing.Point(80, 152);
                    this.lblPTCalibration8.Size = new System.Drawing.Size(80, 16);
                    this.lblPTCalibration8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblPTCalibration9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The right column starts at y 104 (row 2), leaving row 1's right cell empty.
                    this.lblPTCalibration9.Location = new System.Drawing.Point(168, 104);
                    this.lblPTCalibration9.Size = new System.Drawing.Size(80, 16);

                    this.lblPTCalibration10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblPTCalibration10.Location = new System.Drawing.Point(168, 128);
                    this.lblPTCalibration10.Size = new System.Drawing.Size(80, 16);

                    this.lblPTCalibration11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Right column, row 4, ending at y 168.
                    this.lblPTCalibration11.Location = new System.Drawing.Point(168, 152);
                    this.lblPTCalibration11.Size = new System.Drawing.Size(80, 16);

                    // First command slot.
                    this.btnComPTCalibration1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTCalibration1.Location = new System.Drawing.Point(0, 172);
                    this.btnComPTCalibration1.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTCalibration1.Click += new System.EventHandler(this.btnComPTCalibration1_Click);

                    this.btnComPTCalibration2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComPTCalibration2.Location = new System.Drawing.Point(60, 172);
                    this.btnComPTCalibration2.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTCalibration2.Click += new System.EventHandler(this.btnComPTCalibration2_Click);

                    this.btnComPTCalibration3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; the x 120 slot is unused.
                    this.btnComPTCalibration3.Location = new System.Drawing.Point(180, 172);
                    this.btnComPTCalibration3.Size = new System.Drawing.Size(60, 24);
                    this.btnComPTCalibration3.Click += new System.EventHandler(this.btnComPTCalibration3_Click);

                    // ボタン
                    this.ptcalibrationButton_ = new System.Windows.Forms.Button[] {
                        this.btnPTCalibration1,
                        this.btnPTCalibration2,
                        this.btnPTCalibration3
                    };
                    // ラベル
                    this.ptcalibrationLabel_ = new System.Windows.Forms.Label[] {
                        this.lblPTCalibration1,
                        this.lblPTCalibration2,
                        this.lblPTCalibration3,
                        this.lblPTCalibration4,
                        this.lblPTCalibration5,
                        this.lblPTCalibration6,
                        this.lblPTCalibration7,
                        this.lblPTCalibration8,
                        this.lblPTCalibration9,
                        this.lblPTCalibration10,
                        this.lblPTCalibration11
                    };
                    // コマンドボタン
                    this.ptcalibrationCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComPTCalibration1,
                        this.btnComPTCalibration2,
                        this.btnComPTCalibration3
                    };
                    // ptcalibrationLabel_ holds 11 entries: indexes 0 to 3 are left rows 1 to 4,
                    // indexes 4 to 7 are middle rows 1 to 4, and indexes 8 to 10 are right rows 2
                    // to 4. For example, index 8 is lblPTCalibration9 at (168, 104).
                    break;

                // 表示が「補正値入力」の場合
                case NextDisplayForm.nextCompensate:
                    // Guard over four arrays. This screen has no upper buttons, so there is no
                    // button array to check.
                    if (compensateLabel_ != null &&
                        compensateComboBox_ != null &&
                        compensateTextBox_ != null &&
                        compensateCommandButton_ != null)
                    {
                        return;
                    }

                    // Eight labels. lblCompensate1 to 7 fill the left column on seven rows from y
                    // 8 to 152, 24 apart. lblCompensate8 is the single middle-column label, on the
                    // last row.
                    this.lblCompensate1 = new System.Windows.Forms.Label();
                    this.lblCompensate2 = new System.Windows.Forms.Label();
                    this.lblCompensate3 = new System.Windows.Forms.Label();
                    this.lblCompensate4 = new System.Windows.Forms.Label();
                    this.lblCompensate5 = new System.Windows.Forms.Label();
                    this.lblCompensate6 = new System.Windows.Forms.Label();
                    this.lblCompensate7 = new System.Windows.Forms.Label();
                    this.lblCompensate8 = new System.Windows.Forms.Label();

                    // Six combo boxes. The first three are 144 wide and take rows 1 to 3 across
                    // the middle and right columns. The last three are 72 wide and sit in the
                    // right column on rows 4 to 6.
                    this.cmbCompensate1 = new System.Windows.Forms.ComboBox();
                    this.cmbCompensate2 = new System.Windows.Forms.ComboBox();
                    this.cmbCompensate3 = new System.Windows.Forms.ComboBox();
                    this.cmbCompensate4 = new System.Windows.Forms.ComboBox();
                    this.cmbCompensate5 = new System.Windows.Forms.ComboBox();
                    this.cmbCompensate6 = new System.Windows.Forms.ComboBox();

                    // Three text boxes in the middle column on rows 4 to 6, each beside one of the
                    // narrow combos.
                    this.textBoxCompensate1 = new System.Windows.Forms.TextBox();
                    this.textBoxCompensate2 = new System.Windows.Forms.TextBox();
                    this.textBoxCompensate3 = new System.Windows.Forms.TextBox();

                    // Four command buttons, filling every bottom-row slot.
                    this.btnComCompensate1 = new System.Windows.Forms.Button();
                    this.btnComCompensate2 = new System.Windows.Forms.Button();
                    this.btnComCompensate3 = new System.Windows.Forms.Button();
                    this.btnComCompensate4 = new System.Windows.Forms.Button();

                    // None of these controls overlap, so the Add order does not change the
                    // drawing.
                    this.pnlCompensate.Controls.Add(this.lblCompensate1);
                    this.pnlCompensate.Controls.Add(this.lblCompensate2);
                    this.pnlCompensate.Controls.Add(this.lblCompensate3);
                    this.pnlCompensate.Controls.Add(this.lblCompensate4);
                    this.pnlCompensate.Controls.Add(this.lblCompensate5);
                    this.pnlCompensate.Controls.Add(this.lblCompensate6);
                    this.pnlCompensate.Controls.Add(this.lblCompensate7);
                    this.pnlCompensate.Controls.Add(this.lblCompensate8);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate1);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate2);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate3);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate4);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate5);
                    this.pnlCompensate.Controls.Add(this.cmbCompensate6);
                    this.pnlCompensate.Controls.Add(this.textBoxCompensate1);
                    this.pnlCompensate.Controls.Add(this.textBoxCompensate2);
                    this.pnlCompensate.Controls.Add(this.textBoxCompensate3);
                    this.pnlCompensate.Controls.Add(this.btnComCompensate1);
                    this.pnlCompensate.Controls.Add(this.btnComCompensate2);
                    this.pnlCompensate.Controls.Add(this.btnComCompensate3);
                    this.pnlCompensate.Controls.Add(this.btnComCompensate4);

                    // With no upper buttons, the label rows start near the top at y 8 and step by
                    // 24: 8, 32, 56, 80, 104, 128, 152.
                    this.lblCompensate1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate1.Location = new System.Drawing.Point(0, 8);
                    this.lblCompensate1.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate2.Location = new System.Drawing.Point(0, 32);
                    this.lblCompensate2.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate3.Location = new System.Drawing.Point(0, 56);
                    this.lblCompensate3.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate4.Location = new System.Drawing.Point(0, 80);
                    this.lblCompensate4.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate5.Location = new System.Drawing.Point(0, 104);
                    this.lblCompensate5.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate6.Location = new System.Drawing.Point(0, 128);
                    this.lblCompensate6.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblCompensate7.Location = new System.Drawing.Point(0, 152);
                    this.lblCompensate7.Size = new System.Drawing.Size(80, 16);

                    this.lblCompensate8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The only middle label, on row 7 (y 152) below the three text boxes. It is
                    // right-aligned so its text ends at x 160.
                    this.lblCompensate8.Location = new System.Drawing.Point(80, 152);
                    this.lblCompensate8.Size = new System.Drawing.Size(80, 16);
                    this.lblCompensate8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    // The wide combos sit at x 80 and are 144 wide, so they end at x 224, 16
                    // pixels short of the 240 edge used by the narrow combos. y 4 puts each one 4
                    // pixels above its label row. No Font is set, so they take the panel's font.
                    this.cmbCompensate1.Location = new System.Drawing.Point(80, 4);
                    this.cmbCompensate1.Size = new System.Drawing.Size(144, 21);
                    this.cmbCompensate1.Visible = true;
                    // SelectedIndexChanged fires for programmatic selection changes too, not only
                    // user picks.
                    this.cmbCompensate1.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate1_SelectedIndexChanged);

                    this.cmbCompensate2.Location = new System.Drawing.Point(80, 28);
                    this.cmbCompensate2.Size = new System.Drawing.Size(144, 21);
                    this.cmbCompensate2.Visible = true;
                    this.cmbCompensate2.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate2_SelectedIndexChanged);

                    this.cmbCompensate3.Location = new System.Drawing.Point(80, 52);
                    this.cmbCompensate3.Size = new System.Drawing.Size(144, 21);
                    this.cmbCompensate3.Visible = true;
                    this.cmbCompensate3.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate3_SelectedIndexChanged);

                    // Row 4: the narrow combo at (168, 76) sits beside textBoxCompensate1 at (80,
                    // 76), and both end at x 160 or 240 respectively.
                    this.cmbCompensate4.Location = new System.Drawing.Point(168, 76);
                    this.cmbCompensate4.Size = new System.Drawing.Size(72, 21);
                    this.cmbCompensate4.Visible = true;
                    this.cmbCompensate4.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate4_SelectedIndexChanged);

                    this.cmbCompensate5.Location = new System.Drawing.Point(168, 100);
                    this.cmbCompensate5.Size = new System.Drawing.Size(72, 21);
                    this.cmbCompensate5.Visible = true;
                    this.cmbCompensate5.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate5_SelectedIndexChanged);

                    this.cmbCompensate6.Location = new System.Drawing.Point(168, 124);
                    this.cmbCompensate6.Size = new System.Drawing.Size(72, 21);
                    this.cmbCompensate6.Visible = true;
                    this.cmbCompensate6.SelectedIndexChanged += new System.EventHandler(this.cmbCompensate6_SelectedIndexChanged);

                    // Text boxes at y 76, 100 and 124 pair with labels 4 to 6 at y 80, 104 and
                    // 128. Each box's bottom (96, 120, 144) matches its label's bottom.
                    this.textBoxCompensate1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxCompensate1.Location = new System.Drawing.Point(80, 76);
                    this.textBoxCompensate1.Size = new System.Drawing.Size(80, 20);
                    this.textBoxCompensate1.Text = "";
                    this.textBoxCompensate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    // Each text box gets its own focus-gain and focus-loss handler.
                    this.textBoxCompensate1.LostFocus += new System.EventHandler(this.textBoxCompensate1_LostFocus);
                    this.textBoxCompensate1.GotFocus += new System.EventHandler(this.textBoxCompensate1_GotFocus);

                    this.textBoxCompensate2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxCompensate2.Location = new System.Drawing.Point(80, 100);
                    this.textBoxCompensate2.Size = new System.Drawing.Size(80, 20);
                    this.textBoxCompensate2.Text = "";
                    this.textBoxCompensate2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxCompensate2.LostFocus += new System.EventHandler(this.textBoxCompensate2_LostFocus);
                    this.textBoxCompensate2.GotFocus += new System.EventHandler(this.textBoxCompensate2_GotFocus);

                    this.textBoxCompensate3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxCompensate3.Location = new System.Drawing.Point(80, 124);
                    this.textBoxCompensate3.Size = new System.Drawing.Size(80, 20);
                    this.textBoxCompensate3.Text = "";
                    this.textBoxCompensate3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxCompensate3.LostFocus += new System.EventHandler(this.textBoxCompensate3_LostFocus);
                    this.textBoxCompensate3.GotFocus += new System.EventHandler(this.textBoxCompensate3_GotFocus);

                    // First command slot.
                    this.btnComCompensate1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComCompensate1.Location = new System.Drawing.Point(0, 172);
                    this.btnComCompensate1.Size = new System.Drawing.Size(60, 24);
                    this.btnComCompensate1.Click += new System.EventHandler(this.btnComCompensate1_Click);

                    this.btnComCompensate2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComCompensate2.Location = new System.Drawing.Point(60, 172);
                    this.btnComCompensate2.Size = new System.Drawing.Size(60, 24);
                    this.btnComCompensate2.Click += new System.EventHandler(this.btnComCompensate2_Click);

                    this.btnComCompensate3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComCompensate3.Location = new System.Drawing.Point(120, 172);
                    this.btnComCompensate3.Size = new System.Drawing.Size(60, 24);
                    this.btnComCompensate3.Click += new System.EventHandler(this.btnComCompensate3_Click);

                    this.btnComCompensate4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; all four slots are used on this screen.
                    this.btnComCompensate4.Location = new System.Drawing.Point(180, 172);
                    this.btnComCompensate4.Size = new System.Drawing.Size(60, 24);
                    this.btnComCompensate4.Click += new System.EventHandler(this.btnComCompensate4_Click);

                    // ラベル
                    this.compensateLabel_ = new System.Windows.Forms.Label[] {
                        this.lblCompensate1,
                        this.lblCompensate2,
                        this.lblCompensate3,
                        this.lblCompensate4,
                        this.lblCompensate5,
                        this.lblCompensate6,
                        this.lblCompensate7,
                        this.lblCompensate8
                    };
                    // コンボボックス
                    this.compensateComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cmbCompensate1,
                        this.cmbCompensate2,
                        this.cmbCompensate3,
                        this.cmbCompensate4,
                        this.cmbCompensate5,
                        this.cmbCompensate6
                    };
                    // テキストボックス
                    this.compensateTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.textBoxCompensate1,
                        this.textBoxCompensate2,
                        this.textBoxCompensate3
                    };
                    // コマンドボタン
                    this.compensateCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComCompensate1,
                        this.btnComCompensate2,
                        this.btnComCompensate3,
                        this.btnComCompensate4
                    };
                    // Rows line up across the arrays: compensateTextBox_[i] shares a row with
                    // compensateComboBox_[i + 3] and compensateLabel_[i + 3]. For example, index 0
                    // is textBoxCompensate1, cmbCompensate4 and lblCompensate4, all on row 4 at y
                    // 76 to 80.
                    break;

                // 表示が「採用単位入力」の場合
                case NextDisplayForm.nextUnitConf:
                    // Guard over labels, combo boxes and command buttons; all three are set
                    // together at the end of this case.
                    if (unitConfLabel_ != null &&
                        unitConfComboBox_ != null &&
                        unitConfCommandButton_ != null)
                    {
                        return;
                    }

                    // Three combo boxes, one per row, in the order DP, PP, PT.
                    this.cboDPUnit = new System.Windows.Forms.ComboBox();
                    this.cboPPUnit = new System.Windows.Forms.ComboBox();
                    this.cboPTUnit = new System.Windows.Forms.ComboBox();

                    // Three labels, one in front of each combo box.
                    this.lblUnitConf1 = new System.Windows.Forms.Label();
                    this.lblUnitConf2 = new System.Windows.Forms.Label();
                    this.lblUnitConf3 = new System.Windows.Forms.Label();

                    // Four command buttons, filling every slot.
                    this.btnComUnitConf1 = new System.Windows.Forms.Button();
                    this.btnComUnitConf2 = new System.Windows.Forms.Button();
                    this.btnComUnitConf3 = new System.Windows.Forms.Button();
                    this.btnComUnitConf4 = new System.Windows.Forms.Button();

                    // These are added in reverse order: btnComUnitConf4 first and cboDPUnit last.
                    // That makes btnComUnitConf4 front-most and cboDPUnit rearmost in
                    // pnlUnitConf's z-order. Nothing on this screen overlaps, so the reversed
                    // order does not show in the drawing.
                    this.pnlUnitConf.Controls.Add(this.btnComUnitConf4);
                    this.pnlUnitConf.Controls.Add(this.btnComUnitConf3);
                    this.pnlUnitConf.Controls.Add(this.btnComUnitConf2);
                    this.pnlUnitConf.Controls.Add(this.btnComUnitConf1);
                    this.pnlUnitConf.Controls.Add(this.lblUnitConf3);
                    this.pnlUnitConf.Controls.Add(this.lblUnitConf2);
                    this.pnlUnitConf.Controls.Add(this.lblUnitConf1);
                    this.pnlUnitConf.Controls.Add(this.cboPTUnit);
                    this.pnlUnitConf.Controls.Add(this.cboPPUnit);
                    this.pnlUnitConf.Controls.Add(this.cboDPUnit);

                    // cboDPUnit sits at x 80 and is 100 wide, ending at x 180. No Font is set, so
                    // it uses the panel's font; the 20-pixel height is subject to the combo's
                    // font-based sizing.
                    this.cboDPUnit.Location = new System.Drawing.Point(80, 8);
                    this.cboDPUnit.Size = new System.Drawing.Size(100, 20);
                    this.cboDPUnit.SelectedIndexChanged += new System.EventHandler(this.cboDPUnit_SelectedIndexChanged);

                    // Row 2 at y 32, 24 below the first combo.
                    this.cboPPUnit.Location = new System.Drawing.Point(80, 32);
                    this.cboPPUnit.Size = new System.Drawing.Size(100, 20);
                    this.cboPPUnit.SelectedIndexChanged += new System.EventHandler(this.cboPPUnit_SelectedIndexChanged);

                    // Row 3 at y 56.
                    this.cboPTUnit.Location = new System.Drawing.Point(80, 56);
                    this.cboPTUnit.Size = new System.Drawing.Size(100, 20);
                    this.cboPTUnit.SelectedIndexChanged += new System.EventHandler(this.cboPTUnit_SelectedIndexChanged);

                    // These labels also get no Font and so take the panel's font. Their initial
                    // Text is a placeholder, and nothing in this method replaces it.
                    this.lblUnitConf1.Location = new System.Drawing.Point(0, 8);
                    this.lblUnitConf1.Size = new System.Drawing.Size(80, 16);
                    this.lblUnitConf1.Text = "label1";

                    this.lblUnitConf2.Location = new System.Drawing.Point(0, 32);
                    this.lblUnitConf2.Size = new System.Drawing.Size(80, 16);
                    this.lblUnitConf2.Text = "label2";

                    this.lblUnitConf3.Location = new System.Drawing.Point(0, 56);
                    this.lblUnitConf3.Size = new System.Drawing.Size(80, 16);
                    this.lblUnitConf3.Text = "label3";

                    // The command buttons here carry placeholder text ("button1" to "button4")
                    // from the start, unlike most screens, whose command buttons get no Text in
                    // this method.
                    this.btnComUnitConf1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComUnitConf1.Location = new System.Drawing.Point(0, 172);
                    this.btnComUnitConf1.Size = new System.Drawing.Size(60, 24);
                    this.btnComUnitConf1.Text = "button1";
                    this.btnComUnitConf1.Click += new System.EventHandler(this.btnComUnitConf1_Click);

                    this.btnComUnitConf2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComUnitConf2.Location = new System.Drawing.Point(60, 172);
                    this.btnComUnitConf2.Size = new System.Drawing.Size(60, 24);
                    this.btnComUnitConf2.Text = "button2";
                    this.btnComUnitConf2.Click += new System.EventHandler(this.btnComUnitConf2_Click);

                    this.btnComUnitConf3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComUnitConf3.Location = new System.Drawing.Point(120, 172);
                    this.btnComUnitConf3.Size = new System.Drawing.Size(60, 24);
                    this.btnComUnitConf3.Text = "button3";
                    this.btnComUnitConf3.Click += new System.EventHandler(this.btnComUnitConf3_Click);

                    this.btnComUnitConf4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComUnitConf4.Location = new System.Drawing.Point(180, 172);
                    this.btnComUnitConf4.Size = new System.Drawing.Size(60, 24);
                    this.btnComUnitConf4.Text = "button4";
                    this.btnComUnitConf4.Click += new System.EventHandler(this.btnComUnitConf4_Click);

                    // ラベル
                    this.unitConfLabel_ = new System.Windows.Forms.Label[] {
                        this.lblUnitConf1,
                        this.lblUnitConf2,
                        this.lblUnitConf3
                    };
                    // コンボボックス
                    this.unitConfComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cboDPUnit,
                        this.cboPPUnit,
                        this.cboPTUnit
                    };
                    // コマンドボタン
                    this.unitConfCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComUnitConf1,
                        this.btnComUnitConf2,
                        this.btnComUnitConf3,
                        this.btnComUnitConf4
                    };
                    // The arrays line up by index: unitConfLabel_[i] labels unitConfComboBox_[i]
                    // on the same row. Index 0 is DP at y 8, index 1 is PP at y 32 and index 2 is
                    // PT at y 56.
                    break;

                // 表示が「内部IOチェック」の場合
                case NextDisplayForm.nextDummyInput:
                    // Guard over buttons, labels, text boxes and command buttons; all four are
                    // assigned at the end of this case.
                    if (dummyInputButton_ != null &&
                        dummyInputLabel_ != null &&
                        dummyInputTextBox_ != null &&
                        dummyInputCommandButton_ != null)
                    {
                        return;
                    }

                    // These two buttons are not at the top as on other screens. They sit on a row
                    // of their own at y 144, just above the command row: btnDummyInput1 in the
                    // middle column and btnDummyInput2 in the right-hand slot.
                    this.btnDummyInput1 = new System.Windows.Forms.Button();
                    this.btnDummyInput2 = new System.Windows.Forms.Button();

                    // Eleven labels on five rows (y 8 to 104). Labels 1 to 5 fill the left column.
                    // Labels 6 and 7 fill the middle column on rows 4 and 5, below the text boxes.
                    // Labels 8 to 10 fill the right column on rows 1 to 3, and label 11 sits on
                    // row 5 of the right column.
                    this.lblDummyInput1 = new System.Windows.Forms.Label();
                    this.lblDummyInput2 = new System.Windows.Forms.Label();
                    this.lblDummyInput3 = new System.Windows.Forms.Label();
                    this.lblDummyInput4 = new System.Windows.Forms.Label();
                    this.lblDummyInput5 = new System.Windows.Forms.Label();
                    this.lblDummyInput6 = new System.Windows.Forms.Label();
                    this.lblDummyInput7 = new System.Windows.Forms.Label();
                    this.lblDummyInput8 = new System.Windows.Forms.Label();
                    this.lblDummyInput9 = new System.Windows.Forms.Label();
                    this.lblDummyInput10 = new System.Windows.Forms.Label();
                    this.lblDummyInput11 = new System.Windows.Forms.Label();

                    // Three text boxes in the middle column on rows 1 to 3 (y 4, 28, 52).
                    this.txtDummyInput1 = new System.Windows.Forms.TextBox();
                    this.txtDummyInput2 = new System.Windows.Forms.TextBox();
                    this.txtDummyInput3 = new System.Windows.Forms.TextBox();

                    // Four command buttons, filling every slot.
                    this.btnComDummyInput1 = new System.Windows.Forms.Button();
                    this.btnComDummyInput2 = new System.Windows.Forms.Button();
                    this.btnComDummyInput3 = new System.Windows.Forms.Button();
                    this.btnComDummyInput4 = new System.Windows.Forms.Button();

                    // None of these controls overlap, so the Add order has no visible effect.
                    this.pnlDummyInput.Controls.Add(this.btnDummyInput1);
                    this.pnlDummyInput.Controls.Add(this.btnDummyInput2);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput1);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput2);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput3);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput4);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput5);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput6);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput7);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput8);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput9);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput10);
                    this.pnlDummyInput.Controls.Add(this.lblDummyInput11);
                    this.pnlDummyInput.Controls.Add(this.txtDummyInput1);
                    this.pnlDummyInput.Controls.Add(this.txtDummyInput2);
                    this.pnlDummyInput.Controls.Add(this.txtDummyInput3);
                    this.pnlDummyInput.Controls.Add(this.btnComDummyInput1);
                    this.pnlDummyInput.Controls.Add(this.btnComDummyInput2);
                    this.pnlDummyInput.Controls.Add(this.btnComDummyInput3);
                    this.pnlDummyInput.Controls.Add(this.btnComDummyInput4);

                    this.btnDummyInput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // btnDummyInput1 spans x 80 to 160 and y 144 to 168, ending 4 pixels above the
                    // command row.
                    this.btnDummyInput1.Location = new System.Drawing.Point(80, 144);
                    this.btnDummyInput1.Size = new System.Drawing.Size(80, 24);
                    this.btnDummyInput1.Click += new System.EventHandler(this.btnDummyInput1_Click);

                    this.btnDummyInput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // btnDummyInput2 spans x 180 to 240, the same horizontal slot as
                    // btnComDummyInput4 directly below it.
                    this.btnDummyInput2.Location = new System.Drawing.Point(180, 144);
                    this.btnDummyInput2.Size = new System.Drawing.Size(60, 24);
                    this.btnDummyInput2.Click += new System.EventHandler(this.btnDummyInput2_Click);

                    this.lblDummyInput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Left column, row 1 (y 8); its text box sits 4 pixels higher at y 4.
                    this.lblDummyInput1.Location = new System.Drawing.Point(0, 8);
                    this.lblDummyInput1.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2.Location = new System.Drawing.Point(0, 32);
                    this.lblDummyInput2.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput3.Location = new System.Drawing.Point(0, 56);
                    this.lblDummyInput3.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput4.Location = new System.Drawing.Point(0, 80);
                    this.lblDummyInput4.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput5.Location = new System.Drawing.Point(0, 104);
                    this.lblDummyInput5.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The middle labels start on row 4 (y 80), right below the third text box,
                    // which ends at 72.
                    this.lblDummyInput6.Location = new System.Drawing.Point(80, 80);
                    this.lblDummyInput6.Size = new System.Drawing.Size(80, 16);
                    this.lblDummyInput6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDummyInput7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput7.Location = new System.Drawing.Point(80, 104);
                    this.lblDummyInput7.Size = new System.Drawing.Size(80, 16);
                    this.lblDummyInput7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDummyInput8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The right labels 8 to 10 sit on the same rows as the three text boxes; for
                    // example, lblDummyInput8 is at y 8 beside txtDummyInput1 at y 4.
                    this.lblDummyInput8.Location = new System.Drawing.Point(168, 8);
                    this.lblDummyInput8.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput9.Location = new System.Drawing.Point(168, 32);
                    this.lblDummyInput9.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput10.Location = new System.Drawing.Point(168, 56);
                    this.lblDummyInput10.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Label 11 is on row 5 (y 104), so the right cell of row 4 is empty.
                    this.lblDummyInput11.Location = new System.Drawing.Point(168, 104);
                    this.lblDummyInput11.Size = new System.Drawing.Size(80, 16);

                    this.txtDummyInput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // txtDummyInput1 spans y 4 to 24, sharing its bottom edge with the row-1
                    // labels (8 + 16 = 24).
                    this.txtDummyInput1.Location = new System.Drawing.Point(80, 4);
                    this.txtDummyInput1.Size = new System.Drawing.Size(80, 20);
                    this.txtDummyInput1.Text = "";
                    this.txtDummyInput1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    // Each text box gets its own focus-loss and focus-gain handler.
                    this.txtDummyInput1.LostFocus += new System.EventHandler(this.txtDummyInput1_LostFocus);
                    this.txtDummyInput1.GotFocus += new System.EventHandler(this.txtDummyInput1_GotFocus);

                    this.txtDummyInput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.txtDummyInput2.Location = new System.Drawing.Point(80, 28);
                    this.txtDummyInput2.Size = new System.Drawing.Size(80, 20);
                    this.txtDummyInput2.Text = "";
                    this.txtDummyInput2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.txtDummyInput2.LostFocus += new System.EventHandler(this.txtDummyInput2_LostFocus);
                    this.txtDummyInput2.GotFocus += new System.EventHandler(this.txtDummyInput2_GotFocus);

                    this.txtDummyInput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.txtDummyInput3.Location = new System.Drawing.Point(80, 52);
                    this.txtDummyInput3.Size = new System.Drawing.Size(80, 20);
                    this.txtDummyInput3.Text = "";
                    this.txtDummyInput3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.txtDummyInput3.LostFocus += new System.EventHandler(this.txtDummyInput3_LostFocus);
                    this.txtDummyInput3.GotFocus += new System.EventHandler(this.txtDummyInput3_GotFocus);

                    // First command slot.
                    this.btnComDummyInput1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDummyInput1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDummyInput1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDummyInput1.Click += new System.EventHandler(this.btnComDummyInput1_Click);

                    this.btnComDummyInput2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDummyInput2.Location = new System.Drawing.Point(60, 172);
                    this.btnComDummyInput2.Size = new System.Drawing.Size(60, 24);
                    this.btnComDummyInput2.Click += new System.EventHandler(this.btnComDummyInput2_Click);

                    this.btnComDummyInput3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDummyInput3.Location = new System.Drawing.Point(120, 172);
                    this.btnComDummyInput3.Size = new System.Drawing.Size(60, 24);
                    this.btnComDummyInput3.Click += new System.EventHandler(this.btnComDummyInput3_Click);

                    this.btnComDummyInput4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180, directly below btnDummyInput2.
                    this.btnComDummyInput4.Location = new System.Drawing.Point(180, 172);
                    this.btnComDummyInput4.Size = new System.Drawing.Size(60, 24);
                    this.btnComDummyInput4.Click += new System.EventHandler(this.btnComDummyInput4_Click);

                    // ボタン
                    this.dummyInputButton_ = new System.Windows.Forms.Button[] {
                        this.btnDummyInput1,
                        this.btnDummyInput2
                    };
                    // ラベル
                    this.dummyInputLabel_ = new System.Windows.Forms.Label[] {
                        this.lblDummyInput1,
                        this.lblDummyInput2,
                        this.lblDummyInput3,
                        this.lblDummyInput4,
                        this.lblDummyInput5,
                        this.lblDummyInput6,
                        this.lblDummyInput7,
                        this.lblDummyInput8,
                        this.lblDummyInput9,
                        this.lblDummyInput10,
                        this.lblDummyInput11,
                    };
                    // テキストボックス
                    this.dummyInputTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.txtDummyInput1,
                        this.txtDummyInput2,
                        this.txtDummyInput3
                    };
                    // コマンドボタン
                    this.dummyInputCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDummyInput1,
                        this.btnComDummyInput2,
                        this.btnComDummyInput3,
                        this.btnComDummyInput4
                    };
                    // dummyInputTextBox_[i] shares a row with dummyInputLabel_[i] on the left and
                    // dummyInputLabel_[i + 7] on the right. For example, index 0 is txtDummyInput1
                    // with lblDummyInput1 and lblDummyInput8 at y 8.
                    break;

                // 表示が「内部IOチェック」の場合
                case NextDisplayForm.nextDummyInput2:
                    // Guard over just labels and command buttons; this screen has no other control
                    // groups.
                    if (dummyInput2Label_ != null &&
                        dummyInput2CommandButton_ != null)
                    {
                        return;
                    }

                    // Nine labels in a three-by-three grid on rows y 8, 32 and 56: labels 1 to 3
                    // on the left, 4 to 6 in the middle (right-aligned) and 7 to 9 on the right.
                    this.lblDummyInput2_1 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_2 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_3 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_4 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_5 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_6 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_7 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_8 = new System.Windows.Forms.Label();
                    this.lblDummyInput2_9 = new System.Windows.Forms.Label();

                    // A single command button, placed in the first slot.
                    this.btnComDummyInput2_1 = new System.Windows.Forms.Button();

                    // No overlaps here; the extra parentheses on the next Add do not change the
                    // argument.
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_1);
                    this.pnlDummyInput2.Controls.Add((this.lblDummyInput2_2));
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_3);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_4);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_5);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_6);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_7);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_8);
                    this.pnlDummyInput2.Controls.Add(this.lblDummyInput2_9);
                    this.pnlDummyInput2.Controls.Add(this.btnComDummyInput2_1);

                    // Left column, row 1, y 8 to 24.
                    this.lblDummyInput2_1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_1.Location = new System.Drawing.Point(0, 8);
                    this.lblDummyInput2_1.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2_2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_2.Location = new System.Drawing.Point(0, 32);
                    this.lblDummyInput2_2.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2_3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_3.Location = new System.Drawing.Point(0, 56);
                    this.lblDummyInput2_3.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2_4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, right-aligned, so text ends at x 160.
                    this.lblDummyInput2_4.Location = new System.Drawing.Point(80, 8);
                    this.lblDummyInput2_4.Size = new System.Drawing.Size(80, 16);
                    this.lblDummyInput2_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDummyInput2_5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_5.Location = new System.Drawing.Point(80, 32);
                    this.lblDummyInput2_5.Size = new System.Drawing.Size(80, 16);
                    this.lblDummyInput2_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDummyInput2_6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_6.Location = new System.Drawing.Point(80, 56);
                    this.lblDummyInput2_6.Size = new System.Drawing.Size(80, 16);
                    this.lblDummyInput2_6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

                    this.lblDummyInput2_7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Right column, x 168, left-aligned.
                    this.lblDummyInput2_7.Location = new System.Drawing.Point(168, 8);
                    this.lblDummyInput2_7.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2_8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_8.Location = new System.Drawing.Point(168, 32);
                    this.lblDummyInput2_8.Size = new System.Drawing.Size(80, 16);

                    this.lblDummyInput2_9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDummyInput2_9.Location = new System.Drawing.Point(168, 56);
                    this.lblDummyInput2_9.Size = new System.Drawing.Size(80, 16);

                    this.btnComDummyInput2_1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The only command button, at x 0 to 60; the other three slots stay empty.
                    this.btnComDummyInput2_1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDummyInput2_1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDummyInput2_1.Click += new System.EventHandler(this.btnComDummyInput2_1_Click);

                    // ラベル
                    this.dummyInput2Label_ = new System.Windows.Forms.Label[] {
                        this.lblDummyInput2_1,
                        this.lblDummyInput2_2,
                        this.lblDummyInput2_3,
                        this.lblDummyInput2_4,
                        this.lblDummyInput2_5,
                        this.lblDummyInput2_6,
                        this.lblDummyInput2_7,
                        this.lblDummyInput2_8,
                        this.lblDummyInput2_9,
                    };
                    // コマンドボタン
                    this.dummyInput2CommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDummyInput2_1
                    };
                    // dummyInput2Label_ runs column by column, so index i + 3 is the middle label
                    // on left label i's row, and index i + 6 is the right label on that row.
                    break;

                // 表示が「テスト出力モード」の場合
                case NextDisplayForm.nextDEOutputMode:
                    // Guard over buttons, labels, text boxes and command buttons for this screen.
                    if (deOutputModeButton_ != null &&
                        deOutputModeLabel_ != null &&
                        deOutputModeTextBox_ != null &&
                        deOutputModeCommandButton_ != null)
                    {
                        return;
                    }

                    // Three buttons in a right-hand column at x 180, one per input row (y 4, 28,
                    // 52), each 60 by 20.
                    this.btnDEOutputMode1 = new System.Windows.Forms.Button();
                    this.btnDEOutputMode2 = new System.Windows.Forms.Button();
                    this.btnDEOutputMode3 = new System.Windows.Forms.Button();

                    // Six labels. Labels 1 to 3 are in the left column on rows y 8, 32 and 56.
                    // Labels 4 to 6 are 16-pixel-wide labels placed between each text box and its
                    // button on the same rows.
                    this.lblDEOutputMode1 = new System.Windows.Forms.Label();
                    this.lblDEOutputMode2 = new System.Windows.Forms.Label();
                    this.lblDEOutputMode3 = new System.Windows.Forms.Label();
                    this.lblDEOutputMode4 = new System.Windows.Forms.Label();
                    this.lblDEOutputMode5 = new System.Windows.Forms.Label();
                    this.lblDEOutputMode6 = new System.Windows.Forms.Label();

                    // Three text boxes in the middle column, one per row.
                    this.textBoxDEOutputMode1 = new System.Windows.Forms.TextBox();
                    this.textBoxDEOutputMode2 = new System.Windows.Forms.TextBox();
                    this.textBoxDEOutputMode3 = new System.Windows.Forms.TextBox();

                    // Three command buttons, for slots 0, 60 and 180.
                    this.btnComDEOutputMode1 = new System.Windows.Forms.Button();
                    this.btnComDEOutputMode2 = new System.Windows.Forms.Button();
                    this.btnComDEOutputMode3 = new System.Windows.Forms.Button();

                    // None of these controls overlap, so the Add order has no visible effect.
                    this.pnlDEOutputMode.Controls.Add(this.btnDEOutputMode1);
                    this.pnlDEOutputMode.Controls.Add(this.btnDEOutputMode2);
                    this.pnlDEOutputMode.Controls.Add(this.btnDEOutputMode3);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode1);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode2);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode3);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode4);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode5);
                    this.pnlDEOutputMode.Controls.Add(this.lblDEOutputMode6);
                    this.pnlDEOutputMode.Controls.Add(this.textBoxDEOutputMode1);
                    this.pnlDEOutputMode.Controls.Add(this.textBoxDEOutputMode2);
                    this.pnlDEOutputMode.Controls.Add(this.textBoxDEOutputMode3);
                    this.pnlDEOutputMode.Controls.Add(this.btnComDEOutputMode1);
                    this.pnlDEOutputMode.Controls.Add(this.btnComDEOutputMode2);
                    this.pnlDEOutputMode.Controls.Add(this.btnComDEOutputMode3);

                    this.btnDEOutputMode1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Same vertical band as textBoxDEOutputMode1: both start at y 4 and are 20
                    // high, so the button and text box of a row line up top and bottom.
                    this.btnDEOutputMode1.Location = new System.Drawing.Point(180, 4);
                    this.btnDEOutputMode1.Size = new System.Drawing.Size(60, 20);
                    this.btnDEOutputMode1.Click += new System.EventHandler(this.btnDEOutputMode1_Click);

                    this.btnDEOutputMode2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Row 2, y 28 to 48.
                    this.btnDEOutputMode2.Location = new System.Drawing.Point(180, 28);
                    this.btnDEOutputMode2.Size = new System.Drawing.Size(60, 20);
                    this.btnDEOutputMode2.Click += new System.EventHandler(this.btnDEOutputMode2_Click);

                    this.btnDEOutputMode3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Row 3, y 52 to 72; nothing else is placed between it and the command row.
                    this.btnDEOutputMode3.Location = new System.Drawing.Point(180, 52);
                    this.btnDEOutputMode3.Size = new System.Drawing.Size(60, 20);
                    this.btnDEOutputMode3.Click += new System.EventHandler(this.btnDEOutputMode3_Click);

                    this.lblDEOutputMode1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Left column, row 1, y 8 to 24.
                    this.lblDEOutputMode1.Location = new System.Drawing.Point(0, 8);
                    this.lblDEOutputMode1.Size = new System.Drawing.Size(80, 16);

                    this.lblDEOutputMode2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEOutputMode2.Location = new System.Drawing.Point(0, 32);
                    this.lblDEOutputMode2.Size = new System.Drawing.Size(80, 16);

                    this.lblDEOutputMode3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEOutputMode3.Location = new System.Drawing.Point(0, 56);
                    this.lblDEOutputMode3.Size = new System.Drawing.Size(80, 16);

                    this.lblDEOutputMode4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // x 164 with width 16 spans 164 to 180. It sits 4 pixels right of the text box
                    // edge at 160 and ends exactly where the row's button begins.
                    this.lblDEOutputMode4.Location = new System.Drawing.Point(164, 8);
                    this.lblDEOutputMode4.Size = new System.Drawing.Size(16, 16);

                    this.lblDEOutputMode5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEOutputMode5.Location = new System.Drawing.Point(164, 32);
                    this.lblDEOutputMode5.Size = new System.Drawing.Size(16, 16);

                    this.lblDEOutputMode6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEOutputMode6.Location = new System.Drawing.Point(164, 56);
                    this.lblDEOutputMode6.Size = new System.Drawing.Size(16, 16);

                    this.textBoxDEOutputMode1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Middle column, row 1, x 80 to 160; its text starts empty and is
                    // right-aligned.
                    this.textBoxDEOutputMode1.Location = new System.Drawing.Point(80, 4);
                    this.textBoxDEOutputMode1.Size = new System.Drawing.Size(80, 20);
                    this.textBoxDEOutputMode1.Text = "";
                    this.textBoxDEOutputMode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    // Each text box gets its own focus-loss and focus-gain handler.
                    this.textBoxDEOutputMode1.LostFocus += new System.EventHandler(this.textBoxDEOutputMode1_LostFocus);
                    this.textBoxDEOutputMode1.GotFocus += new System.EventHandler(this.textBoxDEOutputMode1_GotFocus);

                    this.textBoxDEOutputMode2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxDEOutputMode2.Location = new System.Drawing.Point(80, 28);
                    this.textBoxDEOutputMode2.Size = new System.Drawing.Size(80, 20);
                    this.textBoxDEOutputMode2.Text = "";
                    this.textBoxDEOutputMode2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxDEOutputMode2.LostFocus += new System.EventHandler(this.textBoxDEOutputMode2_LostFocus);
                    this.textBoxDEOutputMode2.GotFocus += new System.EventHandler(this.textBoxDEOutputMode2_GotFocus);

                    this.textBoxDEOutputMode3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.textBoxDEOutputMode3.Location = new System.Drawing.Point(80, 52);
                    this.textBoxDEOutputMode3.Size = new System.Drawing.Size(80, 20);
                    this.textBoxDEOutputMode3.Text = "";
                    this.textBoxDEOutputMode3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.textBoxDEOutputMode3.LostFocus += new System.EventHandler(this.textBoxDEOutputMode3_LostFocus);
                    this.textBoxDEOutputMode3.GotFocus += new System.EventHandler(this.textBoxDEOutputMode3_GotFocus);

                    // First command slot.
                    this.btnComDEOutputMode1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDEOutputMode1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDEOutputMode1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEOutputMode1.Click += new System.EventHandler(this.btnComDEOutputMode1_Click);

                    this.btnComDEOutputMode2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDEOutputMode2.Location = new System.Drawing.Point(60, 172);
                    this.btnComDEOutputMode2.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEOutputMode2.Click += new System.EventHandler(this.btnComDEOutputMode2_Click);

                    this.btnComDEOutputMode3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; the slot at x 120 stays empty.
                    this.btnComDEOutputMode3.Location = new System.Drawing.Point(180, 172);
                    this.btnComDEOutputMode3.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEOutputMode3.Click += new System.EventHandler(this.btnComDEOutputMode3_Click);

                    // ボタン
                    this.deOutputModeButton_ = new System.Windows.Forms.Button[] {
                        this.btnDEOutputMode1,
                        this.btnDEOutputMode2,
                        this.btnDEOutputMode3,
                    };
                    // ラベル
                    this.deOutputModeLabel_ = new System.Windows.Forms.Label[] {
                        this.lblDEOutputMode1,
                        this.lblDEOutputMode2,
                        this.lblDEOutputMode3,
                        this.lblDEOutputMode4,
                        this.lblDEOutputMode5,
                        this.lblDEOutputMode6,
                    };
                    // テキストボックス
                    this.deOutputModeTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.textBoxDEOutputMode1,
                        this.textBoxDEOutputMode2,
                        this.textBoxDEOutputMode3
                    };
                    // コマンドボタン
                    this.deOutputModeCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDEOutputMode1,
                        this.btnComDEOutputMode2,
                        this.btnComDEOutputMode3,
                    };
                    // For row i (0 to 2), deOutputModeTextBox_[i], deOutputModeButton_[i],
                    // deOutputModeLabel_[i] (left) and deOutputModeLabel_[i + 3] (narrow) all
                    // share a row. For example, i = 1 is y 28 to 48.
                    break;

                // Three display values share this case and one set of controls on pnlRange.
                // Whichever of the three is shown first builds the set, and the guard returns for
                // the other two, so all three screens use the same labels, boxes and combo.
                case NextDisplayForm.nextRange:
                case NextDisplayForm.nextPPRange:
                case NextDisplayForm.nextPTRange:
                    // Guard over labels, text boxes, combo box and command buttons; all four are
                    // set at the end of the case.
                    if (rangeLabel_ != null &&
                        rangeTextBox_ != null &&
                        rangeComboBox_ != null &&
                        rangeCommandButton_ != null)
                    {
                        return;
                    }

                    // The creation order here differs from both the numbering and the Add order
                    // below. Creation order has no effect on layout or z-order.
                    this.lblLeftRange2 = new System.Windows.Forms.Label();
                    this.lblLeftRange1 = new System.Windows.Forms.Label();
                    this.btnComRange4 = new System.Windows.Forms.Button();
                    this.btnComRange3 = new System.Windows.Forms.Button();
                    this.btnComRange2 = new System.Windows.Forms.Button();
                    this.btnComRange1 = new System.Windows.Forms.Button();
                    this.lblLeftRange3 = new System.Windows.Forms.Label();
                    this.lblLeftRange4 = new System.Windows.Forms.Label();
                    this.lblLeftRange5 = new System.Windows.Forms.Label();
                    this.lblMidRange3 = new System.Windows.Forms.Label();
                    this.lblMidRange2 = new System.Windows.Forms.Label();
                    this.lblMidRange1 = new System.Windows.Forms.Label();
                    this.txtMidRange1 = new System.Windows.Forms.TextBox();
                    this.lblRightRange1 = new System.Windows.Forms.Label();
                    this.lblRightRange2 = new System.Windows.Forms.Label();
                    this.lblRightRange3 = new System.Windows.Forms.Label();
                    this.lblRightRange4 = new System.Windows.Forms.Label();
                    this.lblRightRange5 = new System.Windows.Forms.Label();
                    this.txtMidRange2 = new System.Windows.Forms.TextBox();
                    this.cmbRightRange = new System.Windows.Forms.ComboBox();

                    // The Add order matters on this screen. cmbRightRange is added first, so it is
                    // front-most. It overlaps lblRightRange1: the combo covers (168, 4) to (240,
                    // 24), and the label covers (168, 8) to (248, 24). Where they meet, the combo
                    // is drawn over the label.
                    this.pnlRange.Controls.Add(this.cmbRightRange);
                    this.pnlRange.Controls.Add(this.lblRightRange5);
                    this.pnlRange.Controls.Add(this.lblRightRange4);
                    this.pnlRange.Controls.Add(this.lblRightRange3);
                    this.pnlRange.Controls.Add(this.lblRightRange2);
                    this.pnlRange.Controls.Add(this.lblRightRange1);
                    this.pnlRange.Controls.Add(this.txtMidRange1);
                    this.pnlRange.Controls.Add(this.lblMidRange3);
                    this.pnlRange.Controls.Add(this.lblMidRange2);
                    this.pnlRange.Controls.Add(this.lblMidRange1);
                    this.pnlRange.Controls.Add(this.lblLeftRange5);
                    this.pnlRange.Controls.Add(this.lblLeftRange4);
                    this.pnlRange.Controls.Add(this.lblLeftRange3);
                    this.pnlRange.Controls.Add(this.lblLeftRange2);
                    this.pnlRange.Controls.Add(this.lblLeftRange1);
                    this.pnlRange.Controls.Add(this.txtMidRange2);
                    this.pnlRange.Controls.Add(this.btnComRange4);
                    this.pnlRange.Controls.Add(this.btnComRange3);
                    this.pnlRange.Controls.Add(this.btnComRange2);
                    this.pnlRange.Controls.Add(this.btnComRange1);
                    // This is the only case that sets its panel's Location and Size: (0, 56) in
                    // the parent's coordinates, 240 by 208. The content reaches down to y 196 (the
                    // command row), so it fits inside 208.
                    this.pnlRange.Location = new System.Drawing.Point(0, 56);
                    this.pnlRange.Size = new System.Drawing.Size(240, 208);

                    // Left column, row 1 (y 8). Like every control here, it starts with
                    // placeholder text that this method does not replace.
                    this.lblLeftRange1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblLeftRange1.Location = new System.Drawing.Point(0, 8);
                    this.lblLeftRange1.Size = new System.Drawing.Size(80, 16);
                    this.lblLeftRange1.Text = "label1";
                    
                    // OS-language size test on the second left label: 8 points for the US
                    // constant, 9.75 for any other value.
                    this.lblLeftRange2.Font = new System.Drawing.Font("ＭＳ ゴシック", Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()) ? 8 : 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblLeftRange2.Location = new System.Drawing.Point(0, 32);
                    this.lblLeftRange2.Size = new System.Drawing.Size(80, 16);
                    this.lblLeftRange2.Text = "label2";
                    
                    this.lblLeftRange3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblLeftRange3.Location = new System.Drawing.Point(0, 56);
                    this.lblLeftRange3.Size = new System.Drawing.Size(80, 16);
                    this.lblLeftRange3.Text = "label3";
                    
                    this.lblLeftRange4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblLeftRange4.Location = new System.Drawing.Point(0, 80);
                    this.lblLeftRange4.Size = new System.Drawing.Size(80, 16);
                    this.lblLeftRange4.Text = "label4";
                    
                    this.lblLeftRange5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblLeftRange5.Location = new System.Drawing.Point(0, 104);
                    this.lblLeftRange5.Size = new System.Drawing.Size(80, 16);
                    this.lblLeftRange5.Text = "label5";
                    
                    // txtMidRange1 is 19 high rather than 20 and gets no Font, so it takes the
                    // panel's font. MaxLength 8 limits typing to eight characters: "12345.67"
                    // fits, but the ninth keystroke of "123456.78" is rejected. MaxLength does not
                    // limit text assigned from code.
                    this.txtMidRange1.Location = new System.Drawing.Point(80, 4);
                    this.txtMidRange1.MaxLength = 8;
                    this.txtMidRange1.Size = new System.Drawing.Size(80, 19);
                    this.txtMidRange1.Text = "textBox1";
                    this.txtMidRange1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    // The handlers are named textBoxRange1 while the box is txtMidRange1; the
                    // delegate, not the name, does the linking.
                    this.txtMidRange1.LostFocus += new System.EventHandler(this.textBoxRange1_LostFocus);
                    this.txtMidRange1.GotFocus += new System.EventHandler(this.textBoxRange1_GotFocus);

                    // Row 2 at y 28, also capped at eight typed characters and wired to the
                    // textBoxRange2 handlers.
                    this.txtMidRange2.Location = new System.Drawing.Point(80, 28);
                    this.txtMidRange2.MaxLength = 8;
                    this.txtMidRange2.Size = new System.Drawing.Size(80, 19);
                    this.txtMidRange2.Text = "textBox2";
                    this.txtMidRange2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    this.txtMidRange2.LostFocus += new System.EventHandler(this.textBoxRange2_LostFocus);
                    this.txtMidRange2.GotFocus += new System.EventHandler(this.textBoxRange2_GotFocus);
                    
                    // The middle labels fill rows 3 to 5 (y 56, 80, 104) below the two text boxes
                    // and are right-aligned to x 160.
                    this.lblMidRange1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblMidRange1.Location = new System.Drawing.Point(80, 56);
                    this.lblMidRange1.Size = new System.Drawing.Size(80, 16);
                    this.lblMidRange1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.lblMidRange1.Text = "label6";
                    
                    this.lblMidRange2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblMidRange2.Location = new System.Drawing.Point(80, 80);
                    this.lblMidRange2.Size = new System.Drawing.Size(80, 16);
                    this.lblMidRange2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.lblMidRange2.Text = "label7";
                    
                    this.lblMidRange3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblMidRange3.Location = new System.Drawing.Point(80, 104);
                    this.lblMidRange3.Size = new System.Drawing.Size(80, 16);
                    this.lblMidRange3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    this.lblMidRange3.Text = "label8";
                    
                    // Right column, row 1. This label sits behind cmbRightRange, which covers it
                    // from x 168 to 240.
                    this.lblRightRange1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblRightRange1.Location = new System.Drawing.Point(168, 8);
                    this.lblRightRange1.Size = new System.Drawing.Size(80, 16);
                    this.lblRightRange1.Text = "label9";
                    
                    this.lblRightRange2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblRightRange2.Location = new System.Drawing.Point(168, 32);
                    this.lblRightRange2.Size = new System.Drawing.Size(80, 16);
                    this.lblRightRange2.Text = "label10";
                    
                    this.lblRightRange3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblRightRange3.Location = new System.Drawing.Point(168, 56);
                    this.lblRightRange3.Size = new System.Drawing.Size(80, 16);
                    this.lblRightRange3.Text = "label11";
                    
                    this.lblRightRange4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblRightRange4.Location = new System.Drawing.Point(168, 80);
                    this.lblRightRange4.Size = new System.Drawing.Size(80, 16);
                    this.lblRightRange4.Text = "label12";
                    
                    this.lblRightRange5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblRightRange5.Location = new System.Drawing.Point(168, 104);
                    this.lblRightRange5.Size = new System.Drawing.Size(80, 16);
                    this.lblRightRange5.Text = "label13";
                    
                    // The combo is 72 wide from x 168, so its right edge is 240; it has no Font
                    // set. Its SelectedIndexChanged also fires for index changes made from code.
                    this.cmbRightRange.Location = new System.Drawing.Point(168, 4);
                    this.cmbRightRange.Size = new System.Drawing.Size(72, 20);
                    this.cmbRightRange.SelectedIndexChanged += new System.EventHandler(this.cmbRange_SelectedIndexChanged);

                    // Command buttons with placeholder text, filling all four slots across x 0 to
                    // 240.
                    this.btnComRange1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComRange1.Location = new System.Drawing.Point(0, 172);
                    this.btnComRange1.Size = new System.Drawing.Size(60, 24);
                    this.btnComRange1.Text = "button1";
                    this.btnComRange1.Click += new System.EventHandler(this.btnComRange1_Click);

                    this.btnComRange2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComRange2.Location = new System.Drawing.Point(60, 172);
                    this.btnComRange2.Size = new System.Drawing.Size(60, 24);
                    this.btnComRange2.Text = "button2";
                    this.btnComRange2.Click += new System.EventHandler(this.btnComRange2_Click);

                    this.btnComRange3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComRange3.Location = new System.Drawing.Point(120, 172);
                    this.btnComRange3.Size = new System.Drawing.Size(60, 24);
                    this.btnComRange3.Text = "button3";
                    this.btnComRange3.Click += new System.EventHandler(this.btnComRange3_Click);

                    this.btnComRange4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComRange4.Location = new System.Drawing.Point(180, 172);
                    this.btnComRange4.Size = new System.Drawing.Size(60, 24);
                    this.btnComRange4.Text = "button4";
                    this.btnComRange4.Click += new System.EventHandler(this.btnComRange4_Click);

                    // ラベル
                    this.rangeLabel_ = new System.Windows.Forms.Label[] {
                        this.lblLeftRange1,
                        this.lblLeftRange2,
                        this.lblLeftRange3,
                        this.lblLeftRange4,
                        this.lblLeftRange5,
                        this.lblMidRange1,
                        this.lblMidRange2,
                        this.lblMidRange3,
                        this.lblRightRange1,
                        this.lblRightRange2,
                        this.lblRightRange3,
                        this.lblRightRange4,
                        this.lblRightRange5
                    };
                    // テキストボックス
                    this.rangeTextBox_ = new System.Windows.Forms.TextBox[] {
                        this.txtMidRange1,
                        this.txtMidRange2
                    };
                    // コンボボックス
                    this.rangeComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cmbRightRange,
                    };
                    // コマンドボタン
                    this.rangeCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComRange1,
                        this.btnComRange2,
                        this.btnComRange3,
                        this.btnComRange4
                    };
                    // rangeLabel_ has 13 entries: indexes 0 to 4 are the left column, 5 to 7 the
                    // middle and 8 to 12 the right. rangeTextBox_[0] is on row 1 and [1] on row 2,
                    // and rangeComboBox_ holds the single combo at index 0.
                    break;

                // A configuration screen built from labels and combo boxes only, behind the usual
                // build-once guard.
                case NextDisplayForm.nextDEConf:
                    // Guard over labels, combo boxes and command buttons.
                    if (deConfLabel_ != null &&
                        deConfComboBox_ != null &&
                        deConfCommandButton_ != null)
                    {
                        return;
                    }

                    // Eleven labels. Labels 1 to 3 head the wide combos, and label 4 is a
                    // full-width row. Labels 5 to 7 and 9 to 11 are narrow 32-wide row labels in
                    // two blocks, and label 8 heads the middle block.
                    this.lblDEConf1 = new System.Windows.Forms.Label();
                    this.lblDEConf2 = new System.Windows.Forms.Label();
                    this.lblDEConf3 = new System.Windows.Forms.Label();
                    this.lblDEConf4 = new System.Windows.Forms.Label();
                    this.lblDEConf5 = new System.Windows.Forms.Label();
                    this.lblDEConf6 = new System.Windows.Forms.Label();
                    this.lblDEConf7 = new System.Windows.Forms.Label();
                    this.lblDEConf8 = new System.Windows.Forms.Label();
                    this.lblDEConf9 = new System.Windows.Forms.Label();
                    this.lblDEConf10 = new System.Windows.Forms.Label();
                    this.lblDEConf11 = new System.Windows.Forms.Label();

                    // Eight combo boxes: three wide ones on the first three rows, two in a middle
                    // block and three in a right block.
                    this.cmbDEConf1 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf2 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf3 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf4 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf5 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf6 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf7 = new System.Windows.Forms.ComboBox();
                    this.cmbDEConf8 = new System.Windows.Forms.ComboBox();

                    // Four command buttons, filling every slot.
                    this.btnComDEConf1 = new System.Windows.Forms.Button();
                    this.btnComDEConf2 = new System.Windows.Forms.Button();
                    this.btnComDEConf3 = new System.Windows.Forms.Button();
                    this.btnComDEConf4 = new System.Windows.Forms.Button();

                    // No controls overlap on this screen, so the Add order has no visible effect.
                    this.pnlDEConf.Controls.Add(this.lblDEConf1);
                    this.pnlDEConf.Controls.Add(this.lblDEConf2);
                    this.pnlDEConf.Controls.Add(this.lblDEConf3);
                    this.pnlDEConf.Controls.Add(this.lblDEConf4);
                    this.pnlDEConf.Controls.Add(this.lblDEConf5);
                    this.pnlDEConf.Controls.Add(this.lblDEConf6);
                    this.pnlDEConf.Controls.Add(this.lblDEConf7);
                    this.pnlDEConf.Controls.Add(this.lblDEConf8);
                    this.pnlDEConf.Controls.Add(this.lblDEConf9);
                    this.pnlDEConf.Controls.Add(this.lblDEConf10);
                    this.pnlDEConf.Controls.Add(this.lblDEConf11);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf1);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf2);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf3);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf4);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf5);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf6);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf7);
                    this.pnlDEConf.Controls.Add(this.cmbDEConf8);
                    this.pnlDEConf.Controls.Add(this.btnComDEConf1);
                    this.pnlDEConf.Controls.Add(this.btnComDEConf2);
                    this.pnlDEConf.Controls.Add(this.btnComDEConf3);
                    this.pnlDEConf.Controls.Add(this.btnComDEConf4);

                    this.lblDEConf1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // The labels here are inset to x 8, unlike the x 0 used on other screens.
                    // Labels 1 to 3 span x 8 to 88, leaving an 8-pixel gap before the wide combos
                    // at x 96.
                    this.lblDEConf1.Location = new System.Drawing.Point(8, 8);
                    this.lblDEConf1.Size = new System.Drawing.Size(80, 16);

                    this.lblDEConf2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf2.Location = new System.Drawing.Point(8, 32);
                    this.lblDEConf2.Size = new System.Drawing.Size(80, 16);

                    this.lblDEConf3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf3.Location = new System.Drawing.Point(8, 56);
                    this.lblDEConf3.Size = new System.Drawing.Size(80, 16);

                    this.lblDEConf4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf4.Location = new System.Drawing.Point(8, 80);
                    // lblDEConf4 is 230 wide, spanning x 8 to 238 across the whole row at y 80,
                    // and has no control beside it.
                    this.lblDEConf4.Size = new System.Drawing.Size(230, 16);

                    this.lblDEConf5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf5.Location = new System.Drawing.Point(8, 104);
                    // The narrow left labels (5 to 7) span x 8 to 40 on rows y 104, 128 and 152.
                    this.lblDEConf5.Size = new System.Drawing.Size(32, 16);

                    this.lblDEConf6.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf6.Location = new System.Drawing.Point(8, 128);
                    this.lblDEConf6.Size = new System.Drawing.Size(32, 16);

                    this.lblDEConf7.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf7.Location = new System.Drawing.Point(8, 152);
                    this.lblDEConf7.Size = new System.Drawing.Size(32, 16);

                    this.lblDEConf8.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // lblDEConf8 (x 50 to 120) heads the middle block on row y 104; cmbDEConf4 and
                    // cmbDEConf5 fill the rows below it.
                    this.lblDEConf8.Location = new System.Drawing.Point(50, 104);
                    this.lblDEConf8.Size = new System.Drawing.Size(70, 16);

                    this.lblDEConf9.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Labels 9 to 11 (x 128 to 160) pair with cmbDEConf6 to 8 at x 170 on the same
                    // three rows.
                    this.lblDEConf9.Location = new System.Drawing.Point(128, 104);
                    this.lblDEConf9.Size = new System.Drawing.Size(32, 16);

                    this.lblDEConf10.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf10.Location = new System.Drawing.Point(128, 128);
                    this.lblDEConf10.Size = new System.Drawing.Size(32, 16);

                    this.lblDEConf11.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.lblDEConf11.Location = new System.Drawing.Point(128, 152);
                    this.lblDEConf11.Size = new System.Drawing.Size(32, 16);

                    // The wide combos run from x 96 with width 144, ending at 240, at y 4, 28 and
                    // 52. Each sits 4 pixels above its label row. No Font is set, so they use the
                    // panel's font.
                    this.cmbDEConf1.Location = new System.Drawing.Point(96, 4);
                    this.cmbDEConf1.Size = new System.Drawing.Size(144, 21);
                    this.cmbDEConf1.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf1_SelectedIndexChanged);

                    this.cmbDEConf2.Location = new System.Drawing.Point(96, 28);
                    this.cmbDEConf2.Size = new System.Drawing.Size(144, 21);
                    this.cmbDEConf2.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf2_SelectedIndexChanged);

                    this.cmbDEConf3.Location = new System.Drawing.Point(96, 52);
                    this.cmbDEConf3.Size = new System.Drawing.Size(144, 21);
                    this.cmbDEConf3.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf3_SelectedIndexChanged);

                    // cmbDEConf4 spans x 50 to 120 at y 124, on the same row as lblDEConf6 (y
                    // 128).
                    this.cmbDEConf4.Location = new System.Drawing.Point(50, 124);
                    this.cmbDEConf4.Size = new System.Drawing.Size(70, 21);
                    this.cmbDEConf4.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf4_SelectedIndexChanged);

                    // cmbDEConf5 at y 148, on the last row beside lblDEConf7.
                    this.cmbDEConf5.Location = new System.Drawing.Point(50, 148);
                    this.cmbDEConf5.Size = new System.Drawing.Size(70, 21);
                    this.cmbDEConf5.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf5_SelectedIndexChanged);

                    // The right block starts one row higher than the middle one: cmbDEConf6 at y
                    // 100 is on the same row as lblDEConf8 and lblDEConf9. It spans x 170 to 240.
                    this.cmbDEConf6.Location = new System.Drawing.Point(170, 100);
                    this.cmbDEConf6.Size = new System.Drawing.Size(70, 21);
                    this.cmbDEConf6.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf6_SelectedIndexChanged);

                    this.cmbDEConf7.Location = new System.Drawing.Point(170, 124);
                    this.cmbDEConf7.Size = new System.Drawing.Size(70, 21);
                    this.cmbDEConf7.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf7_SelectedIndexChanged);

                    this.cmbDEConf8.Location = new System.Drawing.Point(170, 148);
                    this.cmbDEConf8.Size = new System.Drawing.Size(70, 21);
                    this.cmbDEConf8.SelectedIndexChanged += new System.EventHandler(this.cmbDEConf8_SelectedIndexChanged);

                    // First command slot.
                    this.btnComDEConf1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDEConf1.Location = new System.Drawing.Point(0, 172);
                    this.btnComDEConf1.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEConf1.Click += new System.EventHandler(this.btnComDEConf1_Click);

                    this.btnComDEConf2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDEConf2.Location = new System.Drawing.Point(60, 172);
                    this.btnComDEConf2.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEConf2.Click += new System.EventHandler(this.btnComDEConf2_Click);

                    this.btnComDEConf3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    this.btnComDEConf3.Location = new System.Drawing.Point(120, 172);
                    this.btnComDEConf3.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEConf3.Click += new System.EventHandler(this.btnComDEConf3_Click);

                    this.btnComDEConf4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular);
                    // Last slot at x 180; all four slots are used.
                    this.btnComDEConf4.Location = new System.Drawing.Point(180, 172);
                    this.btnComDEConf4.Size = new System.Drawing.Size(60, 24);
                    this.btnComDEConf4.Click += new System.EventHandler(this.btnComDEConf4_Click);

                    // ラベル
                    this.deConfLabel_ = new System.Windows.Forms.Label[] {
                        this.lblDEConf1,
                        this.lblDEConf2,
                        this.lblDEConf3,
                        this.lblDEConf4,
                        this.lblDEConf5,
                        this.lblDEConf6,
                        this.lblDEConf7,
                        this.lblDEConf8,
                        this.lblDEConf9,
                        this.lblDEConf10,
                        this.lblDEConf11,
                    };
                    // コンボボックス
                    this.deConfComboBox_ = new System.Windows.Forms.ComboBox[] {
                        this.cmbDEConf1,
                        this.cmbDEConf2,
                        this.cmbDEConf3,
                        this.cmbDEConf4,
                        this.cmbDEConf5,
                        this.cmbDEConf6,
                        this.cmbDEConf7,
                        this.cmbDEConf8,
                    };
                    // コマンドボタン
                    this.deConfCommandButton_ = new System.Windows.Forms.Button[] {
                        this.btnComDEConf1,
                        this.btnComDEConf2,
                        this.btnComDEConf3,
                        this.btnComDEConf4
                    };
                    // deConfComboBox_ indexes 0 to 2 are the wide combos, 3 and 4 the middle block
                    // and 5 to 7 the right block. deConfLabel_ index 4 + k is the narrow left
                    // label on the same row as right combo index 5 + k.
                    break;

                // These display values create no controls here, so a call with any of them leaves
                // the form and every group array unchanged.
                case NextDisplayForm.nextOutPutMode:
                case NextDisplayForm.nextSetFlow:
                case NextDisplayForm.nextSummary2:
                case NextDisplayForm.nextSummaryGraph:
                case NextDisplayForm.nextDeviceInformation:
                case NextDisplayForm.nextZeroSpanAdjust:
                case NextDisplayForm.nextTravelTransmissior:
                case NextDisplayForm.nextCorrectDAC:
                case NextDisplayForm.nextMonitor:

                    // Ends the empty cases; the switch and the method finish here.
                    break;
            }
        }
    }
}
