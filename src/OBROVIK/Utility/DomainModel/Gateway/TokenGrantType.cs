/*
 * Token grant types, where RefreshToken is an alias of refresh, plus token info codes.
 */
using System.ComponentModel;

namespace OBROVIK.Utility.DomainModel.Gateway
{
    public enum TokenGrantType
    {
        password,
        code,
        refresh,
        RefreshToken = refresh
    }

    public enum TokenInfoCode
    {
        [Description("password-expiring")]
        passwordexpiring
    }
}
