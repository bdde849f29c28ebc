/*
 * Abstract form for showing and entering data. It keeps the current rows in currentList_ and, once
 * a text file is loaded, a comparison list in compList_, and it marks each row whose value differs
 * between the two. save writes currentList_ as Title,Data lines under a header line. load reads
 * such a file back, accepts it only when the header and a matching device line are present, and
 * then runs compare. hasLoad_ decides which side is on show: change flips it, running compare
 * again when switching to the loaded data and trimming padding rows when switching back. Derived
 * forms supply the database through getDatabase and handle the command buttons and the manual.
 */
namespace Selrinia.Comm.SFCabst.form
{
	using System;
	using System.Data;
	using System.Collections ;
	using System.Text ;
	using System.Windows.Forms;
	using System.Resources ;
	using System.IO ;
	using System.Runtime.InteropServices;

	using Selrinia.Comm.Datalink.SFNComm ;

	/// <summary>
	/// ﾃﾞｰﾀ表示&入力Form
	/// </summary>
	public abstract class ViewForm  : FormBase
	{
		/// <summary>
		/// Owner window handle for the open-file dialog, captured from the foreground window each
		/// time getLoadFileName runs.
		/// </summary>
		private  nint hWnd_          = System.IntPtr.Zero ;
		private  bool viewFlg_       = false ;
		/// <summary>
		/// One progress form, created with the view and reused by showProgress, setProgressValue
		/// and closeProgress; closing only hides it and does not dispose it.
		/// </summary>
		private  frmProgress prog_   = new frmProgress() ;

		//表示ﾃﾞｰﾀ(計算結果、ｻｰﾎﾞ情報)
		protected System.Collections.ArrayList currentList_  = new System.Collections.ArrayList() ;
		/// <summary>
		/// Receives a shallow clone of compList_ after load and when change switches to the loaded
		/// data. It therefore shares the same ViewList objects, and their chg flags, with
		/// compList_.
		/// </summary>
		protected System.Collections.ArrayList viewList_  = new System.Collections.ArrayList() ;

		// 読み込み時データ
		protected ViewData load_          = new ViewData()  ;
		// 現在データ
		protected ViewData current_       = new ViewData()  ;

		/// <summary>
		/// True while the loaded file's data is on show. save refuses to write in this state, and
		/// change flips it.
		/// </summary>
		protected bool hasLoad_           = false ;
		/// <summary>
		/// Folder name under \My Documents used by save and getLoadFileName; both create the folder
		/// if it is missing.
		/// </summary>
		protected string SaveDirectory_                 ;
		/// <summary>
		/// Rows read from the last accepted file. compare replaces this list with a rebuilt one
		/// aligned to the titles of currentList_.
		/// </summary>
		protected System.Collections.ArrayList compList_  = new System.Collections.ArrayList() ;
		private const uint OFN_EXPLORER = 0x00080000 ;       // New look commdlg
		/// <summary>
		/// Called from the base constructor below, so an override runs before the derived class's
		/// own constructor body and can rely only on its field initializers.
		/// </summary>
		protected abstract SfnDatabase getDatabase();

		// add
		public bool ViewFlg
		{
			get {return viewFlg_ ;}
			set {viewFlg_ = value ;}
		}
		// add
		public frmProgress Progress
		{
			get {return prog_ ;}
		}
		// add
		public System.Collections.ArrayList currentList
		{
			set {currentList_ = value ; }
			get {return currentList_ ;}
		}
		// add
		public System.Collections.ArrayList viewList
		{
			set {viewList_ = value ; }
			get {return viewList_ ;}
		}
		// add
		public bool hasLoad
		{
			// Read-only outside the class; only load and change set the underlying field.
			get {return hasLoad_ ; }
		}
		// add
		public string SaveDirectory
		{
			set { SaveDirectory_ = value ; }
			get { return SaveDirectory_ ; }
		}
		// add
		public System.Collections.ArrayList compList
		{
			set {compList_ = value ; }
			// Whatever list is assigned here is trimmed and then replaced by the next compare.
			get {return compList_ ;}
		}

		/// <summary>
		/// ﾃﾞｰﾀ表示&入力Formｸﾗｽｺﾝｽﾄﾗｸﾀ
		/// </summary>
		public ViewForm()
		{
			// Each snapshot gets its database from its own getDatabase call; whether both calls
			// return the same object is up to the override.
			load_.loadDb    = getDatabase() ;
			current_.loadDb = getDatabase() ;
		}

