using System;
using System.Reflection;
using System.Resources;
using System.Collections;

using Selrinia.Comm.Datalink.SFNComm;		// SfnDatabase, FLP
using Selrinia.Comm.SFCabst;					// Constant
using Selrinia.Comm.SFCabst.form;			// FormBase

namespace Selrinia.DSTJ
{
	/// <summary>
	/// SFNデータベースクラス
	/// </summary>
	public class DSTJDatabase : SfnDatabase
	{
		private ApplicationContext app_ = ApplicationContext.GetInstance();

		//--------------------------------------------
		// calibration message filename
		//--------------------------------------------
		private const string fileJp = "\\STATUS\\DSTJ\\status_jp.csv";
		private const string fileUs = "\\STATUS\\DSTJ\\status_us.csv";
		
		/// <summary>
		/// Unit
		/// </summary>
		public int Unit
		{
			get{ return unit_; }
			set{ unit_ = value;}
		}

		private int unit_ = 0;

		/// <summary>
		/// Unitから取得した換算値を返す。
		/// </summary>
		/// <returns>換算値</returns>
		public double getCoefficient()
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			// unit_ indexes the shared unit list; an index outside the list throws
			// ArgumentOutOfRangeException.
			return ((Unit)list[unit_]).selriniaMultiplier;
		}

