/*
 * Callback contract for an estimate-care-cost web view host: notifications, error strings, a named
 * view becoming ready with string data, and load failures.
 */
using System;
using System.Collections.Generic;
using static Android.Widget.AdapterView;

namespace CrossCarrier.Droid {
	public interface EstimateCareCostDelegates
    {
        void hcceNotificationReceived(NotificationDTO notificationData);

        void hcceErrorReceived(String error);

        void hcceViewReady(string webviewName, Dictionary<string, string> data);

        void handleWebViewFailureLoading(String error);
    }
}
