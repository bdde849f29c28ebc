/*
 * Drives a Windows CE serial port through coredll calls. The constructor fills a DCB and a
 * COMMTIMEOUTS record, and the Set methods change only that in-memory DCB. Open hands both records
 * to the driver, so settings take effect only at the next Open. Open ignores the name from the
 * constructor or Port and asks the cfcard library for the active port. ReadBytes and WriteBytes
 * then move raw bytes through the handle Open stored, and Close releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace Selrinia.Comm.Datalink.SFNComm
{
    public class Rs232c
    {
        /// <summary>
        /// The values 0 and 1 are not bit counts; SetByteSize maps them to 7 and 8 data bits.
        /// </summary>
        public enum ByteSize 
        { 
            B7 = 0,
            B8 = 1
        }
        public enum ParityBits 
        { 
            None  = Rs232c.Constants.PARITY_NONE, 
            Odd = Rs232c.Constants.PARITY_ODD, 
            Even = Rs232c.Constants.PARITY_EVEN
        }
        /// <summary>
        /// Values equal the Win32 DCB codes for one, one and a half and two stop bits; SetStopBits
        /// still maps each case explicitly.
        /// </summary>
        public enum StopBits 
        { 
            B10 = Rs232c.Constants.STOPBITS_10, 
            B15 = Rs232c.Constants.STOPBITS_15, 
            B20 = Rs232c.Constants.STOPBITS_20
        }
        public enum FlowControl { None, Hardware, Software }

        /// <summary>
        /// Masks for DCB.fBitFields. fDtrControl and fRtsControl span two-bit fields at bits 4–5
        /// and 12–13, filled from the DTR_CONTROL_ and RTS_CONTROL_ constants, which are already
        /// shifted into place: RTS_CONTROL_HANDSHAKE 0x2000 is 2 in bits 12–13.
        /// </summary>
        private struct DCBBitFields
        {
            public const int fBinary           = 0x0001;
            public const int fParity           = 0x0002;
            public const int fOutxCtsFlow      = 0x0004;
            public const int fOutxDsrFlow      = 0x0008;
            public const int fDtrControl       = 0x0030;
            public const int fDsrSensitivity   = 0x0040;
            public const int fTXContinueOnXoff = 0x0080;
            public const int fOutX             = 0x0100;
            public const int fInX              = 0x0200;
            public const int fErrorChar        = 0x0400;
            public const int fNull             = 0x0800;
            public const int fRtsControl       = 0x3000;
            public const int fAbortOnError     = 0x4000;
            public const int fDummy2           = 0x8000;
        }


        /// <summary>
        /// Passed by address to SetCommState, so field order and sizes decide what the driver
        /// reads; the flag bits are packed into fBitFields by hand.
        /// </summary>
        private struct DCB
        {
           public int DCBLength;             
           public int BaudRate;              
           public int fBitFields;            
           public short wReserved;           
           public short XonLim;              
           public short XoffLim;             
           public Byte ByteSize;             
           public Byte Parity;               
           public Byte StopBits;             
           public Byte XonChar;              
           public Byte XoffChar;             
           public Byte ErrorChar;            
           public Byte EofChar;              
           public Byte EvtChar;              
        }
                                         
        private struct Constants
        {
            //DCB Constants
            public const int DTR_CONTROL_DISABLE    = 0x00;
            public const int DTR_CONTROL_ENABLE     = 0x10;
            public const int DTR_CONTROL_HANDSHAKE  = 0x20;
            public const int RTS_CONTROL_DISABLE    = 0x0000;
            public const int RTS_CONTROL_ENABLE     = 0x1000;
            public const int RTS_CONTROL_HANDSHAKE  = 0x2000;
            public const int RTS_CONTROL_TOGGLE     = 0x3000;
            public const int DATABITS_7             = 7;
            public const int DATABITS_8             = 8;
            public const int STOPBITS_10            = 0;
            public const int STOPBITS_15            = 1;
            public const int STOPBITS_20            = 2;
            public const int PARITY_NONE            = 0;
            public const int PARITY_ODD             = 1;
            public const int PARITY_EVEN            = 2;
        }

        private struct COMMTIMEOUTS
        {
            public int ReadIntervalTimeout;          
            public int ReadTotalTimeoutMultiplier;   
            public int ReadTotalTimeoutConstant;     
            public int WriteTotalTimeoutMultiplier;  
            public int WriteTotalTimeoutConstant;    
        }

        private DCB dcb;
        private COMMTIMEOUTS commTimeOuts;
        /// <summary>
        /// Handles are kept as int, and −1 from CreateFile marks failure.
        /// </summary>
        [DllImport("coredll", EntryPoint="CreateFile", SetLastError=true)]
        private static extern int CreateFile(String lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode, UInt32 lpSecurityAttributes, UInt32 dwCreationDisposition, UInt32 dwFlagsAndAttributes, UInt32 hTemplateFile);
        [DllImport("coredll", EntryPoint="ReadFile", SetLastError=true)]
        private unsafe static extern bool ReadFile(int hFile, void* lpBuffer, int nBytesToRead, int* nBytesRead, int lpOverlapped);
        [DllImport("coredll", EntryPoint="WriteFile", SetLastError=true)]
        private unsafe static extern bool WriteFile(int hFile, void* lpBuffer, int nBytesToWrite, int* nBytesWrite, int lpOverlapped);
        [DllImport("coredll", EntryPoint="CloseHandle", SetLastError=true)]
        private static extern int CloseHandle(int hObject);
        [DllImport("coredll", EntryPoint="SetCommState", SetLastError=true)]
        private unsafe static extern int SetCommState(int hCommDev, DCB* lpDCB);
        [DllImport("coredll", EntryPoint="SetCommTimeouts", SetLastError=true)]
        private unsafe static extern int SetCommTimeouts(int hCommDev, COMMTIMEOUTS* lpCommTimeouts);
        /// <summary>
        /// ActivePortNum supplies the number Open turns into the port name; CurrentCardID returns a
        /// pointer to a Unicode string, or zero.
        /// </summary>
        [DllImport("cfcard", EntryPoint="ActivePortNum")]
        private static extern int ActivePortNum();
        [DllImport("cfcard", EntryPoint="CurrentCardID")]
        private static extern System.IntPtr CurrentCardID();

        private int hComm;
        private bool openFlag;
        private string port;
        private int rxBufferSize;
        /// <summary>
        /// Open treats an active port of "COM0" as no port and fails without creating a handle.
        /// </summary>
        public const string DefCommPort = "COM0";
        public const int DefBaudrate = 9600;

        public Rs232c(string port, int baudRate, int rxBufferSize)
        {
            this.openFlag = false;
            this.port = port;
            this.rxBufferSize = rxBufferSize;

            // Set DCB Parameter
            this.dcb = new DCB();
            this.dcb.BaudRate = baudRate;
            this.dcb.ByteSize = (byte)Constants.DATABITS_8;
            this.dcb.Parity = (byte)Constants.PARITY_NONE;
            this.dcb.StopBits = (byte)Constants.STOPBITS_10;
            this.dcb.fBitFields = 0x00000000;
            // 0x1090: DTR on, RTS on and sending continues after XOFF, the same word
            // SetFlowControl(None) writes.
            this.dcb.fBitFields = Constants.DTR_CONTROL_ENABLE | DCBBitFields.fTXContinueOnXoff | Constants.RTS_CONTROL_ENABLE;
            // XON/XOFF characters, in effect only once SetFlowControl(Software) sets fOutX and
            // fInX.
            this.dcb.XonChar = 0x11;
            this.dcb.XoffChar = 0x13;
            // Flow thresholds are a quarter and three quarters of the receive buffer; SfnComm
            // passes 128, giving 32 and 96.
            this.dcb.XonLim = (short)(rxBufferSize / 4);
            this.dcb.XoffLim = (short)((rxBufferSize * 3) / 4);

            // Set COMMTIMEOUTS
            this.commTimeOuts.ReadIntervalTimeout = 50;
            // No per-byte multipliers and a 50 ms constant, so a read waits about 50 ms at most
            // and returns what has arrived, possibly nothing; a write gives up after 50 ms.
            this.commTimeOuts.ReadTotalTimeoutMultiplier = 0;
            this.commTimeOuts.ReadTotalTimeoutConstant = 50;
            this.commTimeOuts.WriteTotalTimeoutMultiplier = 0;
            this.commTimeOuts.WriteTotalTimeoutConstant = 50;
        }
        
        /// <summary>
        /// Open overwrites this name with the active port before using it.
        /// </summary>
        public string Port
        {
            get { return port; }
            set { this.port = value; }
        }

        public bool IsOpen
        {
            get { return this.openFlag; }
        }

        /// <summary>
        /// Like the other Set methods, this changes only the in-memory DCB, which reaches the
        /// driver at the next Open.
        /// </summary>
        public void SetBaudRate(int baudRate)
        {
            this.dcb.BaudRate = baudRate;
        }
        
        public void SetByteSize(ByteSize bs)
        {
            switch (bs)
            {
                case ByteSize.B7: this.dcb.ByteSize = (byte)Constants.DATABITS_7; break;
                case ByteSize.B8: this.dcb.ByteSize = (byte)Constants.DATABITS_8; break;
            }
        }

        public void SetParity(ParityBits pb)
        {
            switch (pb)
            {
                case ParityBits.None: this.dcb.Parity = (byte)Constants.PARITY_NONE; break;
                case ParityBits.Even: this.dcb.Parity = (byte)Constants.PARITY_EVEN; break;
                case ParityBits.Odd: this.dcb.Parity = (byte)Constants.PARITY_ODD; break;
            }
        }

        public void SetStopBits(StopBits sb)
        {
            switch (sb)
            {
                case StopBits.B10: this.dcb.StopBits = (byte)Constants.STOPBITS_10; break;
                case StopBits.B15: this.dcb.StopBits = (byte)Constants.STOPBITS_15; break;
                case StopBits.B20: this.dcb.StopBits = (byte)Constants.STOPBITS_20; break;
            }
        }

        /// <summary>
        /// Each case overwrites the whole flag word. Hardware adds CTS-gated output and RTS
        /// handshaking; Software adds XON/XOFF in both directions with the constructor's
        /// characters.
        /// </summary>
        public void SetFlowControl(FlowControl fc)
        {
            switch (fc)
            {
                case FlowControl.None:
                    this.dcb.fBitFields = Constants.DTR_CONTROL_ENABLE | DCBBitFields.fTXContinueOnXoff | Constants.RTS_CONTROL_ENABLE;
                    break;
                case FlowControl.Hardware:
                    this.dcb.fBitFields = DCBBitFields.fOutxCtsFlow | Constants.DTR_CONTROL_ENABLE | DCBBitFields.fTXContinueOnXoff | Constants.RTS_CONTROL_HANDSHAKE;
                    break;
                case FlowControl.Software:
                    this.dcb.fBitFields = Constants.DTR_CONTROL_ENABLE | DCBBitFields.fTXContinueOnXoff | DCBBitFields.fOutX | DCBBitFields.fInX | Constants.RTS_CONTROL_ENABLE;
                    break;
            }
        }

        /// <summary>
        /// CreateFile gets the name plus a colon, read and write access (0xC0000000), no sharing
        /// and open-existing (3). The results of SetCommState and SetCommTimeouts are not checked,
        /// so true means only that the handle was created.
        /// </summary>
        unsafe public bool Open()
        {
            this.port = strActivePort();
            if (this.port.CompareTo(DefCommPort) == 0)
            {
                return (false);
            }
            this.hComm = CreateFile(this.port + ":", 0xC0000000, 0, 0, 0x03, 0, 0);
            if (this.hComm == -1)
            {
                this.openFlag = false;
                return (false);
            }
            else
            {
                fixed (DCB* pDcb = &this.dcb)
                {
                    SetCommState(this.hComm, pDcb);
                }
                fixed (COMMTIMEOUTS* pTimeOuts = &this.commTimeOuts)
                {
                    SetCommTimeouts(this.hComm, pTimeOuts);
                }
                this.openFlag = true;
                return (true);
            }
        }

        /// <summary>
        /// Closes hComm and clears openFlag without checking that Open succeeded.
        /// </summary>
        public void Close()
        {
            CloseHandle(this.hComm);
            this.openFlag = false;
        }
        
        /// <summary>
        /// Reads what the port holds into bytes. False when nothing was read or the read failed.
        /// </summary>
        unsafe public bool ReadBytes(ref byte[] bytes)
        {
            // Fills the caller's array in place and does not return the count, so bytes past what
            // was read keep their old values; SfnComm passes a fresh zeroed array and trims
            // trailing zeros.
            int read = 0;
            fixed (byte* p = bytes)
            {
                if (!ReadFile(this.hComm, p, bytes.Length, &read, 0))
                {
                    return false;
                }
            }
            return read > 0;
        }

        /// <summary>
        /// True only when WriteFile succeeds and every byte went out within the 50 ms write
        /// timeout; a partial write gives false with no count.
        /// </summary>
        unsafe public bool WriteBytes(byte[] bytes)
        {
            int written = 0;
            fixed (byte* p = bytes)
            {
                return WriteFile(this.hComm, p, bytes.Length, &written, 0) && written == bytes.Length;
            }
        }

        /// <summary>
        /// Example: an active port number of 2 gives "COM2".
        /// </summary>
        private string strActivePort()
        {
            int ActivePort;
            ActivePort = ActivePortNum();
            string strCOM = "";
            strCOM = String.Format("COM{0:D}", ActivePort);
            return strCOM;
        }
        
        /// <summary>
        /// "Failure" when the card ID pointer is zero, otherwise the Unicode string it points to.
        /// </summary>
        public string strCurrentCardName()
        {
            String strResult = "Failure";
            System.IntPtr someptr = CurrentCardID();
            if (someptr.ToInt32() != 0)
            {
                strResult = Marshal.PtrToStringUni(someptr);
            }
            return strResult;
        }
    }
}
