/*
 * Shows and edits the device's vibration-damping constant as a ten-entry pull-down. setdata turns
 * the low bits of db.conf_damp into a pull-down index through the CONF_DAMP table, and
 * designDisplay builds the controls around that index. writeDamping maps the chosen index back to
 * a table value and writes it with the top bit kept. Back, refresh and the navigation buttons go
 * through preCheck, which asks for confirmation when the selection differs from the device value.
 * writeFlg decides whether that value is the index from the last setdata or one recomputed from
 * db.
 */
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// SCTDamping の概要の説明です。
	/// </summary>
	public class SCTDamping : CorrectForm
	{
		// リソースマネージャの定義
		private ResourceManager rm;
		private SCTDatabase db = null;
		private LogOut log;
		//PullDownのindex
		int pullDownIndex = 0;
		/// <summary>
		/// Index recomputed by checkChange1, used for the comparison once a write has been made.
		/// </summary>
		int pullDownIndex1 = 0;

		/// <summary>
		/// Set once writeDamping has sent a value. From then on, preCheck uses checkChange1 instead
		/// of checkChange.
		/// </summary>
		bool writeFlg = false;

		/// <summary>
		/// 
		/// </summary>
		public SCTDamping() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = Selrinia.Comm.SFCabst.LogOut.GetInstance();
		}
        
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			//詳細メニューに移動
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			return true;
		}

		private bool setdata()
		{
			db = (SCTDatabase)comStack_.db;

			// Only the low 7 bits are used for the lookup; writeDamping keeps the top bit
			// separately.
			byte display = (byte)(db.conf_damp & Selrinia.Comm.SFCabst.CommonConstants.LOW_ORDER_7_BIT);
			byte[] para = {
							  SCTConstant.CONF_DAMP_NONE,SCTConstant.CONF_DAMP_3,SCTConstant.CONF_DAMP_6,
				SCTConstant.CONF_DAMP_9,SCTConstant.CONF_DAMP_12,SCTConstant.CONF_DAMP_15,SCTConstant.CONF_DAMP_18,
				SCTConstant.CONF_DAMP_21,SCTConstant.CONF_DAMP_24,SCTConstant.CONF_DAMP_27
						  };
			//Max値が127以上と聞いたので、127でマスク実施
			//改修目的121シリーズ共通化改版
			byte display_mask = SCTConstant.CONF_DAMP_MASK;
			byte disp;
			// A value above CONF_DAMP_MASK is ANDed with it before the table lookup; smaller
			// values are used unchanged.
			if(display > display_mask)
			{
				disp = (byte)(display_mask & display);
			}
			else
			{
				disp = display;
			}
			// Linear search of the ten table values. If none matches, pullDownIndex keeps its
			// previous value (0 the first time), so an unlisted device value shows as that entry.
			for(int i = 0; i < 10; i ++)
			{
				byte para1 = para[i];
				if(disp == para1)
				{
					pullDownIndex = i;    // 0～9の添字なので、0～9を代入
					break;
				}
			}
			return false;
		}
		
		private bool collectdata1()
		{
			bool ret = false;
			db = (SCTDatabase)comStack_.db;
			// エラーの判定を行う
			ulong exist_slave;
			int comm = comStack_.Mode;
            comStack_.showProgress(SCTConstant._COL_PROGMAX1);
			bool readOk = true;
			// The block that is read depends on the communication mode. For any other mode no read
			// happens, readOk stays true and the pull-down is reset from the values already in db.
			if(comm == SCTConstant.MODE_PARAMETER)
			{
				readOk = comStack_.read_conf_damp(
					true,
					SCTConstant.ADDRESS,
					out exist_slave);
			}
			else if(comm == SCTConstant.MODE_FUNCBLOCK)
			{
				readOk = comStack_.readBasicDatabase(
					true,
					SCTConstant.ADDRESS,
					out exist_slave);
			}
			if(readOk == true)
			{
				ret = true;
				// setdata must run before the list index is assigned, since it computes
				// pullDownIndex.
				setdata();
				pullDown[8].Listindex = pullDownIndex;
			}
			comStack_.closeProgress();
			if(ret == true)
			{
				log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10237)+
				SCTConstant.STRING_SPACE + pullDown[8].ListItem[pullDownIndex] + SCTConstant.STRING_SPACE +
				rm.GetString(SCTConstant.CAPTION_10238));

			}
			return ret;
		}
		/// <summary>
		/// Writes the 7-bit damping value to the log as a decimal number.
		/// </summary>
		private void DataSet()
		{
			db = (SCTDatabase)comStack_.db;
			byte display = (byte)(db.conf_damp & Selrinia.Comm.SFCabst.CommonConstants.LOW_ORDER_7_BIT);
			log.write_log(Title,display.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{
			// setdata runs first so pullDownIndex is ready when the pull-down is created below.
			setdata();
			title_ = rm.GetString(SCTConstant.CAPTION_10058);
			label[9] = new ColControl(rm.GetString(SCTConstant.CAPTION_10237), "", 
				ColControl.NORMAL, ColControl.VISIBLE, ColControl.LEFT, null);
			// Entry i of this list belongs to entry i of the CONF_DAMP table in setdata; for
			// example, index 1 is "0.16" and CONF_DAMP_3.
			string[] colpulldown1 = {"0","0.16","0.32","0.48","1","2","4",
										"8","16","32"};
			pullDown[8] = new ColControl("", "",
				ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, colpulldown1);
			pullDown[8].Listindex = pullDownIndex;
			label[18] = new ColControl(rm.GetString(SCTConstant.CAPTION_10238), 
				"",ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, null);
			commandButton[0] = new ColControl(rm.GetString(SCTConstant.CAPTION_10038), "",
				ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, null);
			commandButton[1] = new ColControl(rm.GetString(SCTConstant.CAPTION_10039),"" ,
				ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, null);
			commandButton[2] = new ColControl(rm.GetString(SCTConstant.CAPTION_10040),"" ,
				ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, null);
			commandButton[3] = new ColControl(rm.GetString(SCTConstant.CAPTION_10041), "",
				ColControl.PULLDOWN, ColControl.VISIBLE,ColControl.LEFT, null);
			log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10237)+
				SCTConstant.STRING_SPACE + pullDown[8].ListItem[pullDownIndex] 
				+ SCTConstant.STRING_SPACE + rm.GetString(SCTConstant.CAPTION_10238));

			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnMenu_Click(int index)
		{
			/** 上でやってくれるらしい */
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}


		/// <summary>
		///
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int btnCommand_Click(int index)
		{
			int ret = SCTConstant.RESULT_NONE; //処理依頼なし
			switch (index)
			{
				case 1: // "戻る"
					// Back and refresh go ahead only when preCheck returns 0. Otherwise nothing
					// happens and ret stays RESULT_NONE.
					if(preCheck(0) == 0)
					{
						prevMenu();
						ret = SCTConstant.RESULT_SHOW;
					}
					break;
				case 2: // "最新表示"
					if(preCheck(1) == 0)
					{
						collectdata1();
					}
					break;

			// Writes without a change check; the confirmation dialog is inside writeDamping.
			case 3: //  残留変更
				//残留データを書き込む
                writeDamping();
				break;

			case 4: //  不揮発メモリに保存
				nonVol();
				break;
			}
			return ret;
		}


		private bool checkChange()
		{
			bool ret = true;
			// True when the current selection differs from the index loaded by the last setdata.
			int after = pullDown[8].Listindex;
			if(after == pullDownIndex)
			{
				ret = false;
			}
			return ret;

		}


		private bool checkChange1()
		{
			bool ret = true;
			db = (SCTDatabase)comStack_.db;
			// Recomputes the index from db.conf_damp without the CONF_DAMP_MASK step that setdata
			// applies. If no entry matches, pullDownIndex1 keeps its previous value.
			byte display = (byte)(db.conf_damp & Selrinia.Comm.SFCabst.CommonConstants.LOW_ORDER_7_BIT);
			byte[] para = {
							  SCTConstant.CONF_DAMP_NONE,SCTConstant.CONF_DAMP_3,SCTConstant.CONF_DAMP_6,SCTConstant.CONF_DAMP_9,SCTConstant.CONF_DAMP_12,
							  SCTConstant.CONF_DAMP_15,SCTConstant.CONF_DAMP_18,SCTConstant.CONF_DAMP_21,SCTConstant.CONF_DAMP_24,
							  SCTConstant.CONF_DAMP_27
						  };
			byte disp =display;
			int i;
			for(i = 0; i < 10; i ++)
			{
				byte para1 = para[i];
				if(disp == para1)
				{
					pullDownIndex1 = i;
					break;
				}
			}
			int after = pullDown[8].Listindex;
			if(after == pullDownIndex1)
			{
				ret = false;
			}
			return ret;

		}

		/// <summary>
		///
		/// </summary>
		/// <returns></returns>
		public override int selectChange()
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし

		}
		/// <summary>
		/// 再振動フィルタノ値を選択し、書込みを行う
		/// </summary>
		private void writeDamping()
		{
            // Nothing is written unless the user answers Yes, and both answers are logged.
            if (CommonCommand.QuestionMessage(rm.GetString(SCTConstant.CAPTION_10078),
			CommonConstants.BLANK,
			MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10078)+
					SCTConstant.STRING_WRITELOG_COMMA+rm.GetString(SCTConstant.CAPTION_10079));
				comStack_.showProgress(SCTConstant._COL_PROGMAX1);
				//世録信データ
				ulong exist_slave;
				// Index chosen in the pull-down, 0 to 9 for the ten entries.
				int select_num = pullDown[8].Listindex;
				//ｿﾌﾄｳｪｱﾌﾞﾛｯｸ②の振動フィルタ定数選択(B11,B12,B13)とビットを取得し直す。
				db = (SCTDatabase)comStack_.db;
				byte tmp = 0;
				// Keeps only the top bit of the current device byte, so the write replaces the
				// damping value alone.
				byte bit = (byte)(db.conf_damp & SCTConstant.BIT_MSB);
				//振動フィルタ定数の設定を行う
				byte damp;
				// An index that matches none of the ten cases leaves tmp at 0, so only the kept
				// top bit is sent.
				switch (select_num)
				{
					case SCTConstant.CONF_DAMP_ARRAY_0:
						tmp = SCTConstant.CONF_DAMP_NONE;    // 0秒
						break;
					case SCTConstant.CONF_DAMP_ARRAY_1:
						tmp = SCTConstant.CONF_DAMP_3;    // 0.16秒
						break;
					case SCTConstant.CONF_DAMP_ARRAY_2:
						tmp = SCTConstant.CONF_DAMP_6;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_3:
						tmp = SCTConstant.CONF_DAMP_9;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_4:
						tmp = SCTConstant.CONF_DAMP_12;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_5:
						tmp = SCTConstant.CONF_DAMP_15;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_6:
						tmp = SCTConstant.CONF_DAMP_18;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_7:
						tmp = SCTConstant.CONF_DAMP_21;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_8:
						tmp = SCTConstant.CONF_DAMP_24;
						break;
					case SCTConstant.CONF_DAMP_ARRAY_9:
						tmp = SCTConstant.CONF_DAMP_27;
						break;
					default:
						break;
				}
				// For example, with the top bit clear and the "0.16" entry selected, damp equals
				// CONF_DAMP_3. With the top bit set, BIT_MSB is added to it.
				damp = (byte)(bit + tmp);
                // writeFlg is set even when the device refused the write; the change is logged
                // only when it was written (comm_exec reports a failure).
                bool written = comStack_.write_conf_damping(SCTConstant.ADDRESS, damp, out exist_slave);
				writeFlg = true;
				comStack_.closeProgress();
				if (written)
				{
					log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10237)+
						SCTConstant.STRING_SPACE + pullDown[8].ListItem[select_num] + SCTConstant.STRING_SPACE +
						rm.GetString(SCTConstant.CAPTION_10238));
				}
			}
			else
			{
				log.write_log(Title,rm.GetString(SCTConstant.CAPTION_10078)+
					SCTConstant.STRING_WRITELOG_COMMA+rm.GetString(SCTConstant.CAPTION_10080));
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public override void dispManual()
		{
			string filePath = getFilePath(SCTConstant.DEVICE_SCT);
			manualShow(filePath, SCTConstant.MANUAL_DAMPING);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			return SCTConstant.RESULT_NONE; //処理依頼なし
		}


		private int preCheck(int msgNo)
		{
			int ret = SCTConstant.RESULT_NONE; 
			// After a write, the comparison uses the index recomputed from db.conf_damp; before
			// any write, it uses the index from setdata. With no change, RESULT_NONE is returned
			// without asking.
			if(writeFlg == true)
			{
				if(checkChange1())
				{
					return CheckMsg(msgNo);
				}
			}
			else
			{

				if(checkChange())
				{
					ret = CheckMsg(msgNo);
				}
			}
			return ret;
		}
		/// <summary>
		/// msgNo 0 is used before leaving the screen and 1 before a refresh, and it picks the
		/// question text. Yes is logged and returns RESULT_NONE so the action goes ahead; No is
		/// logged and returns RESULT_SHOW.
		/// </summary>
		private int CheckMsg(int msgNo)
		{
			int ret = SCTConstant.RESULT_NONE; 
				string outstr = "";


			switch (msgNo)
			{
				case 0:
					outstr = rm.GetString(SCTConstant.CAPTION_10165);
					break;
				case 1:
					outstr = rm.GetString(SCTConstant.CAPTION_10341);
					break;
			}
			if (CommonCommand.QuestionMessage(outstr,
				CommonConstants.BLANK, 
				MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				log.write_log(title_,outstr+
					SCTConstant.STRING_WRITELOG_COMMA + rm.GetString(SCTConstant.CAPTION_10079));
			}
			else
			{
				ret = SCTConstant.RESULT_SHOW;
				log.write_log(title_,outstr+
					SCTConstant.STRING_WRITELOG_COMMA + rm.GetString(SCTConstant.CAPTION_10080));
			}
			return ret;
		}
		#region Methods
		/// <summary>
		///
		/// </summary>
		public override int btnHome_Click(int index)
		{
			// Home, Setting, Summary and View all run the same check as Back with message 0 and
			// return its result directly.
			int ret = SCTConstant.RESULT_NONE; 
			ret = preCheck(0);
			return ret;
		}
		/// <summary>
		///
		/// </summary>
		public override int btnSetting_Click(int index)
		{
			int ret = SCTConstant.RESULT_NONE; 
			ret = preCheck(0);
			return ret;
		}
		/// <summary>
		///
		/// </summary>
		public override int btnSummary_Click(int index)
		{
			int ret = SCTConstant.RESULT_NONE; 
			ret = preCheck(0);
			return ret;
		}
		/// <summary>
		///
		/// </summary>
		public override int btnView_Click(int index)
		{
			int ret = SCTConstant.RESULT_NONE; 
			ret = preCheck(0);
			return ret;
		}
		#endregion
    }
}
