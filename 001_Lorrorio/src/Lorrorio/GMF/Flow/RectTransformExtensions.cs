/*
 * Reads a RectTransform's height from its computed rect rather than from sizeDelta.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow.RectTransformExtensions
{
    public static class SizeExtensions
    {
        public static float GetHeight(this RectTransform rectTransform)
        {
            return rectTransform.rect.height;
        }
    }
}
