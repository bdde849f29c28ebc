/*
 * Runs the second summary screen, which shows flow characteristic and the fully-closed and
 * fully-open travel values already held in the database. It reads nothing from the device;
 * collectdata always returns true. designDisplay fills a single page of controls from GetInstance.
 * btnMenu_Click checks that the closed value is below the open value before moving to the graph
 * screen, and btnCommand_Click turns command 1 into result 2.
 */
using System;
using System.Collections;
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.AVP.form
{
	/// <summary>
	/// Summaryの画面です。
	/// </summary>
	public class AVPSummary2 : AVPSummary2Form
	{
		/// <summary>ResourceManager</summary>
		private ResourceManager rm_;
		private LogOut log_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AVPSummary2()
		{
			// Gets the ResourceManager that AVPSummary's constructor stored under this application
			// attribute.
			rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log_ = LogOut.GetInstance();
		}
		
		/// <summary>
		/// 基本パラメータ表示
		/// </summary>
		/// <returns>true：正常終了　false：異常終了</returns>
		public override bool show()
		{
			return false;
		}


		/// <summary>
		/// コンボボックス選択が変わった時の処理
		/// </summary>
		/// <param name="i">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int selectChange(int i)
		{
			return 0;
		}

		/// <summary>
		/// Communication stackよりデータを呼び出す(設定値と値の照合を行う)
		/// </summary>
		/// <returns>常にtrue</returns>
		public override bool collectdata()
		{
			return true;
		}

		/// <summary>
		/// 値設定ボタンが押された場合の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnMenu_Click(int index)
		{
			int result = 0;

			SessionContext session = app_.getSession();
			AVPDatabase db_ = (AVPDatabase) comStack_.db;

			//処理選択
			int menuId = index;
			// Only menu 1 acts; every other index returns 0 and stays on this screen.
			switch(menuId)
			{
				// Range Setting
				case 1:
					// 全閉位置が全開位置以上の場合はエラー
					if(double.Parse(db_.getShut_lo().Trim()) >= double.Parse(db_.getShut_hi().Trim()))
					{
						CommonCommand.ErrorMessage((rm_.GetString("10585")), "");
						log_.write_log(base.Title, rm_.GetString("10585") + ", " + rm_.GetString("10232"));
					}
					else
					{
						session.setAttribute
							(AVPConstant.SESSION_DISPLAYFORM, displayForms.displaySummaryGraph);
						session.setAttribute
							(AVPConstant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummaryGraph);
						// 1 is returned only after both session entries point at the graph screen.
						result = 1;
					}
					break;
				default:
					break;
			}
			return result;
		}

		/// <summary>
		/// コマンドボタンが押された場合の処理
		/// </summary>
		/// <param name="index">選択値</param>
		/// <returns>次の画面を定義</returns>
		public override int btnCommand_Click(int index)
		{
			// Command 1 returns 2; indexes 2 to 4 and any others are returned unchanged.
			int result = index;

			int idx = index;
			switch(idx)
			{
				case 1:
					result = 2;
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;
			}
			return result;
		}

		/// <summary>
		/// マニュアルのパスが装置毎にことなる場合にオーバーロードしてください
		/// </summary>
		public override void dispManual()
		{
			string strFileName = this.getFilePath(AVPConstant.DEVICE_AVP);
			manualShow(strFileName, AVPConstant.MANUAL_SUMMARY);
		}

		/// <summary>
		/// 基本パラメータ表示部の定義、表示する内容を取得し保持する。
		/// </summary>
		/// <returns>常にfalse</returns>
		public override bool designDisplay()
		{
			AVPDatabase db_ = (AVPDatabase) comStack_.db;
			ArrayList als = new ArrayList();

			ScreenControl sc0 = GetInstance();

			string flow_chara = db_.getFlow_chara();
			string shut_lo = db_.getShut_lo();
			string shut_hi = db_.getShut_hi();

			//画面制御情報
			title_ = rm_.GetString("10001");	//タイトル
			// Labels 0 to 2 hold the captions, 3 to 5 the matching values, and 6 and 7 the unit
			// shown after the closed and open values.
			sc0.LabelList[0] = new ColControl(true,true,0,(rm_.GetString("10463")),0,null,false,"0","","","","",0);		//Flow Characteristics
			sc0.LabelList[3] = new ColControl(true,true,0,(flow_chara),0,null,false,"0","","","","",0);
			sc0.LabelList[1] = new ColControl(true,true,0,(rm_.GetString("10358")),0,null,false,"0","","","","",0);		//Travel Fully Close
			sc0.LabelList[4] = new ColControl(true,true,2,(shut_lo),0,null,false,"0","","","","",0);
			sc0.LabelList[6] = new ColControl(true,true,0,(rm_.GetString("10388")),0,null,false,"0","","","","",0);
			sc0.LabelList[2] = new ColControl(true,true,0,(rm_.GetString("10357")),0,null,false,"0","","","","",0);		//Travel Fully Open
			sc0.LabelList[5] = new ColControl(true,true,2,(shut_hi),0,null,false,"0","","","","",0);
			sc0.LabelList[7] = new ColControl(true,true,0,(rm_.GetString("10388")),0,null,false,"0","","","","",0);

			sc0.ButtonList[0] = new ColControl(true,true,1,(rm_.GetString("10460")),0,null,false,"","","","","",0);	//Range Setting
			sc0.CmdButtonList[0] = new ColControl(true,true,1,(rm_.GetString("10459")),0,null,false,"","","","","",0);	//Calibration
			als.Add(sc0);
			// A single-page list: page 0 is selected and screenControl points at the control set
			// just filled.
			alScreenObject = als;
			page = 0;
			screenControl = (ScreenControl)alScreenObject[page];

			return false;
		}

		/// <summary>
		/// ログを出力
		/// </summary>
		private void writeLog(string msg)
		{
			AVPDatabase db_ = (AVPDatabase) comStack_.db;
			SessionContext session = app_.getSession();


			// The Tag is set before writing so that the entry carries the device id.
			log_.Tag = base.comStack_.db.id;
			log_.write_log(base.Title, msg);
		}
	}
}
