using System;
using System.Collections.Generic;

using OBROVIK.Utility.Common.Security.Logger;

namespace OBROVIK.Utility.Common.Security
{
    /// <inheritdoc cref="IFormatProvider" />
    /// <inheritdoc cref="ICustomFormatter" />
    /// <summary>
    /// Convert a formattable string to already format string with some protect procedures.
    /// </summary>
    public class SecureFormatProvider : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Provides an object for formatting a value.
        /// </summary>
        private readonly IFormatProvider baseProvider;

        /// <summary>
        /// Converters of an object to a new object,
        /// it is useful to convert some dangerous values to safety values.
        /// </summary>
        private readonly IDictionary<string, ISecureValueConverter> converters;

        /// <summary>
        /// Handlers of an object to a string,
        /// it is useful to convert some dangerous values to safety values.
        /// </summary>
        private readonly IDictionary<string, ISecureFormatHandler> handlers;

        /// <summary>
        /// Initializes an instance of the <see cref="SecureFormatProvider"/> class.
        /// </summary>
        /// <param name="baseProvider">Provides an object for formatting a value.</param>
        /// <param name="converters">Converter from an object to a safety object.</param>
        /// <param name="handlers">Handlers of an object.</param>
        public SecureFormatProvider(
            IFormatProvider baseProvider,
            IDictionary<string, ISecureValueConverter> converters,
            IDictionary<string, ISecureFormatHandler> handlers)
        {
            this.handlers = handlers;
            this.baseProvider = baseProvider;
            this.converters = converters;
        }

        /// <inheritdoc/>
        object IFormatProvider.GetFormat(Type formatType)
        {
            // Returning itself for ICustomFormatter is what makes string.Format route every
            // placeholder through Format below; all other format types fall back to the base
            // provider.
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }

            return baseProvider.GetFormat(formatType);
        }

        /// <inheritdoc/>
        /// <summary>
        /// Convert an object to a string.
        /// The format is split by '-' into expressions; a handler ends formatting,
        /// a converter replaces the argument and formatting goes on.
        /// </summary>
        /// <param name="format">Format string.</param>
        /// <param name="argument">Argument to format.</param>
        string ICustomFormatter.Format(string format, object argument, IFormatProvider formatProvider)
        {
            // A null argument is written as the literal text "null" before any handler runs, so
            // handlers and converters never receive null.
            if (argument == default(object))
            {
                return "null";
            }

            // With no format after the colon the value is written with its own ToString, so a
            // placeholder without a format gets no protection at all.
            if (string.IsNullOrEmpty(format))
            {
                return argument.ToString();
            }

            object arg = argument;
            // Expressions run left to right: converters stack up and the first handler wins. For
            // example, "json-hashed" serializes first and then hashes the JSON text, while
            // "hashed-json" hashes the raw value and never reaches json.
            foreach (var expression in this.ParseFormat(format))
            {
                // Handlers are looked up before converters, so a name found in both dictionaries
                // always acts as a handler.
                if (handlers.TryGetValue(expression, out var handler))
                {
                    return handler.Handle(arg);
                }

                if (converters.TryGetValue(expression, out var converter))
                {
                    arg = converter.Convert(arg);
                }
            }

            // No handler matched, so the whole original format string, including any '-', goes to
            // the IFormattable value or the base provider. Expressions that match nothing are not
            // removed.
            return arg is IFormattable formattable ? formattable.ToString(format, this.baseProvider) : arg.ToString();
        }

        /// <summary>
        /// Empty segments are kept. "a--b" gives "a", "", "b", and the empty one matches only if a
        /// dictionary has an empty key.
        /// </summary>
        private IEnumerable<string> ParseFormat(string format) => format.Split(ExpressionSplitter);

        private static char ExpressionSplitter => '-';
    }
}
