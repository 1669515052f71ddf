using System;

namespace CrossCarrier.Exceptions
{
    public class InvalidSessionException : Exception
    {
    }
}
