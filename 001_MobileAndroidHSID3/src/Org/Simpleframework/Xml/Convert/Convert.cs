using Android.Runtime;
using System;
using Java.Interop;

namespace Org.Simpleframework.Xml.Convert
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.convert']/interface[@name='Convert']"
	[Register ("org/simpleframework/xml/convert/Convert", "", "Org.Simpleframework.Xml.Convert.IConvertInvoker")]
	public interface IConvert : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.convert']/interface[@name='Convert']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/Class;", "GetValueHandler:Org.Simpleframework.Xml.Convert.IConvertInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Class Value ();
		
	}
}
