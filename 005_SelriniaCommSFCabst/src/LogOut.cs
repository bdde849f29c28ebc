/*
 * Keeps one shared operation log per login as a text file and reads log files back into a ListBox.
 * Open creates a new file named from the user and login time and writes a header line taken from
 * the resources. Each write method then appends one timestamped, comma-separated line and flushes
 * at once, so the file stays current even if the program stops. Close releases the writer.
 * OpenLogFile checks the header, turns @ back into commas and wraps long fields for display. User
 * must be set before Open, and each write returns false until Open has succeeded and again after
 * Close.
 */
using System;
using System.Reflection;

using System.IO;
using System.Resources;
using System.Windows.Forms;

using System.Collections;


namespace Selrinia.Comm.SFCabst
{
	/// <summary>
	/// LogOut クラスの概要の説明です。
	/// </summary>
	public class LogOut
	{
		/// <summary>
		/// Set by the constructor itself, so GetInstance and any direct construction share one
		/// object, and a second direct construction throws.
		/// </summary>
		private static LogOut instance_ = null;

		/// <summary>
		/// Captured from the application context when the object is built; write_log_header reads
		/// it again before each use.
		/// </summary>
		private SessionContext session_;
		private string path_ = null;
		private string user_;

		private string tag_;

		/// <summary>
		/// Bit flags read only by write_log_status, which logs the low four bits and ignores the
		/// rest.
		/// </summary>
		private int status_;

		private string openFileName_;

		public string Path
		{
			get{return path_;}
			set{path_ = value;}
		}

		public string User
		{
			set { user_ = value; }
		}

		public string Tag
		{
			set { tag_ = value; }
		}

		public int Status
		{
		   set { status_ = value; }
		}

		public string OpenFileName
		{
			get{return openFileName_;}
			set{openFileName_ = value;}
		}

		/// <summary>
		/// Null before Open and after Close; every write method checks it and returns false while
		/// it is null, and IsOpen reports the same test.
		/// </summary>
		private StreamWriter file_ = null;

		public bool IsOpen
		{
			get
			{
				if (file_ != null) return true;
				return false;
			}
		}

		/// <summary>
		/// Kept open beside the writer so OpenLogFile(ListBox) can seek back and reread the file
		/// that is still being written; closing the writer also closes this stream.
		/// </summary>
		private FileStream fs_;
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		public LogOut()
		{
			if (instance_ != null) 
			{
				throw new System.InvalidOperationException("インスタンスは既に生成されています。");
			}  
			instance_ = this; 

			session_ = app_.getSession();
		}

		public static LogOut GetInstance()
		{
			if (instance_ == null)
			{
				// Activator runs the public constructor, which already stores the new object in
				// instance_, so this assignment writes the same reference again.
				instance_ = (LogOut) Activator.CreateInstance(typeof(LogOut));
			}

			return instance_;
		}

		public bool Open(DateTime login)
		{
			string folder = @"\My Documents\CPadLog";

			try
			{
	            Directory.CreateDirectory(folder);

				// The name is the user, an underscore and a twelve-digit year-to-minute stamp;
				// with no user set, the name begins with the underscore.
				this.path_ = folder + @"\" + user_ + "_" + login.ToString("yyyyMMddHHmm") + ".txt";
				// CreateNew fails when the file already exists, for example on a second Open for
				// the same user in the same minute, and the catch then returns false;
				// FileShare.Read still lets other readers open the file while it is written.
				this.fs_ = new FileStream(@path_, System.IO.FileMode.CreateNew, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
				file_ = new StreamWriter(@fs_, StringUtil.encode());

				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);


				// OpenLogFile accepts a file only when its first line contains this same resource
				// text.
				file_.WriteLine(resmng.GetString("00095"));


				file_.Flush();
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ログイン/ログアウトのログを記録
		/// </summary>
		/// <param name="login"></param>
		/// <returns></returns>
		public bool write_log_login(int login)
		{
			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

				if (file_ == null) return false;

				string str = "";

				str += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

				// 0 and 1 choose the two resource labels; any other value writes only the time and
				// the user.
				if( login == 0 ) {
                    str += ", " + resmng.GetString("00113");
                }
                else if (login == 1) {
                    str += ", " + resmng.GetString("00131");
                }

				str += ", " + user_;

				file_.WriteLine(str);
				file_.Flush();

				return true;
			}
			catch
			{
			
				return false;
			}
		}
		/// <summary>
		/// ヘッダ（機種、タグ）のログを記録
		/// mode ..... 0:通常、1:DE
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public bool write_log_header(int mode, string tag)
		{
			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

				// Read again here so the device name comes from the session the application holds
				// now.
				session_ = ApplicationContext.GetInstance().getSession();

				if (file_ == null) return false;

				string str = "";
				string device = (string)session_.getAttribute(Constant.SESSION_DEVICE);

				str += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
				// A missing device name makes Trim throw, and the catch turns that into a false
				// return.
				str += ", " + device.Trim();

				str += ", " + tag;
				if( mode == 1 ) {
				    str += ", DE";
				}
				
				file_.WriteLine(str);
				file_.Flush();

				return true;
			}
			catch
			{

				return false;
			}
		}

