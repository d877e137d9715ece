#region Header
/**
 * ExporterFunc.cs
 *   Delegate for an exporter function
 **/
#endregion


namespace LitJson
{
    /// <summary>
    /// The internal form takes object; the public form is typed by T.
    /// </summary>
    internal delegate void ExporterFunc(object obj, JsonWriter writer);
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
