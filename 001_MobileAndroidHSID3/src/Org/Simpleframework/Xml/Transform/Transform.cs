using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Simpleframework.Xml.Transform
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.transform']/interface[@name='Matcher']"
	[Register ("org/simpleframework/xml/transform/Matcher", "", "Org.Simpleframework.Xml.Transform.IMatcherInvoker")]
	public interface IMatcher : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.transform']/interface[@name='Matcher']/method[@name='match' and count(parameter)=1 and parameter[1][@type='java.lang.Class']]"
		[Register ("match", "(Ljava/lang/Class;)Lorg/simpleframework/xml/transform/Transform;", "GetMatch_Ljava_lang_Class_Handler:Org.Simpleframework.Xml.Transform.IMatcherInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.Transform.ITransform Match (global::Java.Lang.Class p0);
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.transform']/interface[@name='Transform']"
	[Register ("org/simpleframework/xml/transform/Transform", "", "Org.Simpleframework.Xml.Transform.ITransformInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ITransform : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.transform']/interface[@name='Transform']/method[@name='read' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("read", "(Ljava/lang/String;)Ljava/lang/Object;", "GetRead_Ljava_lang_String_Handler:Org.Simpleframework.Xml.Transform.ITransformInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Object Read (string p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.transform']/interface[@name='Transform']/method[@name='write' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("write", "(Ljava/lang/Object;)Ljava/lang/String;", "GetWrite_Ljava_lang_Object_Handler:Org.Simpleframework.Xml.Transform.ITransformInvoker, AndroidHSIDLibrary")]
		string Write (global::Java.Lang.Object p0);
		
	}
}
