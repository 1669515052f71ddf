using Android.Runtime;
using Java.Interop;
using System;

namespace Retrofit2.Http {

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PartMap']"
	[Register ("retrofit2/http/PartMap", "", "Retrofit2.Http.IPartMapInvoker")]
	public partial interface IPartMap : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/annotation[@name='PartMap']/method[@name='encoding' and count(parameter)=0]"
		[Register ("encoding", "()Ljava/lang/String;", "GetEncodingHandler:Retrofit2.Http.IPartMapInvoker, AndroidHSIDLibrary")]
		string Encoding ();

	}
}
