using System;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// A global event dispatcher listed in BootSequenceData.
    /// </summary>
    [Serializable]
    public class DispatcherResource
    {
    }
}
