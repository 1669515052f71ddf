using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HEAD']"
	[Annotation ("retrofit2.http.HEAD")]
	public class HEADAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='HEAD']/element[@name='value']"
		[Register ("value")]
		public string Value {
			// Register "value" must match the Java element this property mirrors.
			get ; set ;
		}
	}
}
