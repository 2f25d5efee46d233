/*
 * Builds a SQLite call table in a new database file for each test, from the CREATE statements of
 * Chiamate.sql, and loads four calls into it. Each test then starts the link on that file or on an
 * ODBC data source and checks what the PMS peer receives. The constructor sets MaxIpkid and
 * pSharp, so the tests can trace which call ids are picked up and which posting numbers they get.
 * In Fidelio mode the tests run LinkTests.Handshake before any posting comes, then answer each PS
 * with a PA before the next one is expected. AddCall can also run in the middle of a test to add a
 * later call.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using PMSLinkLibrary;
using Xunit;

namespace PMSLink.Tests
{
    /// <summary>
    /// Calls in a stand-in call database become postings for the PMS.
    /// </summary>
    [Collection("Links")]
    public class CallPostingTests : PeerTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the GUID gives every test its own database
        /// file and no calls are shared between tests.
        /// </summary>
        private string _database = Path.Combine(TestEnvironment.OutputDir, "calls-" + Guid.NewGuid().ToString("N") + ".db");

        public CallPostingTests()
        {
            // Calls with an id up to 10 count as already read: call 9 below is never posted, and
            // the tests expect 13 here once the table is read. pSharp is the last posting number
            // used, so the first posting carries P#0042.
            PMSLink_Settings.MaxIpkid = 10;
            PMSLink_Settings.pSharp = 41;
            // Splitting on ';' gives one piece for each statement. Only pieces containing CREATE
            // run, so any other statements in the script, and the empty piece after the last ';',
            // are skipped.
            foreach (string sStatement in File.ReadAllText(Path.Combine(TestEnvironment.OutputDir, "Chiamate.sql")).Split(';'))
            {
                if (sStatement.Contains("CREATE"))
                {
                    Execute(sStatement);
                }
            }
            // Call 9 is at or below MaxIpkid, call 11 is outgoing, call 12 is incoming ("I") and
            // call 13 has the Cellulari destination, so each call tests a different rule.
            AddCall(9, "O", "200", "0611111111", "09:00:00", "00:01:00", 0.5, "Locali");
            AddCall(11, "O", "201", "0612345678", "10:15:00", "00:02:15", 1.25, "Nazionali");
            AddCall(12, "I", "201", "0298765432", "10:20:00", "00:05:00", 0, "Nazionali");
            AddCall(13, "O", "202", "3351234567", "10:30:05", "00:00:40", 0.8, "Cellulari");
        }

        private void Execute(string sSql)
        {
            // Each statement opens and closes its own connection, so AddCall can run at any time,
            // even while the link has the file open.
            using (OdbcConnection oConnection = new OdbcConnection("Driver=SQLite3;Database=" + _database))
            {
                oConnection.Open();
                OdbcCommand oCommand = oConnection.CreateCommand();
                oCommand.CommandText = sSql;
                oCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The start time and duration are written with a 1899-12-30 date part, and the call's real
        /// date goes in a column of its own. The expected postings show TI taken from sTime and DA
        /// from that date column. Culture-invariant formatting keeps the cost's decimal point a
        /// dot, so 1.25 stays 1.25 on any machine.
        /// </summary>
        private void AddCall(long lId, string sType, string sExtension, string sNumber, string sTime, string sDuration, double dCost, string sDestination)
        {
            Execute(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "INSERT INTO Chiamate VALUES ({0}, '{1}', '{2}', '{3}', '1899-12-30 {4}', '2026-12-14 00:00:00', '1899-12-30 {5}', {6}, '{7}', '1899-12-30 00:00:12', 'Site1', 'L1', '1', 2, 0)",
                lId, sType, sExtension, sNumber, sTime, sDuration, dCost, sDestination));
        }

        private static int CountPostings(string sText)
        {
            // Counts only PS records, by their STX + "PS|" opening, with the pipe escaped for the
            // regex.
            return Regex.Matches(sText, STX + @"PS\|").Count;
        }

        [Fact]
        public void OutgoingCallsArePostedOneAtATime()
        {
            // The first argument false starts Fidelio mode. Compared with the SQL Server test, the
            // fourth argument false gives PTC postings that carry the call's cost.
            TestEnvironment.StartLink(false, _pms.Port, _garlaVel.Port, false, _database);
            _pms.Accept();
            LinkTests.Handshake(_pms);

            // Nothing is posted before the first poll, 10 s after LinkAlive.
            _pms.WaitFor(STX + "PS|", 20);
            // 1.5 s after the first PS there is still only one posting, because the link waits for
            // that posting's PA before it sends the next one.
            Thread.Sleep(1500);
            Assert.Equal(1, CountPostings(_pms.Received));
            // Call 9 is skipped because it is at or below MaxIpkid. TA125 is the cost 1.25 in
            // hundredths, DU000215 is the duration 00:02:15, and P#0042 is pSharp + 1.
            Assert.EndsWith(STX + "PS|DA261214|TI101500|DD0612345678|PTC|RN201|TA125|P#0042|CTNazionali|PCN|DU000215|" + ETX, _pms.Received);

            _pms.Send(STX + "PA|RN201|P#0042|ASOK|DA261214|TI101600|" + ETX);
            // The incoming call 12 is never posted, so call 13 comes next. Its Cellulari
            // destination becomes CTMobile with PCM, and TA80 is the cost 0.8 in hundredths.
            _pms.WaitFor(STX + "PS|DA261214|TI103005|DD3351234567|PTC|RN202|TA80|P#0043|CTMobile|PCM|DU000040|" + ETX);
            _pms.Send(STX + "PA|RN202|P#0043|ASOK|DA261214|TI103100|" + ETX);
            Thread.Sleep(1000);
            // MaxIpkid is now the highest id read, 13, which includes the incoming call 12. pSharp
            // is 41 plus the two postings.
            Assert.Equal(13, PMSLink_Settings.MaxIpkid);
            Assert.Equal(43, PMSLink_Settings.pSharp);

            // A later call is posted on a later poll, and the earlier ones are not posted again.
            AddCall(14, "O", "203", "021234", "11:00:00", "00:10:00", 2.5, "Locali");
            // Call 14 has an id above 13, so a later poll picks it up; the 20 s wait covers the
            // poll interval.
            _pms.WaitFor(STX + "PS|DA261214|TI110000|DD021234|PTC|RN203|TA250|P#0044|CTLocali|PCL|DU001000|" + ETX, 20);
            // Three postings in all: calls 11 and 13 were not sent a second time.
            Assert.Equal(3, CountPostings(_pms.Received));
            _pms.Send(STX + "PA|RN203|P#0044|ASOK|DA261214|TI110100|" + ETX);
            Thread.Sleep(500);
        }

        [Fact]
        public void SqlServerDataSourceAndFidelioOwnCallCharge()
        {
            // The calls in the ODBC data source that the SQL Server settings name.
            File.Copy(_database, TestEnvironment.DataSourceDatabase, true);

            // No database path is given, only the data source name. The fourth argument true gives
            // PTT postings with TA0 instead of PTC with the cost.
            TestEnvironment.StartLink(false, _pms.Port, _garlaVel.Port, true, null, "PMSLinkCalls");
            _pms.Accept();
            LinkTests.Handshake(_pms);
            _pms.WaitFor(STX + "PS|DA261214|TI101500|DD0612345678|PTT|RN201|TA0|P#0042|CTNazionali|PCN|DU000215|" + ETX, 20);
            _pms.Send(STX + "PA|RN201|P#0042|ASOK|DA261214|TI101600|" + ETX);
            // Waits only on the opening fields up to the posting number.
            _pms.WaitFor(STX + "PS|DA261214|TI103005|DD3351234567|PTT|RN202|TA0|P#0043|");
            _pms.Send(STX + "PA|RN202|P#0043|ASOK|DA261214|TI103100|" + ETX);
            Thread.Sleep(500);
        }

        [Fact]
        public void SqlServerConnectionErrorIsLoggedWithoutThePassword()
        {
            // Matches only on the message text before the first '(', so the rest of the logged
            // line can hold whatever follows it.
            string sError = clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_CONNECTIONERROR").Split('(')[0];
            PMSLinkEventLog.ClearLog();
            // The data source name matches no data source, so the connection fails and the error
            // is logged.
            TestEnvironment.StartLink(false, _pms.Port, _garlaVel.Port, false, null, "NoSuchDataSource");
            _pms.Accept();
            LinkTests.Handshake(_pms);
            Assert.True(ServiceTests.WaitFor(() => ServiceTests.EventLogMessages().Any(m => m.Contains(sError)), 20), "no connection error logged");
            string sLogged = ServiceTests.EventLogMessages().First(m => m.Contains(sError));
            Assert.Contains("NoSuchDataSource", sLogged);
            // The logged error names the data source but does not contain the password that the
            // settings hold.
            Assert.DoesNotContain("secret", sLogged);
        }

        [Fact]
        public void GenericModeSendsCallRecords()
        {
            // Generic mode needs no handshake, so call records start as soon as the PMS peer is
            // connected.
            TestEnvironment.StartLink(true, _pms.Port, _garlaVel.Port, false, _database);
            _pms.Accept();
            // Waits for the last record, call 202, then sleeps 1 s so that any extra record would
            // show up in Received.
            string sReceived = _pms.WaitFor("CALLRECORD\tO\t202\t", 20);
            Thread.Sleep(1000);
            // Generic mode also sends the incoming call 12 but still skips call 9. Each record
            // joins the date column with the start time, gives the cost with four decimals and
            // turns the destination into a single letter (Nazionali into N, Cellulari into C).
            Assert.Equal("CALLRECORD\tO\t201\t2026-12-14 10:15:00\t0612345678\t00:02:15\t1.2500\tN\t00:12\tSite1\tL1\tA\t2\tNo\r\n"
                + "CALLRECORD\tI\t201\t2026-12-14 10:20:00\t0298765432\t00:05:00\t0.0000\tN\t00:12\tSite1\tL1\tA\t2\tNo\r\n"
                + "CALLRECORD\tO\t202\t2026-12-14 10:30:05\t3351234567\t00:00:40\t0.8000\tC\t00:12\tSite1\tL1\tA\t2\tNo\r\n", _pms.Received);
            Assert.Equal(13, PMSLink_Settings.MaxIpkid);
        }
    }
}
