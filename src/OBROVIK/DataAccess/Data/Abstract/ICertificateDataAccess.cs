/*
 * Declares per-device certificate lookup by certificate number, plus reading and inserting or
 * updating that device's available-protocol constraints.
 */
using OBROVIK.Utility.DomainModel.CertificateManagement;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface ICertificateDataAccess
    {
        string GetCertificateContent(string deviceId, string certificateNumber);

        AvailableProtocolsConstraints GetProtocolsConstraints(string deviceId);

        void InsertOrUpdateProtocolConstraints(string deviceId, AvailableProtocolsConstraints constraints);
    }
}
