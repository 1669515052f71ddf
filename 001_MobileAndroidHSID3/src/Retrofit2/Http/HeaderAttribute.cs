using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Header']"
	[Annotation ("retrofit2.http.Header")]
	public class HeaderAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Header']/element[@name='value']"
		[Register ("value")]
		public string Value {
			// Holds the header name; Register "value" must match the Java element.
			get ; set ;
		}
	}
}
