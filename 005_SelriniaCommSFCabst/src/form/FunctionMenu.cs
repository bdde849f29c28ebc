/*
 * Abstract base for paged menu screens. On construction each instance stores itself in the session
 * as the previous menu. It holds caption, enabled and font arrays for the menu and command
 * buttons, all exposed through properties. A 1-based page number steps through the captions at ten
 * per page, and out-of-range moves show an error instead of changing the page. Subclasses supply
 * the button handlers and the manual display.
 */
using System.Resources;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;

namespace Selrinia.Comm.SFCabst.form
{
	/// <summary>
	/// FunctionMenu の概要の説明です。
	/// </summary>
	public abstract class FunctionMenu : FormBase
	{
		protected int typeMenu_;

		protected string[] txtButtonCaption_;

		protected string[] txtCommandButton_;

		protected bool[] txtButtonEnabled_;

		protected bool[] txtCommandEnabled_;

		protected float[] txtButtonFont_ ;

        public int typeMenu
        {
            get{return typeMenu_;}
            set{typeMenu_=value;}
        }

        public int Page
        {
            get{return page_;}
            set{page_=value;}
        }

        public string[] ButtonCaption
        {
            get { return txtButtonCaption_;}
            set { txtButtonCaption_=value;}
        }
	
        public string[] txtCommandButton
        {
            get { return txtCommandButton_;}
            set { txtCommandButton_=value;}
        }

        public bool[] ButtonEnabled
        {
            get { return txtButtonEnabled_;}
            set { txtButtonEnabled_=value;}
        }

        public bool[] txtCommandButtonEnabled
        {
            get { return txtCommandEnabled_;}
            set { txtCommandEnabled_=value;}
        }

        public float[] ButtonFont
        {
            get { return txtButtonFont_;}
            set { txtButtonFont_=value;}
        }

		/// <summary>
		/// Pages are numbered from 1.
		/// </summary>
		protected int page_ = 1;

		public FunctionMenu()
		{
            // Requires an active session; if getSession returns null, the next line throws.
            SessionContext session = app_.getSession();
            // Later screens can find this menu through SESSION_PREV_MENU.
            session.setAttribute(Constant.SESSION_PREV_MENU, this);
		}

       /// <summary>
       /// 最大ページ数を算出します。
       /// </summary>
		/// <returns>最大ページ数</returns>
		public int maxPage( )
		{
			// Ceiling of length / 10: 23 captions give 2 + 1 = 3 pages, 20 give 2, none give 0.
			// txtButtonCaption_ must be set before the call.
			int maxpage = txtButtonCaption_.Length / 10;
			maxpage = maxpage + ( ( ( txtButtonCaption_.Length % 10 ) == 0 ) ? 0 : 1 );
			return maxpage;
		}

       /// <summary>
       /// 次ページ表示メソッドです。
       /// </summary>
       /// <returns>常に0</returns>
		public int nextPage()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            // 次ページが存在しないときあふれエラー
            if (page_ == maxPage())
            {
                CommonCommand.ErrorMessage(rm.GetString("00127"), "");
                return 0;
            }
			page_ += 1;
			return 0;
		}

       /// <summary>
       /// 前ページ表示メソッドです。
       /// </summary>
       /// <returns>常に0</returns>
		public int prevPage()
		{
            ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_SELRINIA_RESMNG);
            // 前ページが存在しないときあふれエラー
            if (page_ == 1)
            {
                CommonCommand.ErrorMessage(rm.GetString("00127"), "");
                return 0;
            }

			page_ -= 1;
			return 0;
		}

        /// <summary>
        /// サブ画面のボタン動作のスレッド化
        /// </summary>
        /// <param name="index">イベントボタンIndex</param>
        /// <returns>0：成功、1：失敗</returns>
        public abstract int btnMenu_Click(int index);

        /// <summary>
        /// コマンドボタン動作のスレッド化
        /// </summary>
        /// <param name="index">イベントボタンIndex</param>
        /// <returns>0：成功、1：失敗</returns>
        public abstract int btnCommand_Click(int index);

        /// <summary>
        /// マニュアル表示メソッドです。
        /// </summary>
        public abstract void dispManual();

	}
}
