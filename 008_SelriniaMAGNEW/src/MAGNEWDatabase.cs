/*
 * Converts the raw device fields inherited from SfnDatabase into display strings, selector indexes
 * and derived numbers, and packs edited values back into bytes. The raw fields are byte arrays,
 * packed bit fields, nibble-per-digit values and FLP floating values. Many getters look up
 * ArrayLists of ComboInfo or UnitInfo and a ResourceManager, all stored as attributes on the
 * ApplicationContext singleton, so those attributes must be loaded before the getters are called.
 * DeviceType is set by the caller, and values 0 and 1 switch decimal places and resource strings.
 * Derived values chain helpers: range strings are parsed, unit coefficients are looked up, the
 * result goes through getRangeDivisionValue or getSpanDivisionValue, and fiveEffectiveDigit
 * formats it.
 */
namespace Selrinia.MAGNEW
{
    using Selrinia.Comm.Datalink.SFNComm;
    using Selrinia.Comm.SFCabst;
    using Selrinia.Comm.SFCabst.form;
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Text;

    /// <summary>
    /// Holds only the context reference and the device type; every other value it reads or writes
    /// is a field of SfnDatabase.
    /// </summary>
    public class MAGNEWDatabase : SfnDatabase
    {
        private const string FILEJP = @"\STATUS\MAGNEW\status_jp.csv";
        private const string FILEUS = @"\STATUS\MAGNEW\status_us.csv";
        /// <summary>
        /// The ApplicationContext singleton is captured once per object, and all lookup lists and
        /// the device ResourceManager are read from it by attribute key.
        /// </summary>
        private ApplicationContext app_ = ApplicationContext.GetInstance();
        /// <summary>
        /// Only 0 and 1 are tested in this class. Value 1 selects five-decimal zero strings, strips
        /// leading zeros before BCD packing and uses F2 pulse widths. Value 0 selects F0 pulse
        /// widths and the base sub-display strings.
        /// </summary>
        private int deviceType_ = 0;

        /// <summary>
        /// 機種種別
        /// </summary>
        public int DeviceType
        {
            get { return deviceType_; }
            set { deviceType_ = value; }
        }

        public MAGNEWDatabase()
        {
        }

        /// <summary>
        /// DE ANA検出方法を返す
        /// </summary>
        public int getDEMode()
        {
            int mode = 0;
            // Bit 2 of de_conf1. The byte's layout, as read by these getters, is FS mode in bits
            // 5-7, format in bit 4, DE mode in bit 2 and PV type in bits 0-1. For example, 0xB6
            // (1011 0110) gives mode 1.
            mode = (base.de_conf1 & 4) >> 2;
            return mode;
        }

        /// <summary>
        /// FSモードを返す
        /// </summary>
        public int getFSMode()
        {
            int mode = 0;
            // Keeps bits 5-7 and shifts them down, so the result is 0-7. For example, 0xB6 & 0xE0
            // = 0xA0, and shifting right by 5 gives 5.
            mode = (base.de_conf1 & 0xE0) >> 5;
            return mode;
        }

        /// <summary>
        /// DEフォーマットを返す
        /// </summary>
        public int getDEFormat()
        {
            int format = 0;
            // Bit 4 alone. The switch maps 0 to 0 and 1 to 1, so the result always equals the bit.
            // For example, 0xB6 gives 1.
            format = (base.de_conf1 & 0x10) >> 4;
            int work = format;
            switch (work)
            {
                case 0:
                    format = 0;
                    break;
                case 1:
                    format = 1;
                    break;
            }
            return format;
        }

        /// <summary>
        /// PVタイプを返す
        /// </summary>
        public int getPVType()
        {
            int type = 0;
            // The low two bits, range 0-3. For example, 0xB6 & 3 = 2.
            type = base.de_conf1 & 3;
            return type;
        }

        /// <summary>
        /// DE設定値1を組み立てる
        /// </summary>
        public byte getDEConf1(int fsmode, int format, int pvtype)
        {
            // Rebuilds de_conf1 from the three edited fields, taking the DE mode bit from the
            // current de_conf1 so that it is kept. The fields are added, not ORed, so fsmode must
            // be 0-7, format 0-1 and pvtype 0-3 to stay in their own bits. Convert.ToByte throws
            // OverflowException when the sum exceeds 255, for example fsmode 8 gives 256. For
            // example, fsmode 5, format 1, DE mode 1 and pvtype 2 give 160+16+4+2 = 182 = 0xB6.
            byte conf = Convert.ToByte(((fsmode & 0xFF) << 5) + ((format & 0xFF) << 4) + ((getDEMode() & 0xFF) << 2) + (pvtype & 0xFF));
            return conf;
        }

        public string getScratch1()
        {
            // Decodes the whole scratch array as ASCII, including any padding bytes. Bytes above
            // 0x7F come out as '?' under the ASCII encoding. The three getters that follow do the
            // same for scratch2 to scratch4.
            string ret = Encoding.ASCII.GetString(base.scratch1, 0, base.scratch1.Length);
            return ret;
        }

        public string getScratch2()
        {
            string ret = Encoding.ASCII.GetString(base.scratch2, 0, base.scratch2.Length);
            return ret;
        }

        public string getScratch3()
        {
            string ret = Encoding.ASCII.GetString(base.scratch3, 0, base.scratch3.Length);
            return ret;
        }

        public string getScratch4()
        {
            string ret = Encoding.ASCII.GetString(base.scratch4, 0, base.scratch4.Length);
            return ret;
        }

        /// <summary>
        /// DE ANA検出方法を変更する
        /// </summary>
        public void changeDE_ANA()
        {
            // XOR with 4 flips only bit 2, the bit getDEMode reads, so two calls restore the
            // original value and the other fields are left alone.
            base.de_conf1 = (byte) (base.de_conf1 ^ 4);
        }

