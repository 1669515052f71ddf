using System;

namespace CrossCarrier.Exceptions
{
    public class InvalidSearchException : Exception
    {
    }
}
