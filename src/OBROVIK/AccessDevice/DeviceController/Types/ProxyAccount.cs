/*
 * Holds one set of proxy credentials: a service type, a user name and a password. It lists those
 * three properties in savePropertiesNames, the list inherited from BaseDeviceControllerType. Two
 * accounts are equal only when all three strings match exactly.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public class ProxyAccount : BaseDeviceControllerType
    {
        string serviceType;
        string userName;
        string password;

        public string ServiceType
        {
            get { return serviceType; }
            set { serviceType = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public ProxyAccount()
        {
        }

        public ProxyAccount(string serviceType, string userName, string password)
        {
            ServiceType = serviceType;
            UserName = userName;
            Password = password;
        }

        public override bool Equals(object obj)
        {
            var result = false;

            // Any object that is not a ProxyAccount, including null, yields false. String ==
            // compares by value, ordinally and case-sensitively, and treats two nulls as equal.
            if (obj is ProxyAccount)
            {
                var temp = (ProxyAccount)obj;
                result = (temp.UserName == UserName) &&
                         (temp.Password == Password) &&
                         (temp.ServiceType == ServiceType);
            }
            return result;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("UserName");
            savePropertiesNames.Add("Password");
            savePropertiesNames.Add("ServiceType");
        }

        public override object Clone()
        {
            // The cast throws InvalidCastException if the base Clone returns an object that is not
            // a ProxyAccount.
            return (ProxyAccount)base.Clone();
        }
    }
}
