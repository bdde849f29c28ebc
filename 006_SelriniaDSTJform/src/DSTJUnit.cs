using System;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using System.Resources;
using System.Windows.Forms;

namespace Selrinia.DSTJ.form
{
	/// <summary>
	/// DSTJUnit の概要の説明です。
	/// </summary>
	public class DSTJUnit : Selrinia.Comm.SFCabst.form.ChooseUnit
	{
		/// <summary>
		/// 単位設定画面
		/// </summary>
		private frmUnitSetting frm_;
		#region constructor
		/// <summary>
		/// 機能: コンストラクタ
		/// 引数: なし  ／戻り値: なし
		/// </summary>
		public DSTJUnit()
		{
		}
		#endregion
		#region 内部メソッド

		/// <summary>
		/// HasChooseUnit
		/// </summary>
		/// <returns>
		///  true : 英語仕様のため伝送器単位選択機能がある
		///  false: 日本語仕様のため伝送器単位選択機能がない
		///</returns>
		public override bool HasChooseUnit()
		{
			bool ret = false;

			System.Collections.Hashtable param =
				Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM ) as System.Collections.Hashtable;

			if ( param != null )
			{
				// The cast assumes SYSPRM_LANG is present; a missing entry makes lang null and
				// Equals then throws.
				string lang = (string) param[Constant.SYSPRM_LANG];
				if ( lang.Equals( Constant.PRM_LANG_US ) )
				{
					// Unit choice is offered only for the US language setting; any other language,
					// or missing system parameters, returns false.
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// IsChoosed
		/// </summary>
		/// <returns>
		///  true : 選択済み
		///  false: 未選択
		///</returns>
		public override bool IsChoosed()
		{
			System.Collections.Hashtable param = ( System.Collections.Hashtable ) this.app_.getAttribute( Constant.APPLICATION_SYSPRM );

			string ch_unit = (string)param[Constant.SYSPRM_UNIT_DSTJ];

			// An empty string means no unit chosen yet; a missing entry gives null and Length then
			// throws.
			if ( ch_unit.Length != 0 )
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// ShowDialog
		/// 単位設定画面表示
		/// </summary>
		public override DialogResult ShowDialog()
		{
			frm_ = new frmUnitSetting();
			// The form is kept in frm_ so Dispose can release it later.
			return frm_.ShowDialog();
		}

		/// <summary>
		/// GetMenuText
		/// </summary>
		/// <returns>
		/// メニュー用文字列
		///</returns>
		public override string GetMenuText()
		{
			ResourceManager rm =
				(ResourceManager) this.app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
			return rm.GetString( "10305" );
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public override void Dispose()
		{
			// Dispose expects ShowDialog to have been called first; frm_ is null before that.
			this.frm_.Dispose();
		}
		#endregion
	}
}
