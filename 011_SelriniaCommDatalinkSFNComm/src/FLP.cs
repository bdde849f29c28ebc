/*
 * Converts between doubles and a three-byte floating format, and renders values as short decimal
 * text. The format holds the sign in bit 7 of exp and a power-of-two exponent biased by 64 in bits
 * 0–6. mant holds a 16-bit fraction, high byte first, so the value is (mantissa / 65536) × 2^((exp
 * & 0x7F) − 64). Double2FLP fills exp and mant on this instance and returns it; FLP2Double reads
 * them back through the MDIM weights the constructor builds. The SFN string methods decode first
 * and then pass the double to Double2SFNString.
 */
using System;

namespace Selrinia.Comm.Datalink.SFNComm
{

    public class FLP
    {
        public byte exp
        {
            get
            {
                return m_exp;
            }
            set
            {
                m_exp = value;
            }
        }
        public byte[] mant
        {
            get
            {
                return m_mant;
            }
            set
            {
                m_mant = value;
            }
        }
        private byte m_exp = 0;
        /// <summary>
        /// Starts as two bytes, high byte first; Double2FLP replaces it with the three-byte array
        /// from swap, and every reader uses only the first two bytes.
        /// </summary>
        private byte[] m_mant = new byte[2];
        /// <summary>
        /// MDIM[i] is the weight of mantissa bit i, 2^(i−16): bit 0 adds 2^-16 and bit 15 adds 0.5,
        /// so a full mantissa sums to just under 1.
        /// </summary>
        private double[] MDIM;

        public FLP()
        {
            double[] temp = {
                              0.00001525878906250, //0000000000000001
                              0.00003051757812500, //0000000000000010
                              0.00006103515625000, //0000000000000100
                              0.00012207031250000, //0000000000001000
                              0.00024414062500000, //0000000000010000
                              0.00048828125000000, //0000000000100000
                              0.00097656250000000, //0000000001000000
                              0.00195312500000000, //0000000010000000
                              0.00390625000000000, //0000000100000000
                              0.00781250000000000, //0000001000000000
                              0.01562500000000000, //0000010000000000
                              0.03125000000000000, //0000100000000000
                              0.06250000000000000, //0001000000000000
                              0.12500000000000000, //0010000000000000
                              0.25000000000000000, //0100000000000000
                              0.50000000000000000  //1000000000000000
                            };
            MDIM = temp; 
        }
        /// <summary>
        /// Copies the first len bytes of src in reverse order into an array one byte longer than
        /// len, whose last byte stays 0: for len 2, {0x00, 0x80} becomes {0x80, 0x00, 0x00}.
        /// </summary>
        private byte[] swap(byte[] src, int len)
        {
            byte[] swappedResult = new byte[len + 1];
            for (int i = 0; i < len; i++)
            {
                swappedResult[len - i - 1] = src[i];
            }
            return swappedResult;
        }
        /// <summary>
        /// Positive results get a leading space and negative ones a "-", except in the whole-number
        /// branch for magnitudes above 19999, which adds no space.
        /// </summary>
        private String Double2SFNString(Double ieee)
        {
            int sign;
            int dlen;
            String result = "Over Flow";
            if (ieee < 0)
            {
                sign = 1;
            }
            else
            {
                sign = 0;
            }
            ieee = Math.Abs(ieee);
            // Rounds half up to a whole number, so 19999.3 still prints "19999", while anything
            // that rounds to 20000 or more returns "Over Flow".
            if (ieee > (20000 - 1))
            {
                Double coeff;
                Double temp;
                coeff = Math.Pow(10.0F, 0);
                if (ieee > 0)
                {
                    temp = Math.Floor(ieee * coeff + 0.5) / coeff;
                }
                else
                {
                    temp = Math.Ceiling(ieee * coeff - 0.5) / coeff;
                }
                if (temp > (20000 -1))
                {
                    return result;
                }
                else
                {
                    if (sign == 1)
                    {
                        result = "-" + temp.ToString("F0");
                    }
                    else
                    {
                        result = temp.ToString("F0");
                    }
                }
                return result;
            }
            // First pass, with "{0:F5}": a leading 1 or 0 allows five significant digits and any
            // other leading digit four, less the integer digits. Example: 3.14159 starts with 3,
            // budget 4 − 1 = 3, so "3.142".
            result = String.Format("{" + String.Format("0:F{0:D}", 5) + '}', ieee);
            if (result.Trim().StartsWith("1") || result.Trim().StartsWith("0"))
            {
                dlen = 5;
            }
            else
            {
                dlen = 4;
            }
            if (ieee < 10)
            {
                dlen = dlen - 1;
            }
            else if (ieee < 100)
            {
                dlen = dlen - 2;
            }
            else if(ieee < 1000)
            {
                dlen = dlen - 3;
            }
            else if(ieee < 10000)
            {
                dlen = dlen - 4;
            }
            else if(ieee < 20000)
            {
                dlen = 0;
            }
            // Rounding can carry into a new integer digit, so the budget is worked out again from
            // the rounded value: 9.9996 first becomes "10.000", then 10 starts with 1 and has two
            // integer digits, 5 − 2 = 3, giving " 10.000".
            result = String.Format("{" + String.Format("0:F{0:D}", dlen) + '}', ieee);
            Double temp1;
            temp1 = Double.Parse(result);
            if (result.Trim().StartsWith("1") || result.Trim().StartsWith("0"))
            {
                dlen = 5;
            }
            else
            {
                dlen = 4;
            }
            if (temp1 < 10)
            {
                dlen = dlen - 1;
            }
            else if (temp1 < 100)
            {
                dlen = dlen - 2;
            }
            else if (temp1 < 1000)
            {
                dlen = dlen - 3;
            }
            else if (temp1 < 10000)
            {
                dlen = dlen - 4;
            }
            else if (temp1 < 20000)
            {
                dlen = 0;
            }
            if (sign == 1)
            {
                result = String.Format("-{" + String.Format("0:F{0:D}", dlen) + '}', Double.Parse(result));
            }
            else
            {
                result = String.Format(" {" + String.Format("0:F{0:D}", dlen) + '}', Double.Parse(result));
            }
            return result;
        }
        /// <summary>
        /// Example: exp 0x41 and mant {0x80, 0x00} give mantissa 0x8000, only bit 15 set, so 0.5 ×
        /// 2^(65−64) = 1.0; exp 0xC1 gives −1.0.
        /// </summary>
        public double FLP2Double()        
        {
            double ieee = 0.0F;
            double exponent = Math.Pow(2.0F, (exp & 0x7F) - 64);                   
            int i;
            byte[] mtmp;
            UInt16 m1;
             
            // Reversing puts the high byte second, so BitConverter on a little-endian host reads
            // mant[0] as the high byte.
            mtmp = swap(mant, 2);
            m1 = BitConverter.ToUInt16(mtmp, 0);
            for (i = 0; i < 16; i++)
            {
                if (((1 << i)& m1) == (1 << i))
                {
                     ieee += MDIM[i];             
                }
            }
            ieee *= exponent;
            if ((exp & 0x80) == 0x80)
            {        
                ieee *= -1;     
            }
            return ieee;
        }

