/*
 * Two device screens that both report their steps to the shared LogOut log. ALTJSensorTemp reads a
 * temperature through the communication stack and shows it, formatted by the device database, in
 * the unit picked in the right column. That unit's index is kept in the session so later visits
 * start from it. ALTJRangeWizard turns entered zero and hundred levels and a representative value
 * into lower and upper range values, and reconverts them whenever the length or pressure unit
 * combo changes. It checks them against 1.5 times the device's upper range limit and, after a Yes
 * confirmation, writes the lower value and span to the device.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;


using Selrinia.Comm.SFCabst;
using Selrinia.Comm.SFCabst.com;
using Selrinia.Comm.SFCabst.form;
using Selrinia.Comm.Datalink.SFNComm;


using Selrinia.ALTJ.form;

namespace Selrinia.ALTJ.form
{
		/// <summary>
		/// One-row screen: the middle column shows the temperature text and the right column shows
		/// the unit, either as a fixed label or as a combo box.
		/// </summary>
		public class ALTJSensorTemp : SeparateSetting
		{
				private ResourceManager rm;
				/// <summary>
				/// Last successfully read raw value, kept so a unit change can redraw the row
				/// without talking to the device again.
				/// </summary>
				private float val_ = 0;
				/// <summary>
				/// Unit display names copied from the APPLICATION_TEMP_UNIT list by designDisplay;
				/// show and designDisplay index into it, so designDisplay must run first.
				/// </summary>
				private string[] units;
				/// <summary>
				/// Position of the selected unit in the APPLICATION_TEMP_UNIT list, passed to
				/// db.getTemp; stays -1 until setSelectIndex finds a matching name.
				/// </summary>
				private int index_ = -1;
				public ALTJSensorTemp() : base()
				{
					rm = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
				}

				/// <summary>
				/// Restores the unit name stored in the session into the right column. int.Parse
				/// throws if designDisplay has not yet stored an index there.
				/// </summary>
				public override bool show()
				{
					SessionContext session = app_.getSession();
					string tempIndex = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
					setRecycleFlg(0, true);
					string unit = units[int.Parse(tempIndex)];
					setRightValue(0, unit);
					return false;
				}

				/// <summary>
				/// Button 0 returns to the previous menu and is the only case returning 1. Button 1
				/// re-reads and logs only when the read succeeds. Buttons 2 and 3 have empty
				/// captions and do nothing.
				/// </summary>
				public override int cmdButton_Click(int index)
				{
					int ret = 0;
					switch (index)
					{
						//' 前の項目に戻る
						case 0:
							prevMenu();
							ret = 1;
							break;
							//' 再取得
						case 1:
							bool result = readData();
							if(result)
							{
								writeLog();
							}
							break;

						case 2:
							break;
						case 3:
							break;
					}
					return ret;
				}

				public override int midButton_Click(int index)
				{
					return 0;
				}

				public override int midCombobox_Change(int index)
				{
					return 0;
				}

				public override int rightButton_Click(int index)
				{
					return 0;
				}

				/// <summary>
				/// Only row 0 has a combo. The chosen name is mapped to index_, that index is saved
				/// in the session, and the cached val_ is redrawn in the new unit without a device
				/// read.
				/// </summary>
				public override int rightCombobox_Change(int index)
				{
					if (index == 0)
					{
						string unit = getRightlValue(0);
						setSelectIndex(unit);
						SessionContext session = app_.getSession();
						session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, index_.ToString());
						DataSet(val_);
					}
					return 0;
				}

				/// <summary>
				/// Initial read when the screen opens; a failed read leaves the screen at once and
				/// returns false.
				/// </summary>
				public override bool collectdata()
				{
					bool result = false;
					result = readData();
					if(result)
					{
						writeLog();
					}
					else
					{
						prevMenu();
					}
					return result;
				}
				private bool readData( )
				{
					bool result = false;
					// The progress display is closed after the read whether or not it succeeds;
					// the returned state value is not used.
					comStack_.showProgress(1);
					ulong state;
					float val;
					if(comStack_.read_second_variable(1,out state, out val))
					{
						DataSet(val);
						val_ = val;
						result = true;
					}
					comStack_.closeProgress();
					return result;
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

		/// <summary>
		/// Formatting goes through the device database with the current index_, so setSelectIndex
		/// must have run before this is called.
		/// </summary>
		private void DataSet(float val)
		{
			ALTJDatabase db = (ALTJDatabase)comStack_.db;
			setMidLabelCaption(0, db.getTemp(index_, val));
		}

		public override bool designDisplay()
				{
					// Unit index to select. It defaults to 0, becomes 1 for US language with ALTJ
					// unit parameter 2, and is then overridden by any index already stored in the
					// session.
					int loadLang = 0;

					string unitTemp = "";
					string language = "";
					SessionContext session = app_.getSession();
					ArrayList unitsTemp = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
					units = new string[unitsTemp.Count];
					for (int i = 0; i < unitsTemp.Count; i++)
					{
						units[i] = ((UnitTemp)unitsTemp[i]).selriniaName;
					}
					Hashtable syspr = (Hashtable)Selrinia.Comm.SFCabst.ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
					if (syspr != null)
					{
						//SB(検査言語)
						language = (string)syspr[Constant.SYSPRM_LANG];

						//OSの言語が英語なら
						if (language.Equals(Constant.PRM_LANG_US))
						{
							//詳細環境設定 1:JIS, 2:SIA
							unitTemp = (string)syspr[ALTJConstant.SYSPRM_UNIT_ALTJ];
							// Convert.ToInt32 throws if the parameter is present but not numeric.
							if (unitTemp != null && (!"".Equals(unitTemp)))
							{
								int unitNo = Convert.ToInt32(unitTemp);
								if (unitNo == 2)
								{
									loadLang = 1;
								}
							}
						}
					}

					string tempIndex = (string)session.getAttribute(Constant.SESSION_CURRENT_TEMP_INDEX);
					// A stored session index wins over the parameter, except in Japanese, which
					// always uses 0. Example: US, parameter "2", session "0" → 0; US, parameter
					// "2", no session value → 1.
					if (tempIndex != null && (!"".Equals(tempIndex)))
					{

						//日本語なら強制的にデフォルトで
						if (language.Equals(Constant.PRM_LANG_JP))
						{
							loadLang = 0;
						}
						else
						{
							loadLang = Convert.ToInt32(tempIndex);
						}
					}

					// Only indices 0 and 1 are accepted, so the units list must hold at least two
					// entries for index 1 to be valid.
					if (loadLang < 0 || loadLang > 1)
					{
						//リソースで管理されている温度単位件数の最大値を超えた場合は強制的に0に設定
						loadLang = 0;
					}

					// The final index is written back so show and rightCombobox_Change read the
					// same value.
					session.setAttribute(Constant.SESSION_CURRENT_TEMP_INDEX, loadLang.ToString());
						string unit = units[loadLang];
						setSelectIndex(unit);

					title_ = rm.GetString("10073");
					// Japanese gets a fixed unit label; any other language gets a combo of every
					// unit, preselected with the current one.
					if("jp".Equals(language))
					{
						//日本語
						createRows(0,rm.GetString("10073"), RowSetting.ColControl.DataType.label,
										RowSetting.ColControl.DataType.label);
						setRightLabelCaption(0,unit);
					}
					else
					{
					createRows(0,rm.GetString("10073"), RowSetting.ColControl.DataType.label,
									RowSetting.ColControl.DataType.combobox, units);
					setRightValue(0,unit);
					}

				// Four command slots, only the first two captioned; they match cases 0 and 1 of
				// cmdButton_Click.
				cmdButton_ = new String[4];
					cmdButton_[0] = rm.GetString("10038");
					cmdButton_[1] = rm.GetString("10039");
					cmdButton_[2] = "";
					cmdButton_[3] = "";
					return false;
				}

				/// <summary>
				/// Linear search by display name that takes the first match. If no name matches,
				/// index_ keeps its previous value.
				/// </summary>
				private void setSelectIndex(string slctName)
				{
					ArrayList unitsTemp = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
					for (int i = 0; i < unitsTemp.Count; i++)
					{
						if (((UnitTemp)unitsTemp[i]).selriniaName == slctName)
						{
							index_ = i;
							break;
						}
					}
				}

		public override void dispManual()
		{
			String manual = getFilePath(ALTJConstant.DEVICE_ALTJ);
			manualShow(manual, Constant.MANUAL_SENSOR);
		}

		/// <summary>
		/// ログへの書き込み。
		/// </summary>
				private void writeLog()
				{
					SessionContext session = app_.getSession();
					LogOut log = (LogOut)session.getAttribute(Constant.SESSION_LOG_OBJECT);
					// Log line is title, value and unit. The unit comes from the right label, or
					// from the combo value when the OS language is US.
					string s = base.getTitle(0) + " " + base.getMidLabelCaption(0);
					string u = base.getRightLabelCaption(0);
					if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
						{
							u = base.getRightlValue(0);
						}
					s = s + " " + u;
					// The log entry is tagged with the device id from the database.
					log.Tag = comStack_.db.id;
					log.write_log(base.Title, s);
				}
				/// <summary>
				/// No periodic refresh: the value changes only on collectdata or the re-read
				/// button.
				/// </summary>
				public override void timerRenew()
				{

				}
		}
		/// <summary>
		/// Range wizard: it computes range values, reconverts them on unit changes, validates them
		/// and sends the lower value and span to the device.
		/// </summary>
		public class ALTJRangeWizard : ALTJWizardController
		{
				/// <summary>
				/// Divisor applied to the zero and hundred levels before they are scaled by the
				/// representative value and the pressure-unit coefficient.
				/// </summary>
				private const double BASE_VALUE = 0.0254;
				private ResourceManager rm_;
				private LogOut log_;
				private ALTJDatabase db_;
				private ALTJCommunication com_;
				private SessionContext session_;
				/// <summary>
				/// Lower and upper range values in the current pressure unit, kept at full
				/// precision for sending and reconversion; 0 means not yet calculated.
				/// </summary>
				private double localLrv_ = 0;
				private double localUrv_ = 0;
				/// <summary>
				/// Zero and hundred levels in the current length unit. They are captured from the
				/// text boxes on the first length-unit change; 0 means not captured.
				/// </summary>
				private double localZero_ = 0;
				private double localHundred_ = 0;
				/// <summary>
				/// Unit codes the stored values are currently expressed in; each conversion divides
				/// by the old unit's coefficient, so these must track every change.
				/// </summary>
				private int beforLenUnit_ = 0;
				private int beforUnit_ = 0;

				public ALTJRangeWizard()
				{
						rm_ = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
						log_ = LogOut.GetInstance();
						session_ = app_.getSession();
						base.Title = rm_.GetString("10032");
				}
				//=========================================================================
				//wizardで使用するCSファイル内のメソッド
				//
				//	show();
				//	designDisplay();
				//	collectdata();
				//	btnSend_Click();
				//	btnCancel_Click();
				//=========================================================================
				/// <summary>
				/// btnSend_Click()
				/// </summary>
				/// <remarks>
				/// パラメータ入力クリック。
				/// </remarks>
				public override int btnSend_Click()
				{
					// Returns 1 when validation fails or the send is declined or fails, 0
					// otherwise.
					int result = 0;
					if(sendCheck())
					{
						result = sendData();
					}
					else
					{
						result = 1;
					}
					return result;
				}
		/// <summary>
		/// SendCheck()
		/// </summary>
		/// <remarks>
		/// パラメータ入力データチェック。
		/// </remarks>
		private bool sendCheck()
				{
					string LRV = MidLabelCaption1.Trim();
					string URV = MidLabelCaption2.Trim();
					string msg = "";
					bool result = false;

					// Example: url 10 and coefficient 1 give maxRange 15. LRV must then lie in
					// [-15, 15], and URV within LRV ± 15; LRV 5 allows URV from -10 to 20.
					double maxRange = 1.5 * db_.url.FLP2Double() * db_.getCoefficient(db_.Unit);
					// The checks run in this order so double.Parse is only reached for captions
					// that are neither empty nor the overflow text.
					if (LRV.Equals("") || URV.Equals(""))
					{
						//入力チェック
						msg = rm_.GetString("40010"); //"設定範囲を選択して下さい。";
					}
					else if (LRV.Equals(ALTJConstant.OVER_FLOW) || URV.Equals(ALTJConstant.OVER_FLOW))
					{
						//オーバフローチェック
						msg = rm_.GetString("40011");
					}
					else if (((-1 * maxRange) > double.Parse(LRV)) || (maxRange < double.Parse(LRV)) ||
						((double.Parse(LRV) - maxRange) > double.Parse(URV)) || ((double.Parse(LRV) + maxRange) < double.Parse(URV)))
					{
						//設定可能範囲チェック
						msg = rm_.GetString("40012");
					}
					else
					{
						result = true;
					}

					if (!result)
					{
						CommonCommand.ErrorMessage(msg, "");
					}

					return result;
				}
				/// <summary>
				/// sendData()
				/// </summary>
				/// <remarks>
				/// 表示レンジ入力実行
				/// </remarks>
				private int sendData()
				{
					int result = 0;
					//データの送信
					if (CommonCommand.QuestionMessage(rm_.GetString("10078"), "", MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						writeLog(rm_.GetString("10078") + ", " + rm_.GetString("10079"));
						com_ = (ALTJCommunication)comStack_;
						//送信値計算
						double lrvSend = localLrv_ / (db_.url.FLP2Double() * db_.getCoefficient(db_.Unit));
						double lrvSpan = (localUrv_ - localLrv_) / (db_.url.FLP2Double() * db_.getCoefficient(db_.Unit));
						comStack_.showProgress(1);
						ulong resopnse = 0;
						if (!com_.writeLRVSpan(1, lrvSend, lrvSpan, out resopnse))
						{
							result = 1;
						}
						comStack_.closeProgress();
						// The range is logged only when the write succeeded.
						if (result == 0)
						{
							//送信に成功したらログに記録
							writeLog(rangeLog());
						}
					}
					else
					{
						writeLog(rm_.GetString("10078") + ", " + rm_.GetString("10080"));
						result = 1;
					}
					return result;
				}
				/// <summary>
				/// show()
				/// </summary>
				/// <remarks>
				/// パラメータ設定画面に入る時に
				/// </remarks>
				public override bool show()
				{
						// Raises the change flags when the database's units differ from those the
						// stored values were converted to; they are never cleared here.
						if (beforLenUnit_ != db_.UnitLen)
						{
								ChgLenUnitFlg = true;
						}
						if (beforUnit_ != db_.Unit)
						{
								ChgUnitFlg = true;
						}
						return false;
				}
				/// <summary>
				/// collectdata()
				/// </summary>
				/// <remarks>
				/// wizard開始時に処理される
				/// </remarks>
				public override bool collectdata()
				{
					return false;
				}
				/// <summary>
				/// designDisplay()
				/// </summary>
				/// <remarks>
				/// wizard開始時に一度だけ処理される
				/// </remarks>
				public override bool designDisplay()
				{
					// db_ is assigned only here, and the other handlers all dereference it, so
					// this method has to run before them.
					db_ = (ALTJDatabase)comStack_.db;
					LeftLabelCaption1 = rm_.GetString("40003"); // "0\"圧";
					LeftLabelCaption2 = rm_.GetString("40004"); //"100\"圧";
					LeftLabelCaption3 = rm_.GetString("40005"); //"代表値";
					LeftLabelCaption4 = rm_.GetString("10006"); //"設定値 L";
					LeftLabelCaption5 = rm_.GetString("10010"); //"設定値 H";
					return false;
				}
				/// <summary>
				/// btnCancel_Click()
				/// </summary>
				/// <remarks>
				/// pre,nextボタン押下時に処理される
				/// </remarks>
				public override int btnCancel_Click()
				{
					return 0;
				}
				/// <summary>
				/// btnCalculation_Click()
				/// </summary>
				/// <remarks>
				/// 計算ボタン押下時に処理される。
				/// 入力パラメータを計算する。
				/// </remarks>
				public override int btnCalculation_Click()
				{
					// All three inputs are required. double.Parse throws on non-numeric text.
					if (MidtextValule1.Equals("") || MidtextValule2.Equals("") || MidtextValule3.Equals(""))
					{
						CommonCommand.ErrorMessage(rm_.GetString("40008"), "");
					}
					else
					{
						//0圧，100圧の計算
						FLP flpConv = new FLP();
						double zeroLevel = double.Parse(MidtextValule1);
						double hundredLevel = double.Parse(MidtextValule2);

						// A nonzero stored level holds the full-precision value after a
						// length-unit change and replaces the six-digit text from the box.
						if(localZero_ != 0)
						{
							zeroLevel = localZero_;
						}

						if(localHundred_ != 0)
						{
							hundredLevel = localHundred_;
						}

						//英語計器の場合、"0圧と100圧"はin入力のため単位変換
						if (Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
						{
							zeroLevel /= db_.getLenCoefficient(db_.UnitLen);
							hundredLevel /= db_.getLenCoefficient(db_.UnitLen);
						}

						// Example: a zero level of 0.0254, representative value 2 and coefficient
						// 1 give LRV 2.
						double LRV = zeroLevel / BASE_VALUE * double.Parse(MidtextValule3.Trim()) * db_.getCoefficient(db_.Unit);
						double URV = hundredLevel / BASE_VALUE * double.Parse(MidtextValule3.Trim()) * db_.getCoefficient(db_.Unit);

						localLrv_ = LRV; //単位変換用
						localUrv_ = URV; //単位変換用

						//画面に表示するために文字列型に変換
						MidLabelCaption1 = flpConv.Convert2SFNString(LRV);
						MidLabelCaption2 = flpConv.Convert2SFNString(URV);
						{
							// On overflow, a help dialog lists both levels converted into every
							// pressure unit.
							if (MidLabelCaption1.Equals(ALTJConstant.OVER_FLOW) || MidLabelCaption2.Equals(ALTJConstant.OVER_FLOW))
							{
								dispOverFlowMessage(rm_.GetString("40009") + "\n" + overflowMessage(zeroLevel, hundredLevel));
							}
						}
						// The calculation is logged whether or not it overflowed.
						writeLog(calculationLog() + ", " + rangeLog());
					}
					return 0;
				}
				/// <summary>
				/// dispManual()
				/// </summary>
				/// <remarks>
				/// マニュアルボタンを押した時に表示する
				/// </remarks>
				public override void dispManual()
				{
					manualShow(getFilePath(ALTJConstant.DEVICE_ALTJ), ALTJConstant.MANUAL_RANGE2);
				}
				/// <summary>
				/// selectChange()
				/// </summary>
				/// <remarks>
				/// コンボボックス変更時に、表示単位変換を行う。
				/// </remarks>
				public override int selectChange(int index)
				{
					// Index 0 is the length-unit combo and index 1 the pressure-unit combo. Each
					// logs the affected inputs or results only when there is text to log.
					if (index == 0)
					{
						//長さ単位
						cmbLenUnitChange();
						string msg = calculationLog();
						if (msg != "")
						{
							writeLog(msg);
						}
					}
					else if (index == 1)
					{
						//単位
						cmbUnitChange();
						string msg = rangeLog();
						if (msg != "")
						{
							writeLog(msg);
						}
					}
					return 0;
				}
				/// <summary>
				/// cmbLenUnitChange()
				/// </summary>
				/// <remarks>
				/// 表示単位のコンボボックス変更時に、変更前の単位→表示単位に変換を行う。
				/// </remarks>
				private void cmbLenUnitChange()
				{
					// The first change captures the text. Later changes reuse the stored value, so
					// rounding from the six-digit display does not build up. Example: old
					// coefficient 1, new 10, level 2.5 → 25.
					double dispLevel = 0;
					string text = MidtextValule1.Trim();

					//Zero 変換
					if (text != "")
					{
						//1行目を変換
						if (localZero_ == 0)
						{
							localZero_ = double.Parse(text); //変更前の値をセット
						}

						//表示単位再変換
						dispLevel = localZero_ / db_.getLenCoefficient(beforLenUnit_) * db_.getLenCoefficient(db_.UnitLen);
						localZero_ = dispLevel; //再変換用メモリーセット

						//変更後の値をセット
						MidtextValule1 = convertSixDigit(dispLevel);
					}

					//Hundred 変換
					text = MidtextValule2.Trim();
					if (text != "")
					{
						//2行目を変換
						if (localHundred_ == 0)
						{
							localHundred_ = double.Parse(text); //変更前の値をセット
						}

						//表示単位再変換
						dispLevel = localHundred_ / db_.getLenCoefficient(beforLenUnit_) * db_.getLenCoefficient(db_.UnitLen);
						localHundred_ = dispLevel; //再変換用メモリーセット

						//変更後の値をセット
						MidtextValule2 = convertSixDigit(dispLevel);
					}

					//表示単位のバックアップ
					beforLenUnit_ = db_.UnitLen;
				}
				/// <summary>
				/// convertSixDigit()
				/// </summary>
				/// <remarks>
				/// 6桁に切り詰め、文字列に変換した値を返却する
				/// </remarks>
				private string convertSixDigit(double level)
				{
					// Traces: 12.345678 → "12.3456" → " 12.3456"; -1.5 → "-1.500000" cut to 6 →
					// "-1.500"; 123456.7 → "123456." → " 123456" once the trailing dot is trimmed.
					string level2 = level.ToString("F6");
					string tempLevel = "";
					int substringVal = 6;
					if (level2.IndexOf(".") == -1)
					{
						//小数点が無い場合レングス5
						substringVal = 5;
					}

					if (level2.IndexOf("-") == -1)
					{
						//マイナス符号が無い場合スペースを標準に加えるので
						//レングスは+1
						substringVal++;
					}

					string inLevel = level2.Substring(0, substringVal);
					tempLevel = inLevel.TrimEnd(new char[] { '.' });

					if (level >= 0)
					{
						//マイナスでない場合、スペースを挿入
						tempLevel = " " + tempLevel;
					}
					return tempLevel;
				}
				/// <summary>
				/// cmbUnitChange()
				/// </summary>
				/// <remarks>
				/// 表示単位のコンボボックス変更時に、変更前の単位→表示単位に変換を行う。
				/// 次画面の送信値に影響を与える為（単位変換する）
				/// </remarks>
				private void cmbUnitChange()
				{
					// Same reconversion for the range values; a zero value is skipped because zero
					// marks "not calculated".
					FLP flpConv = new FLP();
					double dispLevel = 0;

					if (localLrv_ != 0)
					{
						dispLevel = localLrv_ / db_.getCoefficient(beforUnit_) * db_.getCoefficient(db_.Unit);
						MidLabelCaption1 = flpConv.Convert2SFNString(dispLevel);
						localLrv_ = dispLevel; //再変換用メモリーセット
					}

					if (localUrv_ != 0)
					{
						dispLevel = localUrv_ / db_.getCoefficient(beforUnit_) * db_.getCoefficient(db_.Unit);
						MidLabelCaption2 = flpConv.Convert2SFNString(dispLevel);
						localUrv_ = dispLevel; //再変換用メモリーセット
					}

					//表示単位更新
					beforUnit_ = db_.Unit;
				}

				public void dispOverFlowMessage(string msg)
				{
					CommonCommand.DialogHelpBox(convertKaigyo(msg), "");
				}

				/// <summary>
				/// Builds two blocks, zero level then hundred level, each under its own resource
				/// heading.
				/// </summary>
				private string overflowMessage(double zeroLevel, double hundredLevel)
				{
					string msg = rm_.GetString("40013") + "\n";
					msg += getMessage(zeroLevel);
					msg += rm_.GetString("40014") + "\n";
					msg += getMessage(hundredLevel);
					return msg;
				}
				/// <summary>
				/// Converts the level with each unit's multiplier from APPLICATION_UNITS, one line
				/// per unit. The pad width starts at 12 and changes to 10 for the overflow text or
				/// 11 for negative values.
				/// </summary>
				private string getMessage(double level)
				{
					ArrayList unitList2 = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
					FLP flpConv = new FLP();
					string msg = "";
					string value = "";
					string format = "{0,-12}";
					for (int i = 0; i < unitList2.Count; i++)
					{
						//指定された単位の値に変換する
						double convValue = level / BASE_VALUE * double.Parse(MidtextValule3.Trim()) * ((Unit)unitList2[i]).selriniaMultiplier;

						//右寄せの為のフォーマット定義
						if (flpConv.Convert2SFNString(convValue).Trim().Equals(ALTJConstant.OVER_FLOW))
						{
							//オーバーフロー（小数点無しの為0ﾚﾝｸﾞｽ）
							format = "{0,-10}";
						}
						else if (convValue < 0)
						{
							//マイナス（小数点有りの為1ﾚﾝｸﾞｽ）
							format = "{0,-11}";
						}

						value = string.Format(format, flpConv.Convert2SFNString(convValue).Trim());
						msg += " " + value + " " + ((Unit)unitList2[i]).selriniaName + "\n";
					}
					return msg;
				}

				/// <summary>
				/// The length unit name is the resource default unless the OS language is US, where
				/// the database's length-unit name is used.
				/// </summary>
				private string calculationLog()
				{
					string lenUnitStr = rm_.GetString("40007"); //mm
					if(Constant.PRM_LANG_US.Equals(StringUtil.GetOsLanguage()))
					{
						lenUnitStr = db_.getUnitName(db_.UnitLen, Constant.APPLICATION_LEN_UNIT);
					}

					string msg = setLog(MidtextValule1, LeftLabelCaption1 + " " + MidtextValule1 + " " + lenUnitStr);
					msg += setLog(MidtextValule2, ", " + LeftLabelCaption2 + " " + MidtextValule2 + " " + lenUnitStr);
					msg += setLog(MidtextValule3, ", " + LeftLabelCaption3 + " " + MidtextValule3);
					return msg;
				}

				/// <summary>
				/// Logs the lower and upper values with the current pressure-unit name, skipping
				/// any that are empty.
				/// </summary>
				private string rangeLog()
				{
					string unitStr = db_.getUnitName(db_.Unit, Constant.APPLICATION_UNITS);
					string msg = setLog(MidLabelCaption1, LeftLabelCaption4 + " " + MidLabelCaption1 + " " + unitStr);
					msg += setLog(MidLabelCaption2, ", " + LeftLabelCaption5 + " " + MidLabelCaption2 + " " + unitStr);
					return msg;
				}

				/// <summary>
				/// setLog()
				/// </summary>
				/// <remarks>
				/// 入力値、出力値に値が設定されていれば、引数のメッセージを返す。
				/// ログに出力メッセージを設定する為に使用する
				/// </remarks>
				private string setLog(string val, string msg)
				{
					// Only the empty string suppresses the message; any other value, including
					// null, returns msg.
					string result = "";
					if (val != "")
					{
						result = msg;
					}
					return result;
				}
				/// <summary>
				/// writeLog()
				/// </summary>
				/// <remarks>
				/// ログに出力する。
				/// </remarks>
				private void writeLog(string msg)
				{
					// Writes through the LogOut singleton under the wizard's title.
					LogOut log = LogOut.GetInstance();
					log.write_log(Title, msg);
				}
		}

}
