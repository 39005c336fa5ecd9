/*
 * Builds the device's list of account codes by walking two columns of the account table and
 * joining them on row index. Names are gathered first into a lookup, then each code row becomes an
 * AccountValue paired with the name from the same row.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Reads the device's account table: each row's code with its name.
    /// </summary>
    public class UserAccountCodesOp : UserOperator
    {
        public UserAccountCodesOp(IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
        }

        public List<AccountValue> GetAccountCodes()
        {
            // When a row index comes back twice, the later name overwrites the earlier one.
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (KeyValuePair<int, string> row in WalkColumn(ACCOUNT_NAME))
            {
                names[row.Key] = row.Value;
            }

            List<AccountValue> codes = new List<AccountValue>();
            foreach (KeyValuePair<int, string> row in WalkColumn(ACCOUNT_CODE))
            {
                // A code whose row has no name gets an empty name rather than null; e.g. codes in
                // rows 1 and 2 with only row 1 named give that name and "".
                codes.Add(new AccountValue(row.Value, names.TryGetValue(row.Key, out string name) ? name : string.Empty));
            }
            return codes;
        }
    }
}
