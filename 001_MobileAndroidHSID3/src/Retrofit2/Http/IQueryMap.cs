using Android.Runtime;
using Java.Interop;

namespace Retrofit2.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='QueryMap']"
	[Register ("retrofit2/http/QueryMap", "", "Retrofit2.Http.IQueryMapInvoker")]
	public partial interface IQueryMap : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='QueryMap']/method[@name='encoded' and count(parameter)=0]"
		[Register ("encoded", "()Z", "GetEncodedHandler:Retrofit2.Http.IQueryMapInvoker, AndroidHSIDLibrary")]
		bool Encoded ();

	}
}
