/*
 * Checks DataHistory, which keeps download and upload amounts in second, minute, hour and day
 * buffers with the newest value at index 0. FedHistory resets the history and feeds it three
 * one-second samples that cross a minute, hour and day boundary. The tests then check the
 * roll-over, winding on after a gap, a single DataBuffer wound past its length, and saving and
 * reading back the history file.
 */
using System;
using System.IO;
using Xunit;

namespace BitMeter2.Tests
{
    public class HistoryTests
    {
        /// <summary>
        /// Reads TestEnv.DataDir before any test in the class runs, so its setup comes first.
        /// </summary>
        static HistoryTests() { Assert.NotNull(TestEnv.DataDir); }

        // Two days ahead, two seconds before midnight: the third tick starts a new minute, hour
        // and day.
        private static readonly DateTime T0 = DateTime.Today.AddDays(3).AddSeconds(-2);

        private static DataHistory FedHistory()
        {
            DataHistory history = DataHistory.getHistory();
            // Reset clears whatever earlier tests fed into the object that getHistory returns.
            history.Reset();
            history.NewData(100, 10, T0);
            history.NewData(200, 20, T0.AddSeconds(1));
            history.NewData(300, 30, T0.AddSeconds(2));
            return history;
        }

        [Fact]
        public void EachBufferRollsOverAtItsOwnBoundary()
        {
            DataHistory h = FedHistory();
            // The three samples 100, 200 and 300 sit in the second buffer, newest first.
            Assert.Equal(new long[] { 300, 200, 100 }, new[] { h.DLSecondBuffer[0], h.DLSecondBuffer[1], h.DLSecondBuffer[2] });
            // The first two samples share the old minute, so index 1 holds 100 + 200 = 300 and the
            // third sample opens a new minute at index 0. The hour and day buffers roll in the
            // same way.
            Assert.Equal(new long[] { 300, 300 }, new[] { h.DLMinuteBuffer[0], h.DLMinuteBuffer[1] });
            Assert.Equal(new long[] { 300, 300 }, new[] { h.DLHourBuffer[0], h.DLHourBuffer[1] });
            Assert.Equal(new long[] { 300, 300 }, new[] { h.DLDayBuffer[0], h.DLDayBuffer[1] });
            // Upload rolls the same way: 10 + 20 = 30 in the old day and 30 in the new one.
            Assert.Equal(new long[] { 30, 30 }, new[] { h.ULDayBuffer[0], h.ULDayBuffer[1] });
        }

        [Fact]
        public void WindingOnAfterAGapMovesEachBufferByTheTimeMissed()
        {
            DataHistory h = FedHistory();
            // From T0 + 2 s, a gap of 3 h 5 min moves the hour buffer on by 3 and the minute
            // buffer by 3 × 60 + 5 = 185, which is where the current 300 is expected.
            h.WindOn(T0.AddSeconds(2).AddHours(3).AddMinutes(5));
            Assert.Equal(300, h.DLHourBuffer[3]);
            Assert.Equal(0, h.DLHourBuffer[0]);
            Assert.Equal(300, h.DLMinuteBuffer[185]);
            Assert.Equal(0, h.DLSecondBuffer.MaxValue);     // more than the buffer's length passed
            Assert.Equal(300, h.DLDayBuffer[0]);            // still the same day
            h.WindOn(T0);                                   // a clock set back changes nothing
            Assert.Equal(300, h.DLHourBuffer[3]);
        }

        [Fact]
        public void WindingBackWithAnAmountPastTheBufferClearsIt()
        {
            DataBuffer buffer = new DataBuffer(5);
            buffer.add(9);
            // As the test name states, the 5-slot buffer is wound by an amount past its length,
            // and afterwards MaxValue and the span total must both be 0.
            buffer.WindOn(-7, 50);
            Assert.Equal(0, buffer.MaxValue);
            Assert.Equal(0, buffer.getTotalForSpan(4));
        }

        [Fact]
        public void SavedHistoryIsReadBackWithItsCounters()
        {
            DataHistory h = FedHistory();
            h.SecondsSinceLastHistorySave = 42;
            DataHistory.SaveHistory();
            // SaveHistory resets the counter of seconds since the last save to 0.
            Assert.Equal(0, h.SecondsSinceLastHistorySave);
            Assert.True(File.Exists(Helper.HistoryFile));
            // This sample comes after the save, so it must not appear in the history read back
            // from the file.
            h.NewData(5000, 5000, T0.AddSeconds(3));

            // getHistory(true) gives a new object read from the file rather than the current one.
            DataHistory loaded = DataHistory.getHistory(true);
            Assert.NotSame(h, loaded);
            Assert.Equal(300, loaded.DLDayBuffer[0]);
            Assert.Equal(300, loaded.DLDayBuffer[1]);
            Assert.Equal(30, loaded.ULSecondBuffer[0]);
            Assert.Equal(h.CreationDate, loaded.CreationDate);
        }
    }
}
