using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Part']"
	[Register ("retrofit2/http/Part", "", "Retrofit2.Http.IPartInvoker")]
	public partial interface IPart : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Part']/method[@name='encoding' and count(parameter)=0]"
		[Register ("encoding", "()Ljava/lang/String;", "GetEncodingHandler:Retrofit2.Http.IPartInvoker, AndroidHSIDLibrary")]
		string Encoding ();

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Part']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IPartInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
