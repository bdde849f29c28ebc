/*
 * Main summary screen showing the measured output, the input in the selected unit, LRV, URV and a
 * damping setting, with a unit combobox and a refresh button. designDisplay loads the device
 * resource strings into the application, prepares the unit list and current unit, and lays out the
 * rows. collectdata then reads output and input, taking a first-connection path while the
 * SESSION_START_COM flag is set. The last readings are cached in ot_ and inp_ so show and a unit
 * change can redraw without communicating. The refresh button and the periodic timer re-read both
 * values and log a shorter line.
 */
using System;
using System.Collections;

using System.Resources;
using System.Reflection;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.DSTJ.form {
/// <summary>
///	Summary の概略の説明です。
/// </summary>
public class DSTJSummary : SeparateSetting
{
	/// <summary>
	/// Last successful output and input readings; inp_ is redisplayed in whichever unit is
	/// selected.
	/// </summary>
	protected float ot_ = 0;
	protected float inp_ = 0;

	public DSTJSummary()
	{
	}

	public override bool show()
	{
		Unit unit = new Unit();
		string unt = "";
		SessionContext session = app_.getSession();
		DSTJDatabase db = (DSTJDatabase)comStack_.db;

		unit = (Unit)session.getAttribute( Constant.SESSION_CURRENT_UNIT);
		// Type "AP" uses selriniaSubname for unit names and all other types use selriniaName; the
		// same rule runs through the whole screen.
		if( "AP".Equals( db.getTypeName())){
			unt = unit.selriniaSubname;
		}
		else{
			unt = unit.selriniaName;
		}

		setRecycleFlg( 1, true);
		setRightValue( 1, unt);
		DataSet2( inp_);

		return false;
	}

	public override int cmdButton_Click( int index)
	{
		return 0;
	}

	public override int midButton_Click( int index)
	{
		return 0;
	}

	public override int midCombobox_Change( int index)
	{
		return 0;
	}

	public override int rightButton_Click( int index)
	{
		bool ret = false;

		comStack_.showProgress( 2);

		ulong com_stat;
		float ot,inp;
		// Both reads must succeed before anything is shown or cached, and if the output read fails
		// the input is not read.
		if( (comStack_.readOutput( 1, out com_stat, out ot) == true) && 
			(comStack_.readInput( 1, out com_stat, out inp) == true)){
				DataSet( ot, inp);
				this.ot_ = ot;
				this.inp_ = inp;
				ret = true;
		}
		comStack_.closeProgress();

		if( ret == true){
			writeLog2();
		}

		// Returns 3 whether or not the reads succeeded, and reacts to any index.
		return 3;
	}

	public override int rightCombobox_Change( int index)
	{
		if( index == 1){
			DSTJDatabase db = (DSTJDatabase)comStack_.db;
			SessionContext session = app_.getSession();

			string selectUnit = getRightlValue( 1);					// 選択された単位
			// A name not found in the list yields an empty Unit and index 0.
			Unit un = getSelectUnit( selectUnit);
			session.setAttribute( Constant.SESSION_CURRENT_UNIT, un);	// 現在の単位をセッションデータにセットする

			db.Unit=this.getSelectIndex( selectUnit);

			// Redraws from the cached inp_ in the new unit without reading the device.
			DataSet2( inp_);

			this.writeLog();
		}
		return 0;
	}

	private void DataSet( float ot, float inp)
	{
		DSTJDatabase db = (DSTJDatabase)comStack_.db;
		string oDp = db.getOutput( ot);
		double dQt = Convert.ToDouble( oDp);
		// Values from -199.97 to 199.97 inclusive are shown as formatted by getOutput; e.g. 250.0
		// shows Constant.OVER_FLOW instead.
		if( ( -199.97 <= dQt) && ( 
		   199.97 >= dQt)){
		   setMidLabelCaption( 0, db.getOutput( ot));
		}
		else{
		   setMidLabelCaption( 0, Constant.OVER_FLOW);
		}
		DataSet2( inp);
	}

	private void DataSet2( float inp)
	{
		string unit = "";

		DSTJDatabase db = (DSTJDatabase)comStack_.db;
		ResourceManager r = (ResourceManager)app_.
			getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

		setMidLabelCaption( 1, db.getInput( db.Unit, inp));
		setMidLabelCaption( 2, db.getLRV( db.Unit));
		setMidLabelCaption( 3, db.getURV( db.Unit));

		// conf_damp below 128 selects string 10208 and 128 or more selects 10254; e.g. 127 gives
		// 10208 and 128 gives 10254.
		if( db.conf_damp < 128){
			setMidLabelCaption( 4, r.GetString( "10208"));	// 通常
		}
		else if( db.conf_damp >= 128){
			setMidLabelCaption( 4, r.GetString( "10254"));	// 強
		}

		unit = getRightlValue( 1);
		// Rows 2 and 3 take the unit text from the combobox, and keep their previous caption when
		// it is empty.
		if( unit != ""){
			setRightLabelCaption( 2, unit);
			setRightLabelCaption( 3, unit);
		}
	}

	public override bool collectdata()
	{
		bool ret = false;

		SessionContext session = app_.getSession();
		// The flag stays true until the first successful output and input read, so only the first
		// call takes the longer path.
		bool flg = (bool)session.getAttribute( Constant.SESSION_START_COM);

		if( flg == false){
			ret = collectData2();
		}
		else{
			comStack_.showProgress( 3);
			float ot = 0;
			float inp = 0;
			ulong com_stat;

			// The height read only sets APPLICATION_REMOTE_SEAL to its success; its failure does
			// not stop the rest.
			if( comStack_.read_height( true, 1, false, out com_stat) == false){
				app_.setAttribute( Constant.APPLICATION_REMOTE_SEAL, false);
			}
			else{
			   app_.setAttribute( Constant.APPLICATION_REMOTE_SEAL, true);
			}

			if( comStack_.readOutput( 1, out com_stat, out ot) == true){
				if( comStack_.readInput( 1, out com_stat, out inp) == true){
					 // Clearing the flag sends later calls through collectData2.
					 session.setAttribute( Constant.SESSION_START_COM, false);
					 ret = true;
				}
			}
			if( ret == true){
				DataSet( ot, inp);
				ot_ = ot;
				inp_ = inp;
				comStack_.closeProgress();
				writeLog();
			}
			else{
				comStack_.closeProgress();
				// When either read fails on the first connection, the progress is closed and
				// homeNoMsg is called instead of showing data.
				this.homeNoMsg();
			}
		}
		return ret;
	}

	protected bool collectData2()
	{
		bool ret = false;

		comStack_.showProgress( 2);

		ulong com_stat;
		float ot,inp;
		if( (comStack_.readOutput( 1, out com_stat, out ot) == true) && 
			(comStack_.readInput( 1, out com_stat, out inp) == true)){
				DataSet( ot, inp);
				ot_ = ot;
				inp_ = inp;
				ret = true;
		}
		comStack_.closeProgress();

		if( ret == true){
			writeLog();
		}

		return ret;
	}

	protected bool collectData3()
	{
		bool ret = false;
		// Used by the timer; it does not log, leaving that to timerRenew.
		comStack_.showProgress( 2, false);

		float ot = 0;
		float inp = 0;

		ulong com_stat;

		if( comStack_.readOutput( 1, out com_stat, out ot) == true){
			if( comStack_.readInput( 1, out com_stat, out inp) == true){
				DataSet( ot, inp);
				ot_ = ot;
				inp_ = inp;
				ret = true;
			}
		}
		comStack_.closeProgress();

		return ret;
	}


	/// <summary>
	/// 画面の初期設定
	/// </summary>
	public override bool designDisplay()
	{
		Assembly myAssembly = this.GetType().Assembly;
		// Stores the device resource strings in the application so later screens' constructors can
		// fetch them.
		ResourceManager rm = new ResourceManager(ResourceInfo.getResourceName(), myAssembly);
		app_.setAttribute( Constant.APPLICATION_DEVICE_RESMNG, rm);

		DSTJDatabase db = (DSTJDatabase)comStack_.db;
		SessionContext session = app_.getSession();

		// 初めて読込むデータだったら、websettingを読み込む
		bool flg = (bool)session.getAttribute( Constant.SESSION_START_COM);
		if( flg == true){
			DSTJUnitListSetting uSetting = DSTJUnitListSetting.GetInstance();
			uSetting.Load();
		}

		string curUnit = "";
		Unit unit = new Unit();

		ArrayList alUnits = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
		string[] units = new String[alUnits.Count];
		// Unit names are chosen per entry by type so the combobox and the lookups agree.
		for( int idx = 0; idx<alUnits.Count; idx++){
			if( "AP".Equals( db.getTypeName())){
				units[idx] = ((Unit)alUnits[idx]).selriniaSubname;
			}
			else{
				units[idx] =  ((Unit)alUnits[idx]).selriniaName;
			}
		}

		unit = (Unit)session.getAttribute( Constant.SESSION_CURRENT_UNIT);
		// A missing unit or one with an empty selriniaName falls back to the database default
		// unit, which is also saved to the session.
		if( (unit == null) || (unit.selriniaName == null) || ( unit.selriniaName == "")){
			curUnit = db.getDefaultUnit();
			unit = this.getSelectUnit( curUnit);
			session.setAttribute( Constant.SESSION_CURRENT_UNIT, unit);
		}

		if( "AP".Equals( db.getTypeName())){
			curUnit = unit.selriniaSubname;
		}
		else{
			curUnit = unit.selriniaName;
		}

		// db.Unit holds the list index used by getInput, getLRV and getURV.
		db.Unit=this.getSelectIndex( curUnit);

		this.title_= rm.GetString("10001");					// 概況

		setTitle( 0, rm.GetString("10008"));				// 測定記号
		setRightLabelCaption( 0, rm.GetString("10013"));

		createRows( 1, rm.GetString("10009"), RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.combobox, units);	// 単位
		setRightValue( 1, curUnit);

		setTitle( 2, rm.GetString("10006"));				// ダンピング定数
		setRightLabelCaption( 2, curUnit);

		setTitle( 3, rm.GetString("10010"));				// 制限流量
		setRightLabelCaption( 3, curUnit);

		setTitle( 4, rm.GetString( "10145"));				// HART接続状態
		createRows( 5, "", RowSetting.ColControl.DataType.label, RowSetting.ColControl.DataType.button);	// butotnを出すための仕方なしの空きレコード
		setRightValue( 5, rm.GetString("10336"));			// 更新

		cmdButton_ = new string [] {
			""
			,""
			,""
			,""
		};

		return false;
	}

	public override void dispManual()
	{
		string path= this.getFilePath(Constant.DEVICE_DSTJ);
	
		manualShow(path,Constant.MANUAL_SUMMARY);
	}

	private void writeLog()
	{

		SessionContext session = app_.getSession();
		LogOut logObj = (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT);
		logObj.Tag = comStack_.db.id;
		logObj.write_log( this.Title, 
			this.getTitle( 0) + " " + this.getMidLabelCaption( 0) + " " + this.getRightLabelCaption( 0) + ", " +
			this.getTitle( 1) + " " + this.getMidLabelCaption( 1) + " " + this.getRightlValue( 1) + ", " +
			this.getTitle( 2) + " " + this.getMidLabelCaption( 2) + " " + this.getRightLabelCaption( 2) + ", " +
			this.getTitle( 3) + " " + this.getMidLabelCaption( 3) + " " + this.getRightLabelCaption( 3) + ", " +
			this.getTitle( 4) + " " + this.getMidLabelCaption( 4)
		);
	}
	private void writeLog2()
	{
		SessionContext session = app_.getSession();
		LogOut logObj = (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT);
		logObj.Tag = comStack_.db.id;
		logObj.write_log( this.Title, 
			this.getTitle( 0) + " " + this.getMidLabelCaption( 0) + " " + this.getRightLabelCaption( 0) + ", " +
			this.getTitle( 1) + " " + this.getMidLabelCaption( 1) + " " + this.getRightlValue( 1)
		);
	}

	/// <summary>
	/// 定周期更新時の更新処理
	/// </summary>
	public override void timerRenew()
	{
		collectData3();
		// writeLog2 runs even when collectData3 fails, logging the captions from the last
		// successful read.
		writeLog2();
	}
	
    /// <summary>
    ///  ボタンクリック
    /// </summary>
    /// <param name="index">コントロールインデックス(0～2)</param>
    public override int btnHome_Click(int index)
    {
         return 0;
    }
    public override int btnSetting_Click(int index)
    {
         return 0;
    }
    public override int btnSummary_Click(int index)
    {
         return 0;
    }
    public override int btnView_Click(int index)
    {
         return 0;
    }

	/// <summary>
	/// 単位名を選択して番地を返す
	/// </summary>
	/// <param name="slctName">単位名</param>
	/// <returns>番地</returns>
	private int getSelectIndex( string slctName)
	{
		int idx=0;
		string nm;

		ArrayList alUnits = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
		DSTJDatabase db = (DSTJDatabase)comStack_.db;

		for( int i = 0; i < alUnits.Count; i++){
			if( "AP".Equals( db.getTypeName()))
				nm = ((Unit)alUnits[i]).selriniaSubname;
			else
				nm = ((Unit)alUnits[i]).selriniaName;

			// The first match wins; if no name matches, 0 is returned, so the first unit is used.
			if( nm == slctName){		// nm:リストの値　slctName:選択された値
				idx = i;
				break;
			}
		}
		return idx;
	}

	/// <summary>
	/// 単位名を選択して　単位を返す
	/// </summary>
	/// <param name="slctName">単位名</param>
	/// <returns>単位</returns>
	private Unit getSelectUnit( string slctName)
	{
		Unit unit = new Unit();
		string nm;

		ArrayList alUnits = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
		DSTJDatabase db = (DSTJDatabase)comStack_.db;
		for( int i = 0; i < alUnits.Count; i++){

			if( "AP".Equals( db.getTypeName()))
				nm = ((Unit)alUnits[i]).selriniaSubname;
			else
				nm = ((Unit)alUnits[i]).selriniaName;

			if( nm == slctName){
				unit = (Unit)alUnits[i];
				break;
			}
		}
		// Without a match, an empty new Unit is returned.
		return unit;
	}
}
}
