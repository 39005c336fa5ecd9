/*
 * Describes one application on a device: its id, name, version, activation state, categories,
 * program type and licensing details. The int constructor maps 0, 1 and 2 to the three EState
 * values, and any other number leaves the field at its default, eNotActivated. Clone carries over
 * only id, name, version and state. Equality compares id, name and version ordinally and ignores
 * every other field.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.HyPASController.Models;

namespace OBROVIK.AccessDevice.HyPASController.Types
{
    public sealed class ApplicationValue
    {
        #region public properties

        /// <summary>
        /// The numeric values match what the int constructor expects, so Clone can cast the state
        /// to int and have it mapped back to the same value.
        /// </summary>
        public enum EState
        {
            eNotActivated = 0,
            eActivated = 1,
            eTrialMode = 2
        }

        #endregion

        #region private members

        private string _applicationID = string.Empty;

        private string _applicationName = string.Empty;

        private string _applicationVersion = string.Empty;

        private EState _applicationState;

        /// <summary>
        /// The list is created per instance and exposed without a setter; callers add categories
        /// through the returned list.
        /// </summary>
        private readonly IList<Category> _category = new List<Category>();

        private ProgramType _type;

        #endregion

        #region constructors

        public ApplicationValue()
        {
        }

        public ApplicationValue(string applicationID, string applicationName, string applicationVersion,
            int applicationState)
        {
            this._applicationID = applicationID;
            this._applicationName = applicationName;
            this._applicationVersion = applicationVersion;

            // For example, 5 matches no branch and leaves the default, eNotActivated.
            if (applicationState == 0)
                this._applicationState = EState.eNotActivated;
            else if (applicationState == 1)
                this._applicationState = EState.eActivated;
            else if (applicationState == 2)
                this._applicationState = EState.eTrialMode;
        }

        #endregion

        #region Properties

        public string ApplicationID
        {
            get { return _applicationID; }
            set { _applicationID = value; }
        }

        public string ApplicationName
        {
            get { return _applicationName; }
            set { _applicationName = value; }
        }

        public string ApplicationVersion
        {
            get { return _applicationVersion; }
            set { _applicationVersion = value; }
        }

        public EState ApplicationState
        {
            get { return _applicationState; }
            set { _applicationState = value; }
        }

        public IList<Category> Category
        {
            get { return this._category; }
        }

        public ProgramType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public DateTime? LicenseDate { get; set; }
        public int RemainingTrialCounts { get; set; }
        public DateTime? TrialExpirationDate { get; set; }
        public ApplicationStateType StateType { get; set; }
        public string Manufacturer { get; set; }
        public bool? IsActivationKeyRequired { get; set; }
        public bool? TrialLicenseCanBeEnabled { get; set; }
        #endregion

        #region public methodes

        /// <summary>
        /// The result is typed as object, so callers cast it. Categories, Type and the license and
        /// trial properties keep their defaults in the copy.
        /// </summary>
        public object Clone()
        {
            return new ApplicationValue(this._applicationID, this._applicationName, this._applicationVersion,
                (int) this._applicationState);
        }

        public override bool Equals(object o)
        {
            bool equals = false;
            // A null argument or one of any other type fails the pattern match and gives false.
            if (o is ApplicationValue application)
            {
                equals = this.Equals(application);
            }

            return equals;
        }

        public bool Equals(ApplicationValue application)
        {
            bool equals = false;

            if (application != null)
            {
                // CompareOrdinal treats two nulls as equal, so two default instances with empty
                // id, name and version compare equal regardless of state.
                equals = (string.CompareOrdinal(this.ApplicationID, application.ApplicationID) == 0 &&
                          string.CompareOrdinal(this.ApplicationName, application.ApplicationName) == 0 &&
                          string.CompareOrdinal(this.ApplicationVersion, application.ApplicationVersion) == 0);
            }

            return equals;
        }

        #endregion
    }
}
