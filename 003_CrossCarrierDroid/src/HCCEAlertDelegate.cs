/*
 * Callback contract for alert buttons: OK, Cancel and an OK-only alert each receive the alert's
 * HCCEDelegateType and a string data map.
 */
using System.Collections.Generic;

namespace CrossCarrier.Droid {
	public interface HCCEAlertDelegate
    {
        void handleOkButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap);

        void handleCancelButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap);

        void handleAlertOnlyOkButton(HCCEDelegateType hcceDelegateType, Dictionary<string, string> dataMap);
    }
}
