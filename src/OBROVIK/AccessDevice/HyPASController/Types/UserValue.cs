using System;

namespace OBROVIK.AccessDevice.HyPASController.Types 
{
    /// <summary>
    /// This class acts as a value holder for user id and password.
    /// </summary>
    public class UserValue
    {
        #region public constants

        /// <summary>
        /// This constants if assigned as a value to a user id or
        /// password will indicate that changing user id or password
        /// is not supported. 
        /// </summary>
        public const string NOT_SUPPORTED = "N/A";

        #endregion

        #region private members

        /// <summary>
        /// A private member to hold the user id (login name).
        /// </summary>
        private string _userLogin = string.Empty;

        /// <summary>
        /// A private member to hold the user password.
        /// </summary>
        private string _userPassword = string.Empty;

        #endregion

        #region constructors

        /// <summary>
        /// A default constructor for the <c>UserValue</c> class.
        /// </summary>
        public UserValue()
        {
        }

        /// <summary>
        /// Either argument may be null here. The empty-string defaults apply only to the
        /// parameterless constructor.
        /// </summary>
        public UserValue(string userLogin, string userPassword)
        {
            _userLogin = userLogin;
            _userPassword = userPassword;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property allows retrieving or assigning a user id.
        /// </summary>
        public string UserLogin
        {
            set { _userLogin = value; }
            get { return _userLogin; }
        }

        /// <summary>
        /// This property allows retrieving or assigning a user password.
        /// </summary>
        public string UserPassword
        {
            set { _userPassword = value; }
            get { return _userPassword; }
        }

        #endregion

        #region public methodes

        /// <summary>
        /// Returns a copy of @UserValue as an object.
        /// </summary>
        /// <returns>A clone of the @UserValue in object format</returns>
        public object Clone()
        {
            // Strings are immutable, so sharing them with the copy cannot let one instance change
            // the other.
            return new UserValue(this._userLogin,
                this._userPassword);
        }

        /// <summary>
        /// Compares objects of type @UserValue by their login.
        /// </summary>
        /// <param name="o">Another @UserValue instance</param>
        /// <returns>True if you compare the same</returns>
        public bool Equals(object o)
        {
            // Compares the login only, case-sensitively, and ignores the password. Runtime types
            // must match exactly, so a subclass instance never equals a base instance. Throws
            // NullReferenceException when o's login is null.
            return o != null && o.GetType().Equals(this.GetType()) &&
                   ((UserValue) o).UserLogin.Equals(this._userLogin);
        }

        #endregion
    }
}
