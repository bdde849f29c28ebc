using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;

namespace Selrinia.SCT.form
{
	/// <summary>
	/// Calibration of DP
	/// </summary>
	public class SCTDPCalibration : SCTDPCalibrationForm
	{
		private ResourceManager			rm_;
		private LogOut					log_;						// logger
		private SCTDatabase				db_;
		private ScreenControl			sc_;						// screen control structure
		private SCTCommunication		com_;

		protected float				ot_				= 0.0F;		// Output value

		public SCTDPCalibration() : base()
		{
			rm_ = (ResourceManager)app_.getAttribute( Selrinia.Comm.SFCabst.Constant.APPLICATION_DEVICE_RESMNG );
			log_= LogOut.GetInstance();
			sc_ = base.GetInstance();
		}

		// Screen designation
		public override bool designDisplay()
		{
			// The title is set before the control lists are built, and the base screen shows it.
			title_   = rm_.GetString("20006");		// Reprint the content of the title bar
	
			// Generate arraylist
			System.Collections.ArrayList		al = new System.Collections.ArrayList();

			// Display data
			sc_.ButtonList[0] = new ColControl( true, true, 1, rm_.GetString("20078"),		 0, null, false, "0", "", "", "", "", 0.0f );	// Input correction button
			// Button indexes 0 to 3 are the ones btnMenu_Click dispatches on, so their order must
			// match its cases.
			sc_.ButtonList[1] = new ColControl( true, true, 1, rm_.GetString("20079"),		 0, null, false, "0", "", "", "", "", 0.0f );	// LRV input correction button
			sc_.ButtonList[2] = new ColControl( true, true, 1, rm_.GetString("20080"),		 0, null, false, "0", "", "", "", "", 0.0f );	// URV input correction button
			sc_.ButtonList[3] = new ColControl( true, true, 1, rm_.GetString("20081"),		 0, null, false, "0", "", "", "", "", 0.0f );	// Reset correction data

			// Label
			sc_.LabelList[0] = new ColControl( true, true, 1, rm_.GetString("20020"),		 0, null, false, "0", "", "", "", "", 0.0f );	// LRV
			// LabelList 3 to 8 are filled by setData and read by writeLog by index; moving an
			// entry changes both the screen and the log line.
			sc_.LabelList[1] = new ColControl( true, true, 1, rm_.GetString("20021"),		 0, null, false, "0", "", "", "", "", 0.0f );	// URV
			sc_.LabelList[2] = new ColControl( true, true, 1, rm_.GetString("20152"),		 0, null, false, "0", "", "", "", "", 0.0f );	// Output
			// Value labels start empty and are filled only after a successful read in collectdata
			// or reRead.
			sc_.LabelList[3] = new ColControl( true, true, 1, "",									 0, null, false, "0", "", "", "", "", 0.0f );	// LRV value
			sc_.LabelList[4] = new ColControl( true, true, 1, "",									 0, null, false, "0", "", "", "", "", 0.0f );	// URV value
			sc_.LabelList[5] = new ColControl( true, true, 1, "",									 0, null, false, "0", "", "", "", "", 0.0f );	// Output
			sc_.LabelList[6] = new ColControl( true, true, 1, "",									 0, null, false, "0", "", "", "", "", 0.0f );	// Unit
			sc_.LabelList[7] = new ColControl( true, true, 1, "",									 0, null, false, "0", "", "", "", "", 0.0f );	// Unit
			sc_.LabelList[8] = new ColControl( true, true, 1, rm_.GetString("10013"),		 0, null, false, "0", "", "", "", "", 0.0f );	// %

			// Lower label (button)
			sc_.CmdButtonList[0] = new ColControl( true, true, 1, rm_.GetString("10038"),	 0, null, false, "0", "", "", "", "", 0.0f );	// Calibration mode end
			// CmdButtonList indexes are the ones btnCommand_Click switches on: 0 ends calibration
			// mode and 1 rereads.
			sc_.CmdButtonList[1] = new ColControl( true, true, 1, rm_.GetString("10039"),	 0, null, false, "0", "", "", "", "", 0.0f );	// 再読み込み
			// This button sits at index 2, while btnCommand_Click runs nonVol on index 3, so
			// pressing it reaches no case.
			sc_.CmdButtonList[2] = new ColControl( true, true, 1, rm_.GetString("10041"),	 0, null, false, "0", "", "", "", "", 0.0f );	// Nonvol

			// Set the created control structure to arraylist
			al.Add( sc_ );

			// A single page is built, so page must stay 0 for the lookup below to find it.
			alScreenObject = al;

			// Current and next pages
			page		= 0;				// current page
			
			// Control structure of current screen
			screenControl = (ScreenControl)alScreenObject[page];

			// Returning false is part of the base screen's contract for designDisplay; this class
			// sets no other value.
			return false;
		}

