using System;
using System.Drawing;
using System.Windows.Forms;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.AVP.form;

namespace Selrinia.AVP
{
	/// <summary>
	/// 個別コントロール画面を表示するクラスです。
	/// </summary>
	public partial class frmAVPIndividual:System.Windows.Forms.Form
	{
		#region comboBoxCC2_SelectedIndexChanged
		/// <summary>
		/// コンボボックスを操作した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void comboBoxCC2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				// Nothing is done while the screen is changing. This stops a click or list change
				// that arrives mid-transition from acting on the wrong action object.
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				// The operation flag stops this handler from running again inside itself.
				// Rebuilding lists or closing the form in the steps below can raise more control
				// events on the same thread.
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			// 初期表示中でなければ、
			// 処理続行
			if (this.selectFlg)
			{
				// The cast assumes the current screen action is the control-configuration form.
				// Any other action type throws InvalidCastException here.
				AVPControlConfForm	targetObj = (AVPControlConfForm)this.action_;		//制御コンフィグフォームのインスタンスを取得

				// The text boxes and list selections are written back first, so that
				// selectChange(2) works from what is on screen now and not from the last values
				// loaded.
				getDataControlConf();													// 画面表示用Valueを退避

				// selectChange returns 0 on success. On any other value the whole screen is set up
				// again with initialize(), not just redrawn.
				if (targetObj.selectChange(2) != 0)										//プルダウンメニューの選択値が変更される場合の処理結果が失敗だった場合処理続行
				{
					// A failed change goes back through the full initialize() so the user can
					// continue from a known state.
					this.initialize();
				}
				else																	//プルダウンメニューの選択値が変更される場合の処理結果が成功だった場合
				{
					// The redraw rebuilds every list. It clears selectFlg while it runs, so the
					// SelectedIndexChanged events raised by the rebuild do not come back into this
					// handler.
					this.initializeControlConfForm();									//制御コンフィグ画面を現在の選択値で表示し直す
				}
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region initializeControlConfForm
		/*----------------------------------------------------------
		Form初期化時制御コンフィグフォーム項目部品の値取得・設定関数
		------------------------------------------------------------*/
		/// <summary>
		/// 制御コンフィグ画面初期表示処理
		/// </summary>
		protected void initializeControlConfForm()
		{
			// selectFlg stays false until the end of this method. Clearing the lists, adding items
			// and setting SelectedIndex all raise SelectedIndexChanged, and comboBoxCC2 ignores
			// those while the flag is false.
			selectFlg = false;
			AVPControlConfForm	targetObj = (AVPControlConfForm)action_;												//制御コンフィグフォームのインスタンスを取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;

			int i;																					//カウンタ
			// ラベル
			for(i = 0;i < controlConfLabel_.Length;i++)
			{
				// Each control array is indexed in step with its screenControl list. Every list
				// must have at least as many entries as there are controls, or this throws
				// IndexOutOfRangeException.
				controlConfLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;				//ラベルの説明文設定

				controlConfLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;		//ラベルの可視状態設定
			}

			// テキストボックス
			for(i = 0;i < controlConfTextBox_.Length;i++)
			{
				controlConfTextBox_[i].Text = targetObj.screenControl.TextBoxList[i].Value;			//テキストボックスの説明文設定

				controlConfTextBox_[i].Visible = targetObj.screenControl.TextBoxList[i].Visible;	//テキストボックスの可視状態設定
			}

			// プルダウンメニュー
			for(i = 0;i < controlConfCombo_.Length;i++)
			{
				// Old items are removed before refilling. Without this, each redraw would append
				// the list items again and leave duplicates.
				if (controlConfCombo_[i].Items.Count > 0) 											//プルダウンメニューのアイテムが残っていたらクリアする（退避）
				{
					controlConfCombo_[i].Items.Clear();
				}
					
				// A hidden list is left empty, so its SelectedIndex reads back as -1 when values
				// are saved.
				if (targetObj.screenControl.PullDownList[i].Visible)								//プルダウンメニューが表示状態の場合
				{
					controlConfCombo_[i].Visible = true;										//プルダウンメニューの可視状態設定

					for(int j = 0;j < targetObj.screenControl.PullDownList[i].ListItem.Length;j++)	//プルダウンメニューのアイテム設定
					{
						controlConfCombo_[i].Items.Add(targetObj.screenControl.PullDownList[i].ListItem[j]);
					}

					// The stored index is applied only when it fits the new items. For example,
					// with 3 items, index 2 is set but index 5 is skipped and the list shows no
					// selection. An index of -1 also passes this test and clears the selection.
					if (controlConfCombo_[i].Items.Count > targetObj.screenControl.PullDownList[i].Listindex)
					{
						controlConfCombo_[i].SelectedIndex = targetObj.screenControl.PullDownList[i].Listindex;									//プルダウンメニューの表示値設定
					}
				}
				else
				{
					controlConfCombo_[i].Visible = false;												//プルダウンメニューの可視状態設定
				}
			}

			// コマンドボタン
			for(i = 0;i < controlConfCommandButton_.Length;i++)
			{
				controlConfCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;				//コマンドボタンの説明文設定

				controlConfCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;		//コマンドボタンの可視状態設定
			}			

			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 	//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			// The same status is passed to the shared LogOut instance each time a screen is drawn.
			log.Status = (int)action_.ComStack.db.gs;

			// Setting the flag last means only events raised by the user after the redraw are
			// handled.
			selectFlg = true;
			// Focus goes back to the form so no single control keeps it after the redraw.
			this.Focus();																		// フォーカス設定
		}
		#endregion
		
		#region getDataControlConf
		/*----------------------------------------------------------
		Form初期化時制御コンフィグフォーム項目部品の値退避関数
		------------------------------------------------------------*/
		/// <summary>
		/// 制御コンフィグ画面現在の選択値退避処理
		/// </summary>
		private void getDataControlConf()
		{
			// Only the text boxes and lists are saved. Labels and buttons are always reloaded from
			// screenControl, never read back from the screen.
			AVPControlConfForm	targetObj = (AVPControlConfForm)this.action_;											//制御コンフィグフォームのインスタンスを取得

			for(int i = 0;i < controlConfTextBox_.Length;i++)
			{
				targetObj.screenControl.TextBoxList[i].Value = controlConfTextBox_[i].Text;									//テキストボックスの表示値退避	
			}

			for(int i = 0;i < controlConfCombo_.Length;i++)
			{
				// A list with nothing selected stores -1.
				targetObj.screenControl.PullDownList[i].Listindex = this.controlConfCombo_[i].SelectedIndex;				//プルダウンメニューの表示値退避	
			}
		}
		#endregion

		#region debut1_Click, debut2_Click, debut3_Click, debut4_Click
		/// <summary>
		/// 1番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（デバイス情報）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void debut1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			// For this screen the handlers read the result code the same way. 0 redraws the screen
			// and 1 runs the full initialize(). 2 closes the form with clickBtnCode_ = 1, meaning
			// go back. Any other code leaves the screen as it is.
			AVPDEForm			targetObj = (AVPDEForm)this.action_;				//DEフォームのインスタンス取得
			
			// This first command button saves the current list selections before its action runs.
			// The other three command buttons do not.
			getDataDE();																	// 画面表示用Valueを退避

			int result = targetObj.btnCommand_Click(1);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDEForm();															//DE画面を現在の選択値で表示し直す
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{					
				// clickBtnCode_ must be set before Close() so whoever reads it after the form
				// closes knows which way to move; 1 means back.
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 2番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（デバイス情報）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void debut2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm			targetObj = (AVPDEForm)this.action_;							//DEフォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(2);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDEForm();															//DE画面を現在の選択値で表示し直す
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 3番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（デバイス情報）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void debut3_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm			targetObj = (AVPDEForm)this.action_;							//DEフォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(3);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDEForm();															//DE画面を現在の選択値で表示し直す
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 4番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（デバイス情報）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void debut4_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm			targetObj = (AVPDEForm)this.action_;							//DEフォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(4);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDEForm();															//DE画面を現在の選択値で表示し直す
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region  deSwitchbut5_Click
		/// <summary>
		/// 5番目のメニューボタン（DE切替：詳細情報Ⅱ）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void deSwitchbut5_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm			targetObj = (AVPDEForm)this.action_;							//DEフォームのインスタンス取得
			
			// The menu button also accepts result 4, which moves forward to the next screen.
			int result = targetObj.btnMenu_Click(5);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDEForm();															//DE画面を現在の選択値で表示し直す
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();		
			}
			else if (result == 4) 														//次の画面に進む処理が要求されていた場合
			{						
				// clickBtnCode_ = 2 means move to the next screen, as opposed to 1, which means go
				// back.
				clickBtnCode_ = 2;
				this.Close();						
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region dePvTypecombo3_SelectedIndexChange, deFormatcombo2_SelectedIndexChange, deFsModecombo1_SelectedIndexChange
		/// <summary>
		/// 3番目のプルダウンメニュー（プロセス変数定義）を操作した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void dePvTypecombo3_SelectedIndexChange(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm targetObj = (AVPDEForm)this.action_;

			// Only the selection indexes are saved here. Nothing is redrawn, so the change stays
			// on screen and is kept for the next redraw.
			getDataDE();					// 画面表示用Valueを退避		

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 2番目のプルダウンメニュー（制御値読込：最大値・最小値・警報発生時）を操作した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void deFormatcombo2_SelectedIndexChange(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm targetObj = (AVPDEForm)this.action_;

			getDataDE();				// 画面表示用Valueを退避

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 1番目のプルダウンメニュー（FS MODE ACTION：少量注入 FSｴｲﾄﾞ：1・切替ｹ　ﾝ：1・切替ｹｰ　ﾝ（ｸﾛｰｽﾞ）など）を操作した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void deFsModecombo1_SelectedIndexChange(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDEForm targetObj = (AVPDEForm)this.action_;

			getDataDE();					// 画面表示用Valueを退避

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region initializeDEForm
		/*----------------------------------------------------------
		FormﾛｰﾄﾞのときのDEﾌｫｰﾑの項目に値の反映をする関数
		------------------------------------------------------------*/
		/// <summary>
		/// DE画面初期表示処理
		/// </summary>
		protected void initializeDEForm()
		{
			AVPDEForm			targetObj = (AVPDEForm)this.action_;												//DEフォームのインスタンス取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;

			int i;                  //カウンタ
			//ラベル
			for(i=0;i<deLabel_.Length;i++)
			{
				deLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;				//ラベルの説明文設定

				deLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;			//ラベルの可視状態設定
			}

			//プルダウンメニュー（各画面の前に行われた選択状態の受け渡し）
			int[] comboSelected = new int[deCombo_.Length];

			for (int j=0; j < deCombo_.Length; j++)
			{
				comboSelected[j] = targetObj.screenControl.PullDownList[j].Listindex;
			}
			
			//プルダウンメニュー
			for(i=0;i<deCombo_.Length;i++)
			{						
				// The old items are removed so that refilling does not duplicate them.
				if(deCombo_[i].Items.Count > 0)
				{
					deCombo_[i].Items.Clear();															//項目を消す
				}
				
				if (targetObj.screenControl.PullDownList[i].Visible)								//プルダウンメニューが表示状態の場合
				{
					deCombo_[i].Visible = true;														//プルダウンメニューの可視状態設定

					int j;
					for(j = 0;j < targetObj.screenControl.PullDownList[i].ListItem.Length;j++)		//プルダウンメニューのアイテム設定
					{
						deCombo_[i].Items.Add(targetObj.screenControl.PullDownList[i].ListItem[j]);
					}

					// The saved index is restored only if the refilled list is long enough.
					// Otherwise the list stays with no selection.
					if (deCombo_[i].Items.Count > comboSelected[i])
					{
						deCombo_[i].SelectedIndex = comboSelected[i];								//プルダウンメニューの表示値設定
					}
				}
				else
				{
					deCombo_[i].Visible = false;														//プルダウンメニューの可視状態設定
				}
			}
			
			//メニューボタン
			for(i=0;i<deButton_.Length;i++)
			{
				// ButtonList must have at least as many entries as deButton_.
				deButton_[i].Text = targetObj.screenControl.ButtonList[i].Value;					//ボタンの説明文設定
				
				deButton_[i].Visible = targetObj.screenControl.ButtonList[i].Visible;				//ボタンの可視状態設定
			}

			//コマンドボタン
			for(i=0;i<deCommandButton_.Length;i++)
			{
				deCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;				//コマンドボタンの説明文設定

				deCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;			//コマンドボタンの可視状態設定
			}
			
			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 		//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			this.Focus();																			// フォーカス設定
		}
		#endregion

		#region getDataDE
		/*----------------------------------------------------------
		FormﾛｰﾄﾞのときのDEﾌｫｰﾑの値退避関数
		------------------------------------------------------------*/
		/// <summary>
		/// DE画面の現在の選択値退避処理
		/// </summary>
		private void getDataDE()
		{
			AVPDEForm targetObj = (AVPDEForm)this.action_;

			for(int i=0;i<deCombo_.Length;i++)
			{
				// A list that is hidden, or has nothing selected, stores -1.
				targetObj.screenControl.PullDownList[i].Listindex = this.deCombo_[i].SelectedIndex;			//プルダウンメニューの表示値退避
			}
		}
		#endregion

		#region duInputbutBack10_Click, duInputbutBack11_Click, outputModebut3_Click
		/// <summary>
		/// 1番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（ダミー入力信号）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbutBack10_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// The label numbers and the command numbers passed on differ. This button sends 1,
			// duInputbutBack11 sends 3 and outputModebut3 sends 2.
			int result = targetObj.btnCommand_Click(1);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{					
				initializeDummyInputSignalForm();											//画面を再表示
			}
			else if	(result == 1)														//処理が失敗だった場合
			{					
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 2番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（ダミー入力信号）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbutBack11_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// The second button on screen sends command 3, not 2.
			int result = targetObj.btnCommand_Click(3);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{					
                initializeDummyInputSignalForm();											//画面を再表示
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 3番目のｺﾏﾝﾄﾞﾎﾞﾀﾝ（ダミー入力信号）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void outputModebut3_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// The third button on screen sends command 2.
			int result = targetObj.btnCommand_Click(2);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDummyInputSignalForm();											//画面を再表示
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region duInputbut1_Click, duInputbut2_Click, duInputbut3_Click, duInputbut4_Click, duInputbut5_Click, duInputbut6_Click, duInputbut7_Click
		/// <summary>
		/// 1番目のﾒﾆｭｰﾎﾞﾀﾝ（正転）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// The menu buttons of this screen send their own number, except that buttons 10 and 11
			// are the outputMode handlers. The result codes mean the same as for the command
			// buttons.
			int result = targetObj.btnMenu_Click(1);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{					
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 2番目のﾒﾆｭｰﾎﾞﾀﾝ（逆転）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

            AVPDummyInputSignalForm targetObj = (AVPDummyInputSignalForm)this.action_;      //ダミー入力信号フォームのインスタンス取得

			int result = targetObj.btnMenu_Click(2);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 3番目のﾒﾆｭｰﾎﾞﾀﾝ（停止）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut3_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(3);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
				initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 4番目のﾒﾆｭｰﾎﾞﾀﾝ（運転）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut4_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(4);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if (result == 0)
			{
                initializeDummyInputSignalForm();											//画面を再表示
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 5番目のﾒﾆｭｰﾎﾞﾀﾝ（終了）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut5_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(5);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 6番目のﾒﾆｭｰﾎﾞﾀﾝ（値の設定）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut6_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;	    	//ダミー入力信号フォームのインスタンス取得
			
			// The input pad is opened for the first text box with its screenControl entry before
			// the action runs, and the box is copied back into screenControl, so the value to be
			// set is entered before btnMenu_Click(6) acts on it.
			showInputPad(outputModetex1, targetObj.screenControl.TextBoxList[0]);			//IMEオフ	
			getDataOutputMode();
			
			int result = targetObj.btnMenu_Click(6);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 7番目のﾒﾆｭｰﾎﾞﾀﾝ（切替）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputbut7_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(7);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region duInputReadbut8_Click, duInputReadbut9_Click, duInputReadbut12_Click
		/// <summary>
		/// 8番目のﾒﾆｭｰﾎﾞﾀﾝ（現在PVを読込）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputReadbut8_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(8);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 9番目のﾒﾆｭｰﾎﾞﾀﾝ（現在SPを読込）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputReadbut9_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(9);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 12番目のﾒﾆｭｰﾎﾞﾀﾝ（現在OPを読込）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void duInputReadbut12_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			int result = targetObj.btnMenu_Click(12);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion
		
		#region outputModebut1_Click, outputModebut2_Click
		/// <summary>
		/// 10番目のﾒﾆｭｰﾎﾞﾀﾝ（ﾀﾞﾐｰ信号出力許可／禁止切替）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void outputModebut1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// Menu number 10 comes from outputModebut1, not from a duInput button.
			int result = targetObj.btnMenu_Click(10);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											// ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}
    
			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 11番目のﾒﾆｭｰﾎﾞﾀﾝ（自動調整に設定）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void outputModebut2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得
			
			// Menu number 11 comes from outputModebut2.
			int result = targetObj.btnMenu_Click(11);										//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 0)														//処理が成功だった場合
			{
                initializeDummyInputSignalForm();											//ダミー画面を初期化
			}
			else if	(result == 1)														//処理が失敗だった場合
			{
				initialize();																//操作を再開出来るように初期化画面に入る				
			}
			else if (result == 2) 														//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion
		
		#region initializeDummyInputSignalForm
		/*----------------------------------------------------------
		Form初期化時ダミー入力信号フォーム項目部品の値取得・設定関数
		------------------------------------------------------------*/
		/// <summary>
		/// ダミー入力信号画面初期表示処理
		/// </summary>
		protected void initializeDummyInputSignalForm()
		{
			// selectFlg is false while this method runs, so outputModetex1_GotFocus does nothing
			// if focus lands in the text box during the redraw.
			selectFlg = false;
			// dummySignal is made visible and given focus first. This draws focus away from
			// outputModetex1 before its contents are replaced.
			dummySignal.Visible = true;                                                       //フォーカス対策
			dummySignal.Focus();
                   
			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)action_;			//ダミー入力信号フォームのインスタンスを取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;

			//ラベル
			int i;
			// LabelList, TextBoxList, ButtonList and CmdButtonList must each be at least as long
			// as the matching control array.
			for(i=0;i<dummyInputLabel_.Length;i++)
			{
				dummyInputLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;			//ラベルの説明文設定

				dummyInputLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;		//ラベルの可視状態設定
			}

			//テキストボックス
			for(i=0;i<dummyInputModeTextBox_.Length;i++)
			{
				dummyInputModeTextBox_[i].Text = targetObj.screenControl.TextBoxList[i].Value;			//テキストボックスの説明文設定

				dummyInputModeTextBox_[i].Visible = targetObj.screenControl.TextBoxList[i].Visible;		//テキストボックスの可視状態設定
			}

			//メニューボタン
			for(i=0;i<dummyInputButton_.Length;i++)
			{
				dummyInputButton_[i].Text = targetObj.screenControl.ButtonList[i].Value;				//ボタンの説明文設定

				dummyInputButton_[i].Visible = targetObj.screenControl.ButtonList[i].Visible;			//ボタンの可視状態設定
			}

			//コマンドボタン
			for(i=0;i<dummyInputCommandButton_.Length;i++)
			{
				dummyInputCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;			//コマンドボタンの説明文設定

				dummyInputCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;		//コマンドボタンの可視状態設定
			}

			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 	//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			// From here on, focus entering the text box opens input again.
			selectFlg = true;
			this.Focus();																		// フォーカス設定
		}
		#endregion

		#region outputModetex1_GotFocus, outputModetex1_LostFocus
		/// <summary>
		/// 出力ﾓｰﾄﾞの操作可能なﾃｷｽﾄﾎﾞｯｸｽをｸﾘｯｸした時のｲﾍﾞﾝﾄ
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void outputModetex1_GotFocus(object sender, System.EventArgs e)
		{
			// Focus events raised while the screen is being built are ignored, because selectFlg
			// is false then.
			if (selectFlg)
			{
				AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)action_;		//ダミー入力信号フォームのインスタンスを取得

                System.Resources.ResourceManager objResource = (System.Resources.ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);      

				//入力可能IMEのｵﾝ
				if (targetObj.screenControl.TextBoxList[0].InputVisible)
				{
					// An editable box opens the input pad. The text-box values are then copied
					// back into screenControl, so a later redraw does not lose what was typed.
					showInputPad(outputModetex1, targetObj.screenControl.TextBoxList[0] );
					getDataOutputMode();
				}
				else
				{
					// A box that does not take input only turns the soft input panel on with
					// sipOn(1). Its values are not saved.
					sipOn(1);
				}
			}

			return;
		}

		/// <summary>
		/// ﾃｷｽﾄﾎﾞｯｸｽの値の確定
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void outputModetex1_LostFocus(object sender, System.EventArgs e)
		{
			//入力に使用していたIMEを終了
			sipOn(0);

			// Leaving the box always turns the soft input panel off, whether or not it was opened
			// for input.
			return;
		}

		/// <summary>
		/// ダミー入力信号画面入力値退避処理
		/// </summary>
		private void getDataOutputMode()
		{
			AVPDummyInputSignalForm	targetObj = (AVPDummyInputSignalForm)this.action_;		//ダミー入力信号フォームのインスタンス取得

			for(int i=0;i<dummyInputModeTextBox_.Length;i++)
			{
				// The text-box values are written into screenControl in index order, so
				// TextBoxList must be at least as long as dummyInputModeTextBox_.
				targetObj.screenControl.TextBoxList[i].Value = dummyInputModeTextBox_[i].Text;			//テキストボックスの表示値退避	
			}
		}
		#endregion

		#region initializeAutoSetupForm
		/*----------------------------------------------------------
		Form初期化時自動設定フォーム項目部品の値取得・設定関数
		------------------------------------------------------------*/
		/// <summary>
		/// 自動設定表示画面初期表示処理
		/// </summary>
		protected void initializeAutoSetupForm()
		{
			// This redraw does not touch selectFlg, because this screen has no lists or input
			// boxes whose events depend on it.
			AVPAutoSetupForm targetObj = (AVPAutoSetupForm)action_;						//自動設定フォームのインスタンスを取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;

			//メニューボタン
			//自動調整開始ボタン①
			for(int i=0;i<autoSetupButton_.Length;i++)
			{
				// ButtonList, LabelList and CmdButtonList must each cover the matching control
				// array.
				autoSetupButton_[i].Text = targetObj.screenControl.ButtonList[i].Value;				//ボタンの説明文設定

				autoSetupButton_[i].Visible = targetObj.screenControl.ButtonList[i].Visible;		//ボタンの可視状態設定
			}

			//ラベル
			//自動調整開始説明ラベル①
			for(int i=0;i<autoSetupLabel_.Length;i++)
			{
				autoSetupLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;				//ラベルの説明文設定

				autoSetupLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;			//ラベルの可視状態設定
			}

			//コマンドボタン
			//OKボタン②
			//戻るボタン③
			//停止ボタン④
			for(int i=0;i<autoSetupCommandButton_.Length;i++)
			{
				autoSetupCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;			//コマンドボタンの説明文設定

				autoSetupCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;		//コマンドボタンの可視状態設定
			}			

			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 	//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;
				
			this.Focus();																		// フォーカス設定
		}
		
		/// <summary>
		/// 自動設定画面入力値退避処理
		/// </summary>
		private void getDataAutoSet()
		{
		}
		#endregion

		#region btnAT1_Click, btnAT2_Click
		/// <summary>
		/// ﾒﾆｭｰﾎﾞﾀﾝ（自動設定開始）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnAT1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupForm		targetObj = (AVPAutoSetupForm)this.action_;						//自動設定フォームのインスタンス取得
			
			// Only failure (1) is handled. On any other result the screen is left unchanged, and
			// no redraw or close happens.
			int result = targetObj.btnMenu_Click(0);												//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 1)																	//処理が失敗だった場合
			{
				initialize();																		//操作を再開出来るように初期化画面に入る				
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ﾒﾆｭｰﾎﾞﾀﾝ（自動設定停止）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnAT2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupForm		targetObj = (AVPAutoSetupForm)this.action_;						//自動設定フォームのインスタンス取得
			
			// The stop button handles results the same way. Only 1 triggers initialize().
			int result = targetObj.btnMenu_Click(1);												//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			if 		(result == 1)																	//処理が失敗だった場合
			{
				initialize();																		//操作を再開出来るように初期化画面に入る				
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion
		
		#region btnComAT1_Click, btnComAT2_Click
		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝ（ＯＫ）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnComAT1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupForm		targetObj = (AVPAutoSetupForm)this.action_;						//自動設定フォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(0);												//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			// Only result 2 is acted on, by closing the form to go back. Other results leave the
			// screen as it is.
			if (result == 2)																		//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝ（戻る）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnComAT2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupForm		targetObj = (AVPAutoSetupForm)this.action_;						//自動設定フォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(1);												//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			// Unlike the OK button, the back command handles all three result codes.
			if 		(result == 0)																	//処理が成功だった場合
			{
				initializeAutoSetupForm();															//画面を再表示
			}

			else if	(result == 1)																	//処理が失敗だった場合
			{
				initialize();																		//操作を再開出来るように初期化画面に入る				
			}

			else if (result == 2) 																	//前の画面に戻る処理が要求されていた場合
			{
				clickBtnCode_ = 1;
				this.Close();					
			}

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion

		#region initializeAutoSetupDisplayForm
		/*----------------------------------------------------------
		Form初期化時自動設定表示フォーム項目部品の値取得・設定関数
		------------------------------------------------------------*/
		/// <summary>
		/// 自動設定表示画面初期表示処理
		/// </summary>
		protected void initializeAutoSetupDisplayForm()
		{
			AVPAutoSetupDisplayForm	targetObj = (AVPAutoSetupDisplayForm)this.action_;			//自動設定表示フォームのインスタンスを取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;

			//ラベル
			//変更中参数
			//変更中SPのラベル値
			for(int i=0;i<autoSetupDisplayLabel_.Length;i++)
			{
				// LabelList and CmdButtonList must be at least as long as the display control
				// arrays.
				autoSetupDisplayLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;				//ラベルの説明文設定

				autoSetupDisplayLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;			//ラベルの可視状態設定		
			}
			
			//コマンドボタン
			//戻るボタン①
			//調整PIDVAL更新②
			//ダミーボタン③
			for(int i=0;i<autoSetupDisplayCommandButton_.Length;i++)
			{
				autoSetupDisplayCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;			//コマンドボタンの説明文設定

				autoSetupDisplayCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;		//コマンドボタンの可視状態設定
			}
			
			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 	//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;

			this.Focus();																		// フォーカス設定
		}

		/// <summary>
		/// 自動設定表示画面入力値退避処理
		/// </summary>
		private void getDataAutoSetDisplay()
		{
			AVPAutoSetupDisplayForm	targetObj = (AVPAutoSetupDisplayForm)this.action_;			//自動設定表示フォームのインスタンスを取得
			
			// The loop walks autoSetupLabel_, the auto-setup screen's labels, and writes them into
			// the display form's LabelList. That list must hold at least autoSetupLabel_.Length
			// entries.
			for(int i=0;i<autoSetupLabel_.Length;i++)
			{
				targetObj.screenControl.LabelList[i].Value = autoSetupLabel_[i].Text;					//ラベルの表示値退避	
			}
		}
		#endregion
		
		#region btnATDis1_Click, btnATDis2_Click
		/// <summary>
		/// ｺﾏﾝﾄﾞﾎﾞﾀﾝ（戻る）を押した時のイベント
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnATDis1_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupDisplayForm	targetObj = (AVPAutoSetupDisplayForm)this.action_;			//自動設定表示フォームのインスタンス取得
			
			int result = targetObj.btnCommand_Click(0);											//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			// Here result 2 runs initialize() instead of closing the form with clickBtnCode_,
			// which differs from the other back buttons.
			if (result == 2)																		//前の画面に戻る処理が要求されていた場合
			{					
				initialize();																		//操作を再開出来るように初期化画面に入る				
			}			

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}

		/// <summary>
		/// 自動ﾁｭｰﾆﾝｸﾞ状態でPIDﾊﾟﾗﾒｰﾀを構成する設定値を更新を押した時実行
		/// </summary>
		/// <param name="sender">オブジェクトを送信するオブジェクト</param>
		/// <param name="e">データ</param>
		private void btnATDis2_Click(object sender, System.EventArgs e)
		{
			// 「画面遷移中フラグ = true(遷移中)」の場合、
			// 本イベントを抜ける。
			if (InTransitionFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」の場合、
			// 本イベントを抜ける。
			if (InOperationFlg_)
			{
				return;
			}

			// 「操作中フラグ = true(操作中)」とする。
			InOperationFlg_ = true;

			AVPAutoSetupDisplayForm	targetObj = (AVPAutoSetupDisplayForm)this.action_;			//自動設定表示フォームのインスタンス取得
			
			// The result code is not checked. The screen is neither redrawn nor closed after this
			// command.
			int result = targetObj.btnCommand_Click(3);											//ﾎﾞﾀﾝのActionメソッドを実行して結果取得

			// 「操作中フラグ = false(操作中ではない)」とする。
			InOperationFlg_ = false;
		}
		#endregion
	
		#region initializeSummary2Form
		/*----------------------------------------------------------
		Form初期化時詳細情報2フォーム項目部品の値取得・設定関数
		------------------------------------------------------------*/
		/// <summary>
		/// 詳細情報2画面初期表示処理
		/// </summary>
		protected void initializeSummary2Form()
		{
			// The flag is cleared for the rest of this method. Control events raised while the
			// screen is filled are then ignored by handlers that check selectFlg.
			selectFlg = false;																		//Load時のイベントハンドラ発火制御フラグ

			AVPSummary2Form	targetObj = (AVPSummary2Form)this.action_;								//詳細情報2フォームのインスタンスを取得
			
			//----------------------------------
			// 画面の各部品の初期化
			//----------------------------------
			this.lblText.Text = this.action_.Title;													// 画面Titleの設定

			//メニューボタン
			//詳細情報２
			for(int i=0;i<summaryButton_.Length;i++)
			{
				summaryButton_[i].Text = targetObj.screenControl.ButtonList[i].Value;				//ボタンの説明文設定

				summaryButton_[i].Visible = targetObj.screenControl.ButtonList[i].Visible;			//ボタンの可視状態設定
			}

			//ラベル
			//機器モードラベル設定
			//メーカー形番ラベル設定
			for(int i=0;i<summaryLabel_.Length;i++)
			{
				//表示内容
				summaryLabel_[i].Text = targetObj.screenControl.LabelList[i].Value;					//ラベルの説明文設定
				// Align 2 sets right alignment and 1 sets centre. Any other value, including 0 or
				// an unexpected number, falls back to left alignment, so every label gets a
				// definite alignment on each redraw.
				summaryLabel_[i].Visible = targetObj.screenControl.LabelList[i].Visible;			//ラベルの可視状態設定

				//配置
				if (targetObj.screenControl.LabelList[i].Align == 2){
					//右寄せ
					summaryLabel_[i].TextAlign = ContentAlignment.TopRight;

				}else if (targetObj.screenControl.LabelList[i].Align == 1){
					//中央
					summaryLabel_[i].TextAlign = ContentAlignment.TopCenter;

				}else {
					//左寄せ（Labelのデフォルト）
					summaryLabel_[i].TextAlign = ContentAlignment.TopLeft;
				}				
			}
			
			//コマンドボタン
			//戻るボタン
			for(int i=0;i<summaryCommandButton_.Length;i++)
			{
				// CmdButtonList must have at least as many entries as summaryCommandButton_.
				summaryCommandButton_[i].Text = targetObj.screenControl.CmdButtonList[i].Value;			//コマンドボタンの説明文設定

				summaryCommandButton_[i].Visible = targetObj.screenControl.CmdButtonList[i].Visible;		//コマンドボタンの可視状態設定
			}
			
			//----------------------------------
			// ステータス参照
			//----------------------------------
			this.pictureBox1.Image = imageList1.Images[action_.ComStack.db.getGrossStatus()]; 	//マークの表示

			//ログ出力
			LogOut log = LogOut.GetInstance();
			log.Status = (int)action_.ComStack.db.gs;


			
			// Handlers that check selectFlg respond again only after the screen is complete.
			selectFlg = true;
			this.Focus();																		// フォーカス設定
		}
		#endregion
	}
}
