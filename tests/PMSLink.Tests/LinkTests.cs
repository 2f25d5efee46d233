/*
 * Runs the link in Fidelio or generic mode between two peers that the tests control, one playing
 * the PMS and one playing GarlaVel. The tests send records from either side and check the exact
 * text that reaches the other side, including the order in which it arrives. In Fidelio mode the
 * PMS must finish Handshake before postings and saved wakeup results go out. Other tests start the
 * link with nobody listening on one port, to check that commands and results are saved to files
 * beside the program and sent once the missing side connects.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using PMSLinkLibrary;
using Xunit;

namespace PMSLink.Tests
{
    /// <summary>
    /// The link between a PMS and GarlaVel, both stood up here on 127.0.0.1.
    /// </summary>
    [Collection("Links")]
    public class LinkTests : PeerTests
    {
        private void StartFidelioLink()
        {
            // The link connects to both peers, so each peer accepts one connection before any
            // record is sent.
            TestEnvironment.StartLink(false, _pms.Port, _garlaVel.Port);
            _pms.Accept();
            _garlaVel.Accept();
        }

        private static int Count(string sText, string sPart)
        {
            // Regex.Escape makes the '|' in record openings count as plain text.
            return Regex.Matches(sText, Regex.Escape(sPart)).Count;
        }

        /// <summary>
        /// The link's LS after its first silence, the PMS's LS, the link's records, the PMS's LA.
        /// </summary>
        internal static void Handshake(FakePeer oPms)
        {
            // Each wait gives up after 10 s, and the LA reply closes the handshake. Other tests
            // call this before they expect postings.
            oPms.WaitFor(STX + "LS|", 10);
            oPms.Send(STX + "LS|DA261214|TI120000|" + ETX);
            oPms.WaitFor(STX + "LA|", 10);
            oPms.Send(STX + "LA|DA261214|TI120005|" + ETX);
        }

        [Fact]
        public void FidelioHandshake()
        {
            StartFidelioLink();
            // Nothing arrives in the first 3 s, and then a single LS must come within 5 s more.
            Thread.Sleep(3000);
            Assert.Equal("", _pms.Received);
            string sReceived = _pms.WaitFor(ETX, 5);
            Assert.Matches("^" + STX + @"LS\|DA\d{6}\|TI\d{6}\|" + ETX + "$", sReceived);

            _pms.Send(STX + "LS|DA261214|TI120000|" + ETX);
            // The LD and the closing LA carry back the DA and TI values of the LS the PMS sent.
            sReceived = _pms.WaitFor(STX + "LA|DA261214|TI120000|" + ETX, 10);
            // Drops the link's first LS, everything up to the first ETX, so only the reply to the
            // PMS's LS is checked.
            string sAfterStart = sReceived.Substring(sReceived.IndexOf(ETX) + 1);
            Assert.StartsWith(STX + "LD|DA261214|TI120000|", sAfterStart);
            // The link describes its records in nine LR records. One of them is checked in full
            // below.
            Assert.Equal(9, Count(sAfterStart, STX + "LR|"));
            Assert.Contains(STX + "LR|RIGI|FLRNG#GSDATIGNGFGLSF|" + ETX, sAfterStart);
            Assert.EndsWith(STX + "LA|DA261214|TI120000|" + ETX, sAfterStart);
        }

        [Fact]
        public void LinkStartComesQuicklyAgainAfterReconnect()
        {
            StartFidelioLink();
            _pms.WaitFor(STX + "LS|", 10);
            _pms.Disconnect();
            _pms.Accept();
            _pms.WaitFor(STX + "LS|", 10);
        }

        [Fact]
        public void FidelioRecordsBecomeGarlaVelCommands()
        {
            StartFidelioLink();
            // GN and GF become "surname first-name", and GL is passed on as the language.
            _pms.Send(STX + "GI|RN101|G#12|GNSmith|GFJohn|GLEA|SFN|DA261214|TI120000|" + ETX);
            _garlaVel.WaitFor("CHECKIN\t101\tSmith John\tEA\r\n");
            // GSY marks a shared guest, so room 102 gets no CHECKIN in the list below.
            _pms.Send(STX + "GI|RN102|G#13|GNRossi|GSY|DA261214|TI120000|" + ETX);
            _pms.Send(STX + "GO|RN101|G#12|DA261214|TI130000|" + ETX);
            _garlaVel.WaitFor("CHECKOUT\t101\r\n");
            _pms.Send(STX + "GC|RN103|G#14|GNBianchi|GFLuca|GLIT|DA261214|TI120000|" + ETX);
            _garlaVel.WaitFor("GUESTCHANGE\t103\tBianchi Luca\tIT\r\n");
            // Each field of one RE record becomes its own ROOMEQUIP or LOCK command. CS0 gives
            // LOCK, and DN, ML and RS fill the third, fourth and fifth fields.
            _pms.Send(STX + "RE|RN103|CS0|DNY|MLY|RS1|" + ETX);
            _garlaVel.WaitFor("ROOMEQUIP\t103\t\t\t\t1\r\n");
            // WR and WC become SETWAKEUP and DELWAKEUP, with the date written as yyyy-MM-dd and
            // the time as HH:mm.
            _pms.Send(STX + "WR|RN103|DA261215|TI073000|" + ETX);
            _garlaVel.WaitFor("SETWAKEUP\t103\t2026-12-15\t07:30\r\n");
            _pms.Send(STX + "WC|RN103|DA261215|TI073000|" + ETX);
            string sCommands = _garlaVel.WaitFor("DELWAKEUP\t103\t2026-12-15\t07:30\r\n");

            Assert.Equal("CHECKIN\t101\tSmith John\tEA\r\n"
                + "CHECKOUT\t101\r\n"
                + "GUESTCHANGE\t103\tBianchi Luca\tIT\r\n"
                + "LOCK\t103\r\n"
                + "ROOMEQUIP\t103\t\tYes\t\t\r\n"
                + "ROOMEQUIP\t103\t\t\tYes\t\r\n"
                + "ROOMEQUIP\t103\t\t\t\t1\r\n"
                + "SETWAKEUP\t103\t2026-12-15\t07:30\r\n"
                + "DELWAKEUP\t103\t2026-12-15\t07:30\r\n", sCommands);

            // A shared guest's name change skips only itself, not the rest of its read.
            _pms.Send(STX + "GI|RN105|GNNeri|DA261214|TI120000|" + ETX
                + STX + "GC|RN105|G#15|GNBlu|GSY|DA261214|TI120000|" + ETX
                + STX + "GO|RN105|DA261214|TI130000|" + ETX);
            // In one read, the shared guest's GC is dropped, but the GO after it still gives
            // CHECKOUT.
            Assert.EndsWith("CHECKIN\t105\tNeri\r\nCHECKOUT\t105\r\n", _garlaVel.WaitFor("CHECKOUT\t105\r\n"));
        }

        [Fact]
        public void RoomChangeMovesGuestWakeupAndLock()
        {
            StartFidelioLink();
            _pms.Send(STX + "GI|RN201|G#21|GNVerdi|GFAnna|GLIT|DA261214|TI120000|" + ETX);
            _pms.Send(STX + "WR|RN201|DA261215|TI070000|" + ETX);
            // CS0 locks room 201, and the move must carry that lock to the new room.
            _pms.Send(STX + "RE|RN201|CS0|" + ETX);
            _garlaVel.WaitFor("LOCK\t201\r\n");

            // RO names the old room. The move cancels the old wakeup and checks the guest out
            // there, then checks in, sets the wakeup and locks the new room, in that order.
            _pms.Send(STX + "GC|RN202|RO201|G#21|DA261214|TI130000|" + ETX);
            string sMoved = _garlaVel.WaitFor("LOCK\t202\r\n");
            Assert.EndsWith("DELWAKEUP\t201\t2026-12-15\t07:00\r\n"
                + "CHECKOUT\t201\r\n"
                + "CHECKIN\t202\tVerdi Anna\tIT\r\n"
                + "SETWAKEUP\t202\t2026-12-15\t07:00\r\n"
                + "LOCK\t202\r\n", sMoved);

            // The lock state recorded for the new room is carried on by a second move.
            _pms.Send(STX + "GC|RN203|RO202|G#21|DA261214|TI140000|" + ETX);
            string sMovedAgain = _garlaVel.WaitFor("SETWAKEUP\t203\t2026-12-15\t07:00\r\n");
            // Gives the LOCK that comes after SETWAKEUP time to arrive before Received is checked.
            Thread.Sleep(500);
            Assert.EndsWith("CHECKIN\t203\tVerdi Anna\tIT\r\n"
                + "SETWAKEUP\t203\t2026-12-15\t07:00\r\n"
                + "LOCK\t203\r\n", _garlaVel.Received);
        }

        [Fact]
        public void StrayByteDoesNotBlockLaterRecords()
        {
            StartFidelioLink();
            // The stray byte comes before the STX. Only the later record's CHECKIN is checked.
            _pms.Send("x" + STX + "GI|RN301|GNNeri|DA261214|TI120000|" + ETX);
            Thread.Sleep(500);
            _pms.Send(STX + "GI|RN302|GNBruni|DA261214|TI120000|" + ETX);
            _garlaVel.WaitFor("CHECKIN\t302\tBruni\r\n");
        }

        [Fact]
        public void GarlaVelStatusAndWakeupResultsReachFidelio()
        {
            StartFidelioLink();
            // An OK after a room status is not a second status.
            _garlaVel.Send("ROOMEQUIP\t103\t\tNo\tYes\t\r\nOK\r\n");
            _garlaVel.Send("ROOMEQUIP\t103\t\tYes\tNo\t3\r\n");
            _garlaVel.Send("WAKEUPRES\t103\t2026-12-15\t07:30\tOK\r\n");
            // The answer text becomes AS: OK gives ASOK and NOANSWER gives ASNR. WA puts the date
            // and time before the room.
            _garlaVel.Send("WAKEUPRES\t104\t2026-12-15\t07:45\tNOANSWER\r\n");
            string sRecords = _pms.WaitFor(STX + "WA|DA261215|TI074500|RN104|ASNR|" + ETX);
            Thread.Sleep(500);
            Assert.Equal(STX + "RE|RN103|DNN|MLY|" + ETX
                + STX + "RE|RN103|DNY|MLN|RS3|" + ETX
                + STX + "WA|DA261215|TI073000|RN103|ASOK|" + ETX
                + STX + "WA|DA261215|TI074500|RN104|ASNR|" + ETX, _pms.Received.Substring(_pms.Received.IndexOf(STX + "RE|")));
        }

        [Fact]
        public void GarlaVelErrorsAnswerWakeupRequests()
        {
            StartFidelioLink();
            // Before any Fidelio record there is nothing to answer, and the link goes on.
            _garlaVel.Send("ERR\r\nROOMEQUIP\t103\t\tYes\tNo\t3\r\n");
            _pms.WaitFor(STX + "RE|RN103|DNY|MLN|RS3|" + ETX);

            _pms.Send(STX + "WR|RN103|DA261215|TI073000|" + ETX);
            _garlaVel.WaitFor("SETWAKEUP\t103\t2026-12-15\t07:30\r\n");
            // An ERR answering SETWAKEUP or DELWAKEUP becomes WA with ASDN for that request's
            // room, date and time.
            _garlaVel.Send("ERR\r\n");
            _pms.WaitFor(STX + "WA|DA261215|TI073000|RN103|ASDN|" + ETX);

            _pms.Send(STX + "WC|RN104|DA261215|TI080000|" + ETX);
            _garlaVel.WaitFor("DELWAKEUP\t104\t2026-12-15\t08:00\r\n");
            _garlaVel.Send("ERR\r\n");
            _pms.WaitFor(STX + "WA|DA261215|TI080000|RN104|ASDN|" + ETX);
        }

        [Fact]
        public void GenericPmsTextPassesThroughUnchanged()
        {
            // Generic mode relays text both ways as it is, OK lines included.
            TestEnvironment.StartLink(true, _pms.Port, _garlaVel.Port);
            _pms.Accept();
            _garlaVel.Accept();
            _pms.Send("CHECKIN\t301\tVerdi Anna\tIT\r\n");
            _garlaVel.WaitFor("CHECKIN\t301\tVerdi Anna\tIT\r\n");

            _garlaVel.Send("OK\r\nDELWAKEUP\t301\t2026-12-15\t07:00\r\nROOMEQUIP\t301\t\tYes\tNo\t3\r\n");
            _pms.WaitFor("ROOMEQUIP\t301\t\tYes\tNo\t3\r\n");
            Assert.Equal("OK\r\nDELWAKEUP\t301\t2026-12-15\t07:00\r\nROOMEQUIP\t301\t\tYes\tNo\t3\r\n", _pms.Received);
        }

        [Fact]
        public void GenericPmsSilenceIsLoggedButNotALineEveryTwoSeconds()
        {
            string sNotice = clsResourcePMSLink.GetString("IDS_LOG_GENERIC_NEEDALIVECHECK");
            // Counts notices that contain the resource text, and gives 0 while no log of that name
            // exists yet.
            Func<int> fNotices = () => EventLog.Exists("Zenvilix") ? ServiceTests.EventLogMessages().Count(m => m.Contains(sNotice)) : 0;
            int iNotices = fNotices();
            TestEnvironment.StartLink(true, _pms.Port, _garlaVel.Port);
            _pms.Accept();
            // Eight seconds of PMS silence must give at least one new notice.
            Assert.True(ServiceTests.WaitFor(() => fNotices() > iNotices, 8), "no notice after 8 s of silence");
            // The closed link ends its alive loop without a notice, and does not reconnect.
            _pms.Dispose();

            // A second link on new peers: a line every 2 s for 8 s keeps the PMS from being
            // silent, so no notice is logged.
            using (FakePeer oPms = new FakePeer())
            using (FakePeer oGarlaVel = new FakePeer())
            {
                TestEnvironment.StartLink(true, oPms.Port, oGarlaVel.Port);
                oPms.Accept();
                iNotices = fNotices();
                for (int i = 0; i < 4; i++)
                {
                    oPms.Send("ROOMEQUIP\t301\t\t\t\t1\r\n");
                    Thread.Sleep(2000);
                }
                Assert.Equal(iNotices, fNotices());
            }
        }

        [Fact]
        public void CommandsSavedWhileGarlaVelIsDownAreSentWhenItConnects()
        {
            // A free port with nobody listening, so the link cannot reach GarlaVel. The CHECKIN is
            // saved in GarlaVelCommandList.xml beside the program.
            int iGarlaVelPort = FakePeer.FreePort();
            TestEnvironment.StartLink(false, _pms.Port, iGarlaVelPort);
            _pms.Accept();
            _pms.Send(STX + "GI|RN401|GNGialli|DA261214|TI120000|" + ETX);
            Thread.Sleep(1000);
            Assert.Contains("CHECKIN\t401\tGialli", File.ReadAllText(TestEnvironment.BesideProgram("GarlaVelCommandList.xml")));

            // The link tries again every 30 s.
            using (FakePeer oGarlaVel = new FakePeer(iGarlaVelPort))
            {
                // Accept waits up to 40 s, which covers the 30 s retry.
                oGarlaVel.Accept(40);
                oGarlaVel.WaitFor("CHECKIN\t401\tGialli\r\n");
            }
        }

        [Fact]
        public void WakeupResultSavedWhilePmsIsDownReachesItWhenItReconnects()
        {
            // With the PMS unreachable, the wakeup result is saved as a WA record in
            // WakeUpResultList.xml.
            int iPmsPort = FakePeer.FreePort();
            TestEnvironment.StartLink(false, iPmsPort, _garlaVel.Port);
            _garlaVel.Accept();
            _garlaVel.Send("WAKEUPRES\t105\t2026-12-15\t06:30\tOK\r\n");
            Thread.Sleep(1000);
            Assert.Contains("WA|DA261215|TI063000|RN105|ASOK|", File.ReadAllText(TestEnvironment.BesideProgram("WakeUpResultList.xml")));

            // The link tries again every 30 s; the saved result goes out once the handshake is done.
            using (FakePeer oPms = new FakePeer(iPmsPort))
            {
                oPms.Accept(40);
                Handshake(oPms);
                // The saved result is sent only after the handshake, within 5 s of it.
                oPms.WaitFor(STX + "WA|DA261215|TI063000|RN105|ASOK|" + ETX, 5);
            }
        }

        [Fact]
        public void GenericWakeupResultSavedWhilePmsIsDownReachesItWhenItReconnects()
        {
            int iPmsPort = FakePeer.FreePort();
            // In generic mode the saved result goes out as the WAKEUPRES line GarlaVel sent, with
            // no handshake first.
            TestEnvironment.StartLink(true, iPmsPort, _garlaVel.Port);
            _garlaVel.Accept();
            _garlaVel.Send("WAKEUPRES\t106\t2026-12-15\t06:45\tOK\r\n");
            Thread.Sleep(1000);

            using (FakePeer oPms = new FakePeer(iPmsPort))
            {
                oPms.Accept(40);
                oPms.WaitFor("WAKEUPRES\t106\t2026-12-15\t06:45\tOK\r\n", 5);
            }
        }
    }
}
