/*
 * Handles the clicks and drawing for several screens hosted by frmAVPIndividual: the summary-2 and
 * summary-trend screens, the device-information screen and the travel-transmitter screen, plus a
 * numeric input pad. Each click handler does nothing while InTransitionFlg_ or InOperationFlg_ is
 * set. Otherwise it raises InOperationFlg_, casts the shared action_ to the screen type it
 * expects, forwards a button index and acts on the returned code. The trend graph is built in
 * showGraph, which maps values to pixels through getGraphPosX and getGraphPosY and lets Flow_chara
 * choose one of four curve builders, three of which pass point tables to makePointGraph.
 * getAirFail and getSignalFail decide which fail captions and correction lines appear. The curve
 * builders read strFontSize, which showGraph sets first.
 */
namespace Selrinia.AVP
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using Selrinia.AVP;
	using Selrinia.AVP.form;
	using Selrinia.Comm.SFCabst.form;
	using Selrinia.Comm.SFCabst;
	using Selrinia.Comm.SELRINIA;
	using System.Resources;
	
	public partial class frmAVPIndividual:System.Windows.Forms.Form
	{
		/// <summary>【通常入力エリア】
		/// サマリー2画面のメニューボタン押下処理。
		/// </summary>
		private void suBtnGraph_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			// Raised before the screen call and cleared at the end, so a second click that arrives
			// while this one is running is dropped by the check above.
			InOperationFlg_ = true;

			// action_ must hold an AVPSummary2Form at this point; any other screen type makes the
			// cast throw InvalidCastException.
			AVPSummary2Form screen = (AVPSummary2Form)action_;

			// Button index 1 goes to the screen, and btnControl acts on whatever code the screen
			// returns.
			int retCode = screen.btnMenu_Click(1);

			//コントロール処理
			btnControl(retCode);

			InOperationFlg_ = false;
		}

		/// <summary>【通常入力エリア】
		/// サマリー2画面のコマンドボタン押下処理。
		/// </summary>
		private void suBtnCmd1_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPSummary2Form screen = (AVPSummary2Form)action_;

			int retCode = screen.btnCommand_Click(1);

			//コントロール処理
			btnControl(retCode);

			// Set only after btnControl has handled the result; the menu button above leaves
			// clickBtnCode_ unchanged.
			clickBtnCode_ = 1;

			InOperationFlg_ = false;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。サマリートレンド画面の初期化。
		/// </summary>
		protected void initializeSummaryGraphForm()
		{
			// selectFlg stays false while the title, buttons and status image are rewritten, and
			// becomes true only once setup is complete.
			selectFlg = false;

			// ButtonList must have at least as many entries as summaryGraphButton_, because the
			// loop below indexes it by the same i.
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			//タイトル部の設定
			lblText.Text = action_.Title;
			
			//ボタンの設定
			for(int i = 0; i < summaryGraphButton_.Length ; i++)
			{
				//名称の設定
				summaryGraphButton_[i].Text = screen.screenControl.ButtonList[i].Value;   
				//見えるか
				summaryGraphButton_[i].Visible = screen.screenControl.ButtonList[i].Visible;
			}

			//図の設定
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			// The gross status from the device database chose the image above and is also stored,
			// as an int, in the LogOut singleton.
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			selectFlg = true;
			Focus();
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。
		/// </summary>
		/// <returns>true:描画成功,false:描画失敗</returns>
		private bool showGraph()
		{
			// ret is never changed, so the method returns true whether or not a graph is drawn.
			bool ret = true;
			ResourceManager rm;
			String dllLang = "";
          
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			//メッセージ用リソースマネージャ取得
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
          
			// The font size depends on the language system parameter: 8 for the PRM_LANG_JP value
			// and 7 for anything else. If the parameter map is missing, strFontSize keeps its
			// earlier value, and the curve builders read the same field.
			Hashtable map = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);

			if(map != null)
			{
				//メッセージ用表示言語取得
				dllLang = (String)map[Constant.SYSPRM_LANG];
				if(dllLang.Equals(Constant.PRM_LANG_JP))
				{
					strFontSize = 8;
				}
				else
				{
					strFontSize = 7;
				}
			}

			// Nothing is drawn, and suPicGraph keeps its earlier image and visibility, unless
			// ShutHi is strictly greater than ShutLo.
			if(screen.ShutHi > screen.ShutLo)
			{
				this.suPicGraph.Visible = true;

				//初期化
				Image img1 = new System.Drawing.Bitmap(suPicGraph.Width,suPicGraph.Height);
				Graphics graphics1 = Graphics.FromImage(img1);
				Pen pen1 = new Pen(System.Drawing.Color.Black);
				Pen pen2 = new Pen(System.Drawing.Color.LightGray);
				Font font1 = new System.Drawing.Font("MS UI Gothic", strFontSize, FontStyle.Regular );
				SolidBrush p_brush1 = new SolidBrush(System.Drawing.Color.Black);
				SolidBrush p_brush2 = new SolidBrush(System.Drawing.Color.White);
				SolidBrush p_brush3 = new SolidBrush(System.Drawing.Color.Black);
				SolidBrush p_brush4 = new SolidBrush(System.Drawing.Color.Blue);
				Pen p_pen3 = new Pen(System.Drawing.Color.Blue);
			
				// Paints a white background over the whole bitmap before any line is drawn.
				graphics1.FillRectangle( p_brush2, 0, 0, img1.Width, img1.Height );

				//最小値座標取得
				int minPos = getGraphPosX((float)screen.Lrv);
				//最大値座標取得
				int maxPos = getGraphPosX((float)screen.Urv);

				//座標補正
				int adj = 2;
				// Value labels move 2 pixels left, or 4 when the value prints as two characters,
				// so the number sits roughly centred on its tick. For example, Lrv 4 gives adj 2
				// and Lrv 12 gives adj 4.
				if(screen.Lrv.ToString().Length == 2)
				{
					adj = adj*2;
				}
	
				// Light gray guides at LRV: one along the baseline from X_0 to the LRV pixel, and
				// one vertical at LRV from the axis line up to the baseline.
				graphics1.DrawLine(pen2, SUM_GRAPH_POSITION_X_0, SUM_GRAPH_POSITION_Y_0, minPos, (float)SUM_GRAPH_POSITION_Y_0);
				graphics1.DrawLine(pen2, minPos, (float)SUM_GRAPH_LINE_END_Y, minPos, (float)SUM_GRAPH_POSITION_Y_0);
				graphics1.DrawString(screen.Lrv.ToString(), font1,
					p_brush3, getGraphPosX((float)screen.Lrv) - adj, 140);
				graphics1.DrawString("(0%)", font1, p_brush3, getGraphPosX((float)screen.Lrv) - 6, 148);


				//座標補正
				adj = 2;
				if(screen.Urv.ToString().Length == 2)
				{
					adj = adj*2;
				}
				// The URV guides use y 30, which is what getGraphPosY returns for 100 percent, so
				// they mark the (URV, 100%) corner of the straight line.
				graphics1.DrawLine(pen2, SUM_GRAPH_LINE_START_X, 30, maxPos, (float)30);
				graphics1.DrawLine(pen2, maxPos, (float)SUM_GRAPH_LINE_END_Y, maxPos, (float)30);
				graphics1.DrawString(screen.Urv.ToString(), font1,
					p_brush3, maxPos - adj, 140);
				graphics1.DrawString("(100%)", font1, p_brush3, maxPos - 10, 148);

				//値域線表示
				//横向き値域標示
				graphics1.DrawLine(pen1, SUM_GRAPH_LINE_START_X, 5, SUM_GRAPH_LINE_START_X, (float)SUM_GRAPH_LINE_END_Y);
				// Axis captions come from resource keys 10578 and 10579. The fixed numbers are the
				// end labels of each axis, 0–100 vertically and 0–24 horizontally.
				graphics1.DrawString(rm.GetString("10578"), font1,
					p_brush3, 75, 0);
				graphics1.DrawString("0", font1, p_brush3, 63, 125);
				graphics1.DrawString("100", font1, p_brush3, 50, 25);
				//縦向き値域標示
				graphics1.DrawLine(pen1, SUM_GRAPH_LINE_START_X, (float)SUM_GRAPH_LINE_END_Y, SUM_GRAPH_LINE_END_X, (float)SUM_GRAPH_LINE_END_Y);
				graphics1.DrawString(rm.GetString("10579"), font1, p_brush3, 193, 157);
				graphics1.DrawString("0", font1, p_brush3, 79, 140);
				graphics1.DrawString("24", font1, p_brush3, 211, 140);

				//22%フェールラインを表示
				graphics1.DrawLine(pen2, SUM_GRAPH_LINE_START_X, (float)SUM_GRAPH_POSITION_Y_0, SUM_GRAPH_POSITION_X_0, (float)SUM_GRAPH_POSITION_Y_0);

				//フェール文字表示
				string outStr1="";
				string outStr3="";
				
				int posStr1X = 5;
				int posStr1Y = 5;

				// Both fail results are fetched before drawing. Each is either the text for
				// resource key 10582 or the text for key 10583.
				outStr1 = getAirFail();

				outStr3 = getSignalFail();

				// The signal-fail caption moves from the top (y 5) down to y 135 when its result
				// is the key-10583 text.
				if (rm.GetString("10583").Equals(outStr3))
				{
					posStr1Y = 135;
				}
				graphics1.DrawString(rm.GetString("10580") + outStr3, font1,
					p_brush3, 0, posStr1Y);

				// posStr1X is used as the Y coordinate of the air-fail caption. It is 5 by default
				// and 135 for the key-10583 text, and it gains 8 more when both results are equal,
				// so the two captions do not overlap.
				if (rm.GetString("10583").Equals(outStr1))
				{
					posStr1X = 135;
				}

				if(outStr1.Equals(outStr3))
				{
					//位置を少しずらす
					posStr1X = posStr1X + 8;
				}
				graphics1.DrawString(rm.GetString("10581") + outStr1, font1,
					p_brush3, 0, posStr1X);

				// Flow_chara selects the curve: 0 is the straight line, 1 and 2 are the fixed
				// tables, and 3 uses the screen's own CnvIn/CnvOut. Any other value draws no
				// curve, but the operating point below is still plotted.
				switch(screen.Flow_chara)
				{
					case 0:
						//線形グラフ
						img1 = makeGraphLinear(img1);
						break;
					case 1:
						//等パーセントグラフ
						img1 = makeGraphEqualPercent(img1);
						break;
					case 2:
						//クイックグラフ
						img1 = makeGraphQuickOpen(img1);
						break;
					case 3:
						//ユーザグラフ
						img1 = makeGraphUserDefined(img1);
						break;
					default:
						break;
				}

				// A new Graphics is made over the image the builder returned, so the operating
				// point is painted after the curve and on top of it.
				graphics1 = Graphics.FromImage(img1);

				// Converts the input percent to engineering units between Lrv and Urv. For
				// example, Lrv 4, Urv 20 and Inp_per 50 give 0.16 × 50 + 4 = 12.
				float inp = (float)(screen.Urv - screen.Lrv)/100.0f;
				inp = inp * (float)screen.Inp_per  + screen.Lrv;

				int posX = getGraphPosX(inp);
				int posY = getGraphPosY(screen.Travel);
				// The dot is drawn only inside the plot: X between the 0 and 24 positions, and Y
				// between the top limit of 10 and the baseline.
				if(posX >= SUM_GRAPH_POSITION_X_0 &&
					posX <= SUM_GRAPH_POSITION_X_24 &&
					posY >= 10 &&
					posY <= SUM_GRAPH_POSITION_Y_0)
				{
					//座標補正
					graphics1.FillEllipse(p_brush4, posX-2, posY-2, 4, 4);
					// A 4×4 dot, offset by 2 pixels so it is centred on the computed point.
					graphics1.DrawEllipse(p_pen3, posX-2, posY-2, 4, 4);
				}

				suPicGraph.Image = img1;
				graphics1.Dispose();
				pen1.Dispose();
				pen2.Dispose();
				font1.Dispose();
			}
			return ret;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。グラフのＸ座標取得。
		/// </summary>
		/// <param name="x">
		/// Ｘ座標
		/// </param>
		private int getGraphPosX(float x)
		{
			int retPos = 0;
			
			double xBaseSub = SUM_GRAPH_POSITION_X_24 - SUM_GRAPH_POSITION_X_0;
			double xGouka;

			xGouka = xBaseSub / 24;

			// Maps a value on a 0–24 scale linearly onto the pixels from SUM_GRAPH_POSITION_X_0 to
			// SUM_GRAPH_POSITION_X_24. A value of 0 gives X_0, 24 gives X_24 and 12 gives the
			// midpoint. Values outside 0–24 land outside that span, and the fraction is truncated
			// toward zero.
			retPos = (int)((float)SUM_GRAPH_POSITION_X_0 + (float)(x) * xGouka);

			return retPos;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。グラフのＹ座標取得。
		/// </summary>
		/// <param name="y">
		/// Ｙ座標
		/// </param>
		private int getGraphPosY(float y)
		{
			int retPos = 0;
			
			// Converts a percent to a pixel row, with Y growing downward: 130 − y, so 0 → 130, 100
			// → 30 and 50 → 80. Values above 100 fall above row 30, which is why the builders
			// clamp at 10.
			retPos = (int)(100.0f - (float)(y) + 30.0f);
			
			return retPos;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。線形グラフ作成。
		/// </summary>
		/// <param name="img1">
		/// グラフ画像
		/// </param>
		private Image makeGraphLinear(Image img1)
		{
			ResourceManager rm;
			//メッセージ用リソースマネージャ取得
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			// The resource manager is fetched from the application attributes on every call rather
			// than kept.
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			Graphics imgGraph;
			Pen pen1 = new Pen(System.Drawing.Color.Black);
			Pen pen2 = new Pen(System.Drawing.Color.LightGray);
			Font font1 = new System.Drawing.Font("MS UI Gothic", strFontSize, FontStyle.Regular );
			SolidBrush p_brush1 = new SolidBrush(System.Drawing.Color.Black);

			imgGraph = Graphics.FromImage(img1);


			//下線表示
			//常に直線グラフ

			//グラフ左端、下端のＸ，Ｙ座標を求める
			double xLStart = getGraphPosX(screen.Lrv);
			// The straight line runs from (Lrv, 0%) to (Urv, 100%) in pixel space. Its slope kRate
			// and intercept bRate are used below to read Y for any X.
			double yLEnd = getGraphPosY(0);
			//グラフ右端、上端のＸ，Ｙ座標を求める
			double xREnd = getGraphPosX(screen.Urv);
			// Pixel Y falls as the percent rises, so kRate is negative when Urv lies right of Lrv
			// and positive only when Urv lies left of it. Equal Lrv and Urv give a zero double
			// denominator, so kRate becomes infinite or NaN instead of throwing.
			double yREnd = getGraphPosY(100);

			//比例定数を求める
			double kRate = (yREnd - yLEnd) / (xREnd - xLStart);
			//定数項を求める
			double bRate = yLEnd - kRate * xLStart;

			//座標補正
			int calX = (screen.Lrv + screen.Urv) / 2;

			// calX is the integer midpoint of Lrv and Urv (4 and 19 give 11). Only its X pixel is
			// used, to place the 50% label.
			int startXMarker = calX;
			int startYMarker = (int)(kRate * startXMarker + bRate);
			startXMarker = getGraphPosX(startXMarker);
			startYMarker = getGraphPosY(startYMarker);
			int adj = 2;
			if(calX.ToString().Length == 2)
			{
				adj = adj*2;
			}
			imgGraph.DrawString(calX.ToString(), font1, p_brush1,
				startXMarker - adj, 140);
			imgGraph.DrawString("(50%)", font1, p_brush1, startXMarker - 8, 148);
 
			// flgAdj marks a shut-close point left of the 3.5 position on a non-positive slope.
			// Its drop lines are then skipped here, and the correction lines at the end draw in
			// their place.
			bool flgAdj = false;
			
			//シャットクローズの下線の表示
			float val0 = (screen.Urv - screen.Lrv) * (screen.ShutLo / 100.0f) + screen.Lrv;
			// val0 is the shut-close percent in engineering units. For example, Lrv 4, Urv 20 and
			// ShutLo 1 give 16 × 0.01 + 4 = 4.16.
			int lX0 = getGraphPosX(val0);
			//直線グラフ、順線
			if(kRate > 0)
			{
				//値域より左にある場合は、値域内座標に変更
				if(lX0 > xLStart)
				{
					// With a positive slope, the shut-close X is not allowed to go right of the
					// LRV pixel.
					lX0 = (int)xLStart;
				}
			}
			else
			{
				if(lX0 < getGraphPosX((float)3.5f))
				{
					flgAdj = true;
				}

				//値域より左にある場合は、値域内座標に変更
				if(lX0 < xLStart)
				{
					// With a non-positive slope, it is not allowed to go left of the LRV pixel.
					lX0 = (int)xLStart;
				}
			}

			// lY0 is read from the line at the clamped X, so the drop line starts exactly on the
			// curve.
			int lY0 = (int)(kRate * lX0 + bRate);
			if(flgAdj == false)
			{
				// Draws a vertical from the curve down to the baseline, then a line along the
				// baseline to X_24 for a positive slope or to the 3.5 position otherwise.
				imgGraph.DrawLine(pen1, lX0, lY0,
					lX0, (float)SUM_GRAPH_POSITION_Y_0);

				int xline_end_0 = getGraphPosX((float)3.5f);
				if(kRate > 0)
				{
					xline_end_0 = SUM_GRAPH_POSITION_X_24;
				}
				imgGraph.DrawLine(pen1, lX0, SUM_GRAPH_POSITION_Y_0,
					xline_end_0, (float)SUM_GRAPH_POSITION_Y_0);
			}

			//シャットオープンの下線の表示
			bool flgAdj2 = false;
			// The shut-open point is computed the same way, using ShutHi.
			float val1 = (screen.Urv - screen.Lrv) * (screen.ShutHi / 100.0f) + screen.Lrv;
			int lX1 = getGraphPosX(val1);

			if(kRate > 0)
			{
				if(lX1 < getGraphPosX((float)3.5f))
				{
					// With a positive slope, an open point left of the 3.5 position is pinned
					// there, and flgAdj2 hands its lines over to the correction section.
					lX1 = getGraphPosX((float)3.5f);
					flgAdj2 = true;
				}
			}
			else
			{
				if(lX1 > SUM_GRAPH_POSITION_X_24)
				{
					// With a non-positive slope, the open point is not allowed to pass the 24
					// position.
					lX1 = SUM_GRAPH_POSITION_X_24;
				}
			}

			int lY1 = (int)(kRate * lX1 + bRate);
			if(lY1 < 10)
			{
				// A point above the top limit of row 10 is pulled down to 10, and X is solved back
				// from the line as (10 − bRate) / kRate, so the point stays on the curve.
				lY1 = 10;
				lX1 = (int)((lY1 - bRate)/kRate);
			}
				
			if(flgAdj2 == false)
			{
				// Draws a vertical up to the top limit, then a line along the top to the 3.5
				// position for a positive slope or to X_24 otherwise.
				imgGraph.DrawLine(pen1, lX1, lY1,
					lX1, 10);
				int xline_start_1 = SUM_GRAPH_POSITION_X_24;
				if(kRate > 0)
				{
					xline_start_1 = getGraphPosX((float)3.5f);
				}
				imgGraph.DrawLine(pen1, lX1, 10,
					xline_start_1, 10);
			}

			//シャットクローズからシャットオープンの線の表示
			imgGraph.DrawLine(pen1, lX0, lY0, lX1, lY1);

			// yx_garari is the pixel for 3.5, the same limit used above. When getSignalFail
			// returns the key-10582 text, the correction lines run along the top limit from X_0;
			// otherwise they run along the baseline. In both cases the slope sign and flgAdj or
			// flgAdj2 decide which lines are drawn.
			int yx_garari = getGraphPosX((float)3.5f);
			//非チェックフェールの場合、油漏れ補正線と空圧フェール補正線は表示しない。
			if(rm.GetString("10582").Equals(getSignalFail()))
			{
				if(kRate <= 0)
				{
					if(flgAdj == true)
					{
						//下シャット補正線表示
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						//油漏れ補正線表示
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, yx_garari, 10);
						// Joins the 3.5 position to the clamped shut-close point along the
						// baseline, replacing the drop line that was skipped earlier.
						imgGraph.DrawLine(pen1, yx_garari, (float)SUM_GRAPH_POSITION_Y_0, lX0, (float)SUM_GRAPH_POSITION_Y_0);
					}
					else
					{
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, yx_garari, 10);
					}
				}
				else
				{
					if(flgAdj2 == true)
					{
						// A vertical at the pinned open point up to the top limit, then a line
						// along the top from X_0.
						imgGraph.DrawLine(pen1, yx_garari, lY1, yx_garari, 10);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, lX1, 10);
					}
					else
					{
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, lX1, 10);
					}
				}
			}
			else
			{
				//空圧フェールの場合は空圧フェール支持線は表示しない。油漏れは表示する。
				if(kRate <= 0)
				{
					if(flgAdj == true)
					{
						//下シャット補正線表示
						imgGraph.DrawLine(pen1, yx_garari, (float)SUM_GRAPH_POSITION_Y_0,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						//油漏れ補正線表示
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, lX0, (float)SUM_GRAPH_POSITION_Y_0);
					}
					else
					{
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
					}
				}
				else
				{
					if(flgAdj2 == true)
					{
						// Here the baseline segment ends at the 3.5 position, and the top segment
						// joins it to the open point.
						imgGraph.DrawLine(pen1, yx_garari, lY1, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, (float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, yx_garari, 10, lX1, 10);
					}
					else
					{
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
					}
				}
			}

			// Returns the same Image instance that was passed in, now with the curve drawn on it.
			return img1;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。等パーセントグラフ作成。
		/// </summary>
		/// <param name="img1">
		/// グラフ画像
		/// </param>
		private Image makeGraphEqualPercent(Image img1)
		{
			//座標配列In
			double[] strIn = {-19999, 0, 10, 20, 30, 40, 50, 60, 70, 75, 80, 85, 90, 95, 100, 19999};

			//座標配列Out
			double[] strOut = {-19999, 0,
								0.91763,
								2.2865,
								4.3287,
								7.3753,
								11.92,
								18.701,
								28.815,
								35.609,
								43.906,
								54.039,
								66.417,
								81.535,
								100,
								19999};

			// Each table holds 16 points: ±19999 at the two ends around the 0–100 points.
			// makePointGraph reads indices 0 to 15, so every table it receives needs at least 16
			// entries.
			img1 = makePointGraph(img1, strIn, strOut);
			return img1;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。クイック開グラフ作成。
		/// </summary>
		/// <param name="img1">
		/// グラフ画像
		/// </param>
		private Image makeGraphQuickOpen(Image img1)
		{
			//座標配列In
			double[] strIn = {-19999, 0, 
				 0.91763,
				 2.2865,
				 4.3287,
				 7.3753,
				 11.92,
				 18.701,
				 28.815,
				 35.609,
				 43.906,
				 54.039,
				 66.417,
				 81.535,
				 100,
				 19999};

			//座標配列Out
			double[] strOut = {-19999, 0,
								  10,
								  20,
								  30,
								  40,
								  50,
								  60,
								  70,
								  75,
								  80,
								  85,
								  90,
								  95, 
								  100,
								  19999};

			// These are the equal-percent numbers with In and Out exchanged, so this curve is that
			// one mirrored about the diagonal.
			img1 = makePointGraph(img1, strIn, strOut);
			return img1;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。ユーザグラフ作成。
		/// </summary>
		/// <param name="img1">
		/// グラフ画像
		/// </param>
		private Image makeGraphUserDefined(Image img1)
		{
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;
			
			// The screen's CnvIn and CnvOut are used as they are. Each must hold at least 16
			// entries, as makePointGraph reads index 15.
			img1 = makePointGraph(img1, screen.CnvIn, screen.CnvOut);
			return img1;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。座標配列情報からグラフ作成。
		/// </summary>
		/// <param name="img1">
		/// グラフ画像
		/// </param>
		/// <param name="strIn">
		/// 座標配列In
		/// </param>
		/// <param name="strOut">
		/// 座標配列Out
		/// </param>
		private Image makePointGraph(Image img1, double[] strIn, double[] strOut)
		{
			//座標配列に入っている全グラフ描画処理

			ResourceManager rm;

			//メッセージ用リソースマネージャ取得
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			//フェールフラグ
			bool flagShutLoFail = false;
			// flagShutLoFail stays true from the segment holding the shut-close point until the
			// segment holding the shut-open point, and every segment is drawn while it is true.
			// flagShutHiFail is true only for the one segment where the open point is found.
			bool flagShutHiFail = false;
			bool flagShutLoAdj = false;
			// Once set, the Adj flags stay set for all later segments. Like flgAdj and flgAdj2 in
			// makeGraphLinear, they suppress the drop lines and select the correction lines.
			bool flagShutHiAdj = false;
			//下原点座標
			int outLoLastX = 0;
			//上原点座標
			int outHiLastX = 0;
			// These keep the last shut-close and shut-open points for the correction lines. They
			// stay 0 if no segment contained the point.
			int inHiLastY = 0;
			//直線部分の比例定数と定数項
			double tmpKx = 0;
			// After the loop, tmpKx holds the slope of the last segment, and that slope decides
			// the direction of the correction lines.
			double tmpBx = 0;

			Pen pen1 = new Pen(System.Drawing.Color.Black);
			Font font1 = new System.Drawing.Font("MS UI Gothic", strFontSize, FontStyle.Regular );
			SolidBrush p_brush1 = new SolidBrush(System.Drawing.Color.Black);

			// comp, computed below, is the number of pixels per 1% between the LRV and URV pixels.
			// For example, with LRV at pixel 80 and URV at 224 it is 1.44, so a table input of 50
			// lands at 80 + 72 = 152.
			Graphics imgGraph = Graphics.FromImage(img1);

			//直線グラフと同様の最小値座標補正座標計算
			int ptALeftPosX = getGraphPosX(screen.Lrv);

			//直線グラフと同様の最大値座標補正座標計算
			int ptARightPosX = getGraphPosX(screen.Urv);

			//値域間の比較用（1%単位）
			double comp = (double)(ptARightPosX - ptALeftPosX) / (double)(100.0);

			//text = "50"ptB
			int calX = (screen.Lrv + screen.Urv) / 2;

			//text = "50"ptB
			int startXMarker = (ptALeftPosX + ptARightPosX) / 2;
			// Unlike makeGraphLinear, the 50% label is placed at the pixel midpoint of LRV and
			// URV.
			int adj = 2;
			if(calX.ToString().Length == 2)
			{
				adj *= 2;
			}
			imgGraph.DrawString(calX.ToString(), font1, p_brush1,
				startXMarker - adj, (float)(140));
			imgGraph.DrawString("(50%)", font1, p_brush1, startXMarker - 8, 148);
 
			//値域線表示
			for(int loopX = 0; loopX < 15; loopX++)
			{
				//A折線
				//直線グラフと同様の縦軸上の座標計算（前）と第一座標計算
				int outLoX = (int)((float)ptALeftPosX + 
					(comp * opeRound(strIn[loopX])));            //値域内折線のＸ座標（前）
				// Segment loopX runs from table point loopX to point loopX+1. X uses the percent
				// scale between the LRV and URV pixels, and Y uses getGraphPosY; both are taken
				// after opeRound.
				int inLoY = getGraphPosY((float)opeRound(strOut[loopX]));//値域内折線のＹ座標（前）

				//直線グラフと同様の縦軸上の座標計算（後）と第二座標計算
				int outHiX = (int)((float)ptALeftPosX +
					(comp * opeRound(strIn[(loopX + 1)])));	 //値域内折線のＸ座標（後）
				int inHiY = getGraphPosY((float)opeRound(strOut[(loopX + 1)]));//値域内折線のＹ座標（後）

				int linePlus = outHiX - outLoX;
				// A vertical segment would give a zero divisor, so linePlus is forced to 1 and the
				// slope stays finite.
				if(linePlus == 0)
				{
					linePlus = 1;
				}
				//条件折線の直線部分の直線グラフ用比例定数
				tmpKx = (double)(inHiY - inLoY) /
							(double)linePlus;
				//条件折線の直線部分の直線グラフ用定数項
				tmpBx = (double)(inLoY - tmpKx * outLoX);

				//シャットクローズ下線出力チェックと座標修正
				bool flgOutLoX = false;
				//シャットクローズの下線の表示
				float valforLo = (screen.Urv - screen.Lrv) * (screen.ShutLo / 100.0f) + screen.Lrv;
				// The shut-close point is recomputed for every segment and tested for whether it
				// falls inside that segment.
				int lX0 = getGraphPosX(valforLo);

				//直線グラフ、順線
				if(tmpKx > 0)
				{
					//値域より左にある場合は、値域内座標に変更
					if(lX0 > (float)ptALeftPosX)
					{
						lX0 = ptALeftPosX;
					}

					//条件折線の直線部分内に表示するか検証
					if((lX0 <= outLoX) && (lX0 > outHiX))
					{
						// With a positive slope, X falls along the segment, so the point belongs
						// to it when it lies in (outHiX, outLoX].
						flgOutLoX = true;
					}
				}
				else
				{
					//値域より左にある場合は、値域内座標に変更
					if(lX0 < (float)ptALeftPosX)
					{
						lX0 = ptALeftPosX;

						// Set only in this branch and never cleared afterward.
						flagShutLoAdj = true;
					}
					//条件折線の直線部分内に表示するか検証
					if((lX0 >= outLoX) && (lX0 <= outHiX))
					{
						// Here X rises along the segment, so the point belongs to it when it lies
						// in [outLoX, outHiX].
						flgOutLoX = true;
					}
				}

				int lY0 = (int)(tmpKx * lX0 + tmpBx);

				//シャットクローズ下線を表示する場合のみ下線を表示する
				if(flgOutLoX == true)
				{
					if(flagShutLoAdj == false)
					{
						// The drop lines follow the same rule as in makeGraphLinear and are
						// skipped once flagShutLoAdj is set.
						imgGraph.DrawLine(pen1, lX0, lY0,
							lX0, (float)SUM_GRAPH_POSITION_Y_0);

						int xline_end_0 = getGraphPosX((float)3.5f);
						if(tmpKx > 0)
						{
							xline_end_0 = SUM_GRAPH_POSITION_X_24;
						}
						imgGraph.DrawLine(pen1, lX0, SUM_GRAPH_POSITION_Y_0, 
							xline_end_0, (float)SUM_GRAPH_POSITION_Y_0);

					}
					//下線が出力されたかどうか
					flagShutLoFail = true;

					//シャットクローズ下線描画座標を格納
					outLoX = lX0;
					// Moves the segment start to the shut-close point, so the line drawn below
					// begins there. outLoLastX keeps the point for the correction lines.
					inLoY = lY0;
					outLoLastX = lX0;
				}

				//シャットオープン下線出力チェックと座標修正
				bool flgOutHiX = false;

				//シャットオープンの下線の表示
				float valforHi = (screen.Urv - screen.Lrv) 
					* (screen.ShutHi / 100.0f) + screen.Lrv;
				int lX1 = getGraphPosX(valforHi);

				if(tmpKx > 0)
				{
					//値域より左にある場合は、値域内座標に変更
					if(lX1 < getGraphPosX((float)3.5f))
					{	//3.5fはpaint.java最小ポジションの基準
						// With a positive slope, an open point left of the 3.5 position is pinned
						// there, and flagShutHiAdj is set.
						lX1 = getGraphPosX((float)3.5f);
						//シャットオープン下線を必ず左線につける
						flagShutHiAdj = true;
					}

					//条件折線の直線部分内に表示するか検証
					if((lX1 <= outLoX) && (lX1 > outHiX))
					{
						// This test uses outLoX, which may already have been moved to the
						// shut-close X in the same pass.
						flgOutHiX = true;
					}
				}
				else
				{
					//値域より右にある場合は、値域内座標に変更
					if(lX1 > SUM_GRAPH_POSITION_X_24)
					{
						lX1 = SUM_GRAPH_POSITION_X_24;
					}

					//条件折線の直線部分内に表示するか検証
					if((lX1 >= outLoX) && (lX1 < outHiX))
					{
						// The upper bound is strict here, unlike in the shut-close test.
						flgOutHiX = true;
					}
				}

				int lY1 = (int)(tmpKx * lX1 + tmpBx);

				if(lY1 < 10)
				{
					lY1 = 10;
					// The same top clamp and back-solve as in makeGraphLinear, using the slope of
					// this segment.
					lX1 = (int)((lY1 - tmpBx)/tmpKx);
				}

				//シャットオープン下線を表示する場合のみ下線を表示する
				if(flgOutHiX == true)
				{
					if(flagShutHiAdj == false)
					{
						imgGraph.DrawLine(pen1, lX1, lY1, lX1, 10);

						int xline_start_1 = SUM_GRAPH_POSITION_X_24;
						if(tmpKx > 0)
						{
							xline_start_1 = getGraphPosX((float)3.5f);
						}
						imgGraph.DrawLine(pen1, lX1, 10, 
							xline_start_1, 10);
					}

					//下線が出力されたかどうか
					flagShutLoFail = false;
					// Finding the open point ends the run that shut close started, while
					// flagShutHiFail still lets this one segment be drawn.
					flagShutHiFail = true;

					//シャットオープン下線描画座標を格納
					outHiX = lX1;
					// Moves the segment end to the open point and records it for the correction
					// lines.
					inHiY = lY1;
					outHiLastX = lX1;
					inHiLastY = lY1;
				}

				// Draws the segment, which may be trimmed to start at the shut-close point or to
				// end at the shut-open point.
				if((flagShutLoFail == true) || (flagShutHiFail == true))
				{
					//直線線を引く
					imgGraph.DrawLine(pen1, outLoX, inLoY,
						outHiX, inHiY);

					//初期化の一回のみチェック
					flagShutHiFail = false;
				}
			}


			// The correction lines follow the same rules as in makeGraphLinear, using the last
			// segment's slope and the recorded Last coordinates.
			int yx_garari = getGraphPosX((float)3.5f);
			//非チェックフェールの場合、油漏れ補正線と空圧フェール補正線は表示しない。
			if(rm.GetString("10582").Equals(getSignalFail()))
			{
				//直線グラフ、順線
				if(tmpKx <= 0)
				{
					//下シャット補正線表示
					if(flagShutLoAdj == true)
					{
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						//油漏れ補正線表示
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, yx_garari, 10);
						imgGraph.DrawLine(pen1, yx_garari, (float)SUM_GRAPH_POSITION_Y_0, outLoLastX, 
							(float)SUM_GRAPH_POSITION_Y_0);
					}
					else
					{
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, yx_garari, 10);
					}
				}
				else
				{
					if(flagShutHiAdj == true)
					{
						imgGraph.DrawLine(pen1, yx_garari, inHiLastY, yx_garari, 10);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, outHiLastX,
							10); 
					}
					else
					{
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 10, outHiLastX, 10);
					}
				}
			}
			else
			{
				//直線グラフ、順線
				if(tmpKx <= 0)
				{
					//下シャット補正線表示
					if(flagShutLoAdj == true)
					{
						imgGraph.DrawLine(pen1, yx_garari, (float)SUM_GRAPH_POSITION_Y_0,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						//油漏れ補正線表示
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, outLoLastX, (float)SUM_GRAPH_POSITION_Y_0);
					}
					else
					{
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
					}
				}
				else
				{
					if(flagShutHiAdj == true)
					{
						imgGraph.DrawLine(pen1, yx_garari, inHiLastY, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0, 
							(float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, yx_garari, 10, outHiLastX, 10);
					}
					else
					{
						imgGraph.DrawLine(pen1, yx_garari, 10,
							yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
						imgGraph.DrawLine(pen1, SUM_GRAPH_POSITION_X_0,
							(float)SUM_GRAPH_POSITION_Y_0, yx_garari, (float)SUM_GRAPH_POSITION_Y_0);
					}
				}
			}

			return img1;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。空圧フェール情報取得。
		/// </summary>
		private string getAirFail()
		{
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			ResourceManager rm;

			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			// Returns the key-10582 text unless the check below selects the key-10583 text.
			string rtnStr = rm.GetString("10582");

			int abtAirfail = 1;	//信号線フェールの場合-1
			int actAirfail= 1;		//空圧フェールの場合-1

			if(screen.Valve == 1)
			{	//空圧(補正)フェールをチェック
				abtAirfail = -1;
			}

			if(screen.Actuator == 1)
			{	//油漏れ(補正)をチェック
				actAirfail = -1;
			}

			// The product of two ±1 values is −1 exactly when one of Valve and Actuator equals 1
			// and the other does not. That case returns the key-10583 text; when both or neither
			// are 1, the key-10582 text is returned.
			if(abtAirfail * actAirfail == -1)
			{
				rtnStr = rm.GetString("10583");
			}

			return rtnStr;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。フェール情報取得。
		/// </summary>
		private string getSignalFail()
		{
			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			ResourceManager rm;

			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			string rtnStr = rm.GetString("10582");

			int abtAirfail = 1;	//信号線フェールの場合-1
			int actAirfail= 1;		//空圧フェールの場合-1

			// The same exclusive-or rule is applied to getAirFail's result and Positioner. The
			// key-10583 text comes back when exactly one holds: air fail is the key-10583 text, or
			// Positioner equals 1.
			if(rm.GetString("10583").Equals(getAirFail()))
			{	//空圧(補正)フェールをチェック
				actAirfail = -1;
			}

			if(screen.Positioner == 1)
			{	//油漏れ(補正)をチェック
				abtAirfail = -1;
			}

			if(actAirfail * abtAirfail == -1)
			{
				rtnStr = rm.GetString("10583");
			}

			return rtnStr;
		}

		/// <summary>【通常入力エリア】
		/// サマリートレンド画面の更新ボタン押下処理。
		/// </summary>
		private void suBtnUpdate_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;

			// Update and Exit both call btnMenu_Click on AVPSummaryGraphForm, with index 1 and
			// index 2 respectively.
			int retCode = screen.btnMenu_Click(1);

			//コントロール処理
			btnControl(retCode);

			InOperationFlg_ = false;
		}

		/// <summary>【通常入力エリア】
		/// サマリートレンド画面の終了ボタン押下処理。
		/// </summary>
		private void suBtnExit_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPSummaryGraphForm screen = (AVPSummaryGraphForm)action_;
			int retCode = screen.btnMenu_Click(2);

			//コントロール処理
			btnControl(retCode);

			InOperationFlg_ = false;
		}

		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。入力パッドの表示。
		/// </summary>
		private void showInputPad(System.Windows.Forms.TextBox currentTxt, 
			AVPForm.ColControl col)
		{
		
			// Shows a modal pad preset from the column settings and the current text. The pad is
			// disposed at the end, after its value has been read.
			frmInputPad inputpad = new frmInputPad();

			inputpad.Title = col.InputPadTitle;
			//ﾀｲﾄﾙ
			inputpad.Midashi = lblText.Text;
			//USERﾗﾍﾞﾙ
			inputpad.User = lblUser.Text;

			//入力MODE設定
			inputpad.inputMode = col.InputPadMode;
			//下限値設定
			string zousetu = col.InputPadMin;
			// The lower and upper limits are set only when the column value is non-empty and
			// numeric; otherwise the pad keeps its own defaults.
			if(zousetu != null && zousetu.Trim().Length > 0 &&
				Check.checkIsNumeric(zousetu.Trim()) == true)
			{
				inputpad.Kagenti = Convert.ToDouble(zousetu.Trim());
			}

			//上限値設定
			zousetu = col.InputPadMax;
			if(zousetu != null && zousetu.Trim().Length > 0 &&
				Check.checkIsNumeric(zousetu.Trim()) == true)
			{
				inputpad.Zyougenti = Convert.ToDouble(zousetu.Trim());
			}
			
			string value = currentTxt.Text.Trim();

			if(value.Length == 0 
				|| Check.checkIsNumeric(value) == false)
				{
				// A blank or non-numeric current text is passed as −9999999999.0 instead of a
				// parsed value.
				inputpad.Genzaiti = -9999999999.0;
			}else
			{
				inputpad.Genzaiti = Double.Parse(value);
			}

			// rm here is the form's field, not a local. When the title equals the text for key
			// 00219, 00220 or 00221, the pad receives the key-00220 text as Adjustment.
			if(rm.GetString("00219").Equals(lblText.Text) ||
				rm.GetString("00220").Equals(lblText.Text) ||
				rm.GetString("00221").Equals(lblText.Text))
			{
				inputpad.Adjustment = rm.GetString("00220");
			}

			DialogResult result = inputpad.ShowDialog();

			if(result == DialogResult.OK)
			{
				// On OK, the pad value is copied into the text box. For those three titles it is
				// also written to LabelList[11] of the screen, which must then be an
				// AVPDummyInputSignalForm.
				currentTxt.Text = inputpad.inputValue;
				if(rm.GetString("00219").Equals(lblText.Text) ||
					rm.GetString("00220").Equals(lblText.Text) ||
					rm.GetString("00221").Equals(lblText.Text))
				{
					AVPDummyInputSignalForm compForm = 
						(AVPDummyInputSignalForm)action_;
					compForm.screenControl.LabelList[11].Value = inputpad.inputValue;
				}
			}
			else
			{
				if(rm.GetString("00219").Equals(lblText.Text) ||
					rm.GetString("00220").Equals(lblText.Text) ||
					rm.GetString("00221").Equals(lblText.Text))
				{
					AVPDummyInputSignalForm compForm = 
						(AVPDummyInputSignalForm)action_;
					// On cancel, that label is cleared and the text box is left as it was.
					compForm.screenControl.LabelList[11].Value = "";
				}
			}
			inputpad.Dispose();
		}

		/// <summary>【通常入力エリア】
		/// 機器情報画面のコマンドボタン1押下処理。
		/// </summary>
		private void deviceInfobut1_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPDeviceInformationForm screen = (AVPDeviceInformationForm)action_;

			// Return codes: 0 redraws this screen, 1 runs initialize(), and 2 sets clickBtnCode_
			// and closes the form. Any other code changes nothing.
			int retCode = screen.btnCommand_Click(0);

			if(retCode == 0)
			{
				//再描画
				initializeDeviceInfomationForm();
			}
			else if(retCode == 1)
			{	//遷移失敗
				initialize();
			}
			else if(retCode == 2)
			{	//成功
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}

		/// <summary>【通常入力エリア】
		/// 機器情報画面のコマンドボタン2押下処理。
		/// </summary>
		private void deviceInfobut2_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPDeviceInformationForm screen = (AVPDeviceInformationForm)action_;

			// Handled the same way as command button 1, but forwards command index 1.
			int retCode = screen.btnCommand_Click(1);
			
			if(retCode == 0)
			{
				//再描画
				initializeDeviceInfomationForm();
			}
			else if(retCode == 1)
			{	//遷移失敗
				initialize();
			}
			else if(retCode == 2)
			{	//成功
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}
	
		/// <summary>
		/// [ﾀｲﾄﾙ]画面で使用。機器情報画面の初期化。
		/// </summary>
		private void initializeDeviceInfomationForm()
		{
			// LabelList and CmdButtonList need at least as many entries as deviceInfoLabel_ and
			// deviceInfoCommandButton_. Unlike initializeSummaryGraphForm, this method does not
			// touch selectFlg.
			AVPDeviceInformationForm screen = (AVPDeviceInformationForm)action_;

			//タイトル部の設定
			lblText.Text = action_.Title;
			//ラベルの設定
			for(int i = 0; i < deviceInfoLabel_.Length ; i++)
			{
				//値の設定
				deviceInfoLabel_[i].Text = screen.screenControl.LabelList[i].Value;
				//見えるか
				deviceInfoLabel_[i].Visible = screen.screenControl.LabelList[i].Visible;
			}
			
			//コマンドボタンの設定
			for(int i = 0; i < deviceInfoCommandButton_.Length ; i++)
			{
				//名称の設定
				deviceInfoCommandButton_[i].Text = screen.screenControl.CmdButtonList[i].Value;
				//見えるか
				deviceInfoCommandButton_[i].Visible = screen.screenControl.CmdButtonList[i].Visible;
			}
		
			//図の設定
			pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()];

			// The gross status is stored in LogOut here in the same way as on the trend screen.
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			Focus();
		}

		/// <summary>【通常入力エリア】
		/// 開度発信器画面のボタン1押下処理。
		/// </summary>
		private void travelTransmissorbut1_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPTravelTransmissiorForm screen = (AVPTravelTransmissiorForm)action_;
			
			// Codes 0 and 1 both reinitialize the form, and 2 closes it after setting
			// clickBtnCode_.
			int retCode = screen.btnMenu_Click(1);
				
			if(retCode == 0)
			{	//遷移失敗
				initialize();
			}
			else if(retCode == 1)
			{	//正常系
				initialize();
			}
			else if(retCode == 2)
			{	//終了処理
				clickBtnCode_ = 1;
				Close();
			}

			InOperationFlg_ = false;
		}

		/// <summary>【通常入力エリア】
		/// 開度発信器画面のボタン2押下処理。
		/// </summary>
		private void travelTransmissorbut2_Click(System.Object sender, System.EventArgs e)
		{
			// 遷移中はなにもしない
			if (InTransitionFlg_ == true)
			{
				return;
			}
            // 処理中はなにもしない
            if (InOperationFlg_ == true)
            {
                return;
            }
			InOperationFlg_ = true;

			AVPTravelTransmissiorForm screen = (AVPTravelTransmissiorForm)action_;
		
			int retCode = screen.btnMenu_Click(2);
            

			if(retCode == 0)
			{	//遷移失敗
				// For code 0, initialize() is called a second time when its first call returns
				// false; the result of that second call is ignored.
				if(!initialize())
				{
					initialize();
				}				
			}
			else if(retCode == 1)
			{	//正常系
				initialize();
			}
			else if(retCode == 2)
			{	//終了処理
				clickBtnCode_ = 1;
				Close();
			}
			InOperationFlg_ = false;
		}
	}
}
