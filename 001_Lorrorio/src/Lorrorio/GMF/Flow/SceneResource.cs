using System;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// A scene listed in BootSequenceData.
    /// </summary>
    [Serializable]
    public class SceneResource
    {
    }
}