		/// <summary>
		/// パラメータ変更のログを記録
		/// </summary>
		/// <param name="page_str"></param>
		/// <param name="log_str"></param>
		/// <returns></returns>
		public bool write_log(string page_str,string log_str)
		{
			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

				if (file_ == null) return false;

				string str = "";

				str += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
				
				str += ", " + page_str;

				str += ", " + log_str;


				file_.WriteLine(str);
				file_.Flush();

				return true;
			}
			catch
			{

				return false;
			}
		}

		/// <summary>
		/// ステータス変更のログを記録
		/// </summary>
		/// <returns></returns>
		public bool write_log_status()
		{
			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

				if (file_ == null) return false;

                string str = "";

				// Nothing is written unless at least one of the low four bits is set; for example,
				// status 0x10 writes no line but still returns true.
				if( (status_ & 0x0f) != 0x00 ) {
                	str += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                	str += ", ";

                	bool cat = false;

                	// Labels are joined with @ instead of commas, so the whole list stays one
                	// field when OpenLogFile splits on commas and then turns @ back into commas;
                	// status 0x0A writes the low-limit label, then @, then the fatal-error label.
                	if( (status_ & 0x08) == 0x08 ) {	// Low limit
                	    if( cat == true ) {
                	        str += "@" + resmng.GetString("00197");
                	    }
                	    else {
                	        str += resmng.GetString("00197");
                	        cat = true;
                	    }
                	}

                	if( (status_ & 0x04) == 0x04 ) {	// High limit
                	    if( cat == true ) {
                	        str += "@" + resmng.GetString("00196");
                	    }
                	    else {
                	        str += resmng.GetString("00196");
                	        cat = true;
                	    }
                	}

                	if( (status_ & 0x02) == 0x02 ) {	// Fatal error
                	    if( cat == true ) {
                	        str += "@" + resmng.GetString("00154");
                	    }
                	    else {
                	        str += resmng.GetString("00154");
                	        cat = true;
                	    }
                	}

                	if( (status_ & 0x01) == 0x01 ) {	// Simulation
                	    if( cat == true ) {
                	        str += "@" + resmng.GetString("00153");
                	    }
                	    else {
                	        str += resmng.GetString("00153");
                	        cat = true;
                	    }
                	}


                	file_.WriteLine(str);
                	file_.Flush();
                }

				return true;
			}
			catch
			{

				return false;
			}
		}

		/// <summary>
		/// 通信エラーのログを記録
		/// </summary>
		/// <returns></returns>
		public bool write_log_communication_error(string log_str)
		{
			try
			{
				Assembly asm = this.GetType().Assembly;
				ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

				if (file_ == null) return false;

				string str = "";

				str += DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

				str += ", " + log_str;


				file_.WriteLine(str);
				file_.Flush();

				return true;
			}
			catch
			{

				return false;
			}
		}

		/// <summary>
		/// ログファイルを閉じる
		/// </summary>
		public bool Close()
		{
			try
			{
				// With no open writer this throws and returns false, so a second Close returns
				// false; because the stream closes with the writer, OpenLogFile(ListBox) must run
				// before Close.
				file_.Close();
				file_ = null;
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool OpenLogFile(FileStream file, System.Windows.Forms.ListBox listBox1)
		{
			listBox1.Items.Clear();

			StreamReader sr = new StreamReader(file, StringUtil.encode());
			string line;
			long index = 0;
			bool rValue = false;
			bool flgComp = false;
			ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			while ((line = sr.ReadLine()) != null)
			{
				// Only the first line is checked for the header and it is never listed; later
				// lines are shown whether or not the check passes.
				if (index == 0)
				{
					if (line.IndexOf(resmng.GetString("00095")) != -1)
					{
						rValue = true;
					}
				}
				else
				{
					// The writers separate fields with ", ", so every field after the first keeps
					// a leading space here.
					ArrayList cstr = stringTokenizer(line, ",");
					ArrayList rstr = new ArrayList();
					// 登録時のカンマを置換
					for(int ii = 0; ii < cstr.Count; ii++)
					{
						string wstr = (string)cstr[ii];
						string ws = "";
						for (int j = 0; j < wstr.Length; j++)
						{
							string c = wstr.Substring(j, 1);
							// Restores the commas that write_log_status stored as @ so they cannot
							// split a field.
							if (c != null && !"".Equals(c) && "@".Equals(c)) { c = ","; }
							ws += c;
						}
						rstr.Add(ws);
						// A field longer than 35 bytes in the current encoding is wrapped into
						// several list rows by StringTokenizerWidthView.
						if(StringUtil.encode().GetByteCount(ws) > 35)
						{
							ArrayList pstr = StringUtil.StringTokenizerWidthView(ws, 35);
							// Drops an empty last piece that the wrapper can return, so no blank
							// row is added.
							if("".Equals(pstr[pstr.Count - 1].ToString()))
							{
								pstr.RemoveAt(pstr.Count - 1);
							}
							for(int jj = 0; jj < pstr.Count; jj++)
							{
								listBox1.Items.Add(pstr[jj]);
							}
						}
						else
						{
							listBox1.Items.Add(rstr[ii]);
						}
					}
				}
				index++;
			}
			if (rValue)
			{
				flgComp = true;
			}
			else
			{
				// A missing header produces a message and a false result, but the lines read are
				// already in the list.
				CommonCommand.InformationMessage(resmng.GetString("00225"),"");
			}
			return flgComp;
		}

		public void OpenLogFile(ListBox listBox1)
		{
			// The writer leaves the position at the end, so reading starts again from the
			// beginning.
			fs_.Seek(0, System.IO.SeekOrigin.Begin);

			OpenLogFile(fs_, listBox1);
		}

		public bool OpenLogFile(string fileName, ListBox listBox1)
		{
			bool rValue = false;

			// A missing file or one that cannot be opened gives false without clearing the list.
			if (!File.Exists(fileName)) return rValue;

			FileStream stream;
			try
			{
				stream = File.Open(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
			catch
			{
				return rValue;
			}

			rValue = OpenLogFile(stream, listBox1);

			stream.Close();
			
			return rValue;
		}

		/// <summary>
		/// 区切り文字で文字列を分割する
		/// </summary>
		/// <param name="str"></param>
		/// <param name="delimiter"></param>
		/// <returns></returns>
		private ArrayList stringTokenizer(string str, string delimiter)
		{
			ArrayList tokens = new ArrayList();
			int start = 0;
			int pos;

			// Empty pieces are kept: "a,,b" gives "a", "" and "b", a trailing comma gives a final
			// empty token, and text with no comma gives one token.
			while ((pos = str.IndexOf(delimiter, start)) != -1)
			{
				tokens.Add(str.Substring(start, pos - start));
				start = pos + delimiter.Length;
			}
			tokens.Add(str.Substring(start));

			return tokens;
		}
	}
}
