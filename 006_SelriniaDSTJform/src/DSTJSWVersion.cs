/*
 * Shows the device's main software version, decoded from the basic database, and a fixed
 * common-software version string from the shared resources, then logs both. designDisplay fills
 * both rows and logs once. Command button 1 re-reads the basic database, refreshes row 0 and logs
 * again, and button 0 returns to the previous menu. The constructor fetches both resource managers
 * from application attributes, so they must be stored there before this screen is created.
 */
using System.Resources;

using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.DSTJ.form {
/// <summary>
///	DSTJSWVersion の概略の説明です。
/// </summary>
public class DSTJSWVersion : SeparateSetting
{
	/// <summary>
	/// Device-specific strings, stored under APPLICATION_DEVICE_RESMNG by
	/// DSTJSummary.designDisplay; rms holds the shared strings.
	/// </summary>
	ResourceManager rm;
	ResourceManager rms;

	private const string SFCⅢ_COMMON = "0.30";
    private const string SFCⅢ_DSTJ = "0.30";

	public DSTJSWVersion()
	{
		rm = (ResourceManager)app_.getAttribute( Constant.APPLICATION_DEVICE_RESMNG);
		rms = (ResourceManager)app_.getAttribute( Constant.APPLICATION_SELRINIA_RESMNG);
	}

	/// <summary>
	/// 表示文字列のセット
	/// </summary>
	public override bool show()
	{
		return false;
	}

	/// <summary>
	/// ボタンクリック処理
	/// </summary>
	public override int cmdButton_Click(int index)
	{
		int ret = 0;

		switch( index){
			case 0:
				// Only this button returns 1; every other index leaves ret at 0.
				this.prevMenu();
				ret = 1;
				break;
			case 1:
				collectdata1();

				// Runs even when the read fails, in which case row 0 keeps its earlier caption and
				// that is what gets logged.
				writeLog();
				break;
			case 2:
				// いまのところなにもすることはなし
				break;
			case 3:
				// いまのところなにもすることはなし
				break;
		}
		return ret;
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
		return 0;
	}

	public override int rightCombobox_Change( int index)
	{
		return 0;
	}

	/// <summary>
	/// HHTデータの読み込み
	/// </summary>
	public override bool collectdata()
	{
		return true;
	}
	private bool collectdata1()
	{
		bool ret = false;

		comStack_.showProgress( 1);

		ulong com_stat;
		if( comStack_.readBasicDatabase( true, 1, out com_stat) == true){
			DataSet();
			ret = true;
		}

		comStack_.closeProgress();

		return ret;
	}

	private void DataSet()
	{
		DSTJDatabase db = (DSTJDatabase)comStack_.db;

		// ソフトウェアバージョン
		setMidLabelCaption( 0, db.getVersion(comStack_.db.sw_ver));
		setMidAlign( 0, 0);
	}


	/// <summary>
	/// 画面の初期設定
	/// </summary>
	public override bool designDisplay()
	{

		this.title_ = rm.GetString( "10069");					// ソフトウェアバージョン

		setTitle( 0, rm.GetString( "10162"));			// メインSWバージョン
		// Row 0 is filled from whatever the database already holds; no read happens here.
		DataSet();                   
		setTitle( 1, rm.GetString( "10163"));			// 共通SWバージョン
		setMidLabelCaption(  1, rms.GetString( "00158"));
		setMidAlign( 1, 0);

		this.writeLog();

		cmdButton_ = new string [] {
			rm.GetString("10038"),		// 左側操作ボタン=>メニュー
			"",
			"",
			""
		};


		return false;
	}

	public override void dispManual()
	{
		string path= this.getFilePath( Constant.DEVICE_DSTJ);
	
		manualShow( path, Constant.MANUAL_SWVERSION);
	}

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

	private void writeLog()
	{

		SessionContext session = app_.getSession();
		LogOut logObj = (LogOut)session.getAttribute( Constant.SESSION_LOG_OBJECT);
		string log = this.getTitle( 0) + " " + getMidLabelCaption( 0) + ", ";
		log = log + this.getTitle( 1) + " " + rms.GetString( "00158");
		// Tag is set to the device id before each write.
		logObj.Tag = comStack_.db.id;
		logObj.write_log( this.Title, log);
	}

	/// <summary>
	/// 定周期更新時の更新処理
	/// </summary>
	public override void timerRenew()
	{
		// いまのところやることなし
	}

}
}
