/*
 * Declares a parameterless delegate type whose calls produce an IJsonWrapper.
 */
namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory();
}
