using System;

namespace OBROVIK.AccessDevice.DeviceController.Core.Common
{
    /// <summary>
    /// Splits a string at any of the delimiter characters and hands out the non-empty tokens in
    /// order. Count is the number of tokens not yet taken.
    /// </summary>
    public class Tokenizer
    {
        private readonly string[] _tokens;
        private int _position;

        public Tokenizer(string source, string delimiters)
        {
            _tokens = (source ?? string.Empty).Split(delimiters.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        public int Count
        {
            get { return _tokens.Length - _position; }
        }

        public bool HasMoreTokens()
        {
            return _position < _tokens.Length;
        }

        public string NextToken()
        {
            if (!HasMoreTokens())
            {
                throw new InvalidOperationException("No more tokens.");
            }
            return _tokens[_position++];
        }
    }
}
