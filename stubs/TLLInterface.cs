// Stand-in for the licence-check library, which can't be had here. It always refuses: the
// licence it reports is a demo licence with no features, whatever key or product it is given.
using System.Collections.Generic;

namespace TreeksLicensingLibrary2.EasyIntegration
{
    public sealed class TLLInterface
    {
        public TLLInterface(string publicKey, string productId)
        {
            MyLicense = new License();
        }

        public License MyLicense { get; }

        public sealed class License
        {
            public bool IsDemo => true;

            public List<string> AllowedFeatures { get; } = new List<string>();
        }
    }
}
