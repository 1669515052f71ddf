/*
 * Handles taps on the delete area shown when a row of the billing list is swiped right; the row is
 * a credit card or a shipping address, depending on the activity's billingType. OnTouch uses the
 * ClipItemTouchHelper state and the touch position to decide whether to show a prompt. A default
 * item gets only an informational alert; any other item gets a Yes/No prompt whose Yes runs
 * GoAction. GoAction shows a loading dialog and asks the medicine cabinet service to delete the
 * item at the helper's edit_position. On success it removes that item from the activity's list and
 * refreshes the adapter.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using Java.Lang;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CrossCarrier.Droid.Settings
{
    public class RecyclerViewTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private ClipItemTouchHelper helper;
        private RecyclerView recyclerView;
        private Handler handler = new Handler();
        private Action myAction;
        private BillingActivity context;
        private CancellationTokenSource CTS;
        private Android.App.AlertDialog dialog;
        private IMedicineCabinetService medicationCabinetSvc;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;

        /// <summary>
        /// The service is resolved once here and serves both kinds of delete.
        /// </summary>
        public RecyclerViewTouchListener(ClipItemTouchHelper helper, RecyclerView recyclerView, BillingActivity context)
        {
            this.helper = helper;
            this.recyclerView = recyclerView;
            this.context = context;
            medicationCabinetSvc = CrossCarrier.App.Resolve<IMedicineCabinetService>();

        }

        /// <summary>
        /// Only ACTION_DOWN is examined. The test uses raw screen coordinates, so the helper's
        /// click and image rectangles must be in screen coordinates as well, and the point must lie
        /// inside both. Returning false leaves the event unconsumed, so the RecyclerView and the
        /// swipe helper still receive it.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                Point clickPoint = new Point((int)e.RawX, (int)e.RawY);

                //we need to update adapter once we finish with the click
                myAction = new Action(() =>
                {
                    recyclerView.GetAdapter().NotifyDataSetChanged();
                }); ;

                // A row swiped left shows no delete action; only the right swipe state continues.
                if (helper != null && helper.swipe_state != ClipItemTouchHelper.SWIPE_STATE_LEFT)
                {
                    if (helper.swipe_state == ClipItemTouchHelper.SWIPE_STATE_RIGHT)
                    {
                        if (helper.clickRegionRect.Contains(clickPoint.X, clickPoint.Y) && helper.rightImageRegionRect.Contains(clickPoint.X, clickPoint.Y))
                        {
                            // billingType is held as a string, so it is compared with the enum
                            // member names.
                            if (context.billingType == BillingType.CreditCard.ToString())
                            {
                                // A default card cannot be deleted from here: the alert offers
                                // only OK, which just closes it.
                                if (context.paymentMethods[helper.edit_position].isDefault == true)
                                {
                                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_default_card_msg"), Localization.SharedLocalization.GetString("Common_OK"), OkAction);
                                    builder.Create();
                                    dialog = builder.Show();
                                    dialog.SetCancelable(true);
                                }
                                else
                                {
                                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Delete_Card_Prompt"), Localization.SharedLocalization.GetString("Common_Yes"), GoAction, Localization.SharedLocalization.GetString("Common_No"), OkAction);
                                    builder.Create();
                                    dialog = builder.Show();
                                    dialog.SetCancelable(true);
                                }
                            }
                            else if (context.billingType == BillingType.ShippingAddress.ToString())
                            {
                                // The address list is checked for null before it is indexed by
                                // edit_position.
                                if (context.rxShippingAddresses != null && context.rxShippingAddresses.addresses[helper.edit_position].isDefaultShippingAddress() == true)
                                {
                                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_default_address_msg"), Localization.SharedLocalization.GetString("Common_OK"), OkAction);
                                    builder.Create();
                                    dialog = builder.Show();
                                    dialog.SetCancelable(true);
                                }
                                else
                                {
                                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_Delete_Shipping_Address_Prompt"), Localization.SharedLocalization.GetString("Common_Yes"), GoAction, Localization.SharedLocalization.GetString("Common_No"), OkAction);
                                    builder.Create();
                                    dialog = builder.Show();
                                    dialog.SetCancelable(true);
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The loading dialog is dismissed only after the awaited delete and its result handling
        /// have finished.
        /// </summary>
        private async void GoAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }

            uiNonAccessible();

            if (context.billingType == BillingType.CreditCard.ToString())
            {
                await DeleteRxCard();
            }
            else if (context.billingType == BillingType.ShippingAddress.ToString())
            {
                await DeleteShippingAddressCard();
            }

            DismissDialog();

        }

        private void OkAction()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }

        /// <summary>
        /// Each delete creates a new CancellationTokenSource whose token goes to the service call;
        /// the result is handled only if it was not cancelled and a response came back.
        /// </summary>
        private async Task DeleteRxCard()
        {
            CTS = new CancellationTokenSource();

            string instrumentId = context.paymentMethods[helper.edit_position].instrumentId;

            var response = await medicationCabinetSvc.DeleteRxPayment(CTS.Token, instrumentId);

            if (!CTS.IsCancellationRequested && response != null)
            {
                var card = response.Data;

                // On success the item at edit_position is removed and the adapter's own count is
                // reduced by one before NotifyDataSetChanged, keeping list and count in step; an
                // invalid session goes to the app's session-expired handling.
                response.OnSuccess(data =>
                {
                    context.paymentMethods.Remove(context.paymentMethods[helper.edit_position]);
                    BillingAdapter adapter = (BillingAdapter)recyclerView.GetAdapter();
                    adapter.mAdapterCount = adapter.mAdapterCount - 1;
                    adapter.NotifyDataSetChanged();

                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(context);
                });

                // Errors are reported through an OK alert stored in dialog, so OkAction can close
                // it.
                response.OnError(ex =>
                {
                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_card_msg"), Localization.SharedLocalization.GetString("Common_OK"), OkAction);
                    builder.Create();
                    dialog = builder.Show();
                });

            }
        }

        /// <summary>
        /// Same flow as DeleteRxCard, for the address at edit_position, with SHIPPING passed as the
        /// address type.
        /// </summary>
        private async Task DeleteShippingAddressCard()
        {
            CTS = new CancellationTokenSource();

            string idAddress = context.rxShippingAddresses.addresses[helper.edit_position].id;

            var response = await medicationCabinetSvc.DeleteRxShippingAddress(CTS.Token, "SHIPPING", idAddress);

            if (!CTS.IsCancellationRequested && response != null)
            {
                var card = response.Data;

                response.OnSuccess(data =>
                {
                    context.rxShippingAddresses.addresses.Remove(context.rxShippingAddresses.addresses[helper.edit_position]);
                    BillingAdapter adapter = (BillingAdapter)recyclerView.GetAdapter();
                    adapter.mAdapterCount = adapter.mAdapterCount - 1;
                    adapter.NotifyDataSetChanged();

                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(context);
                });

                response.OnError(ex =>
                {
                    Android.App.AlertDialog.Builder builder = AlertUtils.ShowAlert(context, "", Localization.SharedLocalization.GetString("Settings_BillingAndShippingCreditCards_delete_card_msg"), Localization.SharedLocalization.GetString("Common_OK"), OkAction);
                    builder.Create();
                    dialog = builder.Show();
                });
            }
        }

        /// <summary>
        /// Shows a loading dialog for the length of the delete; DismissDialog closes it.
        /// </summary>
        private void uiNonAccessible()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(context, Localization.SharedLocalization.GetString("Common_Loading..."));
            loadingIndicatorDialog.Show();
        }

        private void DismissDialog()
        {
            // A dialog that was never created or is already closed is skipped.
            if ((loadingIndicatorDialog != null) && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }

        }
    }
}
