/*
 * Turns one parsed CSV row into a serial number, a certificate path and a password, read from
 * columns 0, 1 and 2.
 */
namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    public class UploadedCsvRow
    {
        private const int serialNumber = 0;
        private const int certificatePath = 1;
        private const int passwordNumber = 2;

        public UploadedCsvRow(string[] parsedRow)
        {
            // Column 0 is read without a length check, so the array needs at least one element.
            // Missing later columns leave their properties null; for example, a two-column row
            // gets no password.
            SerialNumber = parsedRow.GetValue(serialNumber) as string;

            if (parsedRow.Length > 1)
            {
                CertificatePath = parsedRow.GetValue(certificatePath) as string;
            }

            if (parsedRow.Length > 2)
            {
                Password = parsedRow.GetValue(passwordNumber) as string;
            }
        }

        public string SerialNumber { get; private set; }

        public string CertificatePath { get; private set; }

        public string Password { get; private set; }
    }
}
