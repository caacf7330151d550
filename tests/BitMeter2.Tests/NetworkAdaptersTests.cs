/*
 * Tests NetworkAdapters: how getTotals turns successive counter readings into download and upload
 * amounts, and how MIB_IFTABLE unpacks a raw interface table. WriteCounters writes a file in the
 * /proc/net/dev layout, with one loopback line and one testnet0 line, and points
 * BITMETER_PROC_NET_DEV at it, so each getTotals call reads the counters just written. The second
 * test builds the table bytes by hand and checks the second row's fields after Deserialize.
 */
using System;
using System.IO;
using System.Text;
using NetAdapters;
using Xunit;

namespace BitMeter2.Tests
{
    public class NetworkAdaptersTests
    {
        /// <summary>
        /// Reads TestEnv.DataDir before any test in the class runs; WriteCounters writes its file
        /// there.
        /// </summary>
        static NetworkAdaptersTests() { Assert.NotNull(TestEnv.DataDir); }

        /// <summary>
        /// Writes a /proc/net/dev-format file for the iphlpapi stand-in with the given byte
        /// counters for the loopback device and a test interface.
        /// </summary>
        public static void WriteCounters(long loRx, long loTx, long rx, long tx)
        {
            string file = Path.Combine(TestEnv.DataDir, "net_dev");
            File.WriteAllText(file,
                "Inter-|   Receive                                                |  Transmit\n" +
                " face |bytes    packets errs drop fifo frame compressed multicast|bytes    packets errs drop fifo colls carrier compressed\n" +
                "    lo: " + loRx + " 1 0 0 0 0 0 0 " + loTx + " 1 0 0 0 0 0 0\n" +
                "testnet0: " + rx + " 1 0 0 0 0 0 0 " + tx + " 1 0 0 0 0 0 0\n");
            Environment.SetEnvironmentVariable("BITMETER_PROC_NET_DEV", file);
        }

        [Fact]
        public void TotalsCountOnlyWatchedAdaptersAndTreatACounterDropAsNoTraffic()
        {
            NetworkAdapters adapters = NetworkAdapters.getNetworkAdapters();
            // The loopback is put on the ignore list so that only testnet0 is counted.
            adapters.IgnoreList = AppSettings.getListFromString(AppSettings.LOOPBACK);
            WriteCounters(5000, 5000, 4294967000, 1000);
            // This first reading only sets the starting counters; what it returns is not checked.
            adapters.getTotals();

            WriteCounters(9000, 9000, 4294967200, 1500);
            NetworkAdapters.Totals totals = adapters.getTotals();
            // testnet0 rose by 4294967200 - 4294967000 = 200 down and by 1500 - 1000 = 500 up,
            // while lo's rise of 4000 each way is left out.
            Assert.Equal(200, totals.DL);       // the loopback's 4000 is ignored
            Assert.Equal(500, totals.UL);

            WriteCounters(9000, 9000, 100, 1600);   // the 32-bit counter wrapped
            totals = adapters.getTotals();
            // The download counter fell from 4294967200 to 100, and the test expects 0 rather than
            // a negative or wrapped-round amount; upload rises by 100 as usual.
            Assert.Equal(0, totals.DL);
            Assert.Equal(100, totals.UL);

            // Once testnet0 is ignored, a rise from 100 to 600 adds nothing to the download. The
            // ignore is cleared again so that later calls count the adapter.
            adapters.setIgnoreStatus("testnet0 network adapter", true);
            WriteCounters(9000, 9000, 600, 1700);
            Assert.Equal(0, adapters.getTotals().DL);
            adapters.setIgnoreStatus("testnet0 network adapter", false);
        }

        [Fact]
        public void CustomMarshalerUnpacksTheInterfaceTable()
        {
            // ROW is the byte size of one table row. The buffer is a 4-byte row count of 2
            // followed by two rows, and the first row is left as zeros.
            const int ROW = 860;
            byte[] raw = new byte[4 + 2 * ROW];
            BitConverter.GetBytes(2).CopyTo(raw, 0);
            int row = 4 + ROW;  // the second row
            // The interface name is written as UTF-16 at the start of the row; the other fields go
            // at the offsets named beside them.
            Encoding.Unicode.GetBytes("eth9").CopyTo(raw, row);
            BitConverter.GetBytes(7u).CopyTo(raw, row + 512);            // dwIndex
            BitConverter.GetBytes(6u).CopyTo(raw, row + 516);            // dwType
            BitConverter.GetBytes(6u).CopyTo(raw, row + 528);            // dwPhysAddrLen
            new byte[] { 1, 2, 3, 4, 5, 0xAB }.CopyTo(raw, row + 532);   // bPhysAddr
            BitConverter.GetBytes(5u).CopyTo(raw, row + 544);            // dwOperStatus
            BitConverter.GetBytes(1234u).CopyTo(raw, row + 552);         // dwInOctets
            BitConverter.GetBytes(4000000000u).CopyTo(raw, row + 576);   // dwOutOctets
            BitConverter.GetBytes(5u).CopyTo(raw, row + 600);            // dwDescrLen
            Encoding.ASCII.GetBytes("abcd").CopyTo(raw, row + 604);      // bDescr

            NetworkAdapters.MIB_IFTABLE table = new NetworkAdapters.MIB_IFTABLE(raw.Length);
            raw.CopyTo(table.ByteArray, 0);
            table.Deserialize();

            Assert.Equal(2, table.Table.Length);
            NetworkAdapters.MIB_IFROW r = table.Table[1];
            Assert.Equal("eth9", r.wszName);
            Assert.Equal(7u, r.dwIndex);
            Assert.Equal(6u, r.dwType);
            // bPhysAddr comes back as eight bytes: the six written, then two zero bytes.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 0xAB, 0, 0 }, r.bPhysAddr);
            Assert.Equal(5u, r.dwOperStatus);
            Assert.Equal(1234u, r.dwInOctets);
            Assert.Equal(4000000000u, r.dwOutOctets);
            Assert.Equal("abcd", Encoding.ASCII.GetString(r.bDescr, 0, 4));
            // The zeroed first row reads back with an empty name.
            Assert.Equal("", table.Table[0].wszName);
        }
    }
}
