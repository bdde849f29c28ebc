using System;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst;

namespace Selrinia.ATT.form
{
	/// <summary>
	/// Screen showing the device's product code and serial as one digit string built from database
	/// fields.
	/// </summary>
	public class ATTPromNo : CorrectForm
	{	
		/// <summary>メッセージファイル用</summary>
		private System.Resources.ResourceManager rm = null;
		private LogOut log = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ATTPromNo() : base()
		{
			rm = (System.Resources.ResourceManager)base.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			log = LogOut.GetInstance();
		}

		#region " 初期化処理 "
		/// <summary>
		/// 画面起動時に処理される
		/// </summary>
		/// <returns></returns>
		public override bool show()
		{
			return false;
		}
		#endregion

		#region " ボタンクリック時イベント "
		/// <summary>
		/// 画面の上部に配置されたボタンが押下された際に処理される
		/// </summary>
		/// <param name="index">押されたボタンのブロック一番【左】のindex番号が取得できる</param>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int btnMenu_Click(int index)
		{
			int ret = 0;
			
			return ret;
		}

		/// <summary>
		/// 画面下部のコマンドボタンが押下された際に処理される
		/// </summary>
		/// <param name="index">押されたボタンのブロック一番【左】のindex番号が取得できる</param>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int btnCommand_Click(int index)
		{
			int	ret = 0;
			
			switch(index)
			{
				case 1:		// 戻る
					// 前の画面へ戻る
					base.prevMenu();

					ret = 1;			// 画面を戻る
					break;
				case 2:		// 更新
					collectdata1();
					break;
			}
          
			return ret;
		}
		#endregion

		#region " マウスイベント "
		/// <summary>
		/// 警報方向設定切替コンボボックスが変更を行った際に処理される
		/// </summary>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int selectChange()
		{
			int	ret = 0;

			// 戻り値
			return ret;
		}
		#endregion

		#region " データ取得 "
		/// <summary>
		/// 保持しているデータをラベルに引き渡す
		/// </summary>
		/// <returns>信号が入っていたかどうか</returns>
		public override bool collectdata()
		{
			// Shows what the database already holds without talking to the device; only the
			// refresh button reads it again.
			bool ret = true;

			// 画面表示内容の取得
			DataSet();

			return ret;
		}

		/// <summary>
		/// 更新用のデータ取得
		/// </summary>
		/// <returns></returns>
		private bool collectdata1()
		{
			bool ret = false;
			UInt64 status;

			// プログレスバー表示
			comStack_.showProgress(1);

			// Reads the basic database from the device; labels are only rewritten if the read
			// succeeds, otherwise the previous text stays.
			if (comStack_.readBasicDatabase(true, 1, out status))
			{
				ret = true;
			}

			// プログレスバーを消す
			comStack_.closeProgress();

			// データをセット
			if(ret)
			{
				DataSet();
			}

			return ret;
		}
		#endregion

		#region " 画面描画 "
		/// <summary>
		/// 画面描画
		/// フォームの画面配置を設定する。
		/// </summary>
		/// <returns>オーバーライドフラグ - true: 表示色情報を関数の中で定義する false: あらかじめ定義された表示色を表示する</returns>
		public override bool designDisplay()
		{
			// タイトル名
			title_ = rm.GetString("10068");

			// ラベル設定
			label[10] = new CorrectForm.ColControl(rm.GetString("10068"), "", 0, true, 0, null);

			// スペーサ
			label[17] = new CorrectForm.ColControl("", "", 0, true, 0, null);

			// 画面下コマンドボタン設定
			commandButton[0] = new CorrectForm.ColControl(rm.GetString("10038"), "", 1, true, 0, null);

			// オーバーライド false：通常
			return false;
		}
		#endregion

		#region " コメント表示 "
		/// <summary>
		/// ヘルプを表示する
		/// </summary>
		public override void dispManual()
		{
			string filepath = this.getFilePath(Constant.DEVICE_ATT);
			this.manualShow(filepath,Constant.MANUAL_PROM);
		}
		#endregion

		/// <summary>
		/// データ表示を行う
		/// </summary>
		private void DataSet()
		{
			int data = 0;
			string str = "";
			ATTDatabase _db = (ATTDatabase)comStack_.db;

			//MEXコードの表示
			data = (comStack_.db.mx & 0xF0) >> 4;
			str = data.ToString();	//コードの番号
			data = comStack_.db.mx & 0x0F;
			str += data.ToString();	//MEXター番号

			//シリアル番号の表示
			str += comStack_.db.serial_no.Substring(4, 2);//MEXターNO
			str += comStack_.db.serial_no.Substring(2, 2);//年
			str += comStack_.db.serial_no.Substring(0, 2);//週

			//度数範囲
			data = (comStack_.db.type_range & 0xC0) >> 6;
			str += data.ToString();
			data = comStack_.db.type_range & 0x07;
			str += data.ToString();
		
			// Every display refresh also writes the shown code to the log.
			label[17].Caption = str;
			//#1 ログ出力
			WriteLog();
		}

		/// <summary>
		/// ログの出力
		/// </summary>
		private void WriteLog()
		{
			string code;

			//表示値
			code = rm.GetString("10068") + " " + label[17].Caption;

			//ログ出力
			log.write_log(base.Title, code);
		}
		
		#region 未使用イベント
		/// <summary>
		/// 機能の未使用イベント
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public override int selectChange(int index)
		{
			return 0;
		}


		/// <summary>
		/// Homeボタンイベント
		/// </summary>
		/// <param name="index">ボタン押下ブロック件数</param>
		/// <returns>フォーム移動フラグ(0=移動なし or  1=次へ or 2=前へ)</returns>
		public override int btnHome_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 機器設定ボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnSetting_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// サマリボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnSummary_Click(int index)
		{
			return 0;
		}

		/// <summary>
		/// 表示切替ボタンイベント
		/// </summary>
		/// <param name="index">ボタンが押された数</param>
		/// <returns></returns>
		public override int btnView_Click(int index)
		{
			return 0;
		}

		#endregion
	}
}
