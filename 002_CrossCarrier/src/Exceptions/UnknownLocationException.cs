using System;

namespace CrossCarrier.Exceptions
{
    public class UnknownLocationException : Exception
    {
    }
}
