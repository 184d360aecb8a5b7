// Stand-in for the Parse client SDK: a failed request (server unreachable or request refused).
using System;

namespace Parse
{
    public class ParseException : Exception
    {
        public ParseException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
