using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Path']"
	[Register ("retrofit2/http/Path", "", "Retrofit2.Http.IPathInvoker")]
	public partial interface IPath : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Path']/method[@name='encoded' and count(parameter)=0]"
		[Register ("encoded", "()Z", "GetEncodedHandler:Retrofit2.Http.IPathInvoker, AndroidHSIDLibrary")]
		bool Encoded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='Path']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IPathInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
}
