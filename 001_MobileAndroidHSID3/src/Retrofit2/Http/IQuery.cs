using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Query']"
	[Register ("retrofit2/http/Query", "", "Retrofit2.Http.IQueryInvoker")]
	public partial interface IQuery : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Query']/method[@name='encoded' and count(parameter)=0]"
		[Register ("encoded", "()Z", "GetEncodedHandler:Retrofit2.Http.IQueryInvoker, AndroidHSIDLibrary")]
		bool Encoded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Query']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IQueryInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
