/*
 * Supplies the Jet database password that dbSetup puts into its connection string.
 */
using DALROTIX;
using DevExpress.Xpo;

namespace DALROTIX
{
    public static class XPOTalvoRo
    {
       public static string ttt
        {
            get { return "DATABASE_PASSWORD_PLACEHOLDER"; }
        }
    
    }
}
