/*
 * Carries the outcome of one reply or timeout from SfnComm to RxComplete handlers: a result code,
 * the mode and status bits, the payload size the header declares, and a copy of the received text.
 */
using System;
using System.Text;

namespace Selrinia.Comm.Datalink.SFNComm
{
    /// <summary>
    /// System.EventArgsから派生したクラス。RxCompleteの引数。
    /// </summary>
    public class RxCompleteEventArgs : EventArgs
    {
        #region Members

        private int m_rxresult;
        private readonly int m_xmode;
        private ulong m_rxstatus;
        /// <summary>
        /// Declared by the header, not measured; SfnComm has already compared it with the text
        /// length when choosing the result.
        /// </summary>
        private readonly int m_rxsize;
        private readonly StringBuilder m_rxmsg;

        #endregion

        #region Constructor

        public RxCompleteEventArgs(int result, int xmode, ulong status, int size, StringBuilder msg)
        {
            this.m_rxresult = result;
            this.m_xmode = xmode;
            this.m_rxstatus = status;
            this.m_rxsize = size;
            // A copy: SfnComm clears its buffer as soon as the handlers return, before the
            // waiting caller reads the reply.
            this.m_rxmsg = new StringBuilder(msg.ToString());
        }

        #endregion

        #region Properties

        /// <summary>
        /// RxResult and RxStatus hold copied values, so a handler that rewrites them leaves
        /// SfnComm's own fields unchanged.
        /// </summary>
        public int RxResult
        {
            get { return this.m_rxresult; }
            set { this.m_rxresult = value; }
        }

        public int XMode
        {
            get { return this.m_xmode; }
        }

        public ulong RxStatus
        {
            get { return this.m_rxstatus; }
            set { this.m_rxstatus = value; }
        }

        public int NumRxMsg
        {
            get { return this.m_rxsize; }
        }

        public StringBuilder RxMsg
        {
            get { return this.m_rxmsg; }
        }

        #endregion
    }
}
