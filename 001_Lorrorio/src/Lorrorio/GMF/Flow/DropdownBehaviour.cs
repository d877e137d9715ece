/*
 * Declares inspector-serializable settings for a dropdown's enter and exit animations. Each one
 * pairs an enabled flag and a target RectTransform with a position tween and an alpha tween.
 * FromTop and ToTop add no members to TweenBase, so only their type tells them apart.
 */
using System;
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    [Serializable]
    public sealed class DropdownIn
    {
        public bool                 Enabled = default;
        public RectTransform        Target = default;
        public Internal.FromTop     Position = default;
        public Internal.FromAlpha   Alpha = default;
    }

    [Serializable]
    public sealed class DropdownOut
    {
        public bool                 Enabled = default;
        public RectTransform        Target = default;
        public Internal.ToTop       Position = default;
        public Internal.ToAlpha     Alpha = default;
    }
}

namespace Lorrorio.GMF.Flow.Internal
{
    [Serializable]
    public class FromTop : TweenBase, IEase
    {
    }
    
    [Serializable]
    public class ToTop : TweenBase, IEase
    {
    }
}
