/*
 * Contract that builds a token from a URL and body, and verifies one.
 */
using System.Security.Cryptography;

namespace DRAVETIA.API
{
	public interface IAuthorizer
	{
		string BuildToken(string url, string body);
		bool Verify(string url, string body, string token);
	}
}
