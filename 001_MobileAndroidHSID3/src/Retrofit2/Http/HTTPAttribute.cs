using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HTTP']"
	[Annotation ("retrofit2.http.HTTP")]
	public class HTTPAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HTTP']/element[@name='method']"
		[Register ("method")]
		public string Method {
			// Binds to Java "method" and holds the HTTP verb as a string.
			get ; set ;
		}
		
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HTTP']/element[@name='path']"
		[Register ("path")]
		public string Path {
			// Binds to Java "path"; the Register name must match exactly.
			get ; set ;
		}
	}
}
