/*
 * Reads the binary header of an application package, from a file path or a byte array, and exposes
 * the name, localized names, version, ID, header versions and activation flag found there. Both
 * constructors hand a stream to Parse, which reads fields in a fixed order with multi-byte
 * integers stored big-endian. All state is set once during construction and only read afterwards.
 * The validity checks compare the signature and the second header's major version against
 * HyPASMajorVersion and MobileMajorVersion.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers
{
  using System;
  using System.Collections;
  using System.IO;
  using System.Text;

  public sealed class PackageHelper
  {
    private readonly string _file;

    private string _sAppName = string.Empty;

    private string _sAppVersion = string.Empty;

    private string _sID = string.Empty;

    private bool _isKMC;

    private short _nHeader1MajorVersion;

    private short _nHeader1MinorVersion;

    private short _nHeader2MajorVersion;

    private short _nHeader2MinorVersion;

    private bool _isActivationRequired;

    /// <summary>
    /// Language codes are matched to name slots by position: slot i of the package is stored under
    /// _lang[i], so at most nine names can be recorded.
    /// </summary>
    private readonly string[] _lang = { "en-us", "ja", "de", "fr", "es", "it", "nl", "pt-br", "ru" };

    /// <summary>
    /// Keys are the lowercase codes from _lang; GetLocalizedApplicationName lowercases its argument
    /// to match them.
    /// </summary>
    private readonly Hashtable _hashLocalizedName = new Hashtable();

    public const int HyPASMajorVersion = 2;

    public const int MobileMajorVersion = 153;

    public bool IsKMC => this._isKMC;

    public string FileName => this._file;

    public int Header1MajorVersion => this._nHeader1MajorVersion;

    public int Header1MinorVersion => this._nHeader1MinorVersion;

    public int Header2MajorVersion => this._nHeader2MajorVersion;

    public int Header2MinorVersion => this._nHeader2MinorVersion;

    public string ApplicationName => this._sAppName;

    public string ApplicationVersion => this._sAppVersion;

    public string ApplicationID => this._sID;

    public bool IsActivationRequired => this._isActivationRequired;

    public Hashtable LocalizedNames => this._hashLocalizedName;

    /// <summary>
    /// True for a package with the KMC signature and a second-header major of 2, or for any package
    /// whose second-header major is 153 whatever its signature; for example, major bytes 00 02
    /// without KMC give false.
    /// </summary>
    public bool IsPeckageValid
    {
      get
      {
        if (this.IsKMC && this.IsHyPas)
        {
          return true;
        }
        return this.IsMobile;
      }
    }

    /// <summary>
    /// Compares against HyPASMajorVersion.
    /// </summary>
    public bool IsHyPas => this.Header2MajorVersion == HyPASMajorVersion;

    /// <summary>
    /// Compares against MobileMajorVersion.
    /// </summary>
    public bool IsMobile => this.Header2MajorVersion == MobileMajorVersion;

    public PackageHelper(string packagePath)
    {
      this._file = packagePath;
      // Errors opening the file reach the caller, because only Parse's reading is inside the
      // catch.
      using (FileStream stream = File.OpenRead(this._file))
      {
        this.Parse(stream);
      }
    }

    public PackageHelper(byte[] package)
    {
      this._file = string.Empty;
      using (MemoryStream stream = new MemoryStream(package))
      {
        this.Parse(stream);
      }
    }

    private void Parse(Stream stream)
    {
      // Disposing the reader also disposes the stream passed in.
      using (BinaryReader binaryReader = new BinaryReader(stream))
      {
        long length = binaryReader.BaseStream.Length;
        // Any exception while reading is caught and discarded, so a short or malformed package
        // still builds an object. Fields assigned before the failure keep their values and later
        // ones stay at their defaults.
        try
        {
          byte[] signatureBytes = new byte[3];
          short header1MajorVersion = 0;
          short header1MinorVersion = 0;
          binaryReader.Read(signatureBytes, 0, 3);
          StringBuilder signatureBuilder = new StringBuilder();
          signatureBuilder.Append((char)signatureBytes[0]);
          signatureBuilder.Append((char)signatureBytes[1]);
          signatureBuilder.Append((char)signatureBytes[2]);
          // The signature is compared as three single-byte characters; for anything else _isKMC
          // stays false but parsing continues.
          if (signatureBuilder.ToString().Equals("KMC"))
          {
            this._isKMC = true;
          }

          // The skipped byte and the integers read and discarded below keep the reader aligned
          // with later fields; removing any read shifts every following offset.
          binaryReader.ReadByte();
          byte[] array2 = new byte[4];
          array2 = binaryReader.ReadBytes(4);
          // Integers are big-endian in the package: on a little-endian machine the bytes are
          // reversed before BitConverter, so bytes 00 02 read as 2, not 512.
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array2);
          }

          BitConverter.ToInt32(array2, 0);
          byte[] header1MajorBytes = new byte[2];
          byte[] header1MinorBytes = new byte[2];
          header1MajorBytes = binaryReader.ReadBytes(2);
          header1MinorBytes = binaryReader.ReadBytes(2);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(header1MajorBytes);
          }

          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(header1MinorBytes);
          }

          header1MajorVersion = BitConverter.ToInt16(header1MajorBytes, 0);
          header1MinorVersion = BitConverter.ToInt16(header1MinorBytes, 0);
          this._nHeader1MajorVersion = header1MajorVersion;
          this._nHeader1MinorVersion = header1MinorVersion;
          byte[] array5 = new byte[4];
          array5 = binaryReader.ReadBytes(4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array5);
          }

          BitConverter.ToInt32(array5, 0);
          byte[] array6 = new byte[4];
          array6 = binaryReader.ReadBytes(4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array6);
          }

          BitConverter.ToInt32(array6, 0);
          byte[] array7 = new byte[4];
          array7 = binaryReader.ReadBytes(4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array7);
          }

          BitConverter.ToInt32(array7, 0);
          byte[] header2MajorBytes = new byte[2];
          byte[] header2MinorBytes = new byte[2];
          // The second header's major and minor start at byte offset 24 (3 signature bytes, 1
          // skipped, 4, header 1's 2+2, then three 4-byte integers), and they drive IsHyPas and
          // IsMobile.
          header2MajorBytes = binaryReader.ReadBytes(2);
          header2MinorBytes = binaryReader.ReadBytes(2);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(header2MajorBytes);
          }

          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(header2MinorBytes);
          }

          short header2MajorVersion = BitConverter.ToInt16(header2MajorBytes, 0);
          short header2MinorVersion = BitConverter.ToInt16(header2MinorBytes, 0);
          this._nHeader2MajorVersion = header2MajorVersion;
          this._nHeader2MinorVersion = header2MinorVersion;
          byte[] array10 = new byte[4];
          array10 = binaryReader.ReadBytes(4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array10);
          }

          BitConverter.ToInt32(array10, 0);
          byte[] nameCountBytes = new byte[4];
          nameCountBytes = binaryReader.ReadBytes(4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(nameCountBytes);
          }

          int nameCount = BitConverter.ToInt32(nameCountBytes, 0);
          // Each name occupies a fixed 256-byte UTF-8 slot. A count above nine makes _lang[i]
          // throw, which the catch absorbs, leaving the version, ID and activation flag unset.
          for (int i = 0; i < nameCount; i++)
          {
            byte[] nameSlot = new byte[256];
            binaryReader.Read(nameSlot, 0, 256);
            // Trailing zero padding is trimmed from the 256-byte slot; an all-zero slot gives lastIndex
            // = -1 and an empty string.
            int lastIndex = 255;
            while (lastIndex >= 0 && nameSlot[lastIndex] == 0)
            {
              lastIndex--;
            }

            string localizedName = Encoding.UTF8.GetString(nameSlot, 0, lastIndex + 1);
            // The first slot defines ApplicationName, and an empty later slot falls back to it; if
            // the first slot is empty the name stays empty.
            if (i == 0)
            {
              this._sAppName = localizedName;
            }

            if (localizedName == string.Empty)
            {
              localizedName = this._sAppName;
            }

            this._hashLocalizedName.Add(this._lang[i], localizedName);
          }

          // A further 128 bytes per name are skipped before the version field.
          binaryReader.ReadBytes(128 * nameCount);
          byte[] versionBytes = new byte[16];
          binaryReader.Read(versionBytes, 0, 16);
          StringBuilder versionBuilder = new StringBuilder();
          // Version and ID are fixed-width fields ending at the first zero byte, each byte taken
          // as one character without UTF-8 decoding; for example, bytes 31 2E 30 00 give 1.0.
          for (int j = 0; j < 16; j++)
          {
            if (versionBytes[j] == 0)
            {
              break;
            }

            versionBuilder.Append((char)versionBytes[j]);
          }

          this._sAppVersion = versionBuilder.ToString();
          byte[] idBytes = new byte[6];
          binaryReader.Read(idBytes, 0, 6);
          StringBuilder idBuilder = new StringBuilder();
          for (int k = 0; k < 6; k++)
          {
            if (idBytes[k] == 0)
            {
              break;
            }

            idBuilder.Append((char)idBytes[k]);
          }

          this._sID = idBuilder.ToString();
          byte[] array15 = new byte[2];
          binaryReader.Read(array15, 0, 2);
          byte[] array16 = new byte[256];
          binaryReader.Read(array16, 0, 256);
          StringBuilder stringBuilder4 = new StringBuilder();
          for (int l = 0; l < 256; l++)
          {
            if (array16[l] == 0)
            {
              break;
            }

            stringBuilder4.Append((char)array16[l]);
          }

          byte[] array17 = new byte[4];
          binaryReader.Read(array17, 0, 4);
          byte[] array18 = new byte[4];
          binaryReader.Read(array18, 0, 4);
          byte[] array19 = new byte[4];
          binaryReader.Read(array19, 0, 4);
          if (BitConverter.IsLittleEndian)
          {
            Array.Reverse(array19);
          }

          // Only a big-endian value of exactly 1 sets IsActivationRequired; any other value, or a
          // failure earlier in parsing, leaves it false.
          if (BitConverter.ToInt32(array19, 0) == 1)
          {
            this._isActivationRequired = true;
          }
        }
        catch (Exception)
        {
        }
      }
    }

    public string GetLocalizedApplicationName(string sLangCode)
    {
      string result = this.ApplicationName;
      // Falls back to ApplicationName when no names were parsed or the language has no entry.
      // sLangCode is lowercased only when the table is non-empty, so a null code throws only in
      // that case.
      if (this._hashLocalizedName.Keys.Count != 0 && this._hashLocalizedName[sLangCode.ToLower()] != null)
      {
        result = (string)this._hashLocalizedName[sLangCode.ToLower()];
      }

      return result;
    }

    /// <summary>
    /// Joins every property as label and value pairs, each prefixed by a space, with no other
    /// separator.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendFormat(" ID: {0}", ApplicationID);
      stringBuilder.AppendFormat(" Name: {0}", ApplicationName);
      stringBuilder.AppendFormat(" Version: {0}", ApplicationVersion);
      stringBuilder.AppendFormat(string.Format(" Is activation required: {0}", IsActivationRequired));
      stringBuilder.AppendFormat(string.Format(" Is peckage valid: {0}", IsPeckageValid));
      stringBuilder.AppendFormat(string.Format(" Is KMC: {0}", IsKMC));
      stringBuilder.AppendFormat(string.Format(" Is HyPAS: {0}", IsHyPas));
      stringBuilder.AppendFormat(string.Format(" Is mobile: {0}", IsMobile));
      stringBuilder.AppendFormat(" File name: {0}", FileName);
      stringBuilder.AppendFormat(string.Format(" Header 1: {0}.{1}", Header1MajorVersion, Header1MinorVersion));
      stringBuilder.AppendFormat(string.Format(" Header 2: {0}.{1}", Header2MajorVersion, Header2MinorVersion));
      return stringBuilder.ToString();
    }
  }
}