		/// <summary>
		/// 指定したUnitから取得した換算値を返す。
		/// </summary>
		/// <returns>換算値</returns>
		public double getCoefficient(int unit)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_UNITS);
			return ((Unit)list[unit]).selriniaMultiplier;
		}
		
		/// <summary>
		/// 温度Unitから取得した換算値を返す。
		/// </summary>
		/// <returns></returns>
		public double getTempCoefficient(int unit)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			return ((UnitTemp)list[unit]).selriniaCoefficient;
		}

		/// <summary>
		/// 温度Unitから取得した補正値を返す。
		/// </summary>
		/// <returns></returns>
		public double getTempRevision(int unit)
		{
			ArrayList list = (ArrayList)app_.getAttribute(Constant.APPLICATION_TEMP_UNIT);
			return ((UnitTemp)list[unit]).selriniaRevision;
		}

        /// <summary>
        /// Convert the output value to a string suitable for display.
        /// </summary>
        /// <param name="ot"></param>
        /// <returns></returns>
        public string getOutput(float ot)
        {
            double digit = System.Math.Pow(10, 2);
            double ans = ot * 100;
            // Rounds half away from zero to two decimals, so both signs round the same way.
            // Example: ot 0.123456 becomes 12.3456, then 12.35, shown as "12.35". Values are
            // stored as fractions and shown as percent.
            ans = ans > 0 ? System.Math.Floor(ans * digit + 0.5) / digit : System.Math.Ceiling(ans * digit - 0.5) / digit;
            return ans.ToString("F2");
        }

        /// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けて入力値を送信形式で返す。
		/// </summary>
		/// <returns></returns>
		public string getInput(float inp)
		{
			FLP flp = new FLP();
			// The input is taken as a fraction of URL and scaled into display units before it is
			// sent.
			return flp.Convert2SFNString(inp * url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けて入力値を送信形式で返す。
		/// </summary>
		/// <returns></returns>
		public string getInput(int unit,float inp)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(inp * url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 温度Unit、補正の情報から、そこから取得した温度Unit換算値と温度補正を取得して
		/// 温度を表示出来る文字型を返す。
		/// </summary>
		/// <returns></returns>
		public string getTemp(int unit, float tmp)
		{
			double work = 0;
			double mul  = System.Math.Pow(10, 1);
			FLP flp = new FLP();
			work = tmp * getTempCoefficient(unit) + getTempRevision(unit);

			// Same rounding, to one decimal. Example: tmp 25.0 with coefficient 1.8 and revision
			// 32 gives 77.0, shown as "77.0".
			work = work > 0 ? System.Math.Floor(work * mul + 0.5) / mul : System.Math.Ceiling(work * mul - 0.5) / mul;
			return work.ToString("F1");
		}

		//-------------------------------------------------------------
        // LRV
		//-------------------------------------------------------------

		/// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているLRVを返す。
		/// </summary>
		/// <returns></returns>
		public string getLRV()
		{
			FLP flp = new FLP();
			// LRV is held as a fraction of URL, so display = lrv × URL × unit multiplier. Example:
			// lrv 0.1, URL 100, multiplier 1 gives 10.
			return flp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているLRVを返す。
		/// </summary>
		/// <returns></returns>
		public string getLRV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから内部形式の値（Ｆ型浮動小数点）をＦ型浮動小数点に変更して返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double getLRVDouble(int unit)
		{
			return this.lrv.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit);
		}

		/// <summary>
		/// 指定したUnitから入力値をドキュメントに保持しているＦＬＰ型の値にして返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		public double getValue_LRV(int unit,double dt)
		{
			// This is the inverse of getLRVDouble. It turns a display value back into a fraction
			// of URL. A URL or multiplier of zero makes this divide by zero, which gives infinity
			// or NaN rather than throwing.
			return dt / (this.url.FLP2Double() * getCoefficient(unit));
		}
		//-------------------------------------------------------------
        // URV
		//-------------------------------------------------------------

		/// <summary>
		/// Unitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているURVを返す。
		/// </summary>
		/// <returns></returns>
		public string getURV()
		{
			FLP flp = new FLP();
			// URV = (lrv + span) × URL × multiplier. Example: lrv 0.1, span 0.5, URL 100 gives 60.
			return flp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitの情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているURVを返す。
		/// </summary>
		/// <returns></returns>
		public string getURV(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString((this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから値段を表労した内部形式の値（Ｆ形浮動小数点）を返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double getURVDouble(int unit)
		{
			return (this.lrv.FLP2Double() + this.span.FLP2Double()) * this.url.FLP2Double() * getCoefficient(unit);
		}

		//-------------------------------------------------------------
        // SPAN
		//-------------------------------------------------------------

		/// <summary>
		/// Unit及びLRVがある場合そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="dt"></param>
		/// <param name="lrv"></param>
		/// <returns></returns>
		public double getValue_SPAN(int unit,double dt,double lrv)
		{
			// Span fraction = URV fraction - LRV fraction. Example: dt 60, lrv 10, URL 100,
			// multiplier 1 gives 0.6 - 0.1 = 0.5.
			double flp = lrv / (this.url.FLP2Double() * getCoefficient(unit));
			return dt / (this.url.FLP2Double() * getCoefficient(unit)) - flp;
		}

		/// <summary>
		/// Unit情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <returns></returns>
		public string getSPAN()
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnit情報から、そこから取得した換算値を掛けてインスタンス内のFLPとして保持しているSPANを返す。
		/// </summary>
		/// <returns></returns>
		public string getSPAN(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.span.FLP2Double() * this.url.FLP2Double() * getCoefficient(unit));
		}

		//-------------------------------------------------------------
        // URL
		//-------------------------------------------------------------

		/// <summary>
		/// Unitから取得した換算値を掛けてインスタンス内のFLPとして保持しているURLを返す。
		/// </summary>
		/// <returns></returns>
		public string getURL()
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient());
		}

		/// <summary>
		/// 指定したUnitから取得した換算値を掛けてインスタンス内のFLPとして保持しているURLを返す。
		/// </summary>
		/// <returns></returns>
		public string getURL(int unit)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString(this.url.FLP2Double() * getCoefficient(unit));
		}

		/// <summary>
		/// 指定したUnitから値段を表労した内部形式の値（Ｆ形浮動小数点）を換算値を掛け、返す。
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double getURLDouble(int unit)
		{
			return this.url.FLP2Double() * getCoefficient(unit);
		}

        public string getTypeName()
        {
            string typeName;
            // Bits 7..6 of type_range hold the type: 0 DP, 1 GP, 2 AP. A value of 3 gives "".
            int mt = (int)((this.type_range & 0xC0) >> 6);
            switch (mt)
            {
                case 0:
                    typeName = "DP";
                    break;
                case 1:
                    typeName = "GP";
                    break;
                case 2:
                    typeName = "AP";
                    break;
                default:
                    typeName = "";
                    break;
            }
            return typeName;
        }

		/// <summary>
		/// 故障検出機能モード (0:OFF 1:ON)
		/// </summary>
		/// <returns></returns>
		public int getDEMode()
		{
			int dmode = 0;
			dmode = ((this.de_conf1 & 0x04) >> 2);
			return dmode;
	    }

        /// <summary>
        /// 故障時動作モードを取得
        /// </summary>
        /// <returns>故障時動作モード</returns>
        public int getFSMode()
        {
            int dmode = 0;
            dmode = (int)((this.de_conf1 & 0xE0) >> 5);

            return dmode;
        }

		/// <summary>
		/// 高速通信モード
		/// </summary>
		/// <returns></returns>
		public int getDEFormat()
		{
			int dfmt = 0;
			dfmt = ((this.de_conf1 & 0x10) >> 4);

            switch (dfmt)
            {
                case 0:
                    dfmt = 0;
                    break;
                case 1:
                    dfmt = 1;
                    break;
            }
			return dfmt;
	    }

        public int getPVType()
        {
            int pvmode = 0;
            pvmode = (int)((this.de_conf1 & 0x03));

            return pvmode;
        }

        /// <summary>
        /// タイプ種別(機種区分)
        /// </summary>
        /// <returns></returns>
        public int getMt_NB()
        {
            int mode = 0;
            mode = (int)((this.mt & 0xC0) >> 6);

            return mode;
        }

        /// <summary>
        /// 機種範囲フルスケール(最大測定範囲)
        /// </summary>
        /// <returns></returns>
        public int getTypeRange_FS()
        {
            int mode = 0;
            mode = (int)((this.type_range & 0x10) >> 4);

            return mode;
        }

		/// <summary>
		/// PVSV比入力時にFLP値を返す　引数:int newoutput nowoutput　
		/// </summary>
		/// <returns></returns>
		public double getLRVforSetOutput(double newoutput, float nowoutput)
		{
			double lrv = 0.0;
			// Moves LRV so the current reading maps to the requested output, with both outputs as
			// fractions. Example: now 0.6, new 0.5, span 0.5, lrv 0.1 gives 0.15.
			lrv = (nowoutput - newoutput) * (double)span.FLP2Double() + (double)this.lrv.FLP2Double();

			return lrv;
		}

		/// <summary>
		/// 現在設定されている単位が設定画面デフォルト単位変更リストにあるか判断
		/// </summary>
		/// <returns></returns>
		public string getDefaultUnit()
		{
			string rtn = "";
			string unit;
			string type = "";

            string[] standardItems = {
				"kPa",
				"mmH20",
				"inH20"
				};
			string[] largeItems ={
				"MPa",
				"kgf/cm2",
				"PSI"
				};
			string[] absStandardItems ={
				"kPa abs",
				"mmH20 abs",
				"inH20 abs"
				};
			string[] absLargeItems ={
				"MPa abs",
				"kgf/cm2 abs",
				"PSI abs"
				};
			string[] gpItems ={
				"MPa",
				"kgf/cm2",
				"PSI"
				};

			int index = 0;

			//システム共通情報取得
			Hashtable sys = (Hashtable)ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM );
			if( sys != null ){

				//日英の設定を取得
				rtn = (string)sys[Constant.SYSPRM_LANG];
				// A null language entry throws NullReferenceException here.
				if( rtn.Equals(Constant.PRM_LANG_JP) ){
					
					//日本語
					index = 0;
				}else{

					//差圧、絶対圧、ゲージ圧の単位を取得
					unit = (string)sys[Constant.SYSPRM_UNIT_DSTJ];
					if (unit != null &&
					   !"".Equals(unit))
					{
						// The index selects the column of each unit table. Out-of-range values
						// fall back to 0, and a non-numeric value throws FormatException. With the
						// Japanese language setting, index 0 is always used.
						index = Convert.ToInt32(unit);	//差：0、絶対：1、ゲージ：2
						if (index < 0 || 2 < index)
						{
							index = 0;
						}
					}
				}
			}
			type = getTypeName();
			switch (type)
			{
				case "DP":
						// A URL up to 600 uses the standard units; anything above uses the large
						// units. GP always uses the large-unit list.
						if (this.url.FLP2Double() <= 600)
						{
							rtn = standardItems[index];
						}
						else
						{
							rtn = largeItems[index];
						}
						break;
				case "AP":
						if (this.url.FLP2Double() <= 600)
						{
							rtn = absStandardItems[index];
						}
						else
						{
							rtn = absLargeItems[index];
						}
						break;
				case "GP":
							rtn = gpItems[index];
						break;
				// An unrecognised type returns "" and ignores the language setting.
				default:
						rtn = "";
						break;
			}

			return rtn;
		}

		/// <summary>
		/// fsmode・・・故障時動作モードを上位から受け取り、内部表記送信形式でbyteを送る
		/// </summary>
		/// <returns></returns>
		public byte getDEConf1(int fsmode, int format, int pvtype)
		{

			// Packs the DE configuration byte as fsmode in bits 7..5, format in bit 4, the current
			// DE mode in bit 2 and pvtype in bits 1..0. Example: fsmode 2, format 1, DE on, pvtype
			// 1 gives 64+16+4+1 = 85 (0x55). Values are added, not ORed, so an out-of-range
			// argument spills into the neighbouring field, and Convert.ToByte throws
			// OverflowException once the sum exceeds 255.
			byte convert_bit = Convert.ToByte( ( ( fsmode & 0xFF ) << 5 ) + ( ( format & 0xFF ) << 4 ) + ( ( getDEMode() & 0xFF ) << 2 ) + ( pvtype & 0xFF ) );
			return convert_bit;
		}
  
		/// <summary>
		/// フームウェアバージョンを表示
		/// </summary>
		/// <returns></returns>
		public string getVersion(byte ver)
		{
			// A byte is shown as hex nibbles "H.L", for example 0x23 gives "2.3". Values below
			// 0x10 give one hex digit, so 0x05 gives "0.5".
			string strVer = ver.ToString("X");

			if( strVer.Length < 2 ){
				strVer = "0." + strVer.Substring( 0, 1 );
			}
			else{
				strVer = strVer.Substring( 0, 1 ) + "." + strVer.Substring( 1, 1 );
			}
			return strVer;
		}

		/// <summary>
		/// 表示上限値を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getOutputLimitHi(float hi)
		{
			FLP flp = new FLP();
			// The display limit is scaled from a fraction to percent before it is sent.
			return flp.Convert2SFNString((double)(hi * 100));
		}

		/// <summary>
		/// 表示下限値を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getOutputLimitLo(float lo)
		{
			FLP flp = new FLP();
			return flp.Convert2SFNString((double)(lo * 100));

		}

		/// <summary>
		/// 表示下限値を返す
		/// </summary>
		/// <returns></returns>
		public float getOutputLimitLo()
		{
			return (float)this.output_limit_lo.FLP2Double();	

		}

		/// <summary>
		/// 表示上限値を返す
		/// </summary>
		/// <returns></returns>
		public float getOutputLimitHi()
		{
			return (float)this.output_limit_hi.FLP2Double();

		}

		/// <summary>
		/// スクラッチパッドエリア１を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getScratch1()
		{
			//Byte配列から入っている文字を見えるように文字列に変換。
			string scratchpad = System.Text.Encoding.ASCII.GetString(this.scratch1, 0, this.scratch1.Length);
			return scratchpad;
		}

		/// <summary>
		/// スクラッチパッドエリア２を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getScratch2()
		{
			//Byte配列から入っている文字を見えるように文字列に変換。
			string scratchpad = System.Text.Encoding.ASCII.GetString(this.scratch2, 0, this.scratch2.Length);
			return scratchpad;
		}

		/// <summary>
		/// スクラッチパッドエリア３を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getScratch3()
		{
			//Byte配列から入っている文字を見えるように文字列に変換。
			string scratchpad = System.Text.Encoding.ASCII.GetString(this.scratch3, 0, this.scratch3.Length);
			return scratchpad;
		}

		/// <summary>
		/// スクラッチパッドエリア４を送信形式で
		/// </summary>
		/// <returns></returns>
		public string getScratch4()
		{
			//Byte配列から入っている文字を見えるように文字列に変換。
			string scratchpad = System.Text.Encoding.ASCII.GetString(this.scratch4, 0, this.scratch4.Length);
			return scratchpad;
		}


		/// <summary>
		/// EU下限値を送信形式で返す
		/// </summary>
		/// <returns></returns>
		public string getEuLo()
		{
			return this.eulo.FLP2SFNString();
		}

		/// <summary>
		/// EU上限値を送信形式で返す
		/// </summary>
		/// <returns></returns>
		public string getEuHi()
		{
			return this.eyhi.FLP2SFNString();
		}

		/// <summary>
		/// DEのモード
		/// (0:OFF 1:ON)
		/// </summary>
		/// <returns></returns>
		public void changeDE_ANA()
		{
			// Flips only bit 2, the DE on/off flag, and leaves the other configuration bits as
			// they are.
			this.de_conf1 ^= 0x04;
		}

		/// <summary>
		/// ダンピング定数設定
		/// </summary>
		/// <returns></returns>
		
        public string getDamping()
        {
            string strNoise;
            // Bit 7 is ignored. Only codes that are multiples of 3, from 0x00 to 0x1B, have a
            // damping value; any other code shows "-".
            switch (this.conf_damp & 0x7F)
            {
				case 0x00:
					strNoise = "0";
					break;
           
				case 0x03:
					strNoise = "0.16";
					break;
				
				case 0x06:
					strNoise = "0.32";
					break;
				
				case 0x09:
					strNoise = "0.48";
					break;
				
				case 0x0C:
					strNoise = "1";
					break;
				
				case 0x0F:
					strNoise = "2";
					break;
				
				case 0x12:
					strNoise = "4";
					break;
				
				case 0x15:
					strNoise = "8";
					break;
				
				case 0x18:
					strNoise = "16";
					break;
				
				case 0x1B:
					strNoise = "32";
					break;
				
				default:
					strNoise = "-";
                    break;
            }
            return strNoise;
        }

		/// <summary>
		/// ステータス文を取得
		/// </summary>
		/// <returns></returns>
        public ArrayList getStatus(FormBase frm)
        {
			string filePath = "";
            string bindir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) ;

			//システム共通情報取得
			Hashtable sys = (Hashtable)ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM );
			if( sys != null ){

				//日英の設定を取得
				string lang = (string)sys[Constant.SYSPRM_LANG];
				// If the language is neither JP nor US, filePath stays as "" and the CSV read gets
				// an empty path.
				if( lang.Equals(Constant.PRM_LANG_JP) ){
					filePath = bindir + fileJp;
				}else if(lang.Equals(Constant.PRM_LANG_US)){
					filePath = bindir + fileUs;
				}
			}else{
				//システム共通情報がなければ日本語固定
				filePath = bindir + fileJp;
			}

			//自DLLのResourceから言語リソースを読み込むように指定する
            System.Reflection.Assembly myAssembly = this.GetType().Assembly; 
            ResourceManager rmgr = new ResourceManager(ResourceInfo.getResourceName(), myAssembly);

            ArrayList alstatus = new ArrayList();
			Hashtable statusmessage = frm.getCsvMessage(filePath);

			//byte[](b1,b2,b3)を読み込む
			byte[] bstatus = this.status;

			//表示出力数値
            byte[] value   = {0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80};
			
			//ステータスb1,b2,b3のいずれにも送信異常がない場合のみメッセージ追加
            bool flg = false;

			//id
            int ret = this.gs & 0x04;
            // Bit 2 of gs puts the "id" message first, ahead of all status byte messages.
            if (ret == 0x04)
            {
                alstatus.Add(statusmessage["id"]);
                flg = true;
            }

			//b1
			bool b1_added = false;

            int check = 0;
            int ck = 0;
            string index;
            if (bstatus.Length > 0)
            {
                check = bstatus[0];
                for (int i = 0; i < value.Length; i++)
                {
                    ck = check & value[i];
                    if (ck == value[i])
                    {
                        index = "b1-" + i;
                        string msg = "  ";
						//62（送信異常）のみ集計から外したメッセージの場合は表示しない
						if( b1_added == false ){
							if( statusmessage.ContainsKey(index) ){

								//最初に送信異常を溜める
								alstatus.Add(statusmessage["b1-9"]);
								b1_added = true;

								//当該エラーを表示
								msg += (string)statusmessage[index];
								alstatus.Add( msg );
							}
						}else{
							if( statusmessage.ContainsKey(index) ){
								//当該エラーを表示
								msg += (string)statusmessage[index];
								alstatus.Add(msg);
							}
						}
                    }
                }
            }

			//b2
			bool b2_added = false;

            if (bstatus.Length > 1)
            {
                int check2 = bstatus[1];
                for (int i = 0; i < value.Length; i++)
                {
                    int ck2 = check2 & value[i];
                    if (ck2 == value[i])
                    {
                        string index2 = "b2-" + i;
                        string msg = "  ";

						//62（送信異常）のみ集計から外したメッセージの場合は表示しない
						if( b2_added == false ){
							if( statusmessage.ContainsKey(index2)){

								//最初に送信異常を溜める
								alstatus.Add( statusmessage["b2-9"] );
								b2_added = true;

								//当該エラーを表示
								msg += (string)statusmessage[index2];
								alstatus.Add( msg );
							}
						}else{
							if( statusmessage.ContainsKey(index2) ){
								//当該エラーを表示
								msg += (string)statusmessage[index2];
								alstatus.Add( msg );
							}
						}
                    }
                }
            }

			//b3
			if (bstatus.Length > 2)
			{
				int check3 = bstatus[2];
				for (int i = 0; i < value.Length; i++)
				{
					int ck3 = check3 & value[i];
					if (ck3 == value[i])
					{
						string index3 = "b3-" + i;
						string msg = "  ";

						//62（送信異常）のみ集計から外したメッセージの場合は表示しない
						if( b2_added == false ){
							if( statusmessage.ContainsKey(index3)){

								//最初に送信異常を溜める
								alstatus.Add( statusmessage["b2-9"] );
								b2_added = true;

								//当該エラーを表示
								msg += (string)statusmessage[index3];
								alstatus.Add( msg );
							}
						}else{
							if( statusmessage.ContainsKey( index3 ) ){
								//当該エラーを表示
								msg += (string)statusmessage[index3];
								alstatus.Add( msg );
							}
						}
					}
				}
			}

			//正常
            if (!flg && !b1_added && !b2_added)
            {
                alstatus.Add(statusmessage["ff"]);
            }

            return alstatus;
        }

		/// <summary>
		/// SERIAL NO. の受信値から表示形式に変換
		/// </summary>
		/// <returns></returns>
		public string getPromNo()
		{
			string promNo = "";
			int val = 0;
			
			// The display serial is built from the two nibbles of mx as two digits, then serial_no
			// in 2-character pairs taken from offsets 4, 2 and 0 in that order, then the type code
			// from bits 7..6 and the range from bits 2..0 of type_range. serial_no must hold at
			// least 6 characters, or Substring throws.
			val = (int)((this.mx & 0xF0) >> 4);
			promNo = val.ToString();
			val = (int)((this.mx & 0x0F));
			promNo += val.ToString();
			promNo += this.serial_no.Substring(4,2);
			promNo += this.serial_no.Substring(2,2);
			promNo += this.serial_no.Substring(0,2);
			val = (int)((this.type_range & 0xC0) >> 6);
			promNo += val.ToString();
			val = (int)((this.type_range & 0x07));
			promNo += val.ToString();			

			return promNo;
		}

		/// <summary>
		/// 履歴用ステータス文を取得
		/// </summary>
		/// <returns></returns>
        public ArrayList getHistoryStatus(FormBase frm, byte[] bStatus)
        {
			string filePath = "";
            string bindir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) ;

			//システム共通情報取得
			Hashtable sys = (Hashtable)ApplicationContext.GetInstance().getAttribute( Constant.APPLICATION_SYSPRM );
			if( sys != null ){

				//日英の設定を取得
				string lang = (string)sys[Constant.SYSPRM_LANG];
				if( lang.Equals(Constant.PRM_LANG_JP) ){
					filePath = bindir + fileJp;
				}else if(lang.Equals(Constant.PRM_LANG_US)){
					filePath = bindir + fileUs;
				}
			}else{
				//システム共通情報がなければ日本語固定
				filePath = bindir + fileJp;
			}

			//自DLLのResourceから言語リソースを読み込むように指定する
            System.Reflection.Assembly myAssembly = this.GetType().Assembly; 
            ResourceManager rmgr = new ResourceManager(ResourceInfo.getResourceName(), myAssembly);

            ArrayList alstatus = new ArrayList();
			Hashtable statusmessage = frm.getCsvMessage(filePath);

            byte[] value = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

			//b1
            bool exist = false;
			// The history is grouped in this order: resource 10366, then b1 and b4; resource
			// 10367, then b2 and b3. Any group that adds nothing gets resource 10368 right after
			// its header.
			alstatus.Add(rmgr.GetString("10366"));
            int check = 0;
            int ck = 0;
            string index;
            if (bStatus.Length > 0)
            {
                check = bStatus[0];
                for (int i = 0; i < value.Length; i++)
                {
                    ck = check & value[i];
                    if (ck == value[i])
                    {
                        index = "b1-" + i;
                        string msg = "  ";
						if( statusmessage.ContainsKey( index ) ){
							msg += (string)statusmessage[index];
							alstatus.Add(msg);
							exist = true;
						}
						
                    }
                }
            }

			//b4
			if (bStatus.Length > 3)
			{
				int check4 = bStatus[3];
				for (int i = 0; i < value.Length; i++)
				{
					int ck4 = check4 & value[i];
					// Bit 7 of b4 is never listed in the history even when it is set.
					if ((ck4 == value[i]) && (i != 7))
					{
						string index2 = "b4-" + i;
						string msg = "  ";

						if( statusmessage.ContainsKey(index2) ){
							msg += (string)statusmessage[index2];
							alstatus.Add(msg);
							exist = true;
						}
					}
				}
			}

			//b1,4が全て正常ならメッセージ追加
			if (!exist)
			{
				alstatus.Add(rmgr.GetString("10368"));
			}

			//b2,3
			bool exist2 = false;
			alstatus.Add(rmgr.GetString("10367"));

			//b2
            if (bStatus.Length > 1)
            {
                int check2 = bStatus[1];
                for (int i = 0; i < value.Length; i++)
                {
                    int ck2 = check2 & value[i];
                    // Bit 3 of b2 is left out of the history list.
                    if ((ck2 == value[i])&&(i != 3))
                    {
                        string index2 = "b2-" + i;
                        string msg = "  ";

						if( statusmessage.ContainsKey( index2 ) ){
							msg += (string)statusmessage[index2];
							alstatus.Add(msg);
							exist2 = true;
						}
					}
                }
            }

			//b3
			if (bStatus.Length > 2)
			{
				int check3 = bStatus[2];
				for (int i = 0; i < value.Length; i++)
				{
					int ck3 = check3 & value[i];
					if (ck3 == value[i])
					{
						string index3 = "b3-" + i;
						string msg = "  ";
						if( statusmessage.ContainsKey(index3) ){
							msg += (string)statusmessage[index3];
							alstatus.Add(msg);
							exist2 = true;
						}
					}
				}
			}

			//b2,3が全て正常ならメッセージ追加
			if (!exist2)
			{
				alstatus.Add(rmgr.GetString("10368"));
			}

            return alstatus;
        }

        /// <summary>
        /// 四捨五入（負値対応）
        /// </summary>
        /// <param name="dValue">四捨五入する値</param>
        /// <param name="iDigits">小数点位置</param>
        /// <returns></returns>
        public string ToHalfAdjust(double dValue, int iDigits)
        {
            double dCoef = System.Math.Pow(10, iDigits);

            // Rounds half away from zero. Example: -2.345 with 2 digits gives ceiling(-234.5 -
            // 0.5) / 100 = -2.35. With iDigits 0 the format is "F0".
            double dResult = dValue > 0 ? System.Math.Floor(dValue * dCoef + 0.5) / dCoef :

                   System.Math.Ceiling(dValue * dCoef - 0.5) / dCoef;

            string strF = "F" + iDigits.ToString();
            return dResult.ToString(strF);
        }

		/// <summary>
		/// UNITの情報を取得
		/// </summary>
		/// <returns></returns>
		public Unit getUnitInfo(string unitName)
		{
			Unit unit = new Unit();
			string unitset = "";

			ArrayList list = (ArrayList)this.app_.getAttribute( Constant.APPLICATION_UNITS );
			for( int i = 0; i < list.Count; i++ ){

				// AP devices match on the subname (the "abs" spellings); other types match on the
				// main name.
				if( "AP".Equals( getTypeName() ) ){
					unitset = ((Unit)list[i]).selriniaSubname;
				}else{
					unitset = ((Unit)list[i]).selriniaName;
				}

				if( unitset == unitName ){
					unit = (Unit)list[i];
					break;
				}
			}
			// If no name matches, a new empty Unit is returned rather than null.
			return unit;
		}

		/// <summary>
		/// UNITのインデックスを取得
		/// </summary>
		/// <returns></returns>
		public int getUnitIndex(string unitName)
		{
			int index = 0;
			string unitset = "";

			ArrayList list = (ArrayList)this.app_.getAttribute( Constant.APPLICATION_UNITS );
			for( int i = 0; i < list.Count; i++ ){

				if( "AP".Equals( getTypeName() ) ){
					unitset = ((Unit)list[i]).selriniaSubname;
				}else{
					unitset = ((Unit)list[i]).selriniaName;
				}

				if( unitset == unitName ){
					index = i;
					break;
				}
			}
			// If no name matches, this returns 0, the same as a match on the first entry.
			return index;
		}

    }
}
