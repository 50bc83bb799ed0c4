/*
 * Holds either a result value or an exception. The error constructor keeps only the message of the
 * innermost exception.
 */
using System;
using NorsaVex.Common.Models.Common;
using NorsaVex.Common.Models;
using PelleRa;

namespace PelleRa
{
    public class GenericResponse<T>
    {
        public T Response { get; set; }
        public Exception Exception { get; set; }

        public GenericResponse(T response)
        {
            Response = response;
        }

        public GenericResponse(Exception e, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // GetBaseException returns the innermost exception of a chain, so a wrapper's message
            // gives way to the root cause's message.
            var message = e.GetBaseException() != null ? e.GetBaseException().Message : e.Message;

            caller = "";

            if (!string.IsNullOrWhiteSpace(caller))
            {
                Exception = new Exception(caller + ": " + message);
            }
            else
            {
                Exception = new Exception(message);
            }
        }
    }
}
