using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='FormUrlEncoded']"
	[Annotation ("retrofit2.http.FormUrlEncoded")]
	public class FormUrlEncodedAttribute : global::System.Attribute {
	}
}
