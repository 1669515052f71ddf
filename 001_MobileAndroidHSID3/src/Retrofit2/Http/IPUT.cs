using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PUT']"
	[Register ("retrofit2/http/PUT", "", "Retrofit2.Http.IPUTInvoker")]
	public partial interface IPUT : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PUT']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IPUTInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
