namespace Lorrorio.Localization.Culture
{
    /// <summary>
    /// A culture the localization can change to.
    /// </summary>
    public class CultureDefinition
    {
    }
}
