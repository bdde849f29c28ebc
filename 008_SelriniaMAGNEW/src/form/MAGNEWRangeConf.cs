/*
 * Shows and edits a flow meter's range settings: span 1 value and unit, span 2 on 4W devices,
 * specific gravity and low flow cutoff. designDisplay builds the shared screen control, with input
 * limits that depend on device type. collectdata reads the items the database has not read yet
 * from the instrument, then setData fills the controls and stores a snapshot in the local fields.
 * preCheck compares the controls against that snapshot before leaving the screen or rereading. The
 * write button goes through inputCheck and sendData, which writes to the instrument in a fixed
 * order, rereads status and refreshes the database and snapshot.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.Datalink.SFNComm;
using Selrinia.MAGNEW;
using Selrinia.MAGNEW.form;

namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// Summary description for MAGNEWRangeConf.
	/// </summary>
	public class MAGNEWRangeConf : MAGNEWPnlThreeColsForm
	{
		#region Field
		/// <summary>
		/// Every caption, list entry and message on this screen comes from this resource manager,
		/// so it must be set before designDisplay runs.
		/// </summary>
		private ResourceManager rm_ = null;
		private LogOut log_;
		/// <summary>
		/// Screen control whose LabelList, PullDownList, TextBoxList and CmdButtonList slots are
		/// addressed by fixed indexes throughout this class.
		/// </summary>
		private MAGNEWForm.ScreenControl sc_;
		public MAGNEWDatabase db_;
		private MAGNEWCommunication com_;
		/// <summary>
		/// Setting-error state from the last status read; checkErrFlg compares it with the state
		/// after a write to choose the result message, and sendData uses it to decide on a detector
		/// reread.
		/// </summary>
		private bool settingErrFlg_;
		/// <summary>
		/// Snapshot fields are written by setLocalDBData and viewGravity and read only by preCheck
		/// to detect unsaved edits.
		/// </summary>
		private string localRange1_ = "";
		private string localRange2_ = "";
		private int localSpanUnitIndex_ = 0;
		private string localGravity_ = "";
		private int localLowFlowCutoffIndex_ = 0;
		#endregion
		#region Constant
		// 入力パッド範囲
		private static readonly string INPUT_PAD_MIN_RANGE_2W = "0.0001";
		/// <summary>
		/// The 2W/4W pairs are chosen at runtime in designDisplay from db_.DeviceType and passed as
		/// strings to the input pad.
		/// </summary>
		private static readonly string INPUT_PAD_MIN_RANGE_4W = "0.00001";
		private static readonly string INPUT_PAD_MAX_RANGE = "99999";
		private static readonly string INPUT_PAD_MODE_2W = "9";
		private static readonly string INPUT_PAD_MODE_4W = "12";
		private static readonly string INPUT_PAD_MIN_GRAVITY = "0.1000";
		private static readonly string INPUT_PAD_MAX_GRAVITY_2W = "5.999";
		private static readonly string INPUT_PAD_MAX_GRAVITY_4W = "9.999";
		#endregion
		/// <summary>
		/// 
		/// </summary>
		public MAGNEWRangeConf()
		{
			// rm_ and sc_ are taken here, before designDisplay, which uses both immediately.
			this.rm_ = (ResourceManager)base.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			this.sc_ = GetInstance();
			this.log_ = LogOut.GetInstance();
		}

		#region override offspring method
		/// <summary>
		/// Represent designDisplay
		/// </summary>
		/// <returns>true:succeed false:error</returns>
		public override bool designDisplay()
		{
			// Both casts assume comStack_ is a MAGNEWCommunication holding a MAGNEWDatabase; every
			// later method uses com_ and db_, so designDisplay must run before collectdata or any
			// handler.
			this.com_ = (MAGNEWCommunication)base.comStack_;
			this.db_ = (MAGNEWDatabase)base.comStack_.db;

			// 画面タイトル
			this.title_ = rm_.GetString("30001");

			// The screen has a single page; this list receives only sc_.
			ArrayList list = new ArrayList();
			// Label
			// メーター LowFlow 2006/09/25 Modified
			this.sc_.LabelList[0] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30030"), 0, null, false, "0", "", "", "", "", 0.0f);
			// Labels 0 to 5 are the row captions that writeLog puts in front of each logged value.
			this.sc_.LabelList[1] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30132"), 0, null, false, "0", "", "", "", "", 0.0f);
			this.sc_.LabelList[2] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30031"), 0, null, false, "0", "", "", "", "", 0.0f);
			this.sc_.LabelList[3] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30133"), 0, null, false, "0", "", "", "", "", 0.0f);
			this.sc_.LabelList[4] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30134"), 0, null, false, "0", "", "", "", "", 0.0f);
			this.sc_.LabelList[5] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30135"), 0, null, false, "0", "", "", "", "", 7.25f);
			// Label 8 shows the span 1 velocity and label 10 the span 2 velocity; setData and
			// setVelocityData fill and align them.
			this.sc_.LabelList[8] = new MAGNEWForm.ColControl(true, true, ColControl.RIGHT, "", 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[10] = new MAGNEWForm.ColControl(true, true, ColControl.RIGHT, "", 0, null, false, "0", "", "", "", "", 9.75f);
			// Label 15 is the velocity unit text that writeLog appends after both velocity values;
			// labels 16 and 17 belong to the span 2 row and are hidden on 2W or at range index 0.
			this.sc_.LabelList[15] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, rm_.GetString("30138"), 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[16] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, false, "0", "", "", "", "", 9.75f);
			this.sc_.LabelList[17] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, false, "0", "", "", "", "", 9.75f);

			//2016/03/15/ライブラリ作成日以降に追加 Label[18]非表示
			this.sc_.LabelList[18] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, false, "0", "", "", "", "", 9.75f);	//最大ゲイン
			// Label 18 stays hidden but carries the max gain that selectChange computes, and
			// btnMenu_Click(99) parses its text, so its value matters even though it is never
			// shown.
			this.sc_.LabelList[18].Visible = false;

			// PullDown
			// Low Flow Cut Off
			string[] val = new string[0];
			// Only 4W gets the full cutoff list here; on 2W the list starts empty and setData or
			// btnMenu_Click fills it from a velocity-dependent subset.
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)	// 2006/09/25 Added
			{
				val = this.db_.getSessionComboList(MAGNEWConstant.APPLICATION_LFC);
			}
			this.sc_.PullDownList[5] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, val, false, "0", "", "", "", "", 0.0f);

			// Span1単位
			val = this.db_.getSessionUnitList(MAGNEWConstant.APPLICATION_UNITS_PEU);
			// Pull-down 7 holds the span unit; its index is converted to and from instrument unit
			// codes through getUnitCode and getUnitIndex.
			this.sc_.PullDownList[7] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, val, false, "0", "", "", "", "", 0.0f);

			string INPUT_PAD_MIN_RANGE = INPUT_PAD_MIN_RANGE_2W;	//純水基準1m/s時の流量値 0.0001
			string INPUT_PAD_MODE = INPUT_PAD_MODE_2W;	//最大桁数 9桁
			// 4W accepts a smaller minimum span and a longer pad mode than 2W; both span boxes
			// share these limits.
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
			{
				INPUT_PAD_MIN_RANGE = INPUT_PAD_MIN_RANGE_4W;	//純水基準1m/s時の流量値 0.00001
				INPUT_PAD_MODE = INPUT_PAD_MODE_4W;	//最大桁数 12桁
			}
			// Span1
			this.sc_.TextBoxList[0] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, true, INPUT_PAD_MODE, rm_.GetString("30030"), INPUT_PAD_MIN_RANGE, INPUT_PAD_MAX_RANGE, "", 0.0f);
			// 最大値以外入力可能
			this.sc_.TextBoxList[0].OverRangMax = true;
			// With both over-range flags set, the pad accepts values outside the min/max limits
			// given above.
			this.sc_.TextBoxList[0].OverRangMin = true;

			// Span2
			this.sc_.TextBoxList[2] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, true, INPUT_PAD_MODE, rm_.GetString("30031"), INPUT_PAD_MIN_RANGE, INPUT_PAD_MAX_RANGE, "", 0.0f);
			// 最大値以外入力可能
			this.sc_.TextBoxList[2].OverRangMax = true;
			this.sc_.TextBoxList[2].OverRangMin = true;

			// The gravity minimum is shared by both types; only the maximum differs.
			string INPUT_PAD_MAX_GRAVITY = INPUT_PAD_MAX_GRAVITY_2W;
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
			{
				INPUT_PAD_MAX_GRAVITY = INPUT_PAD_MAX_GRAVITY_4W;
			}
			// 比重
			this.sc_.TextBoxList[4] = new MAGNEWForm.ColControl(true, true, ColControl.LEFT, "", 0, null, true, "1", rm_.GetString("30134"), INPUT_PAD_MIN_GRAVITY, INPUT_PAD_MAX_GRAVITY, "", 0.0f);

			// CommandButton

			this.sc_.CmdButtonList[0] = new MAGNEWForm.ColControl(true,true,ColControl.CENTER,rm_.GetString("10038"),0,null,false,"0","","","","",0.0f);
			// Buttons 0, 1 and 2 map to the three cases of btnCommand_Click: leave, reread and
			// write.
			this.sc_.CmdButtonList[1] = new MAGNEWForm.ColControl(true,true,ColControl.CENTER,rm_.GetString("10039"),0,null,false,"0","","","","",0.0f);
			this.sc_.CmdButtonList[2] = new MAGNEWForm.ColControl(true,true,ColControl.CENTER,rm_.GetString("10040"),0,null,false,"0","","","","",0.0f);

			list.Add(this.sc_);
			// Page 0 is the only page, so screenControl always points to sc_.
			alScreenObject = list;

			this.page = 0;
			this.screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];
			return(false);
		}

		public override void dispManual()
		{
			// Opens the range configuration manual from the MAGNEW device file path.
			string filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			base.manualShow(filePath,MAGNEWConstant.MANUAL_RANGECONF);
		}

		/// <summary>
		/// Represent to collect display data.
		/// </summary>
		/// <returns>true:succeed false:error</returns>
		public override bool collectdata()
		{
			// Passing false reads status plus any item whose database read flag is still false, so
			// items read earlier are not fetched again.
			return(this.readCommand(false));
		}

		/// <summary>
		/// Represent show
		/// </summary>
		/// <returns>true:succeed false:error</returns>
		public override bool show()
		{
			return(false);
		}

		/// <summary>
		/// Represent btnCommand_Click
		/// </summary>
		/// <param name="index">button postion</param>
		/// <returns>return display form number</returns>
		public override int btnCommand_Click(int index)
		{
			// Button 0 returns 2 only when preCheck returns 0 (nothing changed, or the user
			// confirmed). Button 1 rereads on the same condition. Button 2 writes only after
			// inputCheck accepts the selections. Every other path returns 0.
			int ret = 0;
			switch(index)
			{
			case 0:
				if(this.preCheck(0)==0) ret = 2;
				break;
			case 1:
				if(this.preCheck(1)==0) this.readCommand(true);
				break;
			case 2:
				if(this.inputCheck()) this.sendData();
				break;

			}
			return(ret);
		}

		/// <summary>
		/// Represent btnMenu_Click
		/// </summary>
		/// <param name="index">button position</param>
		/// <returns>return display form number</returns>
		public override int btnMenu_Click(int index)
		{
			int ret = 0;
			// Index 99 is passed by selectChange, not by a menu button; only 2W devices have a
			// velocity-dependent cutoff list to rebuild.
			if(index == 99 && db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W)
			{
				// Label 18 holds the resource 10212 text until a max gain has been computed, and
				// that text is not parsed.
				if(!this.rm_.GetString("10212").Equals(this.sc_.LabelList[18].Value))
				{
					//下限流量値カットオフ値を変更する
					double velocity = double.Parse(this.sc_.LabelList[18].Value);
					// The variable named velocity here holds the max gain text from label 18, and
					// it decides which cutoff subset is offered.
					this.sc_.PullDownList[5].ListItem = this.getLowFlowCutoffComboData(velocity);

					//下限流量値カットオフ選択値を変更する
					string val = this.db_.getComboName(MAGNEWConstant.APPLICATION_LFC, this.db_.getLFCCode());
					// The selection is matched by name because the rebuilt list has different
					// positions; if the instrument's current cutoff is not in the new subset the
					// index becomes -1, and inputCheck then blocks the write.
					this.sc_.PullDownList[5].Listindex = this.getLowFlowCutoffComboIndex(val);
					ret = 1;
				}
			}
			return(ret);
		}

		/// <summary>
		/// Represent selectChange
		/// </summary>
		/// <param name="index">change index</param>
		/// <returns>return display form number</returns>
		public override int selectChange(int index)
		{
			// Span1単位
			if(index == 7)
			{
				// Max gain is recomputed only when span 1 holds a value and a unit is selected,
				// because both feed the formula.
				if(!this.sc_.TextBoxList[0].Value.Equals(this.rm_.GetString("10212"))
					&& this.sc_.PullDownList[7].Listindex != -1)
				{
					// The variable named velocity takes the gravity box value, or 1 when the box
					// shows the resource 10212 text (disabled for non-velocity units).
					double velocity = 1d;
					if(!this.sc_.TextBoxList[4].Value.Equals(this.rm_.GetString("10212")))
					{
						velocity = double.Parse(this.sc_.TextBoxList[4].Value);
					}

					//最大ゲインを変更する	//2016/03/15/ライブラリ作成日以降に追加
					double maxGain = (double)4 * double.Parse(this.sc_.TextBoxList[0].Value)
						/ this.db_.getRangeDivisionValue(this.sc_.PullDownList[7].Listindex,velocity);
					// Example: span 1 of 10 and a division value of 2 give 4 * 10 / 2 = 20, stored
					// to five significant digits. Label 18 must be set before the btnMenu_Click
					// call that reads it.
					this.sc_.LabelList[18].Value = this.db_.fiveEffectiveDigit(maxGain);

					//下限流量値カットオフ値を変更する
					//2016/03/15/ライブラリ作成日以降に追加
					this.btnMenu_Click(99);
				}

				//SG値活性非活性
				viewGravity2(this.db_.getUnitCode(MAGNEWConstant.APPLICATION_UNITS_PEU,this.sc_.PullDownList[7].Listindex));

				//Span2単位表示
				if(this.sc_.LabelList[3].Enabled)
				{
					// Label 3 is disabled on 2W by setData, so only 4W mirrors the newly chosen
					// span 1 unit onto the span 2 row.
					string span2Unit = this.rm_.GetString("10212");
					if(this.sc_.PullDownList[7].Listindex != -1)
					{
						span2Unit = this.sc_.PullDownList[7].ListItem[this.sc_.PullDownList[7].Listindex];
					}
					this.sc_.LabelList[16].Value = span2Unit;
				}
			}
			// Changing a selection never switches screens.
			return(0);
		}

		/// <summary>
		/// Represent btnHome_Click
		/// </summary>
		/// <param name="index">button position</param>
		/// <returns>return display form number</returns>
		public override int btnHome_Click(int index)
		{
			// Home, summary, setting and view all return 0 to proceed or 1 when the user declines
			// to leave with unsaved edits.
			return(this.preCheck(0));
		}

		/// <summary>
		/// Represet btnSummary_Click
		/// </summary>
		/// <param name="index">button position</param>
		/// <returns>return display form number</returns>
		public override int btnSummary_Click(int index)
		{
			return(this.preCheck(0));			
		}

		/// <summary>
		/// Represent btnSetting_Click
		/// </summary>
		/// <param name="index">button position</param>
		/// <returns>return display form number</returns>
		public override int btnSetting_Click(int index)
		{
			return(this.preCheck(0));
		}

		/// <summary>
		/// Represet btnView_Click
		/// </summary>
		/// <param name="index">button position</param>
		/// <returns>return display form number</returns>
		public override int btnView_Click(int index)
		{
			return(this.preCheck(0));
		}

		/// <summary>
		/// Represent setInputPad
		/// </summary>
		/// <param name="index">button position</param>
		public override void setInputPadInfo(int index)
		{
		}

		#endregion


		#region local method
		/// <summary>
		/// reading command.
		/// </summary>
		/// <param name="read_status_flg">come from read status process</param>
		/// <returns>true:succeed false:error</returns>
		private bool readCommand(bool read_status_flg)
		{
			// In read_flg, a true entry skips that item. Index order: status, span 1, span 2, span
			// unit, gravity, output config, function set, detector.
			bool check = true;
			bool[] read_flg = null;
			int total_cnt = 0;
			if(read_status_flg)
			{
				// read all items except status
				read_flg = new bool[8]{true,false,false,false,false,false,false,false};
			}
			else
			{
				// read status and unread items
				read_flg = new bool[8]
					{
						read_status_flg,
						this.db_.range1_readflg, this.db_.range2_readflg, this.db_.range_unit_readflg, this.db_.sg_readflg, 
						false, this.db_.func_set_readflg, this.db_.detector_readflg
					};
			}

			// getProgressCount sizes the progress bar from the flags. When it returns 0, nothing
			// is read, but setData still runs because check stays true.
			total_cnt = this.comStack_.getProgressCount(read_flg);

			if(total_cnt > 0)
			{
				// process bar on.
				this.comStack_.showProgress(total_cnt);
				// ステータス
				for(int i = 0; i < read_flg.Length; i++)
				{
					switch(i)
					{
					case 0:	// status
						if(!read_flg[i])
						{
							// status
							check = this.com_.readStatus(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
							// The new setting-error state is kept so that sendData and checkErrFlg
							// can compare it after a later write.
							if(check)
							{
								// reread
								this.settingErrFlg_ = this.db_.getSettingErrFlg();
							}
						}
						break;
					case 1:	// Span1
						if(!read_flg[i])
						{
							check = this.com_.read_span1_value(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					case 2:	// Span2
						if(!read_flg[i])
						{
							// 2W has no span 2; the progress step is still advanced so the bar
							// reaches its total.
							if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
							{
								check = this.com_.read_span2_value(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
							}
							else
							{
								this.comStack_.setProgressValue();
							}
						}
						break;
					case 3:	// Span単位
						if(!read_flg[i])
						{
							check = this.com_.read_span_unit(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					case 4:	// SG
						if(!read_flg[i])
						{
							check = this.com_.read_specific_gravity(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					case 5:	// 出力設定 
						if(!read_flg[i])
						{
							check = this.com_.read_alarm_conf(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					case 6:	// 機能設定
						if(!read_flg[i])
						{
							check = this.com_.read_function_set(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					case 7:	// センサ形状
						if(!read_flg[i])
						{
							check = this.com_.read_detector_conf(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						break;
					}
					// The first failed read ends the loop. The progress bar still closes, but
					// setData and writeLog are skipped and false is returned.
					if(!check)
					{
						// error happen.
						break;
					}
				}
				// process bar off.
				this.comStack_.closeProgress();
			}

			// データ描画
			if(check)
			{
				// setData must run before writeLog, because the log text is read back from the
				// controls.
				this.setData();
				this.writeLog();
			}
			return(check);
		}

		/// <summary>
		/// set display data.
		/// </summary>
		private void setData()
		{
			// Range index 0 means a single-range setup on 4W, which disables the span 2 row below.
			int ind = 0;
			int rangeInd = this.db_.getRangeIndex();

			//Span1単位
			ind = this.db_.getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PEU, this.db_.range_unit);
			// On 2W with a known unit, the cutoff list is rebuilt from the span 1 velocity first,
			// so the later name lookup searches the right subset.
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W && ind != -1)
			{
				//下限流量値カットオフ値を変更する
				double velocity = double.Parse(this.db_.getVelocityValue1());
				this.sc_.PullDownList[5].ListItem = this.getLowFlowCutoffComboData(velocity);
			}

			// Span1
			this.sc_.TextBoxList[0].Value = StringUtil.formatString(this.db_.getRangeValue1());
			// Index -1 means the instrument's unit code is not in the list; the velocity label
			// then shows the resource 10212 text, centred.
			this.sc_.PullDownList[7].Listindex = ind;
			// Span1速度文字列
			string span1Velocity = this.rm_.GetString("10212");
			if(this.sc_.PullDownList[7].Listindex != -1)
			{
				span1Velocity = this.db_.getVelocityValue1();
				this.sc_.LabelList[8].Align = ColControl.RIGHT;
			}
			else
			{
				this.sc_.LabelList[8].Align = ColControl.CENTER;
			}
			this.sc_.LabelList[8].Value = span1Velocity;

			// 4W
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
			{
				// Span2
				this.sc_.TextBoxList[2].Value = StringUtil.formatString(this.db_.getRangeValue2());

				// Span2単位
				string span2Unit = this.rm_.GetString("10212");
				// The span 2 unit always mirrors the span 1 unit selection; only one unit is
				// written to the instrument.
				if(this.sc_.PullDownList[7].Listindex != -1)
				{
					span2Unit = this.sc_.PullDownList[7].ListItem[this.sc_.PullDownList[7].Listindex];
				}
				this.sc_.LabelList[16].Value = span2Unit;

				// Span2単位速度文字列
				if(this.sc_.PullDownList[7].Listindex == -1)
				{
					this.sc_.LabelList[10].Align = ColControl.CENTER;
					this.sc_.LabelList[10].Value = this.rm_.GetString("10212");
				}
				else
				{
					this.sc_.LabelList[10].Align = ColControl.RIGHT;
					this.sc_.LabelList[10].Value = this.db_.getVelocityValue2();
				}

				//2016/03/15/ライブラリ作成日以降に追加
				this.sc_.LabelList[17].Value = this.rm_.GetString("30138");
			}
			//2W
			else
			{
				//非活性化
				this.sc_.LabelList[2].Enabled = false;
				// Disabling labels 2 and 3 on 2W is what makes selectChange skip updating the span
				// 2 unit label.
				this.sc_.LabelList[3].Enabled = false;
			}

			// 2W、又はレンジインデックスが0の場合
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W
				|| rangeInd == 0)
			{
				//非活性化
				this.sc_.TextBoxList[2].Enabled = false;
				// From here on, a disabled TextBoxList[2] is how preCheck, sendData, updateDBData,
				// setLocalDBData and writeLog know to ignore span 2, and a disabled label 10 keeps
				// its velocity out of the log.
				this.sc_.TextBoxList[2].Value = this.rm_.GetString("10212");
				this.sc_.LabelList[10].Align = ColControl.CENTER;
				//非活性化
				this.sc_.LabelList[10].Enabled = false;
				this.sc_.LabelList[10].Value = this.rm_.GetString("10212");
				this.sc_.LabelList[16].Visible = false;
				this.sc_.LabelList[17].Visible = false;//2016/03/15/ライブラリ作成日以降に追加
			}

			// SG値
			viewGravity(this.db_.range_unit);

			// 下限流量カットオフ
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W)
			{
				// On 2W, the cutoff is found by name in the rebuilt subset, and no unit means no
				// subset to select from.
				if(this.sc_.PullDownList[7].Listindex == -1)
				{
					ind = -1;
				}
				else
				{
					string val = this.db_.getComboName(MAGNEWConstant.APPLICATION_LFC, this.db_.getLFCCode());
					ind = this.getLowFlowCutoffComboIndex(val);
				}
			}
			else
			{
				// On 4W the list is the full session list, so the combo index of the cutoff code
				// can be used directly.
				ind = this.db_.getComboIndex(MAGNEWConstant.APPLICATION_LFC, this.db_.getLFCCode());
			}
			this.sc_.PullDownList[5].Listindex = ind;

			// 前回必要計算
			this.setLocalDBData();
		}

		/// <summary>
		/// Refreshes only the velocity labels after a successful write, without reloading values
		/// the user typed. Span 2 is refreshed only under the same condition under which setData
		/// left it enabled.
		/// </summary>
		private void setVelocityData()
		{
			// Span1速度文字列
			this.sc_.LabelList[8].Value = this.db_.getVelocityValue1();
			this.sc_.LabelList[8].Align = ColControl.RIGHT;

			if(this.db_.DeviceType != (int)MAGNEWConstant.DEVICE.TYPE_2W
				&& this.db_.getRangeIndex() != 0)
			{
				//Span2単位速度文字列
				this.sc_.LabelList[10].Value = this.db_.getVelocityValue2();
				this.sc_.LabelList[10].Align = ColControl.RIGHT;
			}
		}

		/// <summary>
		/// Represet viewGravity
		/// </summary>
		/// <param name="unit">unit number</param>
		private void viewGravity(byte unit)
		{
			// SG値
			double mul = this.db_.getUnitMultiplier(unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
			string sg = "";
			// A unit multiplier of exactly 1.0 is treated as a velocity unit. Only then is gravity
			// editable; otherwise the box shows the resource 10212 text.
			if(mul == (double)1.0)
			{
				// Velocityの場合
				sg = StringUtil.formatString(this.db_.getGravityValue());
				this.sc_.TextBoxList[4].Enabled = true;
				this.sc_.TextBoxList[4].Value = sg;
			}
			else
			{
				sg = this.rm_.GetString("10212");
				this.sc_.TextBoxList[4].Enabled = false;
				this.sc_.TextBoxList[4].Value = sg;
			}

			// 前回値
			this.localGravity_ = sg;
		}

		/// <summary>
		/// Unlike viewGravity, this leaves a gravity value the user already typed when the box
		/// stays enabled. It reloads from the database only when the box goes from disabled to
		/// enabled, and it does not touch the snapshot.
		/// </summary>
		private void viewGravity2(byte unit)
		{
			// SG値
			double mul = this.db_.getUnitMultiplier(unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
			if(mul == (double)1.0)
			{
				// Velocityの場合
				if(!this.sc_.TextBoxList[4].Enabled)
				{
					this.sc_.TextBoxList[4].Enabled = true;
					this.sc_.TextBoxList[4].Value = StringUtil.formatString(this.db_.getGravityValue());
				}
			}
			else
			{
				// Velocity以外
				this.sc_.TextBoxList[4].Enabled = false;
				this.sc_.TextBoxList[4].Value = this.rm_.GetString("10212");
			}
		}
		/// <summary>
		/// sending the command.
		/// </summary>
		/// <returns>true:succeed false:error</returns>
		private bool sendData()
		{
			// blRtn carries the last step's result. Later steps rely on it being true whenever the
			// loop reaches them, because a hard failure leaves the loop.
			bool blRtn = false;
			int errorFlg = 0;			// 設定項目以外で書き込みエラーが発生すると 1 に設定
			byte[] span1Val = null;
			byte[] span2Val = null;
			byte spanUnit = 0;
			double sgVal = (double)0;
			byte[] alarmConf = null;

			// Button2 as the default makes "No" the preselected answer, so an accidental Enter
			// does not write.
			if(CommonCommand.QuestionMessage(this.rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)	
			{
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10079"));
				this.comStack_.showProgress(8);

				// スロー書き込み判定フラグをON
				this.com_.JudgeErrFlg = true;
				// These flags change how com_ reports write failures. They are switched off before
				// the status read at step 6 and again after the loop, so an early exit also clears
				// them.
				this.com_.ThrowState = new long[]{1024L};	// 2006/09/25 Modified
				// There are eight fixed steps, matching showProgress(8); a skipped step still
				// advances the bar once.
				for(int i = 0; i < 8; i++)
				{

					switch(i)
					{
					case 0:	// Span単位
						// The unit is written before the span values.
						spanUnit = this.db_.getUnitCode(MAGNEWConstant.APPLICATION_UNITS_PEU,this.sc_.PullDownList[7].Listindex);
						blRtn = this.com_.write_span_unit(MAGNEWConstant.INSTRUMENTAL_COMM, spanUnit, out MAGNEWConstant.dummy);
						break;
					case 1:	// Range1
						// Span text goes to the instrument in BCD form; span1Val is kept for
						// updateDBData.
						span1Val = this.db_.getDecimalPointToBCD(this.sc_.TextBoxList[0].Value.Trim());
						blRtn = this.com_.write_span1_value(MAGNEWConstant.INSTRUMENTAL_COMM, span1Val, out MAGNEWConstant.dummy);
						break;
					case 2:	// Range2
						// With span 2 disabled, span2Val stays null, and updateDBData skips it
						// under the same Enabled test.
						if(this.sc_.TextBoxList[2].Enabled)
						{
							span2Val = this.db_.getDecimalPointToBCD(this.sc_.TextBoxList[2].Value.Trim());
							blRtn = this.com_.write_span2_value(MAGNEWConstant.INSTRUMENTAL_COMM, span2Val, out MAGNEWConstant.dummy);
						}
						else if(blRtn)
						{
							this.comStack_.setProgressValue();
						}
						break;
					case 3:	// SG値
						if(this.sc_.TextBoxList[4].Enabled)
						{
							// sgVal stays 0 when the box is disabled; updateDBData skips gravity
							// under the same condition.
							sgVal = double.Parse(this.sc_.TextBoxList[4].Value.Trim());
							blRtn = this.com_.write_specific_gravity(MAGNEWConstant.INSTRUMENTAL_COMM, sgVal, out MAGNEWConstant.dummy);
						}
						else if(blRtn)
						{
							this.comStack_.setProgressValue();
						}
						break;
					case 4:	// 出力設定
						// Output config is four stored bytes plus the selected cutoff code; see
						// getAlarm_confValue.
						alarmConf = this.getAlarm_confValue();
						blRtn = this.com_.write_alarm_conf(MAGNEWConstant.INSTRUMENTAL_COMM, alarmConf, out MAGNEWConstant.dummy);
						break;

					//---2006/09/25 Added
					case 5:	// 出力設定
						// Rereads the output config just written, so the database holds what the
						// instrument reports.
						blRtn = this.com_.read_alarm_conf(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						break;
					case 6:	// ステータス
						// スロー書き込み判定フラグをOFF
						this.com_.JudgeErrFlg = false;
						this.com_.ThrowState = null;
						blRtn = this.com_.readStatus(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						break;
					case 7:	// センサ形状 再読
						// The detector shape is reread only when a setting error was present
						// before this write and the status read at step 6 shows it cleared.
						if(this.settingErrFlg_ && !this.db_.getSettingErrFlg())
						{
							blRtn = this.com_.read_detector_conf(true, MAGNEWConstant.INSTRUMENTAL_COMM, out MAGNEWConstant.dummy);
						}
						else
						{
							this.comStack_.setProgressValue();
							blRtn = true;
						}
						break;
					}
					// A failure with ThrowErrFlg false ends the loop with blRtn false. Otherwise
					// errorFlg is set to 1, the bar advances for the step, and the next step
					// continues as if this one had succeeded.
					if(!blRtn)
					{
						if(!this.com_.ThrowErrFlg)
						{
							break;
						}

						errorFlg = 1;
						this.comStack_.setProgressValue();
						blRtn = true;
					}
				}

				// スロー書き込み判定フラグをOFF
				this.com_.JudgeErrFlg = false;
				this.com_.ThrowState = null;
				this.comStack_.closeProgress();

				// Post-processing runs only when all eight steps finished, possibly with errorFlg
				// set.
				if(blRtn)
				{
					bool settingErrFlg = this.db_.getSettingErrFlg();

					// 変更内容の保存
					if(!settingErrFlg && errorFlg == 1)
					{
						// Local database values are updated from the sent data only when no
						// setting error is reported and some step failed with ThrowErrFlg set.
						this.updateDBData(span1Val, span2Val, spanUnit, sgVal, alarmConf);
					}

					// 事後チェック
					errorFlg = this.checkErrFlg();
					this.dispMessage(errorFlg);

					if(!settingErrFlg)
					{
						// Velocity labels and the settings log are refreshed only when the
						// instrument reports no setting error.
						this.setVelocityData();
						this.writeLog();
					}

					// 設定値比較用変数の保持
					this.setLocalDBData();
				}

			} else {
				// Declining the confirmation only logs the answer and returns false.
				this.log_.write_log(this.Title, this.rm_.GetString("10078") + ", " + this.rm_.GetString("10080"));
			}
			return(blRtn);
		}

		/// <summary>
		/// get alarm_conf buffer.
		/// </summary>
		/// <returns></returns>
		private byte[] getAlarm_confValue()
		{
			// Bytes 0 to 3 are copied unchanged from the stored output config; byte 4 is the
			// cutoff code selected on screen.
			byte[] ret = new byte[5];
			ret[0] = this.db_.alarm_conf[0];
			ret[1] = this.db_.alarm_conf[1];
			ret[2] = this.db_.alarm_conf[2];
			ret[3] = this.db_.alarm_conf[3];

			// 2006/09/25 Modified
			if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_2W)
			{
				// The 2W list is a rebuilt subset, so its positions differ from the full list.
				// Example: velocity 0.35 gives three entries, and index 0 is the 30315 entry,
				// which sits further down the full list, so the code is looked up by name.
				ret[4] = this.db_.getComboCode(MAGNEWConstant.APPLICATION_LFC, this.sc_.PullDownList[5].ListItem[this.sc_.PullDownList[5].Listindex]);
			}
			else
			{
				// The 4W list is the full session list, so the index maps straight to a code.
				ret[4] = this.db_.getComboCode(MAGNEWConstant.APPLICATION_LFC, this.sc_.PullDownList[5].Listindex);
			}

			return(ret);
		}

		/// <summary>
		/// after sending command
		/// </summary>
		/// <returns>return value 0:normal 1:setting error 2:error reset</returns>
		private int checkErrFlg()
		{
			// Old error set and (gs is 0 or the error cleared): read flags are reset and 2 is
			// returned. Old and new both clear: 0. Any other case: 1. Example: old set, new set,
			// gs 3 gives 1.
			int ret = 1;

			bool nwSettingErrFlg = this.db_.getSettingErrFlg();
			if(this.settingErrFlg_)
			{
				if(db_.gs == 0 || !nwSettingErrFlg)
				{
					// reset
					this.db_.resetReadFlag();
					ret = 2;
				}
			}
			if(!this.settingErrFlg_ && !nwSettingErrFlg)
			{
				// normal
				ret = 0;
			}

			// The new state becomes the baseline for the next write.
			this.settingErrFlg_ = nwSettingErrFlg;

			return(ret);
		}

		/// <summary>
		/// display message.
		/// </summary>
		/// <param name="msgFlg">message flag</param>
		private void dispMessage(int msgFlg)
		{
			if(msgFlg == 1)
			{
				string msg = "";
				// In status byte 2, bits 8 or 16 select the span message and bits 32 or 64 the
				// velocity message; the span bits are tested first. Example: status 40 has bit 8
				// set, so the span message is shown even though bit 32 is also set.
				byte status = this.db_.status[2];
				int cstm1 = 8;
				int rec1 = 16;
				int cstm2 = 32;
				int rec2 = 64;
				
				if((status & cstm1) == cstm1
					|| (status & rec1) == rec1)
				{
					// span
					msg = this.rm_.GetString("30290");
				}
				else if((status & cstm2) == cstm2
					|| (status & rec2) == rec2)
				{
					// Velocity
					msg = this.rm_.GetString("30289");
					// On 4W the velocity case uses message 30163 instead of 30289.
					if(this.db_.DeviceType == (int)MAGNEWConstant.DEVICE.TYPE_4W)
					{
						msg = this.rm_.GetString("30163");
					}
				}
				// No message is shown when none of the four bits is set.
				if(!msg.Equals(""))
				{
					CommonCommand.ErrorMessage(msg, "");
					// Commas are swapped for @ because the log line uses ", " to separate its
					// fields.
					msg = msg.Replace(",", "@");
					this.log_.write_log(this.Title, msg + ", " + this.rm_.GetString("10232"));
				}
			}
		}


		/// <summary>
		/// Represent preCheck
		/// </summary>
		/// <param name="msgNo">message No</param>
		/// <returns>0:OK 1:Cancel</returns>
		private int preCheck(int msgNo)
		{
			// The user is asked only when something differs from the snapshot. A disabled span 2
			// or gravity box, or an unselected cutoff, counts as unchanged. With no changes, 0 is
			// returned without a dialog.
			int ret = 0;
			bool val = true;
			if(this.localRange1_.Equals(this.sc_.TextBoxList[0].Value)
				&& this.localSpanUnitIndex_ == this.sc_.PullDownList[7].Listindex)
			{
				//---2006/09/25　Modified
				if(!this.sc_.TextBoxList[2].Enabled
					|| this.localRange2_.Equals(this.sc_.TextBoxList[2].Value))
				{
					if(!this.sc_.TextBoxList[4].Enabled
						|| this.localGravity_.Equals(this.sc_.TextBoxList[4].Value))
					{
						if(this.sc_.PullDownList[5].Listindex == -1
							|| this.localLowFlowCutoffIndex_ == this.sc_.PullDownList[5].Listindex)
						{
							val = false;
						}
					}
				}
			}
			if(val)
			{
				ret = this.CheckMsg(msgNo);
			}
			return(ret);
		}

		/// <summary>
		/// Represent CheckMsg
		/// </summary>
		/// <param name="msgNo">message No</param>
		/// <returns>0:OK 1:Cancel</returns>
		private int CheckMsg(int msgNo)
		{
			// msgNo 0 uses message 10165 and 1 uses message 10341; any other value shows an empty
			// question. "No" returns 1, which callers treat as cancel.
			int ret = 0;
			string msg = "";
			switch(msgNo)
			{
				case 0:
					msg = this.rm_.GetString("10165");
					break;
				case 1:
					msg = this.rm_.GetString("10341");
					break;
				default:
					break;
			}

			if(CommonCommand.QuestionMessage(msg, "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10079"));
			}
			else
			{
				ret = 1;
				this.log_.write_log(this.title_, msg + ", " + this.rm_.GetString("10080"));
			}

			return(ret);	
		}

		/// <summary>
		/// Represent log output
		/// </summary>
		private void writeLog()
		{
			// Builds one comma-separated line from the current control texts, so it must run after
			// the controls are filled.
			string val = "";
			string span1Unit = this.rm_.GetString("10212");
			//Span1速度文字列
			string span1Velocity = "";
			//下限流量カットオフ文字列
			string lowFlowCutoff = this.rm_.GetString("10212");

			//Span1単位文字列
			if(this.sc_.PullDownList[7].Listindex != -1)
			{
				// The span 1 unit text also labels span 2, matching the single unit written to the
				// instrument.
				span1Unit = this.sc_.PullDownList[7].ListItem[this.sc_.PullDownList[7].Listindex];
			}

			//Span1文字列
			val = this.sc_.LabelList[0].Value + " " + this.sc_.TextBoxList[0].Value.Trim() + " " + span1Unit;

			//Span1単位文字列
			span1Velocity = this.sc_.LabelList[15].Value;

			//最小実流速(m/s)＠純水基準1m/s時のＳｐａｎ1.1.1
			val += ", " + this.sc_.LabelList[1].Value + " " + this.sc_.LabelList[8].Value.Trim() + " " + span1Velocity;

			// Span2(4W)
			if(this.sc_.TextBoxList[2].Enabled)
			{
				//Span2文字列
				val += ", " + this.sc_.LabelList[2].Value + " " +  this.sc_.TextBoxList[2].Value.Trim() + " " + span1Unit;
			}

			// Label 10's Enabled state is tested separately from the span 2 box, though setData
			// disables both under the same condition.
			if(this.sc_.LabelList[10].Enabled)
			{
				//最小実流速(m/s)＠純水基準1m/s時のＳｐａｎ1.1.2
				val += ", " + this.sc_.LabelList[3].Value + " " + this.sc_.LabelList[10].Value.Trim() + " " +  span1Velocity;
			}

			// Gravity is logged only while editable, that is for velocity units.
			if(this.sc_.TextBoxList[4].Enabled)
			{
				// 比重値
				val += ", " + this.sc_.LabelList[4].Value + " " + this.sc_.TextBoxList[4].Value.Trim();
			}

			// 下限流量カットオフ
			if(this.sc_.PullDownList[5].Listindex != -1)
			{
				lowFlowCutoff = this.sc_.PullDownList[5].ListItem[this.sc_.PullDownList[5].Listindex];
			}
			// The cutoff entry is always appended, showing the resource 10212 text when nothing is
			// selected.
			val = val + ", " + this.sc_.LabelList[5].Value + " " + lowFlowCutoff;
			this.log_.write_log(this.Title, val);
		}

		/// <summary>
		/// update database.
		/// </summary>
		/// <param name="range1">span1</param>
		/// <param name="range2">span2</param>
		/// <param name="unit">span unit</param>
		/// <param name="sg">sg value</param>
		/// <param name="alarm_conf">output conf</param>
		private void updateDBData(byte[] range1, byte[] range2, byte unit, double sg, byte[] alarm_conf)
		{
			// Span1
			this.db_.range1 = range1;
			// Setting each read flag makes the next collectdata skip rereading that item.
			this.db_.range1_readflg = true;

			// Span2
			if(this.sc_.TextBoxList[2].Enabled)
			{
				this.db_.range2 = range2;
				this.db_.range2_readflg = true;
			}

			// Span単位
			this.db_.range_unit = unit;
			// The unit is stored as the instrument code from getUnitCode, not as the list index.
			this.db_.range_unit_readflg = true;

			// 比重
			if(this.sc_.TextBoxList[4].Enabled)
			{
				FLP flp = new FLP();
				// Gravity is stored in the database's FLP encoding, not as a double.
				this.db_.sg = flp.Double2FLP(sg);
				this.db_.sg_readflg = true;
			}

			// 出力設定
			this.db_.alarm_conf = alarm_conf;
			this.db_.alarm_conf_readflg = true;
		}

		/// <summary>
		/// Represent getLowFlowCutoffComboData
		/// </summary>
		/// <param name="velocity">velocity</param>
		/// <returns>data combo</returns>
		private string[] getLowFlowCutoffComboData(double velocity)
		{
			// Ranges include their upper bound. A higher velocity adds entries to the front of the
			// list, and every list ends with entry 30317. Example: 0.45 falls in (0.4, 0.5] and
			// yields five entries, 30313 to 30317; exactly 0.3 yields only 30317; anything above 3
			// yields all ten entries.
			string[] retVal = null;
			if(velocity <= (double)0.3)
			{
				retVal = new string[]{this.rm_.GetString("30317")};
			}
			else if(velocity > (double)0.3 && velocity <= (double)0.4)
			{
				retVal = new string[]{this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else if(velocity > (double)0.4 && velocity <= (double)0.5)
			{
				retVal = new string[]{this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else if(velocity > (double)0.5 && velocity <= (double)0.6)
			{
				retVal = new string[]{this.rm_.GetString("30312"),this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else if(velocity > (double)0.6 && velocity <= (double)0.9)
			{
				retVal = new string[]{this.rm_.GetString("30311"),this.rm_.GetString("30312"),this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else if(velocity > (double)0.9 && velocity <= (double)1)
			{
				retVal = new string[]{this.rm_.GetString("30310"),this.rm_.GetString("30311"),this.rm_.GetString("30312"),this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else if(velocity > (double)1 && velocity <= (double)3)
			{
				retVal = new string[]{this.rm_.GetString("30309"),this.rm_.GetString("30310"),this.rm_.GetString("30311"),this.rm_.GetString("30312"),this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			else
			{
				retVal = new string[]{this.rm_.GetString("30308"),this.rm_.GetString("30309"),this.rm_.GetString("30310"),this.rm_.GetString("30311"),this.rm_.GetString("30312"),this.rm_.GetString("30313"),this.rm_.GetString("30314"),this.rm_.GetString("30315"),this.rm_.GetString("30316"),this.rm_.GetString("30317")};
			}
			return(retVal);
		}

		/// <summary>
		/// get combo index
		/// </summary>
		/// <param name="val">val(name)</param>
		/// <returns>combo index</returns>
		private int getLowFlowCutoffComboIndex(string val)
		{
			// Uses an exact, case-sensitive name match and returns -1 when the name is absent,
			// which inputCheck later reports.
			int ret = -1;
			string[] strList = this.sc_.PullDownList[5].ListItem;
			for(int i=0 ; i<strList.Length ; i++)
			{
				if(strList[i].Equals(val))
				{
					ret = i;
					break;
				}
			}
			return(ret);
		}
		/// <summary>
		/// setting local data for checking the changes.
		/// </summary>
		private void setLocalDBData()
		{
			// A disabled span 2 or gravity box leaves its old snapshot value, and preCheck ignores
			// those fields while they are disabled.
			this.localRange1_ = this.sc_.TextBoxList[0].Value;
			if(this.sc_.TextBoxList[2].Enabled)
			{
				this.localRange2_ = this.sc_.TextBoxList[2].Value;
			}
			this.localSpanUnitIndex_ = this.sc_.PullDownList[7].Listindex;
			if(this.sc_.TextBoxList[4].Enabled)
			{
				this.localGravity_ = this.sc_.TextBoxList[4].Value;
			}

			// Low Flow Cut Off
			this.localLowFlowCutoffIndex_ = this.sc_.PullDownList[5].Listindex;	// 2006.09.25
		}

		/// <summary>
		/// checking sending command
		/// </summary>
		/// <returns>true:sending false:not send</returns>
		private bool inputCheck()
		{
			// Only the first missing selection is reported, unit before cutoff; numeric text is
			// not checked here but limited by the input pad ranges set in designDisplay.
			bool ret = false;

			// 2006.09.25 Modified
			string retStr = "";

			if(this.sc_.PullDownList[7].Listindex == -1)
			{
				// Span1単位
				retStr = this.rm_.GetString("30320");
			}
			else if(this.sc_.PullDownList[5].Listindex == -1)
			{
				// 下限流量カットオフ
				retStr = this.rm_.GetString("30323");
			}
			else
			{
				ret = true;
			}

			if(!ret)
			{
				CommonCommand.InformationMessage(retStr, "");
			}
			return(ret);
		}
		#endregion

	}
}
