using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HeaderMap']"
	[Annotation ("retrofit2.http.HeaderMap")]
	public class HeaderMapAttribute : global::System.Attribute {
	}
}
