// Stand-in for Swashbuckle.AspNetCore.Examples (not served): the example provider interface that the documentation examples implement.
namespace Swashbuckle.AspNetCore.Examples
{
    /// <summary>
    /// Gives the sample object shown for a request or response in the swagger document.
    /// </summary>
    public interface IProvideExamples
    {
        object GetExamples();
    }
}

// The documentation examples import this namespace but take nothing from it.
namespace Swashbuckle.AspNetCore.Filters
{
}
