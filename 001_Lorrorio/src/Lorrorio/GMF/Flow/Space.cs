/*
 * Values are single bits, so OR-ed combinations stay distinct; zero is unnamed.
 */
namespace Lorrorio.GMF.Flow
{
    public enum Space
    {
        World = 0x01,
        Local = 0x02,
        Additive = 0x04
    }
}
