/*
 * Starts the Windows Forms application: it routes UI-thread exceptions to a custom handler, sets
 * up the shared application info and logger, and then runs the root form with the command-line
 * arguments. Any exception that escapes setup or the run is shown in an error dialog and logged as
 * critical.
 */
using System;
using System.Windows.Forms;
using DALROTIXLibApp;

namespace DALROTIX
{
	/// <summary>
	/// Summary description for TalvoRoProgram.
	/// </summary>
	internal class TalvoRoProgram
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			CustomExceptionHandler customException = new CustomExceptionHandler();
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(customException.OnThreadException);

			Application.EnableVisualStyles();
			// This must be called before any window is created, so it comes ahead of the root
			// form.
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				DALROTIXInfo.CurrentInfo=new DALROTIXInfo("TalvoRo.CHM");
				DALROTIXInfo.CurrentInfo.ApplicationSetup("Copyright © 2007-2011");
				DALROTIXInfo.CurrentLogger=new DALROTIXLogger();

				Application.Run(new TalvoRoRoot(args));
			}
			catch (Exception e)
			{
				using (DALROTIXError myError=new DALROTIXError(e,""))
				{
					myError.ShowDialog();
				}
				// The logger may still be null if setup failed before it was created, and then
				// only the dialog reports the error.
				if(DALROTIXInfo.CurrentLogger!=null)
				{
					DALROTIXInfo.CurrentLogger.logCritical(e.Message);
				}
			}
		}
	}
}
