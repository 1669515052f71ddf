using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Simpleframework.Xml.Filter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.filter']/interface[@name='Filter']"
	[Register ("org/simpleframework/xml/filter/Filter", "", "Org.Simpleframework.Xml.Filter.IFilterInvoker")]
	public interface IFilter : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.filter']/interface[@name='Filter']/method[@name='replace' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("replace", "(Ljava/lang/String;)Ljava/lang/String;", "GetReplace_Ljava_lang_String_Handler:Org.Simpleframework.Xml.Filter.IFilterInvoker, AndroidHSIDLibrary")]
		string Replace (string p0);
		
	}
}
