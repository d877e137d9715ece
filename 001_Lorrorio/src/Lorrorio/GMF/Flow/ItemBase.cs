using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// An item of an IContainer.
    /// </summary>
    public abstract class ItemBase : MonoBehaviour
    {
    }
}
