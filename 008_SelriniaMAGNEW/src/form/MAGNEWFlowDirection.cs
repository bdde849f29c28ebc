/*
 * Drives a one-page screen that edits a single flow-direction value on the connected device.
 * designDisplay must run first: it builds the labels, one pulldown and three command buttons, and
 * it binds the communication and database objects. A read fills the shared db_.spclmode bytes, and
 * setData copies byte 3 into the pulldown. A write sends bytes 0–2 from db_.spclmode unchanged,
 * with byte 3 taken from the pulldown. Navigation handlers call preCheck, which asks for
 * confirmation when the pulldown no longer matches byte 3.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Text;


namespace Selrinia.MAGNEW.form
{
	/// <summary>
	/// 流れ方向設定の処理を制御するクラス
	/// </summary>
	public class MAGNEWFlowDirection : MAGNEWPnlFlowDirectionForm
	{
		private System.Resources.ResourceManager	rm_;
		private Selrinia.Comm.SFCabst.LogOut				log_;
		private MAGNEWDatabase						db_;
		private MAGNEWForm.ScreenControl			sc_;

		private MAGNEWCommunication				com_;
		/// <summary>
		/// Pulldown slot used by every accessor in this class: 1 when the OS language is Japanese,
		/// where an extra label takes the first position, and 0 otherwise.
		/// </summary>
		private int combIndex_ = 0;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MAGNEWFlowDirection()
		{
			rm_				= (System.Resources.ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG);
			log_			= Selrinia.Comm.SFCabst.LogOut.GetInstance();
			sc_				= GetInstance();
		}

		public override bool designDisplay()
		{
			// com_ and db_ are assigned here and not in the constructor, so every read, write or
			// check relies on designDisplay having run first.
			com_					= (MAGNEWCommunication)comStack_;
			db_						= (MAGNEWDatabase)comStack_.db;
			title_					= rm_.GetString("30024");

			ArrayList al = new ArrayList();
			sc_.LabelList[0]		= new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30109"), 0, null, false, "0", "", "", "", "", 0);
			string[] fd				= db_.getSessionComboList(MAGNEWConstant.APPLICATION_FLOW_DIRECTION);
			// On a Japanese OS the layout gets a second label and uses pulldown slot 1; otherwise
			// only slot 0 exists, and writeLog follows the same split.
			if (Selrinia.Comm.SFCabst.Constant.PRM_LANG_JP.Equals( Selrinia.Comm.SFCabst.StringUtil.GetOsLanguage() )) {
				combIndex_					= 1;
				sc_.LabelList[1]		= new MAGNEWForm.ColControl(true, true, 0, rm_.GetString("30110"), 0, null, false, "0", "", "", "", "", 0);
				sc_.PullDownList[combIndex_]	= new MAGNEWForm.ColControl( true, true, 0, "", 0, fd, false, "0", "", "", "", "", 0);
			} else {
				combIndex_					= 0;
				sc_.PullDownList[combIndex_]	= new MAGNEWForm.ColControl( true, true, 0, "", 0, fd, false, "0", "", "", "", "", 0);
			}
			sc_.CmdButtonList[0]	= new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10038"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[1]	= new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10039"), 0, null, false, "0", "", "", "", "", 0);
			sc_.CmdButtonList[2]	= new MAGNEWForm.ColControl(true, true, 1, rm_.GetString("10040"), 0, null, false, "0", "", "", "", "", 0);

			al.Add(sc_);
			// The screen has exactly one page, so page 0 is the only valid index into
			// alScreenObject.
			alScreenObject			= al;
			page					= 0;
			screenControl = (MAGNEWForm.ScreenControl)alScreenObject[page];
			return false;
		}

		public override void dispManual()
		{
			string file = getFilePath(MAGNEWConstant.DEVICE_MAGNEW);
			manualShow(file, MAGNEWConstant.MANUAL_FLOW_DIRECTION);
		}

		public override bool collectdata()
		{
			// Loads the values with the stored read flag, not a forced read, so the read flag in
			// db_ decides whether collecting data goes to the device.
			return readCommand(false);
		}

		public override bool show()
		{
			return false;
		}

		public override int btnCommand_Click(int index)
		{
			int	retNo = 0;

			switch( index )	{
			// Ｅｘｉｔボタン
			case 0:
				// Returns 2 only when nothing changed or the user confirmed leaving; a 1 from
				// preCheck keeps the screen open.
				if( preCheck(0) == 0 )
				{
					retNo = 2;
				}
				break;
			// Ｒｅａｄボタン
			case 1:
				if( preCheck(1) == 0 )
				{
					readCommand(true);
				}
				break;
			// Ｗｒｉｔｅボタン
			case 2:
				// The write result is ignored here, and retNo stays 0 whether the write succeeded,
				// failed or was cancelled.
				sendData();
				break;
			}

			return retNo;
		}

		public override int btnMenu_Click(int index)
		{
			// あり得ない
			return 0;
		}

		public override int selectChange(int index)
		{
			return 0;
		}

		public override int btnHome_Click(int index)
		{
			return preCheck(0);
		}

		public override int btnSummary_Click(int index)
		{
			return preCheck(0);
		}

		public override int btnSetting_Click(int index)
		{
			return preCheck(0);
		}

		public override int btnView_Click(int index)
		{
			return preCheck(0);
		}

		private bool readCommand(bool reading)
		{
			bool		retstat	= true;
			int			count	= 0;
			bool[]		comflg = null;
			if ( reading )
			{
				// A manual Read passes a fresh array whose single flag is false, while the
				// automatic path passes db_.spclmode_readflg.
				comflg = new bool[1];
			}
			else
			{
				comflg = new bool[1] { db_.spclmode_readflg };
			}
			count		= comStack_.getProgressCount(comflg);
			// When the count is 0, no device read happens and retstat stays true, so setData and
			// writeLog still run against the db_.spclmode bytes already held.
			if ( 0 < count )
			{
				comStack_.showProgress(count);
				MAGNEWCommunication	mcom = com_;
				int					sub = 1;
				ulong				errCode	= 0;
				// Sub-address 1 matches the write in sendData; errCode is received but not
				// examined.
				retstat		= mcom.read_mgg_spclmode_data2(sub, out errCode);
				comStack_.closeProgress();
			}

			if ( retstat ) {
				setData();
				writeLog();
			}

			return retstat;
		}
		private bool sendData()
		{
			bool					retstat		= true;

			// Ｗｒｉｔｅを実行しますか？
			if( Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(
				rm_.GetString("10078"), "",
				MessageBoxDefaultButton.Button2) == DialogResult.Yes )
			{
				log_.write_log( Title, rm_.GetString("10078") + ", " + rm_.GetString("10079") );

				comStack_.showProgress(1);
				byte[]	bytData			= getSendData();
				MAGNEWCommunication		mcom		= com_;
				int						sub			= 1;
				byte[]					bytTPData	= bytData;
				ulong					errCode		= 0;
				// If the write fails, the progress dialog still closes, but nothing is logged
				// after the confirmation message.
				if( mcom.write_mgg_spclmode_data2(sub, bytTPData, out errCode ) == false)
				{
					retstat = false;
				}
				comStack_.closeProgress();
				if( retstat == true )
				{
					writeLog();
				}
			}
			else
			{
				retstat = false;
				log_.write_log( Title, rm_.GetString("10078") + ", " + rm_.GetString("10080") );
			}

			return retstat;
		}

		private byte[] getSendData()
		{
			// Only byte 3 comes from the screen; bytes 0–2 are sent back exactly as last held in
			// db_.spclmode, so they should come from an earlier read.
			byte[] bytData = new byte[4];

			// Databaseの内容を入れる
			bytData[0] = db_.spclmode[0];
			bytData[1] = db_.spclmode[1];
			bytData[2] = db_.spclmode[2];

			// 画面の値を入れ変える
			bytData[3] = db_.getComboCode(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, sc_.PullDownList[combIndex_].Listindex);

			return bytData;
		}

		private void setData()
		{
			// Maps the stored code in byte 3 back to a list position; getSendData uses
			// getComboCode for the reverse step.
			int index = db_.getComboIndex(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, db_.spclmode[3]);
			sc_.PullDownList[combIndex_].Listindex = index;
		}

		private void writeLog()
		{
			string strLog = "";
			// Example: on a Japanese OS the log is label 0, a space, label 1, then the selected
			// item text; otherwise label 1 is left out.
			if (combIndex_ == 1)
			{
				strLog = 
					sc_.LabelList[0].Value + " " + 
					sc_.LabelList[1].Value + 
					sc_.PullDownList[combIndex_].ListItem[sc_.PullDownList[combIndex_].Listindex];
			}
			else
			{
				strLog = 
					sc_.LabelList[0].Value + " " + 
					sc_.PullDownList[combIndex_].ListItem[sc_.PullDownList[combIndex_].Listindex];
			}

			log_.write_log( Title, strLog );
		}

		/// <summary>
		/// 変更を確認します。
		/// </summary>
		/// <returns> 1 がかえってきたら処理を中止</returns>
		private int preCheck(int msgNo)
		{
			int retNo = 0;
			// 何かが変更された場合は、QuestionMessageメソッドを呼びます。
			int index = db_.getComboIndex(MAGNEWConstant.APPLICATION_FLOW_DIRECTION, db_.spclmode[3]);
			// Example: if byte 3 maps to index 2 but the pulldown shows index 0, the user is asked
			// to confirm; an equal index returns 0 with no prompt.
			if (sc_.PullDownList[combIndex_].Listindex != index)
			{
				retNo = CheckMsg(msgNo);
			}
			return retNo;
		}

		
		/// <summary>
		///	変更確認
		/// </summary>
		/// <param name="msgNo">"0":変更致しましたが終了します。,"1":読込を行います。</param>
		/// <returns></returns>
		private int CheckMsg(int msgNo)
		{
			// Any msgNo other than 0 or 1 leaves strMsg empty but still shows the question.
			int retNo = 0;
			string strMsg = "";
			switch(msgNo)
			{
			case 0:
				strMsg = rm_.GetString("10165");
				break;
			case 1:
				strMsg = rm_.GetString("10341");
				break;
			}
			if ( Selrinia.Comm.SFCabst.CommonCommand.QuestionMessage(strMsg ,
				"",MessageBoxDefaultButton.Button2) == DialogResult.Yes )
			{
				log_.write_log( title_, strMsg + ", " + rm_.GetString("10079") );
			}
			else
			{
				// A 1 tells the caller to abort the navigation or the read.
				retNo = 1;
				log_.write_log(title_, strMsg + ", " + rm_.GetString("10080"));
			}
			return retNo;

		}
	}
}
