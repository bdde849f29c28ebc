/*
 * Builds the controls of two panels on the individual settings menu form on demand, instead of at
 * design time: a child menu panel and an error history panel. Each method first checks the three
 * control arrays it owns. If any of them is null, it creates every control for its panel, adds
 * them to the panel, sets font, position and size, attaches the click handlers, and then fills the
 * arrays. Once all three arrays are set, later calls do nothing, so the controls are created and
 * added only once. Other code can then reach the controls by index through the arrays instead of
 * by field name.
 */
#region 共通クラス使用宣言
using Selrinia;
#endregion
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrinia.MAGNEW
{
    //*************************************************************
    //  タイトル: 個別設定メニュー
    //  処理概要: 個別設定メニュー表示・制御
    // *************************************************************
    /// <summary>
    /// 個別設定メニュー画面(frmMAGNEWIndividual)
    /// </summary>
    public partial class frmMAGNEWIndividual
		: System.Windows.Forms.Form
    {

        #region 子メニュー処理

        /// <summary>
        /// 子メニュー表示・非表示設定
        /// </summary>
        private void operateControlChildMenuForm()
        {
            //子メニューのnullを判定
            if ((childMenuButton_ == null) || (childMenuLabel_ == null) || (childMenuCommandButton_ == null))
            {
            	// Reached when any one of the three arrays is null, not only when all are, and
            	// then the whole set of eighteen controls is created again. The fields are
            	// assigned before they are added to pnlChildMenu below, because Controls.Add takes
            	// whatever the field holds at that moment.
            	btnChildMenu1 = new System.Windows.Forms.Button();
            	btnChildMenu2 = new System.Windows.Forms.Button();
            	btnChildMenu3 = new System.Windows.Forms.Button();
            	btnChildMenu4 = new System.Windows.Forms.Button();
            	btnChildMenu5 = new System.Windows.Forms.Button();
            	btnChildMenu6 = new System.Windows.Forms.Button();
            	btnChildMenu7 = new System.Windows.Forms.Button();
            	lblChildMenu1 = new System.Windows.Forms.Label();
            	lblChildMenu2 = new System.Windows.Forms.Label();
            	lblChildMenu3 = new System.Windows.Forms.Label();
            	lblChildMenu4 = new System.Windows.Forms.Label();
            	lblChildMenu5 = new System.Windows.Forms.Label();
            	lblChildMenu6 = new System.Windows.Forms.Label();
            	lblChildMenu7 = new System.Windows.Forms.Label();
            	btnComChildMenu1 = new System.Windows.Forms.Button();
            	btnComChildMenu2 = new System.Windows.Forms.Button();
            	btnComChildMenu3 = new System.Windows.Forms.Button();
            	btnComChildMenu4 = new System.Windows.Forms.Button();
            	// Controls.Add appends to the panel's collection, and in Windows Forms a control
            	// earlier in that collection is drawn above later ones. The seven menu buttons are
            	// added before the seven labels, so where a button overlaps its label (button x
            	// 40..208 lies inside label x 8..232), the button is drawn on top.
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu1);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu2);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu3);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu4);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu5);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu6);
            	this.pnlChildMenu.Controls.Add(this.btnChildMenu7);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu1);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu2);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu3);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu4);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu5);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu6);
            	this.pnlChildMenu.Controls.Add(this.lblChildMenu7);
            	this.pnlChildMenu.Controls.Add(this.btnComChildMenu1);
            	this.pnlChildMenu.Controls.Add(this.btnComChildMenu2);
            	this.pnlChildMenu.Controls.Add(this.btnComChildMenu3);
            	this.pnlChildMenu.Controls.Add(this.btnComChildMenu4);
            	// 
            	// btnChildMenu1 
            	// 
            	btnChildMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Menu buttons form one column at x = 40, each 168 by 20, with y stepping by 24
            	// from 5: 5, 29, 53, 77, 101, 125, 149. The last button therefore ends at y = 169,
            	// just above the command row at y = 172. The font size is given in points, as the
            	// Font(string, float) constructor uses by default.
            	btnChildMenu1.Location = new System.Drawing.Point(40, 5);
            	btnChildMenu1.Size = new System.Drawing.Size(168, 20);
            	// Each menu button gets its own numbered handler on the form rather than a shared
            	// one, so the button's position in the column decides which handler runs.
            	btnChildMenu1.Click += new System.EventHandler(this.btnChildMenu1_Click);
            	// 
            	// btnChildMenu2 
            	// 
            	btnChildMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu2.Location = new System.Drawing.Point(40, 29);
            	btnChildMenu2.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu2.Click += new System.EventHandler(this.btnChildMenu2_Click);
            	// 
            	// btnChildMenu3 
            	// 
            	btnChildMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu3.Location = new System.Drawing.Point(40, 53);
            	btnChildMenu3.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu3.Click += new System.EventHandler(this.btnChildMenu3_Click);
            	// 
            	// btnChildMenu4 
            	// 
            	btnChildMenu4.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu4.Location = new System.Drawing.Point(40, 77);
            	btnChildMenu4.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu4.Click += new System.EventHandler(this.btnChildMenu4_Click);
            	// 
            	// btnChildMenu5 
            	// 
            	btnChildMenu5.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu5.Location = new System.Drawing.Point(40, 101);
            	btnChildMenu5.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu5.Click += new System.EventHandler(this.btnChildMenu5_Click);
            	// 
            	// btnChildMenu6 
            	// 
            	btnChildMenu6.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu6.Location = new System.Drawing.Point(40, 125);
            	btnChildMenu6.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu6.Click += new System.EventHandler(this.btnChildMenu6_Click);
            	// 
            	// btnChildMenu7 
            	// 
            	btnChildMenu7.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnChildMenu7.Location = new System.Drawing.Point(40, 149);
            	btnChildMenu7.Size = new System.Drawing.Size(168, 20);
            	btnChildMenu7.Click += new System.EventHandler(this.btnChildMenu7_Click);
            	// 
            	// lblChildMenu1 
            	// 
            	lblChildMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Labels form a second column at x = 8, each 224 by 16, with y stepping by 24 from
            	// 8: 8, 32, 56, 80, 104, 128, 152. Row n of labels sits 3 pixels below row n of
            	// buttons (for example 8 against 5), so each label lines up behind the button of
            	// the same number.
            	lblChildMenu1.Location = new System.Drawing.Point(8, 8);
            	lblChildMenu1.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu2 
            	// 
            	lblChildMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu2.Location = new System.Drawing.Point(8, 32);
            	lblChildMenu2.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu3 
            	// 
            	lblChildMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu3.Location = new System.Drawing.Point(8, 56);
            	lblChildMenu3.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu4 
            	// 
            	lblChildMenu4.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu4.Location = new System.Drawing.Point(8, 80);
            	lblChildMenu4.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu5 
            	// 
            	lblChildMenu5.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu5.Location = new System.Drawing.Point(8, 104);
            	lblChildMenu5.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu6 
            	// 
            	lblChildMenu6.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu6.Location = new System.Drawing.Point(8, 128);
            	lblChildMenu6.Size = new System.Drawing.Size(224, 16);
            	// 
            	// lblChildMenu7 
            	// 
            	lblChildMenu7.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblChildMenu7.Location = new System.Drawing.Point(8, 152);
            	lblChildMenu7.Size = new System.Drawing.Size(224, 16);
            	// 
            	// btnComChildMenu1 
            	// 
            	btnComChildMenu1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// The four command buttons, each 60 by 24, sit side by side at y = 172 with x at
            	// 0, 60, 120 and 180. They form one row with no gaps, from x = 0 to x = 240 and
            	// from y = 172 to y = 196. Moving or resizing one of them means shifting its
            	// neighbours to keep the row closed.
            	btnComChildMenu1.Location = new System.Drawing.Point(0, 172);
            	btnComChildMenu1.Size = new System.Drawing.Size(60, 24);
            	btnComChildMenu1.Click += new System.EventHandler(this.btnComChildMenu1_Click);
            	// 
            	// btnComChildMenu2 
            	// 
            	btnComChildMenu2.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComChildMenu2.Location = new System.Drawing.Point(60, 172);
            	btnComChildMenu2.Size = new System.Drawing.Size(60, 24);
            	btnComChildMenu2.Click += new System.EventHandler(this.btnComChildMenu2_Click);
            	// 
            	// btnComChildMenu3 
            	// 
            	btnComChildMenu3.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComChildMenu3.Location = new System.Drawing.Point(120, 172);
            	btnComChildMenu3.Size = new System.Drawing.Size(60, 24);
            	btnComChildMenu3.Click += new System.EventHandler(this.btnComChildMenu3_Click);
            	// 
            	// btnComChildMenu4 
            	// 
            	btnComChildMenu4.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComChildMenu4.Location = new System.Drawing.Point(180, 172);
            	btnComChildMenu4.Size = new System.Drawing.Size(60, 24);
            	btnComChildMenu4.Click += new System.EventHandler(this.btnComChildMenu4_Click);
            	// The arrays are filled only after every control is created, placed and wired.
            	// Element i holds the control numbered i + 1, so index 0 is the top row and index
            	// 6 the bottom row. Code that loops over childMenuButton_ and childMenuLabel_ with
            	// the same index therefore handles the button and label of the same row.
            	this.childMenuButton_ = new Button[]
            	                   	{
            	                   		btnChildMenu1,
            	                   		btnChildMenu2,
            	                   		btnChildMenu3,
            	                   		btnChildMenu4,
            	                   		btnChildMenu5,
            	                   		btnChildMenu6,
            	                   		btnChildMenu7
            	                   	};

                // Seven labels, in the same top-to-bottom order as childMenuButton_, so both
                // arrays have length 7 and a shared index names one row.
                this.childMenuLabel_ = new Label[]
                                        {
                                            lblChildMenu1,
                                            lblChildMenu2,
                                            lblChildMenu3,
                                            lblChildMenu4,
                                            lblChildMenu5,
                                            lblChildMenu6,
                                            lblChildMenu7
                                        };
                // Four command buttons, ordered left to right by x position (0, 60, 120, 180), so
                // index 0 is the leftmost button in the bottom row.
                this.childMenuCommandButton_ = new Button[]
                                                {
            	                   		btnComChildMenu1,
            	                   		btnComChildMenu2,
            	                   		btnComChildMenu3,
            	                   		btnComChildMenu4
                                                };
            }
        }
        #endregion

        #region 故障履歴子メニュー

        /// <summary>
        /// 故障履歴子メニュー表示・非表示設定
        /// </summary>
        private void operateControlErrorHistoryForm()
        {
            //故障履歴子メニューのnullを判定
            if ((errorHistoryButton_ == null) || (errorHistoryLabel_ == null) || (errorHistoryCommandButton_ == null))
            {
            	// One action button, sixteen labels and four command buttons are created here. As
            	// in the child menu method, the fields are set before they are added to the panel
            	// below.
            	btnErrorHistory1 = new System.Windows.Forms.Button();
            	lblErrorHistory1 = new System.Windows.Forms.Label();
            	lblErrorHistory2 = new System.Windows.Forms.Label();
            	lblErrorHistory3 = new System.Windows.Forms.Label();
            	lblErrorHistory4 = new System.Windows.Forms.Label();
            	lblErrorHistory5 = new System.Windows.Forms.Label();
            	lblErrorHistory6 = new System.Windows.Forms.Label();
            	lblErrorHistory7 = new System.Windows.Forms.Label();
            	lblErrorHistory8 = new System.Windows.Forms.Label();
            	lblErrorHistory9 = new System.Windows.Forms.Label();
            	lblErrorHistory10 = new System.Windows.Forms.Label();
            	lblErrorHistory11 = new System.Windows.Forms.Label();
            	lblErrorHistory12 = new System.Windows.Forms.Label();
            	lblErrorHistory13 = new System.Windows.Forms.Label();
            	lblErrorHistory14 = new System.Windows.Forms.Label();
            	lblErrorHistory15 = new System.Windows.Forms.Label();
            	lblErrorHistory16 = new System.Windows.Forms.Label();
            	btnComErrorHistory1 = new System.Windows.Forms.Button();
            	btnComErrorHistory2 = new System.Windows.Forms.Button();
            	btnComErrorHistory3 = new System.Windows.Forms.Button();
            	btnComErrorHistory4 = new System.Windows.Forms.Button();
            	// The single button is added first, so it is drawn above any label it overlaps.
            	// The labels follow in number order, and the command buttons come last.
            	this.pnlErrorHistory.Controls.Add(this.btnErrorHistory1);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory1);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory2);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory3);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory4);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory5);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory6);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory7);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory8);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory9);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory10);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory11);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory12);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory13);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory14);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory15);
            	this.pnlErrorHistory.Controls.Add(this.lblErrorHistory16);
            	this.pnlErrorHistory.Controls.Add(this.btnComErrorHistory1);
            	this.pnlErrorHistory.Controls.Add(this.btnComErrorHistory2);
            	this.pnlErrorHistory.Controls.Add(this.btnComErrorHistory3);
            	this.pnlErrorHistory.Controls.Add(this.btnComErrorHistory4);
            	// 
            	// btnErrorHistory1 
            	// 
            	btnErrorHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// The one action button covers x 128..240 and y 104..124. That is the fifth row
            	// slot of the right-hand column, which labels 6 to 8 and 14 to 16 fill only as far
            	// as the third row.
            	btnErrorHistory1.Location = new System.Drawing.Point(128, 104);
            	btnErrorHistory1.Size = new System.Drawing.Size(112, 20);
            	btnErrorHistory1.Click += new System.EventHandler(this.btnErrorHistory1_Click);
            	// 
            	// lblErrorHistory1 
            	// 
            	lblErrorHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Labels 1 to 5 are narrow, 16 by 16, in a left column at x = 8 with y = 8, 32,
            	// 56, 80 and 104. Each is followed on the same row by a wide label, from 9 to 13,
            	// that starts at x = 24, right where the narrow one ends.
            	lblErrorHistory1.Location = new System.Drawing.Point(8, 8);
            	lblErrorHistory1.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory2 
            	// 
            	lblErrorHistory2.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory2.Location = new System.Drawing.Point(8, 32);
            	lblErrorHistory2.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory3 
            	// 
            	lblErrorHistory3.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory3.Location = new System.Drawing.Point(8, 56);
            	lblErrorHistory3.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory4 
            	// 
            	lblErrorHistory4.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory4.Location = new System.Drawing.Point(8, 80);
            	lblErrorHistory4.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory5 
            	// 
            	lblErrorHistory5.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory5.Location = new System.Drawing.Point(8, 104);
            	lblErrorHistory5.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory6 
            	// 
            	lblErrorHistory6.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Labels 6 to 8 are narrow, 16 by 16, in a right column at x = 128 with y = 8, 32
            	// and 56. The slot at y = 80 in this column stays empty, and the button takes the
            	// one at y = 104.
            	lblErrorHistory6.Location = new System.Drawing.Point(128, 8);
            	lblErrorHistory6.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory7 
            	// 
            	lblErrorHistory7.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory7.Location = new System.Drawing.Point(128, 32);
            	lblErrorHistory7.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory8 
            	// 
            	lblErrorHistory8.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory8.Location = new System.Drawing.Point(128, 56);
            	lblErrorHistory8.Size = new System.Drawing.Size(16, 16);
            	// 
            	// lblErrorHistory9 
            	// 
            	lblErrorHistory9.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Labels 9 to 13 are wide, 96 by 16, from x = 24 to 120, on the same five rows as
            	// labels 1 to 5. For example label 9 at (24, 8) sits beside label 1 at (8, 8).
            	lblErrorHistory9.Location = new System.Drawing.Point(24, 8);
            	lblErrorHistory9.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory10 
            	// 
            	lblErrorHistory10.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory10.Location = new System.Drawing.Point(24, 32);
            	lblErrorHistory10.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory11 
            	// 
            	lblErrorHistory11.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory11.Location = new System.Drawing.Point(24, 56);
            	lblErrorHistory11.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory12 
            	// 
            	lblErrorHistory12.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory12.Location = new System.Drawing.Point(24, 80);
            	lblErrorHistory12.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory13 
            	// 
            	lblErrorHistory13.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory13.Location = new System.Drawing.Point(24, 104);
            	lblErrorHistory13.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory14 
            	// 
            	lblErrorHistory14.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// Labels 14 to 16 are wide, 96 by 16, from x = 144 to 240, on the same three rows
            	// as labels 6 to 8. Their right edge, 240, matches the right edge of the action
            	// button and of the command row.
            	lblErrorHistory14.Location = new System.Drawing.Point(144, 8);
            	lblErrorHistory14.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory15 
            	// 
            	lblErrorHistory15.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory15.Location = new System.Drawing.Point(144, 32);
            	lblErrorHistory15.Size = new System.Drawing.Size(96, 16);
            	// 
            	// lblErrorHistory16 
            	// 
            	lblErrorHistory16.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	lblErrorHistory16.Location = new System.Drawing.Point(144, 56);
            	lblErrorHistory16.Size = new System.Drawing.Size(96, 16);
            	// 
            	// btnComErrorHistory1 
            	// 
            	btnComErrorHistory1.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	// The command row uses the same geometry as the child menu command buttons: four
            	// buttons of 60 by 24 at y = 172 and x = 0, 60, 120 and 180. Each one is wired to
            	// its own error history handler.
            	btnComErrorHistory1.Location = new System.Drawing.Point(0, 172);
            	btnComErrorHistory1.Size = new System.Drawing.Size(60, 24);
            	btnComErrorHistory1.Click += new System.EventHandler(this.btnComErrorHistory1_Click);
            	// 
            	// btnComErrorHistory2 
            	// 
            	btnComErrorHistory2.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComErrorHistory2.Location = new System.Drawing.Point(60, 172);
            	btnComErrorHistory2.Size = new System.Drawing.Size(60, 24);
            	btnComErrorHistory2.Click += new System.EventHandler(this.btnComErrorHistory2_Click);
            	// 
            	// btnComErrorHistory3 
            	// 
            	btnComErrorHistory3.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComErrorHistory3.Location = new System.Drawing.Point(120, 172);
            	btnComErrorHistory3.Size = new System.Drawing.Size(60, 24);
            	btnComErrorHistory3.Click += new System.EventHandler(this.btnComErrorHistory3_Click);
            	// 
            	// btnComErrorHistory4 
            	// 
            	btnComErrorHistory4.Font = new System.Drawing.Font("ＭＳ ゴシック", ((float)(9.75)));
            	btnComErrorHistory4.Location = new System.Drawing.Point(180, 172);
            	btnComErrorHistory4.Size = new System.Drawing.Size(60, 24);
            	btnComErrorHistory4.Click += new System.EventHandler(this.btnComErrorHistory4_Click);
            	// A one-element array, so the only valid index is 0. Code that loops over it as it
            	// loops over childMenuButton_ visits just btnErrorHistory1.
            	this.errorHistoryButton_ = new Button[]
                                       {
                                           btnErrorHistory1
                                       };

                // Sixteen labels in number order: indexes 0 to 7 are the narrow labels 1 to 8 and
                // indexes 8 to 15 are the wide labels 9 to 16. Index k and index k + 8 share a row
                // for every k from 0 to 7. For example index 0 (label 1 at y 8, x 8) pairs with
                // index 8 (label 9 at y 8, x 24), and index 5 (label 6 at x 128) pairs with index
                // 13 (label 14 at x 144). Reordering this list breaks that pairing.
                this.errorHistoryLabel_ = new Label[]
                                        {
                                            lblErrorHistory1,
                                            lblErrorHistory2,
                                            lblErrorHistory3,
                                            lblErrorHistory4,
                                            lblErrorHistory5,
                                            lblErrorHistory6,
                                            lblErrorHistory7,
                                            lblErrorHistory8,
                                            lblErrorHistory9,
                                            lblErrorHistory10,
                                            lblErrorHistory11,
                                            lblErrorHistory12,
                                            lblErrorHistory13,
                                            lblErrorHistory14,
                                            lblErrorHistory15,
                                            lblErrorHistory16
                                        };
                // Four command buttons, ordered left to right like childMenuCommandButton_, so the
                // same index names the button in the same position on either panel.
                this.errorHistoryCommandButton_ = new Button[]
                                                {
                                                    btnComErrorHistory1,
                                                    btnComErrorHistory2,
                                                    btnComErrorHistory3,
                                                    btnComErrorHistory4
                                                };
            }
        }
        #endregion

    }
}
