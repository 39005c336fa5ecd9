/*
 * Data-contract settings that choose the database type and the server connection values,
 * serialised under camel-case member names. Equality compares all six properties by value, and the
 * hash uses a subset of them.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.Troubleshooting.Common.Security;
using OBROVIK.Utility.Troubleshooting.Models.Enums;

namespace OBROVIK.Utility.Troubleshooting.Models
{
    [DataContract(Name = "databaseSettings")]
    public class DatabaseSettings
    {
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so an instance of a derived type never equals a
            // base instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((DatabaseSettings)obj);
        }

        /// <summary>
        /// Strings are compared by ordinal value, and two nulls count as equal; a null PortNumber
        /// equals only another null.
        /// </summary>
        protected bool Equals(DatabaseSettings other)
        {
            return DatabaseType == other.DatabaseType && string.Equals (Server, other.Server) && PortNumber == other.PortNumber && string.Equals (UserID, other.UserID) && string.Equals (Password, other.Password) && DatabaseName == other.DatabaseName;
        }

        /// <summary>
        /// Leaves out DatabaseType and DatabaseName, which is still consistent with Equals because
        /// objects that are equal share the four values hashed here. A null string contributes 0,
        /// and a null PortNumber also hashes to 0.
        /// </summary>
        public override int GetHashCode ()
        {
            unchecked
            {
                var hashCode = Server != null ? Server.GetHashCode () : 0;
                hashCode = (hashCode * 397) ^ PortNumber.GetHashCode ();
                hashCode = (hashCode * 397) ^ (UserID != null ? UserID.GetHashCode () : 0);
                hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode () : 0);
                return hashCode;
            }
        }

        [DataMember(Name = "databaseType")]
        public DatabaseType DatabaseType { get; set; } = DatabaseType.NONE;

        [DataMember(Name = "server")]
        public string Server { get; set; }

        /// <summary>
        /// Nullable so that an absent port can be told apart from a given one; the Firebird manager
        /// treats null and 0 alike as its default port.
        /// </summary>
        [DataMember(Name = "port")]
        public int? PortNumber { get; set; }

        [DataMember(Name = "userId")]
        public string UserID { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "databaseName")]
        public DatabaseName DatabaseName { get; set; } = DatabaseName.NONE;

    }
}
