/*
 * Status screen for the device: collectdata reads the status through the shared comStack_ while a
 * progress display is open, and getStatus hands the choice of rows over to SLXDatabase.getStatus.
 */
using System;
using System.Collections;
using System.Reflection								;
using System.IO;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SLX.form
{
	/// <summary>
	/// SLXStatus の概要の説明です。
	/// </summary>
	public class SLXStatus : StatusForm
	{
		#region データメンバ宣言
        /// <summary>
        /// Directory of the executing assembly's first module, set once in the constructor.
        /// </summary>
        private String appDir = "";		//	アプリケーションパス
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SLXStatus()
		{
			// プロジェクト情報取得
			Module[] module = Assembly.GetExecutingAssembly().GetModules();

			// アプリケーションフォルダ取得
			appDir = Path.GetDirectoryName(module[0].FullyQualifiedName);
		}
		#endregion

		#region public method

		/// <summary>
		/// getDataからfalseが帰ってきたら実行する
		/// </summary>
		/// <returns>ModeLess rtn</returns>
		public override bool show()
		{
			return false;
		}

		/// <summary>
		/// データ収集する
		/// </summary>
		/// <returns>true:成功　false:失敗</returns>
		public override bool collectdata()
		{
			bool	rtnSt = false;

			//// SLXの状態を読込む
			rtnSt = readStatus();

			return	rtnSt;
		}
	
		/// <summary>
		/// データベースの取得結果を用いて現在のステータスに即
		/// した表示を制御する独自の関数
		/// このメソッドはmappingStatusメソッドより呼び出される
		/// </summary>
		/// <returns>ステータス表示制御情報の行指定用のArrayList</returns>
		public override ArrayList getStatus()
		{
			SLXDatabase db =
				(SLXDatabase)base.ComStack.db;
			// Choosing the rows is delegated to the database object, which receives this form.
			return db.getStatus(this);
		}

		/// <summary>
		/// 操作ガイドの表示を行う
		/// 万一試験体の取説がない場合は何も表示しない
		/// </summary>
		public override void dispManual()
		{
			// 機種ごとの取説格納ディレクトリパスを作る
			string filePath = getFilePath(Constant.DEVICE_SLX);
			this.manualShow(filePath,Constant.MANUAL_STATUS);
		}
		#endregion

		#region private method
		/// <summary>
		/// SLXの状態を読込む
		/// </summary>
		private	bool	readStatus()
		{
			bool	rtnSt = false;

			// closeProgress runs whether the read succeeded or not; the result is returned as it
			// is and becomes the collectdata result.
			this.comStack_.showProgress(1);
			ulong	seqno = 0;

			//SLXの状態を読み込む
			if(comStack_.readStatus(true, 1, out seqno))
			{
				rtnSt = true;
			}

			comStack_.closeProgress();

			return	rtnSt;
		}
		#endregion

	}
}
