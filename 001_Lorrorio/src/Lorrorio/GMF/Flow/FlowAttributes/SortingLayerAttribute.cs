/*
 * PropertyAttribute with no data; it only marks the fields it annotates.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow.FlowAttributes
{
    public sealed class SortingLayerAttribute : PropertyAttribute
    {
        public SortingLayerAttribute()
        {
        }
    }
}
