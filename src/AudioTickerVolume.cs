/*
 * Adds the selected direction's bytes on each NewData call and plays one sound whenever the
 * running total reaches a target given in kilobytes.
 */
using System;

namespace BitMeter2 {
    public class AudioTickerVolume : AudioTicker {
        
        private long targetVolume;
        private long currentVolume;
        private String audioTickVolumeId;

        public AudioTickerVolume(long targetVolume, TickerDataType tickerDataType, String audioTickVolumeId) : base(tickerDataType) {
            this.targetVolume = targetVolume * BYTES_PER_K;
            this.audioTickVolumeId = audioTickVolumeId;
        }

        public override void NewData(long dlval, long ulval) {
            if (tickerDataType == TickerDataType.DL) {
                currentVolume += dlval;
            }
            else if (tickerDataType == TickerDataType.UL) {
                currentVolume += ulval;
            }
            else if (tickerDataType == TickerDataType.Both) {
                currentVolume += (dlval + ulval);
            }


            // The reset drops any surplus, so a target of 102400 bytes and a single 300000-byte
            // sample give one tick, not two.
            if (currentVolume >= targetVolume) {
                this.DoTick(audioTickVolumeId);
                currentVolume = 0;
            }
        }
    }
}
