using System;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Interface for add the Logger context
    /// </summary>
    public interface ILoggerContext
    {
        /// <summary>
        /// Adds the ingredient to the log context 
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        IDisposable AddValue(string name, string value);
    }
}
