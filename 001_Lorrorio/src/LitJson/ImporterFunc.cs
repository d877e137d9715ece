#region Header
/**
 * ImporterFunc.cs
 *   Delegate for an importer function
 **/
#endregion


namespace LitJson
{
    /// <summary>
    /// The internal form maps object to object; the public form converts TJson to TValue.
    /// </summary>
    internal delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
