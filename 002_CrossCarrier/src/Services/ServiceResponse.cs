/*
 * Holds a service call's result as one of three outcomes: data on success, or an exception classed
 * as an invalid session or a general error. Callers chain OnSuccess, OnInvalidSession and OnError.
 * Each runs its handler only when the status matches and returns the same instance.
 */
using System;
using CrossCarrier.Exceptions;

namespace CrossCarrier.Services
{
    public class ServiceResponse<T> where T : class
    {
        private readonly Exception _exception;

        public ServiceResponse(Exception exception)
        {
            _exception = exception;

            // Only InvalidSessionException or a subclass gives InvalidSession; any other
            // exception, or null, gives Error.
            Status = exception is InvalidSessionException
                ? ServiceResponseStatus.InvalidSession
                : ServiceResponseStatus.Error;
        }

        public ServiceResponse(T data)
        {
            // Rejecting null means a Success status always carries non-null Data.
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            Status = ServiceResponseStatus.Success;
            Data = data;
        }

        public ServiceResponseStatus Status { get; }
        /// <summary>
        /// Data is null for responses built from an exception.
        /// </summary>
        public T Data { get; }

        public ServiceResponse<T> OnSuccess(Action<T> action)
        {
            if (Status == ServiceResponseStatus.Success)
            {
                action.Invoke(Data);
            }

            return this;
        }

        public ServiceResponse<T> OnInvalidSession(Action action)
        {
            if (Status == ServiceResponseStatus.InvalidSession)
            {
                action.Invoke();
            }

            return this;
        }

        public ServiceResponse<T> OnError(Action<Exception> action)
        {
            if (Status == ServiceResponseStatus.Error)
            {
                action.Invoke(_exception);
            }

            return this;
        }
    }
}
