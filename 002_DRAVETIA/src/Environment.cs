/*
 * Two target environments; PRODUCTION is zero, so it is the default value.
 */
namespace DRAVETIA
{
	public enum Environment
	{
		PRODUCTION = 0,
		SANDBOX = 1
	}
}