		/// <summary>
		/// Sets the window title to the current-data title, the same one change restores when it
		/// leaves the loaded view, and returns false.
		/// </summary>
		public override bool designDisplay()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;
			title_ = rm.GetString("00139") ;
			return false ;
		}

		/// <summary>
		/// 処理中Form表示処理
		/// </summary>
		protected void showProgress()
		{
			// Update repaints the form at once, so it appears before the caller goes on with its
			// work on the same thread.
			prog_.Show() ;
			prog_.Update() ;
		}

		/// <summary>
		/// 処理中Form終了処理
		/// </summary>
		protected void closeProgress()
		{
			// Hides the form and rewinds the bar to 0, so the next showProgress starts from an
			// empty bar.
			prog_.Visible = false ;
			prog_.ProgBar.Value = 0 ;
		}

		/// <summary>
		/// 処理中Formの進捗度をｾｯﾄ
		/// </summary>
		/// <param name="val">進捗度</param>
		protected void setProgressValue(int val)
		{
			// ProgressBar.Value throws ArgumentOutOfRangeException for a value outside the bar's
			// Minimum..Maximum range.
			prog_.ProgBar.Value = val ;
			prog_.Update() ;
		}
		/// <summary>
		/// save処理
		/// </summary>
		/// <returns></returns>
		public bool save()
		{
			bool rtn                = false;
			LogOut logOut           = LogOut.GetInstance() ;
			ResourceManager rm      = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;

			// While loaded data is shown, saving is refused with an error, yet the method still
			// returns true, the same result as a successful save or a cancel.
			if(hasLoad_)
			{
				CommonCommand.ErrorMessage(rm.GetString("00135"), "") ;
				return true ;
			}

			System.IO.Directory.CreateDirectory("\\My Documents\\" + SaveDirectory) ;

			// loadDate must be parseable by DateTime.Parse. This parse sits outside the try block,
			// so a failure reaches the caller instead of becoming a false result.
			DateTime currentTime = DateTime.Parse(current_.loadDate);
			// Slash becomes "~" and dot becomes "_" in the id. For example, id " K/3.5 " gives
			// "K~3_5", and the suggested name is "View_K~3_5_" followed by the 12-digit minute
			// timestamp and ".txt".
			string Id2 = current_.loadDb.id.Trim();
			Id2 = Id2.Replace("/","~");
			Id2 = Id2.Replace(".","_");
			string filename = "View_" + Id2 + "_" + currentTime.ToString("yyyyMMddHHmm") + ".txt";
			string wPath = "\\My Documents\\" + SaveDirectory + "\\" + filename ;

			SaveFileDialog saveWin = new SaveFileDialog() ;
			saveWin.FileName = wPath ;
			saveWin.Filter = "View File (*.txt)|*.txt" ;
			// A cancel is logged and returns true without writing anything.
			if(saveWin.ShowDialog()== DialogResult.Cancel)
			{
				logOut.write_log(title_, rm.GetString("00269")) ;
				return true ;
			}
			wPath    = saveWin.FileName ;

			// Only the part after the last backslash is kept, for the messages below.
			filename = wPath.Substring(wPath.LastIndexOf("\\") + 1) ;

			// An existing file is only logged; the writer below opens it with append set to false,
			// so the file is overwritten.
			if(System.IO.File.Exists(wPath))
			{
				logOut.write_log(title_, rm.GetString("00136") + ", " + rm.GetString("00002")) ;
			}
			try
			{
				System.IO.StreamWriter sw = new System.IO.StreamWriter(wPath, false, StringUtil.encode());
				IEnumerator enum1         = currentList_.GetEnumerator() ;

				// load requires this header text on the first line of a file.
				sw.WriteLine(rm.GetString("00094")) ;
				while(enum1.MoveNext())
				{
					ViewList viewpair = (ViewList)enum1.Current ;
					// A row with a value is written unless it is hidden (UnDisp) or equals the
					// resource 00048 text that opeViewList inserts for titles missing from the
					// loaded file. A row with a null or blank value is written as "Title," unless
					// it is hidden.
					if(viewpair.Data != null && !viewpair.Data.Trim().Equals(""))
					{
						if(!viewpair.UnDisp &&
							!rm.GetString("00048").Equals(viewpair.Data))
						{
							string data = viewpair.Data ;
							if(data.IndexOf(",") != -1)
							{
								// Commas become "@" so the value adds no fields to the
								// comma-separated line; load turns "@" back into commas.
								data = data.Replace(",", "@") ;
							}
							sw.WriteLine(viewpair.Title + "," + data) ;
						}
					}
					else
					{
						if(!viewpair.UnDisp)
						{
							sw.WriteLine(viewpair.Title + ",");
						}
					}
				}
				sw.Close() ;
				CommonCommand.InformationMessage(rm.GetString("00137") + " " + filename + " " + rm.GetString("00138"), "") ;
				logOut.write_log(title_, rm.GetString("00137") + " " + filename + " " + rm.GetString("00138") + ", OK") ;
				// Reaches true only after the file is written and closed. An IOException or any
				// other exception shows one of two error messages and returns false.
				rtn = true ;
			}
			catch(System.IO.IOException)
			{
				CommonCommand.ErrorMessage(rm.GetString("00159"), "") ;
			}
			catch (Exception)
			{
				CommonCommand.ErrorMessage(rm.GetString("00160"), "") ;
			}

			return rtn ;
		}

