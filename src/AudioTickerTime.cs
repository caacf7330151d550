/*
 * Sums the selected direction's bytes over a fixed number of NewData calls. It then plays the low,
 * medium or high sound, depending on where that sum falls between two thresholds given in
 * kilobytes. After playing, it starts a new window.
 */
using System;

namespace BitMeter2 {
    public class AudioTickerTime : AudioTicker {

        private String audioTickTimeIdLow;
        private String audioTickTimeIdMedium;
        private String audioTickTimeIdHigh;
        private long audioTickMedValue;
        private long audioTickHiValue;
        private long currentTotal;
        private int tickInterval;
        private int currentInterval;

        public AudioTickerTime(TickerDataType tickerDataType, int tickInterval, long audioTickMedValue, long audioTickHiValue, 
                      String audioTickTimeIdLow, String audioTickTimeIdMedium, String audioTickTimeIdHigh) : base(tickerDataType) {
            this.tickInterval = tickInterval;
            // Thresholds are stored in bytes so they compare directly with the byte counts; for
            // example 5 becomes 5120.
            this.audioTickMedValue = audioTickMedValue * BYTES_PER_K;
            this.audioTickHiValue = audioTickHiValue * BYTES_PER_K;
            this.audioTickTimeIdLow = audioTickTimeIdLow;
            this.audioTickTimeIdMedium = audioTickTimeIdMedium;
            this.audioTickTimeIdHigh = audioTickTimeIdHigh;
        }


        public override void NewData(long dlval, long ulval) {
            if (tickerDataType == TickerDataType.DL) {
                currentTotal += dlval;
            } else if (tickerDataType == TickerDataType.UL) {
                currentTotal += ulval;
            } else if (tickerDataType == TickerDataType.Both) {
                currentTotal += (dlval + ulval);
            }

            // Counts calls, not elapsed time; with tickInterval 3 a sound plays on every third
            // call, and tickInterval must be nonzero for the modulo.
            if ((++currentInterval) % tickInterval == 0) {
                String idToPlay;
                    
                // With thresholds of 5120 and 20480 bytes, a window total of 8000 picks the medium
                // id, and 20480 or more picks high.
                if (currentTotal < audioTickMedValue) {
                    idToPlay = audioTickTimeIdLow;
                }
                else if (currentTotal < audioTickHiValue) {
                    idToPlay = audioTickTimeIdMedium;
                }
                else {
                    idToPlay = audioTickTimeIdHigh;
                }

                this.DoTick(idToPlay);

                // Both counters restart, so each window is judged only on its own bytes.
                currentTotal = 0;
                currentInterval = 0;
            }
        }
    }
}
