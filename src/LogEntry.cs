/*
 * Turns a text log of serial commands sent to a telescope mount, and the mount's replies, into
 * readable entries. Each call to ReadLogEntry reads one command line and, for most commands, the
 * reply line after it. It picks a handler by exact command text first, then by a three-character
 * prefix, then by a two-character prefix. The handler fills Command, CommandDescription,
 * CommandArgs and Responses, and some typed or string properties, from fixed character positions.
 * ToString then shows the result as one to three lines of text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace telroNo
{
    internal class LogEntry
    {
        /// <summary>
        /// Typed positions filled only by the handlers that decode them (for example GLS, SLO and
        /// SLA for Lon and Lat, GEP for RA and Dec, GAC for Alt and Az). On any other entry they
        /// stay null.
        /// </summary>
        public Latitude Lat { get; set; }
        public Longitude Lon { get; set; }
        public Azimuth Az { get; set; }
        public Altitude Alt { get; set; }
        public RightAscension RA { get; set; }
        public Declination Dec { get; set; }

        /// <summary>
        /// Decoded state labels. They are null until a handler sets them, and each one is set only
        /// by the commands that carry that field.
        /// </summary>
        public string SideOfPier { get; set; }
        public string CwState { get; set; }
        public string Status { get; set; }
        public string GPS { get; set; }
        public string TrackingRate { get; set; }
        public string SlewRate { get; set; }
        public string TimeSource { get; set; }
        public string Hemisphere { get; set; }
        public string DstStatus { get; set; }
        public string UtcOffset { get; set; }

        /// <summary>
        /// Set by GUT and SUT only, and only when the 13-character time field parses as a double.
        /// </summary>
        public UTC Utc { get; set; }

        /// <summary>
        /// Keeps the DateTime.Now value from the constructor when the log line's timestamp does not
        /// parse.
        /// </summary>
        public DateTime CommandDateTime { get; set; }
        public string Command { get; set; }
        public string CommandDescription { get; set; }
        /// <summary>
        /// Command-side parameters as label/value pairs, in the order the handler adds them;
        /// ToString prints them in that order.
        /// </summary>
        public List<KeyValuePair<string, string>> CommandArgs { get; set; }

        public DateTime ResponseDateTime { get; set; }
        /// <summary>
        /// Raw reply text after its timestamp; ReadResponse sets it, and it stays empty for
        /// commands that read no reply line.
        /// </summary>
        public string Response { get; set; }
        /// <summary>
        /// Decoded reply fields as label/value pairs; most setter handlers add a single "Reply"
        /// pair holding the first reply character.
        /// </summary>
        public List<KeyValuePair<string, string>> Responses { get; set; }

        /// <summary>
        /// Gives both collections and all strings used by ToString a non-null start, so ToString
        /// works even on an entry that ReadLogEntry never filled.
        /// </summary>
        public LogEntry()
        {
            CommandDateTime = DateTime.Now;
            Command = string.Empty;
            CommandDescription = string.Empty;
            CommandArgs = new List<KeyValuePair<string, string>>();

            ResponseDateTime = DateTime.Now;
            Response = string.Empty;
            Responses = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Reads one entry from the reader and returns false only when no line is left, so a caller
        /// can loop until false. Each command line must hold a 23-character timestamp, a separator
        /// at index 23, and then either ':' at index 24 for a command or any other text. A command
        /// also needs a '#' after index 24. For example, a command ":GLS#" that starts at index 24
        /// has '#' at index 29, which gives Substring(25, 4) = "GLS".
        /// </summary>
        public bool ReadLogEntry(StreamReader reader)
        {
            // read the command
            string commandStr = reader.ReadLine();
            // A null line means the end of the stream; the entry is left unchanged.
            if (commandStr is null)
            {
                return false;
            }

            // The timestamp uses the same 23-character layout as ToString's "yyyy-MM-dd
            // HH:mm:ss.fff" format; if it does not parse, CommandDateTime keeps its default.
            if (DateTime.TryParse(commandStr.Substring(0, 23), out DateTime dt))
            {
                CommandDateTime = dt;
            }

            // Anything but ':' at index 24 marks a non-command line. It is stored whole through
            // ParseOther, and no reply line is consumed, so the next call starts on the next line.
            if (commandStr[24] != ':')
            {
                // this is a help or debug message
                ParseOther(commandStr);
                return true;
            }

            // this is a command
            string cmdSubStr = commandStr.Substring(25, commandStr.IndexOf('#') - 25);

            // Dispatch runs in three stages tied together by handled: exact text, then a
            // three-character prefix, then a two-character prefix. This order lets longer commands
            // win over shorter ones with the same start. "SRA12345678" is caught as SRA before the
            // SR stage, and "SGF1" is matched exactly before the SG prefix could claim it.
            bool handled = true;
            switch (cmdSubStr)
            {
                case "DeviceInfo":
                    // ReadResponse is called before the handler runs, so the reply line is always
                    // consumed even when the handler ignores it.
                    ParseDeviceInfo(ReadResponse(reader));
                    break;

                case "GLS":
                    ParseGLS(ReadResponse(reader));
                    break;

                case "GUT":
                    ParseGUT(ReadResponse(reader));
                    break;

                case "GEP":
                    ParseGEP(ReadResponse(reader));
                    break;

                case "GAC":
                    ParseGAC(ReadResponse(reader));
                    break;

                case "GTR":
                    ParseGTR(ReadResponse(reader));
                    break;

                case "GPC":
                    ParseGPC(ReadResponse(reader));
                    break;

                case "GSR":
                    ParseGSR(ReadResponse(reader));
                    break;

                case "GAL":
                    ParseGAL(ReadResponse(reader));
                    break;

                case "AG":
                    ParseAG(ReadResponse(reader));
                    break;

                case "GMT":
                    ParseGMT(ReadResponse(reader));
                    break;

                case "GGF":
                    ParseGGF(ReadResponse(reader));
                    break;

                case "GPE":
                    ParseGPE(ReadResponse(reader));
                    break;

                case "GPR":
                    ParseGPR(ReadResponse(reader));
                    break;

                case "RAS":     // GNSS search for satellites - undocumented
                    ParseOther(commandStr);
                    break;

                // The digit after RT is read inside ParseRT, so every variant is listed here to
                // share one handler.
                case "RT0":
                case "RT1":
                case "RT2":
                case "RT3":
                case "RT4":
                    ParseRT(cmdSubStr, ReadResponse(reader));
                    break;

                case "SGF0":
                case "SGF1":
                    ParseSGF(cmdSubStr, ReadResponse(reader));
                    break;

                case "SDS0":
                case "SDS1":
                    ParseSDS(cmdSubStr, ReadResponse(reader));
                    break;

                case "SHE0":
                case "SHE1":
                    ParseSHE(cmdSubStr, ReadResponse(reader));
                    break;

                case "MSR7":
                case "MSR8":
                case "MSR9":
                    ParseMSR(cmdSubStr, ReadResponse(reader));
                    break;

                case "MS1":
                case "MS2":
                    ParseMS(cmdSubStr, ReadResponse(reader));
                    break;

                case "MSS":
                    ParseMSS(ReadResponse(reader));
                    break;

                case "Q":
                    ParseQ(ReadResponse(reader));
                    break;

                case "ST0":
                case "ST1":
                    ParseST(cmdSubStr, ReadResponse(reader));
                    break;

                case "MP0":
                case "MP1":
                    ParseMP(cmdSubStr, ReadResponse(reader));
                    break;

                case "MH":
                    ParseMH(ReadResponse(reader));
                    break;

                case "MSH":
                    ParseMSH(ReadResponse(reader));
                    break;

                case "SPR0":
                case "SPR1":
                    ParseSPR(cmdSubStr, ReadResponse(reader));
                    break;

                case "SPP0":
                case "SPP1":
                    ParseSPP(cmdSubStr, ReadResponse(reader));
                    break;

                // These move commands read no reply line; their answer, if logged, comes with the
                // later qR or qD stop command.
                case "mn":
                case "me":
                case "ms":
                case "mw":
                    ParseMountMove(cmdSubStr);
                    break;

                // qR and qD consume a reply line, unlike the move commands they end.
                case "qR":
                case "qD":
                    // this can only apply to mn/ms/me/mw commands
                    ParseMountStop(cmdSubStr, ReadResponse(reader));
                    break;

                case "CM":
                    ParseCM(cmdSubStr, ReadResponse(reader));
                    break;

                case "QAP":
                    ParseQAP(cmdSubStr, ReadResponse(reader));
                    break;

                case "SZP":
                    ParseSZP(cmdSubStr, ReadResponse(reader));
                    break;

                case "FW1":
                case "FW2":
                    ParseFW(cmdSubStr, ReadResponse(reader));
                    break;

                default:
                    handled = false;
                    break;
            }

            // Reached only when no exact case matched. This stage needs cmdSubStr to be at least
            // three characters long.
            if (!handled)
            {
                handled = true;
                // These commands carry their parameters after a three-letter prefix, so only the
                // prefix can identify them.
                switch (cmdSubStr.Substring(0, 3))
                {
                    case "SUT":
                        ParseSUT(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SLO":
                        ParseSLO(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SLA":
                        ParseSLA(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SAL":
                        ParseSAL(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SMT":
                        ParseSMT(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SRA":
                        ParseSRA(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SPA":
                        ParseSPA(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SPH":
                        ParseSPH(cmdSubStr, ReadResponse(reader));
                        break;

                    default:
                        handled = false;
                        break;
                }
            }

            // Two-character prefixes come last so that the three-character stage and the exact
            // cases above take priority.
            if (!handled)
            {
                handled = true;
                switch (cmdSubStr.Substring(0, 2))
                {
                    case "SR":
                        ParseSR(cmdSubStr, ReadResponse(reader));
                        break;

                    case "SG":
                        ParseSG(cmdSubStr, ReadResponse(reader));
                        break;

                    case "RG":
                        ParseRG(cmdSubStr, ReadResponse(reader));
                        break;

                    // Pulse-guide commands, both the Z form and the M form below, read no reply
                    // line.
                    case "ZS":
                    case "ZQ":
                    case "ZE":
                    case "ZC":
                        ParseZ(cmdSubStr);
                        break;

                    case "Mn":
                    case "Me":
                    case "Ms":
                    case "Mw":
                        ParseM(cmdSubStr);
                        break;

                    case "RR":
                        ParseRR(cmdSubStr, ReadResponse(reader));
                        break;

                    case "Sd":
                        ParseSd(cmdSubStr, ReadResponse(reader));
                        break;

                    case "Sa":
                        ParseSa(cmdSubStr, ReadResponse(reader));
                        break;

                    case "Sz":
                        ParseSz(cmdSubStr, ReadResponse(reader));
                        break;

                    default:
                        handled = false;
                        break;
                }
            }

            // Unknown commands are kept as raw text, and no reply line is consumed. If the mount
            // did reply, that line is read as the next entry's command line.
            if (!handled)
            {
                // should only happen if commands were added but not handled here or
                // if ralvoTix adds new commands
                ParseOther(commandStr);
            }

            // Every path that got a non-null first line returns true, whether or not the command
            // was recognized.
            return true;
        }

        /// <summary>
        /// Builds the display text. The first line holds the timestamp, the command and its
        /// description. A "Command data" line is added only when CommandArgs has pairs, and a
        /// "Response data" line only when Responses has pairs. Each pair is shown as {label:
        /// value}.
        /// </summary>
        public override string ToString()
        {
            // ParseOther leaves CommandDescription empty, so those entries end in ": " with
            // nothing after it.
            string formattedStr = CommandDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + Command + ": " + CommandDescription;

            if (CommandArgs.Count > 0)
            {
                formattedStr += Environment.NewLine + "----------> Command data: ";
                foreach (var pair in CommandArgs)
                {
                    formattedStr += "{" + pair.Key + ": " + pair.Value + "} ";
                }
            }

            if (Responses.Count > 0)
            {
                formattedStr += Environment.NewLine + "----------> Response data: ";
                foreach (var pair in Responses)
                {
                    formattedStr += "{" + pair.Key + ": " + pair.Value + "} ";
                }
            }

            return formattedStr;
        }

        /// <summary>
        /// Reads the next line as the reply to the current command. A null line, at the end of the
        /// stream, is returned as null and leaves Response and ResponseDateTime unchanged, which is
        /// why every handler tests for null before indexing.
        /// </summary>
        private string ReadResponse(StreamReader reader)
        {
            string responseStr = reader.ReadLine();

            if (responseStr != null)
            {
                // extract the response
                if (DateTime.TryParse(responseStr.Substring(0, 23), out DateTime dt))
                {
                    ResponseDateTime = dt;
                }

                // Only the text after the timestamp is passed to handlers, so their fixed offsets
                // count from the start of the reply payload.
                responseStr = responseStr.Substring(24);
                Response = responseStr;
            }

            return responseStr;
        }

        /// <summary>
        /// Maps the first four characters of the reply to a model label. Codes not listed leave
        /// "unknown", and the rest of the reply is not read.
        /// </summary>
        private void ParseDeviceInfo(string responseStr)
        {
            Command = "DeviceInfo";
            CommandDescription = "Get mount information";
            if (responseStr is null) return;

            string mount = "unknown";
            switch (responseStr.Substring(0, 4))
            {
                case "0026":
                    mount = "CEM26";
                    break;
                case "0027":
                    mount = "CEM26-EC";
                    break;
                case "0028":
                    mount = "GEM28";
                    break;
                case "0029":
                    mount = "GEM28-EC";
                    break;
                case "0040":
                    mount = "CEM40";
                    break;
                case "0041":
                    mount = "CEM40-EC";
                    break;
                case "0043":
                    mount = "GEM45";
                    break;
                case "0044":
                    mount = "GEM45-EC";
                    break;
                case "0070":
                    mount = "CEM70";
                    break;
                case "0071":
                    mount = "CEM70-EC";
                    break;
                case "0120":
                    mount = "CEM120";
                    break;
                case "0121":
                    mount = "CEM120-EC";
                    break;
                case "0122":
                    mount = "CEM120-EC2";
                    break;
            }

            Responses.Add(new KeyValuePair<string, string>("Mount", mount));
        }

        /// <summary>
        /// Decodes a fixed-layout status reply that must be at least 23 characters long. Characters
        /// 0–8 hold longitude, 9–16 latitude, and 17 to 22 each hold one single-digit status code.
        /// Every decoded value is stored in its property and also added to Responses in that order.
        /// </summary>
        private void ParseGLS(string responseStr)
        {
            Command = "GLS";
            CommandDescription = "Get lat, lon, time status";
            if (responseStr is null) return;

            // Longitude
            int lon;
            // int.TryParse sets lon to 0 on failure, so a bad field gives a Longitude built from 0
            // rather than skipping the pair.
            _ = int.TryParse(responseStr.Substring(0, 9), out lon);
            Lon = new Longitude(lon);
            Responses.Add(new KeyValuePair<string, string>("Longitude", Lon.ToString()));

            // Latitude
            int lat;
            _ = int.TryParse(responseStr.Substring(9, 8), out lat);
            // The latitude field has an offset added before sending: it is scaled down and then
            // shifted by 90. For example, 32400000 / 360000.0 = 90, and 90 - 90 = 0; 0 gives -90.
            // A failed parse also gives -90.
            Lat = new Latitude((lat / 360000.0) - 90);
            Responses.Add(new KeyValuePair<string, string>("Latitude", Lat.ToString()));

            // GPS status
            switch (responseStr[17])
            {
                case '0':
                    GPS = "none";
                    break;
                case '1':
                    GPS = "on";
                    break;
                case '2':
                    GPS = "ok";
                    break;
                default:
                    GPS = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("GPS", GPS));

            // system status
            switch (responseStr[18])
            {
                case '0':
                    Status = "stopped";
                    break;
                case '1':
                    Status = "tracking (no PEC)";
                    break;
                case '2':
                    Status = "slewing";
                    break;
                case '3':
                    Status = "auto guiding";
                    break;
                case '4':
                    Status = "meridian flipping";
                    break;
                case '5':
                    Status = "tracking with PEC";
                    break;
                case '6':
                    Status = "parked";
                    break;
                case '7':
                    Status = "home";
                    break;
                default:
                    Status = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Status", Status));

            // tracking rate
            switch (responseStr[19])
            {
                case '0':
                    TrackingRate = "sidereal";
                    break;
                case '1':
                    TrackingRate = "lunar";
                    break;
                case '2':
                    TrackingRate = "solar";
                    break;
                case '3':
                    TrackingRate = "King";
                    break;
                case '4':
                    TrackingRate = "custom";
                    break;
                default:
                    TrackingRate = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Tracking Rate", TrackingRate));

            // slewing rate
            switch (responseStr[20])
            {
                case '1':
                    SlewRate = "1x";
                    break;
                case '2':
                    SlewRate = "2x";
                    break;
                case '3':
                    SlewRate = "8x";
                    break;
                case '4':
                    SlewRate = "16x";
                    break;
                case '5':
                    SlewRate = "64x";
                    break;
                case '6':
                    SlewRate = "128x";
                    break;
                case '7':
                    SlewRate = "256x";
                    break;
                case '8':
                    SlewRate = "512x";
                    break;
                case '9':
                    SlewRate = "max";
                    break;
                default:
                    SlewRate = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Slewing Rate", SlewRate));

            // time source
            switch (responseStr[21])
            {
                case '1':
                    TimeSource = "RS-232 or ethernet";
                    break;
                case '2':
                    TimeSource = "hand controller";
                    break;
                case '3':
                    TimeSource = "GPS";
                    break;
                default:
                    TimeSource = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Time Source", TimeSource));

            // hemisphere
            switch (responseStr[22])
            {
                case '0':
                    Hemisphere = "S";
                    break;
                case '1':
                    Hemisphere = "N";
                    break;
                default:
                    Hemisphere = "unknown";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Hemisphere", Hemisphere));
        }

        /// <summary>
        /// Reads a reply of at least 18 characters: a signed four-character UTC offset, a DST flag
        /// at index 4, and a 13-digit time field from index 5.
        /// </summary>
        private void ParseGUT(string responseStr)
        {
            Command = "GUT";
            CommandDescription = "Get UTC and DST";
            if (responseStr is null) return;

            // UTC offset
            int offset;
            // A value such as "+480" parses to 480, which is stored without its sign, while "-300"
            // keeps its '-'. On a failed parse the offset is "0".
            _ = int.TryParse(responseStr.Substring(0, 4), out offset);
            UtcOffset = offset.ToString();
            Responses.Add(new KeyValuePair<string, string>("UTC offset", UtcOffset));

            // DST status
            DstStatus = (responseStr[4] == '1') ? "on" : "off";
            Responses.Add(new KeyValuePair<string, string>("DST", DstStatus));

            // UTC
            double utc;
            // Unlike the other fields, the time field is added only when it parses, so a bad value
            // leaves Utc null and adds no UTC pair.
            if (double.TryParse(responseStr.Substring(5, 13), out utc))
            {
                Utc = new UTC(utc);
                Responses.Add(new KeyValuePair<string, string>("UTC", Utc.ToString()));
            }
        }

        /// <summary>
        /// Reads two nine-character signed fields, Dec at 0–8 and RA at 9–17, then a side-of-pier
        /// flag at index 18 and a counterweight flag at index 19. The raw integers are passed to
        /// the Declination and RightAscension constructors with no scaling here.
        /// </summary>
        private void ParseGEP(string responseStr)
        {
            Command = "GEP";
            CommandDescription = "Get RA, Dec, and counterweight status";
            if (responseStr is null) return;

            // Dec
            int dec;
            _ = int.TryParse(responseStr.Substring(0, 9), out dec);
            Dec = new Declination(dec);
            Responses.Add(new KeyValuePair<string, string>("Declination", Dec.ToString()));

            // RA
            int ra;
            _ = int.TryParse(responseStr.Substring(9, 9), out ra);
            RA = new RightAscension(ra);
            Responses.Add(new KeyValuePair<string, string>("Right Ascension", RA.ToString()));

            // side of pier
            switch (responseStr[18])
            {
                case '0':
                    SideOfPier = "East";
                    break;
                case '1':
                    SideOfPier = "West";
                    break;
                default:
                    SideOfPier = "Indeterminate";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Side of Pier", SideOfPier));

            // counterweight status
            switch (responseStr[19])
            {
                case '0':
                    CwState = "Up";
                    break;
                default:
                    CwState = "Normal";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("CW State", CwState));
        }

        /// <summary>
        /// Reads two nine-character fields, altitude at 0–8 and azimuth at 9–17, and passes the raw
        /// integers to the Altitude and Azimuth constructors.
        /// </summary>
        private void ParseGAC(string responseStr)
        {
            Command = "GAC";
            CommandDescription = "Get alt and az";
            if (responseStr is null) return;

            // Alt
            int alt;
            _ = int.TryParse(responseStr.Substring(0, 9), out alt);
            Alt = new Altitude(alt);
            Responses.Add(new KeyValuePair<string, string>("Altitude", Alt.ToString()));

            // Az
            int az;
            _ = int.TryParse(responseStr.Substring(9, 9), out az);
            Az = new Azimuth(az);
            Responses.Add(new KeyValuePair<string, string>("Azimuth", Az.ToString()));
        }

        /// <summary>
        /// Formats the first five reply digits as a rate by putting a decimal point after the first
        /// digit.
        /// </summary>
        private void ParseGTR(string responseStr)
        {
            // :GTR#                    RT4
            // 211216000
            Command = "GTR";
            CommandDescription = "Get saved custom tracking rate";
            if (responseStr is null) return;

            // custom rate of 21.1216 for round. Custom rate range is 20.0 to 80.0 (rounded as integer in order to convert back and forth between Kings and Moon).
            // it must be represented as xx.xxx
            string customRate = responseStr.Substring(0, 5);

            // insert a decimal point so that it's formatted correctly
            customRate = customRate.Insert(1, ".");

            Responses.Add(new KeyValuePair<string, string>("Saved custom tracking rate", customRate));
        }

        /// <summary>
        /// Reads an eight-character altitude field and a nine-character azimuth field that starts
        /// right after it, and converts each to degrees by dividing by 360000.
        /// </summary>
        private void ParseGPC(string responseStr)
        {
            // :GPC#                    00000000 00000000 125EC33C00570CF4
            Command = "GPC";
            CommandDescription = "Get parking position";
            if (responseStr is null) return;

            // Parking altitude is from 000000000 to +32400000 in degree (1 arcsecond/count, in degree).
            int alt;
            _ = int.TryParse(responseStr.Substring(0, 8), out alt);
            // Floating-point division keeps fractions: 32400000 / 360000.0 = 90, and 18000000
            // gives 50.
            double altAngle = alt / 360000.0;
            Responses.Add(new KeyValuePair<string, string>("Altitude", altAngle.ToString()));

            // Azimuth is fixed at 0.
            int az;
            // A failed parse leaves 0, so a missing azimuth field shows as 0 rather than being
            // left out.
            _ = int.TryParse(responseStr.Substring(8, 9), out az);
            double azAngle = az / 360000.0;
            Responses.Add(new KeyValuePair<string, string>("Azimuth", azAngle.ToString()));
        }

        /// <summary>
        /// Only the codes 7, 8 and 9 are known here; any other first character shows "unknown".
        /// ParseMSR uses the same three codes on the command side.
        /// </summary>
        private void ParseGSR(string responseStr)
        {
            Command = "GSR";
            CommandDescription = "Get max slewing speed";
            if (responseStr is null) return;

            string slewMax = "unknown";
            switch (responseStr[0])
            {
                case '7':
                    slewMax = "256x";
                    break;
                case '8':
                    slewMax = "512x";
                    break;
                case '9':
                    slewMax = "mount max";
                    break;
            }
            Responses.Add(new KeyValuePair<string, string>("Max slewing speed", slewMax));
        }

        /// <summary>
        /// The three-character limit is shown as it is sent, with leading zeros kept, because it is
        /// never parsed.
        /// </summary>
        private void ParseGAL(string responseStr)
        {
            Command = "GAL";
            CommandDescription = "Get altitude limit";
            if (responseStr is null) return;

            string altLimit = responseStr.Substring(0, 3);
            Responses.Add(new KeyValuePair<string, string>("Altitude limit", altLimit));
        }

        /// <summary>
        /// Each two-digit field becomes a decimal fraction by putting "0." in front. For example, a
        /// reply starting "5050" shows 0.50 for both axes; the text is not checked for digits.
        /// </summary>
        private void ParseAG(string responseStr)
        {
            Command = "AG";
            CommandDescription = "Get guiding rates";
            if (responseStr is null) return;

            string raRate = "0." + responseStr.Substring(0, 2);
            string decRate = "0." + responseStr.Substring(2, 2);

            Responses.Add(new KeyValuePair<string, string>("RA guiding rate", raRate));
            Responses.Add(new KeyValuePair<string, string>("Dec guiding rate", decRate));
        }

        /// <summary>
        /// Index 0 chooses the action ('0' is stop, anything else is flip), and indexes 1–2 are the
        /// degrees. For example, "115" shows "flip at 15 deg past meridian".
        /// </summary>
        private void ParseGMT(string responseStr)
        {
            Command = "GMT";
            CommandDescription = "Get meridian treatment";
            if (responseStr is null) return;

            string msg = (responseStr[0] == '0') ? "stop" : "flip";
            string deg = responseStr.Substring(1, 2);

            Responses.Add(new KeyValuePair<string, string>("Meridian Treatment", msg + " at " + deg + " deg past meridian"));
        }

        /// <summary>
        /// Only the first reply character counts: '0' means not filtered, and any other value
        /// counts as filtered.
        /// </summary>
        private void ParseGGF(string responseStr)
        {
            Command = "GGF";
            CommandDescription = "Get RA axis auto-guiding filter status";
            if (responseStr is null) return;

            string note = (responseStr[0] == '0') ? "not filtered" : "filtered";
            Responses.Add(new KeyValuePair<string, string>("RA auto-guiding filter", note));
        }

        /// <summary>
        /// Same one-character test as GGF: '0' means incomplete and anything else complete.
        /// </summary>
        private void ParseGPE(string responseStr)
        {
            Command = "GPE";
            CommandDescription = "Get periodic error data integrity";
            if (responseStr is null) return;

            string note = (responseStr[0] == '0') ? "incomplete" : "complete";
            Responses.Add(new KeyValuePair<string, string>("Periodic error data integrity", note));
        }

        /// <summary>
        /// '0' means stopped and any other first character means recording.
        /// </summary>
        private void ParseGPR(string responseStr)
        {
            Command = "GPR";
            CommandDescription = "Get periodic error recording status";
            if (responseStr is null) return;

            string note = (responseStr[0] == '0') ? "stopped" : "recording";
            Responses.Add(new KeyValuePair<string, string>("Periodic error recording status", note));
        }

        /// <summary>
        /// The rate digit comes from the command text itself (index 2 of "RTn"), so the argument is
        /// decoded even when no reply line exists. The reply is shown as its first character only,
        /// or "unknown" if the reply line is missing.
        /// </summary>
        private void ParseRT(string cmdSubStr, string responseStr)
        {
            // :RT#                     0
            Command = cmdSubStr;
            CommandDescription = "Set tracking rate";

            // Uses the same codes as the tracking-rate field of GLS. For example, "RT2" gives
            // "solar".
            switch (cmdSubStr[2])
            {
                case '0':
                    TrackingRate = "sidereal";
                    break;
                case '1':
                    TrackingRate = "lunar";
                    break;
                case '2':
                    TrackingRate = "solar";
                    break;
                case '3':
                    TrackingRate = "King";
                    break;
                case '4':
                    TrackingRate = "custom";
                    break;
                default:
                    TrackingRate = "unknown";
                    break;
            }

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Tracking rate", TrackingRate));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Records Command as "SGF" for both variants, so the on/off choice is visible only in
        /// CommandArgs.
        /// </summary>
        private void ParseSGF(string cmdSubStr, string responseStr)
        {
            // :SGF1#                   0
            Command = "SGF";
            CommandDescription = "Set RA auto-guiding filter status";

            // SGF, SPR and SPP have the flag at index 3. ST and MP have theirs at index 2.
            string state = (cmdSubStr[3] == '1') ? "filtered" : "not filtered";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("RA auto-guiding filter status", state));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// The flag digit follows the three-letter name. "SDS1" sets DstStatus to "on", and any
        /// other digit sets it to "off", which overwrites a value GUT may have decoded.
        /// </summary>
        private void ParseSDS(string cmdSubStr, string responseStr)
        {
            // :SDS0#                   0
            Command = cmdSubStr;
            CommandDescription = "Set DST";

            DstStatus = (cmdSubStr[3] == '1') ? "on" : "off";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("DST", DstStatus));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// '1' after SHE means "N" and anything else means "S". The result is also stored in
        /// Hemisphere.
        /// </summary>
        private void ParseSHE(string cmdSubStr, string responseStr)
        {
            // :SHE0#                   0
            Command = cmdSubStr;
            CommandDescription = "Set Hemisphere";

            Hemisphere = (cmdSubStr[3] == '1') ? "N" : "S";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Hemisphere", Hemisphere));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Uses the same 7/8/9 codes as ParseGSR, read at index 3 of the command. A digit not
        /// listed leaves "unknown" in CommandArgs.
        /// </summary>
        private void ParseMSR(string cmdSubStr, string responseStr)
        {
            // :MSR8#                   0
            Command = cmdSubStr;
            CommandDescription = "Set max slewing speed";

            string slewMax = "unknown";
            switch (cmdSubStr[3])
            {
                case '7':
                    slewMax = "256x";
                    break;
                case '8':
                    slewMax = "512x";
                    break;
                case '9':
                    slewMax = "mount max";
                    break;
            }

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Slew speed", slewMax));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Index 2 picks the counterweight choice ('1' is normal, anything else is CW up). The
        /// reply is decoded as '1' accepted and anything else below limit.
        /// </summary>
        private void ParseMS(string cmdSubStr, string responseStr)
        {
            // :MS1#                    1
            Command = cmdSubStr;
            CommandDescription = "Slew to predefined RA/Dec";

            string cw = (cmdSubStr[2] == '1') ? "normal" : "CW up";

            string res = "unknown";
            if (responseStr != null)
            {
                res = (responseStr[0] == '1') ? "accepted" : "below limit";
            }

            CommandArgs.Add(new KeyValuePair<string, string>("CW position", cw));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Takes no argument; only the reply is decoded, with '1' as accepted and anything else as
        /// below limit.
        /// </summary>
        private void ParseMSS(string responseStr)
        {
            // :MSS#                    1
            Command = "MSS";
            CommandDescription = "Slew to predefined Az/Alt";

            string res = "unknown";
            if (responseStr != null)
            {
                res = (responseStr[0] == '1') ? "accepted" : "below limit";
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Records only the first reply character, or "unknown" when the log ends before a reply
        /// line.
        /// </summary>
        private void ParseQ(string responseStr)
        {
            Command = "Q";
            CommandDescription = "Stop slewing";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Stores "on" or "off" in TrackingRate, the same property that GLS and RT fill with rate
        /// names, so after an ST entry it holds the tracking state instead.
        /// </summary>
        private void ParseST(string cmdSubStr, string responseStr)
        {
            // :ST0#                    0
            Command = cmdSubStr;
            CommandDescription = "Set tracking state";

            TrackingRate = (cmdSubStr[2] == '1') ? "on" : "off";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Tracking state", TrackingRate));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Index 2 of the command picks park ('1') or unpark. A reply of '1' is "accepted", and any
        /// other reply shows "park failed" for both directions.
        /// </summary>
        private void ParseMP(string cmdSubStr, string responseStr)
        {
            // :MP0#                    1
            Command = cmdSubStr;
            CommandDescription = "Park/unpark";

            string state = (cmdSubStr[2] == '1') ? "park" : "unpark";

            string res = "unknown";
            if (responseStr != null)
            {
                res = (responseStr[0] == '1') ? "accepted" : "park failed";
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Park/unpark", state));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Logs only the first reply character; there are no arguments.
        /// </summary>
        private void ParseMH(string responseStr)
        {
            Command = "MH";
            CommandDescription = "Slew to zero position";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Same reply handling as ParseMH: the first character, or "unknown" if there is no reply
        /// line.
        /// </summary>
        private void ParseMSH(string responseStr)
        {
            Command = "MSH";
            CommandDescription = "Search zero position";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// The flag at index 3 chooses start ('1') or stop; the reply is kept as its first
        /// character.
        /// </summary>
        private void ParseSPR(string cmdSubStr, string responseStr)
        {
            // :SPR0#                   0
            Command = cmdSubStr;
            CommandDescription = "Set PEC recording state";

            string state = (cmdSubStr[3] == '1') ? "start" : "stop";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("PEC recording state", state));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// The flag at index 3 chooses enabled ('1') or disabled; the reply is kept as its first
        /// character.
        /// </summary>
        private void ParseSPP(string cmdSubStr, string responseStr)
        {
            // :SPP0#                   0
            Command = cmdSubStr;
            CommandDescription = "Set PEC playback state";

            string state = (cmdSubStr[3] == '1') ? "enabled" : "disabled";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("PEC playback state", state));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Adds the direction only. No reply is read, so Responses stays empty and ToString prints
        /// no response line.
        /// </summary>
        private void ParseMountMove(string cmdSubStr)
        {
            // :mn#
            Command = cmdSubStr;
            CommandDescription = "Move mount";

            string dir = string.Empty;
            // Dispatch sends only mn, me, ms and mw here, so one of the four cases always matches
            // and dir is never left empty in practice.
            switch (cmdSubStr[1])      // second char
            {
                case 'e':
                    dir = "RA -";
                    break;
                case 'n':
                    dir = "Dec -";
                    break;
                case 'w':
                    dir = "RA +";
                    break;
                case 's':
                    dir = "Dec +";
                    break;
            }
            CommandArgs.Add(new KeyValuePair<string, string>("Direction", dir));
        }

        /// <summary>
        /// The second character picks the axis: 'R' means RA, and anything else means Dec.
        /// </summary>
        private void ParseMountStop(string cmdSubStr, string responseStr)
        {
            // :qR#                     1,0 or 0,1
            // :qD#                     1,0 or 0,1
            Command = cmdSubStr;
            CommandDescription = "Stop mount move";

            string direction = (cmdSubStr[1] == 'R') ? "RA" : "Dec";
            CommandArgs.Add(new KeyValuePair<string, string>("Direction", direction));

            string res = "unknown";
            if (responseStr != null)
            {
                // Only the first character of the reply is kept, so a reply such as "1,0" shows as
                // "1".
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Logs the sync reply's first character; the command carries no arguments.
        /// </summary>
        private void ParseCM(string cmdSubStr, string responseStr)
        {
            // :CM#                     1
            Command = cmdSubStr;
            CommandDescription = "Sync mount";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Only one reply character is kept, so a count with more than one digit would show only
        /// its leading digit.
        /// </summary>
        private void ParseQAP(string cmdSubStr, string responseStr)
        {
            // :QAP#                    1
            Command = cmdSubStr;
            CommandDescription = "Get number of available positions";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Logs the first reply character; the command carries no arguments.
        /// </summary>
        private void ParseSZP(string cmdSubStr, string responseStr)
        {
            // :SZP#                    0
            Command = cmdSubStr;
            CommandDescription = "Set zero position";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Index 2 chooses the pair of boards: '1' gives mainboard and hand controller, and
        /// anything else gives the RA and Dec motor boards. The reply must hold at least 12
        /// characters, split into two six-character version fields in that board order.
        /// </summary>
        private void ParseFW(string cmdSubStr, string responseStr)
        {
            // :FW1#                    ,
            // :FW2#                    ,
            Command = cmdSubStr;
            CommandDescription = "Get Firmware version";

            string brd1 = (cmdSubStr[2] == '1') ? "mainboard" : "RA motor board";
            string brd2 = (cmdSubStr[2] == '1') ? "hand controller" : "Dec motor board";

            string res1 = "unknown";
            string res2 = "unknown";
            if (responseStr != null)
            {
                res1 = responseStr.Substring(0, 6);
                res2 = responseStr.Substring(6, 6);
            }

            Responses.Add(new KeyValuePair<string, string>(brd1, res1));
            Responses.Add(new KeyValuePair<string, string>(brd2, res2));
        }

        /// <summary>
        /// The 13 characters after "SUT" hold the time value. If they parse as a double, the
        /// argument shows the UTC type's text form and Utc is set. If not, the raw digits are
        /// logged and Utc is left as it was.
        /// </summary>
        private void ParseSUT(string cmdSubStr, string responseStr)
        {
            // :SUT20150603043530000#    0
            Command = cmdSubStr;
            CommandDescription = "Set UTC";

            string cmdUtcStr = cmdSubStr.Substring(3, 13);
            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            if (double.TryParse(cmdUtcStr, out double utc))
            {
                Utc = new UTC(utc);
                cmdUtcStr = Utc.ToString();
            }

            CommandArgs.Add(new KeyValuePair<string, string>("UTC", cmdUtcStr));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Nine characters from index 3, sign included, are parsed (int.TryParse accepts a leading
        /// '+' or '-') and passed unscaled to the Longitude constructor. A failed parse gives 0.
        /// </summary>
        private void ParseSLO(string cmdSubStr, string responseStr)
        {
            // :SLO+180000000#          0
            Command = cmdSubStr;
            CommandDescription = "Set longitude";

            int cmdLon;
            _ = int.TryParse(cmdSubStr.Substring(3, 9), out cmdLon);
            Lon = new Longitude(cmdLon);

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Longitude", Lon.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Parses nine characters from index 3 the same way as ParseSLO and passes the integer
        /// directly to the Latitude constructor, with none of the scaling or the 90 shift that
        /// ParseGLS applies.
        /// </summary>
        private void ParseSLA(string cmdSubStr, string responseStr)
        {
            // :SLA+090000000#          0
            Command = cmdSubStr;
            CommandDescription = "Set latitude";

            int cmdLat;
            _ = int.TryParse(cmdSubStr.Substring(3, 9), out cmdLat);
            Lat = new Latitude(cmdLat);

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Latitude", Lat.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Shows three characters from index 3 as they are, so "SAL027" logs "027".
        /// </summary>
        private void ParseSAL(string cmdSubStr, string responseStr)
        {
            // :SAL027#                 0
            Command = cmdSubStr;
            CommandDescription = "Set altitude limit";

            string altLimit = cmdSubStr.Substring(3, 3);

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Altitude limit", altLimit));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Index 3 chooses stop ('0') or flip, and indexes 4–5 are the degrees. For example,
        /// "SMT115" gives "flip at 15 deg past meridian". The command text must be at least six
        /// characters long.
        /// </summary>
        private void ParseSMT(string cmdSubStr, string responseStr)
        {
            // :SMT15#                  0
            Command = cmdSubStr;
            CommandDescription = "Set meridian treatment";

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            string msg = (cmdSubStr[3] == '0') ? "stop" : "flip";
            string deg = cmdSubStr.Substring(4, 2);

            CommandArgs.Add(new KeyValuePair<string, string>("Meridian Treatment", msg + " at " + deg + " deg past meridian"));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Divides by 5400000 rather than the 360000 used for the degree fields. For example,
        /// 27000000 / 5400000.0 = 5.
        /// </summary>
        private void ParseSRA(string cmdSubStr, string responseStr)
        {
            // :SRA12345678#            0
            Command = cmdSubStr;
            CommandDescription = "Set commanded RA";

            int cmdRa;
            _ = int.TryParse(cmdSubStr.Substring(3, 9), out cmdRa);
            double cmdRaAngle = cmdRa / 5400000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("RA", cmdRaAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Nine characters from index 3 are divided by 360000. For example, 18000000 gives 50 and a
        /// failed parse gives 0.
        /// </summary>
        private void ParseSPA(string cmdSubStr, string responseStr)
        {
            // :SPA00000000#            0
            Command = cmdSubStr;
            CommandDescription = "Set parking azimuth";

            int cmdAz;
            _ = int.TryParse(cmdSubStr.Substring(3, 9), out cmdAz);
            double cmdAzAngle = cmdAz / 360000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Parking azimuth", cmdAzAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Reads eight characters here, not nine, starting with the sign at index 3. For example,
        /// "-2500000" / 360000.0 is about -6.94.
        /// </summary>
        private void ParseSPH(string cmdSubStr, string responseStr)
        {
            // :SPH-2500000#            0
            Command = cmdSubStr;
            CommandDescription = "Set parking altitude";

            int cmdAlt;
            _ = int.TryParse(cmdSubStr.Substring(3, 8), out cmdAlt);
            double cmdAltAngle = cmdAlt / 360000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Parking altitude", cmdAltAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Uses the same step codes as the slew-rate field of GLS, except that '9' shows "mount
        /// max". A digit not listed, or '0', leaves "unknown".
        /// </summary>
        private void ParseSR(string cmdSubStr, string responseStr)
        {
            // :SR5#                    0
            Command = cmdSubStr;
            CommandDescription = "Set NESW button rate";

            string buttonRate = "unknown";
            switch (cmdSubStr[2])
            {
                case '1':
                    buttonRate = "1x";
                    break;
                case '2':
                    buttonRate = "2x";
                    break;
                case '3':
                    buttonRate = "8x";
                    break;
                case '4':
                    buttonRate = "16x";
                    break;
                case '5':
                    buttonRate = "64x";
                    break;
                case '6':
                    buttonRate = "128x";
                    break;
                case '7':
                    buttonRate = "256x";
                    break;
                case '8':
                    buttonRate = "512x";
                    break;
                case '9':
                    buttonRate = "mount max";
                    break;
            }

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Button rate", buttonRate));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Stores the four characters from index 2 as raw text, sign included. Unlike ParseGUT it
        /// does not parse them, so leading zeros stay.
        /// </summary>
        private void ParseSG(string cmdSubStr, string responseStr)
        {
            // :SG+0000#                0
            Command = cmdSubStr;
            CommandDescription = "Set DST offset";

            UtcOffset = cmdSubStr.Substring(2, 4);

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("UTC offset", UtcOffset));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Two two-digit fields follow "RG", and each gets "0." put in front. For example, "RG5050"
        /// logs 0.50 for both RA and Dec.
        /// </summary>
        private void ParseRG(string cmdSubStr, string responseStr)
        {
            // :RG20#                   0
            Command = cmdSubStr;
            CommandDescription = "Set guiding rate";

            string raRate = "0." + cmdSubStr.Substring(2, 2);
            string decRate = "0." + cmdSubStr.Substring(4, 2);

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("RA guiding rate", raRate));
            CommandArgs.Add(new KeyValuePair<string, string>("Dec guiding rate", decRate));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// The second letter picks the axis and sign. The five characters from index 2 are the
        /// duration, logged as raw text with no unit conversion. No reply line is read.
        /// </summary>
        private void ParseZ(string cmdSubStr)
        {
            // :ZS0080#
            Command = cmdSubStr;
            CommandDescription = "Pulse guide";

            string direction = "unknown";
            switch (cmdSubStr[1])
            {
                case 'S':
                    direction = "RA +";
                    break;
                case 'Q':
                    direction = "RA -";
                    break;
                case 'E':
                    direction = "Dec +";
                    break;
                case 'C':
                    direction = "Dec -";
                    break;
            }
            string duration = cmdSubStr.Substring(2, 5);

            CommandArgs.Add(new KeyValuePair<string, string>("Pulse direction", direction));
            CommandArgs.Add(new KeyValuePair<string, string>("Pulse duration", duration));
        }

        /// <summary>
        /// Decodes the same way as ParseZ but with compass letters: 'w' and 'e' map to RA + and RA
        /// -, and 's' and 'n' map to Dec + and Dec -.
        /// </summary>
        private void ParseM(string cmdSubStr)
        {
            // replaced by :Z, but kept here for backwards compatibility
            // :Mw0080#
            Command = cmdSubStr;
            CommandDescription = "Pulse guide (deprecated)";

            string direction = "unknown";
            switch (cmdSubStr[1])       // second char
            {
                case 'w':
                    direction = "RA +";
                    break;
                case 'e':
                    direction = "RA -";
                    break;
                case 's':
                    direction = "Dec +";
                    break;
                case 'n':
                    direction = "Dec -";
                    break;
            }
            string duration = cmdSubStr.Substring(2, 5);

            CommandArgs.Add(new KeyValuePair<string, string>("Pulse direction", direction));
            CommandArgs.Add(new KeyValuePair<string, string>("Pulse duration", duration));
        }

        /// <summary>
        /// Formats the rate in the same way as ParseGTR. For example, "RR10004" takes "10004" and
        /// logs "1.0004".
        /// </summary>
        private void ParseRR(string cmdSubStr, string responseStr)
        {
            // :RR10004#                0
            Command = cmdSubStr;
            CommandDescription = "Set custom tracking rate";

            // custom rate of 21.1216 for round. Custom rate range is 20.0 to 80.0 (rounded as integer in order to convert back and forth between Kings and Moon).
            // it must be represented as xx.xxx
            string customRate = cmdSubStr.Substring(2, 5);

            // insert a decimal point so that it's formatted correctly
            customRate = customRate.Insert(1, ".");

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Custom tracking rate", customRate));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Nine signed characters from index 2 are divided by 360000. For example, "+32400000"
        /// gives 90 and "-18000000" gives -50.
        /// </summary>
        private void ParseSd(string cmdSubStr, string responseStr)
        {
            // :Sd+90000000#            0
            Command = cmdSubStr;
            CommandDescription = "Set commanded declination";

            int cmdDec;
            _ = int.TryParse(cmdSubStr.Substring(2, 9), out cmdDec);
            double cmdDecAngle = cmdDec / 360000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Commanded declination", cmdDecAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Same layout and scale as ParseSd: nine characters from index 2, divided by 360000.
        /// </summary>
        private void ParseSa(string cmdSubStr, string responseStr)
        {
            // :Sa+09000000#            0
            Command = cmdSubStr;
            CommandDescription = "Set commanded altitude";

            int cmdAlt;
            _ = int.TryParse(cmdSubStr.Substring(2, 9), out cmdAlt);
            double cmdAltAngle = cmdAlt / 360000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Commanded altitude", cmdAltAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Same layout and scale as ParseSd and ParseSa, except that the sample field has no sign;
        /// int.TryParse accepts it either way.
        /// </summary>
        private void ParseSz(string cmdSubStr, string responseStr)
        {
            // :Sz09000000#            0
            Command = cmdSubStr;
            CommandDescription = "Set commanded azimuth";

            int cmdAz;
            _ = int.TryParse(cmdSubStr.Substring(2, 9), out cmdAz);
            double cmdAzAngle = cmdAz / 360000.0;

            string res = "unknown";
            if (responseStr != null)
            {
                res = responseStr.Substring(0, 1);
            }

            CommandArgs.Add(new KeyValuePair<string, string>("Commanded azimuth", cmdAzAngle.ToString()));
            Responses.Add(new KeyValuePair<string, string>("Reply", res));
        }

        /// <summary>
        /// Keeps everything from index 24 on, so a command line keeps its leading ':' and '#'.
        /// CommandDescription stays empty, and both collections stay empty.
        /// </summary>
        private void ParseOther(string commandStr)
        {
            Command = commandStr.Substring(24);
        }
    }
}
