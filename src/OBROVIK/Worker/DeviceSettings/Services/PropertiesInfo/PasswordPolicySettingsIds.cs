using System.Collections.Generic;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo
{
    /// <summary>
    /// Идентификаторы политики управления паролями
    /// </summary>
    public static class PasswordPolicySettingsIds
    {
        /// <summary>
        /// Идентификаторы настроек блокировки учетной записи
        /// </summary>
        public static readonly HashSet<int> AccountLockoutProperties = new HashSet<int>()
        {
            30200,  //Lockout Duration
            30201,  //Lockout Threshold
            30202,  //Reset Lockout Count After
            30203   //Only Admins Unlock
        };

        /// <summary>
        /// Идентификаторы настроек политики паролей
        /// </summary>
        public static readonly HashSet<int> PasswordPolicProperties = new HashSet<int>()
        {
            30100,  //Enforce Password History
            30101,  //Maximum Password Age
            30102,  //Minimum Password Age
            30103,  //Minimum Password Length
            30104,  //Password Must Meet Complexity Requirements
            30105,  //Store Passwords Using Reversible Encryption
            30106,  //Display password on screen when entered
            30107,  //Domain Enable Authentication Password
        };
    }
}