        /// <summary>
        /// ステータス一覧を取得する
        /// </summary>
        /// <returns>ステータスリスト</returns>
        public ArrayList getStatus(FormBase frm)
        {
            // Stays empty when a system parameter table exists but its language is neither the JP
            // nor the US constant.
            string str = "";
            // The CSV path is built from the folder holding the executing assembly's first module,
            // not from the working directory.
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // With no system parameter table at all, the Japanese CSV is used.
            Hashtable hashtable = (Hashtable) ApplicationContext.GetInstance().getAttribute(Constant.APPLICATION_SYSPRM);
            if (hashtable != null)
            {
                string str3 = (string) hashtable[Constant.SYSPRM_LANG];
                if (str3.Equals(Constant.PRM_LANG_JP))
                {
                    str = directoryName + @"\STATUS\MAGNEW\status_jp.csv";
                }
                else if (str3.Equals(Constant.PRM_LANG_US))
                {
                    str = directoryName + @"\STATUS\MAGNEW\status_us.csv";
                }
            }
            else
            {
                str = directoryName + @"\STATUS\MAGNEW\status_jp.csv";
            }
            Assembly calledAssembly = base.GetType().Assembly;
            new ResourceManager(ResourceInfo.getResourceName(), calledAssembly);
            ArrayList list = new ArrayList();
            // Maps CSV keys to message text. This method reads "id", "b1-0".."b1-7" with heading
            // "b1-9", "b2-0".."b2-7" with heading "b2-9", "b3-0".."b3-7", and "ff".
            Hashtable hashtable2 = frm.getCsvMessage(str);
            byte[] status = base.status;
            // Single-bit masks from the lowest bit upward, so loop index i is the bit number, and
            // key "b1-3" means bit 3 of status[0].
            byte[] buffer2 = new byte[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
            bool flag = false;
            // Bit 2 of gs adds the "id" message as the first entry and counts as a finding, so
            // "ff" is not added.
            if ((base.gs & 4) == 4)
            {
                list.Add(hashtable2["id"]);
                flag = true;
            }
            bool flag2 = false;
            if (status.Length > 0)
            {
                // For each set bit that has a CSV key, the first match adds the group heading
                // "b1-9" and later matches add only their text, each indented by two spaces. Set
                // bits without a key are skipped and do not trigger the heading. For example,
                // status[0] = 0x05 with keys b1-0 and b1-2 gives [heading, "  "+b1-0, "  "+b1-2].
                int num = status[0];
                for (int i = 0; i < buffer2.Length; i++)
                {
                    int num3 = num & buffer2[i];
                    if (num3 == buffer2[i])
                    {
                        string key = "b1-" + i.ToString();
                        string item = "  ";
                        if (!flag2)
                        {
                            if (hashtable2.ContainsKey(key))
                            {
                                list.Add(hashtable2["b1-9"]);
                                flag2 = true;
                                item = item + ((string) hashtable2[key]);
                                list.Add(item);
                            }
                        }
                        else if (hashtable2.ContainsKey(key))
                        {
                            item = item + ((string) hashtable2[key]);
                            list.Add(item);
                        }
                    }
                }
            }
            bool flag3 = false;
            if (status.Length > 1)
            {
                // Same pattern for status[1] with "b2-" keys and heading "b2-9"; flag3 records
                // whether this group produced anything.
                int num4 = status[1];
                for (int j = 0; j < buffer2.Length; j++)
                {
                    int num6 = num4 & buffer2[j];
                    if (num6 == buffer2[j])
                    {
                        string str5 = "b2-" + j.ToString();
                        string str6 = "  ";
                        if (!flag3)
                        {
                            if (hashtable2.ContainsKey(str5))
                            {
                                list.Add(hashtable2["b2-9"]);
                                flag3 = true;
                                str6 = str6 + ((string) hashtable2[str5]);
                                list.Add(str6);
                            }
                        }
                        else if (hashtable2.ContainsKey(str5))
                        {
                            str6 = str6 + ((string) hashtable2[str5]);
                            list.Add(str6);
                        }
                    }
                }
            }

            //故障ステータス3
            if (status.Length > 2)
            {
                // Same scan over status[2] with "b3-" keys. The length checks let a short status
                // array skip the later groups.
                int num7 = status[2];
                for (int k = 0; k < buffer2.Length; k++)
                {
                    int num9 = num7 & buffer2[k];
                    if (num9 == buffer2[k])
                    {
                        string str8 = "b3-" + k.ToString();
                        string str9 = "  ";
                        if (!flag3)
                        {
                            if (hashtable2.ContainsKey(str8))
                            {
                                list.Add(hashtable2["b2-9"]);
                                flag3 = true;
                                str9 = str9 + ((string)hashtable2[str8]);
                                list.Add(str9);
                            }
                        }
                        else if (hashtable2.ContainsKey(str8))
                        {
                            str9 = str9 + ((string)hashtable2[str8]);
                            list.Add(str9);
                        }
                    }
                }
            }


            // When nothing was reported by gs or any status group, the list holds only the "ff"
            // message. For example, an empty status array with gs bit 2 clear returns just that
            // entry.
            if (((!flag && !flag2) && !flag3))
            {
                list.Add(hashtable2["ff"]);
            }
            return list;
        }

        /// <summary>
        /// レンジ選択肢のインデックスを返す.
        /// </summary>
        /// <returns>レンジ選択肢のインデックス</returns>
        public int getRangeIndex()
        {
            int rangeIndex = 0;
            // Upper nibble of func_set[1]; the lower nibble is read by getBuiltInCode. Values 1-4
            // map to the same index, and 0 or 5-15 give 0. For example, 0x23 gives 2.
            int gsBit = (func_set[1] & 0xF0) >> 4;
            if (gsBit == 0x01)
            {
                rangeIndex = 1;
            }
            else if (gsBit == 0x02)
            {
                rangeIndex = 2;
            }
            else if (gsBit == 0x03)
            {
                rangeIndex = 3;
            }
            else if (gsBit == 0x04)
            {
                rangeIndex = 4;
            }

            return rangeIndex;
        }

        /// <summary>
        /// レンジ名を返す.
        /// </summary>
        /// <returns>レンジ名</returns>
        public string getRangeName()
        {
            ResourceManager resMng = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            // Index 0 falls through to resource 30040, and indexes 1-4 select 30041-30044.
            string ret = resMng.GetString("30040");//URG
            int rangeIndex = getRangeIndex();
            if (rangeIndex == 1)
            {
                ret = resMng.GetString("30041");//URG+
            }
            else if (rangeIndex == 2)
            {
                ret = resMng.GetString("30042");//URG2
            }
            else if (rangeIndex == 3)
            {
                ret = resMng.GetString("30043");//URG3
            }
            else if (rangeIndex == 4)
            {
                ret = resMng.GetString("30044");//URG4
            }
            return ret;
        }

        /// <summary>
        /// 出力モード選択肢のインデックスを返す.
        /// </summary>
        /// <returns>出力モード選択肢のインデックス</returns>
        public int getOutputModeIndex()
        {
            ResourceManager resMng = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            int index = 0;
            // Only the exact value 1 gives index 1; every other output mode gives 0.
            if (base.cur_output_mode == 0x01)
            {
                index = 1;
            }
            return index;
        }

        /// <summary>
        /// 表示選択肢のインデックスを返す.
        /// </summary>
        /// <returns>表示選択肢のインデックス</returns>
        public int getDisplayIndex()
        {
            // alarm_conf[0] is used directly as the selector index, and values above 2 are reset
            // to 0 so that they stay within the three choices.
            int index = base.alarm_conf[0];
            if ((index < 0) || (2 < index))
            {
                index = 0;
            }
            return index;
        }

        /// <summary>
        /// GS設定値を取得する
        /// </summary>
        /// <returns>GS設定値</returns>
        public string getGSRange()
        {
            ResourceManager resMng = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string ret = resMng.GetString("30070");//GS Low
            // Bit 7 of gs chooses between resource strings 30071 and 30070. getFlow compares
            // against 30071 by text, so its gsRange argument must come from the same
            // ResourceManager.
            if (((base.gs & 0x80) >> 7) == 0x01)
            {
                ret = resMng.GetString("30071");//GS High
            }
            return ret;
        }

        /// <summary>
        /// 流量を計算する
        /// output　出力信号[mA]
        /// gsRange 出力信号のGSスパン
        /// </summary>
        /// <returns>流量</returns>
        public string getFlow(float output, string gsRange)
        {
            ResourceManager resMng = (ResourceManager) app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            FLP flp = new FLP();
            // The range is decoded from its nibble form by getDecimalPointStringValue and then
            // parsed. range2 replaces range1 only when gsRange matches resource 30071.
            double range = double.Parse(getDecimalPointStringValue(base.range1));
            if (gsRange.Equals(resMng.GetString("30071")))
            {
                range = double.Parse(getDecimalPointStringValue(base.range2));
            }
            // A plain product of the fraction and the span. For example, output 0.5 with range
            // "12.345" gives 6.1725, which FLP then formats.
            double ret = (output * range);
            return flp.Convert2SFNString(ret);
        }

        /// <summary>
        /// 出力信号を計算する
        /// </summary>
        /// <param name="output"></param>
        /// <returns>出力信号</returns>
        public string getOutput(float output)
        {
            // Scales by 100 and rounds to two places with Util.toHalfAdjust. For example, 0.125
            // becomes 12.5. checkOverFlow then bounds the value with the MAGNEW input-pad limits
            // and formats it with F2.
            double val = Selrinia.Comm.SFCabst.Util.toHalfAdjust((double) (output * 100f), 2);
            string ret = "";
            ret = StringUtil.checkOverFlow(val, (double) MAGNEWConstant.INPUTPAD_MIN_OUTPUT, (double) MAGNEWConstant.INPUTPAD_MAX_OUTPUT, MAGNEWConstant.FORMAT_F2);
            return ret;
        }

        public string getPulseOutput()
        {
            FLP slp = new FLP();
            // pulse_output[1] is the exponent and bytes 2-3 are the two mantissa bytes; byte 0 is
            // the range code returned by getRangeCode.
            slp.exp = base.pulse_output[1];
            for (int i = 0; i < 2; i++)
            {
                slp.mant[i] = base.pulse_output[i + 2];
            }
            // Scaled and rounded the same way as getOutput, so both values share one range and
            // format.
            double val = Selrinia.Comm.SFCabst.Util.toHalfAdjust(slp.FLP2Double() * 100, 2);
            string ret = "";
            ret = StringUtil.checkOverFlow(val, (double)MAGNEWConstant.INPUTPAD_MIN_OUTPUT,
                                            (double)MAGNEWConstant.INPUTPAD_MAX_OUTPUT, MAGNEWConstant.FORMAT_F2);
            return ret;
        }

        /// <summary>
        /// BuiltIn CPを取得する
        /// </summary>
        /// <returns>カウンタ値</returns>
        public string getBuiltInCounter()
        {
            string ret = "-";
            // Ten digits, one per nibble: four from ex_totalizer[0..1] and six from
            // totalizer2[0..2]. An upper nibble of 15 in the first byte marks a blank leading
            // digit, which is shown as "-". For example, {0xF1,0x23} and {0x45,0x67,0x89} give
            // "-123456789", which getBCDToByte can pack back.
            int val1 = (base.ex_totalizer[0] & 0xF0) >> 4; 
            if(val1 != 15){ ret = val1.ToString();}// 最上位桁が空白の場合"-"と表示する
            ret += (base.ex_totalizer[0] & 0x0F).ToString();
            ret += ((base.ex_totalizer[1] & 0xF0) >> 4).ToString();
            ret += (base.ex_totalizer[1] & 0x0F).ToString();
            ret += ((base.totalizer2[0] & 0xF0) >> 4).ToString();
            ret += (base.totalizer2[0] & 0x0F).ToString();
            ret += ((base.totalizer2[1] & 0xF0) >> 4).ToString();
            ret += (base.totalizer2[1] & 0x0F).ToString();
            ret += ((base.totalizer2[2] & 0xF0) >> 4).ToString();
            ret += (base.totalizer2[2] & 0x0F).ToString();
            return ret;
        }

        /// <summary>
        /// 積算リセット値を取得する
        /// </summary>
        /// <returns>積算リセット値</returns>
        public String getResetValue()
        {
            string ret = "-";
            // Same ten-digit layout as getBuiltInCounter, but all five bytes come from
            // total_restart, and the result goes through StringUtil.formatString.
            int val1 = (base.total_restart[0] & 0xF0) >> 4;
            if (val1 != 15) { ret = val1.ToString(); }// 最上位桁が空白の場合"-"と表示する
            ret += (base.total_restart[0] & 0x0F).ToString();
            ret += ((base.total_restart[1] & 0xF0) >> 4).ToString();
            ret += (base.total_restart[1] & 0x0F).ToString();
            ret += ((base.total_restart[2] & 0xF0) >> 4).ToString();
            ret += (base.total_restart[2] & 0x0F).ToString();
            ret += ((base.total_restart[3] & 0xF0) >> 4).ToString();
            ret += (base.total_restart[3] & 0x0F).ToString();
            ret += ((base.total_restart[4] & 0xF0) >> 4).ToString();
            ret += (base.total_restart[4] & 0x00F).ToString();
            return StringUtil.formatString(ret);
        }

        /// <summary>
        /// 工CCF値レンジ値１を取得する
        /// </summary>
        /// <returns>工CCF値レンジ値１</returns>
        public string getRangeValue1()
        {
            // Range values are stored as three bytes holding six nibbles, with a decimal point
            // nibble; see getDecimalPointStringValue.
            return getDecimalPointStringValue(base.range1);
        }

        /// <summary>
        /// 工CCF値レンジ値２を取得する
        /// </summary>
        /// <returns>工CCF値レンジ値２</returns>
        public string getRangeValue2()
        {
            return getDecimalPointStringValue(base.range2);
        }

        /// <summary>
        /// 工CCF値パルスウエ値を取得する
        /// </summary>
        /// <returns>工CCF値パルスウエ値</returns>
        public string getPulseWeight()
        {
            return getDecimalPointStringValue(base.pulse_weight_value);
        }

        /// <summary>
        /// 小数点を含むByte配列から文字列を返す
        /// </summary>
        /// <param name="val">小数点を含むByte配列</param>
        /// <returns>値の文字列</returns>
        private string getDecimalPointStringValue(byte[] val)
        {
            string ret = "";

            byte work = 0;
            // Reads only val[0..2], six nibbles, high nibble first. Nibble 0xA stands for the
            // decimal point and any other nibble is written as its decimal value. For example,
            // {0x12,0xA3,0x45} gives "12.345".
            for(int i = 0;i < 3;i++)
            {
                work = (byte)((val[i] & 0xF0) >> 4);
                if (work == 0x0A)
                {
                    // A point in the very first nibble gets a leading "0", so {0xA1,0x23,0x45}
                    // gives "0.12345" and stays parseable.
                    if (i == 0)
                    {
                       ret += "0";    
                    }
                    //小数点が最上位の場合
                    ret += ".";
                }
                else
                {
                    ret += work.ToString();
                }
                //数値が10の場合小数点が入っているため"."と置き換える
                work = (byte)(val[i] & 0x0F);
                if (work == 0x0A)
                {
                    ret += ".";
                }
                else
                {
                    ret += work.ToString();
                }
            }
            // Any zero value is replaced by a fixed string: "0.0000", or "0.00000" when DeviceType
            // is 1. For example, {0x00,0x0A,0x00} parses to 0 and becomes "0.0000".
            if (0 == Double.Parse(ret))
            {
                ret = "0.0000";
                if ( 1 == DeviceType )
                {
                    ret = "0.00000";
                }
                
            }
            // Removes a point left in the last nibble. For example, {0x12,0x34,0x5A} gives
            // "12345." and then "12345".
            return ret.TrimEnd('.');
        }

        /// <summary>
        /// 小数点を含んだ文字列からBCD値を返す
        /// </summary>
        /// <param name="val">小数点含む文字列</param>
        /// <returns>BCD値</returns>
        public byte[] getDecimalPointToBCD(string val)
        {
            // Only bytes 0-2 are filled; bytes 3-4 stay zero. This is the inverse of
            // getDecimalPointStringValue.
            byte[] ret = new byte[5];

            string num = "";
            byte work1 = 0;
            byte work2  = 0;
            if (1 == DeviceType)
            {
                // With DeviceType 1 the leading zeros go, so "0.12345" becomes ".12345" and packs
                // to {0xA1,0x23,0x45}, which decodes back to "0.12345".
                val = val.TrimStart('0');
            }
            if (5 == val.Length)
            {
                // A five-digit integer gets a trailing point so that six characters are read. For
                // example, "12345" packs to {0x12,0x34,0x5A}.
                val += ".";
            }
            for (int i=0; i < 3;i++ )
            {
                // Each pass packs characters 2i and 2i+1 into one byte, with '.' becoming nibble
                // 0xA. The string must have at least six characters, or Substring throws; any
                // other non-digit makes byte.Parse throw. For example, "12.345" gives
                // {0x12,0xA3,0x45}.
                num = val.Substring(i * 2, 1);
                if (num.Equals("."))
                {
                    work1 = 0xA0;
                }
                else
                {
                    work1 = (byte)(byte.Parse(num) << 4);
                }

                num = val.Substring((i * 2) + 1, 1);
                if (num.Equals("."))
                {
                    work2 = 0x0A;
                }
                else
                {
                    work2 = byte.Parse(val.Substring((i * 2 ) + 1, 1));
                }
                ret[i] = (byte)(work1 + work2);

            }
            return ret;
        }

        /// <summary>
        /// 指定Keyの計算係数を取得する
        /// </summary>
        /// <param name="code">取得するコード</param>
        /// <param name="key">取得するKey</param>
        /// <returns>計算係数</returns>
        public double getCoefficient(int code, string key)
        {
            double ret = 0.0;
            // Linear search of the UnitInfo list stored under key; the first entry with a matching
            // code wins. It returns 0.0 when no entry matches, which makes getRangeDivisionValue
            // return 0.
            ArrayList unit = (ArrayList)app_.getAttribute(key);
            for (int i = 0; i < unit.Count; i++)
            {
                if (code == ((UnitInfo)unit[i]).code)
                {
                    ret = ((UnitInfo)unit[i]).coefficient;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定KeyのCode名称を取得する
        /// </summary>
        /// <param name="code">取得するコード</param>
        /// <param name="key">取得するKey</param>
        /// <returns>Code名称</returns>
        public string getUnitName(int code, string key)
        {
            // Returns "-" when no UnitInfo entry has the code.
            string ret = "-";
            ArrayList unit = (ArrayList)app_.getAttribute(key);
            for (int i = 0; i < unit.Count; i++)
            {
                if (code == ((UnitInfo)unit[i]).code)
                {
                    ret = ((UnitInfo)unit[i]).name;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定KeyのMultiplierを返す.
        /// </summary>
        /// <param name="code">取得するコード</param>
        /// <param name="key">取得するKey</param>
        /// <returns>Multiplier</returns>
        public double getMultiplier(int code, string key)
        {
            double ret = 0.0;
            // Same search as getCoefficient but over ComboInfo entries; 0.0 when no entry matches.
            ArrayList combo = (ArrayList) app_.getAttribute(key);
            for (int i = 0; i < combo.Count; i++)
            {
                if (code == ((ComboInfo) combo[i]).code)
                {
                    ret = ((ComboInfo) combo[i]).multiplier;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Detector Factorを取得する
        /// </summary>
        /// <returns>Detector Factor</returns>
        public string getDetectorFactor()
        {
            FLP detctor = new FLP();
            // detector[0] is the exponent and bytes 1-2 the mantissa. detector[3] holds the dummy
            // value in its upper nibble and the type code in its lower nibble, and detector[4]
            // holds the diameter code.
            detctor.exp = base.detector[0];
            for (int i = 0; i < 2; i++)
            {
                detctor.mant[i] = base.detector[i + 1];
            }
            // The value is rounded to one decimal place before F1 formatting so that the text
            // matches the rounded value.
            double work = Selrinia.Comm.SFCabst.Util.toHalfAdjust(detctor.FLP2Double(), 1);
            string ret = work.ToString(MAGNEWConstant.FORMAT_F1);
            return StringUtil.formatString(ret);
        }

        /// <summary>
        /// ダミーを取得する
        /// </summary>
        /// <returns>ダミー</returns>
        public string getDummy()
        {
            // Upper nibble of detector[3], range 0-15. Values 10-15 are shown as 0, the same clamp
            // that getRangeDivisionValue applies before using it as a multiplier.
            int work = (base.detector[3] & 0xF0) >> 4;
            if ((work < 0) || (9 < work))
            {
                work = 0;
            }
            string ret = work.ToString();
            return StringUtil.formatString(ret);
        }

        /// <summary>
        /// セッション選択肢項目(選択肢)を返す.
        /// </summary>
        /// <param name="name">セッション名</param>
        /// <returns>セッション選択肢項目(選択肢)</returns>
        public String[] getSessionComboList(string name)
        {
            ArrayList combo = (ArrayList)app_.getAttribute(name);
            // Names are kept in list order, so an array index here equals the index used by
            // getComboIndex and getComboCode(name, index).
            string[] list = new string[combo.Count];
            for (int i = 0; i < combo.Count; i++)
            {
                list[i] = ((ComboInfo)combo[i]).name;
            }
            return list;
        }

        /// <summary>
        /// セッション単位項目(単位)を返す.
        /// </summary>
        /// <param name="name">セッション名</param>
        /// <returns>セッション単位項目(単位)</returns>
        public String[] getSessionUnitList(string name)
        {
            ArrayList combo = (ArrayList)app_.getAttribute(name);
            string[] list = new string[combo.Count];
            for (int i = 0; i < combo.Count; i++)
            {
                list[i] = ((UnitInfo)combo[i]).name;
            }
            return list;
        }

        /// <summary>
        /// セッションから、指定したインデックスを返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="code">検索するコード(基本はDispCode)</param>
        /// <returns>セッションから、指定したインデックス</returns>
        public int getComboIndex(string name, int code)
        {
            // Returns 0 both for a match at the first entry and for no match at all. getUnitIndex
            // returns -1 instead, so callers can tell the two apart.
            int index = 0;
            ArrayList combo = (ArrayList)app_.getAttribute(name);
            for (int i = 0; i < combo.Count; i++)
            {
                if (code == ((ComboInfo)combo[i]).code)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 単位セッションから、指定したインデックスを返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="code">検索するコード(基本は00）</param>
        /// <returns>セッションから、指定したインデックス</returns>
        public int getUnitIndex(string name, int code)
        {
            int index = 0;
            bool findFlg = false;
            ArrayList combo = (ArrayList)app_.getAttribute(name);
            for (int i = 0; i < combo.Count; i++)
            {
                if (code == ((UnitInfo)combo[i]).code)
                {
                    index = i;
                    findFlg = true;
                    break;
                }
            }
            if (!findFlg)
            {
                // -1 marks a code missing from the list; the velocity and span getters test for it
                // and then show "-".
                index = -1;
            }
            return index;
        }

        /// <summary>
        /// 指定したセッションから指定インデックスのコードを返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="index">検索するインデックス</param>
        /// <returns>指定インデックスのコード</returns>
        public byte getComboCode(string name, int index)
        {
            // An index outside the list returns code 0. The code is cast to byte, so codes above
            // 255 keep only their low eight bits.
            byte ret = 0;

            ArrayList combo = (ArrayList)app_.getAttribute(name);
            string[] ret2 = new string[combo.Count];
            for (int i = 0; i < combo.Count; i++)
            {
                if (index == i)
                {
                    ret = (byte)((ComboInfo)combo[i]).code;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定したセッションから指定表示名のコードを返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="val">検索する名称</param>
        /// <returns>指定表示名のコード</returns>
        public byte getComboCode(string name, string val)
        {
            byte ret = 0;

            ArrayList combo = (ArrayList)app_.getAttribute(name);
            for (int i = 0; i < combo.Count; i++)
            {
                // Exact, case-sensitive name comparison; the first match wins, and an unknown name
                // gives 0.
                if (((ComboInfo)combo[i]).name.Equals(val))
                {
                    ret = (byte)((ComboInfo)combo[i]).code;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 単位名から単位CDを返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="index">検索する項目Index</param>
        /// <returns>単位CD</returns>
        public byte getUnitCode(string name, int index)
        {
            int ret = 0;

            ArrayList combo = (ArrayList)app_.getAttribute(name);
            string[] ret2 = new string[combo.Count];
            for (int i = 0; i < combo.Count; i++)
            {
                if (index == i)
                {
                    // Positional lookup in a UnitInfo list; an index outside the list gives 0.
                    ret = ((UnitInfo)combo[i]).code;
                    break;
                }
            }
            return (byte)ret;
        }

        /// <summary>
        /// 指定したセッションから指定コードの表示名を返す.
        /// </summary>
        /// <param name="name">取得するセッション名</param> 
        /// <param name="code">検索するコード</param>
        /// <returns>指定コードの表示名</returns>
        public string getComboName(string name, int code)
        {
            // Returns "" when the code is absent. getRangeDivisionValue parses this name as a
            // number, so the diameter list must contain base.mt with a numeric name.
            string ret = "";

            ArrayList combo = (ArrayList)app_.getAttribute(name);
            for (int i = 0; i < combo.Count; i++)
            {
                if (code == ((ComboInfo)combo[i]).code)
                {
                    ret = ((ComboInfo)combo[i]).name;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// EXCALIB値を文字列で返す.
        /// </summary>
        /// <param name="ex_calib">EXCALIB値</param>
        /// <returns>EXCALIB値</returns>
        public string getExCalib(byte[] ex_calib)
        {

            string ret = "";

            // Six digits from three bytes, with a point inserted after the fourth digit (the high
            // nibble of byte 1). For example, {0x01,0x23,0x45} gives "012.345" before
            // formatString.
            for (int i = 0; i < 3; i++)
            {
                ret += (((ex_calib[i] & 0xF0) >> 4).ToString());
                if (i == 1)
                {
                    ret += ".";
                }
                ret += ((ex_calib[i] & 0x0F).ToString());

            }
            return StringUtil.formatString(ret);
        }

        /// <summary>
        /// 係数を文字列で返す.
        /// </summary>
        /// <returns>係数</returns>
        public string getCoefficient()
        {

            // Rounded to four places with toHalfAdjust, then shown with F4, so the text matches
            // the rounded value.
            double coef = Selrinia.Comm.SFCabst.Util.toHalfAdjust(base.coef.FLP2Double(), 4);
            string work = coef.ToString("F4");
            return StringUtil.formatString(work);
        }

        /// <summary>
        /// リアルダンピング係数の値を文字列で返す.
        /// </summary>
        /// <returns>リアルダンピング係数の値</returns>
        public string getDamping()
        {
            // Same approach as the coefficient, but with one decimal place and the F1 format.
            double suppr = Selrinia.Comm.SFCabst.Util.toHalfAdjust(base.real_damp.FLP2Double(), 1);
            string ret = suppr.ToString(MAGNEWConstant.FORMAT_F1);
            return StringUtil.formatString(ret);
        }

        /// <summary>
        /// 異常時出力(アナログ)を返す.
        /// </summary>
        /// <returns>異常時出力アナログCD</returns>
        public int getFailAnalogCode()
        {
            // Bits 0-1 of fs_dir. Value 3 is folded to 1, so the code is 0, 1 or 2. For example,
            // fs_dir 0x17 has low bits 3 and gives 1.
            int ret = base.fs_dir & 3;
            if (ret == 3)
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// 異常時出力(パルス)を返す.
        /// </summary>
        /// <returns>異常時出力パルスCD</returns>
        public int getFailPulseCode()
        {
            // Bits 2-3 of fs_dir, where 2 and 3 are folded to 0, so the code is 0 or 1. For
            // example, 0x17 & 0x0C = 4, shifted right by 2 gives 1.
            int ret = (base.fs_dir & 12) >> 2;
            if (ret >= 2)
            {
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// 異常時出力(ステータス1)を返す.
        /// </summary>
        /// <returns>異常時出力(ステータス1)CD</returns>
        public int getFailStatus1Code()
        {
            // Bit 4 of fs_dir; 0x17 gives 1.
            return (base.fs_dir & 16) >> 4;
        }

        /// <summary>
        /// 異常時出力(ステータス2)を返す.
        /// </summary>
        /// <returns>異常時出力(ステータス2)CD</returns>
        public int getFailStatus2Code()
        {
            // Bit 5 of fs_dir; 0x17 gives 0.
            return (base.fs_dir & 32) >> 5;
        }

        /// <summary>
        /// Open Collectorを返す.
        /// </summary>
        /// <returns>Open CollectorCD</returns>
        public int getOpenCollectorCode()
        {
            // Returns the whole of func_set[2], while getStatusInputCode and getStatusOutputCode
            // each read one nibble of it.
            return base.func_set[2];
        }

        /// <summary>
        /// 口径を返す.
        /// </summary>
        /// <returns>口径CD</returns>
        public int getDiameterCode()
        {
            return base.detector[4];
        }

        /// <summary>
        /// タイプを返す.
        /// </summary>
        /// <returns>タイプCD</returns>
        public int getTypeCode()
        {
            // Lower nibble of detector[3]. Its position in the APPLICATION_TYPE list decides
            // whether getRangeDivisionValue applies the dummy multiplier.
            return base.detector[3] & 0x0F;
        }

        /// <summary>
        /// 流量ヒステリシスを返す.
        /// </summary>
        /// <returns>流量ヒステリシスCD</returns>
        public int getHysteresisCode()
        {
            return base.alarm_conf[1];
        }

        /// <summary>
        /// レンジ単位を返す.
        /// </summary>
        /// <returns>レンジ単位CD</returns>
        public int getRangeCode()
        {
            return base.pulse_output[0];
        }

        /// <summary>
        /// 設定エラーフラグを返す.
        /// </summary>
        /// <returns>異常フラグ</returns>
        public bool getSettingErrFlg()
        {
            bool ret = false;
            // Requires at least three status bytes. The flag is true when any of bits 4, 5 or 6 of
            // status[2] is set, which is the same as (val & 0x70) != 0. For example, 0x20 gives
            // true and 0x8F gives false.
            byte val = base.status[2];
            if (((((val & 0x10) >> 4) == 1) || (((val & 0x20) >> 5) == 1)) || (((val & 0x40) >> 6) == 1))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// バージョンを文字列で返す.
        /// </summary>
        /// <param name="ver">バージョン</param>
        /// <returns>バージョン文字列</returns>
        public string getVersion(byte ver)
        {
            // The byte is written in hex, and its two hex digits become major and minor. For
            // example, 0x23 gives "2.3" and 0xAB gives "A.B". A byte below 0x10 gives one digit,
            // shown as "0.x", so 0x05 gives "0.5".
            string version = ver.ToString("X");
            if (version.Length < 2)
            {
                version = "0." + version.Substring(0, 1);
            }
            else
            {
                version = version.Substring(0, 1) + "." + version.Substring(1, 1);
            }
            return version;
        }

        /// <summary>
        /// エラー履歴を文字列で返す.
        /// </summary>
        /// <param name="index">配列インデックス</param>
        /// <returns>エラー履歴</returns>
        public string getErrorHistory(int index)
        {
            string ret = "";
            // Indexes 8 and above return "" without reading err_hist; a negative index is not
            // filtered.
            if (index < 8)
            {
                ResourceManager resMng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

                // Codes 0x01-0x05, 0x0A-0x0F and 0xFF map to resources 30118-30129 in that order.
                // Every other code, including 0, maps to 30117.
                switch (base.err_hist[index])
                {
                    case 0x01:
                        ret = resMng.GetString("30118");
                        break;
                    case 0x02:
                        ret = resMng.GetString("30119");
                        break;
                    case 0x03:
                        ret = resMng.GetString("30120");
                        break;
                    case 0x04:
                        ret = resMng.GetString("30121");
                        break;
                    case 0x05:
                        ret = resMng.GetString("30122");
                        break;
                    case 0x0A:
                        ret = resMng.GetString("30123");
                        break;
                    case 0x0B:
                        ret = resMng.GetString("30124");
                        break;
                    case 0x0C:
                        ret = resMng.GetString("30125");
                        break;
                    case 0x0D:
                        ret = resMng.GetString("30126");
                        break;
                    case 0x0E:
                        ret = resMng.GetString("30127");
                        break;
                    case 0x0F:
                        ret = resMng.GetString("30128");
                        break;
                    case 0x0FF:
                        ret = resMng.GetString("30129");
                        break;   
                    default:
                        ret = resMng.GetString("30117");
                        break;
                }

            }
            return ret;
        }

        public string getVelocityValue1()
        {
            string ret = "-";
            // Computes the value only when range_unit is found in the PEU unit list, because
            // getRangeDivisionValue needs that unit's coefficient.
            int idx = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PEU, base.range_unit);
            if (idx != -1)
            {
                FLP fLP = new FLP();
                // 4 times range1 divided by the division value. For example, range "12.345" with a
                // divisor of 10 gives 4.938, shown as "4.9380".
                double range1 = (4 * double.Parse(getRangeValue1())) / getRangeDivisionValue();
                ret = fiveEffectiveDigit(range1);
            }
            return ret;
        }

        public string getVelocityValue2()
        {
            string ret = "-";
            int idx = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PEU, base.range_unit);
            if (idx != -1)
            {
                double range2 = 0.0;
                FLP fLP = new FLP();
                range2 = double.Parse(getRangeValue2());
                // Same formula as getVelocityValue1, applied to range2.
                double range1 = (4 * range2) / getRangeDivisionValue();
                ret = fiveEffectiveDigit(range1);
            }
            return ret;
        }

        public string fiveEffectiveDigit(double val)
        {
            // F4 always gives at least six characters for a non-negative value, and cutting at six
            // truncates instead of rounding. For example, 123.456 gives "123.4560", then "123.45";
            // 12345.6 gives "12345.", then "12345".
            string work = val.ToString("F4");
            string ret = work.Substring(0, 6).TrimEnd(new Char[]{'.'});
            // Values below 1 on DeviceType 1 are formatted with F5 and cut to seven characters
            // instead, so 0.123456 gives "0.12346".
            if (val < 1 && DeviceType == 1)
            {
                ret = val.ToString("F5").Substring(0, 7).TrimEnd();
            }
            return ret;
        }

        /// <summary>
        /// 内部計算値のレンジ除算値を返す.
        /// QVグラフ用のに４桁目までの値を返す.
        /// </summary>
        /// <param name="index">取得するレンジインデックス値</param>
        /// <param name="gravity">比重</param>
        /// <returns>レンジ除算値</returns>
        public double getRangeDivisionValue(int index,double gravity)
        {
            double div = 3.141592;
            // The diameter name is looked up by base.mt and divided by 1000. For example, "50"
            // becomes 0.05.
            double dia = (double.Parse(getComboName(MAGNEWConstant.APPLICATION_DIAMETER, (int)base.mt))) / 1000;
            // This overload takes the unit by its position in the PEU list, while the
            // parameterless overload uses base.range_unit as the code.
            byte unit_code = getUnitCode(MAGNEWConstant.APPLICATION_UNITS_PEU, index);
            double coefficient = getCoefficient((int)unit_code, MAGNEWConstant.APPLICATION_UNITS_PEU);
            int val = 0;
            // The dummy nibble of detector[3] only takes part when the type code sits at position
            // 3 of the APPLICATION_TYPE list; otherwise the factor (val + 1) is 1.
            if (getComboIndex(MAGNEWConstant.APPLICATION_TYPE, getTypeCode()) == 3)
            {
                val = (base.detector[3] & 0xF0) >> 4;
                if ((val < 0) || (9 < val))
                {
                    val = 0;
                }
            }
            // 3.141592 × d² × gravity × (val + 1) × coefficient × 3600. For example, diameter
            // 0.05, gravity 1, val 0 and coefficient 1 give 3.141592 × 0.0025 × 3600 = 28.274328.
            return (div * dia * dia * gravity * (val + 1) * coefficient * 3600);
        }

        public double getRangeDivisionValue()
        {
            double div = 3.141592;
            double dia = (double.Parse(getComboName(MAGNEWConstant.APPLICATION_DIAMETER, (int)base.mt))) / 1000;
            // The coefficient comes straight from base.range_unit; an unknown unit gives 0, and
            // the whole product becomes 0.
            double coefficient = getCoefficient((int)base.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
            double gravity = 1.00;
            double multiplier =  getUnitMultiplier(base.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
            // The specific gravity from base.sg replaces 1.0 only when the unit's multiplier is
            // exactly 1.00. A unit missing from the list has multiplier 0.0, so it keeps gravity
            // 1.0.
            if (multiplier == 1.00)
            {
                gravity = base.sg.FLP2Double();
            }
            int val = 0;
            if (getComboIndex(MAGNEWConstant.APPLICATION_TYPE, getTypeCode()) == 3)
            {
                // Same dummy clamp as getDummy: nibble values 10-15 count as 0.
                val = (base.detector[3] & 0xF0) >> 4;
                if ((val < 0) || (9 < val))
                {
                    val = 0;
                }
            }
            return (div * dia * dia * gravity * (val + 1) * coefficient * 3600);
        }

        public string getGravityValue()
        {
            // base.sg is formatted by FLP itself, not rounded here.
            return base.sg.Convert2SFNString();
        }

        public int getLFCCode()
        {
            // alarm_conf[4], returned as an int without range checks. alarm_conf[0] and
            // alarm_conf[1] feed the display and hysteresis getters.
            byte val = base.alarm_conf[4];
            return val;
        }

        public double getUnitMultiplier(int code, string key)
        {
            // Like getCoefficient but returns UnitInfo.multiplier, with 0.0 for an unknown code.
            double ret = 0.0;
            ArrayList combo = (ArrayList)app_.getAttribute(key);
            for (int i = 0; i < combo.Count; i++)
            {
                if (code == ((UnitInfo)combo[i]).code)
                {
                    ret = ((UnitInfo)combo[i]).multiplier;
                    break;
                }
            }
            return ret;
        }


        public int getBuiltInCode()
        {
            // Lower nibble of func_set[1]; the upper nibble is the range selector read by
            // getRangeIndex.
            return (base.func_set[1] & 0x0F);
        }

        public int getStatusInputCode()
        {
            // Upper nibble of func_set[2], range 0-15.
            return ((base.func_set[2] & 0xF0) >> 4);
        }

        public int getStatusOutputCode()
        {
            int ret = 0;
            // The lower nibble of func_set[2] is the code in the normal case.
            ret = base.func_set[2] & 0x0F;

            //Software22/42以降で、かつハード設定の仕様カードが22の場合
            if(1 == getHwDido() && 15 == ret )
            {
                // When getHwDido returns 1 and the nibble is 15, dio_func with bit 4 set is
                // returned instead. This keeps the result at 16 or above, apart from the nibble
                // codes 0-15. For example, dio_func 0x03 gives 0x13 = 19.
                ret = base.dio_func | 0x10;
            }
            return ret;
        }

        public int getAverageCode(byte[] average)
        {
            return average[0];
        }

        public string getAveragingTime(byte[] average)
        {
            string ret = "";

            // Byte 1 gives up to two digits with a leading zero suppressed, then a point, then the
            // upper nibble of byte 2. For example, {x,0x05,0x30} gives "5.3" and {x,0x12,0x40}
            // gives "12.4".
            int val1 = (average[1] & 0xF0) >> 4;
            if (val1 != 0) { ret += val1.ToString(); }
            ret += (average[1] & 0x0F).ToString();
            ret += ".";
            ret += ((average[2] & 0xF0) >> 4).ToString();
            return StringUtil.formatString(ret);
        }

        public int getSpikeCutCode(byte[] spikeCut)
        {
            return spikeCut[1];
        }

        public string getSpikeCutLevel(byte[] spikeCut)
        {
            string ret = "";

            // Same digit layout as getAveragingTime, using bytes 4 and 5 of the spike-cut array;
            // byte 1 is the code returned by getSpikeCutCode.
            int val1 = (spikeCut[4] & 0xF0) >> 4;
            if (val1 != 0) { ret += val1.ToString(); }
            ret += (spikeCut[4] & 0x0F).ToString();
            ret += ".";
            ret += ((spikeCut[5] & 0xF0) >> 4).ToString();
            return StringUtil.formatString(ret);
        }

        public string getSpikeCutTime(byte[] spikeCut)
        {
            string ret = "";

            // Same layout again, using bytes 2 and 3. For example, {x,x,0x01,0x50,...} gives
            // "1.5".
            int val1 = (spikeCut[2] & 0xF0) >> 4;
            if (val1 != 0) { ret += val1.ToString(); }
            ret += (spikeCut[2] & 0x0F).ToString();
            ret += ".";
            ret += ((spikeCut[3] & 0xF0) >> 4).ToString();
            return StringUtil.formatString(ret);
        }

        public string getByteToString(byte val)
        {
            // The byte is reinterpreted as signed, so 0xFF shows as "-1" and 0x80 as "-128".
            return StringUtil.formatString( ((sbyte)val).ToString() );
        }


        public int getDropoutCode()
        {
            // pulse_conf[5] passes through when it is 0-9 or exactly 16; every other value becomes
            // 2. For example, 12 gives 2 and 16 gives 16.
            byte val = base.pulse_conf[5];
            int drop = val;
            if (0 > val || val > 9)
            {
                if (val != 16)
                {
                    drop = 2;
                }
            }
            return drop;
        }

        public int getPulseWidthCode()
        {
            int pulseWidth = 254;
            byte val = base.pulse_conf[4];
            // pulse_conf[4] values 0-9 and 255 give code 0, and everything else gives 254.
            // getPulseWidthValue shows an empty string only for a raw 254.
            if ((0 <= val && val <= 9) || (val == 255))
            {
                pulseWidth = 0;
            }
            return pulseWidth;
        }

        public string getSpanFrequency1Value()
        {
            string ret = "-";
            // Both units must be known, the range unit in the PEU list and the pulse-weight unit
            // in the PULSE list. Otherwise the coefficient lookups would return 0, so "-" is shown
            // instead.
            int idx = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PEU, base.range_unit);
            int pwu = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PULSE, base.pulse_weight_unit);
            if (idx != -1 && pwu != -1)
            {
                FLP fLP = new FLP();
                // Range times the span factor. For example, range 10, both coefficients 1 and
                // pulse weight "0.10000" give 10 × 1/(1 × 0.1) = 100, which fiveEffectiveDigit
                // shows as "100.00".
                double spanFrequency = double.Parse(getRangeValue1()) * getSpanDivisionValue();
                ret = fiveEffectiveDigit(spanFrequency);
            }
            return ret;
        }

        public string getSpanFrequency2Value()
        {
            string ret = "-";
            int idx = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PEU, base.range_unit);
            int pwu = getUnitIndex(MAGNEWConstant.APPLICATION_UNITS_PULSE, base.pulse_weight_unit);
            if (idx != -1 && pwu != -1)
            {
                FLP fLP = new FLP();
                // Same computation as getSpanFrequency1Value, using range2.
                double spanFrequency = double.Parse(getRangeValue2()) * getSpanDivisionValue();
                ret = fiveEffectiveDigit(spanFrequency);
            }
            return ret;
        }
        private double getSpanDivisionValue()
        {
            double pulCoff  = getCoefficient((int)base.pulse_weight_unit, MAGNEWConstant.APPLICATION_UNITS_PULSE);
            double peuCoff = getCoefficient((int)base.range_unit, MAGNEWConstant.APPLICATION_UNITS_PEU);
            // The pulse-unit coefficient divided by the product of the range-unit coefficient and
            // the decoded pulse weight. The pulse weight goes through getDecimalPointStringValue,
            // so a zero weight arrives as "0.0000".
            return (pulCoff/(peuCoff * double.Parse(getPulseWeight())));
        }

        public string getPulseWidthValue()
        {
            string ret = "";
            byte val = base.pulse_conf[4];
            // A raw 254 leaves the value empty. Otherwise the FLP text is parsed and reformatted:
            // F0 for DeviceType 0, F2 otherwise.
            if (val != 254)
            {
                double pulseWidth = double.Parse(base.real_pulse_width.Convert2SFNString());
                string format = MAGNEWConstant.FORMAT_F2;
                if (DeviceType == 0)
                {
                    format = MAGNEWConstant.FORMAT_F0;
                }
                ret = pulseWidth.ToString(format);
            }
            return ret;
        }

        public byte getStatusHighBit()
        {
            // The two nibbles of dio_status are split. For example, 0xA5 gives 0x0A here and 0x05
            // from getStatusLowBit.
            return (byte)((base.dio_status & 0xF0) >> 4);
        }

        public byte getStatusLowBit()
        {
            return (byte)((base.dio_status & 0x0F));
        }

        /// <summary>
        /// 10/22判定を返す.
        /// </summary>
        /// <returns>10/22判定</returns>
        public int getHwDido()
        {
            // Bits 2-3 of hw_conf, range 0-3. Only the value 1 changes behaviour in this class, in
            // getStatusOutputCode.
            return ((base.hw_conf & 0x0C) >> 2);
        }

        /// <summary>
        /// Soothingを返す.
        /// </summary>
        /// <returns>Soothing CD</returns>
        public int getSensitivityCode()
        {
            return base.sensitivity;
        }

        public string getByteToBCD(byte[] val)
        {
            string ret = "";
            // Reads exactly five bytes into ten characters, one per nibble, with no blank
            // handling, so a nibble of 15 becomes "15". For example, {0x01,0x23,0x45,0x67,0x89}
            // gives "0123456789".
            for (int i = 0; i < 5; i++)
            {
                ret += (((val[i] & 0xF0) >> 4).ToString());
                ret += ((val[i] & 0x0F).ToString());
            }
            return ret;
        }

        public byte[] getBCDToByte(string val)
        {
            byte[] buf = new byte[5];
            // Any string that is not exactly ten characters returns five zero bytes.
            if (10 == val.Length)
            {
                for (int i = 0; i < 5; i++)
                {
                    // A "-" in an even position packs as nibble 0xF, the blank marker that
                    // getBuiltInCounter and getResetValue show as "-". Odd positions must be
                    // digits. For example, "-123456789" gives {0xF1,0x23,0x45,0x67,0x89}.
                    string work = val.Substring(i * 2, 1);
                    byte number = 0x0f;
                    if (!work.Equals("-"))
                    {
                        number = byte.Parse(work);
                    }            
                    byte oneBit = (byte) ( number << 4);
                    byte twoBit = byte.Parse(val.Substring(i * 2 + 1, 1));
                    buf[i] = (byte)(oneBit + twoBit); 
                }
            }
            return buf;
        }

        /// <summary>
        /// 読込みフラグを初期化する
        /// </summary>
        public void resetReadFlag()
        {
            // Clears the read flags of range1, range2, range_unit, the pulse weight value and
            // unit, pulse_conf, real_pulse_width, detector and sg. These are the fields the
            // velocity, span-frequency and pulse-width getters read.
            base.range1_readflg = false;
            base.range2_readflg = false;
            base.range_unit_readflg = false;
            base.pulse_weight_value_readflg = false;
            base.pulse_weight_unit_readflg = false;
            base.pulse_conf_readflg = false;
            base.real_pulse_width_readflg = false;
            base.detector_readflg = false;
            base.sg_readflg = false;
        }

        /// <summary>
        /// サブ上段を取得する
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>サブ上段表示項目</returns>
        public string getSubDisplayUp(int code)
        {
   
            // Code 0 and code 1 give resources 30052 and 30051. Code 2 gives 30052 on DeviceType 0
            // and 30054 otherwise. Any other code returns "".
            ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);

            string ret = "";
            if (code == 0)
            {
                ret = resmng.GetString("30052"); //累積値
            }
            else if(code == 1)
            {
                ret = resmng.GetString("30051");//流量
            }
            else if (code == 2)
            {
                if (DeviceType == 0)
                {
                    ret = resmng.GetString("30052");//累積値
                }
                else
                {
                    ret = resmng.GetString("30054");//累積値
                }
            }
            return ret;
        }

        /// <summary>
        /// サブ下段を取得する
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>サブ下段表示項目</returns>
        public string getSubDisplayDown(int code)
        {
            ResourceManager resmng = (ResourceManager)app_.getAttribute(Constant.APPLICATION_DEVICE_RESMNG);
            

            string ret = "";
            // Only code 2 depends on DeviceType (30051 or 30055); every other code, including 0, 1
            // and unknown codes, gives 30053.
            if (code == 2)
            {
                if (DeviceType == 0)
                {
                    ret = resmng.GetString("30051");//流量
                }
                else
                {
                    ret = resmng.GetString("30055");//流量
                }
            }
            else
            {
                ret = resmng.GetString("30053");//タグ
            }
            return ret;
        }

        public string getManufactureData(byte[] data)
        {
            // Decodes the first six bytes as ASCII; a shorter array makes the decoder throw.
            string val = convertAsciiCode(data, 0, 6); ;
            return val;
        }

        /// <summary>
        /// 製品番号を取得する
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public string getProductNo(byte[] no)
        {
            // Four segments cover bytes 0, 1-5, 6-7 and 8-10, so at least eleven bytes are needed.
            // For example, the ASCII bytes "ABCDEFGHIJK" give "A-BCDEF-GH-IJK".
            int[] starts = new int[]{0, 1, 6, 8};
            int[] lengths = new int[] {1, 5, 2, 3 };
            string ret = "";
            for(int i = 0;i < starts.Length;i++)
            {
                ret += convertAsciiCode(no, starts[i], lengths[i]);
                ret += "-";
            }
            // The trim removes the separator added after the last segment, and also any '-'
            // characters that end the decoded last segment.
            return ret.TrimEnd('-');
        }


        /// <summary>
        /// 指定された開始バイト位置及びバイト数に基づいて、 バイト配列内の全バイトを ASCII Decoder でデコード処理し、文字列に変換します。
        /// </summary>
        /// <param name="data">バイト配列</param>
        /// <param name="start">開始バイト位置</param>
        /// <param name="num">バイト数</param>
        /// <returns>ASCII Decoder でデコード処理された文字列</returns>
        private string convertAsciiCode(byte[] data, int start, int num)
        {
            // Encoding.ASCII turns bytes above 0x7F into '?', and throws when start plus num runs
            // past the array.
            string val = System.Text.Encoding.ASCII.GetString(data, start, num);
            return val;
        }

    }
}
