using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.ImportKna.Query
{
    /// <summary>
    /// The query text takes positional parameters; the order in the remarks below has to match the
    /// order the values are bound.
    /// </summary>
    internal interface IQueryProvider : IQueryProviderType
    {
        #region Single entry inserts
        /// <summary>
        /// Gets the insert device information query.
        /// </summary>
        /// <value>
        /// The insert device information.
        /// </value>
        /// <remarks>
        /// 1. device id
        /// 2. is online
        /// 3. serial number
        /// 4. MAC address
        /// 5. ip address
        /// 6. ip v4 domain name
        /// 7. ip v6 domain name
        /// 8. device name
        /// 9. location
        /// 10. manufacturer
        /// 11. model name
        /// 12. device type
        /// 13. description
        /// 14. host name
        /// 15. ping
        /// 16. time out
        /// 17. retry
        /// 18. SNMP v1 v 2 read
        /// 19. SNMP v1 v 2 write
        /// 20. SNMP v 3 user
        /// 21. SNMP v 3 context
        /// 22. SNMP v 3 enabled
        /// 23. SNMP v 3 auth password encryption
        /// 24. SNMP v 3 auth algorithm
        /// 25. SNMP v 3 privacy password encryption
        /// 26. SNMP v 3 privacy algorithm
        /// 27. minimize retry
        /// 28. name scan
        /// 29. port scan
        /// 30. oid scan
        /// 31. sys obj id
        /// 32. sys descr
        /// 33. sys contact
        /// </remarks>
        string InsertDeviceInfo { get; }
        #endregion
    }
}
