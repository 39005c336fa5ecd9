using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Represents the sub operation details.
    /// </summary>
    
    public class SubOperationDetailedJSONResult
    {
        /// <summary>
        /// Gets or Sets the Type of the Sub Operation
        /// </summary>
        public SubOperationType Type { get; set; }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        public OperationStatusInfo Reason { get; set; }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public OperationStatus Result { get; set; }

        /// <summary>
        /// Gets or sets the name of the value.
        /// </summary>    
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>        
        public string Value { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Null Name or Value, or a null Reason object, is written as empty text, so the output
            // always has all five keys. For example: "Type = X, result = Y, reason = , name = ,
            // value = ".
            return $"Type = {this.Type}, result = {this.Result}, reason = {this.Reason}, name = {this.Name}, value = {this.Value}";
        }
    }
}
