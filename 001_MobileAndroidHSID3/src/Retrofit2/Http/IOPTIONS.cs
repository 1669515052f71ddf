using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='OPTIONS']"
	[Register ("retrofit2/http/OPTIONS", "", "Retrofit2.Http.IOPTIONSInvoker")]
	public partial interface IOPTIONS : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='OPTIONS']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IOPTIONSInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
