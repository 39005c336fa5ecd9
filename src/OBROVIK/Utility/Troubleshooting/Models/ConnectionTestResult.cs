/*
 * Holds the outcome of a connection check for serialisation: a status, and on failure a message, a
 * masked connection string and a hint for the user.
 */
namespace OBROVIK.Utility.Troubleshooting.Models
{
   using System.Runtime.Serialization;

   using OBROVIK.Utility.Troubleshooting.Models.Enums;

   [DataContract]
    public class ConnectionTestResult
    {
         [DataMember] public Status Status { get; set; }

         [DataMember] public Reason Reason { get; set; }

         [DataMember] public string Description { get; set; }

         [DataMember] public string ConnectionString { get; set; }

         [DataMember] public string Suggestion { get; set; }
    }
}
