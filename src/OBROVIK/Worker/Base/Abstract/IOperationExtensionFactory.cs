/*
 * Declares a lookup from an operation type to the extensions that apply to it.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Worker.Base.Abstract
{
    public interface IOperationExtensionFactory
    {
        IEnumerable<OperationExtension> GetOperationExtensions(OperationType operationType);
    }
}
