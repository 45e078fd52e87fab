/*
 * Parameterless exception that carries no message or inner exception.
 */
using System;

namespace RenreRix.UI.Exceptions
{
    public class ValidationErrorException : Exception
    {
        public ValidationErrorException() : base()
        {
        }
    }
}
