/*
 * Shows the device's status history. It reads the status record through the communication stack,
 * has the database turn it into the historyStatus list, logs it, and offers commands to reread,
 * clear and save it as a text file. collectdata reads the record when the screen opens; if that
 * read fails, it sets the session to go back to the history menu. Clearing sits behind two
 * prompts, first whether to save the list and then whether to clear, and a failed save skips the
 * clear.
 */
using System;
using System.Collections;
using System.Resources;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;
using System.IO;
using System.Windows.Forms;

namespace Selrinia.GTX.form
{
	/// <summary>
	/// GTXHistoryStatusクラスの概要の説明です。
	/// </summary>
	public class GTXHistoryStatus:GTXHistoryStatusForm
	{
		/// <summary>
		/// Root for default file names; it contains no '/' or '.', so the replacements in saveData
		/// only alter the generated part of the name.
		/// </summary>
		private const string STR_STATUS_HISTORY_DIR	= @"\My Documents\CPadDiagGtx";

		ResourceManager rm;
		LogOut log;
		GTXDatabase db = null;

		public GTXHistoryStatus()
		{
			rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		public override bool designDisplay()
		{
			title_ = rm.GetString("10349" );
			db = (GTXDatabase)comStack_.db;
			ScreenControl sc = GetInstance();
			ArrayList alAllScreenControl = new ArrayList();
			// All four command buttons are visible and use align 1, replacing every template slot
			// from GetInstance.
			sc.CmdButtonList[0] = new GTXHistoryForm.ColControl(true ,true,1 ,rm.GetString("10038"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[1] = new GTXHistoryForm.ColControl(true ,true,1 ,rm.GetString("10039"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[2] = new GTXHistoryForm.ColControl(true ,true,1 ,rm.GetString("10382"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			sc.CmdButtonList[3] = new GTXHistoryForm.ColControl(true ,true,1 ,rm.GetString("10363"),0,null,false ,"0",""  ,"" , "" , "" , 0);
			alAllScreenControl.Add(sc);

			alScreenObject = alAllScreenControl;
			page = 0;
			screenControl = (ScreenControl)alScreenObject[page];
			return true;
		}

		//---------------------------
		// データ収集
		//---------------------------
		public override bool collectdata()
		{
			db = (GTXDatabase)comStack_.db;
			// A failed read queues the history menu in the session, but collectdata still returns
			// true either way.
			if( !readStatus() )
			{
				this.displayHistoryMenu();
			}
			return true;
		}
	
		//---------------------------
		// ウインドウ表示
		//---------------------------
		public override bool show()
		{
			return true;
		}
	
		public override int selectChange(int index)
		{
			return 0;
		}

		//======================================
		//	ボタン押下
		//======================================
		public override int btnMenu_Click(int index)
		{
			return 0;
		}

		public override int btnCommand_Click(int index)
		{
			int action = 0;
			GTXDatabase db = (GTXDatabase)comStack_.db;

			// Index 1 returns to the menu, 2 rereads, 3 offers to save and then clear, and 4 only
			// saves; any other index returns 0.
			switch( index )
			{
				case 1:		// Return to History Maintenance
					action = displayHistoryMenu();
					break;
				case 2:		// Read Status
					readStatus();
					break;
				case 3:		// Clear Status 
					// Starts true, so declining the save still leads to the clear prompt; only a
					// failed save turns it off.
					bool bClearFlag = true;
					string question = rm.GetString("10364");
					// ステータス履歴一覧ファイル作成
					if ( CommonCommand.QuestionMessage(rm.GetString("10387") ,"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						// Each answer is logged as the prompt text followed by the resource string
						// for the answer given.
						log.write_log( Title , rm.GetString("10387") + ", " + rm.GetString("10079"));
						if( !saveData() )
						{
							bClearFlag = false;
						}
					}
					else
					{
						log.write_log( Title , rm.GetString("10387") + ", " + rm.GetString("10080"));
					}
					// ステータス履歴クリア
					if ( bClearFlag )
					{
						if ( CommonCommand.QuestionMessage(question,"", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							log.write_log( Title , question + ", " + rm.GetString("10079"));
							if( clearStatus() )
							{
								// A successful clear is followed by a reread, so historyStatus and
								// the log match the device afterwards.
								readStatus();
							}
						}
						else
						{
							// Declining the clear returns 1 to the caller without changing the
							// session.
							action = 1;
							log.write_log( Title , question + ", " + rm.GetString("10080"));
						}
					}
					break;
				case 4:		// View Reports
					// saveData reports its own outcome through message boxes and the log.
					this.saveData();
					break;
			}

			return action;
		}

		public override int btnHome_Click(int index)
		{
			return 0;
		}

		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		public override int btnView_Click(int index)
		{
			return 0;
		}
	
		public override void dispManual()
		{
			string path = getFilePath(Constant.DEVICE_GTX) ;
			manualShow( path, Constant.MANUAL_HISTORY_STATUS ) ;
		}

		//-------------------------------------
		// ステータス履歴読み込み
		//-------------------------------------
		private bool readStatus()
		{
			bool bResult = false;
			ulong tmp = 0;
			byte[] status = null;
			string strLog = "";

			// The progress window is opened with one step and is closed after the read whether it
			// succeeded or not.
			comStack_.showProgress(1);
			if( comStack_.read_status_record( true , 1 , out tmp , out status) )
			{
				// ステータス履歴
				historyStatus = db.getHistoryStatus( this ,status);
				// Entries are joined with newlines for a single log call; entries A and B give
				// "A\nB". If the read fails, historyStatus keeps its previous list and nothing is
				// logged.
				for( int loop = 0 ; loop < historyStatus.Count ; loop++ )
				{
					if( strLog.Length > 0 )
					{
						strLog += "\n";
					}
					strLog += historyStatus[loop].ToString();
				}

				bResult = true;
			}
			comStack_.closeProgress();

			if( bResult )
			{
				write_log(strLog);
			}
			return bResult ;
		}

		//-------------------------------------
		// ステータス履歴クリア
		//-------------------------------------
		private bool clearStatus()
		{
			bool bResult = false;

			comStack_.showProgress(1);
			ulong tmp = 0;
			// The screen is not refreshed here; the caller rereads after a successful clear.
			if( comStack_.clear_status_record( true , 1 , out tmp) )
			{
				bResult = true;
			}
			comStack_.closeProgress();

			if( bResult )
			{
				write_log(rm.GetString("10365"));
			}

			return bResult;
		}

		//============================
		// ログ出力
		//============================
		private void write_log( string str )
		{
			LogOut log = LogOut.GetInstance();
			log.write_log( Title , str );
		}

		//======================================
		//	履歴メニュー表示
		//======================================
		private int displayHistoryMenu()
		{
			// Returns 1 after naming the history menu as the next form; collectdata ignores this
			// value.
			SessionContext sc = app_.getSession();
			sc.setAttribute( Constant.SESSION_DISPLAYFORM , displayForms.displayHistoryMenu);
			sc.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu );

			return 1;
		}

		//============================
		// ファイル保存
		//============================
		private bool saveData()
		{
			bool bResult = false;
			string strLog = "";

			ResourceManager rmSelrinia =	(ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			// Created before the dialog so the default path exists; CreateDirectory does nothing
			// when the folder is already there.
			Directory.CreateDirectory(STR_STATUS_HISTORY_DIR);

			// 日付時刻を取得
			DateTime now = System.DateTime.Now;

			// The name is D_, then the PROM number, the id with trailing spaces trimmed, and the
			// time as yyyyMMddHHmm, joined by underscores. Example: PROM number "1.2" and id "AB
			// " give D_1.2_AB_ followed by twelve digits, which the replacements below turn into
			// D_1_2_AB_ and the digits.
			string userFolderName = @"\D_" + db.getPromNo() + "_" + db.id.TrimEnd() + "_" + now.ToString("yyyyMMddHHmm");
			string filePath = STR_STATUS_HISTORY_DIR + userFolderName;
			filePath = filePath.Replace("/","~");
			// This runs before ".txt" is appended; otherwise the dot of the extension would also
			// become an underscore.
			filePath = filePath.Replace(".","_");
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = filePath +".txt";				// ファイル名
			dlg.Filter = "View File (*.txt)|*.txt";	// 拡張子

			// ﾀﾞｲｱﾛｸﾞﾎﾞｯｸｽを表示
			if(dlg.ShowDialog() == DialogResult.Cancel)
			{
				this.write_log(rm.GetString("10388"));		//キャンセル
				// Cancel returns true, so the clear prompt in btnCommand_Click still follows.
				return true;
			}
			// BOXにファイル名が表示されている場合は、決定クリックされた処理続行
			string openFileName = dlg.FileName;		//選択したファイル名
			// Takes the text after the last backslash; with no backslash, LastIndexOf gives -1 and
			// the whole name is kept.
			string displayFileName = openFileName.Substring( openFileName.LastIndexOf("\\") + 1);

			// An existing file is only logged; the writer below opens with append set to false and
			// overwrites it.
			if( File.Exists( openFileName ) )
			{
				this.write_log(rmSelrinia.GetString("00136") + ", " + rm.GetString("10079"));
			}

			try
			{
				StreamWriter sw = new StreamWriter( openFileName , false , StringUtil.encode());
				// タイトル
				sw.WriteLine( Title );
				// 日付時刻
				sw.WriteLine( now.ToString("yyyy/MM/dd HH:mm"));
				// ステータス表示
				for( int loop = 0 ; loop < historyStatus.Count ; loop++ )
				{
					strLog = historyStatus[loop].ToString();
					// Replace works on non-overlapping pairs in a single pass, so four spaces
					// become two, not one.
					strLog = strLog.Replace("  "," ");
					sw.WriteLine( strLog );
				}
				sw.Close();
				CommonCommand.InformationMessage( rmSelrinia.GetString("00137") + " " + displayFileName  + " " + rmSelrinia.GetString("00138") , "");
				this.write_log(rmSelrinia.GetString("00137")+ " " + displayFileName + " " + rmSelrinia.GetString("00138") + ", OK");

				bResult = true;
			}
			//	IO例外
			catch( System.IO.IOException )
			{
				// Either failure shows an error box and leaves bResult false, which stops the
				// clear in btnCommand_Click.
				CommonCommand.ErrorMessage( rmSelrinia.GetString("00159") , "");
			}
			//	その他の例外
			catch( System.Exception )
			{
				CommonCommand.ErrorMessage( rmSelrinia.GetString("00160") ,"" );
			}

			return bResult;
		}
	}
}
