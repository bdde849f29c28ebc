/*
 * Shows one code string on the PROM number screen, built from fields of the cached basic database.
 * collectdata formats it from data already held. Command button 2 first rereads the basic database
 * from the device and formats again only if that read succeeds. Each formatting also writes the
 * string to the log.
 */
using System;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.STEAMcube.form
{
	/// <summary>
	/// Summary description for STEAMcubePromNo.
	/// </summary>
	public class STEAMcubePromNo : CorrectForm
	{
        ResourceManager rm;
        LogOut log;

		public STEAMcubePromNo()
		{
            rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            log = LogOut.GetInstance();
		}
		// 表示
		public override bool show(){return false;}
		public override int btnMenu_Click(int index){return 0;}
		public override int btnCommand_Click(int index)
		{
			int returnData=0;
			switch(index)
			{
				// 前画面へ戻る
				case 1:
					prevMenu();
                    returnData = 1;
					break;
				// リード
				case 2:
					collectdata1();
					break;
				// ライト
				case 3:
					break;
				// 初期化
				case 4:
					break;
			}
			return returnData;
		}
		public override int selectChange(){return 0;}
		public override bool collectdata()
		{
			bool blret = true;
            DataSet();
			return blret;
		}
        private bool collectdata1()
        {
            bool blret = false;
            
            comStack_.showProgress(1);

            // 基本情報を読み込む
            ulong er;
            // The progress bar is closed whether or not the read succeeded, and DataSet runs only
            // on success.
            if (comStack_.readBasicDatabase(true, 1, out er))
            {
                blret = true;
            }

            comStack_.closeProgress();

            if (blret)
            {
                DataSet();
            }

            return blret;
        }
        public override bool designDisplay()
        {
            title_ = rm.GetString("10068");
            //L_11
            label[10] = new ColControl(rm.GetString("10068"), "", 0, true, 0, null);
            //LBL_02
            label[17] = new ColControl("", "", 0, true, 0, null);
            // B_11:
            commandButton[0] = new ColControl(rm.GetString("10038"), "", 1, true, 0, null);
            return false;
        }
        public override void dispManual()
        {
            String path = this.getFilePath(Selrinia.Comm.SFCabst.Constant.DEVICE_STEAMcube);
            base.manualShow(path, Constant.MANUAL_PROM);
        }
        public override int btnHome_Click(int index) { return 0; }
        public override int btnSetting_Click(int index) { return 0; }
        public override int btnSummary_Click(int index) { return 0; }
        public override int btnView_Click(int index) { return 0; }
        #region PrivateMethod
        private void DataSet()
        {
            int nXh;
            string hitsuke = "";
            STEAMcubeDatabase db = (STEAMcubeDatabase)comStack_.db;

            // Appends, in order: the high and low nibble of mx as decimal numbers, serial_no
            // characters 4–5, 2–3 and 0–1, then bits 6–7 and bits 0–2 of type_range. For example,
            // mx 0x21, serial_no "ABCDEF" and type_range 0x45 give "21EFCDAB15". A nibble above 9
            // adds two digits, and a serial_no shorter than six characters makes Substring throw.
            nXh = ((int)comStack_.db.mx & 0xF0) >> 4;
            hitsuke = nXh.ToString();
            nXh = (int)comStack_.db.mx & 0x0F;
            hitsuke += nXh.ToString();
            hitsuke += comStack_.db.serial_no.Substring(4, 2);
            hitsuke += comStack_.db.serial_no.Substring(2, 2);
            hitsuke += comStack_.db.serial_no.Substring(0, 2);

            nXh = ((int)comStack_.db.type_range & 0xC0) >> 6;
            hitsuke += nXh.ToString();
            nXh = (int)comStack_.db.type_range & 0x07;
            hitsuke += nXh.ToString();
                        
            label[17].Caption = hitsuke;
            WriteLog();
        }
        private void WriteLog()
        {
            string insert = rm.GetString("10068") + " " + label[17].Caption;
            log.write_log(base.Title, insert);
        }
        public override int selectChange(int index) { return 0; }
        #endregion
    }
}
