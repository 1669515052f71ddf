/*
 * Lets managed code read and write the seven properties of an existing Java class through JNI, and
 * lets Java code call back into managed overrides of the same accessors. Each property getter or
 * setter names a Java method by name and JNI signature and invokes it virtually on the wrapped
 * Java object through the shared _members table. In the other direction, each accessor's Register
 * attribute names a static Get...Handler method; the runtime calls it to get a cached delegate
 * whose n_ method turns the raw JNI handle back into the managed peer and forwards to the
 * property. Strings are converted between Java and managed form at the boundary, while booleans
 * pass through unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Models
{
[global::Android.Runtime.Register ("com/synevan/healthsafeid/Models/VerifyEmailAndPhoneResponse", DoNotGenerateAcw=true)]
public partial class VerifyEmailAndPhoneResponse : global::Java.Lang.Object {

	/// <summary>
	/// Binds the Java class path to this managed type. The constructor and every accessor resolve
	/// their Java methods through this one table, so if the class path string did not match the
	/// Java class, each of those lookups would fail.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Models/VerifyEmailAndPhoneResponse", typeof (VerifyEmailAndPhoneResponse));

	/// <summary>
	/// Raw JNI handle of the Java class, read from the same _members table as the threshold
	/// properties below so they cannot disagree; `new` hides the base class member of the same
	/// name.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Returning this type's table makes base-class invocation helpers resolve methods against this
	/// Java class rather than against java.lang.Object.
	/// </summary>
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {
			return _members;
		}
	}

	/// <summary>
	/// The runtime compares ThresholdClass and ThresholdType with an instance's actual type to
	/// decide how to dispatch calls on it. Both come from _members, so they always describe this
	/// binding's class and type.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	protected override global::System.Type ThresholdType {
		get {
			return _members.ManagedPeerType;
		}
	}

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists; transfer says whether the new
	/// peer takes ownership of javaReference or leaves it with the caller.
	/// </summary>
	protected VerifyEmailAndPhoneResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/constructor[@name='VerifyEmailAndPhoneResponse' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe VerifyEmailAndPhoneResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// If a handle is already attached, for example by a subclass constructor, no second Java
		// object is created.
		if (Handle != IntPtr.Zero)
			return;

		// "()V" is the JNI signature of the no-argument constructor. GetType() is passed so that
		// the Java class that gets instantiated follows the runtime type. SetHandle takes
		// ownership of the returned local reference before FinishCreateInstance runs the Java
		// constructor.
		const string __id = "()V";
		var __result = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

#pragma warning disable 0169
	/// <summary>
	/// Delegate caches for the JNI callbacks. They start null, are filled on first use by the
	/// matching handler method, and are only read from there, which is why the unused-field warning
	/// is switched off around them.
	/// </summary>
	static Delegate cb_getCallFailedErrorTag;
	static Delegate cb_setCallFailedErrorTag_Ljava_lang_String_;
#pragma warning restore 0169

	/// <summary>
	/// Named in the getter's Register attribute. The delegate is built once, then returned from the
	/// cache on every later request.
	/// </summary>
	static Delegate GetGetCallFailedErrorTagHandler ()
	{
		if (cb_getCallFailedErrorTag == null)
			cb_getCallFailedErrorTag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallFailedErrorTag);
		return cb_getCallFailedErrorTag;
	}

	/// <summary>
	/// Entry point when Java calls getCallFailedErrorTag on a managed peer. DoNotTransfer is used
	/// because native__this belongs to the JNI caller and must not be freed here. The managed
	/// string is returned as a new Java string reference.
	/// </summary>
	static IntPtr n_GetCallFailedErrorTag (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.CallFailedErrorTag);
	}

	static Delegate GetSetCallFailedErrorTag_Ljava_lang_String_Handler ()
	{
		if (cb_setCallFailedErrorTag_Ljava_lang_String_ == null)
			cb_setCallFailedErrorTag_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCallFailedErrorTag_Ljava_lang_String_);
		return cb_setCallFailedErrorTag_Ljava_lang_String_;
	}

	/// <summary>
	/// Copies the incoming Java string into a managed string without taking ownership of native_p0,
	/// then assigns it through the virtual property, so a subclass override also runs.
	/// </summary>
	static void n_SetCallFailedErrorTag_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.CallFailedErrorTag = p0;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='getCallFailedErrorTag' and count(parameter)=0]"
	public virtual unsafe string CallFailedErrorTag {
		// The getter calls the Java method virtually, so an override on the Java side is honoured.
		// TransferLocalRef lets GetString free the returned local reference once the text is
		// copied. The finally block is empty because the getter holds nothing that needs
		// releasing.
		[Register ("getCallFailedErrorTag", "()Ljava/lang/String;", "GetGetCallFailedErrorTagHandler")]
		get {
			const string __id = "getCallFailedErrorTag.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='setCallFailedErrorTag' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCallFailedErrorTag", "(Ljava/lang/String;)V", "GetSetCallFailedErrorTag_Ljava_lang_String_Handler")]
		set {
			const string __id = "setCallFailedErrorTag.(Ljava/lang/String;)V";
			// NewString creates a JNI local reference that this method owns. The finally block
			// deletes it even if the Java setter throws, so repeated calls do not pile up local
			// references.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// One-slot argument buffer on the stack. It only lives for the duration of the
				// invoke call, which reads it before returning.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Same lazy cache pattern as above, here for the boolean getter isEmailAvailable.
	/// </summary>
	static Delegate cb_isEmailAvailable;
#pragma warning restore 0169

	static Delegate GetIsEmailAvailableHandler ()
	{
		if (cb_isEmailAvailable == null)
			cb_isEmailAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmailAvailable);
		return cb_isEmailAvailable;
	}

	/// <summary>
	/// A boolean crosses JNI as a plain value, so unlike the string callbacks there is no
	/// conversion step and no reference to release.
	/// </summary>
	static bool n_IsEmailAvailable (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.EmailAvailable;
	}

#pragma warning disable 0169
	static Delegate cb_setEmailAvailable_Z;
#pragma warning restore 0169

	static Delegate GetSetEmailAvailable_ZHandler ()
	{
		if (cb_setEmailAvailable_Z == null)
			cb_setEmailAvailable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEmailAvailable_Z);
		return cb_setEmailAvailable_Z;
	}

	static void n_SetEmailAvailable_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.EmailAvailable = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isEmailAvailable' and count(parameter)=0]"
	public virtual unsafe bool EmailAvailable {
		// The Java getter uses the "is" prefix and the setter the "set" prefix. "()Z" means no
		// arguments and a boolean result, and "(Z)V" means one boolean argument and no result.
		[Register ("isEmailAvailable", "()Z", "GetIsEmailAvailableHandler")]
		get {
			const string __id = "isEmailAvailable.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		[Register ("setEmailAvailable", "(Z)V", "GetSetEmailAvailable_ZHandler")]
		set {
			// The boolean is wrapped directly in a JniArgumentValue. No local reference is
			// created, so the finally block has nothing to release.
			const string __id = "setEmailAvailable.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cache for the isEmailVerified callback, filled by GetIsEmailVerifiedHandler.
	/// </summary>
	static Delegate cb_isEmailVerified;
#pragma warning restore 0169

	static Delegate GetIsEmailVerifiedHandler ()
	{
		if (cb_isEmailVerified == null)
			cb_isEmailVerified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEmailVerified);
		return cb_isEmailVerified;
	}

	static bool n_IsEmailVerified (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.EmailVerified;
	}

#pragma warning disable 0169
	static Delegate cb_setEmailVerified_Z;
#pragma warning restore 0169

	static Delegate GetSetEmailVerified_ZHandler ()
	{
		if (cb_setEmailVerified_Z == null)
			cb_setEmailVerified_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEmailVerified_Z);
		return cb_setEmailVerified_Z;
	}

	/// <summary>
	/// Worked path: Java calls setEmailVerified(true) on a managed peer, the runtime obtains the
	/// delegate via GetSetEmailVerified_ZHandler, and this method resolves the peer and runs
	/// EmailVerified = true.
	/// </summary>
	static void n_SetEmailVerified_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.EmailVerified = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isEmailVerified' and count(parameter)=0]"
	public virtual unsafe bool EmailVerified {
		// Same JNI shape as EmailAvailable: an "is" getter and a "set" setter, each invoked
		// virtually on this Java object.
		[Register ("isEmailVerified", "()Z", "GetIsEmailVerifiedHandler")]
		get {
			const string __id = "isEmailVerified.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		[Register ("setEmailVerified", "(Z)V", "GetSetEmailVerified_ZHandler")]
		set {
			const string __id = "setEmailVerified.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cache for the isPhoneAvailable callback, created on the first call to
	/// GetIsPhoneAvailableHandler.
	/// </summary>
	static Delegate cb_isPhoneAvailable;
#pragma warning restore 0169

	static Delegate GetIsPhoneAvailableHandler ()
	{
		if (cb_isPhoneAvailable == null)
			cb_isPhoneAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPhoneAvailable);
		return cb_isPhoneAvailable;
	}

	static bool n_IsPhoneAvailable (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.PhoneAvailable;
	}

#pragma warning disable 0169
	static Delegate cb_setPhoneAvailable_Z;
#pragma warning restore 0169

	static Delegate GetSetPhoneAvailable_ZHandler ()
	{
		if (cb_setPhoneAvailable_Z == null)
			cb_setPhoneAvailable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPhoneAvailable_Z);
		return cb_setPhoneAvailable_Z;
	}

	/// <summary>
	/// Forwards a Java call to setPhoneAvailable to the managed PhoneAvailable setter on the peer
	/// that native__this resolves to.
	/// </summary>
	static void n_SetPhoneAvailable_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.PhoneAvailable = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isPhoneAvailable' and count(parameter)=0]"
	public virtual unsafe bool PhoneAvailable {
		// Reads and writes the Java phone-available flag. The getter passes null because the "()Z"
		// method takes no arguments.
		[Register ("isPhoneAvailable", "()Z", "GetIsPhoneAvailableHandler")]
		get {
			const string __id = "isPhoneAvailable.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		[Register ("setPhoneAvailable", "(Z)V", "GetSetPhoneAvailable_ZHandler")]
		set {
			const string __id = "setPhoneAvailable.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cache for the isPhoneVerified callback.
	/// </summary>
	static Delegate cb_isPhoneVerified;
#pragma warning restore 0169

	static Delegate GetIsPhoneVerifiedHandler ()
	{
		if (cb_isPhoneVerified == null)
			cb_isPhoneVerified = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPhoneVerified);
		return cb_isPhoneVerified;
	}

	static bool n_IsPhoneVerified (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.PhoneVerified;
	}

#pragma warning disable 0169
	static Delegate cb_setPhoneVerified_Z;
#pragma warning restore 0169

	static Delegate GetSetPhoneVerified_ZHandler ()
	{
		if (cb_setPhoneVerified_Z == null)
			cb_setPhoneVerified_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPhoneVerified_Z);
		return cb_setPhoneVerified_Z;
	}

	/// <summary>
	/// Forwards the Java boolean to the virtual PhoneVerified setter, so an override in a managed
	/// subclass takes effect.
	/// </summary>
	static void n_SetPhoneVerified_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.PhoneVerified = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isPhoneVerified' and count(parameter)=0]"
	public virtual unsafe bool PhoneVerified {
		// Java-backed phone-verified flag; the value lives on the Java object, and every read
		// makes a JNI call.
		[Register ("isPhoneVerified", "()Z", "GetIsPhoneVerifiedHandler")]
		get {
			const string __id = "isPhoneVerified.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		[Register ("setPhoneVerified", "(Z)V", "GetSetPhoneVerified_ZHandler")]
		set {
			const string __id = "setPhoneVerified.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cache for the isSecurityQsAvailable callback; the name follows the Java accessor as written.
	/// </summary>
	static Delegate cb_isSecurityQsAvailable;
#pragma warning restore 0169

	static Delegate GetIsSecurityQsAvailableHandler ()
	{
		if (cb_isSecurityQsAvailable == null)
			cb_isSecurityQsAvailable = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSecurityQsAvailable);
		return cb_isSecurityQsAvailable;
	}

	static bool n_IsSecurityQsAvailable (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.SecurityQsAvailable;
	}

#pragma warning disable 0169
	static Delegate cb_setSecurityQsAvailable_Z;
#pragma warning restore 0169

	static Delegate GetSetSecurityQsAvailable_ZHandler ()
	{
		if (cb_setSecurityQsAvailable_Z == null)
			cb_setSecurityQsAvailable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetSecurityQsAvailable_Z);
		return cb_setSecurityQsAvailable_Z;
	}

	/// <summary>
	/// Resolves the managed peer without owning native__this, then assigns SecurityQsAvailable.
	/// </summary>
	static void n_SetSecurityQsAvailable_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.SecurityQsAvailable = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isSecurityQsAvailable' and count(parameter)=0]"
	public virtual unsafe bool SecurityQsAvailable {
		// The JNI method names here must match the Java accessors exactly, including the "Qs"
		// spelling, or the lookup through _members fails at the first call.
		[Register ("isSecurityQsAvailable", "()Z", "GetIsSecurityQsAvailableHandler")]
		get {
			const string __id = "isSecurityQsAvailable.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		[Register ("setSecurityQsAvailable", "(Z)V", "GetSetSecurityQsAvailable_ZHandler")]
		set {
			const string __id = "setSecurityQsAvailable.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cache for the isUserLocked callback; the last of the seven getter callbacks.
	/// </summary>
	static Delegate cb_isUserLocked;
#pragma warning restore 0169

	static Delegate GetIsUserLockedHandler ()
	{
		if (cb_isUserLocked == null)
			cb_isUserLocked = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUserLocked);
		return cb_isUserLocked;
	}

	static bool n_IsUserLocked (IntPtr jnienv, IntPtr native__this)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.UserLocked;
	}

#pragma warning disable 0169
	static Delegate cb_setUserLocked_Z;
#pragma warning restore 0169

	static Delegate GetSetUserLocked_ZHandler ()
	{
		if (cb_setUserLocked_Z == null)
			cb_setUserLocked_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUserLocked_Z);
		return cb_setUserLocked_Z;
	}

	/// <summary>
	/// Worked path: Java calls setUserLocked(false), GetSetUserLocked_ZHandler supplies the cached
	/// delegate, and this method assigns UserLocked = false on the resolved peer.
	/// </summary>
	static void n_SetUserLocked_Z (IntPtr jnienv, IntPtr native__this, bool param)
	{
		global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		
		__this.UserLocked = param;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='VerifyEmailAndPhoneResponse']/method[@name='isUserLocked' and count(parameter)=0]"
	public virtual unsafe bool UserLocked {
		// Reading UserLocked calls isUserLocked on the Java object and returns its boolean
		// unchanged.
		[Register ("isUserLocked", "()Z", "GetIsUserLockedHandler")]
		get {
			const string __id = "isUserLocked.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		// Writing UserLocked calls setUserLocked with the value in a one-slot stack buffer, and
		// the value is stored on the Java side.
		[Register ("setUserLocked", "(Z)V", "GetSetUserLocked_ZHandler")]
		set {
			const string __id = "setUserLocked.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}

}
}
