using System;

namespace OBROVIK.Utility.DomainModel
{
    /// <summary>
    /// A stored item with the time it was created.
    /// </summary>
    public class ModelData
    {
        public DateTime CreatedOn { get; set; }
    }
}
