/*
 * Plain holder for a certificate's ID, name, information and subject, each backed by a private
 * field. The two-argument constructor sets only ID and Name, leaving Information and Subject null.
 */
namespace OBROVIK.Utility.DomainModel.Device.Certificates.Models
{
    public class CertificateInfo
    {
        private string id;
        private string name;
        private string information;
        private string subject;

        public CertificateInfo()
        {
        }

        public CertificateInfo(string id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Information
        {
            get { return information; }
            set { information = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
    }
}
