namespace OBROVIK.DataAccess.Data.Users.Models
{
    /// <summary>
    /// Pairs an account id with its login, the columns SelectObrovikUserLoginsIds returns.
    /// </summary>
    public class UserBaseInfo
    {
        #region Properties

        public int UserId { get; set; }

        public string Login { get; set; }

        #endregion
    }
}
