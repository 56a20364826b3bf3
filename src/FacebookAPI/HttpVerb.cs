/*
 * HTTP methods GET, POST and DELETE; GET is zero and the default.
 */
using System.Web;

namespace FacebookAPI
{
	public enum HttpVerb
	{
		GET,
		POST,
		DELETE
	}
}
