/*
 * Adapts a Java listener interface into .NET events. Each callback from the Java side goes to the
 * matching delegate field, with the stored sender passed as the event source. A callback whose
 * field is null is dropped silently, and __IsEmpty tells whether any handler is attached.
 */
using Android.Runtime;
using Com.Synevan.Healthsafeid.Interfaces;
using System;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Interfaces/HSIDLoginListenerImplementor")]
	internal sealed class IHSIDLoginListenerImplementor : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListener {

		 object sender;

#pragma warning disable 0169
		/// <summary>
		/// The Java peer is created in two steps around the base constructor: StartCreateInstance
		/// before it and FinishCreateInstance after it. The local JNI reference's ownership passes
		/// to this wrapper.
		/// </summary>
		public IHSIDLoginListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Interfaces/HSIDLoginListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public EventHandler<LoginFinishedEventArgs> LoginFinishedHandler;

		public EventHandler LoginWithEmployerSSOHandler;

		public EventHandler LoginWithDorlezoUserHandler;

		public EventHandler<ShowMultiplePlanSelectionEventArgs> ShowMultiplePlanSelectionHandler;

		public void LoginFinished (string p0, string p1, string p2, string p3, string p4, string p5, string p6, string p7)
		{
			// Copying the field to a local first means a handler cleared between the null check
			// and the call cannot throw NullReferenceException.
			var handler = LoginFinishedHandler;
			if (handler != null)
				handler (this.sender, new LoginFinishedEventArgs (p0, p1, p2, p3, p4, p5, p6, p7));
		}

		public void LoginWithEmployerSSO ()
		{
			var handler = LoginWithEmployerSSOHandler;
			if (handler != null)
				handler (this.sender, new EventArgs ());
		}

		public void LoginWithDorlezoUser ()
		{
			var handler = LoginWithDorlezoUserHandler;
			if (handler != null)
				handler (this.sender, new EventArgs ());
		}

		public void ShowMultiplePlanSelection (string p0, string p1, string p2, string p3, string p4, string p5, string p6)
		{
			var handler = ShowMultiplePlanSelectionHandler;
			if (handler != null)
				handler (this.sender, new ShowMultiplePlanSelectionEventArgs (p0, p1, p2, p3, p4, p5, p6));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns true only when all four handler fields are null.
		/// </summary>
		internal static bool __IsEmpty (IHSIDLoginListenerImplementor value)
		{
			return value.LoginFinishedHandler == null && value.LoginWithEmployerSSOHandler == null && value.LoginWithDorlezoUserHandler == null && value.ShowMultiplePlanSelectionHandler == null;
		}
	}
}
