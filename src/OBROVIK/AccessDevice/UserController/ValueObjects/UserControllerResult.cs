using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.ValueObjects
{
    /// <summary>
    /// Результат выполнения операции
    /// </summary>
    public class UserControllerResult
    {
        /// <summary>
        /// Both event-name strings equal their constant names. Listeners compare against these
        /// values, so keep the strings unchanged if the constants are renamed.
        /// </summary>
        public const string USER_CONTROLLER_RESULT = "USER_CONTROLLER_RESULT";
        public const string USER_CONTROLLER_CANCLE_EVENT = "USER_CONTROLLER_CANCLE_EVENT";
        /// <summary>
        /// Starts at 1, so a result counts as one item unless Count is set.
        /// </summary>
        private int count = 1;

        /// <summary>
        /// DeviceID
        /// </summary>
        private string deviceID;

        private bool result;
        private OperationStatusInfo reason;
        private UserValue user;
        private List<string> formatParams;

        private SimpleLoginValue simpleLogin;

        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UserControllerResult"/> is result.
        /// </summary>
        /// <value>
        ///   <c>true</c> if result; otherwise, <c>false</c>.
        /// </value>
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        /// <value>
        /// The reason.
        /// </value>
        public OperationStatusInfo Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// Пользователь, связанный с результатом.
        /// </value>
        public UserValue User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Gets or sets the simple logins.
        /// </summary>
        /// <value>
        /// The list of the simple logins.
        /// </value>
        public SimpleLoginValue SimpleLogin
        {
            get { return simpleLogin; }
            set { simpleLogin = value; }
        }

        /// <summary>
        /// Gets or sets the format params.
        /// </summary>
        /// <value>
        /// Параметры для отображения сообщений об ошибках в UI
        /// </value>
        public List<string> FormatParams
        {
            get { return formatParams; }
            set { formatParams = value; }
        }

        /// <summary>
        /// FormatParams stays null until the first add or an explicit assignment. Parameters keep
        /// the order they were added, which message formatting relies on.
        /// </summary>
        public void AddFormatParams(string param)
        {
            if (formatParams == null)
            {
                formatParams = new List<string>();
            }

            formatParams.Add(param);
        }
    }
}
