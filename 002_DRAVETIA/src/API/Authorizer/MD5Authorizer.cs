namespace DRAVETIA.API.Authorizer
{
	using System;
	using System.Security.Cryptography;
	using System.Text;

	/// <summary>
	/// Signs a request with the lowercase hex MD5 of its UTF-8 url followed by its body.
	/// </summary>
	public class MD5Authorizer : IAuthorizer
	{
		public string BuildToken(string url, string body)
		{
			using (MD5 md5Hash = MD5.Create())
			{
				byte[] hash = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(url + body));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public bool Verify(string url, string body, string token)
		{
			return BuildToken(url, body) == token;
		}
	}
}
