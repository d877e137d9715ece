#region Header
/**
 * Condition.cs
 * Simple enum to track the current state in the parser's state machine.
 **/
#endregion
namespace LitJson
{
    /// <summary>
    /// InArray is 0, so an unset Condition reads as InArray.
    /// </summary>
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
