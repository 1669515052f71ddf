using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PATCH']"
	[Register ("retrofit2/http/PATCH", "", "Retrofit2.Http.IPATCHInvoker")]
	public partial interface IPATCH : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PATCH']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IPATCHInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
