using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Headers']"
	[Annotation ("retrofit2.http.Headers")]
	public class HeadersAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Headers']/element[@name='value']"
		[Register ("value")]
		public string[] Value {
			// An array because the Java element takes several header lines at once.
			get ; set ;
		}
	}
}
