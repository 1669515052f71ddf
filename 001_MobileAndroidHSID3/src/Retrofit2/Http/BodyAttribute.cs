using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Body']"
	[Annotation ("retrofit2.http.Body")]
	public class BodyAttribute : global::System.Attribute {
	}
}
