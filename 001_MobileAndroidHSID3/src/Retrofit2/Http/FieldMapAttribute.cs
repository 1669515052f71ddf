using System;

using Android.Runtime;

namespace Retrofit2.Http
{
	// Metadata.xml XPath Name reference: path="/api/package[@name='retrofit2.http']/annotation[@name='FieldMap']"
	[Annotation ("retrofit2.http.FieldMap")]
	public class FieldMapAttribute : global::System.Attribute {
		// Metadata.xml XPath Method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='FieldMap']/element[@name='encoded']"
		[Register ("encoded")]
		public bool Encoded {
			// Mirrors Java "encoded"; true marks map keys and values as already URL-encoded.
			get ; set ;
		}
	}
}
