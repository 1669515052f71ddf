using Android.Runtime;
using System;
using Java.Interop;

namespace Org.Simpleframework.Xml
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Attribute']"
	[Register ("org/simpleframework/xml/Attribute", "", "Org.Simpleframework.Xml.IAttributeInvoker")]
	public interface IAttribute : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Attribute']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Ljava/lang/String;", "GetEmptyHandler:Org.Simpleframework.Xml.IAttributeInvoker, AndroidHSIDLibrary")]
		string Empty ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Attribute']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IAttributeInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Attribute']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IAttributeInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Default']"
	[Register ("org/simpleframework/xml/Default", "", "Org.Simpleframework.Xml.IDefaultInvoker")]
	public interface IDefault : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Default']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IDefaultInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Default']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Lorg/simpleframework/xml/DefaultType;", "GetValueHandler:Org.Simpleframework.Xml.IDefaultInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.DefaultType Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Element']"
	[Register ("org/simpleframework/xml/Element", "", "Org.Simpleframework.Xml.IElementInvoker")]
	public interface IElement : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Element']/method[@name='data' and count(parameter)=0]"
		[Register ("data", "()Z", "GetDataHandler:Org.Simpleframework.Xml.IElementInvoker, AndroidHSIDLibrary")]
		bool Data ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Element']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IElementInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Element']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IElementInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Element']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/Class;", "GetTypeHandler:Org.Simpleframework.Xml.IElementInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Class Type ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']"
	[Register ("org/simpleframework/xml/ElementArray", "", "Org.Simpleframework.Xml.IElementArrayInvoker")]
	public interface IElementArray : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']/method[@name='data' and count(parameter)=0]"
		[Register ("data", "()Z", "GetDataHandler:Org.Simpleframework.Xml.IElementArrayInvoker, AndroidHSIDLibrary")]
		bool Data ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Z", "GetEmptyHandler:Org.Simpleframework.Xml.IElementArrayInvoker, AndroidHSIDLibrary")]
		bool Empty ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']/method[@name='entry' and count(parameter)=0]"
		[Register ("entry", "()Ljava/lang/String;", "GetEntryHandler:Org.Simpleframework.Xml.IElementArrayInvoker, AndroidHSIDLibrary")]
		string Entry ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IElementArrayInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementArray']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IElementArrayInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']"
	[Register ("org/simpleframework/xml/ElementList", "", "Org.Simpleframework.Xml.IElementListInvoker")]
	public interface IElementList : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='data' and count(parameter)=0]"
		[Register ("data", "()Z", "GetDataHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		bool Data ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Z", "GetEmptyHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		bool Empty ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='entry' and count(parameter)=0]"
		[Register ("entry", "()Ljava/lang/String;", "GetEntryHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		string Entry ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='inline' and count(parameter)=0]"
		[Register ("inline", "()Z", "GetInlineHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		bool Inline ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementList']/method[@name='type' and count(parameter)=0]"
		[Register ("type", "()Ljava/lang/Class;", "GetTypeHandler:Org.Simpleframework.Xml.IElementListInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Class Type ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementListUnion']"
	[Register ("org/simpleframework/xml/ElementListUnion", "", "Org.Simpleframework.Xml.IElementListUnionInvoker")]
	public interface IElementListUnion : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementListUnion']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()[Lorg/simpleframework/xml/ElementList;", "GetValueHandler:Org.Simpleframework.Xml.IElementListUnionInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.IElementList[] Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']"
	[Register ("org/simpleframework/xml/ElementMap", "", "Org.Simpleframework.Xml.IElementMapInvoker")]
	public interface IElementMap : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='attribute' and count(parameter)=0]"
		[Register ("attribute", "()Z", "GetAttributeHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		bool Attribute ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='data' and count(parameter)=0]"
		[Register ("data", "()Z", "GetDataHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		bool Data ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Z", "GetEmptyHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		bool Empty ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='entry' and count(parameter)=0]"
		[Register ("entry", "()Ljava/lang/String;", "GetEntryHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		string Entry ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='inline' and count(parameter)=0]"
		[Register ("inline", "()Z", "GetInlineHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		bool Inline ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='key' and count(parameter)=0]"
		[Register ("key", "()Ljava/lang/String;", "GetKeyHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		string Key ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='keyType' and count(parameter)=0]"
		[Register ("keyType", "()Ljava/lang/Class;", "GetKeyTypeHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Class KeyType ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		string Value ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMap']/method[@name='valueType' and count(parameter)=0]"
		[Register ("valueType", "()Ljava/lang/Class;", "GetValueTypeHandler:Org.Simpleframework.Xml.IElementMapInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Class ValueType ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMapUnion']"
	[Register ("org/simpleframework/xml/ElementMapUnion", "", "Org.Simpleframework.Xml.IElementMapUnionInvoker")]
	public interface IElementMapUnion : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementMapUnion']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()[Lorg/simpleframework/xml/ElementMap;", "GetValueHandler:Org.Simpleframework.Xml.IElementMapUnionInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.IElementMap[] Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementUnion']"
	[Register ("org/simpleframework/xml/ElementUnion", "", "Org.Simpleframework.Xml.IElementUnionInvoker")]
	public interface IElementUnion : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='ElementUnion']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()[Lorg/simpleframework/xml/Element;", "GetValueHandler:Org.Simpleframework.Xml.IElementUnionInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.IElement[] Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Namespace']"
	[Register ("org/simpleframework/xml/Namespace", "", "Org.Simpleframework.Xml.INamespaceInvoker")]
	public interface INamespace : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Namespace']/method[@name='prefix' and count(parameter)=0]"
		[Register ("prefix", "()Ljava/lang/String;", "GetPrefixHandler:Org.Simpleframework.Xml.INamespaceInvoker, AndroidHSIDLibrary")]
		string Prefix ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Namespace']/method[@name='reference' and count(parameter)=0]"
		[Register ("reference", "()Ljava/lang/String;", "GetReferenceHandler:Org.Simpleframework.Xml.INamespaceInvoker, AndroidHSIDLibrary")]
		string Reference ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='NamespaceList']"
	[Register ("org/simpleframework/xml/NamespaceList", "", "Org.Simpleframework.Xml.INamespaceListInvoker")]
	public interface INamespaceList : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='NamespaceList']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()[Lorg/simpleframework/xml/Namespace;", "GetValueHandler:Org.Simpleframework.Xml.INamespaceListInvoker, AndroidHSIDLibrary")]
		global::Org.Simpleframework.Xml.INamespace[] Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Order']"
	[Register ("org/simpleframework/xml/Order", "", "Org.Simpleframework.Xml.IOrderInvoker")]
	public interface IOrder : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Order']/method[@name='attributes' and count(parameter)=0]"
		[Register ("attributes", "()[Ljava/lang/String;", "GetAttributesHandler:Org.Simpleframework.Xml.IOrderInvoker, AndroidHSIDLibrary")]
		string[] Attributes ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Order']/method[@name='elements' and count(parameter)=0]"
		[Register ("elements", "()[Ljava/lang/String;", "GetElementsHandler:Org.Simpleframework.Xml.IOrderInvoker, AndroidHSIDLibrary")]
		string[] Elements ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Path']"
	[Register ("org/simpleframework/xml/Path", "", "Org.Simpleframework.Xml.IPathInvoker")]
	public interface IPath : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Path']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Org.Simpleframework.Xml.IPathInvoker, AndroidHSIDLibrary")]
		string Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Root']"
	[Register ("org/simpleframework/xml/Root", "", "Org.Simpleframework.Xml.IRootInvoker")]
	public interface IRoot : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Root']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IRootInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Root']/method[@name='strict' and count(parameter)=0]"
		[Register ("strict", "()Z", "GetStrictHandler:Org.Simpleframework.Xml.IRootInvoker, AndroidHSIDLibrary")]
		bool Strict ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Text']"
	[Register ("org/simpleframework/xml/Text", "", "Org.Simpleframework.Xml.ITextInvoker")]
	public interface IText : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Text']/method[@name='data' and count(parameter)=0]"
		[Register ("data", "()Z", "GetDataHandler:Org.Simpleframework.Xml.ITextInvoker, AndroidHSIDLibrary")]
		bool Data ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Text']/method[@name='empty' and count(parameter)=0]"
		[Register ("empty", "()Ljava/lang/String;", "GetEmptyHandler:Org.Simpleframework.Xml.ITextInvoker, AndroidHSIDLibrary")]
		string Empty ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Text']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.ITextInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Version']"
	[Register ("org/simpleframework/xml/Version", "", "Org.Simpleframework.Xml.IVersionInvoker")]
	public interface IVersion : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Version']/method[@name='name' and count(parameter)=0]"
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Org.Simpleframework.Xml.IVersionInvoker, AndroidHSIDLibrary")]
		string Name ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Version']/method[@name='required' and count(parameter)=0]"
		[Register ("required", "()Z", "GetRequiredHandler:Org.Simpleframework.Xml.IVersionInvoker, AndroidHSIDLibrary")]
		bool Required ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='org.simpleframework.xml']/interface[@name='Version']/method[@name='revision' and count(parameter)=0]"
		[Register ("revision", "()D", "GetRevisionHandler:Org.Simpleframework.Xml.IVersionInvoker, AndroidHSIDLibrary")]
		double Revision ();
		
	}
}
