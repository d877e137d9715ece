/*
 * Five kinds: text, sprite, texture, button, or Custom; Text is default zero.
 */
namespace Lorrorio.GMF.Flow
{
    public enum UIDelegateType
    {
        Text,
        Sprite,
        Texture2D,
        Button,
        Custom
    }
}
