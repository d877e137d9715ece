#region Header
/**
 * PropertyMetadata.cs
 *   Stores information about a JSON-marshalable property
 **/
#endregion


using System;
using System.Reflection;


namespace LitJson
{
    /// <summary>
    /// This is a struct, so each assignment copies it; IsField marks whether Info is a field.
    /// </summary>
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }
}
