// Stand-in for the Kentico CMS API: base class of the CMS event arguments.
using System;

namespace CMS.Base
{
    /// <summary>
    /// Base class for the CMS event arguments.
    /// </summary>
    public class CMSEventArgs : EventArgs
    {
    }
}
