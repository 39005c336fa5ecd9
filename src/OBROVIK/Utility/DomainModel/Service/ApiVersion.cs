/*
 * Pairs each API version tag with a title string as compile-time constants, with no methods or
 * state. The tag is the short form, such as "v1.4", and the title is either the same string or the
 * tag with a stage word appended.
 */
namespace OBROVIK.Utility.DomainModel.Service
{
    /// <summary>
    /// Because these are const, each value is copied into any assembly that reads it when that
    /// assembly is built, so a changed value takes effect there only after it is rebuilt.
    /// </summary>
    public static class ApiVersion
    {
        /// <summary>
        /// Alpha, Beta and RTM come first and use the v0.8, v0.9 and v1.0 tags. The ObrovikXXYY
        /// constants that follow encode major XX and minor YY, so Obrovik0104 is v1.4.
        /// </summary>
        public const string AlphaVersion  = "v0.8";
        /// <summary>
        /// Only Alpha, Beta, RTM and the setup tool have a title that differs from the tag; every
        /// other title repeats its tag exactly.
        /// </summary>
        public const string AlphaVersionTitle = "v0.8 Alpha";

        public const string BetaVersion = "v0.9";
        public const string BetaVersionTitle = "v0.9 Beta";

        public const string RtmVersion = "v1.0";
        public const string RtmVersionTitle = "v1.0 RTM";

        public const string Obrovik0101Version = "v1.1";
        public const string Obrovik0101VersionTitle = "v1.1";

        public const string Obrovik0102Version = "v1.2";
        public const string Obrovik0102VersionTitle = "v1.2";

        public const string Obrovik0104Version = "v1.4";
        public const string Obrovik0104VersionTitle = "v1.4";

        public const string Obrovik0105Version = "v1.5";
        public const string Obrovik0105VersionTitle = "v1.5";

        public const string Obrovik0106Version = "v1.6";
        public const string Obrovik0106VersionTitle = "v1.6";

        public const string Obrovik0107Version = "v1.7";
        public const string Obrovik0107VersionTitle = "v1.7";

        public const string Obrovik0108Version = "v1.8";
        public const string Obrovik0108VersionTitle = "v1.8";

        public const string Obrovik0109Version = "v1.9";
        public const string Obrovik0109VersionTitle = "v1.9";

        public const string Obrovik0200Version = "v2.0";
        public const string Obrovik0200VersionTitle = "v2.0";

        public const string Obrovik0201Version = "v2.1";
        public const string Obrovik0201VersionTitle = "v2.1";

        public const string Obrovik0202Version = "v2.2";
        public const string Obrovik0202VersionTitle = "v2.2";

        public const string Obrovik0205Version = "v2.5";
        public const string Obrovik0205VersionTitle = "v2.5";

        public const string Obrovik0300Version = "v3.0";
        public const string Obrovik0300VersionTitle = "v3.0";

        public const string Obrovik0301Version = "v3.1";
        public const string Obrovik0301VersionTitle = "v3.1";

        public const string Obrovik0302Version = "v3.2";
        public const string Obrovik0302VersionTitle = "v3.2";

        public const string Obrovik0303Version = "v3.3";
        public const string Obrovik0303VersionTitle = "v3.3";
        
        public const string Obrovik0305Version = "v3.5";
        public const string Obrovik0305VersionTitle = "v3.5";

        public const string Obrovik0400Version = "v4.0";
        public const string Obrovik0400VersionTitle = "v4.0";

        public const string Obrovik0401Version = "v4.1";
        public const string Obrovik0401VersionTitle = "v4.1";

        /// <summary>
        /// This tag and LET1.0 below have no leading v and put a letter prefix before the number,
        /// so they do not follow the vX.Y pattern of the tags above.
        /// </summary>
        public const string NetGW10Version = "NetGW1.0";
        public const string NetGW10VersionTitle = "NetGW1.0";

        public const string LET10Version = "LET1.0";
        public const string LET10VersionTitle = "LET1.0";

        /// <summary>
        /// "v0.90" is a different string from BetaVersion's "v0.9", so an ordinal comparison treats
        /// them as distinct even though the numbers read alike.
        /// </summary>
        public const string SetupToolVersion = "v0.90";
        public const string SetupToolVersionTitle = "v0.90 KSLP";
    }
}
