namespace OBROVIK.AccessDevice.UserController.ModelHandling
{
    /// <summary>
    /// An application activated on the device: its name and its number (application id).
    /// </summary>
    public class ActivatedApplication
    {
        public ActivatedApplication(string appName, string appNumber)
        {
            AppName = appName;
            AppNumber = appNumber;
        }

        public string AppName { get; private set; }
        public string AppNumber { get; private set; }
    }
}
