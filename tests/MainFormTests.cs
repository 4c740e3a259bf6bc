/*
 * Tests that MainForm.LoadLog turns a log file into one text block in the form's text box. A
 * second load must replace the first text rather than add to it. The log is a temporary file that
 * is written, loaded and then deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace telroNo.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void LoadLogShowsEveryEntryDecoded()
        {
            string log = Path.GetTempFileName();
            File.WriteAllLines(log, new[]
            {
                "2021-12-16 20:15:01.000 :GLS#",
                "2021-12-16 20:15:01.050 +0432000048600000210531",
                "2021-12-16 20:15:05.000 :ST1#",
                "2021-12-16 20:15:05.050 1",
                "2021-12-16 20:15:07.000 :mn#",
                "2021-12-16 20:15:08.000 :qR#",
                "2021-12-16 20:15:08.050 1,0",
                "2021-12-16 20:15:10.000 Help: mount connected",
                "2021-12-16 20:15:11.000 :XYZ#",
                "2021-12-16 20:15:12.000 :GAL#",
            });

            using (MainForm form = new MainForm())
            {
                form.LoadLog(log);
                // logTextBox is the only TextBox among the form's controls, because the menu strip
                // is not one.
                string text = form.Controls.OfType<TextBox>().Single().Text;

                // A decoded entry is shown as "time command: description". Argument and reply
                // fields follow on "---------->" lines. Lines that match no known command, such as
                // the Help line and ":XYZ#", are shown as they are, followed by ": ". The final
                // empty string comes from the line break that AppendLine adds after the last
                // entry.
                Assert.Equal(string.Join(Environment.NewLine, new[]
                {
                    "2021-12-16 20:15:01.000 GLS: Get lat, lon, time status",
                    "----------> Response data: {Longitude: 12d 00m 0.0s} {Latitude: 45d 00m 0.0s} {GPS: ok} {Status: tracking (no PEC)} {Tracking Rate: sidereal} {Slewing Rate: 64x} {Time Source: GPS} {Hemisphere: N} ",
                    "2021-12-16 20:15:05.000 ST1: Set tracking state",
                    "----------> Command data: {Tracking state: on} ",
                    "----------> Response data: {Reply: 1} ",
                    "2021-12-16 20:15:07.000 mn: Move mount",
                    "----------> Command data: {Direction: Dec -} ",
                    "2021-12-16 20:15:08.000 qR: Stop mount move",
                    "----------> Command data: {Direction: RA} ",
                    "----------> Response data: {Reply: 1} ",
                    "2021-12-16 20:15:10.000 Help: mount connected: ",
                    "2021-12-16 20:15:11.000 :XYZ#: ",
                    "2021-12-16 20:15:12.000 GAL: Get altitude limit",
                    "",
                }), text);

                // Opening another log replaces the text.
                File.WriteAllLines(log, new[] { "2021-12-16 20:16:00.000 :RAS#" });
                form.LoadLog(log);
                // Only the newly loaded entry remains in the text box.
                Assert.Equal("2021-12-16 20:16:00.000 :RAS#: " + Environment.NewLine, form.Controls.OfType<TextBox>().Single().Text);
            }
            File.Delete(log);
        }
    }
}
