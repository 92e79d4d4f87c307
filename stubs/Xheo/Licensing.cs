// Stand-in for the Xheo licensing library: the provider refuses every licence; no key, setting
// or date lets it pass.
using System;
using System.ComponentModel;

namespace Xheo.Licensing
{
    public class ExtendedLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
            {
                throw new LicenseException(type, instance, "No valid licence was found for " + type.Name + ".");
            }
            return null;
        }
    }

    public class ExtendedLicense : License
    {
        public string User { get; private set; }
        public string Organization { get; private set; }
        public string SerialNumber { get; private set; }

        public override string LicenseKey
        {
            get { return SerialNumber; }
        }

        public override void Dispose()
        {
        }
    }
}
