/*
 * Keeps one process-wide cache of device sessions keyed by address, and guards the dictionary with
 * a single lock object. Callers create or refresh a session with CreateSession, look it up with
 * GetSession, and check CanUseSession before reuse. Sessions expire 30 seconds after creation.
 * Removal goes through DestroySession, which closes the record first so its Logout handlers
 * receive the token. The sweep methods copy the keys under the lock and then handle them one by
 * one. A device id can be turned into an address only after InitDelegates supplies the lookup
 * function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Session
{
    public sealed class SessionCacheManager
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, SessionRecord> _sessions = new Dictionary<string, SessionRecord>();

        /// <summary>
        /// Lifetime counted from a record's CreationTime; IsSessionExpired uses it for every expiry
        /// check.
        /// </summary>
        public const double SessionCacheLifeTimeSeconds = 30;

        private static readonly ILogger<SessionCacheManager> logger = Logger.Create<SessionCacheManager>();
        /// <summary>
        /// The only instance. The constructor is private, so all callers share this cache through
        /// Instance.
        /// </summary>
        private static readonly SessionCacheManager SessionManager = new SessionCacheManager();

        public static SessionCacheManager Instance
        {
            get { return SessionManager; }
        }

        public int SessionCount
        {
            get { return _sessions.Count; }
        }

        private Func<string, string> _getIPv4AddressByDeviceIdDelegate;

        public Func<string, string> GetIPv4AddressByDeviceIdDelegate
        {
            get { return _getIPv4AddressByDeviceIdDelegate; }
        }

        private SessionCacheManager()
        {
        }

        /// <summary>
        /// For an address that is already cached, reuses the record by swapping in the new token
        /// and encoding; otherwise adds a new record with no logout handler.
        /// </summary>
        public SessionRecord CreateSession(string address, string token, EncodingType encode, uint retries = 2)
        {
            SessionRecord rec;
            if (SessionExists(address))
            {
                rec = AssignNewSessionValue(address, token, encode, retries);
            }
            else
            {
                rec = CreateNewSession(address, token, encode, null, retries);
            }

            return rec;
        }

        /// <summary>
        /// The record is changed in place, so CreationTime stays the same and the 30-second
        /// lifetime still counts from the first creation.
        /// </summary>
        private SessionRecord AssignNewSessionValue(string address, string accessToken, EncodingType encodingType, uint retries = 2)
        {
            SessionRecord rec = GetSession(address);
            rec.UserToken.Access = accessToken;
            rec.UserToken.EncodingType = encodingType;
            lock (_sync)
            {
                _sessions[address] = rec;
            }

            return rec;
        }

        public SessionRecord CreateNewSession(string address, string accessToken, EncodingType encodingType, Action<TokenRecord> logoutCallback, uint retries = 2)
        {

            SessionRecord rec = SessionRecord.CreateSession(accessToken, encodingType, retries);

            lock (_sync)
            {
                // Dictionary.Add throws if the address already has a session, so this method only
                // suits addresses that are not yet cached.
                _sessions.Add(address, rec);
            }

            if (logoutCallback != null)
            {
                rec.Logout += logoutCallback;
            }
            
            return rec;
        }

        public SessionRecord GetSession(string address)
        {
            // Callers detect a missing session by comparing the result with SessionRecord.Empty,
            // which is one shared instance.
            SessionRecord rec = SessionRecord.Empty;
            try
            {
                lock (_sync)
                {
                    // SessionExists takes _sync again; Monitor locks are re-entrant on the same
                    // thread, so this does not block.
                    if (SessionExists(address))
                    {
                        rec = _sessions[address];
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError("GetSession(): Exception caught:", e);
            }

            return rec;
        }

        public bool DestroySession(string address)
        {
            // Starts as true, so a missing session or a logged exception still returns true; the
            // result is false only when Remove finds no entry.
            bool isSuccess = true;
            try
            {
                SessionRecord rec = GetSession(address);
                if (!rec.Equals(SessionRecord.Empty))
                {
                    // Closing first raises Logout with the token while the record is still cached.
                    rec.Close();

                    lock (_sync)
                    {
                        isSuccess = _sessions.Remove(address);
                    }
                }
                else
                {
                    logger.LogWarning("DestroySession: Session is empty.");
                }
            }
            catch (Exception e)
            {
                logger.LogError("DestroySession(): Exception caught:", e);
            }

            return isSuccess;
        }

        public void DestroyExpiredSessions(bool onlyValid)
        {
            List<string> sessionIds;
            lock (_sync)
            {
                // Keys are copied under the lock so that DestroySession can remove entries during
                // the loop without breaking enumeration.
                sessionIds = _sessions.Keys.ToList();
            }
            foreach (string id in sessionIds)
            {
                if (!SessionExists(id))
                {
                    continue;
                }

                SessionRecord rec = GetSession(id);
 
                if (IsSessionExpired(rec))
                {
                    // With onlyValid set, expired records that have no access token stay in the
                    // cache.
                    if (onlyValid && !rec.HasCorrectUserToken())
                    {
                        continue;
                    }

                    DestroySession(id);
                }
            }

        }

        public bool SessionExists(string address)
        {
            lock (_sync)
            {
                return _sessions.ContainsKey(address);
            }
        }

        public static bool IsSessionExpired(SessionRecord session)
        {
            // A record created exactly 30 seconds ago gives a difference equal to the limit, and
            // >= makes it expired.
            return DateTime.Now - session.CreationTime >= TimeSpan.FromSeconds(SessionCacheLifeTimeSeconds);
        }

        public bool CanUseSession(SessionRecord session)
        {
            bool hasCorrectToken = session.HasCorrectUserToken();
            bool isExpired = IsSessionExpired(session);
            return hasCorrectToken && !isExpired;
        }

        public void RefreshCache()
        {
            List<string> sessionIds;
            lock (_sync)
            {
                sessionIds = _sessions.Keys.ToList();
            }
            foreach (string id in sessionIds)
            {
                SessionRecord rec = GetSession(id);

                // Same sweep as DestroyExpiredSessions(false), but an entry removed in the
                // meantime shows up as Empty instead of being checked with SessionExists.
                if (rec.Equals(SessionRecord.Empty) || !IsSessionExpired(rec))
                {
                    continue;
                }

                DestroySession(id);
            }
        }

        public void RefreshSessionStates()
        {
            List<string> sessionIds;
            lock (_sync)
            {
                sessionIds = _sessions.Keys.ToList();
            }
            foreach (string id in sessionIds)
            {
                if (!SessionExists(id))
                {
                    continue;
                }

                SessionRecord session = GetSession(id);

                if (IsSessionExpired(session))
                {
                    // Only raises Logout; the record stays in the dictionary until DestroySession
                    // or another sweep removes it.
                    session.Close();
                }
            }
        }

        public void ClearCacheByDeviceId(string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                return;
            }

            // Without a delegate the address is null. ContainsKey then throws inside GetSession,
            // which logs the exception and returns Empty, so nothing is removed.
            string address = GetIPv4AddressByDeviceId(deviceId);

            Instance.DestroySession(address);
        }

        public void InitDelegates(Func<string, string> getIPv4AddressByDeviceId)
        {
            // A null argument is ignored and the earlier delegate is kept.
            if (getIPv4AddressByDeviceId != null)
            {
                _getIPv4AddressByDeviceIdDelegate = getIPv4AddressByDeviceId;
            }
        }

        public string GetIPv4AddressByDeviceId(string deviceId)
        {
            string result = null;
            if (GetIPv4AddressByDeviceIdDelegate != null)
            {
                result = _getIPv4AddressByDeviceIdDelegate.Invoke(deviceId);
            }

            return result;
        }
    }
}
