/*
 * Builds and runs a two-page settings screen that holds sixteen input and output value pairs. It
 * moves those values between a device, through AVPCommunication, and the cnv_in and cnv_out arrays
 * cached in AVPDatabase. designDisplay lays out both pages. collectdata, collectdata2 and
 * collectdata3 read or write all sixteen pairs and then call DataSet, which copies the cached
 * arrays into the text boxes: page 0 takes entries 0 to 7 and page 1 takes entries 8 to 15. Button
 * handlers first store screenControl, the current page's controls, back into alScreenObject so
 * that inputChk, collectdata3 and DataSet, which read both pages from that list, see the latest
 * edits. inputChk compares the boxes with the cache and asks for confirmation when they differ,
 * and a graph mode swaps which controls of the current page are visible.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.Datalink.SFNComm;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// 流量特性設定画面
	/// </summary>
	public class AVPSetFlow : AVPSetFlowForm
	{
		/// <summary>
		/// Takes the ResourceManager stored in the application under
		/// Constant.APPLICATION_DEVICE_RESMNG; every caption, prompt and log text on this screen is
		/// looked up through rm, so it must be set before designDisplay runs.
		/// </summary>
		public AVPSetFlow() : base()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
		}

		/// <summary>
		/// 画面情報を設定する
		/// </summary>
		/// <returns></returns>
		public override bool designDisplay()
		{

			title_ = rm.GetString("10452"); //「流量特性設定」

			db = (AVPDatabase)comStack_.db;

			// alPage ends up with exactly two ScreenControl objects, at index 0 and index 1;
			// DataSet, inputChk, collectdata3 and screen_write_log all read both indices directly,
			// so adding or removing a page means changing each of them.
			ArrayList alPage = new ArrayList();

			AVPForm.ScreenControl scr1 = GetInstance();
			// On each page LabelList[i] and TextBoxList[i] are treated as a pair by
			// screen_write_log for i from 0 to 15, so labels 8 to 15, all built from resource
			// 10484, are the ones logged beside the second half of the text boxes.
			scr1.LabelList[0] = new AVPForm.ColControl(true,true,0,rm.GetString("10468"),0,null,false,"0","","","","",0);		//0% 出力
			scr1.LabelList[1] = new AVPForm.ColControl(true,true,0,rm.GetString("10469"),0,null,false,"0","","","","",0);		//15% 出力
			scr1.LabelList[2] = new AVPForm.ColControl(true,true,0,rm.GetString("10470"),0,null,false,"0","","","","",0);		//30% 出力
			scr1.LabelList[3] = new AVPForm.ColControl(true,true,0,rm.GetString("10471"),0,null,false,"0","","","","",0);		//45% 出力
			scr1.LabelList[4] = new AVPForm.ColControl(true,true,0,rm.GetString("10472"),0,null,false,"0","","","","",0);		//55% 出力
			scr1.LabelList[5] = new AVPForm.ColControl(true,true,0,rm.GetString("10473"),0,null,false,"0","","","","",0);		//70% 出力
			scr1.LabelList[6] = new AVPForm.ColControl(true,true,0,rm.GetString("10474"),0,null,false,"0","","","","",0);		//85% 出力
			scr1.LabelList[7] = new AVPForm.ColControl(true,true,0,rm.GetString("10475"),0,null,false,"0","","","","",0);		//100% 出力
			scr1.LabelList[8] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);		//%
			scr1.LabelList[9] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);		//%
			scr1.LabelList[10] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr1.LabelList[11] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr1.LabelList[12] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr1.LabelList[13] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr1.LabelList[14] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr1.LabelList[15] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			// Labels 16 to 27 and CmdButtonList[0] are the controls that setShowGraph turns on and
			// setHideGraph turns off; here they are exactly the ones built with false as the first
			// argument, while the other labels and command buttons get true.
			scr1.LabelList[16] = new AVPForm.ColControl(false,true,0,rm.GetString("10543"),0,null,false,"0","","","","",0);						// 0%
			scr1.LabelList[17] = new AVPForm.ColControl(false,true,0,rm.GetString("10544"),0,null,false,"0","","","","",0);						// 15%
			scr1.LabelList[18] = new AVPForm.ColControl(false,true,0,rm.GetString("10545"),0,null,false,"0","","","","",0);						// 30%
			scr1.LabelList[19] = new AVPForm.ColControl(false,true,0,rm.GetString("10546"),0,null,false,"0","","","","",0);						// 45%
			scr1.LabelList[20] = new AVPForm.ColControl(false,true,0,rm.GetString("10547"),0,null,false,"0","","","","",0);						// 55%
			scr1.LabelList[21] = new AVPForm.ColControl(false,true,0,rm.GetString("10548"),0,null,false,"0","","","","",0);						// 70%
			scr1.LabelList[22] = new AVPForm.ColControl(false,true,2,rm.GetString("10543"),0,null,false,"0","","","","",0);						// 0%
			scr1.LabelList[23] = new AVPForm.ColControl(false,true,2,rm.GetString("10544"),0,null,false,"0","","","","",0);						// 15%
			scr1.LabelList[24] = new AVPForm.ColControl(false,true,2,rm.GetString("10545"),0,null,false,"0","","","","",0);						// 30%
			scr1.LabelList[25] = new AVPForm.ColControl(false,true,2,rm.GetString("10546"),0,null,false,"0","","","","",0);						// 45%
			scr1.LabelList[26] = new AVPForm.ColControl(false,true,2,rm.GetString("10547"),0,null,false,"0","","","","",0);						// 55%
			scr1.LabelList[27] = new AVPForm.ColControl(false,true,2,rm.GetString("10549"),0,null,false,"0","","","","",0);						// 70%

			// DataSet fills boxes 0 to 7 of this page from cnv_in entries 0 to 7 and boxes 8 to 15
			// from cnv_out entries 0 to 7; every box gets the same "4", "-19999" and "19999"
			// arguments and differs only in its resource string.
			scr1.TextBoxList[0] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10485"),"-19999","19999","",0);				//0% 出力
			scr1.TextBoxList[1] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10486"),"-19999","19999","",0);				//15% 出力
			scr1.TextBoxList[2] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10487"),"-19999","19999","",0);				//30% 出力
			scr1.TextBoxList[3] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10488"),"-19999","19999","",0);				//45% 出力
			scr1.TextBoxList[4] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10489"),"-19999","19999","",0);				//55% 出力
			scr1.TextBoxList[5] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10490"),"-19999","19999","",0);				//70% 出力
			scr1.TextBoxList[6] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10491"),"-19999","19999","",0);				//85% 出力
			scr1.TextBoxList[7] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10492"),"-19999","19999","",0);				//100% 出力
			scr1.TextBoxList[8] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10501"),"-19999","19999","",0);				//0% 出力
			scr1.TextBoxList[9] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10502"),"-19999","19999","",0);				//15% 出力
			scr1.TextBoxList[10] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10503"),"-19999","19999","",0);				//30% 出力
			scr1.TextBoxList[11] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10504"),"-19999","19999","",0);				//45% 出力
			scr1.TextBoxList[12] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10505"),"-19999","19999","",0);				//55% 出力
			scr1.TextBoxList[13] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10506"),"-19999","19999","",0);				//70% 出力
			scr1.TextBoxList[14] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10507"),"-19999","19999","",0);				//85% 出力
			scr1.TextBoxList[15] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10508"),"-19999","19999","",0);				//100% 出力

			// By the captions in these comments, btnMenu_Click cases 1, 2 and 3 match ButtonList
			// entries 0, 1 and 2; the two pages differ here only in the resource string of entry
			// 0.
			scr1.ButtonList[0] = new AVPForm.ColControl(true,true,0,rm.GetString("10464"),0,null,false,"0","","","","",0);			// 入力は読取、出力特性データ反映
			scr1.ButtonList[1] = new AVPForm.ColControl(true,true,0,rm.GetString("10465"),0,null,false,"0","","","","",0);			// ログ取得
			scr1.ButtonList[2] = new AVPForm.ColControl(true,true,0,rm.GetString("10466"),0,null,false,"0","","","","",0);			// グラフ表示

			// By their captions, btnCommand_Click cases 1 to 4 match CmdButtonList entries 0 to 3;
			// entry 0 is the back command, which is shown only in graph mode.
			scr1.CmdButtonList[0] = new AVPForm.ColControl(false,true,1,rm.GetString("10038"),0,null,false,"0","","","","",0);		//戻る
			scr1.CmdButtonList[1] = new AVPForm.ColControl(true,true,1,rm.GetString("10039"),0,null,false,"0","","","","",0);		//読取
			scr1.CmdButtonList[2] = new AVPForm.ColControl(true,true,1,rm.GetString("10040"),0,null,false,"0","","","","",0);		//送信
			scr1.CmdButtonList[3] = new AVPForm.ColControl(true,true,1,rm.GetString("10041"),0,null,false,"0","","","","",0);		//不揮発性メモリへ格納
			alPage.Add(scr1);

			// Page 1 repeats page 0's layout with its own resource strings for the point labels
			// and text boxes; its boxes hold cnv_in and cnv_out entries 8 to 15.
			AVPForm.ScreenControl scr2 = GetInstance();
			scr2.LabelList[0] = new AVPForm.ColControl(true,true,0,rm.GetString("10476"),0,null,false,"0","","","","",0);		//0% 出力
			scr2.LabelList[1] = new AVPForm.ColControl(true,true,0,rm.GetString("10477"),0,null,false,"0","","","","",0);		//15% 出力
			scr2.LabelList[2] = new AVPForm.ColControl(true,true,0,rm.GetString("10478"),0,null,false,"0","","","","",0);		//30% 出力
			scr2.LabelList[3] = new AVPForm.ColControl(true,true,0,rm.GetString("10479"),0,null,false,"0","","","","",0);		//45% 出力
			scr2.LabelList[4] = new AVPForm.ColControl(true,true,0,rm.GetString("10480"),0,null,false,"0","","","","",0);		//55% 出力
			scr2.LabelList[5] = new AVPForm.ColControl(true,true,0,rm.GetString("10481"),0,null,false,"0","","","","",0);		//70% 出力
			scr2.LabelList[6] = new AVPForm.ColControl(true,true,0,rm.GetString("10482"),0,null,false,"0","","","","",0);		//85% 出力
			scr2.LabelList[7] = new AVPForm.ColControl(true,true,0,rm.GetString("10483"),0,null,false,"0","","","","",0);		//100% 出力
			scr2.LabelList[8] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);		//%
			scr2.LabelList[9] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);		//%
			scr2.LabelList[10] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[11] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[12] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[13] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[14] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[15] = new AVPForm.ColControl(true,true,2,rm.GetString("10484"),0,null,false,"0","","","","",0);	//%
			scr2.LabelList[16] = new AVPForm.ColControl(false,true,0,rm.GetString("10543"),0,null,false,"0","","","","",0);						// 0%
			scr2.LabelList[17] = new AVPForm.ColControl(false,true,0,rm.GetString("10544"),0,null,false,"0","","","","",0);						// 15%
			scr2.LabelList[18] = new AVPForm.ColControl(false,true,0,rm.GetString("10545"),0,null,false,"0","","","","",0);						// 30%
			scr2.LabelList[19] = new AVPForm.ColControl(false,true,0,rm.GetString("10546"),0,null,false,"0","","","","",0);						// 45%
			scr2.LabelList[20] = new AVPForm.ColControl(false,true,0,rm.GetString("10547"),0,null,false,"0","","","","",0);						// 55%
			scr2.LabelList[21] = new AVPForm.ColControl(false,true,0,rm.GetString("10548"),0,null,false,"0","","","","",0);						// 70%
			scr2.LabelList[22] = new AVPForm.ColControl(false,true,2,rm.GetString("10543"),0,null,false,"0","","","","",0);						// 0%
			scr2.LabelList[23] = new AVPForm.ColControl(false,true,2,rm.GetString("10544"),0,null,false,"0","","","","",0);						// 15%
			scr2.LabelList[24] = new AVPForm.ColControl(false,true,2,rm.GetString("10545"),0,null,false,"0","","","","",0);						// 30%
			scr2.LabelList[25] = new AVPForm.ColControl(false,true,2,rm.GetString("10546"),0,null,false,"0","","","","",0);						// 45%
			scr2.LabelList[26] = new AVPForm.ColControl(false,true,2,rm.GetString("10547"),0,null,false,"0","","","","",0);						// 55%
			scr2.LabelList[27] = new AVPForm.ColControl(false,true,2,rm.GetString("10549"),0,null,false,"0","","","","",0);						// 70%
			scr2.TextBoxList[0] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10493"),"-19999","19999","",0);				//0% 出力
			scr2.TextBoxList[1] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10494"),"-19999","19999","",0);				//15% 出力
			scr2.TextBoxList[2] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10495"),"-19999","19999","",0);				//30% 出力
			scr2.TextBoxList[3] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10496"),"-19999","19999","",0);				//45% 出力
			scr2.TextBoxList[4] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10497"),"-19999","19999","",0);				//55% 出力
			scr2.TextBoxList[5] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10498"),"-19999","19999","",0);				//70% 出力
			scr2.TextBoxList[6] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10499"),"-19999","19999","",0);				//85% 出力
			scr2.TextBoxList[7] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10500"),"-19999","19999","",0);				//100% 出力
			scr2.TextBoxList[8] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10509"),"-19999","19999","",0);				//0% 出力
			scr2.TextBoxList[9] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10510"),"-19999","19999","",0);				//15% 出力
			scr2.TextBoxList[10] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10511"),"-19999","19999","",0);				//30% 出力
			scr2.TextBoxList[11] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10512"),"-19999","19999","",0);				//45% 出力
			scr2.TextBoxList[12] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10513"),"-19999","19999","",0);				//55% 出力
			scr2.TextBoxList[13] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10514"),"-19999","19999","",0);				//70% 出力
			scr2.TextBoxList[14] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10515"),"-19999","19999","",0);				//85% 出力
			scr2.TextBoxList[15] = new AVPForm.ColControl(true,true,0,"",0,null,true,"4",rm.GetString("10516"),"-19999","19999","",0);				//100% 出力

			scr2.ButtonList[0] = new AVPForm.ColControl(true,true,0,rm.GetString("10467"),0,null,false,"0","","","","",0);			// 入力0～50%が逆比例特性
			scr2.ButtonList[1] = new AVPForm.ColControl(true,true,0,rm.GetString("10465"),0,null,false,"0","","","","",0);			// ログ取得
			scr2.ButtonList[2] = new AVPForm.ColControl(true,true,0,rm.GetString("10466"),0,null,false,"0","","","","",0);			// グラフ表示

			scr2.CmdButtonList[0] = new AVPForm.ColControl(false,true,1,rm.GetString("10038"),0,null,false,"0","","","","",0);		//戻る
			scr2.CmdButtonList[1] = new AVPForm.ColControl(true,true,1,rm.GetString("10039"),0,null,false,"0","","","","",0);		//読取
			scr2.CmdButtonList[2] = new AVPForm.ColControl(true,true,1,rm.GetString("10040"),0,null,false,"0","","","","",0);		//送信
			scr2.CmdButtonList[3] = new AVPForm.ColControl(true,true,1,rm.GetString("10041"),0,null,false,"0","","","","",0);		//不揮発性メモリへ格納
			alPage.Add(scr2);

			alScreenObject = alPage;

			// The screen always opens on page 0, and screenControl is the entry taken from
			// alScreenObject; handlers write it back before anything reads the list again.
			page = 0;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];

			return false;
		}

		/// <summary>
		/// 表示データを通信より収集する
		/// </summary>
		/// <returns></returns>
		public override bool collectdata()
		{
			// Device reads happen only when chkRead finds a missing or blank cached entry;
			// otherwise the cached arrays go straight to the screen and true is returned. If both
			// arrays are empty, chkRead has nothing to check and returns true, so DataSet runs and
			// changes no text box.
			bool blRetc = false;
			ulong addr;

			com = (AVPCommunication)base.comStack_;
			db = (AVPDatabase)base.ComStack.db;

			// chkRead also replaces each null or blank entry with a new FLP while checking, so
			// neither array holds a null when the reads start.
			if(!chkRead()){
				com.showProgress(16);
				// The && chain stops at the first read that returns false and leaves the later
				// blocks unread; addr is overwritten by each call and not used afterwards.
				// closeProgress runs whether the chain finished or stopped early.
				if(com.read_user_flow_data0(true,1,out addr) && com.read_user_flow_data1(true,1,out addr) &&
					com.read_user_flow_data2(true,1,out addr) && com.read_user_flow_data3(true,1,out addr) &&
					com.read_user_flow_data4(true,1,out addr) && com.read_user_flow_data5(true,1,out addr) &&
					com.read_user_flow_data6(true,1,out addr) && com.read_user_flow_data7(true,1,out addr) &&
					com.read_user_flow_data8(true,1,out addr) && com.read_user_flow_data9(true,1,out addr) &&
					com.read_user_flow_data10(true,1,out addr) && com.read_user_flow_data11(true,1,out addr) &&
					com.read_user_flow_data12(true,1,out addr) && com.read_user_flow_data13(true,1,out addr) &&
					com.read_user_flow_data14(true,1,out addr) && com.read_user_flow_data15(true,1,out addr)){
					blRetc = true;
				}
				com.closeProgress();

				if(blRetc){
					DataSet();
				}else{
					// After a failed read both arrays become fresh 16-slot arrays of null entries
					// and any partly read values are dropped. The text boxes keep their previous
					// contents, inputChk skips the null entries so they raise no prompt, and the
					// next collectdata call finds them in chkRead and reads again.
					db.cnv_in = new FLP[16];
					db.cnv_out = new FLP[16];
					blRetc = false;
				}
			}else{
				DataSet();
				blRetc = true;
			}
			return blRetc;
		}


		/// <summary>
		/// 表示データを通信より収集する
		/// </summary>
		/// <returns></returns>
		public bool collectdata2()
		{
			// Unlike collectdata, this reads all sixteen blocks regardless of what is cached. On
			// failure the arrays are not replaced and DataSet is not called, so the boxes keep
			// whatever the user had in them.
			bool blRetc = false;
			ulong addr;

			com = (AVPCommunication)base.comStack_;
			db = (AVPDatabase)base.ComStack.db;

			com.showProgress(16);
			if(com.read_user_flow_data0(true,1,out addr) && com.read_user_flow_data1(true,1,out addr) &&
				com.read_user_flow_data2(true,1,out addr) && com.read_user_flow_data3(true,1,out addr) &&
				com.read_user_flow_data4(true,1,out addr) && com.read_user_flow_data5(true,1,out addr) &&
				com.read_user_flow_data6(true,1,out addr) && com.read_user_flow_data7(true,1,out addr) &&
				com.read_user_flow_data8(true,1,out addr) && com.read_user_flow_data9(true,1,out addr) &&
				com.read_user_flow_data10(true,1,out addr) && com.read_user_flow_data11(true,1,out addr) &&
				com.read_user_flow_data12(true,1,out addr) && com.read_user_flow_data13(true,1,out addr) &&
				com.read_user_flow_data14(true,1,out addr) && com.read_user_flow_data15(true,1,out addr)){
				blRetc = true;
			}	
			com.closeProgress();

			if(blRetc)		DataSet();

			return blRetc;
		}


		/// <summary>
		/// 読み込みデータを送信する
		/// </summary>
		/// <returns></returns>
		public bool collectdata3()
		{
			bool blRetc = false;
			ulong addr;

			AVPForm.ScreenControl scr1 = (AVPForm.ScreenControl)alScreenObject[0];
			AVPForm.ScreenControl scr2 = (AVPForm.ScreenControl)alScreenObject[1];
			ArrayList alData1 = new ArrayList();
			ArrayList alData2 = new ArrayList();
			// Gathers values in the same order DataSet stores them. alData1 holds the sixteen
			// input values, page 0 boxes 0 to 7 followed by page 1 boxes 0 to 7, and alData2 holds
			// the output values from boxes 8 to 15 of each page, so alData1[i] and alData2[i] form
			// the pair for block i.
			for(int i=0; i < scr1.TextBoxList.Length; i++){
				if(i < 8){
					alData1.Add(scr1.TextBoxList[i].Value);
				}else{
					alData2.Add(scr1.TextBoxList[i].Value);
				}
			}
			for(int i=0; i < scr2.TextBoxList.Length; i++){
				if(i < 8){
					alData1.Add(scr2.TextBoxList[i].Value);
				}else{
					alData2.Add(scr2.TextBoxList[i].Value);
				}
			}

			com = (AVPCommunication)base.comStack_;
			db = (AVPDatabase)base.ComStack.db;

			// The positioner configuration write comes first, reusing the cached p_a_action,
			// valve_chara and control_conf with 3 as its third argument; the sixteen pair writes
			// follow in order only if it succeeds, and the chain stops at the first failure.
			com.showProgress(17);
			if(com.write_positioner_conf(1, db.p_a_action, 3, db.valve_chara, db.control_conf ,out addr) &&
				com.write_user_flow_data0(1, Convert.ToDouble(alData1[0])/100, Convert.ToDouble(alData2[0])/100, out addr) &&
				com.write_user_flow_data1(1, Convert.ToDouble(alData1[1])/100, Convert.ToDouble(alData2[1])/100, out addr) &&
				com.write_user_flow_data2(1, Convert.ToDouble(alData1[2])/100, Convert.ToDouble(alData2[2])/100, out addr) &&
				com.write_user_flow_data3(1, Convert.ToDouble(alData1[3])/100, Convert.ToDouble(alData2[3])/100, out addr) &&
				com.write_user_flow_data4(1, Convert.ToDouble(alData1[4])/100, Convert.ToDouble(alData2[4])/100, out addr) &&
				com.write_user_flow_data5(1, Convert.ToDouble(alData1[5])/100, Convert.ToDouble(alData2[5])/100, out addr) &&
				com.write_user_flow_data6(1, Convert.ToDouble(alData1[6])/100, Convert.ToDouble(alData2[6])/100, out addr) &&
				com.write_user_flow_data7(1, Convert.ToDouble(alData1[7])/100, Convert.ToDouble(alData2[7])/100, out addr) &&
				com.write_user_flow_data8(1, Convert.ToDouble(alData1[8])/100, Convert.ToDouble(alData2[8])/100, out addr) &&
				com.write_user_flow_data9(1, Convert.ToDouble(alData1[9])/100, Convert.ToDouble(alData2[9])/100, out addr) &&
				com.write_user_flow_data10(1, Convert.ToDouble(alData1[10])/100, Convert.ToDouble(alData2[10])/100, out addr) &&
				com.write_user_flow_data11(1, Convert.ToDouble(alData1[11])/100, Convert.ToDouble(alData2[11])/100, out addr) &&
				com.write_user_flow_data12(1, Convert.ToDouble(alData1[12])/100, Convert.ToDouble(alData2[12])/100, out addr) &&
				com.write_user_flow_data13(1, Convert.ToDouble(alData1[13])/100, Convert.ToDouble(alData2[13])/100, out addr) &&
				com.write_user_flow_data14(1, Convert.ToDouble(alData1[14])/100, Convert.ToDouble(alData2[14])/100, out addr) &&
				com.write_user_flow_data15(1, Convert.ToDouble(alData1[15])/100, Convert.ToDouble(alData2[15])/100, out addr))
					blRetc = true;
			com.closeProgress();
		
			// On success the boxes are refilled from db.cnv_in and db.cnv_out, whatever those hold
			// after the writes, and the refilled values are logged.
			if(blRetc)		DataSet();

			return blRetc;
		}


		/// <summary>
		/// 画面遷移前に表示情報を設定する
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// 画面遷移後に、画像及びカーソルを設定する
		/// </summary>
		/// <param name="index">アクティブなボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int selectChange(int index)
		{

			return 0;
		}

		/// <summary>
		/// HomeScreen ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnHome_Click(int index)
		{
			// Storing screenControl first lets inputChk see the current page's edits. A return of
			// 1 means the user declined to leave with changed values, and 0 means nothing changed
			// or the user confirmed. The Summary, Setting and View handlers below take the same
			// steps.
			alScreenObject[page] = screenControl;
			return inputChk(0);
		}

		/// <summary>
		/// サマリ ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnSummary_Click(int index)
		{
			alScreenObject[page] = screenControl;
			return inputChk(0);
		}

		/// <summary>
		/// 各設定 ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnSetting_Click(int index)
		{
			alScreenObject[page] = screenControl;
			return inputChk(0);
		}

		/// <summary>
		/// 各表示 ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnView_Click(int index)
		{
			alScreenObject[page] = screenControl;
			return inputChk(0);
		}

		/// <summary>
		/// 共通メニュー ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnMenu_Click(int index)
		{
			switch(index)
			{
				case 1:		//「入力0~50%反転」ボタン押下
					// Saves the current page before toggling page between 0 and 1, its only
					// values, and then loads the other page into screenControl.
					alScreenObject[page] = screenControl;
					if(page == 0)		page = 1;
					else if(page == 1)	page = 0;

					screenControl = (AVPForm.ScreenControl)alScreenObject[page];
					break;

				case 2:		//「ログ表示」ボタン押下
					alScreenObject[page] = screenControl;
					// Navigation to the log display happens only when inputChk returns 0;
					// displayFlow records the next forms in the session, and the method returns 6
					// instead of 0. If the user declines, it falls through and returns 0 with no
					// session change.
					if(inputChk(0) == 0){
						displayFlow();

						return 6;
					}
					break;

				case 3:		//「グラフ表示」ボタン押下
					alScreenObject[page] = screenControl;
					// privateEvent is set here before the current page switches to graph mode and
					// is cleared again by the back command in btnCommand_Click; only
					// screenControl's controls change, not the other page's.
					privateEvent = true;
					setShowGraph();
					break;
			}

			return 0;
		}

		/// <summary>
		/// コマンドボタン ボタン押下
		/// </summary>
		/// <param name="index">ボタンのインデックス</param>
		/// <returns>0:正常終了 1:終了</returns>
		public override int btnCommand_Click(int index)
		{
			switch(index) {
				case 1:		// 「戻る」押下
					privateEvent = false;
					setHideGraph();
					break;
				case 2:		// 「読取」ボタン押下
					alScreenObject[page] = screenControl;
					// Reading is guarded by inputChk(1), which asks before changed boxes are
					// overwritten; collectdata2's result is not used here, so a failed read leaves
					// the boxes as they were.
					if(inputChk(1) == 0){
						collectdata2();
					}
					break;
				case 3:		// 「送信」ボタン押下
					// The current page is stored first because collectdata3 reads the text boxes
					// of both pages from alScreenObject.
					alScreenObject[page] = screenControl;
					sendData();
					break;
				case 4:		// 「不揮発性メモリへ格納」
					nonVol();
					break;
			}
			return 0;
		}

		/// <summary>
		/// 「送信」ボタン押下
		/// </summary>
		private void sendData()
		{
			// Both answers are logged as the prompt text followed by resource 10079 for yes or
			// 10080 for no, the same pattern inputChk uses. Only yes calls collectdata3, and the
			// method ends the same way whatever collectdata3 returns.
			if (CommonCommand.QuestionMessage(rm.GetString("10205"),"",MessageBoxDefaultButton.Button2) == DialogResult.Yes){
				write_log(rm.GetString("10205") + ", " + rm.GetString("10079"));
				if(collectdata3())	return;
			}else{
				write_log(rm.GetString("10205") + ", " + rm.GetString("10080"));
				return;
			}
		}

		/// <summary>
		/// 「ログ表示」ボタン押下(流量特性・シーケンスチャート）
		/// </summary>
		private void displayFlow()
		{
			// 次に遷移するページ情報を保存
			SessionContext ssn = app_.getSession();
			// Only records which form comes next, under SESSION_DISPLAYFORM and
			// SESSION_NEXT_DISPLAY; the switch itself is not made here.
			ssn.setAttribute(Constant.SESSION_DISPLAYFORM,displayForms.displayFlow);
			ssn.setAttribute(Constant.SESSION_NEXT_DISPLAY,NextDisplayForm.nextFlow);
		}

		/// <summary>
		/// 取扱説明書（PDF表示）
		/// </summary>
		public override void dispManual()
		{
			string	path = getFilePath( AVPConstant.DEVICE_AVP );
			// 指定したPageへ飛ぶ方法のため、マニュアルは分離して開くようにする
			manualShow (path, AVPConstant.MANUAL_FLOW_CHARA);

		}


		////////////////////////////////////////////
		//以下private処理
		////////////////////////////////////////////

		/// <summary>
		/// 通信データを画面に格納する
		/// </summary>
		private void DataSet(){

			db = (AVPDatabase)base.ComStack.db;

			AVPForm.ScreenControl scr1 = (AVPForm.ScreenControl)alScreenObject[0];
			AVPForm.ScreenControl scr2 = (AVPForm.ScreenControl)alScreenObject[1];

			// Each assignment is guarded by the array length, so shorter arrays leave the
			// remaining boxes unchanged. For example, with cnv_in of length 10, page 0 boxes 0 to
			// 7 and page 1 boxes 0 and 1 are filled, while page 1 boxes 2 to 7 keep their old
			// values.
			if(db.cnv_in.Length > 0)		scr1.TextBoxList[0].Value = db.getCnv_in(0);
			if(db.cnv_in.Length > 1)		scr1.TextBoxList[1].Value = db.getCnv_in(1);
			if(db.cnv_in.Length > 2)		scr1.TextBoxList[2].Value = db.getCnv_in(2);
			if(db.cnv_in.Length > 3)		scr1.TextBoxList[3].Value = db.getCnv_in(3);
			if(db.cnv_in.Length > 4)		scr1.TextBoxList[4].Value = db.getCnv_in(4);
			if(db.cnv_in.Length > 5)		scr1.TextBoxList[5].Value = db.getCnv_in(5);
			if(db.cnv_in.Length > 6)		scr1.TextBoxList[6].Value = db.getCnv_in(6);
			if(db.cnv_in.Length > 7)		scr1.TextBoxList[7].Value = db.getCnv_in(7);
			if(db.cnv_out.Length > 0)		scr1.TextBoxList[8].Value = db.getCnv_out(0);
			if(db.cnv_out.Length > 1)		scr1.TextBoxList[9].Value = db.getCnv_out(1);
			if(db.cnv_out.Length > 2)		scr1.TextBoxList[10].Value = db.getCnv_out(2);
			if(db.cnv_out.Length > 3)		scr1.TextBoxList[11].Value = db.getCnv_out(3);
			if(db.cnv_out.Length > 4)		scr1.TextBoxList[12].Value = db.getCnv_out(4);
			if(db.cnv_out.Length > 5)		scr1.TextBoxList[13].Value = db.getCnv_out(5);
			if(db.cnv_out.Length > 6)		scr1.TextBoxList[14].Value = db.getCnv_out(6);
			if(db.cnv_out.Length > 7)		scr1.TextBoxList[15].Value = db.getCnv_out(7);

			if(db.cnv_in.Length > 8)		scr2.TextBoxList[0].Value = db.getCnv_in(8);
			if(db.cnv_in.Length > 9)		scr2.TextBoxList[1].Value = db.getCnv_in(9);
			if(db.cnv_in.Length > 10)		scr2.TextBoxList[2].Value = db.getCnv_in(10);
			if(db.cnv_in.Length > 11)		scr2.TextBoxList[3].Value = db.getCnv_in(11);
			if(db.cnv_in.Length > 12)		scr2.TextBoxList[4].Value = db.getCnv_in(12);
			if(db.cnv_in.Length > 13)		scr2.TextBoxList[5].Value = db.getCnv_in(13);
			if(db.cnv_in.Length > 14)		scr2.TextBoxList[6].Value = db.getCnv_in(14);
			if(db.cnv_in.Length > 15)		scr2.TextBoxList[7].Value = db.getCnv_in(15);
			if(db.cnv_out.Length > 8)		scr2.TextBoxList[8].Value = db.getCnv_out(8);
			if(db.cnv_out.Length > 9)		scr2.TextBoxList[9].Value = db.getCnv_out(9);
			if(db.cnv_out.Length > 10)		scr2.TextBoxList[10].Value = db.getCnv_out(10);
			if(db.cnv_out.Length > 11)		scr2.TextBoxList[11].Value = db.getCnv_out(11);
			if(db.cnv_out.Length > 12)		scr2.TextBoxList[12].Value = db.getCnv_out(12);
			if(db.cnv_out.Length > 13)		scr2.TextBoxList[13].Value = db.getCnv_out(13);
			if(db.cnv_out.Length > 14)		scr2.TextBoxList[14].Value = db.getCnv_out(14);
			if(db.cnv_out.Length > 15)		scr2.TextBoxList[15].Value = db.getCnv_out(15);

			// The pages are written back into alScreenObject and screenControl is fetched again
			// for the current page, so the shown page carries the new values; every pair is then
			// logged.
			alScreenObject[0] = scr1;
			alScreenObject[1] = scr2;
			screenControl = (AVPForm.ScreenControl)alScreenObject[page];
			
			screen_write_log();
		}

		/// <summary>
		/// 入力データのチェック
		/// </summary>
		/// <returns></returns>
		private int inputChk(int msgNo)
		{
			// Returns 0 when no box differs from the cache or when the user confirms, and 1 when
			// the user declines. edit starts true and becomes false as soon as any compared value
			// differs.
			int blRetc = 0;
			bool edit = true;
			string unit = "";

			db = (AVPDatabase)base.ComStack.db;

			AVPForm.ScreenControl scr1 = (AVPForm.ScreenControl)alScreenObject[0];
			AVPForm.ScreenControl scr2 = (AVPForm.ScreenControl)alScreenObject[1];
			ArrayList alData1 = new ArrayList();
			ArrayList alData2 = new ArrayList();
			for(int i=0; i < scr1.TextBoxList.Length; i++){
				if(i < 8){
					alData1.Add(scr1.TextBoxList[i].Value);
				}else{
					alData2.Add(scr1.TextBoxList[i].Value);
				}
			}
			for(int i=0; i < scr2.TextBoxList.Length; i++){
				if(i < 8){
					alData1.Add(scr2.TextBoxList[i].Value);
				}else{
					alData2.Add(scr2.TextBoxList[i].Value);
				}
			}

			// Entries whose cached value is null are skipped, as are indices beyond the gathered
			// lists. Both sides are converted to double before comparing, so two texts that parse
			// to the same number count as equal.
			for(int i=0; i<db.cnv_in.Length; i++){
				if(db.getCnv_in(i) != null && alData1.Count > i && Convert.ToDouble(db.getCnv_in(i)) != Convert.ToDouble(alData1[i])){
					edit = false;
				}
			}

			for(int i=0; i<db.cnv_out.Length; i++){
				if(db.getCnv_out(i) != null && alData2.Count > i && Convert.ToDouble(db.getCnv_out(i)) != Convert.ToDouble(alData2[i])){
					edit = false;
				}
			}

			if(!edit){
				// msgNo 0 selects the page-leave prompt and 1 the re-read prompt; every caller
				// passes one of these two.
				switch(msgNo){
					case 0 :
						unit = rm.GetString("10165");		// 次のページへ遷移します
						break;
					case 1 :
						unit = rm.GetString("10600");		//読み込みを行います
						break;
				}
				if (CommonCommand.QuestionMessage(unit,"",MessageBoxDefaultButton.Button2) == DialogResult.Yes){
					write_log(unit + ", " + rm.GetString("10079"));
				}else{
					blRetc = 1;
					write_log(unit + ", " + rm.GetString("10080"));
				}
			}

			return blRetc;
		}

		/// <summary>
		/// 表示データ読取が必要かどうかのチェック
		/// </summary>
		/// <returns></returns>
		private bool chkRead()
		{
			// Returns true only when every entry of both arrays is non-null and has a non-empty
			// FLP2SFNString. Each failing entry is replaced with a new FLP as it is found, and the
			// loops still go on to check the remaining entries.
			bool blRetc = true;
			db = (AVPDatabase)base.ComStack.db;

			for(int i=0; i<db.cnv_in.Length; i++){
				if(db.cnv_in[i] == null || "".Equals(db.cnv_in[i].FLP2SFNString())){
					db.cnv_in[i] = new FLP();
					blRetc = false;
				}
			}
			for(int i=0; i<db.cnv_out.Length; i++){
				if(db.cnv_out[i] == null || "".Equals(db.cnv_out[i].FLP2SFNString())){
					db.cnv_out[i] = new FLP();
					blRetc = false;
				}
			}

			return blRetc;
		}

		/// <summary>
		/// 流量特性グラフ表示
		/// </summary>
		private void setShowGraph()
		{
			// Acts only on screenControl, the current page: labels and text boxes 0 to 15 and all
			// menu buttons are hidden, labels 16 to 27 are shown, and the back command is the only
			// command button left visible. setHideGraph sets each of these flags to the opposite
			// value.
			for(int i=0; i < 16; i++) {
				screenControl.LabelList[i].Visible = false;
				screenControl.TextBoxList[i].Visible = false;
			}
			for(int i=16; i < 28; i++) {
				screenControl.LabelList[i].Visible = true;
			}
			for(int i = 0; i < screenControl.ButtonList.Length; i++){
				screenControl.ButtonList[i].Visible = false;
			}
			screenControl.CmdButtonList[0].Visible = true;			// 「戻る」
			screenControl.CmdButtonList[1].Visible = false;			// 「読取」
			screenControl.CmdButtonList[2].Visible = false;			// 「送信」
			screenControl.CmdButtonList[3].Visible = false;			// 「不揮発性メモリへ格納」
		}

		/// <summary>
		/// 流量特性画面表示
		/// </summary>
		private void setHideGraph()
		{
			for(int i=0; i < 16; i++) {
				screenControl.LabelList[i].Visible = true;
				screenControl.TextBoxList[i].Visible = true;
			}
			for(int i=16; i < 28; i++) {
				screenControl.LabelList[i].Visible = false;
			}
			for(int i = 0; i < screenControl.ButtonList.Length; i++){
				screenControl.ButtonList[i].Visible = true;
			}
			screenControl.CmdButtonList[0].Visible = false;			// 「戻る」
			screenControl.CmdButtonList[1].Visible = true;			// 「読取」
			screenControl.CmdButtonList[2].Visible = true;			// 「送信」
			screenControl.CmdButtonList[3].Visible = true;			// 「不揮発性メモリへ格納」
		}

		/// <summary>
		/// ログ出力　操作履歴にログを出力する
		/// </summary>
		/// <param name="str"></param>
		private void write_log(string str){
			// Every entry goes to the operation history under this screen's Title.
			LogOut logOut = LogOut.GetInstance();
			logOut.write_log(base.Title,str);
		}

		/// <summary>
		/// ログ出力　操作履歴にログを出力する
		/// </summary>
		private void screen_write_log()
		{
			// Builds one line of "label:value, " pairs, pairing LabelList[i] with TextBoxList[i]
			// for i from 0 to 15 on each page. Trailing whitespace and then the trailing comma are
			// trimmed, so "A:1, B:2, " becomes "A:1, B:2".
			string wrStr = "";
			AVPForm.ScreenControl scr1 = (AVPForm.ScreenControl)alScreenObject[0];
			AVPForm.ScreenControl scr2 = (AVPForm.ScreenControl)alScreenObject[1];
			for(int i=0; i < scr1.TextBoxList.Length; i++){
				wrStr = wrStr + scr1.LabelList[i].Value + ":" + scr1.TextBoxList[i].Value + ", ";
			}
			for(int i=0; i < scr2.TextBoxList.Length; i++){
				wrStr = wrStr + scr2.LabelList[i].Value + ":" + scr2.TextBoxList[i].Value + ", ";
			}
			if(!wrStr.Equals("")){
				wrStr = wrStr.TrimEnd();
				wrStr = wrStr.TrimEnd(',');
			}
			write_log(wrStr);
		}

		/// <summary>
		/// rm is set only in the constructor; db and com are fetched again from the communication
		/// stack at the start of most methods rather than relied on between calls.
		/// </summary>
		ResourceManager rm;
		AVPDatabase db;
		AVPCommunication com;
	}
}
