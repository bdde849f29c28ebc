/*
 * Pairs a timestamp with a double reading as one history record, set either through the
 * two-argument constructor or through the read-write properties, with no checks on either value.
 */
using System;

namespace Selrinia.Comm.SFCabst
{
    public class HistoryZeroCalib
    {
        private DateTime historyDate_;

        public DateTime HistoryDate
          {
            get { return historyDate_; }
            set { historyDate_ = value; }
        }
        private double urlData_;

        public double UrlData
          {
            get { return urlData_; }
            set { urlData_ = value; }
        }

        public HistoryZeroCalib()
        {
        }

        public HistoryZeroCalib(DateTime time, double url)
        {
            this.historyDate_ = time;
            this.urlData_ = url;
        }
    }
}
