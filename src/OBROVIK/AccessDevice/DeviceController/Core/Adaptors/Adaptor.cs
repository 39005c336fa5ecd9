/*
 * Base for named adaptors that tracks whether an instance is still usable; Close marks it invalid
 * only while AllowClose is true, so clearing AllowClose makes Close leave IsValid unchanged.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
    public abstract class Adaptor
    {
        public string AdaptorName { get; protected set; }
        #region private members
        private bool _validInstance = true;

        private bool _allowClose = true;
        #endregion private members

        public bool IsValid
        {
            get { return _validInstance; }
            protected set { _validInstance = value; }
        }

        public virtual void Close()
        {
            if (_allowClose)
            {
                _validInstance = false;
            }
        }

        /// <summary>
        /// Setting this back to true does not restore validity to an instance already closed.
        /// </summary>
        public bool AllowClose { get { return _allowClose; } set { _allowClose = value; } }
    }
}
