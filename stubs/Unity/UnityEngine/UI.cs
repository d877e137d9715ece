// Stands in for Unity's UI components: the properties the UI connectors name, and a layout group
// whose layout pass places the children one after another along the chosen axis.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : UIBehaviour
    {
        public string text { get; set; }
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : UIBehaviour
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour { }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class Slider : Selectable
    {
        public float value { get; set; }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : UIBehaviour
    {
        public virtual void CalculateLayoutInputHorizontal() { }
        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        // The stand-in has no parent layout to feed the group's own size to.
        protected void CalcAlongAxis(int axis, bool isVertical) { }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            bool along = (axis == 1) == isVertical;
            float offset = 0;
            for (int i = 0; i < transform.childCount; ++i)
            {
                var child = transform.GetChild(i) as RectTransform;
                if (child == null || !child.gameObject.activeSelf) continue;
                var position = child.anchoredPosition;
                position[axis] = axis == 0 ? offset : 0f - offset;
                child.anchoredPosition = position;
                if (along) offset += child.sizeDelta[axis];
            }
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public enum Unit { Centimeters, Millimeters, Inches, Points, Picas }
    }
}
