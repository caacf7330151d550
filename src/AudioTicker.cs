/*
 * Base for tickers that are fed download and upload byte counts through NewData and answer by
 * playing a sound resource named "res:" plus a tick id.
 */
using System;

namespace BitMeter2 {
    public abstract class AudioTicker {
        protected TickerDataType tickerDataType;
        protected const int BYTES_PER_K = 1024;

        public AudioTicker(TickerDataType tickerDataType) {
            this.tickerDataType = tickerDataType;
        }

        protected void DoTick(String tickId) {
            Helper.PlaySound("res:" + tickId, false);
        }

        public abstract void NewData(long dlval, long ulval);
      
        public enum TickerDataType {
            DL, UL, Both
        }

    }
}
