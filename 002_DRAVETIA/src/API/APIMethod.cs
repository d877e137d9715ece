/*
 * Enumerates four HTTP verbs: GET, POST, PUT and DELETE.
 */
namespace DRAVETIA.API
{
	public enum APIMethod
	{
		GET,
		POST,
		PUT,
		DELETE
	}
}