		public override void dispManual()
		{
			string dir = getFilePath( SCTConstant.DEVICE_SCT );

			manualShow( dir, SCTConstant.MANUAL_DP_CALIBRATION );
		}

		// Reading of data
		public override bool collectdata()
		{
			bool		ret  = false;
			float		output = 0.0F;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			// The progress count of 3 matches the three device calls below, one step each.
			comStack_.showProgress( 3 );

			// Set calibration mode
			if( com_.set_calibration_mode( 1, 1, out exsw ) ){
				log_.write_log( Title, rm_.GetString("20069") );		// Calibration mode start

				// Output Value Reading
				if( com_.readOutput( 1, out exsw, out output ) ){

					// The second status read is the last of three chained calls; ot_ is only
					// stored once all three have succeeded.
					if( com_.read_second_status( true, 1, out exsw ) ){

						ot_	= output;			// Output value stored in member property

						ret = true;
					}
				}
			}
			// The progress bar is closed on every path, before either the data display or the
			// error message runs.
			comStack_.closeProgress();

			if( ret ){

				// data setting
				setData();

				writeLog();
			}else{

				// On any failure the user gets a communication error message and nothing is shown
				// or logged as data.
				backHome();
			}

			return ret;
		}

		public override bool show()
		{
			return false;
		}

		// Processing that the command button has been pressed
		public override int btnCommand_Click( int index )
		{
			int			ret = 0;

			switch( index ){
			case 0:	// Calibration mode ended
				// The menu is left only when clearCalibMode returns 0; a 1 (cancelled or failed)
				// or a 2 (calibration not completed) keeps this screen.
				ret = clearCalibMode();

				if( ret == 0 ){
					prevMenu();
				}
				break;
			case 1:	// reloading
				reRead();
				break;
			case 3:	// Nonvol
				nonVol();
				break;
			}

			return ret;
		}

		// Menu keyboard press handling
		public override int btnMenu_Click( int index )
		{
			int			ret = index;

			switch( index ){
			case 0:	// Input correction
				corrInputZero();
				break;
			case 1:	// LRV correction
				corrLRV();
				break;
			case 2:	// URV correction
				corrURV();
				break;
			case 3:	// Reset the correction data
				resetCorr();
				break;
			}

			// The menu handlers' results are dropped and 0 is always returned, so failures are
			// shown only through the log and the screen.
			return 0;
		}

