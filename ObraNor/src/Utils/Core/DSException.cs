/*
 * Exception type the helpers throw for missing callbacks and failed conversions.
 */
using System;

namespace ObraNor.Utils.Core
{
    public class DSException : Exception
    {
        public DSException()
        { }

        public DSException(string message) : base(message)
        { }
    }
}
