using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='GET']"
	[Annotation ("retrofit2.http.GET")]
	public class GETAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='GET']/element[@name='value']"
		[Register ("value")]
		public string Value {
			// Kept as "value" so it binds to the Java annotation's element of that name.
			get ; set ;
		}
	}
}
