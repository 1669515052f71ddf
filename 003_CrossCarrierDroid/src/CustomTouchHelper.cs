/*
 * Touch listener for the checkout list that turns a tap on a swiped row's delete area into a
 * removal prompt. On each Down event it compares the raw touch point with the rectangles
 * MedicationCheckoutTouchHelper recorded in OnSwiped. When the helper is in SWIPE_STATE_RIGHT and
 * the point lies in both the row and its delete area, a Yes/No dialog asks for confirmation; Yes
 * removes the item at the helper's edit_position through the adapter. OnTouch returns false in
 * every case, so the event is never consumed here.
 */
using System;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Graphics;
using Android.Util;
using Android.OS;
using CrossCarrier.Localizations;
using Android.App;
using CrossCarrier.Services;
using System.Threading;

namespace CrossCarrier.Droid
{
    public class CustomTouchHelper : Java.Lang.Object, View.IOnTouchListener
    {
        private MedicationCheckoutTouchHelper helper;

        private RecyclerView recyclerView;

        Action myAction;
        Handler handler = new Handler();
        MedicationDrawerActivity context;

        CancellationTokenSource CTS;
        private AlertDialog dialog;
        IMedicineCabinetService medicationCabinetSvc;
        private Android.Support.V7.App.AlertDialog loadingIndicatorDialog;
        private CheckoutMedicationsAdapter adapter;

        public CustomTouchHelper(MedicationCheckoutTouchHelper helper, RecyclerView recyclerView, CheckoutMedicationsAdapter adapter, MedicationDrawerActivity context)
        {
            this.helper = helper;
            this.recyclerView = recyclerView;
            this.context = context;
            this.adapter = adapter;

            medicationCabinetSvc = App.Resolve<IMedicineCabinetService>();
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                // Raw coordinates are used because the helper's rectangles are offset by the
                // list's window position rather than being relative to this view.
                Point pt = new Point((int)e.RawX, (int)e.RawY);
                myAction = delegate
                {
                    recyclerView.GetAdapter().NotifyDataSetChanged();
                };
                // The outer check excludes SWIPE_STATE_LEFT and the inner one requires
                // SWIPE_STATE_RIGHT. The helper sets that state once a row is dragged left by at
                // least its width setting (dX <= -widthInPixels).
                if (helper != null && helper.swipe_state != ClipItemTouchHelper.SWIPE_STATE_LEFT)
                {
                    if (helper.swipe_state == ClipItemTouchHelper.SWIPE_STATE_RIGHT &&
                        helper.clickRegionRect.Contains(pt.X, pt.Y) && helper.rightImageRegionRect.Contains(pt.X, pt.Y))
                    {
                        // Captured now, so the dialog removes the row that was swiped when it
                        // opened, even if edit_position changes before the user answers.
                        int position = helper.edit_position;
                        removeDialog = new Android.App.AlertDialog.Builder(context);
                        removeDialog.SetMessage(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_RemoveMedicine"));
                        removeDialog.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Yes"), (sender2, e2) =>
                        {
                            removeMedicationYes(position);
                        });
                        removeDialog.SetNegativeButton(Localization.SharedLocalization.GetString("Common_No"), (sender2, e2) =>
                        {
                            dialogNoAction();
                        });
                        removeDialog.Show();
                        removeDialog.SetCancelable(false);
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builder of the latest prompt; both answer handlers dispose it.
        /// </summary>
        Android.App.AlertDialog.Builder removeDialog;
        private void removeMedicationYes(int position)
        {
            removeDialog.Dispose();
            // ItemAt maps the captured position to the item the adapter removes.
            adapter.removeMedication(adapter.ItemAt(position));
        }
        private void dialogNoAction()
        {
            removeDialog.Dispose();
        }
    }

}