        public String FLP2SFNString()
        {
            Double ieee;
            String result = "Over Flow";
            ieee = FLP2Double();
            result = Double2SFNString(ieee);
            return result;
        }

        public String Convert2SFNString()
        {
            Double ieee;
            String result = "";
            ieee = FLP2Double();
            result = Double2SFNString(ieee);
            return result;
        }

        public String Convert2SFNString(Double ieee)
        {
            String result = "";
            result = Double2SFNString(ieee);
            return result;
        }
        /// <summary>
        /// Normalizes the magnitude into [0.5, 1) by halving or doubling, moving exp up or down
        /// from 64 each step, then keeps the top 16 fraction bits. Example: 1.0 halves once to 0.5
        /// with exp 65, giving exp 0x41 and mant {0x80, 0x00, 0x00}.
        /// </summary>
        public FLP Double2FLP(Double ieee)        
        {
            byte neg = 0x00;
            UInt16 mant;
            Boolean hitFlows = false;

            if (ieee < 0)
            {
                neg = 0x80;
                ieee = ieee * (-1);
            }
            exp = 64;
            if (ieee >= 1)
            {
                while(ieee >= 1)
                {
                    ieee /= 2;
                    exp += 1;
                    // Magnitudes of 2^63 and above saturate to exp 0xFF and mant 0xFFFF; that exp
                    // has bit 7 set whatever the input sign.
                    if (exp > 127)
                    {
                        exp = 255;
                        this.mant[0] = 255;
                        this.mant[1] = 255;
                        hitFlows = true;
                        break;
                    }
                }
            }
            else if (ieee < 0.5)
            {
                while(ieee < 0.5)
                {
                    ieee *= 2;
                    exp -= 1;
                    // Magnitudes below 2^-64, zero included, need a 64th doubling and become
                    // all-zero bytes, with no sign bit.
                    if(exp < 1)
                    {
                        exp = 0;
                        this.mant[0] = 0;
                        this.mant[1] = 0;
                        hitFlows = true;
                        break;
                    }
                }
            }
            if (!hitFlows)
            {
                // ieee lies in [0.5, 1) here, so the product is 32768..65535 and fits UInt16; on a
                // little-endian host GetBytes gives the low byte first, and swap makes it high
                // byte first.
                mant = (UInt16)Convert.ToUInt32(Math.Floor(ieee * Math.Pow(2, 16)));
                this.m_mant = BitConverter.GetBytes(mant);
                this.m_mant = swap(this.m_mant, 2);
                exp = (byte)(exp | neg);
            }
            return this;
        }
        /// <summary>
        /// Example: 1.0 gives "418000" and −1.0 gives "C18000", as exp then both mantissa bytes in
        /// uppercase hex.
        /// </summary>
        public String ToFLPString(Double ieee)
        {
            String result = "";
            Double2FLP(ieee);
            result = String.Format("{0:X2}{1:X2}{2:X2}", exp, m_mant[0], m_mant[1]);
            return result;
        }
    }
}
