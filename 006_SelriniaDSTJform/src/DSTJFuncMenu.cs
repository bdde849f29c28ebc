/*
 * Builds and dispatches a paged button menu for the DSTJ device in one of three menu types:
 * preparation, maintenance and all-function. designDisplay loads typeMenu_ from the session and
 * fills the captions from the device resource manager. It then enables or disables each button by
 * device software version, DE mode, Mt_NB and the remote-seal flag. btnMenu_Click turns a button
 * index and page_ into an item number and records the target form and next layout in the session;
 * the caller acts on those attributes, so this class never opens those forms itself. The one
 * exception is the update-history item, which opens a modal dialog and turns the pressed button
 * into a return code.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SELRINIA;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// 機能メニュー
	/// </summary>
	public class DSTJFuncMenu : FunctionMenu
	{
		/// <summary>コンストラクタ</summary>
		public DSTJFuncMenu()
		{
		}

		/// <summary>
		/// 取扱説明書表示
		/// </summary>
		public override void dispManual()
		{
			// Name keeps its initial value if typeMenu_ matches none of the three menu types, and
			// manualShow is still called with it.
			String Path = this.getFilePath(Constant.DEVICE_DSTJ);
			String Name = "";

			FuncMenuType eTypeMenu = (FuncMenuType)typeMenu_;
			switch (eTypeMenu)
			{
				case FuncMenuType.typePreparation:
					Name = Constant.MANUAL_PREPARATION;
					break;
				case FuncMenuType.typeMaintenance:
					Name = Constant.MANUAL_MAINTENANCE;
					break;
				case FuncMenuType.typeAllFunction:
					Name = Constant.MANUAL_ALL_FUNC;
					break;
			}
			this.manualShow(Path, Name);
		}

		/// <summary>タグ情報・バイナリ収集（エンジニアリングモード専用）</summary>
		/// <returns>
		/// </returns>
		public override bool show()
		{
			// Does no work and reports false for this menu.
			return false;
		}

		/// <summary>
		/// 分類メニューボタンクリック処理
		/// ・呼出したターゲットによって、フォームを切り替える
		/// </summary>
		/// <param name="index">呼出し押下されたメニューインデックス</param>
		/// <returns>
		/// 0 = OK　：　正常終了
		/// 1 = OK　：　亜種ポップアップ促し
		/// 2 = OK　：　HOMEポップアップ促し
		/// 3 = OK　：　帳票作成促し
		/// -1 = ERROR：　内部エラー</returns>
		public override int btnMenu_Click(int index)
		{
			//----------------------------------
			// セッション情報取得
			//------------------------------------
			SessionContext session = app_.getSession();

			//選択画面の取得
			session.setAttribute(Constant.SESSION_MENU_PAGE, page_);

			// リモートシール変化対応 v4.17 (2001.07.12) ------>
			bool bFlag = false;
			// The remote-seal attribute may be absent. Testing for null before unboxing avoids a
			// NullReferenceException, and an absent attribute counts as false, which disables the
			// remote-seal item.
			if (app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null)
				bFlag = (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			// <----- リモートシール変化対応 v4.17 (2001.07.12) ----->

			FuncMenuType eTypeMenu = (FuncMenuType)typeMenu_;
			switch (eTypeMenu)
			{
					// 設定編集モード
				case FuncMenuType.typePreparation:
				{
					// Each page holds ten buttons, so the item number is index + (page_ - 1) * 10.
					// On page 1 the index is used as is. An item number outside 0 to 9 matches no
					// case and falls through to return 0 with no session change.
					switch (index + ((page_ - 1) * 10))
					{
							// タグ番号設定
						case 0:
							displayTag();
							break;
							// レンジ設定
						case 1:
							displayRange();
							break;
							// プロセス温度補正（リモートシール時）
						case 2:
							// The remote-seal item navigates only when the flag is set. Otherwise
							// nothing is written to the session, which matches designDisplay
							// disabling this button when the flag is false.
							if (bFlag)
								displayRemoteSeal();
							break;
							// インディケータ
						case 3:
							displayIndicator();
							break;
							// ダンピング設定
						case 4:
							displayDamping();
							break;
							// 出力端子名称
						case 5:
							displayOutput();
							break;
							// フェイルセーフ方向
						case 6:
							displayFailSafeDir();
							break;
							// 出力選択設定
						case 7:
							displayOutputLimit();
							break;
							// タイトルメモ
						case 8:
							displayMemo();
							break;
							// モニタ
						case 9:
							displayMonitor();
							break;
					}
					break;
				}
					// メンテナンスモード
				case FuncMenuType.typeMaintenance:
				{
					// These cases follow the caption order that designDisplay builds for
					// maintenance, from 0 (monitor) to 8 (update history).
					switch (index + ((page_ - 1) * 10))
					{
							// モニタ・セット
						case 0:
							displayMonitor();
							break;
							// セット
						case 1:
							displaySet();
							break;
							// 補正
						case 2:
							displayCorrent();
							break;
							// 出力状態
						case 3:
							displayOutMode();
							break;
							// 100％出力補正
						case 4:
							displayCorrDAC();
							break;
							// タイトルメモ
						case 5:
							displayMemo();
							break;
							// プロム有効桁数
						case 6:
							displayPromNo();
							break;
							// SW版数
						case 7:
							displaySWVersion();
							break;
							// 更新履歴
						case 8:
						{
							// The history item returns the code worked out by showFrm instead of
							// 0. For example, the End button comes back as 1 and Home comes back
							// as the dialog's own code.
							int iRetCode = showFrm();
							return iRetCode;
						}
					}
					break;
				}
					// オールファンクションメニュー
				case FuncMenuType.typeAllFunction:
				{
					// The all-function menu has 20 items over two pages. For example, page 2 with
					// index 3 gives 3 + (2 - 1) * 10 = 13, the remote-seal item, and page 2 with
					// index 9 gives 19, update history.
					switch (index + ((page_ - 1) * 10))
					{
							// タグ番号設定
						case 0:
							displayTag();
							break;
							// 出力端子名称
						case 1:
							displayOutput();
							break;
							// レンジ設定
						case 2:
							displayRange();
							break;
							// ダンピング設定
						case 3:
							displayDamping();
							break;
							// モニタ
						case 4:
							displayMonitor();
							break;
							// 出力状態
						case 5:
							displayOutMode();
							break;
							// 100％出力補正
						case 6:
							displayCorrDAC();
							break;
							// セット
						case 7:
							displaySet();
							break;
							// 補正
						case 8:
							displayCorrent();
							break;
							// タイトルメモ
						case 9:
							displayMemo();
							break;
							// インディケータ
						case 10:
							displayIndicator();
							break;
							// フェイルセーフ方向
						case 11:
							displayFailSafeDir();
							break;
							// 出力選択設定
						case 12:
							displayOutputLimit();
							break;
							// プロセス温度補正（リモートシール時）
						case 13:
							if (bFlag)
								displayRemoteSeal();
							break;
							// プロム有効桁数
						case 14:
							displayPromNo();
							break;
							// SW版数
						case 15:
							displaySWVersion();
							break;
							// センサ温度補正
						case 16:
							displaySensorTemp();
							break;
							// 伝送出力オフセット
						case 17:
							displayDeAna();
							break;
							// 伝送出力設定
						case 18:
							displayDEConf();
							break;
						// 更新履歴
						case 19:
						{
							int iRetCode = showFrm();
							return iRetCode;
						}
					}
					break;
				}
			}

			// Every path except the history item ends here with 0, including item numbers no case
			// handles.
			return 0;
		}

		/// <summary>
		/// 各メニューへのリンク処理
		/// </summary>
		/// <param name="index">呼出し押下されたメニューインデックス</param>
		/// <returns>
		/// 0 = OK　：　正常終了
		/// 1 = OK　：　亜種ポップアップ促し
		/// 2 = OK　：　HOMEポップアップ促し
		/// 3 = OK　：　帳票作成促し
		/// -1 = ERROR：　内部エラー</returns>
		public override int btnCommand_Click(int index)
		{
			//----------------------------------
			// セッション情報取得
			//------------------------------------
			SessionContext session;

			// In the all-function menu the three command buttons are previous page, next page and
			// restore. The other menu types show a blank caption in slot 1, and index 1 is ignored
			// there.
			if (typeMenu_ == (int)FuncMenuType.typeAllFunction)
			{
				switch (index)
				{
						// 前のページ
					case 0:
						this.prevPage();
						break;
						// 次のページ
					case 1:
						this.nextPage();
						break;
						// 元に戻す
					case 2:
						nonVol();
						break;
				}
			}
			else
			{
				// 切替ボタンクリック（０：プロメニュー，２：元に戻す）
				switch(index)
				{
						// プロメニューへ
					case 0:
						// Only the next display is set here. SESSION_DISPLAYFORM keeps whatever
						// value it had.
						session = app_.getSession(); 
						session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
						break;
						// 元に戻す
					case 2:
						nonVol();
						break;
				}
			}
			return 0;
		}

		/// <summary>タグ情報・収集処理
		/// </summary>
		/// <returns>
		/// true = OK　：　正常終了
		/// false = OK　：　亜種ポップアップ促し
		/// </returns>
		public override bool collectdata()
		{
			return false;
		}

		/// <summary>
		/// 分類の表示を行う処理
		/// ・名称とボタンを対応させる
		/// </summary>
		/// <returns>
		/// true = OK　：　正常終了
		/// false = NG　：　内部エラー</returns>
		public override bool designDisplay()
		{
			SessionContext session = app_.getSession();
			// The session attribute must hold a boxed int. Unboxing null or another type throws
			// here, before any caption is built.
			typeMenu_ = (int)session.getAttribute(Constant.SESSION_TYPE_MENU);
			ResourceManager rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

			// ComStackからDataBaseへキャスト
			DSTJDatabase db = (DSTJDatabase)comStack_.db;

			// リモートシール変化対応 v4.17 (2001.07.12) ------>
			bool bFlag = false;
			if (app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL) != null)
				bFlag = (bool)app_.getAttribute(Constant.APPLICATION_REMOTE_SEAL);
			// <----- リモートシール変化対応 v4.17 (2001.07.12) ----->

			// 言語区分取得 (JAPANESE, AMERICAN)
			String PrmLang = Constant.PRM_LANG_JP;
			// The language stays Japanese when there is no system-parameter table. When the table
			// exists, its language entry replaces the default.
			Hashtable SysPrm = (Hashtable)app_.getAttribute(Constant.APPLICATION_SYSPRM);
			if (SysPrm != null)
			{
				PrmLang = (String)SysPrm[Constant.SYSPRM_LANG];
			}

			// 各メニューの表示を設定
			FuncMenuType eTypeMenu = (FuncMenuType)typeMenu_;
			switch (eTypeMenu)
			{
					// 設定編集モード
				case FuncMenuType.typePreparation:
				{
					// 見出し
					title_ = rm.GetString("10051");

					// ボタンテキスト
					string[] sBtCap = new string[10];
					// Caption slot i must match case i of the preparation switch in btnMenu_Click.
					// Reordering one without the other sends a button to the wrong form.
					sBtCap[0] = rm.GetString("10054"); 
					sBtCap[1] = rm.GetString("10055"); 
					sBtCap[2] = rm.GetString("10056");
					sBtCap[3] = rm.GetString("10057"); 
					sBtCap[4] = rm.GetString("10058"); 
					sBtCap[5] = rm.GetString("10059"); 
					sBtCap[6] = rm.GetString("10060");
					sBtCap[7] = rm.GetString("10061"); 
					sBtCap[8] = rm.GetString("10062"); 
					sBtCap[9] = rm.GetString("10063"); 
					ButtonCaption = sBtCap;

					// ボタンの表示設定
					ButtonEnabled = new bool[]{true, true, true, true, true, true, true, true, true, true};

					// The indicator item needs a software version of at least RRSensor. Older
					// devices get the button disabled.
					if( db.sw_ver < CheckDEVICE.RRSensor){
						// インディケータ
						ButtonEnabled[3] = false;
					}

					// Output limit is disabled if any one of three conditions holds: the version
					// is below LnRZero, the DE mode is H, or Mt_NB is Y.
					if( db.sw_ver < CheckDEVICE.LnRZero || db.getDEMode()==CheckDEVICE.DEMode_H || db.getMt_NB()==CheckDEVICE.MtNb_Y){
						// 出力リミット
						ButtonEnabled[7] = false;
					}

					// Title memo needs at least SWVer15_4_0. The remote-seal slot 2 is disabled
					// next from the same flag that btnMenu_Click checks.
					if( db.sw_ver < CheckDEVICE.SWVer15_4_0){
						// タイトルメモ
						ButtonEnabled[8] = false;
					}

					// リモートシール変化対応 v4.17 (2001.07.12) ------>
					if (!bFlag)
						ButtonEnabled[2] = false;
					// <----- リモートシール変化対応 v4.17 (2001.07.12) ----->

					// 下ボタンテキスト
					string[] sBtCommandCap = new string[3];
					// The command bar always has three slots. Slot 1 gets an empty caption because
					// paging is only used by the all-function menu.
					sBtCommandCap[0] = rm.GetString("10038"); 
					sBtCommandCap[1] = ""; 
					sBtCommandCap[2] = rm.GetString("10041"); 
					txtCommandButton = sBtCommandCap;

					// ボタンの表示設定
					txtCommandButtonEnabled = new bool[]{true, true, true};
				
					// 選択ボタンフォント設定
					if (PrmLang.Equals(Constant.PRM_LANG_JP))
					{
					
						// The font sizes are the same for both languages. If PrmLang matches
						// neither constant, ButtonFont is left as it was.
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (PrmLang.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					break;
				}
					// メンテナンスモード 
				case FuncMenuType.typeMaintenance:
				{
					// 見出し
					title_ = rm.GetString("10052");

					// ボタンテキスト
					string[] sBtCap = new string[9];
					// These nine captions follow the maintenance switch order. The same resource
					// keys appear in the other menu types at different slots; for example, 10062
					// is slot 8 in preparation and slot 5 here.
					sBtCap[0] = rm.GetString("10063");
					sBtCap[1] = rm.GetString("10064");
					sBtCap[2] = rm.GetString("10065");
					sBtCap[3] = rm.GetString("10066");
					sBtCap[4] = rm.GetString("10138");
					sBtCap[5] = rm.GetString("10062");
					sBtCap[6] = rm.GetString("10068");
					sBtCap[7] = rm.GetString("10069");
					sBtCap[8] = rm.GetString("10346");
					ButtonCaption = sBtCap;

					// ボタンの表示設定
					ButtonEnabled = new bool[]{true, true, true, true, true, true, true, true, true};

					// 下ボタンテキスト
					string[] sBtCommandCap = new string[3];
					sBtCommandCap[0] = rm.GetString("10038"); 
					sBtCommandCap[1] = ""; 
					sBtCommandCap[2] = rm.GetString("10041"); 
					txtCommandButton = sBtCommandCap;

					// ボタンの表示設定
					txtCommandButtonEnabled = new bool[]{true, true, true};
				
					// 選択ボタンフォント設定
					if (PrmLang.Equals(Constant.PRM_LANG_JP))
					{
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (PrmLang.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					
					// In maintenance, title memo sits at slot 5 and 100% output correction at slot
					// 4. The same checks as the other menu types therefore act on different
					// indexes.
					if( db.sw_ver < CheckDEVICE.SWVer15_4_0){
						// タイトルメモ
						ButtonEnabled[5] = false;
					}

					if( db.getDEMode()==CheckDEVICE.DEMode_H){
						// 100％出力補正
						ButtonEnabled[4] = false;
					}

					// Update history is enabled only when sw_ver lies in the inclusive range
					// SWVer15_16_1 to SWVer15_16_10. Below or above that range the button is
					// disabled.
					if (db.sw_ver < CheckDEVICE.SWVer15_16_1 || db.sw_ver > CheckDEVICE.SWVer15_16_10)
						ButtonEnabled[8] = false;

					break;
				}
					// オールファンクションメニュー
				case FuncMenuType.typeAllFunction:
				{
					// 見出し
					title_ = rm.GetString("10053");

					// ボタンテキスト
					string[] sBtCap = new string[20];
					// Twenty captions fill two pages of ten. Their order must match the
					// all-function switch in btnMenu_Click; for example, 10056 (remote seal) is
					// slot 2 in preparation but slot 13 here.
					sBtCap[0] = rm.GetString("10054");
					sBtCap[1] = rm.GetString("10059");
					sBtCap[2] = rm.GetString("10055");
					sBtCap[3] = rm.GetString("10058");
					sBtCap[4] = rm.GetString("10063");
					sBtCap[5] = rm.GetString("10066");
					sBtCap[6] = rm.GetString("10138");
					sBtCap[7] = rm.GetString("10064");
					sBtCap[8] = rm.GetString("10065");
					sBtCap[9] = rm.GetString("10062");
					sBtCap[10] = rm.GetString("10057");
					sBtCap[11] = rm.GetString("10060");
					sBtCap[12] = rm.GetString("10061");
					sBtCap[13] = rm.GetString("10056");
					sBtCap[14] = rm.GetString("10068");
					sBtCap[15] = rm.GetString("10069");
					sBtCap[16] = rm.GetString("10073");
					sBtCap[17] = rm.GetString("10074");
					sBtCap[18] = rm.GetString("10392");
					sBtCap[19] = rm.GetString("10346");
					ButtonCaption = sBtCap;

					// ボタンの表示設定
					ButtonEnabled = new bool[]{true, true, true, true, true, true, true, true, true, true, 
											  true, true, true, true, true, true, true, true, true, true};

					// These are the same version, DE mode and Mt_NB checks as preparation, shifted
					// to the all-function indexes: indicator is slot 10 and output limit is slot
					// 12.
					if( db.sw_ver < CheckDEVICE.RRSensor){
						// インディケータ
						ButtonEnabled[10] = false;
					}

					if( db.sw_ver < CheckDEVICE.LnRZero || db.getDEMode()==CheckDEVICE.DEMode_H || db.getMt_NB()==CheckDEVICE.MtNb_Y){
						// 出力リミット
						ButtonEnabled[12] = false;
					}

					if( db.getDEMode()==CheckDEVICE.DEMode_H){
						// 100％出力補正
						ButtonEnabled[6] = false;
					}

					// Below SWVer15_4_0, three items are disabled together: title memo (9),
					// transmission output offset (17) and transmission output setting (18).
					if( db.sw_ver < CheckDEVICE.SWVer15_4_0){
						ButtonEnabled[9] = false;
						// 伝送出力オフセット
						ButtonEnabled[17] = false;
						// 伝送出力設定
						ButtonEnabled[18] = false;
					}

					// リモートシール変化対応 v4.17 (2001.07.12) ------>
					if (!bFlag)
						ButtonEnabled[13] = false;
					// <----- リモートシール変化対応 v4.17 (2001.07.12) ----->

					if (db.sw_ver < CheckDEVICE.SWVer15_16_1 || db.sw_ver > CheckDEVICE.SWVer15_16_10)
						ButtonEnabled[19] = false;

					// 選択ボタンフォント設定
					if (PrmLang.Equals(Constant.PRM_LANG_JP))
					{
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 
											9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}
					else if (PrmLang.Equals(Constant.PRM_LANG_US))
					{
						ButtonFont = new float[]{9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 
											9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f, 9.75f};
					}

					// 下ボタンテキスト
					string[] sBtCommandCap = new string[3];
					// The command-enabled array is recreated as all true below, and only then does
					// pageEnabled turn off previous or next by page_. Calling pageEnabled first
					// would let the new array overwrite its result. For example, on page 1 only
					// "previous" ends up disabled.
					sBtCommandCap[0] = rm.GetString("10070");
					sBtCommandCap[1] = rm.GetString("10071");
					sBtCommandCap[2] = rm.GetString("10041"); 
					txtCommandButton = sBtCommandCap;

					// ボタンの表示設定
					txtCommandButtonEnabled = new bool[]{true, true, true};


					// 表示ページの有効設定
					pageEnabled();


					break;
				}				
			}

			// Returns false for every menu type, once title_, captions and enabled flags have been
			// set.
			return false;
		}

		/// <summary>
		/// ページ有効設定
		/// </summary>
		private void pageEnabled()
		{
			// 前のページ
			if (page_ == 1)
				txtCommandButtonEnabled[0] = false;			// ０ページ表示時：無効
			else
				txtCommandButtonEnabled[0] = true;			// ０ページ以外：有効
			// 次のページ
			if (page_ == this.maxPage())
				txtCommandButtonEnabled[1] = false;			// 最後ページ表示時：無効
			else
				txtCommandButtonEnabled[1] = true;			// 最後ページ以外：有効
		}

		/// <summary>
		/// モニタへリンク処理
		/// </summary>
		private void displayMonitor()
		{
			// Each display helper writes two session attributes: which form to show and which
			// generic layout shows it next. Monitor, tag, range, indicator, output and similar
			// items use the separate-setting layout.
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.dispalyMonitor);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// インディケータ調整へリンク処理
		/// </summary>
		private void displayIndicator()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayIndicator);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// 出力端子名称へリンク処理
		/// </summary>
		private void displayOutput()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutput);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// タグ番号へリンク処理
		/// </summary>
		private void displayTag()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayTag);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}


		/// <summary>
		/// レンジ設定へリンク処理
		/// </summary>
		private void displayRange()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRange);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// セットへリンク処理
		/// </summary>
		private void displaySet()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySet);
			// Set, correction, 100% output correction, damping, memo, PROM digits, remote seal and
			// the transmission-output items use the correction layout instead of separate-setting.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 補正へリンク処理
		/// </summary>
		private void displayCorrent()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrent);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 100％出力補正へリンク処理
		/// </summary>
		private void displayCorrDAC()
		{
			SessionContext session = app_.getSession(); 
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayCorrDAC);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 出力状態へリンク処理
		/// </summary>
		private void displayOutMode()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputMode);
			// Output state is the only item here that uses the two-column layout.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextTwoColumns);
		}

		/// <summary>
		/// リモートシール変化対応 v4.17 (2001.07.12)
		/// </summary>
		private void displayRemoteSeal()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayRemoteSeal);
			// The remote-seal form is reached only through btnMenu_Click after the remote-seal
			// flag has been checked.
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// プロムORIGIN／SW版数へリンク処理
		/// </summary>
		private void displaySWVersion()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySWVersion);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// センサ温度補正へリンク処理
		/// </summary>
		private void displaySensorTemp()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displaySensorTemp);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// 伝送出力オフセット
		/// </summary>
		private void displayDeAna()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDeAna);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 伝送出力設定
		/// </summary>
		private void displayDEConf()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDEConf);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 出力限界
		/// </summary>
		private void displayOutputLimit()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayOutputLimit);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// ダンピング時定数へリンク処理
		/// </summary>
		private void displayDamping()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayDamping);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// タイトルメモへリンク処理
		/// </summary>
		private void displayMemo()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayMemo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// フェイルセーフ方向へリンク処理
		/// </summary>
		private void displayFailSafeDir()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayFailSafeDir);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSeparateSetting);
		}

		/// <summary>
		/// 読み書き可能桁数へリンク処理
		/// </summary>
		private void displayPromNo()
		{
			SessionContext session = app_.getSession();
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayPromNo);
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCorrect);
		}

		/// <summary>
		/// 更新履歴へリンク
		/// </summary>
		/// <returns>機能別リターンコード</returns>
		private int showFrm()
		{
			//------------------
			// 戻値宣言
			//------------------
			int iRetCode = 0;

			//---------------------------
			// セッション情報取得
			//---------------------------
			SessionContext session = app_.getSession();

			//--------------------------------
			// 更新履歴表示フォーム設定
			//--------------------------------
			session.setAttribute(Constant.SESSION_DISPLAYFORM, displayForms.displayHistoryMenu);
			//次表示フォーム
			session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextHistoryMenu);

			//----------------------
			// 更新履歴メニュー生成
			//----------------------
			frmHistoryIndividual dlg = new frmHistoryIndividual();
			//----------------------
			// フォーム起動
			//----------------------
			dlg.ShowDialog();

			//--------------------
			// 押下ボタン情報取得
			//--------------------
			iRetCode = dlg.ClickBtnCode;

			//--------------------
			// フォーム破棄
			//--------------------
			dlg.Dispose();


			//--------------------------
			// ホームボタン時
			//--------------------------
			if(iRetCode == (int)(frmHistoryIndividual.ClickKind.Home))
			{
				// Before the dialog opened, the session pointed at the history menu. Each branch
				// below overwrites the next display. The Home branch calls homeNoMsg and returns
				// the dialog's Home code unchanged.
				this.homeNoMsg();
			}
			//--------------------------
			// 終了ボタン時、
			//--------------------------
			else if(iRetCode == (int)(frmHistoryIndividual.ClickKind.End))
			{
				// Closing with End sends the caller back to the function menu and returns 1.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
				iRetCode = 1;
			}
			//--------------------------
			// 戻るボタン時、
			//--------------------------
			else if(iRetCode == (int)(frmHistoryIndividual.ClickKind.Back))
			{
				// Back also returns to the function menu, but with code 0.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextFunctionMenu);
				iRetCode = 0;
			}
			//--------------------------
			// 帳票作成へボタン時
			//--------------------------
			else if(iRetCode == (int)(frmHistoryIndividual.ClickKind.Docu))
			{
				// The report-creation button leads to the view form.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextView);
				iRetCode = 0;
			}
			//--------------------------
			// プロメニューへボタン時
			//--------------------------
			else if(iRetCode == (int)(frmHistoryIndividual.ClickKind.ProMenu))
			{
				// The pro-menu button leads to the device form, the same target as command button
				// 0 outside the all-function menu.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextDeviceForm);
				iRetCode = 0;
			}
			//--------------------------
			// クロスチェック結果へボタン時
			//--------------------------
			else if(iRetCode == (int)(frmHistoryIndividual.ClickKind.Cross))
			{
				// The cross-check button leads to the summary display.
				session.setAttribute(Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextSummary);
				iRetCode = 0;
			}

			// A dialog code that matches no branch is returned unchanged, and the session keeps
			// the history-menu target set before the dialog opened.
			return iRetCode;
		}
	}
}
