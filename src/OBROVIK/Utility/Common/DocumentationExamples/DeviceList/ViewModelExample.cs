/*
 * Gives the documentation a sample default view: view 1 in folder 1, showing the model name, IP
 * address, serial number and status columns.
 */
using OBROVIK.Utility.DomainModel.DeviceList;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceList
{
    /// <summary>
    /// ViewModel example
    /// </summary>
    public class ViewModelExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new DefaultViewModel
            {
                Id = 1,
                Name = "All devices",
                FolderId = 1,
                Columns = new[] { ColumnsTypes.Modelname, ColumnsTypes.IPAddress, ColumnsTypes.SerialNumber, ColumnsTypes.Status }
            };
        }
    }
}
