using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='POST']"
	[Register ("retrofit2/http/POST", "", "Retrofit2.Http.IPOSTInvoker")]
	public partial interface IPOST : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='POST']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IPOSTInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
