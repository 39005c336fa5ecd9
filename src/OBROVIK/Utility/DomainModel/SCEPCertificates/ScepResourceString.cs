namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    /// <summary>
    /// A static class containing all resource strings used in the SCEP feature. Use these strings to look up translatable resource strings in the database.
    /// </summary>
    public static class ScepResourceString
    {
       /// <summary>
       /// These are lookup keys, not display text, so a rename needs the same key in the resource
       /// data. Each operation has a Title key and a success message key; the SCEP connection pair
       /// has a fail message instead.
       /// </summary>
       public const string UnenrollTitle = "str_lbl_certificates-unenrollment";
       public const string UnenrollMsgSuccess = "str_lbl_certificates-unenrollment-successfully";
       public const string EnrollTitle = "str_lbl_certificates-enrollment";
       public const string EnrollMsgSuccess = "str_lbl_certificates-enrollment-successfully";
       public const string CleanTitle = "str_lbl_certificates-cleaning";
       public const string CleanMsgSuccess = "str_lbl_certificates-cleaning-successfully";
       public const string RolloverTitle = "str_lbl_certificates-rollover";
       public const string RolloverMsgSuccess = "str_lbl_certificates-rollover-successfully";
       public const string RenewTitle = "str_lbl_certificates-renew";
       public const string RenewMsgSuccess = "str_lbl_certificates-renew-successfully";
       public const string ScepConnTitle = "str_lbl_scep-connection";
       public const string ScepConnMsgFail = "str_lbl_scep-connection-fail";
    }
}
