/*
 * Opens a company file and keeps the last session whose open succeeded as the static active one;
 * an IOException while opening becomes a DALROTIXPermissionException naming the path.
 */
using System;
using QuickBooks;

namespace DALROTIX.Quick
{
    /// <summary>
    /// An open company file of the accounting host. The last one opened is the ActiveSession.
    /// </summary>
    public class Session
    {
        private static Session _ActiveSession;
        public static Session ActiveSession { get { return _ActiveSession; } }

        private readonly CompanyFile companyFile;

        public Session(string companyFilePath)
        {
            try
            {
                companyFile = CompanyFile.Open(companyFilePath);
            }
            catch (System.IO.IOException ex)
            {
                throw new DALROTIXPermissionException("The company file cannot be opened: " + companyFilePath, ex);
            }
            // Reached only after a successful open, so a failed constructor leaves the earlier
            // active session unchanged.
            _ActiveSession = this;
        }

        public CompanyFile File { get { return companyFile; } }

        public string CompanyName { get { return companyFile.CompanyName; } }
    }
}
