using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Simpleframework.Xml.Strategy
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Type']"
	[Register ("org/simpleframework/xml/strategy/Type", "", "Org.Simpleframework.Xml.Strategy.ITypeInvoker")]
	public interface IType : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// Bound as a read-only property over the Java method getType. The Register string on the
		/// getter, not the C# property name, chooses the Java method. Keep "getType" and
		/// "()Ljava/lang/Class;" in step with the Java interface, or the call fails at runtime
		/// rather than at compile time.
		/// </summary>
		global::Java.Lang.Class Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Type']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Ljava/lang/Class;", "GetGetTypeHandler:Org.Simpleframework.Xml.Strategy.ITypeInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Type']/method[@name='getAnnotation' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("getAnnotation", "(Ljava/lang/Class;)Ljava/lang/annotation/Annotation;", "GetGetAnnotation_Ljava_lang_Class_Handler:Org.Simpleframework.Xml.Strategy.ITypeInvoker, AndroidHSIDLibrary")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends java.lang.annotation.Annotation"})]
		global::Java.Lang.Object GetAnnotation (global::Java.Lang.Class p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Type']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler:Org.Simpleframework.Xml.Strategy.ITypeInvoker, AndroidHSIDLibrary")]
		string ToString ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']"
	[Register ("org/simpleframework/xml/strategy/Value", "", "Org.Simpleframework.Xml.Strategy.IValueInvoker")]
	public interface IValue : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// The JNI return code "Z" is a Java boolean, which maps to C# bool.
		/// </summary>
		bool IsReference {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']/method[@name='isReference' and count(parameter)=0]"
			[Register ("isReference", "()Z", "GetIsReferenceHandler:Org.Simpleframework.Xml.Strategy.IValueInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		/// <summary>
		/// "I" is a 32-bit Java int and matches C# int exactly. Changing the C# type alone leaves
		/// it out of step with the Register signature.
		/// </summary>
		int Length {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']/method[@name='getLength' and count(parameter)=0]"
			[Register ("getLength", "()I", "GetGetLengthHandler:Org.Simpleframework.Xml.Strategy.IValueInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		global::Java.Lang.Class Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Ljava/lang/Class;", "GetGetTypeHandler:Org.Simpleframework.Xml.Strategy.IValueInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		/// <summary>
		/// Getter and setter are bound to two separate Java methods, getValue and setValue. Each
		/// accessor carries its own Register, so removing one drops only that direction. The
		/// setter's "V" means it returns nothing.
		/// </summary>
		global::Java.Lang.Object Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/Object;", "GetGetValueHandler:Org.Simpleframework.Xml.Strategy.IValueInvoker, AndroidHSIDLibrary")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml.strategy']/interface[@name='Value']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("setValue", "(Ljava/lang/Object;)V", "GetSetValue_Ljava_lang_Object_Handler:Org.Simpleframework.Xml.Strategy.IValueInvoker, AndroidHSIDLibrary")]
			set;
		}
		
	}
}
