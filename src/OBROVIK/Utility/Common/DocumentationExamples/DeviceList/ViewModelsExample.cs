/*
 * Gives the documentation a sample list of views in folder 1: the default view reused from
 * ViewModelExample, plus a static view that names its own devices.
 */
using OBROVIK.Utility.DomainModel.DeviceList;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceList
{
    /// <summary>
    /// Example of the views of a folder
    /// </summary>
    public class ViewModelsExample : IProvideExamples
    {
        public object GetExamples()
        {
            // The cast is needed because GetExamples returns object. The id "test_device1" matches
            // DeviceIdsExample.
            return new ViewModel[]
            {
                (ViewModel)new ViewModelExample().GetExamples(),
                new StaticViewModel
                {
                    Id = 2,
                    Name = "Second floor",
                    FolderId = 1,
                    Columns = new[] { ColumnsTypes.Modelname, ColumnsTypes.Location },
                    DeviceIds = new[] { "test_device1" }
                }
            };
        }
    }
}
