namespace OBROVIK.AccessDevice.CertificateController.ModelHandling
{
    /// <summary>
    /// One certificate management model
    /// </summary>
    public class CertificateManagementModel
    {
        /// <summary>
        /// Specifies if the device supports BRAVALIA
        /// </summary>
        public bool SupportsBRAVALIA { get; set; }
        public string ModelName { get; set; }

        /// <summary>
        /// Internal constructor, so only this assembly can create models.
        /// </summary>
        internal CertificateManagementModel(string modelName, bool supportsBRAVALIA)
        {
            this.ModelName = modelName;
            this.SupportsBRAVALIA = supportsBRAVALIA;
        }

        /// <summary>
        /// Example output: "ModelName=X; SupportBRAVALIA=True".
        /// </summary>
        public override string ToString()
        {
            return string.Format("ModelName={0}; SupportBRAVALIA={1}", this.ModelName, this.SupportsBRAVALIA);
        }
    }
}
