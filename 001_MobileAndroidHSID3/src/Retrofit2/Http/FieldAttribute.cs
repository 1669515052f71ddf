using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Field']"
	[Annotation ("retrofit2.http.Field")]
	public class FieldAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Field']/element[@name='encoded']"
		[Register ("encoded")]
		public bool Encoded {
			// Mirrors Java "encoded"; true marks the field name and value as already URL-encoded.
			get ; set ;
		}
		
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Field']/element[@name='value']"
		[Register ("value")]
		public string Value {
			// Register "value" must match the Java element name.
			get ; set ;
		}
	}
}
