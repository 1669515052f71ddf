using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2.Http;
using Square.OkHttp3;
using System;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Models
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/interface[@name='OIDCRefreshTokenApi']"
	[Register ("com/synevan/healthsafeid/Models/OIDCRefreshTokenApi", "", "Com.Synevan.Healthsafeid.Models.IOIDCRefreshTokenApiInvoker")]
	public interface IOIDCRefreshTokenApi : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/interface[@name='OIDCRefreshTokenApi']/method[@name='getOIDCRefreshTokenWithParam' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.squareup.okhttp3.RequestBody']]"
		[Register ("getOIDCRefreshTokenWithParam", "(Ljava/lang/String;Lokhttp3/RequestBody;)Lretrofit2/Call;", "GetGetOIDCRefreshTokenWithParam_Ljava_lang_String_Lokhttp3_RequestBody_Handler:Com.Synevan.Healthsafeid.Models.IOIDCRefreshTokenApiInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall GetOIDCRefreshTokenWithParam (string p0, global::Square.OkHttp3.RequestBody p1);
		
	}
}
