/*
 * Tests that LogEntry splits a small in-memory log into entries and decodes command names, their
 * arguments and their replies. Each test builds its log through Read, which drives ReadLogEntry
 * the same way MainForm.LoadLog does, and then checks the decoded fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace telroNo.Tests
{
    public class LogEntryTests
    {
        private static List<LogEntry> Read(params string[] lines)
        {
            var entries = new List<LogEntry>();
            // Lines are joined with "\n" and one more newline is added, so the last line is
            // complete just like the earlier ones.
            byte[] bytes = Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n");
            using (var reader = new StreamReader(new MemoryStream(bytes)))
            {
                var entry = new LogEntry();
                // ReadLogEntry fills the entry it is called on and returns false once no entry is
                // left. A new LogEntry is made after each success, so every item in the list is a
                // separate object.
                while (entry.ReadLogEntry(reader))
                {
                    entries.Add(entry);
                    entry = new LogEntry();
                }
            }
            return entries;
        }

        [Fact]
        public void ExactNamesAreMatchedBeforeTheirPrefixGroups()
        {
            List<LogEntry> entries = Read(
                "2021-12-16 20:15:01.000 :SGF1#",
                "2021-12-16 20:15:01.050 1",
                "2021-12-16 20:15:02.000 :SRA010800000#",
                "2021-12-16 20:15:02.050 1");

            // Four lines give two entries, because each reply line joins the command line before
            // it.
            Assert.Equal(2, entries.Count);
            Assert.Equal("Set RA auto-guiding filter status", entries[0].CommandDescription);
            Assert.Equal("filtered", entries[0].CommandArgs[0].Value);
            Assert.Equal("Set commanded RA", entries[1].CommandDescription);
            Assert.Equal("2", entries[1].CommandArgs[0].Value);
        }

        [Fact]
        public void CommandsWithoutReplyLeaveTheNextLineForTheNextEntry()
        {
            List<LogEntry> entries = Read(
                "2021-12-16 20:15:01.000 :mn#",
                "2021-12-16 20:15:02.000 :ZS00080#",
                "2021-12-16 20:15:03.000 :RAS#",
                "2021-12-16 20:15:04.000 :Q#",
                "2021-12-16 20:15:04.050 1");

            // ":mn#", ":ZS00080#" and ":RAS#" have no reply line, yet each next timestamped line
            // still starts its own entry. The expected commands show that ":RAS#" keeps its colon
            // and hash, while the others are shown without them.
            Assert.Equal(new[] { "mn", "ZS00080", ":RAS#", "Q" }, entries.ConvertAll(e => e.Command));
            Assert.Equal("00080", entries[1].CommandArgs[1].Value);
            // The only reply, "1", belongs to the last command, Q.
            Assert.Equal("1", entries[3].Responses[0].Value);
        }

        [Fact]
        public void AnglesAndTimesAreShownInTheirUnits()
        {
            List<LogEntry> entries = Read(
                "2021-12-16 20:15:01.000 :GEP#",
                "2021-12-16 20:15:01.050 -0450000000540000011",
                "2021-12-16 20:15:02.000 :GLS#",
                "2021-12-16 20:15:02.050 +0432000016200000210530",
                "2021-12-16 20:15:03.000 :GUT#",
                "2021-12-16 20:15:03.050 +06000000043200000",
                "2021-12-16 20:15:04.000 :GEP#",
                "2021-12-16 20:15:04.050 -0018000000540000011");

            Assert.Equal("-12d 30m 0.0s", entries[0].Dec.ToString());
            Assert.Equal("01h 00m 0.0s", entries[0].RA.ToString());
            Assert.Equal("-45d 00m 0.0s", entries[1].Lat.ToString());
            Assert.Equal("2000-01-02 00:00:00.000", entries[2].Utc.ToString());
            // The minus sign is kept even when the degree part is zero.
            Assert.Equal("-00d 30m 0.0s", entries[3].Dec.ToString());
        }

        [Fact]
        public void PecStatesAreReadFromTheFlagDigit()
        {
            List<LogEntry> entries = Read(
                "2021-12-16 20:15:05.000 :SPR1#",
                "2021-12-16 20:15:05.050 1",
                "2021-12-16 20:15:06.000 :SPP0#",
                "2021-12-16 20:15:06.050 1");

            // The digit after SPR and SPP sets the state that is shown.
            Assert.Equal("start", entries[0].CommandArgs[0].Value);
            Assert.Equal("disabled", entries[1].CommandArgs[0].Value);
        }
    }
}
