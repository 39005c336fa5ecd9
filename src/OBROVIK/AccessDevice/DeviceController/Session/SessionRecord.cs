/*
 * Holds one device session: user name and password, an access token with its encoding, a retry
 * counter and the time the record was built. Records are made only through CreateSession, which
 * wraps the token in a TokenRecord. Close hands that token to Logout subscribers.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController.Session
{
    public sealed class SessionRecord
    {
        public event Action<TokenRecord> Logout;

        public const uint LoginRetries = 2;
        /// <summary>
        /// Shared sentinel with a null access token, so HasCorrectUserToken is false for it;
        /// SessionCacheManager returns this instance for unknown addresses.
        /// </summary>
        public static readonly SessionRecord Empty = CreateSession(null, EncodingType.Hexadecimal, LoginRetries);

        private string _userName;
        private string _userPassword;
        private TokenRecord _userToken;
        private readonly DateTime _creationTime;
        private uint _retriesCount;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        public TokenRecord UserToken
        {
            get { return _userToken; }
            set { _userToken = value; }
        }

        public DateTime CreationTime
        {
            get { return _creationTime; }
        }

        public uint RetriesCount
        {
            get { return _retriesCount; }
            private set { _retriesCount = value; }
        }

        public TimeSpan TimeToLive
        {
            get
            {
                // Age of the record, growing from zero; ToString shows it.
                return DateTime.Now - CreationTime;
            }
        }

        /// <summary>
        /// Stops at zero, so the unsigned counter never wraps around to its maximum.
        /// </summary>
        public void DecrementRetryCount()
        {
            if (RetriesCount > 0)
            {
                RetriesCount--;
            }
        }

        private SessionRecord(TokenRecord userToken, string userName, string userPassword, uint retries = LoginRetries)
        {
            _userToken = userToken;
            _userName = userName;
            _userPassword = userPassword;
            // The field is readonly, so expiry always counts from construction.
            _creationTime = DateTime.Now;
            _retriesCount = retries;
        }

        public static SessionRecord CreateSession(string token, EncodingType encodingType, uint retries = LoginRetries)
        {
            // Short form with an empty user name and password.
            return CreateSession(token, encodingType, string.Empty, string.Empty, retries);
        }

        public static SessionRecord CreateSession(string token, EncodingType encodingType, string userName, string userPassord, uint retries = LoginRetries)
        {
            TokenRecord tokenRecord = TokenRecord.Create(token, encodingType);
            return new SessionRecord(tokenRecord, userName, userPassord, retries);
        }

        public bool HasCorrectUserToken()
        {
            // True only for a non-null token whose Access is neither null nor empty.
            return UserToken != null && !string.IsNullOrEmpty(UserToken.Access);
        }

        public void Close()
        {
            // No event is raised when nobody has subscribed or the token is empty, as is the case
            // for Empty.
            if (Logout != null && HasCorrectUserToken())
            {
                Logout(UserToken);
            }
        }

        public override string ToString()
        {
            return string.Format(
                "UserName = {0}; UserPassword = {1}; UserToken = {2}; RetriesCount = {3}; CreationTime = {4}; TimeToLive = {5};",
                UserName ?? "<null>", 
                UserPassword ?? "<null>",
                UserToken != null ? UserToken.ToString() : "<null>",
                RetriesCount,
                CreationTime,
                TimeToLive);
        }
    }
}
