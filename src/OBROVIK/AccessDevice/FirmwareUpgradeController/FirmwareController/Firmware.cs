/*
 * Turns raw firmware bytes into a Firmware record of models, type, version and category. It tries
 * a fixed sequence of recognizers and returns on the first one that resolves a key through
 * ModelHandler.Instance. Parse first probes binary headers at fixed offsets. For inputs of at most
 * 102400 bytes it then reads the data as ASCII text with '#' lines removed and searches it for
 * version keywords, branching on codename checks and falling back to VER_CTRL and fax keywords.
 * Multi-part results join versions and categories with ':' and models with ', '. ParseDetails
 * re-reads another file's keywords without resolving models.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    /// <summary>
    /// This class represents the firmware file which is passed to the upgrader in order to 
    /// update a selected device.
    /// Before any of the sub-class specific to the printer firmware are created, this class 
    /// will be used to convert the raw input array into the firmware object with all the 
    /// firmware specific details like, Model name and the version of the firmware, etc.
    /// Most, if not all, firmware files will have two different locations where the information
    /// is written to the file. First, the firmware file have list of models and version info 
    /// at what is call the header which is located at the beginning of the file. 
    /// The second location where some other firmware information is present is what is 
    /// known as the footer which is located at the end of the file.
    /// While processing the file, this class will find out the different patterns in 
    /// the firmware file and will convert the firmware file into the list of models and versions.
    /// When a single zip file contains multiple firmware file, the upgrader which uses this 
    /// class will call the ParseDetails method which takes in the firmware which 
    /// is using and will read the information accordingly.
    /// </summary>
    public class Firmware
    {
        /// <summary>
        /// Reads the Lazy held in lazyLogger, so the logger object is produced on first use rather
        /// than when the type loads.
        /// </summary>
        public static ILogger<Firmware> log { get { return lazyLogger.Value; } }

        private static readonly Lazy<ILogger<Firmware>> lazyLogger = IoC.Instance().GetLazy<ILogger<Firmware>>();
        public static readonly string FIRMWARE_TYPE_IB2X = "IB2X";
        public static readonly string FIRMWARE_TYPE_WISECORE_PRN = "WISECOREPRN";
        public static readonly string FIRMWARE_TYPE_WISECORE_FAX = "WISECOREFAX";
        public static readonly string FIRMWARE_TYPE_ONECPU = "ONECPU";
        public static readonly string FIRMWARE_TYPE_WISECORE2 = "WISECORE2";
        public static readonly string FIRMWARE_TYPE_WISECORE3 = "WISECORE3";
        public static readonly string FIRMWARE_TYPE_AQUARIUS = "AQUARIUS";
        public static readonly string CODENAME_CASSIOPEA = "Cassiopea";
        public static readonly string CODENAME_DOLPHIN_NET = "DolphinNet";
        public static readonly string CODENAME_SATURN = "Saturn";
        public static readonly string CODENAME_5TH_PLUS = "5th+";
        public static readonly string CODENAME_FALCON3 = "Falcon3";
        public static readonly string CODENAME_DISCOVERY2 = "Discovery2";
        public static readonly string FIRMWARE_TYPE_WISECORE3_ALPHARD2 = "WISECORE3_ALPHARD2";
        public static readonly string FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA = "WISECORE3_SIRIUS_LIBRA";
        public static readonly string FIRMWARE_TYPE_KIZUNA = "KIZUNA";
        public static readonly string FIRMWARE_TYPE_WISECORE4 = "WISECORE4";
        public static readonly List<string> OTHER_FIRMWARES = new List<string>() { "Other" };
        /// <summary>
        /// Holds the 11 FIRMWARE_TYPE values that IsUnknownType accepts; the CODENAME values are
        /// not in it, and matching uses case-sensitive ordinal string equality.
        /// </summary>
        private static readonly string[] KnownTypes = new[]
	    {
		    FIRMWARE_TYPE_IB2X,
		    FIRMWARE_TYPE_ONECPU,
		    FIRMWARE_TYPE_WISECORE_PRN,
		    FIRMWARE_TYPE_WISECORE_FAX,
		    FIRMWARE_TYPE_WISECORE2,
		    FIRMWARE_TYPE_WISECORE3,
		    FIRMWARE_TYPE_AQUARIUS,
		    FIRMWARE_TYPE_WISECORE3_ALPHARD2,
		    FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA,
		    FIRMWARE_TYPE_KIZUNA,
		    FIRMWARE_TYPE_WISECORE4,
	    };

        /// <summary>
        /// Returns null in three cases: for null input, for input over 102400 bytes that no header
        /// probe recognizes, and when the Falcon3/Saturn/Discovery2 branch meets a keyword whose
        /// key has no lookup entry. Otherwise it returns a Firmware whose Status is Ok on success,
        /// InvalidFile for a failed AQUARIUS binary or fax check, or the default FileDoesNotExist
        /// when nothing matched.
        /// </summary>
        public static Firmware Parse(byte[] data, FileInfo firmwareSource)
        {
            if (data == null)
                return null;

            // RawData is set here because every non-null result returned by this method is this
            // same record.
            var fw = new Firmware { RawData = data };
            string key;
            var firmwareKey = ModelHandler.Instance;

            // check for IB2X
            if (data.Length >= 124)
            {
                // Four ASCII bytes at offset 120 act as the IB-2 signature; the key read later
                // also starts at offset 120, so it includes these signature characters.
                key = Encoding.ASCII.GetString(data, 120, 4);
                if (key.Equals("IB-2", StringComparison.OrdinalIgnoreCase))
                {
                    // Scanning starts at offset 123, the last signature byte, and stops at the
                    // first 0x05 or 0x0B byte before offset 1024 or the end of data; with no such
                    // byte, nullEnd ends at that limit.
                    var nullEnd = 123;

                    // search until 0x05 or 0x0B (to find where the version starts)
                    for (; nullEnd < Math.Min(1024, data.Length); nullEnd++)
                    {
                        if (data[nullEnd] == 0x05 || data[nullEnd] == 0x0B)
                            break;
                    }
                    // The key runs from offset 120 up to, but not including, the byte just before
                    // the marker: with a marker at 130 the length is 130-120-1 = 9, covering bytes
                    // 120..128.
                    key = Encoding.ASCII.GetString(data, 120, nullEnd - 120 - 1);

                    // The version starts right after the marker, clamped so that a scan that ended
                    // at data.Length does not start past the end of the array.
                    nullEnd = Math.Min(nullEnd + 1, data.Length);
                    var versionStart = nullEnd;

                    // search until NUL (to find the end of the version)
                    for (; nullEnd < Math.Min(1024, data.Length); nullEnd++)
                    {
                        if (data[nullEnd] == 0x00)
                            break;
                    }
                    // Version length counts the bytes from versionStart up to the first NUL, or up
                    // to offset 1024 or the end of data; e.g. versionStart 131 with a NUL at 139
                    // gives 8 bytes.
                    var versionLength = (nullEnd - versionStart);

                    // find the model
                    FirmwareItem item = firmwareKey.GetFirmwareByKey(key, true);
                    // An unknown key does not end parsing; the IB-2 path falls through to the
                    // offset probes below.
                    if (item != null)
                    {
                        FillFirmware(fw, item);
                        fw.Version = Encoding.ASCII.GetString(data, versionStart, versionLength).Trim();
                        fw.Status = FirmwareStatus.Ok;
                        return fw;
                    }
                }
            }

            if (data.Length >= 1024)
            {
                // Second probe: a 6-byte key at offset 84 is looked up with the flag false, and
                // the version is the 16-byte field starting at the same offset, so it begins with
                // the key characters.
                key = Encoding.ASCII.GetString(data, 84, 6);
                var item = firmwareKey.GetFirmwareByKey(key, false);
                if (item != null)
                {
                    FillFirmware(fw, item);
                    fw.Version = Encoding.ASCII.GetString(data, 84, 16).Trim();
                    fw.Status = FirmwareStatus.Ok;
                    return fw;
                }
            }

            if (data.Length >= 1024)
            {
                // Third probe: a 16-byte block at offset 446 supplies a 6-character key, then a
                // 4-character key if that lookup fails, and the whole trimmed block becomes the
                // version.
                var versionBlock = Encoding.ASCII.GetString(data, 446, 16);
                key = versionBlock.Substring(0, 6);
                var item = firmwareKey.GetFirmwareByKey(key, true);

                // try just with the first 4 characters if the first attempt fails
                if (item == null)
                {
                    key = versionBlock.Substring(0, 4);
                    item = firmwareKey.GetFirmwareByKey(key, true);
                }

                if (item != null)
                {
                    FillFirmware(fw, item);
                    fw.Version = Encoding.ASCII.GetString(data, 446, 16).Trim();
                    fw.Status = FirmwareStatus.Ok;
                    return fw;
                }
            }

            // Text parsing below applies only to inputs of at most 102400 bytes; larger inputs no
            // header probe recognized return null rather than a record with a status.
            if (data.Length > 102400)
                return null;

            var ascii = new ASCIIEncoding();
            string tdata = ascii.GetString(data, 0, data.Length);

            // NWDL format firmware file have to comment by '#'
            string[] strLines = tdata.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Rebuilds the text from the non-empty lines that do not start with '#', each ended by
            // a newline, so commented keywords are not matched below; a line ending in '\r' keeps
            // that character.
            tdata = "";
            foreach (string strLine in strLines)
            {
                if (!strLine.StartsWith("#")) tdata += strLine + "\n";
            }


            // The codename tests run before the Falcon3/Saturn/Discovery2 test, so a file matching
            // both groups is handled only here; this branch always returns, even when no component
            // resolves.
            if (isCassiopeaFirmware(tdata) || is5thPlusFirmware(tdata) || isDolphinNetFirmware(tdata))
            {
                // Any of these VER_ keywords switches the loop to reading versions from this text;
                // otherwise versions come from companion files named after the source.
                bool isVERForNewNWDL = tdata.Contains("VER_CTRL") || tdata.Contains("VER_ENGN") || tdata.Contains("VER_CLUT") || tdata.Contains("VER_OPT");
                string versionCategory = "";
                fw.Version = "";
                fw.Category = "";
                string stmpFileExName = "";

                string txt = "";

                // Visits the components in fixed order, System, Engine, Color Table, Optional
                // Language, so the accumulated Version and Category entries line up position by
                // position.
                for (var i = 0; i < 4; i++)
                {

                    string verKeyWord = "";

                    // In this firmware file structure, the version of the system, engine, CLUT, 
                    // and language are in the firmware itself.
                    // To process this firmware, the firmware that contains the version should be given first.
                    // Therefore, first of all, this firmware calls the environment firmware in order of 
                    // system, engine, CLUT and language.

                    switch (i)
                    {
                        case 0: // get System firmware file path			
                            // In the older layout the companion path replaces _NWDL with _CTRL in
                            // the source's full path, e.g. X_NWDL.txt becomes X_CTRL.txt; the
                            // other cases build _ENGN, _CLUT and _OPT paths the same way.
                            verKeyWord = "KERVER"; if (isVERForNewNWDL) { verKeyWord = "VER_CTRL"; } else if (tdata.IndexOf("CTRL") >= 0 && tdata.IndexOf("#CTRL") == -1)
                                stmpFileExName = firmwareSource.FullName.Replace("_NWDL", "_CTRL");
                            versionCategory = "System";
                            break;
                        case 1: // get Engine firmware file path			
                            verKeyWord = "ENGNVER"; if (isVERForNewNWDL) { verKeyWord = "VER_ENGN"; } else if (tdata.IndexOf("ENGN") >= 0 && tdata.IndexOf("#ENGN") == -1)
                                stmpFileExName = firmwareSource.FullName.Replace("_NWDL", "_ENGN");
                            versionCategory = "Engine";
                            break;
                        case 2: // get CLUT firmware file path, 
                            verKeyWord = "CLUTVER"; if (isVERForNewNWDL) { verKeyWord = "VER_CLUT"; } else if (tdata.IndexOf("CLUT") >= 0 && tdata.IndexOf("#CLUT") == -1)
                                stmpFileExName = firmwareSource.FullName.Replace("_NWDL", "_CLUT");
                            versionCategory = "Color Table";
                            break;
                        case 3: // get Language firmware file path
                            verKeyWord = "MSGVER"; if (isVERForNewNWDL) { verKeyWord = "VER_OPT"; } else if (tdata.IndexOf("OPT") >= 0 && tdata.IndexOf("#OPT") == -1)
                                stmpFileExName = firmwareSource.FullName.Replace("_NWDL", "_OPT");
                            versionCategory = "Optional Language";
                            break;

                        default: break;
                    }


                    var tstr = "";
                    if (!isVERForNewNWDL)
                    {
                        // Input the contents of the content file
                        var data2 = new byte[1024];
                        // Reads at most the first 1024 bytes of the companion file; any failure,
                        // such as a missing file, leaves an empty buffer, so the keyword check
                        // below skips this component.
                        try
                        {
                            using (var fs = new FileInfo(stmpFileExName).OpenRead())
                                fs.Read(data2, 0, 1024);

                        }
                        catch (Exception)
                        {
                            data2 = new byte[0];
                        }
                        txt = ascii.GetString(data2, 0, data2.Length);
                        // NWDL format firmware file have to comment by '#'
                        var strLines2 = txt.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        txt = "";
                        foreach (var strLine in strLines2)
                        {
                            if (!strLine.StartsWith("#")) txt += strLine + "\n";
                        }

                        if (txt.IndexOf(verKeyWord) < 0)
                            continue;
                        // Skips a fixed 7 characters from the keyword's start: that is the whole
                        // keyword for ENGNVER and CLUTVER, and the keyword plus one following
                        // character for KERVER and MSGVER. The next 6 characters after trimming
                        // form the key.
                        txt = txt.Substring(txt.IndexOf(verKeyWord) + 7);
                        txt = txt.Trim();
                        key = txt.Substring(0, 6);
                    }
                    else
                    {
                        if (tdata.IndexOf(verKeyWord) < 0)
                            continue;
                        // Takes the text after the full keyword, trimmed; Substring(0, 6) throws
                        // ArgumentOutOfRangeException when fewer than 6 characters remain, and the
                        // later Substring(0, 16) needs at least 16.
                        tstr = tdata.Substring(tdata.IndexOf(verKeyWord) + verKeyWord.Length);
                        tstr = tstr.Trim();
                        key = tstr.Substring(0, 6);
                    }

                    // Uses the single-argument lookup, unlike the header probes, which pass an
                    // explicit flag.
                    FirmwareItem item = firmwareKey.GetFirmwareByKey(key);
                    if (item != null)
                    {
                        // A temporary record takes FillFirmware's output so that only Model,
                        // CompLogic and Type reach fw; copying Category would overwrite the
                        // ':'-joined list being built.
                        var fw2 = new Firmware();
                        FillFirmware(fw2, item);
                        fw.Model = fw2.Model;
                        fw.CompLogic = fw2.CompLogic;
                        fw.Type = fw2.Type;

                        // ResetVersion is replaced when still null or when the new item has a
                        // non-empty value, so an earlier non-empty value survives a later empty
                        // one.
                        if ((fw.ResetVersion == null) || !String.IsNullOrEmpty(item.ResetVersion))
                            fw.ResetVersion = item.ResetVersion;
                    }

                    // Add a model
                    if (fw.Model != null)
                    {
                        // Model stays set once any component resolves, so later components append
                        // their version even when their own key was not found. Example: System
                        // 01.07 then Engine 02.00 gives Version '01.07:02.00' and Category
                        // 'System:Engine'.
                        var ver = isVERForNewNWDL ? tstr.Substring(0, 16) : txt.Substring(0, 16);
                        ver = ver.Trim();
                        fw.Version = (fw.Version.Length > 0 ? fw.Version + ":" : "") + ver;
                        fw.Category = (fw.Category.Length > 0 ? fw.Category + ":" : "") + versionCategory;
                        fw.Status = FirmwareStatus.Ok;
                    }
                }

                // Status remains the default FileDoesNotExist if no component resolved a model.
                return fw;
            }

            // Reached only when the first codename group did not match; isFalcon3Firmware tests
            // for keywords directly, while the Saturn and Discovery2 checks ask ModelHandler.
            if (isFalcon3Firmware(tdata) || isSaturnFirmware(tdata) || isDiscovery2Firmware(tdata))
            {
                fw.Version = "";
                fw.Category = "";
                string model;

                // arrModel holds the intersection of the model lists of all resolved keywords;
                // pullModel marks that no item has been seen yet.
                List<string> arrModel = new List<string>();

                var pullModel = true;
                //VER_CPKG; VER_CTRL; VER_ENGN; VER_FAX; VER_PANL; VER_SCAN; VER_OPT; VER_OPTN2; VER_OPTN3; VER_OPTN4; VER_CLUT; VER_CLUT2;
                string versionTotal = "";
                string categoryTotal = "";
                // Keywords are visited in the order ModelHandler supplies them, and only the first
                // occurrence of each is read, apart from the VER_CLUT and optional-language
                // handling below.
                foreach (var verKeyWord in firmwareKey.Keywords)
                {
                    var i = tdata.IndexOf(verKeyWord);
                    if (i >= 0) //VER_CTRL 200 01.07/VER_FAX 200 01.15/VER_NFAX 200 01.00/VER_SCAN 200 01.09/VER_FAX 200 01.15/VER_NFAX 200 01.00/VER_OPTN2 200 E1.07/VER_OPTN3 200 E1.12/VER_OPTN4 200 D1.01/VER_OPTN5 200 D1.01/VER_ENGN C55 01.02
                    {
                        // When a VER_OPT_ form appears anywhere in the text, the start index moves
                        // by 3, so the three characters after the first VER_OPT are skipped.
                        if (verKeyWord.Equals("VER_OPT") && tdata.IndexOf(verKeyWord + "_") >= 0) i = i + 3;
                        var tstr = tdata.Substring(i + verKeyWord.Length).Trim();
                        key = tstr.Substring(0, 6);
                        // VER_CLUT also matches the start of VER_CLUT2; if the first hit is
                        // followed by '2', the next occurrence is used instead, and the keyword is
                        // skipped when there is none.
                        if (verKeyWord.Equals("VER_CLUT") && tdata.Substring(i + verKeyWord.Length).StartsWith("2"))
                        {
                            i = tdata.IndexOf(verKeyWord, i + 1);
                            if (i < 0)
                                continue;
                            tstr = tdata.Substring(i + verKeyWord.Length).Trim();
                            key = tstr.Substring(0, 6);
                        }
                        var ver = tstr.Substring(0, 16).Trim();

                        // An unknown key for any keyword present in the text rejects the whole
                        // file with null, discarding the models and versions already gathered.
                        FirmwareItem item = firmwareKey.GetFirmwareByKey(key);
                        if (item != null)
                        {
                            // Example: a first item listing A, B, C and a later one listing B, C,
                            // D leave arrModel as B, C and Model as 'B, C'; an item sharing no
                            // model empties Model.
                            if (pullModel)
                            {
                                arrModel.AddRange(item.Models);
                                pullModel = false;
                            }
                            else
                            {
                                var itemModels = new List<string>(item.Models);
                                // ToList snapshots the matches, so removing from arrModel inside
                                // the loop does not alter the sequence being enumerated.
                                foreach (var m in arrModel.Where(m => !itemModels.Contains(m)).ToList())
                                {
                                    arrModel.Remove(m);
                                }
                            }

                            model = "";
                            foreach (var m in arrModel)
                            {
                                model += (model.Length > 0 ? ", " : "") + m;
                            }
                            fw.Model = model;
                            // Type and CompLogic come from the latest resolved item, overwriting
                            // earlier values.
                            fw.Type = item.Type;
                            fw.CompLogic = item.CompLogic;

                            if ((fw.ResetVersion == null) || !String.IsNullOrEmpty(item.ResetVersion))
                                fw.ResetVersion = item.ResetVersion;

                            if ((fw.Optional == null) || !String.IsNullOrEmpty(item.Optional))
                                fw.Optional = item.Optional;

                            var category = firmwareKey.GetCategoryByKeyword(verKeyWord);

                            if ((fw.Optional != null) && fw.Optional.Equals("true"))
                            {
                                if (verKeyWord.Equals("VER_OPT"))
                                {
                                    // tstr starts after the current keyword, so counting VER_OPT
                                    // in it and adding one covers this occurrence and every later
                                    // one; three occurrences in all give iFcnt 3.
                                    var iFcnt = Regex.Matches(tstr, "VER_OPT").Count + 1;

                                    for (var j = 0; j < iFcnt; j++)
                                    {
                                        // A version containing the item's non-empty ResetVersion
                                        // is left out of the collected list.
                                        if ((String.IsNullOrEmpty(item.ResetVersion) || !(ver.Contains(item.ResetVersion))))
                                        {
                                            versionTotal = versionTotal + ver + ":";
                                            categoryTotal = categoryTotal + category + ":";
                                        }

                                        i = tdata.IndexOf(verKeyWord, i + 1);
                                        if (i < 0)
                                            break;
                                        tstr = tdata.Substring(i + verKeyWord.Length).Trim();
                                        // A leading '_' marks a VER_OPT_ form, whose three
                                        // characters after the keyword are skipped before the
                                        // 16-character version is read.
                                        if (tstr.Substring(0, 1).Equals("_"))
                                            tstr = tstr.Substring(3).Trim();
                                        ver = tstr.Substring(0, 16).Trim();
                                    }

                                    if (versionTotal.Length > 0)
                                    {
                                        // Drops the trailing ':' so the joined list merges into
                                        // fw.Version below; if every entry was excluded, ver keeps
                                        // the last version read.
                                        ver = versionTotal.Substring(0, versionTotal.Length - 1);
                                        category = categoryTotal.Substring(0, categoryTotal.Length - 1);
                                    }
                                }
                            }
                            // Add a model
                            fw.Version = (fw.Version.Length > 0 ? fw.Version + ":" : "") + ver;
                            fw.Category = (fw.Category.Length > 0 ? fw.Category + ":" : "") + category;
                        }
                        else
                            return null;
                    }
                }
                // Ok is set even when no keyword occurred in the text, leaving Version and
                // Category empty.
                fw.Status = FirmwareStatus.Ok;

                if (fw.Type == FIRMWARE_TYPE_AQUARIUS)
                {
                    // An AQUARIUS result needs a companion binary. Several categories map to
                    // DL_ALLD, and a single System, Engine or Optional Language category maps to
                    // DL_CTRL, DL_ENGN or DL_OPTN. Anything else, including an empty Category,
                    // gives InvalidFile.
                    var fmVersions = fw.Category.Split(':');
                    var fmType = "";

                    if (fmVersions.Length > 1)
                    {
                        fmType = "DL_ALLD";
                    }
                    else
                    {
                        if (fw.Category.Contains("System")) fmType = "DL_CTRL";
                        else if (fw.Category.Contains("Engine")) fmType = "DL_ENGN";
                        else if (fw.Category.Contains("Optional Language")) fmType = "DL_OPTN";
                        else
                        {
                            fw.Status = FirmwareStatus.InvalidFile;
                            return fw;
                        }
                    }

                    // The binary takes the source's extension; a source ending in .dat, for
                    // example, requires DL_CTRL.dat beside it.
                    fmType += firmwareSource.Extension;

                    log.LogDebug("Firmware upgrade: Firmware: AQUARIUS: Binary file: {0}", fmType);

                    // The path joins the directory and name with a backslash; a missing binary
                    // marks the result InvalidFile but keeps the parsed fields.
                    if (!File.Exists(firmwareSource.Directory + "\\" + fmType))
                    {
                        fw.Status = FirmwareStatus.InvalidFile;
                        return fw;
                    }
                    FileInfo fmInfo = new FileInfo(firmwareSource.Directory + "\\" + fmType);
                    fw.FirmwareBinaryFileInfoName = fmInfo.Name;
                }
                return fw;
            }

            // Reached with VER_CTRL only when FILE_PART1 is also present, since otherwise
            // isFalcon3Firmware would have taken the text; the first VER_CTRL entry alone supplies
            // the key and version.
            if (tdata.IndexOf("VER_CTRL") >= 0)
            {
                tdata = tdata.Substring(tdata.IndexOf("VER_CTRL") + "VER_CTRL".Length);
                tdata = tdata.Trim();
                key = tdata.Substring(0, 6);
                var item = firmwareKey.GetFirmwareByKey(key);
                if (item != null)
                {
                    FillFirmware(fw, item);
                    fw.Version = tdata.Substring(0, 16).Trim();
                    fw.Status = FirmwareStatus.Ok;
                    return fw;
                }
            }

            // VER_FAX arrives here only together with FAX_FILE, while VER_NFAX is not tested by
            // isFalcon3Firmware; "VER_NFAX" does not contain "VER_FAX", so the two checks are
            // independent.
            if (tdata.Contains("VER_FAX") || tdata.Contains("VER_NFAX"))
            {
                string keyFax = null;
                string keyNfax = null;
                string faxData = null;
                string nfaxData = null;
                if (tdata.Contains("VER_FAX"))
                {
                    faxData = tdata.Substring(tdata.IndexOf("VER_FAX") + "VER_FAX".Length);
                    faxData = faxData.Trim();
                    keyFax = faxData.Substring(0, 6);
                }
                if (tdata.Contains("VER_NFAX"))
                {
                    nfaxData = tdata.Substring(tdata.IndexOf("VER_NFAX") + "VER_NFAX".Length);
                    nfaxData = nfaxData.Trim();
                    keyNfax = nfaxData.Substring(0, 6);
                }

                var itemFax = firmwareKey.GetFirmwareByKey(keyFax);
                var itemNfax = firmwareKey.GetFirmwareByKey(keyNfax);

                if (itemFax != null || itemNfax != null)
                {
                    // The fax item is used when both resolve, so Type, Category and CompLogic come
                    // from it.
                    FillFirmware(fw, itemFax ?? itemNfax);

                    Firmware fw2;
                    // With only one item resolved, the version comes from the text after that
                    // item's keyword.
                    if (itemNfax == null || itemFax == null)
                    {
                        var versionData = itemNfax == null ? faxData : nfaxData;
                        versionData = versionData ?? tdata.Substring(tdata.IndexOf("VER_NFAX") + "VER_NFAX".Length);
                        fw.Version = versionData.Substring(0, 16).Trim();
                        fw.Status = FirmwareStatus.Ok;
                        return fw;
                    }

                    // When both keys resolve, the NFAX item's models and category are appended to
                    // the fax ones with ', ' and ':'.
                    fw2 = new Firmware();
                    FillFirmware(fw2, itemNfax);

                    if (nfaxData == null)
                    {
                        fw.Status = FirmwareStatus.InvalidFile;
                        return fw;
                    }

                    fw.Model = fw.Model + ", " + fw2.Model;
                    fw.Category = fw.Category + ":" + fw2.Category;
                    fw.Version = fw.Version + ":" + nfaxData.Substring(0, 16).Trim();
                    fw.Status = FirmwareStatus.Ok;
                    return fw;
                }
            }

            // Firmware information not found anywhere
            return fw;
        }

        /// <summary>
        /// Reads component versions from another file of a package. The whole data is decoded with
        /// no size limit or '#' filtering, and each keyword's first occurrence contributes a
        /// 16-character version and its category. firmwareInfo needs a non-null Category; if it
        /// contains System, VER_CPKG is skipped. Model, Type and Status are not set, so Status
        /// stays FileDoesNotExist.
        /// </summary>
        public static Firmware ParseDetails(byte[] data, FileInfo firmwareSource, Firmware firmwareInfo)
        {
            if (data == null)
                return null;

            var fw = new Firmware();
            fw.RawData = data;

            var firmwareKey = ModelHandler.Instance;

            var ascii = new ASCIIEncoding();
            var tdata = ascii.GetString(data, 0, data.Length);

            fw.Version = "";
            fw.Category = "";
            bool isSystemInstalled = firmwareInfo.Category.Contains("System");


            //VER_CPKG;VER_CTRL;VER_ENGN;VER_FAX;VER_PANL;VER_SCAN;VER_OPT;VER_OPTN2;VER_OPTN3;VER_OPTN4;VER_CLUT;VER_CLUT2;
            foreach (var verKeyWord in firmwareKey.Keywords)
            {
                if (isSystemInstalled && verKeyWord == "VER_CPKG") continue;
                var i = tdata.IndexOf(verKeyWord);
                if (i >= 0)
                {
                    var tstr = tdata.Substring(i + verKeyWord.Length).Trim();

                    var ver = tstr.Substring(0, 16).Trim();

                    var category = firmwareKey.GetCategoryByKeyword(verKeyWord);
                    // Add a model
                    fw.Version = (fw.Version.Length > 0 ? fw.Version + ":" : "") + ver;
                    fw.Category = (fw.Category.Length > 0 ? fw.Category + ":" : "") + category;
                }
            }

            return fw;
        }

        /// <summary>
        /// Each codename check passes the filtered text and its codename constant to
        /// ModelHandler.IsFirmwareForCodename.
        /// </summary>
        private static bool isDolphinNetFirmware(string tdata)
        {
            var firmwareKey = ModelHandler.Instance;
            return firmwareKey.IsFirmwareForCodename(tdata, CODENAME_DOLPHIN_NET);
        }

        private static bool is5thPlusFirmware(string tdata)
        {
            var firmwareKey = ModelHandler.Instance;
            return firmwareKey.IsFirmwareForCodename(tdata, CODENAME_5TH_PLUS);
        }

        private static bool isCassiopeaFirmware(string tdata)
        {
            var firmwareKey = ModelHandler.Instance;
            return firmwareKey.IsFirmwareForCodename(tdata, CODENAME_CASSIOPEA);
        }

        private static bool isSaturnFirmware(string tdata)
        {
            var firmwareKey = ModelHandler.Instance;
            return firmwareKey.IsFirmwareForCodename(tdata, CODENAME_SATURN);
        }

        private static bool isDiscovery2Firmware(string tdata)
        {
            var firmwareKey = ModelHandler.Instance;
            return firmwareKey.IsFirmwareForCodename(tdata, CODENAME_DISCOVERY2);
        }

        /// <summary>
        /// Copies a lookup result into a record, and a null item leaves the record unchanged.
        /// Models are joined with ', ', so [A, B] gives 'A, B'. Type, Category and CompLogic are
        /// overwritten, while ResetVersion and Optional are replaced only when still null or when
        /// the item's value is non-empty.
        /// </summary>
        private static void FillFirmware(Firmware firmware, FirmwareItem fwItem)
        {
            if (fwItem == null)
                return;

            // Concatenate all the strings in the List using commas (,) and spaces.
            firmware.Model = string.Empty;
            foreach (var s in fwItem.Models)
            {
                firmware.Model += (firmware.Model.Length > 0 ? ", " : "") + s;
            }

            firmware.Type = fwItem.Type;
            firmware.Category = fwItem.Category;
            firmware.CompLogic = fwItem.CompLogic;

            if ((firmware.ResetVersion == null) || !String.IsNullOrEmpty(fwItem.ResetVersion))
                firmware.ResetVersion = fwItem.ResetVersion;

            if ((firmware.Optional == null) || !String.IsNullOrEmpty(fwItem.Optional))
                firmware.Optional = fwItem.Optional;
        }

        /// <summary>
        /// Labels and values are concatenated with no separator, and 'Undefined; ' appears only for
        /// null fields: Model 'X' with the rest null gives 'ModelXVersionUndefined; TypeUndefined;
        /// CategoryUndefined; CompLogicUndefined'.
        /// </summary>
        public override string ToString()
        {
            return string.Empty
                + "Model" + (Model ?? "Undefined; ")
                + "Version" + (Version ?? "Undefined; ")
                + "Type" + (Type ?? "Undefined; ")
                + "Category" + (Category ?? "Undefined; ")
                + "CompLogic" + (CompLogic ?? "Undefined");
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true for VER_CTRL without FILE_PART1, for
        /// VER_FAX without FAX_FILE, or for any of VER_ENGN, VER_SCAN or VER_PANL.
        /// </summary>
        private static bool isFalcon3Firmware(string tdata)
        {
            //VER_CPKG; VER_CTRL; VER_ENGN; VER_FAX; VER_NFAX; VER_PANL; VER_SCAN;
            return tdata.Contains("VER_CTRL") && !tdata.Contains("FILE_PART1")
                   || tdata.Contains("VER_FAX") && !tdata.Contains("FAX_FILE")
                   || tdata.Contains("VER_ENGN")
                   || tdata.Contains("VER_SCAN")
                   || tdata.Contains("VER_PANL");
        }

        /// <summary>
        /// Information about the firmware’s target model(s).
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Version of the firmware that is updated by the upgrader or is related to the firmware.
        /// If the firmware contains multiple parts, this variable will contain all the version info 
        /// separated by a ":".
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// It contains the type of the firmware. The convention for the name is to use the designated 
        /// codename for the products related to the firmware. The problem is, sometimes a single firmware 
        /// file is used across different models with different codenames.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Contains the different value in the category for a given device.
        /// </summary>
        public string Category { get; set; }

        public string CompLogic { get; set; }

        /// <summary>
        /// New records start as FileDoesNotExist, so IsValid is true only after a parse path sets
        /// Ok.
        /// </summary>
        public FirmwareStatus Status { get; set; } = FirmwareStatus.FileDoesNotExist;

        /// <summary>
        /// Determine if a firmware file is valid
        /// </summary>
        public bool IsValid => Status == FirmwareStatus.Ok;

        /// <summary>
        /// This variable stores the firmware file’s byte array after it has been read from the disk or 
        /// from another location.
        /// </summary>
        public byte[] RawData { get; set; }

        /// <summary>
        /// Get-only and created with each record, so the dictionary itself cannot be replaced, only
        /// filled.
        /// </summary>
        public Dictionary<FirmwareResultKey, UpgradeResult> Results { get; } = new Dictionary<FirmwareResultKey, UpgradeResult>();
        public string FirmwareFileInfoName { get; set; }
        public string FirmwareFileInfoFullName { get; set; }
        public string FirmwareBinaryFileInfoName { get; set; }
        public string ResetVersion { get; set; }
        public string Optional { get; set; }

        /// <summary>
        /// True for any value outside KnownTypes, including null, case variants such as 'ib2x', and
        /// the CODENAME constants.
        /// </summary>
        public static bool IsUnknownType(string type)
        {
            return !KnownTypes.Contains(type);
        }
    }
}
