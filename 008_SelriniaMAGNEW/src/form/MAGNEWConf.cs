/*
 * A device screen with no content of its own: show returns true, collectdata and designDisplay
 * return false and do nothing else, and dispManual passes MANUAL_CONF to manualShow with the path
 * from getFilePath.
 */
using System;
using Selrinia.Comm.SFCabst.form;

namespace Selrinia.MAGNEW.form{


	public class MAGNEWConf : DeviceForm{
		/***
		 * @constructor
		 */
		public MAGNEWConf() : base(){

		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#show()
		 */
		public override bool show(){
			return true;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#collectdata()
		 */
		public override bool collectdata(){
			
			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#designDisplay()
		 */
		public override bool designDisplay(){
			return false;
		}

		/**
		 * @see Selrinia.Comm.SFCabst.form.DeviceForm#dispManual()
		 */
		public override void dispManual() {
			String filePath = base.getFilePath(MAGNEWConstant.DEVICE_MAGNEW);

			manualShow(filePath, MAGNEWConstant.MANUAL_CONF);
		}
	}
}