		/// <summary>
		/// load処理
		/// </summary>
		/// <returns></returns>
		public bool load()
		{
			ResourceManager rm_Config = (ResourceManager) app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;
			SessionContext session    = app_.getSession() ;
			ResourceManager rm_Device = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG) ;
			bool rtn                  = false ;
			String deviceName         = (string)session.getAttribute(Constant.SESSION_DEVICE);
			long lineCount            = 0 ;
			string fileName           = getLoadFileName() ;
			// An empty name means the dialog returned no file; this is reported as true with
			// nothing changed.
			if(fileName.Trim().Length == 0)
			{
				return true ;
			}

			StreamReader sr = null ;
			try
			{
				sr = new StreamReader(fileName, StringUtil.encode()) ;

				// The comparison list is built from the file and replaces the old one only when
				// the file is accepted.
				ArrayList newCompList = new ArrayList();

				String line;
				Boolean deviceCheck = false ;
				Boolean deviceCheck1 = false ;

				while ((line = sr.ReadLine()) != null)
				{
					// The first line is only checked for the header that save writes; every later
					// line becomes one ViewList row.
					if(lineCount != 0)
					{

						// A later line that contains the resource 00096 text and names the session
						// device marks the file as belonging to this device; one such line
						// anywhere in the file is enough.
						if (line.IndexOf(rm_Config.GetString("00096")) != -1 &&
							checkSameDeviceViewLog(deviceName, line))
						{
							deviceCheck = true;
						}

						// Element 0 is the title and element 1 the value. If a line yields fewer
						// than two elements, the ArrayList indexer throws and load returns false.
						ArrayList words = stringTokenizer(line, ",");
						string data = (string) words[1];
						if (data.IndexOf("@") != -1)
						{
							data = data.Replace("@", ",");
						}
						newCompList.Add(new ViewList((string) words[0], data, "", false));
					}
					else
					{
						if (line.IndexOf(rm_Config.GetString("00094")) != -1)
						{
							deviceCheck1 = true ;
						}
					}
					lineCount++ ;
				}

				sr.Close();

				// Both the header check and the device check must pass. Otherwise false is
				// returned and compList_ keeps its previous rows.
				if(deviceCheck == false ||
					deviceCheck1 == false)
				{
					return false ;
				}
				compList_ = newCompList ;
				compare(compList_) ;
				// ArrayList.Clone is shallow, so viewList and compList_ hold the same ViewList
				// objects.
				viewList = (ArrayList)compList.Clone() ;

				// An empty string, unlike null, makes isLoad return true and lets change act.
				load_.loadDate  = "" ;
				title_          = rm_Config.GetString("00140") ;
				hasLoad_        = true ;

				rtn = true ;
			}
			catch (Exception)
			{
				// Any exception from reading or parsing ends here, and load returns false.
				// compList_ changes only if the failure came after its assignment above.
				if(sr != null)
				{
					sr.Close() ;
				}
			}
			return rtn ;
		}

		/// <summary>
		/// Returns true when viewData contains the trimmed device name. For two particular device
		/// names, one alternate string each is also accepted; any other name without a match gives
		/// false. An empty trimmed name matches every line, because IndexOf with an empty string
		/// returns 0.
		/// </summary>
		private bool checkSameDeviceViewLog(string deviceName, string viewData)
		{
			bool rtn = true;

			bool extraFlg = false ;
			string extraDeviceName = "";
			string tempDevice = "" ;

			string textSELRINIA_BL_100G_DEP = "PTG GP" ;
			string textSELRINIA_SVP         = "AVP" ;

			string bravolightName = "Bravolight";
			string svpName    = "SVP";

			tempDevice = deviceName.Trim();
			if(viewData.IndexOf(tempDevice) == -1)
			{
				if(bravolightName.Equals(tempDevice))
				{
					extraFlg = true ;
					extraDeviceName = textSELRINIA_BL_100G_DEP ;
				}
				else if(svpName.Equals(tempDevice))
				{
					extraFlg = true ;
					extraDeviceName = textSELRINIA_SVP ;
				}
				if(!extraFlg || viewData.IndexOf(extraDeviceName) == -1)
				{
					rtn = false;
				}
			}
			return rtn;
		}

		/// <summary>
		/// change処理
		/// </summary>
		/// <returns></returns>
		public bool change()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;

			bool rtn = false ;
			// Nothing happens until a file has been loaded, that is, while loadDate is still null;
			// the result is then false. After either switch the result is true.
			if(load_.loadDate != null)
			{
				if(hasLoad_)
				{
					hasLoad_        = false ;
					title_          = rm.GetString("00139") ;

					// Going back to the current data removes trailing rows whose Data is null or
					// empty, including blank rows that compare appended. The scan stops at the
					// first row with data and never removes row 0.
					for (int index = currentList_.Count - 1; index > 0; index--)
					{
						ViewList wUndispItem = (ViewList)currentList_[index];
						if((wUndispItem.Data != null) &&
						   (!"".Equals(wUndispItem.Data)))
						{
							break;
						}
						currentList_.RemoveAt(index);
					}
				}
				else
				{
					hasLoad_        = true ;
					title_          = rm.GetString("00140") ;
					// Before the loaded data is shown, compList_ and the chg flags are rebuilt
					// against the present currentList_.
					compare(compList_) ;
					viewList = (ArrayList)compList.Clone() ;

				}
				rtn = true ;
			}

			return rtn ;
		}

		/// <summary>
		/// load処理を行ったかを判定する
		/// 要するに前回データがあるかを判定する
		/// </summary>
		/// <returns>
		/// false 未読み込み
		/// </returns>
		public bool isLoad()
		{
			// loadDate starts out null in a new ViewData, and load sets it to "", so this becomes
			// true after the first accepted load.
			return (load_.loadDate != null) ;
		}

		/// <summary>
		/// 二つのListを比較し、"表示"に対応するListに"更新"に対応する結果をセットする
		/// </summary>
		public void compare(ArrayList compViewList)
		{
			// The steps run in a fixed order. Blank trailing rows are removed first, then
			// opeViewList aligns compList_ to currentList_'s titles, both lists are padded to
			// equal length, and only then are the pairs compared.
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;

			int count = currentList_.Count ;
			// Trailing rows of currentList_ whose title and value are both blank are dropped; row
			// 0 is always kept because the loop stops above index 0.
			for(int index = count - 1; index > 0; index--)
			{
				ViewList wUndispItem = (ViewList)currentList_[index];
				if((wUndispItem.Title != null && !"".Equals(wUndispItem.Title.Trim())) ||
					(wUndispItem.Data != null && !"".Equals(wUndispItem.Data.Trim())))
				{
					break;
				}
				currentList_.RemoveAt(index);
			}

			int count2 = compList_.Count ;
			// The same trailing trim is applied to compList_.
			for(int index = count2 - 1; index > 0; index--)
			{
				ViewList wUndispItem = (ViewList)compList_[index];
				if((wUndispItem.Data != null && !"".Equals(wUndispItem.Data.Trim())) ||
					(wUndispItem.Title != null && !"".Equals(wUndispItem.Title.Trim())))
				{
					break;
				}
				compList_.RemoveAt(index);
			}

			for(int index = 0; index < currentList_.Count; index++)
			{
				ViewList currentItem = (ViewList)currentList_[index];
				string currentData = currentItem.Data;
				string currentTitle = currentItem.Title;
				if(((currentData == null) ||
					("".Equals(currentData.Trim()))) &&
					((currentTitle == null) ||
					("".Equals(currentTitle.Trim()))))
				{
					currentList_.RemoveAt(index);
					// index - index is 0, and the loop increment then resumes the scan at position
					// 1, so after each removal the rows from 1 onward are checked again.
					index = index - index;
				}
			}

			// opeViewList builds a new list in currentList_'s title order; the shallow clone keeps
			// the same ViewList objects.
			compList_ = (ArrayList)opeViewList().Clone();

			// Both lists are padded with blank rows to the longer length so every index has a
			// pair. For example, with 5 compare rows and 7 current rows, compList_ gets two blank
			// rows appended.
			int maxCount = compList_.Count ;
			if(compList_.Count < currentList_.Count)
			{
				maxCount = currentList_.Count ;
			}
			int compListCount     = compList_.Count ;
			int currentListCount  = currentList_.Count ;

			for(int index = 0; index < maxCount; index++)
			{
				if(index >= compListCount)
				{
					compList_.Add(new ViewList("", "", "",  false))   ;
				}
				if(index >= currentListCount)
				{
					currentList_.Add(new ViewList("", "", "",  false))  ;
				}
			}
			for(int index = 0; index < compList_.Count && index < currentList_.Count ; index++)
			{
				ViewList compViewItem = (ViewList)compList_[index] ;
				ViewList currentViewItem = (ViewList)currentList_[index] ;
				// A null current value becomes "" so the comparisons below can use it.
				if(currentViewItem.Data == null)
				{
					currentViewItem.Data = "";
				}
				string title = currentViewItem.Title ;

				//ｽﾃｰﾀｽ
				if(title.Equals(rm.GetString("00099")))
				{
					// From the status row to the end of the lists, all remaining pairs are treated
					// as one block. The compare values are collected in tempStatas and the current
					// values in tempComp1.
					int tempCount = index ;
					bool bolNextFlg = false ;
					string statas1 = "";
					string statas2 = "";
					ArrayList tempComp1 = new ArrayList();
					ArrayList tempCurrent2 = new ArrayList();
					ArrayList tempStatas = new ArrayList();
					tempCount = index ;
					for(;tempCount < compList_.Count && tempCount < currentList_.Count; tempCount++) {
						ViewList tempCompViewItem = (ViewList)compList_[tempCount];
						ViewList tempCurrentViewItem = (ViewList)currentList_[tempCount];
						tempStatas.Add(tempCompViewItem.Data) ;
						tempComp1.Add(tempCurrentViewItem.Data);
					}
					// The block counts as changed if any pair in it differs.
					for(int count3 = 0; count3 < tempStatas.Count; count3++)
					{
						statas1 = tempStatas[count3].ToString();
						statas2 = tempComp1[count3].ToString();
						if(!statas1.Equals(statas2)) {
							bolNextFlg = true ;
							break;
						} else {
							if(bolNextFlg) {
								break;
							}
						}
					}
					// In a changed block, each row is flagged only when its own value is
					// non-empty. For example, pairs ("1","1") and ("2","") flag both rows of the
					// first pair but only the compare row of the second. In an unchanged block,
					// every flag is cleared. index advances through the whole block, so the outer
					// loop ends after it.
					if(bolNextFlg) {
						for(int count4 = 0; count4 < tempStatas.Count; count4++)
						{
							compViewItem = (ViewList)compList_[index];
							currentViewItem = (ViewList)currentList_[index];
							statas1 = tempStatas[count4].ToString();
							statas2 = tempComp1[count4].ToString();
							if("".Equals(statas1))
							{
								compViewItem.chg     = false;
							}
							else
							{
								compViewItem.chg     = true ;
							}
							if ("".Equals(statas2))
							{
								currentViewItem.chg  = false ;
							}
							else
							{
								currentViewItem.chg  = true ;
							}
							index++ ;
						}
					} else {
						for(int count4 = 0; count4 < tempStatas.Count; count4++)
						{
							compViewItem = (ViewList)compList_[index];
							currentViewItem = (ViewList)currentList_[index];
							compViewItem.chg     = false;
							currentViewItem.chg  = false;
							index++ ;
						}
					}
				} else {
					// NUL characters are stripped from the compare value first; both rows of the
					// pair get chg set when the strings differ.
					compViewItem.Data   = compViewItem.Data.Replace("\0", "");
					compViewItem.chg    = (!compViewItem.Data.Equals(currentViewItem.Data)) ? true : false;
					currentViewItem.chg = (!compViewItem.Data.Equals(currentViewItem.Data)) ? true : false;
				}
			}
		}

		/// <summary>
		/// ViewListに対するｵﾍﾟﾚｰｼｮﾝを行います
		/// </summary>
		private ArrayList opeViewList()
		{
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG) ;

			ArrayList rtn = new ArrayList();

			string shigyosha = "";
			// Each blank title in compList_ is filled with the last non-blank title above it. This
			// changes those rows in place, so continuation rows are found by title below.
			for (int index = 0; index < compList_.Count; index++)
			{
				ViewList viewItem = (ViewList)compList_[index];
				string title = viewItem.Title ;
				if("".Equals(title.Trim()))
				{
					viewItem.Title = shigyosha ;
				}
				else
				{
					shigyosha = title;
				}
			}

			shigyosha = "" ;
			string temp = "" ;
			//1行ずつﾙｰﾌﾟ
			for (int index = 0; index < currentList_.Count; index++)
			{
				ViewList viewItem = (ViewList)currentList_[index];
				string title = viewItem.Title ;
				// A blank current title counts as the previous non-blank one; the row itself is
				// left unchanged.
				if("".Equals(title.Trim()))
				{
					title = temp ;
				}
				else
				{
					temp = title ;
				}
				// Consecutive current rows with the same title are handled once, and every compare
				// row with that title, ignoring case, is copied in order. For example, current
				// titles "A", "", "B" give all compare rows titled A and then all titled B.
				if(!shigyosha.Equals(title))
				{
					bool findFlg = false ;
					//ﾀｲﾄﾙ探索ﾙｰﾌﾟ
					for (int count = 0; count < compList_.Count; count++)
					{
						ViewList serchViewItem = (ViewList)compList_[count];
						string serchTitle = serchViewItem.Title;
						if(title.ToUpper().Equals(serchTitle.ToUpper()))
						{
							rtn.Add(new ViewList(serchTitle, serchViewItem.Data, "",
								serchViewItem.Data3, false, serchViewItem.UnDisp,
								serchViewItem.DataKind)) ;
							findFlg = true ;
						}
					}

					//not find
					if(!findFlg && viewItem.UnDisp)
					{
						// A title absent from compList_ gets one substitute row. A hidden current
						// row keeps its own value with DataKind 1, a DataKind 1 row shows its
						// Data3, and any other row shows the resource 00048 text that save skips.
						rtn.Add(new ViewList(title, viewItem.Data, "", "", false, true, 1)) ;
					}
					else if(!findFlg)
					{
						if(viewItem.DataKind == 1)
						{
							rtn.Add(new ViewList(title, viewItem.Data3, "",
								viewItem.Data3, false, true,
								1)) ;
						}
						else
						{
							rtn.Add(new ViewList(title, rm.GetString("00048"), "", false)) ;
						}
					}

					shigyosha = title ;
				}
			}

			return rtn ;
		}

		/// <summary>
		/// ﾌｧｲﾙｵｰﾌﾟﾝ
		/// </summary>
		protected string getLoadFileName()
		{
			// Returns the chosen path, or "" when the native call returns false; load treats "" as
			// a cancel.
			string rtn  = ""  ;
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
			// The 256-character capacities are passed as the buffer sizes. The leading "\0" gives
			// the dialog an empty initial file name.
			System.Text.StringBuilder filename = new System.Text.StringBuilder(256) ;
			System.Text.StringBuilder fileTitle = new System.Text.StringBuilder(256) ;
			string initDir    = "\\My Documents\\" + SaveDirectory ;
			// The foreground window at this moment becomes the dialog's owner.
			hWnd_           = GetForegroundWindow() ;

			nint hWnd        = hWnd_ ;
			filename.Append("\0") ;
			fileTitle.Append("\0") ;

			if (!System.IO.Directory.Exists(initDir))
			{
				System.IO.Directory.CreateDirectory(initDir) ;
			}

			// The filter uses NUL-separated description and pattern pairs ending in a double NUL,
			// the Win32 common dialog format.
			if ( gsGetOpenFileName(
				hWnd,
				"text File (*.txt)\0*.txt\0\0",
				filename,
				(uint)filename.Capacity,
				fileTitle,
				(uint)fileTitle.Capacity,
				initDir + "\\",
				rm.GetString("00100"),
				OFN_EXPLORER)
				)
			{
				rtn = filename.ToString();
			}

			return rtn ;
		}

		/// <summary>
		/// ｻｰﾎﾞ状態１とｻｰﾎﾞ状態４の良品数データを照合処理
		/// </summary>
		private void getStatas(ArrayList aryStatusCu1 ,ArrayList aryStatusCu4, ArrayList aryStatusBe1 ,ArrayList aryStatusBe4)
		{

			// Aligns two status lists into Cu4 and Be4. The longer list is walked, and each value
			// is paired with an equal value in the shorter list. When no value matches, the entry
			// at the same position in the shorter list is added if it appears nowhere from that
			// position on in the longer list; otherwise "" is added. Example: Cu1 [a,b,c] and Be1
			// [a,c] give Cu4 [a,b,c] and Be4 [a,"",c]. Lists of equal length are copied pair by
			// pair. An empty shorter list adds nothing.
			int intCount = aryStatusBe1.Count ;
			if(aryStatusBe1.Count < aryStatusCu1.Count){
				intCount = aryStatusCu1.Count;
			}

			if(intCount > aryStatusBe1.Count){

				for(int i = 0;i < aryStatusCu1.Count;i++){

					String oLastStatus1 = aryStatusCu1[i].ToString();

					for(int j = 0;j < aryStatusBe1.Count;j++){

						String oLastStatus2 = aryStatusBe1[j].ToString();

						if(oLastStatus2.Equals(oLastStatus1)){

						aryStatusCu4.Add(aryStatusCu1[i].ToString());
						aryStatusBe4.Add(aryStatusBe1[j].ToString());
						break ;
						} else {
							if(j == aryStatusBe1.Count -1){
								if(i < aryStatusBe1.Count){
									string oLast1 = aryStatusBe1[i].ToString();

									if(!"".Equals(oLast1)){
										for(int j1 = i;j1 < aryStatusCu1.Count;j1++){
											String oLastStatus12 = aryStatusCu1[j1].ToString();
											if(oLastStatus12.Equals(oLast1)){
												aryStatusBe4.Add("");
												break ;
											}	else {
												if(j1 == aryStatusCu1.Count - 1){
													aryStatusBe4.Add(oLast1);
												}
											}
										}

									} else {
										aryStatusBe4.Add("");
									}
								} else {
									aryStatusBe4.Add("");
								}

							aryStatusCu4.Add(aryStatusCu1[i].ToString());

							}
						}

					}
				}
			} else if(intCount > aryStatusCu1.Count){

				for(int i = 0;i < aryStatusBe1.Count;i++){

					String oLastStatus1 = aryStatusBe1[i].ToString();

					for(int j = 0;j < aryStatusCu1.Count;j++){

						String oLastStatus2 = aryStatusCu1[j].ToString();

						if(oLastStatus2.Equals(oLastStatus1)){

							aryStatusCu4.Add(aryStatusCu1[j].ToString());
							aryStatusBe4.Add(aryStatusBe1[i].ToString());
							break ;

						} else {
							if(j == aryStatusCu1.Count -1){
								if(i < aryStatusCu1.Count){
									string oLast1 = aryStatusCu1[i].ToString();

									if(!"".Equals(oLast1)){
										for(int j1 = i;j1 < aryStatusBe1.Count;j1++){
											String oLastStatus12 = aryStatusBe1[j1].ToString();
											if(oLastStatus12.Equals(oLast1)){
												aryStatusCu4.Add("");
												break ;
											}	else {
												if(j1 == aryStatusBe1.Count - 1){
													aryStatusCu4.Add(oLast1);
												}
											}
										}

									} else {
										aryStatusCu4.Add("");
									}
								} else {
									aryStatusCu4.Add("");
								}

								aryStatusBe4.Add(aryStatusBe1[i].ToString());
							}
						}


					}

				}

			} else {

				for(int i = 0;i < intCount;i++){

					aryStatusCu4.Add(aryStatusCu1[i].ToString());
					aryStatusBe4.Add(aryStatusBe1[i].ToString());

				}

			}

		}

		//=========================================
		// データ表示用クラス
		//=========================================
		// 表示用保持クラス
		//=========================================
		public class ViewList
		{
			/// <summary>
			/// One display row. compare sets chg on paired rows, opeViewList reads UnDisp, DataKind
			/// and Data3, and save skips rows with UnDisp set.
			/// </summary>
			protected string title_;                    //　項目名
			protected string data_;                     //  データ
			protected string data2_;                    //  完成ボールに対する内容
			protected string data3_;                    //  レーザ画面用
			protected bool chg_;                        //　更新
			protected bool undisp_ = false ;            //  表示not表示
			protected int dataKind_ = 0 ;           //  欠陥画像済 0:OFF/1:ON

			public ViewList()
			{
			}

			public ViewList(string title, string data, string data2) : this(title, data, data2, false)
			{
			}

			/// <summary>
			/// Leaves data3_ null, undisp_ false and dataKind_ 0; load builds its rows with this
			/// constructor.
			/// </summary>
			public ViewList(string title, string data, string data2, bool chg)
			{
				title_ = title ;
				data_  = data ;
				data2_ = data2 ;
				chg_   = chg ;
			}

			/// <summary>
			/// Full form used by opeViewList to carry Data3, UnDisp and DataKind over into rebuilt
			/// rows.
			/// </summary>
			public ViewList(string title, string data, string data2, string data3,
				bool chg, bool undisp, int dataKind)
			{
				title_ = title ;
				data_  = data ;
				data2_ = data2 ;
				data3_ = data3 ;
				chg_   = chg ;
				undisp_ = undisp ;
				dataKind_ = dataKind ;
			}

			public string Title
			{
				set {title_ = value ;}
				get {return title_ ;}
			}
			public string Data
			{
				set {data_ = value ;}
				get {return data_ ;}
			}
			public string Data2
			{
				set {data2_ = value ;}
				get {return data2_ ;}
			}
			public string Data3
			{
				set {data3_ = value ;}
				get {return data3_ ;}
			}
			
			public bool chg
			{
				set {chg_ = value ;}
				get {return chg_ ;}
			}
			
			public bool UnDisp
			{
				set {undisp_ = value ;}
				get {return undisp_ ;}
			}
			public int DataKind
			{
				set {
					dataKind_ = value ;
				}
				get {
					return dataKind_ ;
				}
			}
		}

		//=========================================
		// ファイル保存用
		//=========================================

		public class ViewData
		{
			/// <summary>
			/// loadDate also serves as the loaded-file marker that isLoad and change test.
			/// </summary>
			protected string loadDate_   ;    //  位置学習＿日付
			protected string loadUser_   ;    //  位置学習＿ユーザ名
			protected string loadKishu_  ;    //  仕様データ
			protected double out_        ;    //　ｱｳﾄﾚｰﾀ直径
			protected double inp_        ;    //  ｲﾝﾌﾟｯﾄﾚｰﾀ直径
			protected double temp_       ;    //  ﾚｲﾔ直径
			protected double lo_         ;    //  ﾚｲﾔ直径
			protected double hi_         ;    //  ﾚｲﾔ直径

			public string loadDate
			{
				set {loadDate_ = value    ;}
				get {return loadDate_ ;}
			}
			public string loadUser
			{
				set {loadUser_ = value  ;}
				get {return loadUser_ ;}
			}
			public string loadKishu
			{
				set {loadKishu_ = value ;}
				get {return loadKishu_ ;}
			}
			public double Out
			{
				set {out_ = value       ;}
				get {return out_ ;}
			}
			public double inp
			{
				set {inp_ = value       ;}
				get {return inp_ ;}
			}
			public double temp
			{
				set {temp_ = value      ;}
				get {return temp_ ;}
			}
			public double lo
			{
				set {lo_ = value        ;}
				get {return lo_ ;}
			}
			public double hi
			{
				set {hi_ = value        ;}
				get {return hi_ ;}
			}
			public Selrinia.Comm.Datalink.SFNComm.SfnDatabase loadDb
			{
				set {loadDb_ = value    ;}
				get {return loadDb_ ;}
			}

			protected Selrinia.Comm.Datalink.SFNComm.SfnDatabase loadDb_ = null ;

			// シリアライズするストリームライター
			public bool seriaze(System.IO.StreamWriter sw)
			{
				// Writes loadDate, loadUser and loadKishu, then out_, inp_ and temp_, one per
				// line, and lets loadDb_ write the rest; lo_ and hi_ are not written. Any
				// exception, including one from a null loadDb_, is caught and gives false.
				bool rtn = false ;

				try
				{
					sw.WriteLine(loadDate  ) ;                // loadDate_

					sw.WriteLine(loadUser_) ;

					sw.WriteLine(loadKishu_);                 // loadKishu
					sw.WriteLine(out_.ToString());            // out_     double
					sw.WriteLine(inp_.ToString()) ;           // inp_     double
					sw.WriteLine(temp_.ToString()) ;          // temp_    double

					rtn = loadDb_.serialize(sw) ;             // loaddb_

				}
				catch(Exception)
				{

				}
				return rtn ;
			}
		}

		/// <summary>
		/// The returned handle is used only as the owner of the open-file dialog.
		/// </summary>
		[DllImport("Coredll")]
		private static extern nint GetForegroundWindow();

		/// <summary>
		/// getLoadFileName treats a true result as a chosen file and reads its path from lpstrFile.
		/// </summary>
		[DllImport("gsgetfile")]
		private static extern bool gsGetOpenFileName(
			nint hwndOwner,
			String lpstrFilter,
			StringBuilder lpstrFile,
			uint nMaxFile,
			StringBuilder lpstrFileTitle,
			uint nMaxFileTile,
			String lpstrInitialDir,
			String lpstrTitle,
			uint Flags);

		//**************************************
		//abstract method
		//**************************************
		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝｸﾘｯｸﾊﾝﾄﾞﾗ
		/// </summary>
		/// <param name="index">ﾎﾞﾀﾝﾂﾘｽﾄのIndex</param>
		/// <returns>１：Close</returns>
		public abstract int btnCommand_Click(int index);
		/// <summary>
		/// 解説表示処理
		/// </summary>
		public abstract void dispManual();
	}
}