		private bool corrInputZero()
		{
			bool		ret = true;
			bool		okflg = false;
			float		input = 0.0F;
			float		output = 0.0F;
			// This stays 0 when readInput fails, so the range test below also depends on ret being
			// true.
			double		err_value = 0.0D;
			bool		countok = false;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			// Correction of input
			if( CommonCommand.QuestionMessage( rm_.GetString("20101"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
				log_.write_log( Title, rm_.GetString("20101") + ", " + rm_.GetString("10079") );		// Do you want to start the input correction? Yes"

				// The 2 steps are the input read and the correction; when the deviation is out of
				// range, setProgressValue stands in for the skipped step.
				comStack_.showProgress( 2 );

				// read input
				if( !com_.readInput( 1, out exsw, out input ) ){
					ret = false;
				}else{
					// Deviation width of the acquired input value from zero
					err_value = Math.Abs(input);

					// The limit is 0.05 on the absolute input, in the unit readInput returns. For
					// example, an input of -0.03 is corrected at once, while 0.07 first asks the
					// user for confirmation.
					if( err_value <= 0.05 ){

						// Deviation is within the range: execute correction
						if( !com_.correct_input( 1, out exsw ) ){
							ret = false;
						}else{
							log_.write_log( Title, rm_.GetString("20102") );		// Input correction completed

							countok = true;
						}
					}else{
						comStack_.setProgressValue();
					}
				}

				comStack_.closeProgress();

				// Deviation is within the range
				if( ret && err_value <= 0.05 ){
					okflg = true;
				}

				// display the deviation width
				if( ret && !okflg ){
					// Out of range: the correction is still sent, but only once the user answers
					// Yes to the deviation message.
					if( CommonCommand.QuestionMessage( rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("10122") + ", " + rm_.GetString("10079") );		// yes"

						comStack_.showProgress( 1 );

						// Execute correction
						if( !com_.correct_input( 1, out exsw ) ){
							ret = false;
						}else{

							log_.write_log( Title, rm_.GetString("20102") );		// Input correction completed

							countok = true;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("10122") + ", " + rm_.GetString("10080") );		// no"
					}
				}

				// Output reading
				if( countok ){
					if( CommonCommand.QuestionMessage( rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10079") );		// Do you want to read the output? Yes"

						comStack_.showProgress( 1 );

						if( !com_.readOutput( 1, out exsw, out output ) ){
							ret = false;
						}else{
							ot_	= output;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10080") );		// Do you want to read the output? no"
					}
				}

				// The display and log are refreshed only if every device call made so far
				// succeeded; if the output read failed, the old values stay shown.
				if( ret ){
					// data setting
					setData();

					writeLog();
				}
			}else{
				log_.write_log( Title, rm_.GetString("20101") + ", " + rm_.GetString("10080") );		// Do you want to start the input correction? no"
			}

			return ret;
		}

		private bool corrLRV()
		{
			bool		ret = true;
			bool		okflg = false;
			float		input = 0.0F;
			float		output = 0.0F;
			double		err_value = 0.0D;
			bool		countok = false;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			// Correction of LRV (input)
			if( CommonCommand.QuestionMessage( rm_.GetString("20097"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
				log_.write_log( Title, rm_.GetString("20097") + ", " + rm_.GetString("10079") );		// Do you want to start the LRV input correction? Yes"

				comStack_.showProgress( 2 );

				// read input
				if( !com_.readInput( 1, out exsw, out input ) ){
					ret = false;
				}else{
					// Deviation width calculation between LRV and acquired input value
					db_ = (SCTDatabase)comStack_.db;
					// The deviation is measured against the device's LRV from the database, not
					// against zero. For example, with an LRV of 0 and an input of 0.04 the
					// difference is 0.04, which is in range.
					err_value = Math.Abs( db_.lrv.FLP2Double() - input );

					if( err_value <= 0.05 ){

						// Deviation is within the range: execute correction
						if( !com_.correct_lrv( 1, out exsw ) ){
							ret = false;
						}else{
							log_.write_log( Title, rm_.GetString("20098") );		// LRV input correction completed

							countok = true;
						}
					}else{
						// This goes through com_ while the input-zero path uses comStack_; both
						// refer to the same object cast above.
						com_.setProgressValue();
					}
				}
				comStack_.closeProgress();

				// Deviation is within the range
				if( ret && err_value <= 0.05 ){
					okflg = true;
				}

				// display the deviation width
				if( ret && !okflg ){
					if( CommonCommand.QuestionMessage( rm_.GetString("10122"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("10122") + ", " + rm_.GetString("10079") );		// yes"

						comStack_.showProgress( 1 );

						// Execute correction
						if( !com_.correct_lrv( 1, out exsw ) ){
							ret = false;
						}else{
							log_.write_log( Title, rm_.GetString("20098") );		// LRV input correction completed

							countok = true;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("10122") + ", " + rm_.GetString("10080") );		// no
					}
				}

				// Output reading
				if( countok ){
					// Do you want to read the output?
					if( CommonCommand.QuestionMessage( rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10079") );		// Do you want to read the output? Yes"

						comStack_.showProgress( 1 );

						if( !com_.readOutput( 1, out exsw, out output ) ){
							ret = false;
						}else{
							ot_	= output;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10080") );		// Do you want to read the output? no"
					}
				}

				if( ret ){
					// data setting
					setData();

					writeLog();
				}
			}else{
				log_.write_log( Title, rm_.GetString("20097") + ", " + rm_.GetString("10080") );		// Do you want to start the LRV input correction? no"
			}

			return ret;
		}

		private bool corrURV()
		{
			bool		ret = true;
			float		output = 0.0F;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			// Correction of URV (input)
			if( CommonCommand.QuestionMessage( rm_.GetString("20091"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
				log_.write_log( Title, rm_.GetString("20091") + ", " + rm_.GetString("10079") );		// URV input correction start? Yes"

				comStack_.showProgress( 1 );

				// A URV correction has no deviation check; the span correction is sent as soon as
				// the user confirms.
				if( !com_.correct_span( 1, out exsw ) ){
					ret = false;
				}

				comStack_.closeProgress();

				if( ret ){
					log_.write_log( Title, rm_.GetString("20094") );		// URV input correction completed

					// Do you want to read the output?
					if( CommonCommand.QuestionMessage( rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10079") );		// Do you want to read the output? Yes"

						comStack_.showProgress( 1 );

						if( !com_.readOutput( 1, out exsw, out output ) ){
							ret = false;
						}else{
							ot_	= output;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10080") );		// Do you want to read the output? no"
					}

					if( ret ){
						// data setting
						setData();

						writeLog();
					}
				}
			}else{
				log_.write_log( Title, rm_.GetString("20091") + ", " + rm_.GetString("10080") );		// URV input correction start? no"
			}

			return ret;
		}

		private bool resetCorr()
		{
			bool		ret = true;
			float		output = 0.0F;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			// Reset of correction data
			if( CommonCommand.QuestionMessage( rm_.GetString("20087"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
				log_.write_log( Title, rm_.GetString("20087") + ", " + rm_.GetString("10079") );		// Reset measurement data? yes"

				comStack_.showProgress( 1 );

				// The reset is sent with no read beforehand; after it, the output read and refresh
				// follow the same steps as the corrections.
				if( !com_.correct_reset( 1, out exsw ) ){
					ret = false;
				}

				comStack_.closeProgress();

				if( ret ){

					log_.write_log( Title, rm_.GetString("20088") );		// Reset measurement data completed

					// Do you want to read the output?
					if( CommonCommand.QuestionMessage( rm_.GetString("20275"), "", MessageBoxDefaultButton.Button2 ) == DialogResult.Yes ){
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10079") );		// Do you want to read the output? Yes"

						comStack_.showProgress( 1 );

						if( !com_.readOutput( 1, out exsw, out output ) ){
							ret = false;
						}else{
							ot_	= output;
						}

						comStack_.closeProgress();
					}else{
						log_.write_log( Title, rm_.GetString("20275") + ", " + rm_.GetString("10080") );		// Do you want to read the output? no"
					}

					if( ret ){
						// data setting
						setData();

						writeLog();
					}
				}
			}else{
				log_.write_log( Title, rm_.GetString("20087") + ", " + rm_.GetString("10080") );		// Reset measurement data? no"
			}

			return ret;
		}

		public override int selectChange( int index )
		{
			return(0);
		}

		public override int btnHome_Click( int index )
		{
			return 0;
		}

		public override int btnSummary_Click( int index )
		{
			return clearCalibMode();
		}

		public override int btnSetting_Click( int index )
		{
			return clearCalibMode();
		}

		public override int btnView_Click( int index )
		{
			return(0);
		}

		protected void prevMenu()
		{
			SessionContext	session = app_.getSession();

			session.setAttribute( Constant.SESSION_DISPLAYFORM, displayForms.displayCalibration );
			session.setAttribute( Constant.SESSION_NEXT_DISPLAY, NextDisplayForm.nextCalibration );
		}

		public override int clearCalibMode()
		{
			int	ret = 0;
			ulong	exsw = 0;

			com_ = (SCTCommunication)comStack_;
			db_ = (SCTDatabase)comStack_.db;

			// Calibration mode cancel deterministic
			if( CommonCommand.QuestionMessage( rm_.GetString("20056"), "",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2
				) == DialogResult.OK ){
				log_.write_log( Title, rm_.GetString("20056") + ", " + rm_.GetString("10232") );		// Do you want to end the calibration mode? Yes"

				// Calibration mode cancel
				comStack_.showProgress( 2 );
				// During this call the error judgement is switched on and BIT10 is listed as a
				// state to throw. A failure that sets ThrowErrFlg counts as a timeout and is not
				// an error.
				com_.JudgeErrFlg = true;
				com_.ThrowState = new long[] {Constant.BIT10};
				// Cancel calibration mode
				if( !com_.clr_calibration_mode( 1, 1, out exsw ) ){
					if (com_.ThrowErrFlg) {
						// The step for the failed call is advanced so the progress count still
						// adds up to 2. The status read below then decides the outcome.
						comStack_.setProgressValue();
						// Processing method under timeout
						// After that, determine unfinished status.
					}else{
						// error
						ret = 1;
					}
				}
				// Normal and under timeout processing
				com_.JudgeErrFlg = false;
				com_.ThrowState = null;
				if( ret == 0 ){
					// 再読み込み
					if( com_.read_second_status( true, 1, out exsw ) ){
						// BIT00 in the second status byte marks an unfinished calibration; the
						// mode is still left, but ret 2 keeps the user on this screen.
						if( ( db_.status2[1] & Constant.BIT00 ) == Constant.BIT00 ){
							CommonCommand.InformationMessage( rm_.GetString("20148"), "" );	// Calibration could not be done successfully.

							log_.write_log( Title, rm_.GetString("20148") + ", " + rm_.GetString("10232") );		// Calibration could not be completed successfully. Set to Yes"

							ret = 2;
						}
					}
				}
				comStack_.closeProgress();

				if( ret == 0 ){
					log_.write_log( Title, rm_.GetString("20265") );		// Calibration mode cancellation
				}
			}else{
				log_.write_log( Title, rm_.GetString("20056") + ", " + rm_.GetString("10175") );		// Do you want to end the calibration mode? No"

				// Cancelling the dialog returns 1, which btnCommand_Click treats like an error and
				// stays on this screen.
				ret = 1;
			}

			return( ret );
		}

		private bool reRead()
		{
			bool		success = false;
			float		output = 0.0F;
			ulong		exsw = 0;

			com_ = (SCTCommunication)comStack_;

			comStack_.showProgress( 3 );

			// The range is read again before the output, so that setData shows current LRV and URV
			// values from the database.
			if( com_.readLRVSpan( true, 1, out exsw ) ){

				if( com_.readOutput( 1, out exsw, out output ) ){

					if( com_.read_second_status( true, 1, out exsw ) ){

						ot_	= output;			// Output value stored in member property

						success = true;
					}
				}
			}
			comStack_.closeProgress();

			if( success ){

				// data setting
				setData();

				writeLog();
			}

			return success;
		}

		// data setting
		private void setData()
		{
			db_ = (SCTDatabase)comStack_.db;
			// The LRV and URV are formatted in the DP unit held in the database, and the output
			// from ot_.
			sc_.LabelList[3].Value = db_.getLRV( db_.Unit_DP );
			sc_.LabelList[4].Value = db_.getURV( db_.Unit_DP );
			sc_.LabelList[5].Value = db_.getOutput( ot_ );
			sc_.LabelList[6].Value = db_.getUnitName_DP( db_.Unit_DP );
			// Both unit labels show the same DP unit, one next to LRV and one next to URV.
			sc_.LabelList[7].Value = sc_.LabelList[6].Value;
		}

		private void backHome()
		{
			CommonCommand.InformationMessage( rm_.GetString("20204"), "" );		// Unexpected communication error occurred. Please try again from the beginning.

			log_.write_log( Title, rm_.GetString("20204") + ", " + rm_.GetString("10232") );			// Set to Unexpected communication error occurred. Try again from the beginning."
		}

		// log out
		private void writeLog()
		{
			string			buf = "";
			string			out1, out2, out3;

			// Each part is made of a caption, a value and a unit from LabelList, so setData must
			// have run first for the values to be current.
			out1 = sc_.LabelList[0].Value + " " + sc_.LabelList[3].Value + " " + sc_.LabelList[6].Value;
			out2 = ", " + sc_.LabelList[1].Value + " " + sc_.LabelList[4].Value + " " + sc_.LabelList[7].Value;
			out3 = ", " + sc_.LabelList[2].Value + " " + sc_.LabelList[5].Value + " " + sc_.LabelList[8].Value;
			buf = out1;
			buf += out2;
			buf += out3;

			log_.write_log( Title, buf );
		}
	}
}
