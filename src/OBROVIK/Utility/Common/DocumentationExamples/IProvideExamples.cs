namespace OBROVIK.Utility.Common.DocumentationExamples
{
    /// <summary>
    /// Provides the sample object shown in the API documentation.
    /// </summary>
    public interface IProvideExamples : Swashbuckle.AspNetCore.Examples.IProvideExamples
    {
    }
}
