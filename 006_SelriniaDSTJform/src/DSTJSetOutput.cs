/*
 * Adjusts the device output to an entered value by writing a new lower range value, and shows the
 * measured output with LRV, URV and the current unit. designDisplay builds a single wizard page
 * and sets the db field, so it must run before any send. Button 4 checks the entry box, and
 * sendData asks for confirmation. collectdata1 then reads the output, tries set_lrv when the
 * output is at its limit, computes a new LRV from the entry, writes it with the current span and
 * re-reads. Each successful read stores Output, refreshes the labels through DataSet and is
 * logged.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Windows.Forms;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

using Selrinia.Comm.SFCabst.com;

namespace Selrinia.DSTJ.form {
/// <summary>
///	DSTJSetOutput の概略の説明です。
/// </summary>
public class DSTJSetOutput : Selrinia.Comm.SFCabst.form.WizardController
{
	System.Resources.ResourceManager rm;
	/// <summary>
	/// Set in designDisplay and used by collectdata1 to compute the LRV to write.
	/// </summary>
	DSTJDatabase db;

	public DSTJSetOutput()
	{
		rm = (System.Resources.ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG);
	}

	/// <summary>
	///  ボタンクリック
	/// </summary>
	/// <param name="index">コントロールインデックス</param>
	public override int btnMenu_Click( int index)
	{
		switch( index){
			case 6:
				// Only index 6 returns a non-zero value.
				return 2;
			case 4:
				if( (screenControl.TextBoxList[1].Value != null) && (screenControl.TextBoxList[1].Value != "") ){
					// Stores the page control, including the typed entry, back into the page list
					// before the send.
					alScreenObject[page] = screenControl;
					sendData();		// 送信
				}
				else{
					CommonCommand.ErrorMessage( rm.GetString( "10389"), "");
				}
				break;
			case 5:
				this.collectdata2();
				break;
		}
		return 0;
	}

	/// <summary>
	///  画面の初期設定
	/// </summary>
	public override bool designDisplay()
	{
		title_ = rm.GetString( "10169");	// 6:出力校正(4-20mA)

		db = (DSTJDatabase)comStack_.db;

		ArrayList arylst = new ArrayList();

		WizardController.ScreenControl screenControl = new WizardController.ScreenControl();
		screenControl.LabelList[0] = new WizardController.ColControl( true, 0, rm.GetString( "10193"), 0, null, "0", "", "", "");		// 測定記号
		screenControl.LabelList[1] = new WizardController.ColControl( true, 0, rm.GetString( "10198"), 0, null, "0", "", "", "");		// 測定値
		screenControl.LabelList[11] = new WizardController.ColControl( true, 0, rm.GetString( "10199"), 0, null, "0", "", "", "");		// 出力値
		screenControl.LabelList[7] = new WizardController.ColControl( true, 0, rm.GetString( "10200"), 0, null, "0", "", "", "");		// LRV下限値
		screenControl.LabelList[9] = new WizardController.ColControl( true, 0, rm.GetString( "10201"), 0, null, "0", "", "", "");		// LRV単位
		screenControl.LabelList[10] = new WizardController.ColControl( true, 0, rm.GetString( "10202"), 0, null, "0", "", "", "");		// URV上限値
		screenControl.LabelList[12] = new WizardController.ColControl( true, 1, "", 0, null, "0", "", "", "");						// 測定値
		screenControl.LabelList[13] = new WizardController.ColControl( true, 0, rm.GetString( "10201"), 0, null, "0", "", "", "");		// LRV単位
		screenControl.LabelList[14] = new WizardController.ColControl( true, 0, rm.GetString( "10006"), 0, null, "0", "", "", "");		// ダンピング定数
		screenControl.LabelList[15] = new WizardController.ColControl( true, 2, "", 0, null, "0", "", "", "");						// ダンピング定数
		screenControl.LabelList[16] = new WizardController.ColControl( true, 0, "", 0, null, "0", "", "", "");					// LRV単位
		screenControl.LabelList[17] = new WizardController.ColControl( true, 0, rm.GetString( "10010"), 0, null, "0", "", "", "");		// 制限流量
		screenControl.LabelList[18] = new WizardController.ColControl( true, 2, "", 0, null, "0", "", "", "");						// 制限流量
		screenControl.LabelList[19] = new WizardController.ColControl( true, 0, "", 0, null, "0", "", "", "");					// LRV単位
		screenControl.TextBoxList[1] = new WizardController.ColControl( true, 2, "",0,(string[])null,"2",rm.GetString( "10207"),"0","100");				// 実測値入力エディット
		screenControl.ButtonList[5] = new WizardController.ColControl( true, 1, rm.GetString( "10038"), 0, null, "0", "", "", "");		// メニュー
		screenControl.ButtonList[3] = new WizardController.ColControl( true, 1, rm.GetString( "10313"), 0, null, "0", "", "", "");		// 入力
		screenControl.ButtonList[4] = new WizardController.ColControl( true, 1, rm.GetString( "10039"), 0, null, "0", "", "", "");		// 送信

		arylst.Add( screenControl);
		alScreenObject = arylst;
		page = 0;
		this.screenControl = (Selrinia.Comm.SFCabst.form.WizardController.ScreenControl)alScreenObject[0];

		return true;
	}

	/// <summary>
	///  画面データのアップ
	/// </summary>
	public override bool show()
	{
		// Output is the value kept from the last successful read, so show redraws without
		// communicating.
		DataSet( Output);
		writeAllLog();
		ChgUnitFlg = true;
		return false;
	}

	public override void dispManual()
	{
		string path= this.getFilePath(Constant.DEVICE_DSTJ);
	
		manualShow(path,Constant.MANUAL_REMOTE);
	}

	/// <summary>
	///  HHTデータの読み込み
	/// </summary>
	public override bool collectdata()
	{
		bool ret = false;

		comStack_.showProgress( 1);

		ulong com_stat;
		float ot;
		if( comStack_.readOutput( 1, out com_stat, out ot) == true){
			ret = true;
		}
		comStack_.closeProgress();

		// Display and logging depend on com_stat being 0, not on the return value, so ret and the
		// refreshed screen are decided separately.
		if( com_stat == 0){
			Output = ot;
			DataSet( ot);
			writeAllLog();
		}
		return ret;
	}

	private void DataSet( float ot)
	{
		string unit = "";
		DSTJDatabase db = (DSTJDatabase)comStack_.db;

		SessionContext session = app_.getSession();
		Unit un = (Unit)session.getAttribute( Constant.SESSION_CURRENT_UNIT);

		// Type "AP" devices label units with selriniaSubname and all others with selriniaName; the same rule
		// is used on the summary screen.
		if( "AP".Equals( db.getTypeName())){
			unit = un.selriniaSubname;
		}
		else{
			unit = un.selriniaName;
		}

		// getOutput returns the output as a string, and label 12 shows it as is.
		string otdp = db.getOutput( ot);
		double otdpd = System.Convert.ToDouble( otdp);

		screenControl.LabelList[12].Value = otdp;
		screenControl.LabelList[15].Value = db.getLRV();
		screenControl.LabelList[16].Value = unit;
		screenControl.LabelList[18].Value = db.getURV();
		screenControl.LabelList[19].Value = unit;
	}

	/// <summary>
	///  送信前の確認と、出力値の送信
	/// </summary>
	private void sendData()
	{
		// Asks with the second button as the default; any answer other than Yes only logs the
		// cancellation.
		if( CommonCommand.QuestionMessage( rm.GetString( "10320"), "", System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes){
			string sItM = "";
			double ditm = 0;
			if( (screenControl.TextBoxList[1].Value != null) && (screenControl.TextBoxList[1].Value != "") ){
				ditm = Convert.ToDouble( screenControl.TextBoxList[1].Value); // 実測入力値
				// The entry is divided by 100 before use, e.g. 50 becomes 0.5 for collectdata1,
				// while the log keeps the typed text.
				ditm = ditm/100;
				sItM = (string)screenControl.TextBoxList[1].Value;
			}
			else if( (screenControl.LabelList[12].Value != null) && (screenControl.LabelList[12].Value != "") ){
				ditm = Convert.ToDouble( screenControl.LabelList[12].Value); // 実測入力値
				ditm = ditm/100;
				sItM = (string)screenControl.LabelList[12].Value;
			}
			write_log( screenControl.LabelList[7].Value + " " + sItM + " " + rm.GetString( "10013") + ", " + rm.GetString( "10320") +  ", " + rm.GetString( "10079"));
			// The success line and full log are written only when the whole write-and-read
			// sequence in collectdata1 succeeds.
			if( collectdata1( ditm) == true){
				 write_log( rm.GetString( "10136"));
				 this.writeAllLog();
			}
			 
		}
		else{
			 write_log( rm.GetString( "10320") + ", " + rm.GetString( "10080"));
		}
	}

	/// <summary>
	///  感度調整
	/// </summary>
	public bool collectdata1(double input)
	{
		bool ret = false;
		bool limitOverFlg = false;

		comStack_.showProgress( 5);

		ulong com_stat;
		float  otp;
		// The full path has five communication steps: read, set_lrv, re-read, write and final
		// read, matching showProgress(5).
		if( comStack_.readOutput( 1, out com_stat, out otp) == true){                    
			bool writeFlg = true;
			// At 1.9997 or beyond in either sign, set_lrv is tried once and the output is read
			// again, and only a value back under the limit allows the write. If set_lrv or that
			// read fails, nothing is written and no message is shown.
			if (System.Math.Abs(otp) >= 1.9997){
				writeFlg = false;
				if( comStack_.set_lrv( 1, out com_stat) == true){
					if( comStack_.readOutput( 1, out com_stat, out otp) == true){
						if (System.Math.Abs(otp) >= 1.9997){
							limitOverFlg = true;
						}
						else{
							writeFlg = true;
						}
					}
				}
			}
			else{
				// These two steps take the place of the skipped set_lrv and re-read, so the
				// progress count stays at five.
				comStack_.setProgressValue();
				comStack_.setProgressValue();
			}
			if( writeFlg == true){
				// The new LRV comes from the scaled entry and the output just read; the span is
				// read from the database and passed along with it.
				double setWData = db.getLRVforSetOutput( input, otp);
				if( comStack_.writeLRVSpan( 1, setWData, ComStack.db.span.FLP2Double(), out com_stat) == true){    
					if( comStack_.readOutput( 1, out com_stat, out otp) == true){
						Output = otp;
						DataSet( otp);
						ret = true;
					}
				}
			}
		}
		comStack_.closeProgress();

		// The limit error is shown only after the progress display is closed.
		if( limitOverFlg == true){
			CommonCommand.ErrorMessage( rm.GetString( "10321"), "");
			write_log( rm.GetString( "10321"));
		}		

		return ret;

	}

	/// <summary>
	///  HHTデータの読み込み
	/// </summary>
	private bool collectdata2()
	{
		bool ret = false;
		float ot;
		comStack_.showProgress( 2);

		ulong com_stat;
		bool readFlg = false;

		// Mode 0 reads the whole basic database; any other mode re-reads only LRV and span before
		// the output.
		if( comStack_.Mode == 0){
			readFlg = comStack_.readBasicDatabase( true, 1, out com_stat);
		}
		else{
			readFlg = comStack_.readLRVSpan( true, 1, out com_stat);
		}

		if( readFlg == true){
			if( comStack_.readOutput( 1, out com_stat, out ot) == true){
				Output = ot;
				DataSet( ot);
				ret = true;
			}
		}
		comStack_.closeProgress();

		if( ret == true){
			writeAllLog();
		}
		return ret;
	}

	private void write_log( string str)
	{
		// Uses the LogOut singleton rather than the session log object used by the other screens.
		LogOut log = LogOut.GetInstance();
		log.write_log( this.Title, str);
	}

	private void writeAllLog()
	{
		string str = "";
		LogOut log = LogOut.GetInstance();
		
		str = rm.GetString( "10193") + ", ";		// 測定記号
		// Builds one line of three title, value and unit groups taken from the fixed label slots
		// 10/12/13, 14/15/16 and 17/18/19.
		str = str + screenControl.LabelList[10].Value + " " + screenControl.LabelList[12].Value + " " + screenControl.LabelList[13].Value + ", ";	// 実測値
		str = str + screenControl.LabelList[14].Value + " " + screenControl.LabelList[15].Value + " " + screenControl.LabelList[16].Value + ", ";	// ダンピング
		str = str + screenControl.LabelList[17].Value + " " + screenControl.LabelList[18].Value + " " + screenControl.LabelList[19].Value;	// 制限流量
		log.write_log( this.Title, str);
	}

    public override int selectChange(int index)
    {
        return 0;
    }

    public override int btnCancel_Click(int index)
    {
        return 0;
    }

    public override int btnNext_Click(int index)
    {
        return 0;
    }

    public override int btnSend_Click(int index)
    {
        return 0;
    }
}
}
