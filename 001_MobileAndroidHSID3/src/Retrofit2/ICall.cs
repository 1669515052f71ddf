using System;
using Android.Runtime;
using Java.Interop;
using Retrofit2.Http;
using Square.OkHttp3;

namespace Retrofit2
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2']/interface[@name='Call']"
	[Register ("retrofit2/Call", "", "Retrofit2.ICallInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICall : global::Java.Lang.ICloneable {
		
		// Reports Retrofit's cancel flag, which Cancel sets. A canceled call that was queued with
		// Enqueue reports to its callback through OnFailure, not OnResponse. Java erases the type
		// parameter T, so Enqueue takes a plain ICallback and Execute returns a plain Response.
		// The C# side does not check the body type; the caller must cast it.
		bool IsCanceled {
			// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='isCanceled' and count(parameter)=0]"
			[Register ("isCanceled", "()Z", "GetIsCanceledHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		// A Retrofit call can run only once: a second Execute or Enqueue on the same instance
		// throws. Check this flag first. When the same request must be sent again, for example on
		// retry, use Clone to get a fresh copy that has not been executed.
		bool IsExecuted {
			// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='isExecuted' and count(parameter)=0]"
			[Register ("isExecuted", "()Z", "GetIsExecutedHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='cancel' and count(parameter)=0]"
		[Register ("cancel", "()V", "GetCancelHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
		void Cancel ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Lretrofit2/Call;", "GetCloneHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall Clone ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='retrofit2.Callback&lt;T&gt;']]"
		[Register ("enqueue", "(Lretrofit2/Callback;)V", "GetEnqueue_Lretrofit2_Callback_Handler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
		void Enqueue (global::Retrofit2.ICallback p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='execute' and count(parameter)=0]"
		[Register ("execute", "()Lretrofit2/Response;", "GetExecuteHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.Response Execute ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Call']/method[@name='request' and count(parameter)=0]"
		[Register ("request", "()Lokhttp3/Request;", "GetRequestHandler:Retrofit2.ICallInvoker, AndroidHSIDLibrary")]
		global::Square.OkHttp3.Request Request ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2']/interface[@name='CallAdapter']"
	[Register ("retrofit2/CallAdapter", "", "Retrofit2.ICallAdapterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICallAdapter : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='CallAdapter']/method[@name='adapt' and count(parameter)=1 and parameter[1][@type='retrofit2.Call&lt;R&gt;']]"
		[Register ("adapt", "(Lretrofit2/Call;)Ljava/lang/Object;", "GetAdapt_Lretrofit2_Call_Handler:Retrofit2.ICallAdapterInvoker, AndroidHSIDLibrary")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"R"})]
		global::Java.Lang.Object Adapt (global::Retrofit2.ICall p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='CallAdapter']/method[@name='responseType' and count(parameter)=0]"
		[Register ("responseType", "()Ljava/lang/reflect/Type;", "GetResponseTypeHandler:Retrofit2.ICallAdapterInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Reflect.IType ResponseType ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2']/interface[@name='Callback']"
	[Register ("retrofit2/Callback", "", "Retrofit2.ICallbackInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICallback : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Callback']/method[@name='onFailure' and count(parameter)=2 and parameter[1][@type='retrofit2.Call&lt;T&gt;'] and parameter[2][@type='java.lang.Throwable']]"
		[Register ("onFailure", "(Lretrofit2/Call;Ljava/lang/Throwable;)V", "GetOnFailure_Lretrofit2_Call_Ljava_lang_Throwable_Handler:Retrofit2.ICallbackInvoker, AndroidHSIDLibrary")]
		void OnFailure (global::Retrofit2.ICall p0, global::Java.Lang.Throwable p1);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Callback']/method[@name='onResponse' and count(parameter)=2 and parameter[1][@type='retrofit2.Call&lt;T&gt;'] and parameter[2][@type='retrofit2.Response&lt;T&gt;']]"
		[Register ("onResponse", "(Lretrofit2/Call;Lretrofit2/Response;)V", "GetOnResponse_Lretrofit2_Call_Lretrofit2_Response_Handler:Retrofit2.ICallbackInvoker, AndroidHSIDLibrary")]
		void OnResponse (global::Retrofit2.ICall p0, global::Retrofit2.Response p1);
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2']/interface[@name='Converter']"
	[Register ("retrofit2/Converter", "", "Retrofit2.IConverterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"F", "T"})]
	public interface IConverter : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2']/interface[@name='Converter']/method[@name='convert' and count(parameter)=1 and parameter[1][@type='F']]"
		[Register ("convert", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetConvert_Ljava_lang_Object_Handler:Retrofit2.IConverterInvoker, AndroidHSIDLibrary")]
		global::Java.Lang.Object Convert (global::Java.Lang.Object p0);
		
	}
}

namespace Retrofit2.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='DELETE']"
	[Register ("retrofit2/http/DELETE", "", "Retrofit2.Http.IDELETEInvoker")]
	public interface IDELETE : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='DELETE']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IDELETEInvoker, AndroidHSIDLibrary")]
		string Value ();

	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='Field']"
	[Register ("retrofit2/http/Field", "", "Retrofit2.Http.IFieldInvoker")]
	public interface IField : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='Field']/method[@name='encoded' and count(parameter)=0]"
		[Register ("encoded", "()Z", "GetEncodedHandler:Retrofit2.Http.IFieldInvoker, AndroidHSIDLibrary")]
		bool Encoded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='Field']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IFieldInvoker, AndroidHSIDLibrary")]
		string Value ();

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='FieldMap']"
	[Register ("retrofit2/http/FieldMap", "", "Retrofit2.Http.IFieldMapInvoker")]
	public interface IFieldMap : global::Java.Lang.Annotation.IAnnotation {

		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='FieldMap']/method[@name='encoded' and count(parameter)=0]"
		[Register ("encoded", "()Z", "GetEncodedHandler:Retrofit2.Http.IFieldMapInvoker, AndroidHSIDLibrary")]
		bool Encoded ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='GET']"
	[Register ("retrofit2/http/GET", "", "Retrofit2.Http.IGETInvoker")]
	public interface IGET : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='GET']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IGETInvoker, AndroidHSIDLibrary")]
		string Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='HEAD']"
	[Register ("retrofit2/http/HEAD", "", "Retrofit2.Http.IHEADInvoker")]
	public interface IHEAD : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='HEAD']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IHEADInvoker, AndroidHSIDLibrary")]
		string Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='HTTP']"
	[Register ("retrofit2/http/HTTP", "", "Retrofit2.Http.IHTTPInvoker")]
	public interface IHTTP : global::Java.Lang.Annotation.IAnnotation {
		
		/// <summary>
		/// In the Java annotation this member is hasBody(), with no get prefix, yet it is bound as
		/// a property while Method and Path stay methods. The Register name must stay "hasBody" for
		/// the binding to resolve. A Retrofit method declared through this annotation accepts a
		/// request body parameter only when this is true.
		/// </summary>
		bool HasBody {
			// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='HTTP']/method[@name='hasBody' and count(parameter)=0]"
			[Register ("hasBody", "()Z", "GetHasBodyHandler:Retrofit2.Http.IHTTPInvoker, AndroidHSIDLibrary")]
			get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='HTTP']/method[@name='method' and count(parameter)=0]"
		[Register ("method", "()Ljava/lang/String;", "GetMethodHandler:Retrofit2.Http.IHTTPInvoker, AndroidHSIDLibrary")]
		string Method ();
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='HTTP']/method[@name='path' and count(parameter)=0]"
		[Register ("path", "()Ljava/lang/String;", "GetPathHandler:Retrofit2.Http.IHTTPInvoker, AndroidHSIDLibrary")]
		string Path ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='Header']"
	[Register ("retrofit2/http/Header", "", "Retrofit2.Http.IHeaderInvoker")]
	public interface IHeader : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='Header']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IHeaderInvoker, AndroidHSIDLibrary")]
		string Value ();
		
	}
	
	// Metadata.xml XPath interface reference: path="/api/package[@name='retrofit2.http']/interface[@name='Headers']"
	[Register ("retrofit2/http/Headers", "", "Retrofit2.Http.IHeadersInvoker")]
	public interface IHeaders : global::Java.Lang.Annotation.IAnnotation {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='retrofit2.http']/interface[@name='Headers']/method[@name='value' and count(parameter)=0]"
		[Register ("value", "()[Ljava/lang/String;", "GetValueHandler:Retrofit2.Http.IHeadersInvoker, AndroidHSIDLibrary")]
		string[] Value ();
		
	}
}
