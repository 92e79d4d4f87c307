using System;

namespace DALROTIX
{
    /// <summary>
    /// An error of the program, with its number.
    /// </summary>
    public class DALROTIXException : Exception
    {
        public DALROTIXException(int errorNumber, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorNumber = errorNumber;
        }

        public int ErrorNumber { get; private set; }
    }

    /// <summary>
    /// The accounting host refused the program access to the company file.
    /// </summary>
    public class DALROTIXPermissionException : DALROTIXException
    {
        public DALROTIXPermissionException(string message, Exception innerException)
            : base(0, message, innerException)
        {
        }
    }
}
