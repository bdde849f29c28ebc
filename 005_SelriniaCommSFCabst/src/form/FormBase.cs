/*
 * Common base for the screens. Each one holds the application context, an optional parent screen,
 * a communication stack, the WinForms Form it drives and a title. Derived classes supply show,
 * designDisplay and collectdata, and show(parent) records the parent first so that back can return
 * to it. home and homeNoMsg end the session through backhome, and nonVol confirms with the user
 * and then writes non-volatile memory through the stack, retrying. The remaining helpers read a
 * per-model manual CSV into a key-to-text table and show one entry in a help box.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Resources;
using System.Threading;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.Comm.SFCabst.form
{
    /// <summary>
    /// 各フォーム共通基本クラス
    /// </summary>
	public abstract class FormBase
	{
        #region 変数定義
		/// <summary>アプリケーションクラス</summary>
		protected ApplicationContext app_ = ApplicationContext.GetInstance();
		/// <summary>一つ前表示したフォーム</summary>
		protected FormBase parentForm_ = null;
		/// <summary>通信スタック</summary>
		protected CommunicationStack comStack_;
		/// <summary>現在表示しているフォーム</summary>
		protected Form curForm_ = null;
		/// <summary>表示フォームタイトル</summary>
		protected string title_ = "";
        #endregion 変数定義

        #region abstractメソッド
        /// <summary>表示移動時に呼び出すメソッド</summary>
		abstract public bool show();
        /// <summary>開発者専用画面を表示するメソッド</summary>
        abstract public bool designDisplay();
        /// <summary>データ収集画面のように処理の流れが異なるものを対象としたメソッド</summary>
        abstract public bool collectdata();
        #endregion abstractメソッド
        #region プロパティ
        /// <summary>通信スタック</summary>
        public Selrinia.Comm.SFCabst.com.CommunicationStack ComStack
		{
			// comStack_ starts null. nonVol and Terminate dereference it, so it must be assigned
			// here before either runs.
			get{return comStack_;}
            set{comStack_=value;}
		}
		/// <summary>表示フォーム</summary>
		public System.Windows.Forms.Form curForm
		{
			// Write-only. back calls Close and backhome calls Hide on the form stored here, so it
			// must be set before either runs.
			set{curForm_ = value;}
		}
		/// <summary>
		/// タイトル
		/// </summary>
		public string Title{
			set{title_=value;}
			get{return title_;}
		}
        #endregion プロパティ

        /// <summary> 表示移動時に呼び出すメソッド </summary>
        /// <param name="parent">表示していた親フォーム</param>
        /// <returns>移動の成否</returns>
        public bool show(FormBase parent)
		{
			// Stores the parent before delegating to the derived show, so back can later call that
			// parent's show.
			parentForm_ = parent;
			return show();
		}
        /// <summary>
        /// 戻るボタンクリック時のメソッド
        /// </summary>
        /// <returns>成否</returns>
		protected bool back()
		{
			// Returns false and closes nothing when no parent was recorded. Otherwise the result
			// is the parent's show(), and the current form is closed whatever that result was.
			bool isSucceed = false;
			if (parentForm_ != null)
			{
				// 親画面ありで「戻る」クリックは「前メニューに戻る」
				isSucceed = parentForm_.show();
				// 画面を閉じる。
				curForm_.Close();
			}
			return isSucceed ;
		}
        /// <summary>
        /// HOMEボタン押下時のメソッド
        /// </summary>
        public void home()
		{
			// This log comes from LogOut.GetInstance(), while backhome takes its log object from
			// the session.
			LogOut oLog = LogOut.GetInstance();
            // The SELRINIA resource manager must be registered. Only a Yes answer leaves to home; both
            // answers are logged, and the prompt defaults to the second button.
            ResourceManager resman = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

			// HOMEボタン押下
			if (CommonCommand.QuestionMessage(resman.GetString("00057")+"\n"+resman.GetString("00129"),"",MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{

				// Yes path: logs the choice, then leaves through backhome.
				oLog.write_log(Title, resman.GetString("00057")+" "+resman.GetString("00129")+ ", "+resman.GetString("00002"));
				backhome();
			}
			// 戻る押下
			else
			{
				// Any other answer only logs, and the current screen stays open.
				oLog.write_log(Title, resman.GetString("00057")+" "+resman.GetString("00129")+ ", "+resman.GetString("00003"));
			}
		}

        /// <summary>
        /// HOMEボタン押下時のメソッド
        /// </summary>
        public void homeNoMsg()
        {
            // Same exit as home, but with no confirmation prompt and no choice logged.
            backhome();
        }

        /// <summary>
        /// HOME移動処理
        /// </summary>
        private void backhome()
        {
            // Order matters. The form is hidden first, then the login entry is written and the log
            // closed using the object read from the session. Only after that is the session
            // terminated, because that object is read from the session being ended.
            curForm_.Hide();

            // セッション破棄
            SessionContext session = app_.getSession();
            LogOut oLog = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
            oLog.write_log_login(1);
            oLog.Path = null;
            oLog.Close();
            app_.terminateSession();
        }
        /// <summary>
		/// 不揮発メモリへ書き込み（EEPROM)
		/// </summary>
		/// <returns>処理成否（true：成功、false：失敗）</returns>
		protected bool nonVol()
		{
			// modCode 1 goes unchanged to showProgress and writeNVM on every attempt.
			int modCode = 1;
			ulong cmdCode = 0;				// コマンド -> 0:成功、１：実行中、２：失敗
			ulong reQuestCode = 0;			// 要求コード ->　0:正常、１：通信エラー、２：ステータス異常、３：チムアウト、４：テリミエラー 
			bool ret = false;

            // ログオブジェクト取得
            LogOut oLog = LogOut.GetInstance();
            ResourceManager resman = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);

            //  不揮発メモリへ書き込みが押下されたとき
			if (CommonCommand.QuestionMessage(resman.GetString("00212"), "", MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{

                // Logged once per confirmed request, before the first attempt.
                oLog.write_log(Title, resman.GetString("00212")+ ", "+resman.GetString("00229"));
				// 待機時間の為のLoop
				while (true)
				{
                    // プログレスバー表示
                    comStack_.showProgress(modCode);

					// 不揮発メモリへ書き込み(EEPROM)
                    ret = comStack_.writeNVM(modCode, out cmdCode, out reQuestCode);

                    // プログレスバー閉じる
                    comStack_.closeProgress();

                    // 待機応答のときはループ
                    if (reQuestCode != 1)
                        break;

					// Reached only when reQuestCode came back 1. The pause blocks the calling
					// thread for 3000 ms. There is no pass limit, so the loop repeats until
					// writeNVM reports another code.
					System.Threading.Thread.Sleep(3000);
				}

				// 成功した場合
                if (ret)
                {
                    // With ret true, reQuestCode 2 shows the error box with resource 00214. Any
                    // other code, 0 for example, shows the information box with 00213. When ret is
                    // false, no message box appears and false is returned.
                    if (reQuestCode == 2)
                    {
                        CommonCommand.ErrorMessage(resman.GetString("00214"), "");
                        //  不揮発メモリへ書き込みログ
                        oLog.write_log(Title, resman.GetString("00214"));
                    }
                    else
                    {
                        CommonCommand.InformationMessage(resman.GetString("00213"), "");
                        //  不揮発メモリへ書き込みログ
                        oLog.write_log(Title, resman.GetString("00213"));
                    }
                }
			}
            else
            {
                // Declining only logs; ret keeps its initial false, and that value is returned.
                oLog.write_log(Title, resman.GetString("00212") + ", " + resman.GetString("00230"));
            }
			return ret;
		}

		/// <summary> 
		/// アプリケーション終了処理
		/// </summary>
		public void Terminate()
		{
			// Closes only the communication stack, which must have been set through ComStack.
			comStack_.Close();
		}
        /// <summary>
        /// 共通マニュアルのcsvを開く。
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns></returns>
        public Hashtable getCsvMessage(string filePath)
        {
            Hashtable htMessage = new Hashtable();
            // A missing or unopenable file yields an empty list, and so an empty table.
            ArrayList tmpList = OpenFileLine(filePath);
            htMessage = getMessage(tmpList);
            return htMessage;
        }
        /// <summary>
        /// ファイルを読み込む。
        /// 1行読む
        /// </summary>
        /// <return></return>
        public ArrayList OpenFileLine(string fileName)
        {
            ArrayList alLine = new ArrayList();
            // A missing path returns an empty list instead of throwing. A path naming a directory
            // also fails File.Exists and takes this branch.
            if (!File.Exists(fileName)) {
                return alLine;
            }

            FileStream fs;
            try
            {
                // Opened for reading only; a file locked by another process lands in the catch.
                fs = File.Open(fileName, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                // Any open failure is swallowed and gives the same empty list as a missing file.
                return alLine;
            }

            StreamReader fSR = new StreamReader(fs, StringUtil.encode());
            string sLine;
            // Every line is kept in order, blank ones included, without its line ending. Errors
            // raised while reading are not caught here.
            while ((sLine = fSR.ReadLine()) != null)
            {
                alLine.Add(sLine);
            }
            fSR.Close();
            fs.Close();
            return alLine;
        }
        /// <summary>
        /// メッセージのコレクションをとる。
        /// </summary>
        /// <param name="alLine">ファイルの行リスト</param>
        /// <returns></returns>
        public Hashtable getMessage(ArrayList alLine)
        {
            Hashtable htMessage = new Hashtable();
            for (int i = 0; i < alLine.Count; i++)
            {
                string key = "";
                string messageb = "";
                string lineStr = (string)alLine[i];
                // ","区切りの文字列をArraylistに入れる。
                ArrayList arrLineCsv = stringTokenizer(lineStr, ",");
                // Lines with no comma yield one token and are skipped. Example: "k01,Press,OK"
                // splits into k01, Press and OK. The key is k01 and the message is rejoined as
                // "Press,OK", so every comma after the first belongs to the text.
                if (arrLineCsv.Count > 1)
                {
                    key = (string)arrLineCsv[0];
                    messageb = (string)arrLineCsv[1];
                    if (arrLineCsv.Count > 2)
                    {
                        for (int j = 2; j < arrLineCsv.Count; j++)
                        {
                            messageb += "," + (string)arrLineCsv[j];
                        }
                    }
                    // Hashtable.Add throws ArgumentException when a key repeats, so each key may
                    // appear on only one line of the file.
                    htMessage.Add(key, messageb);
                }
            }
            return htMessage;
        }

        /// <summary>
        /// ","区切りの文字列をArraylistにして返す
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="delimiter">区切り文字:string</param>
        /// <returns></returns>
        public ArrayList stringTokenizer(string str, String delimiter)
        {
            int offset, index;
            ArrayList arr = new System.Collections.ArrayList();
            // Each pass takes the text from offset up to the next delimiter and then skips past
            // the delimiter; the final Add takes the rest. Example with ",": "a,,b," gives "a",
            // "", "b", "". Empty and trailing fields are kept, and a string with no delimiter
            // gives one element.
            for (offset = 0; (index = str.IndexOf(delimiter, offset)) != -1; offset = index + delimiter.Length)
            {
                arr.Add(str.Substring(offset, index - offset));
            }
            arr.Add(str.Substring(offset));
            return arr;
        }

        /// <summary>
        /// "\n"を改行に置き換える
        /// </summary>
        /// <param name="message">文字列</param>
        /// <returns></returns>
        public string convertKaigyo(string message)
        {
            // The target is a literal backslash followed by n in the text, not a newline
            // character. Idx + 2 skips both characters. Example: the characters a, b, backslash,
            // n, c become "ab", a line break, then "c".
            string str1 = "\\n";

            string retMessage = "";
            bool roopFlg = true;
            while (roopFlg)
            {
                int Idx = message.IndexOf(str1);
                if (Idx != -1)
                {
                    retMessage += message.Substring(0, Idx) + "\n";
                    roopFlg = true;
                    message = message.Substring(Idx + 2);
                }
                else
                {
                    retMessage += message.Substring(0);
                    roopFlg = false;
                }
            }
            return retMessage;

        }
        /// <summary>
        /// ファイル名を取得する。
        /// </summary>
        /// <param name="kisyu">文字列</param>
        /// <returns></returns>
        public string getFilePath(string kisyu)
        {
            string filePath = "";
            string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly()
                .GetModules()[0].FullyQualifiedName);
            string langStr = "";
            // Example: with kisyu "ABC" the path becomes the assembly directory plus
            // \manual\abc\manual_abc_ followed by the JP or US constant and .csv. Any other
            // language value leaves only the folder path, which OpenFileLine rejects, so the help
            // box shows no text. A missing language entry leaves langStr null, and Equals then
            // throws NullReferenceException.
            filePath = curDir + "\\manual\\" + kisyu.ToLower();
            Hashtable htPrm = (Hashtable)ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            langStr = (string)htPrm[(Constant.SYSPRM_LANG)];
            if (langStr.Equals(Constant.PRM_LANG_JP))
            {
                filePath += "\\manual_" + kisyu.ToLower() + "_" + Constant.PRM_LANG_JP + ".csv";
            } 
            else if (langStr.Equals(Constant.PRM_LANG_US))
            {
                filePath += "\\manual_" + kisyu.ToLower() + "_" + Constant.PRM_LANG_US + ".csv";
            }
            return filePath;
        }
        /// <summary>
        /// 共通マニュアルのcsvを開いてマニュアルを表示する
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <param name="messageKey">マニュアルのキー</param>
        /// <returns></returns>
        public void manualShow(string filePath, string messageKey)
        {
            ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string dispMessage = "";
            Hashtable messageHash = new Hashtable();
            messageHash = getCsvMessage(filePath);
            // An unknown key or an empty table leaves dispMessage empty, and the help box is still
            // shown, with no text.
            if (messageHash.ContainsKey(messageKey)){
                dispMessage = (string)messageHash[messageKey];
            }
            // コメントボックス表示
            CommonCommand.DialogHelpBox(convertKaigyo(dispMessage),"");
        }

		/// <summary>
		/// マニュアルメッセージの編集
		/// </summary>
		/// <param name="no">マニュアルNo</param>
		/// <returns>作成したマニュアルメッセージ</returns>
		protected string dispManualSet(string no)
		{
			// Returns an empty string for every input; no manual lookup happens here.
			string message = "";
			
			return message;
		}
    }
}
