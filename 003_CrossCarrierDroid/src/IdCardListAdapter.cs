/*
 * Shows a scrolling list of ID cards and lets the user email, fax or delete them. CreateIdCardList
 * merges cards from the API and cards from local storage into one list of IDCardListItem, with a
 * single add-card tile at the end, and that list drives the adapter's counts, view types and
 * binding. Each bind builds a front/back pager for the card and wires the email, fax, delete and
 * page-switch controls, and those controls read the list at the holder's current position when
 * tapped. Email and fax each go through a terms dialog and then an input dialog before the intent
 * or fax service call. Shared icons are built once and reused by every holder.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using static CrossCarrier.Utilities.Format;
using Java.IO;
using Java.Util;
using Droid = Android.App.Application;
using Android.Support.V4.App;
using Android.Content.PM;
using Android;
using System.Threading;
using XamSvg;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Uses three view types, API card, stored card and add tile, all kept in finalIdCardList. The
    /// two card holders share one layout.
    /// </summary>
    public class IdCardListAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {

        /// <summary>
        /// Kept for dialogs, permission checks, drawable loading and starting activities; it is set
        /// in Initialize from the constructor's context.
        /// </summary>
        Context context;
        /// <summary>
        /// Cast from the constructor's context, so building the adapter with a context that is not
        /// an Activity throws InvalidCastException. ActivityCompat needs it to request permissions.
        /// </summary>
        Activity activity;
        /// <summary>
        /// Holds the progress dialog of the fax send in progress, so it can be dismissed once
        /// SendFax returns.
        /// </summary>
        ProgressDialog progress;
        /// <summary>
        /// Replaced with a new source before each fax send, and its token is passed to SendFax.
        /// </summary>
        CancellationTokenSource CTS;

        /// <summary>
        /// Flattened display list: API cards first, then stored cards, then one add tile. Every
        /// position the adapter gets indexes into this list, and it is rebuilt whole whenever
        /// either source list is replaced.
        /// </summary>
        private List<IDCardListItem> finalIdCardList;

        /// <summary>
        /// Both request codes are 0; RequestReadExternalStoragePermission uses the const one.
        /// </summary>
        static readonly int REQUEST_WRITE_EXTERNAL = 0;
        const int REQUEST_READ_EXTERNALSTORAGE = 0;

        const string TAG = "IdCardListAdapter";
        /// <summary>
        /// Resolved once, when the adapter is created, and used only by the fax send in
        /// FaxUIScreen.
        /// </summary>
        private readonly IFaxService faxService = App.Resolve<IFaxService>();

        /// <summary>
        /// Icons tinted once in Initialize and shared by every bound holder rather than rebuilt per
        /// row.
        /// </summary>
        private SvgBitmapDrawable emailIcon;
        private SvgBitmapDrawable faxIcon;
        private SvgBitmapDrawable deleteIcon;
        private SvgBitmapDrawable disabledFaxIcon;
        private SvgBitmapDrawable idCardPanelBackground;
        private SvgBitmapDrawable addCardPlusIcon;
        private SvgBitmapDrawable dashedCardBackground;

        /// <summary>
        /// Sizes are stored as floats and cut to int when the Configure methods copy them into
        /// layout heights and the pager adapter.
        /// </summary>
        public float IDCardWidth { get; set; }
        public float IDCardHeight { get; set; }
        public float CardViewHeight { get; set; }
        public float SelectedSwipeButtonHeight { get; set; }
        public float UnselectedSwipteButtonHeight { get; set; }

        /// <summary>
        /// Source lists that CreateIdCardList merges; the Update methods replace one of them and
        /// rebuild the display list.
        /// </summary>
        public List<IdCard> ApiList { get; set; }
        public List<IdCard> MemoryList { get; set; }

        /// <summary>
        /// Full constructor: it also takes the two swipe button heights that the shorter overloads
        /// leave at 0.
        /// </summary>
        public IdCardListAdapter(Context inContext, List<IdCard> inIdCardFromApi, List<IdCard> inIdCardFromMemory, float idCardWidth, float idCardHeight, float cardViewHeight, float selectedSwipeButtonHeight, float unselectedSwipeButtonHeight)
        {
            activity = (Activity)inContext;
            IDCardWidth = idCardWidth;
            IDCardHeight = idCardHeight;
            CardViewHeight = cardViewHeight;
            SelectedSwipeButtonHeight = selectedSwipeButtonHeight;
            UnselectedSwipteButtonHeight = unselectedSwipeButtonHeight;
            Initialize(inContext, inIdCardFromApi, inIdCardFromMemory);
        }

        /// <summary>
        /// Sets the card and row sizes but leaves both swipe button heights at 0.
        /// </summary>
        public IdCardListAdapter(Context inContext, List<IdCard> inIdCardFromApi, List<IdCard> inIdCardFromMemory, float idCardWidth, float idCardHeight, float cardViewHeight)
        {
            activity = (Activity)inContext;
            IDCardWidth = idCardWidth;
            IDCardHeight = idCardHeight;
            CardViewHeight = cardViewHeight;
            Initialize(inContext, inIdCardFromApi, inIdCardFromMemory);
        }

        /// <summary>
        /// Leaves all size properties at 0, so callers must set them before binding, since the
        /// Configure methods apply them as view heights and pager sizes.
        /// </summary>
        public IdCardListAdapter(Context inContext, List<IdCard> inIdCardFromApi, List<IdCard> inIdCardFromMemory)
        {
            activity = (Activity)inContext;
            Initialize(inContext, inIdCardFromApi, inIdCardFromMemory);
        }

        /// <summary>
        /// Shared set-up for every constructor: it builds the display list first and then loads the
        /// shared icons. Every tinted icon uses the brand primary color, except the disabled fax
        /// icon and the dashed background; the panel background keeps its own colors.
        /// </summary>
        void Initialize(Context inContext, List<IdCard> inIdCardFromApi, List<IdCard> inIdCardFromMemory)
        {
            context = inContext;
            ApiList = inIdCardFromApi;
            MemoryList = inIdCardFromMemory;
            // Built here so ItemCount is valid before the view first asks for it; even two empty
            // source lists give a count of 1, the add tile.
            finalIdCardList = CreateIdCardList(ApiList, MemoryList);

            emailIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icon_envelope_light);
            emailIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

            // The extra 0, 0 arguments are passed for most icons but not for the envelope and the
            // two backgrounds.
            faxIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icon_fax, 0, 0);
            faxIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

            // Same fax artwork loaded a second time so it can carry a different tint from faxIcon.
            disabledFaxIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icon_fax, 0, 0);
            disabledFaxIcon.SetColorFilter(BrandManager.GetPrimaryDisabledColor(), PorterDuff.Mode.SrcAtop);

            deleteIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.icon_trash_outline, 0, 0);
            deleteIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

            addCardPlusIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.placeholder_plus, 0, 0);
            addCardPlusIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

            dashedCardBackground = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.card_background_gray);
            dashedCardBackground.SetColorFilter(BrandManager.GetColoredBreakLinesColor(), PorterDuff.Mode.SrcAtop);


            idCardPanelBackground = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.card_panel_background_white);
        }

        /// <summary>
        /// Replaces the stored-card source and redraws the whole list. The new items start with
        /// fresh isFrontSelected values, which binding resets to the front anyway.
        /// </summary>
        public void UpdateIdCardsFromMemory(List<IdCard> inIdCardsFromMemory)
        {
            this.MemoryList = inIdCardsFromMemory;
            this.finalIdCardList = CreateIdCardList(this.ApiList, this.MemoryList);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Same as UpdateIdCardsFromMemory, but for the API source; the stored cards stay and
        /// follow the new API cards.
        /// </summary>
        public void UpdateIdCardsFromApi(List<IdCard> inIdCardsFromApi)
        {
            this.ApiList = inIdCardsFromApi;
            this.finalIdCardList = CreateIdCardList(this.ApiList, this.MemoryList);
            NotifyDataSetChanged();
        }

        public override int ItemCount
        {
            get { return finalIdCardList.Count; }
        }

        /// <summary>
        /// Sends each holder to the matching Configure method by view type. The card holders first
        /// rebuild their swipe selector drawables, because the Configure methods read those fields;
        /// on a first bind they would still be null without this call.
        /// </summary>
        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            switch (holder.ItemViewType)
            {
                case (int)IdCardItemType.IdCardFromApi:
                    var apiHolder = holder as IdCardApiViewHolder;
                    apiHolder.setDrawables();
                    ConfigureIdCardApiViewHolder(apiHolder, position);
                    break;
                case (int)IdCardItemType.IdCardFromMemory:
                    var memoryHolder = holder as IdCardMemoryViewHolder;
                    memoryHolder.setDrawables();
                    ConfigureIdCardMemoryViewHolder(memoryHolder, position);
                    break;
                case (int)IdCardItemType.AddButton:
                    var addHolder = holder as AddButtonViewHolder;
                    ConfigureAddButtonViewHolder(addHolder, position);
                    break;
                // A type with no matching case binds nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Both card types inflate id_card_layout and differ only in holder class; the add tile has
        /// its own dashed layout. An unknown view type returns null.
        /// </summary>
        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            Android.Support.V7.Widget.RecyclerView.ViewHolder viewHolder = null;
            LayoutInflater inflater = LayoutInflater.From(parent.Context);

            switch (viewType)
            {
                case (int)IdCardItemType.IdCardFromApi:
                    View IdCardApiView = inflater.Inflate(Resource.Layout.id_card_layout, parent, false);
                    viewHolder = new IdCardApiViewHolder(IdCardApiView, context);
                    break;
                case (int)IdCardItemType.IdCardFromMemory:
                    View IdCardMemoryView = inflater.Inflate(Resource.Layout.id_card_layout, parent, false);
                    viewHolder = new IdCardMemoryViewHolder(IdCardMemoryView, context);
                    break;
                case (int)IdCardItemType.AddButton:
                    View AddButtonView = inflater.Inflate(Resource.Layout.dashed_add_button_layout, parent, false);
                    viewHolder = new AddButtonViewHolder(AddButtonView);
                    break;
                default:
                    break;
            }
            return viewHolder;
        }

        /// <summary>
        /// Uses the position as the id, so an item's id changes when items before it are added or
        /// removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns the item's IdCardItemType value, the same numbers that OnCreateViewHolder and
        /// OnBindViewHolder switch on.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return (int)finalIdCardList[position].Type;
        }

        /// <summary>
        /// Sizes the row, applies shared icons and a new pager for the card at this position, then
        /// hooks up events. PageSelected is added on every bind, while click handlers are added
        /// only once per holder and read AdapterPosition when tapped, so they follow whatever item
        /// the holder shows at that time.
        /// </summary>
        private void ConfigureIdCardApiViewHolder(IdCardApiViewHolder holder, int position)
        {
            holder.cardView.LayoutParameters.Height = (int)CardViewHeight;
            holder.viewPager.LayoutParameters.Height = (int)IDCardHeight;
            holder.emailButton.SetImageDrawable(emailIcon);
            holder.swipeLeftButton.SetImageDrawable(holder.swipeSelectorDrawableLeft);
            holder.swipeRightButton.SetImageDrawable(holder.swipeSelectorDrawableRight);
            holder.idCardPanelView.Background = idCardPanelBackground;

            // Vision cards hide the fax button with Invisible rather than Gone, so the row keeps
            // its layout space.
            if (finalIdCardList[position].IdCard.CardType == "Vision")
            {
                holder.faxButton.Visibility = ViewStates.Invisible;
            }
            else
            {
                holder.faxButton.Visibility = ViewStates.Visible;
                // Re-enabled and re-iconed on each bind, because a recycled holder may have been
                // showing another card.
                holder.faxButton.Enabled = true;
                holder.faxButton.SetImageDrawable(faxIcon);
            }

            // A new pager adapter starts on page 0, the front, which is why the front flag is
            // reset to true just below.
            IdCardsFrontBackPagerAdapter pagerAdapter = new IdCardsFrontBackPagerAdapter(context, finalIdCardList[position], (int)IDCardWidth, (int)IDCardHeight, position);
            holder.viewPager.Adapter = pagerAdapter;

            finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
            holder.swipeLeftButton.Selected = finalIdCardList[position].isFrontSelected;
            holder.swipeRightButton.Selected = !finalIdCardList[position].isFrontSelected;


            // A recycled holder collects one handler per bind. The position check lets only the
            // handler from the current binding act; handlers captured with an older position do
            // nothing.
            holder.viewPager.PageSelected += (sender, e) =>
            {
                if (holder.AdapterPosition == position)
                {
                    // Page 0 is the front and any other page counts as the back; the two dot
                    // buttons then mirror the flag.
                    if (holder.viewPager.CurrentItem == 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
                    }
                    else
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = false;
                    }
                    holder.swipeLeftButton.Selected = finalIdCardList[position].isFrontSelected;
                    holder.swipeRightButton.Selected = !finalIdCardList[position].isFrontSelected;
                }
            };

            // Guarded so that rebinding a recycled holder does not stack extra click handlers.
            if (!holder.emailButton.HasOnClickListeners)
            {
                holder.emailButton.Click += (sender, e) =>
                {
                    EmailButton_Click(sender, e, finalIdCardList[holder.AdapterPosition]);
                };
            }

            if (!holder.faxButton.HasOnClickListeners)
            {
                holder.faxButton.Click += (sender, e) =>
                {
                    FaxButton_Click(sender, e, finalIdCardList[holder.AdapterPosition]);
                };
            }

            if (!holder.swipeLeftButton.HasOnClickListeners)
            {
                holder.swipeLeftButton.Click += (sender, e) =>
                {
                    // AdapterPosition is -1 (no position) while the item is being removed or
                    // rebound; the check skips the tap then instead of indexing the list with -1.
                    if (holder.AdapterPosition >= 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
                        // The left dot means page 0, the front, and the right dot means page 1,
                        // the back; the page change is animated.
                        holder.viewPager.SetCurrentItem(0, true);
                        holder.swipeLeftButton.Selected = true;
                        holder.swipeRightButton.Selected = false;
                    }
                };
            }
            if (!holder.swipeRightButton.HasOnClickListeners)
            {
                holder.swipeRightButton.Click += (sender, e) =>
                {
                    if (holder.AdapterPosition >= 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = false;
                        holder.viewPager.SetCurrentItem(1, true);
                        holder.swipeLeftButton.Selected = false;
                        holder.swipeRightButton.Selected = true;
                    }
                };
            }
        }

        /// <summary>
        /// Same set-up as the API card, but a delete button takes the fax slot and the fax check is
        /// skipped, so stored cards of every type show delete.
        /// </summary>
        private void ConfigureIdCardMemoryViewHolder(IdCardMemoryViewHolder holder, int position)
        {
            holder.cardView.LayoutParameters.Height = (int)CardViewHeight;
            holder.viewPager.LayoutParameters.Height = (int)IDCardHeight;
            holder.emailButton.SetImageDrawable(emailIcon);
            holder.deleteButton.SetImageDrawable(deleteIcon);
            holder.swipeLeftButton.SetImageDrawable(holder.swipeSelectorDrawableLeft);
            holder.swipeRightButton.SetImageDrawable(holder.swipeSelectorDrawableRight);
            holder.idCardPanelView.Background = idCardPanelBackground;

            IdCardsFrontBackPagerAdapter pagerAdapter = new IdCardsFrontBackPagerAdapter(context, finalIdCardList[position], (int)IDCardWidth, (int)IDCardHeight, position);
            holder.viewPager.Adapter = pagerAdapter;

            // Reset to the front because the new pager adapter opens on page 0.
            finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
            holder.swipeLeftButton.Selected = finalIdCardList[holder.AdapterPosition].isFrontSelected;
            holder.swipeRightButton.Selected = !finalIdCardList[holder.AdapterPosition].isFrontSelected;

            // Guarded by the captured position, as in the API holder, because a handler is added
            // on every bind.
            holder.viewPager.PageSelected += (sender, e) =>
            {
                if (holder.AdapterPosition == position)
                {
                    if (holder.viewPager.CurrentItem == 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
                    }
                    else
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = false;
                    }
                    holder.swipeLeftButton.Selected = finalIdCardList[position].isFrontSelected;
                    holder.swipeRightButton.Selected = !finalIdCardList[position].isFrontSelected;
                }
            };

            if (!holder.emailButton.HasOnClickListeners)
            {
                holder.emailButton.Click += (sender, e) =>
                {
                    EmailButton_Click(sender, e, finalIdCardList[holder.AdapterPosition]);
                };
            }
            // The position is read at tap time and handed to DeleteButton_Click, which uses it to
            // tell the RecyclerView which row was removed.
            if (!holder.deleteButton.HasOnClickListeners)
            {
                holder.deleteButton.Click += (sender, e) =>
                {
                    DeleteButton_Click(sender, e, finalIdCardList[holder.AdapterPosition], holder.AdapterPosition);
                };
            }

            if (!holder.swipeLeftButton.HasOnClickListeners)
            {
                holder.swipeLeftButton.Click += (sender, e) =>
                {
                    if (holder.AdapterPosition >= 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = true;
                        holder.viewPager.SetCurrentItem(0, true);
                        holder.swipeLeftButton.Selected = true;
                        holder.swipeRightButton.Selected = false;
                    }
                };
            }

            if (!holder.swipeRightButton.HasOnClickListeners)
            {
                holder.swipeRightButton.Click += (sender, e) =>
                {
                    if (holder.AdapterPosition >= 0)
                    {
                        finalIdCardList[holder.AdapterPosition].isFrontSelected = false;
                        holder.viewPager.SetCurrentItem(1, true);
                        holder.swipeLeftButton.Selected = false;
                        holder.swipeRightButton.Selected = true;
                    }
                };
            }
        }

        /// <summary>
        /// Styles the add tile: plus icon stretched to fill, and a selector between two dotted
        /// outlines, transparent for the normal state and light gray for the other state. The click
        /// handler is added only once per holder.
        /// </summary>
        private void ConfigureAddButtonViewHolder(AddButtonViewHolder holder, int position)
        {
            holder.imageView.SetImageDrawable(addCardPlusIcon);
            holder.imageView.SetScaleType(ImageView.ScaleType.FitXy);

            // Both outlines use the brand break-line color and differ only in fill color and the
            // last argument.
            Drawable backgroundDrawable = DrawableUtils.GenerateDottedRectangleBackground((int)Color.Transparent, (int)BrandManager.GetColoredBreakLinesColor(), 20, 2);
            Drawable backgroundSelectedDrwable = DrawableUtils.GenerateDottedRectangleBackground((int)Color.LightGray, (int)BrandManager.GetColoredBreakLinesColor(), 20, 5);
            holder.addButtonRelativeLayout.Background = DrawableUtils.GenerateSelectorFromDrawables(backgroundDrawable, backgroundSelectedDrwable);


            if (!holder.addButtonRelativeLayout.HasOnClickListeners)
            {
                holder.addButtonRelativeLayout.Click += AddButtonRelativeLayout_Click;
            }
        }


        /// <summary>
        /// Logs the action, then shows a three-choice dialog: Cancel, Terms of Use, or Yes. Yes and
        /// accepting the terms both open the address entry for the card's first two images, taken
        /// as front and back.
        /// </summary>
        void EmailButton_Click(object sender, EventArgs e, IDCardListItem IdCardItem)
        {
            // The permission request runs on its own: the dialog below is shown at once, and the
            // grant result is checked again when Send is pressed in Email_UIScreen.
            if (!ReadWriteExternalPermission())
            {
                RequestReadExternalStoragePermission();

            }

            string adobeCardName = GetAdobeCardName(IdCardItem);
            Com.Adobe.Mobile.Analytics.TrackAction("id card activities", AdobeAnalyticsHelper.CreateIdCardActionAnalytics(true, "health4me:id cards", adobeCardName, "email card"));
            var emailAlert = new AlertDialog.Builder(context).Create();
            emailAlert.SetTitle("Do you agree to the email Terms of Use?");
            emailAlert.SetCancelable(true);
            emailAlert.SetCanceledOnTouchOutside(false);
            emailAlert.SetButton("Cancel", (a, b) =>
            {
                emailAlert.Cancel();
                Com.Adobe.Mobile.Analytics.TrackAction("id card email terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "cancel"));
            });
            emailAlert.SetButton2("Terms of Use", (a, b) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("id card email terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "terms of use"));
                AlertDialog terms = new AlertDialog.Builder(context).Create();
                terms.SetTitle("Terms of Use");
                // Plain-text terms that are turned below into bold-headed HTML sections.
                // Html.FromHtml collapses the newlines, so explicit br tags rebuild the spacing.
                string messagetext = "By clicking \"I Accept\", you represent that you are the individual named on the health benefits ID card (“ID card”) and agree to the following:\n\n" +
                    "FAXING:  If you request that we fax your ID card to your health care provider, you understand and agree that we will send the ID card to the fax number you provide. You are solely responsible for the accuracy of the information you entered. If the fax number is incorrect, your ID card may go to an unknown person and the information contained on that ID card may no longer be protected by federal privacy law. You understand and agree that we will not confirm that you provided the correct fax number prior to sending a fax on your behalf.\n\n" +

        "EMAILING: You will be using your personal email account to submit your ID card to your health care provider and understand that the transmission of your ID card may not be secure.  You are responsible for confirming the accuracy of the recipient’s email address.  You understand and agree that we are not sending the email and are not responsible for the delivery or security of the email.  If the email address is incorrect, your ID card may go to an unknown person and the information contained on that ID card may no longer be protected by federal privacy law.  You assume all risks associated with emailing your ID card.";
                string matchText = "FAXING";
                string matchTextE = "EMAILING";
                string removeExtra = "By clicking “I Accept”, you represent that you are the individual named on the health benefits ID card (“ID card”) and agree to the following:";
                // Wraps both section headings in bold tags; the searches below cut the text at
                // those headings.
                string tryItOut = messagetext.Replace(removeExtra, "").Replace(matchText, "<b>" + matchText + "</b>").Replace(matchTextE, "<b>" + matchTextE + "</b>");
                int startText = tryItOut.IndexOf(matchText);
                int endText = tryItOut.IndexOf(matchTextE, startText);
                // Runs from FAXING up to EMAILING, so it ends with the opening bold tag of the
                // next heading; the leading bold tag added in SetMessage supplies the one before
                // FAXING.
                string faxinginfo = tryItOut.Substring(startText, endText - startText);
                startText = tryItOut.IndexOf(matchTextE);
                // The first "card." after EMAILING is the closing "ID card." of that section,
                // since the earlier mentions of card there are not followed by a period. The cut
                // drops it, and SetMessage appends " card." again.
                endText = tryItOut.IndexOf("card.", startText);
                string emaininginfo = tryItOut.Substring(startText, endText - startText);
                terms.SetMessage(Html.FromHtml(removeExtra + "<br/><br/><b>" + faxinginfo + "<br/><br/>" + emaininginfo + " card."));
                terms.SetButton("I Accept", (c, s) =>
                {
                    terms.Cancel();
                    emailAlert.Cancel();
                    // Closes both dialogs before opening the address entry; Images must hold at
                    // least two entries.
                    Email_UIScreen(IdCardItem.IdCard.Images[0].Content, IdCardItem.IdCard.Images[1].Content);
                });
                terms.SetButton2("I Decline", (t, v) =>
                {
                    terms.Cancel();
                    emailAlert.Cancel();
                });
                terms.Show();
            });
            emailAlert.SetButton3("Yes", (a, b) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("id card email terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "yes"));
                Email_UIScreen(IdCardItem.IdCard.Images[0].Content, IdCardItem.IdCard.Images[1].Content);
            });
            emailAlert.Show();
        }

        /// <summary>
        /// Asks for both storage permissions in one request under code 0. The answer goes to the
        /// activity's permission callback, not to this adapter.
        /// </summary>
        void RequestReadExternalStoragePermission()
        {
            ActivityCompat.RequestPermissions(activity, new String[] { Android.Manifest.Permission.WriteExternalStorage, Android.Manifest.Permission.ReadExternalStorage }, REQUEST_READ_EXTERNALSTORAGE);

        }


        /// <summary>
        /// Collects an address and, on Send, checks it and both storage permissions before writing
        /// the images and handing them to an email app. A failed check shows a toast instead.
        /// </summary>
        void Email_UIScreen(byte[] image1, byte[] image2)
        {
            var emailEditText = new EditText(context);

            var emailUIScreen = new AlertDialog.Builder(context).Create();
            emailUIScreen.SetTitle("Enter Email Address");
            emailUIScreen.SetView(emailEditText);

            emailUIScreen.SetButton("Send", (a, b) =>
            {
                string emailAddress = emailEditText.Text;
                bool hasReadPermission = ReadWriteExternalPermission();
                bool hasWritePermission = HasWriteExternalPermission();


                if (RegexUtilities.emailIsValid(emailAddress))
                {
                    if (hasReadPermission && hasWritePermission)
                    {
                        // Decodes the raw bytes of each side into bitmaps so they can be written
                        // out as PNG files.
                        Bitmap bitmapFront = BitmapFactory.DecodeByteArray(image1, 0, image1.Length);
                        Bitmap bitmapBack = BitmapFactory.DecodeByteArray(image2, 0, image2.Length);

                        string cardImageDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

                        string filePathFront = System.IO.Path.Combine(cardImageDir, "idcardFront.png");
                        // FileMode.Create truncates any earlier file, so each send overwrites the
                        // same two fixed file names. PNG is lossless, so the quality value 100 has
                        // no effect.
                        System.IO.FileStream streamFront = new System.IO.FileStream(filePathFront, System.IO.FileMode.Create);
                        bitmapFront.Compress(Bitmap.CompressFormat.Png, 100, streamFront);
                        streamFront.Close();
                        Java.IO.File imageFileFront = new Java.IO.File(filePathFront);
                        // The authority is the package name plus ".fileprovider"; it must match a
                        // FileProvider declared by the app that covers this folder, or
                        // GetUriForFile throws.
                        Android.Net.Uri imageUriFront = FileProvider.GetUriForFile(Application.Context, Application.Context.PackageName + ".fileprovider", imageFileFront);

                        string filePathBack = System.IO.Path.Combine(cardImageDir, "idcardBack.png");
                        System.IO.FileStream streamBack = new System.IO.FileStream(filePathBack, System.IO.FileMode.Create);
                        bitmapBack.Compress(Bitmap.CompressFormat.Png, 100, streamBack);
                        streamBack.Close();
                        Java.IO.File imageFileBack = new Java.IO.File(filePathBack);
                        Android.Net.Uri imageUriBack = FileProvider.GetUriForFile(Application.Context, Application.Context.PackageName + ".fileprovider", imageFileBack);

                        Java.Util.ArrayList imageUris = new ArrayList();
                        imageUris.Add(imageUriFront);
                        imageUris.Add(imageUriBack);

                        // ACTION_SEND_MULTIPLE takes a list of stream URIs, letting both sides go
                        // in one message.
                        var emailIntent = new Intent(Intent.ActionSendMultiple);
                        emailIntent.PutExtra(Intent.ExtraEmail, emailAddress);
                        // Uses the same key as the line above, so this string-array value is the
                        // one the intent keeps.
                        emailIntent.PutExtra(Intent.ExtraEmail, new string[] { emailAddress });
                        emailIntent.PutExtra(Intent.ExtraSubject, "MY ID Card");
                        emailIntent.PutExtra(Intent.ExtraStream, imageUris);
                        // message/rfc822 limits the choice of handlers to apps that send mail.
                        emailIntent.SetType("message/rfc822");
                        // Gives the receiving app read access to the content URIs for the two
                        // images.
                        emailIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                        context.StartActivity(emailIntent);


                        emailUIScreen.Show();
                    }
                    else
                    {

                        Toast.MakeText(context, "Please Give Permissions to Access SD Card", ToastLength.Long).Show();
                    }
                }
                else
                {
                    Toast.MakeText(context, "Enter A Valid Email Address", ToastLength.Long).Show();
                }
            });
            emailUIScreen.SetButton2("Cancel", (a, b) =>
            {
                emailUIScreen.Cancel();
            });
            emailUIScreen.Show();


        }

        /// <summary>
        /// Same flow as EmailButton_Click, but both Yes and accepting the terms lead to FaxUIScreen
        /// with the tapped item. No storage check is made, since the fax service gets the card type
        /// and dependent sequence number instead of images.
        /// </summary>
        void FaxButton_Click(object sender, EventArgs e, IDCardListItem IdCardItem)
        {

            string adobeCardName = GetAdobeCardName(IdCardItem);
            Com.Adobe.Mobile.Analytics.TrackAction("id card activities", AdobeAnalyticsHelper.CreateIdCardActionAnalytics(true, "health4me:id cards", adobeCardName, "fax card"));
            IDCardListItem itemcard = IdCardItem;

            var faxAlert = new AlertDialog.Builder(context).Create();
            faxAlert.SetTitle("Do you agree to the Fax Terms of Use?");
            faxAlert.SetCancelable(true);
            faxAlert.SetCanceledOnTouchOutside(false);
            faxAlert.SetButton("Cancel", (a, b) =>
            {
                faxAlert.Cancel();
                Com.Adobe.Mobile.Analytics.TrackAction("id card fax terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "cancel"));
            });

            faxAlert.SetButton2("Terms of Use", (a, b) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("id card fax terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "terms of use"));
                AlertDialog terms = new AlertDialog.Builder(context).Create();
                terms.SetTitle("Terms of Use");
                string messagetext = "By clicking \"I Accept\", you represent that you are the individual named on the health benefits ID card (“ID card”) and agree to the following:\n\n" +
                    "FAXING:  If you request that we fax your ID card to your health care provider, you understand and agree that we will send the ID card to the fax number you provide. You are solely responsible for the accuracy of the information you entered. If the fax number is incorrect, your ID card may go to an unknown person and the information contained on that ID card may no longer be protected by federal privacy law. You understand and agree that we will not confirm that you provided the correct fax number prior to sending a fax on your behalf.\n\n" +

        "EMAILING: You will be using your personal email account to submit your ID card to your health care provider and understand that the transmission of your ID card may not be secure.  You are responsible for confirming the accuracy of the recipient’s email address.  You understand and agree that we are not sending the email and are not responsible for the delivery or security of the email.  If the email address is incorrect, your ID card may go to an unknown person and the information contained on that ID card may no longer be protected by federal privacy law.  You assume all risks associated with emailing your ID card.";
                string matchText = "FAXING";
                string matchTextE = "EMAILING";
                string removeExtra = "By clicking “I Accept”, you represent that you are the individual named on the health benefits ID card (“ID card”) and agree to the following:";
                string tryItOut = messagetext.Replace(removeExtra, "").Replace(matchText, "<b>" + matchText + "</b>").Replace(matchTextE, "<b>" + matchTextE + "</b>");
                int startText = tryItOut.IndexOf(matchText);
                // Uses the literal heading instead of matchTextE; the cut is the same as in the
                // email terms.
                int endText = tryItOut.IndexOf("EMAILING", startText);
                string faxinginfo = tryItOut.Substring(startText, endText - startText);
                startText = tryItOut.IndexOf(matchTextE);
                endText = tryItOut.IndexOf("card.", startText);
                string emaininginfo = tryItOut.Substring(startText, endText - startText);
                terms.SetMessage(Html.FromHtml(removeExtra + "<br/><br/><b>" + faxinginfo + "<br/><br/>" + emaininginfo + " card."));

                terms.SetButton("I Accept", (c, s) =>
                {
                    terms.Cancel();
                    faxAlert.Cancel();
                    FaxUIScreen(itemcard);
                });
                terms.SetButton2("I Decline", (t, v) =>
                {
                    terms.Cancel();
                    faxAlert.Cancel();
                });

                terms.Show();

            });
            faxAlert.SetButton3("Yes", (a, b) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("id card fax terms of use", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "yes"));
                FaxUIScreen(itemcard);
            });
            faxAlert.Show();
        }

        /// <summary>
        /// Opens the add-card screen; the list changes only when the owner later calls one of the
        /// Update methods.
        /// </summary>
        void AddButtonRelativeLayout_Click(object sender, EventArgs e)
        {
            var intent = new Intent(context, typeof(IDCardAddActivity));

            context.StartActivity(intent);
        }

        /// <summary>
        /// Asks for confirmation, then deletes the stored card, takes it out of the display list
        /// and tells the RecyclerView which row went. The position is captured at tap time and used
        /// after the await.
        /// </summary>
        void DeleteButton_Click(object sender, EventArgs e, IDCardListItem idCardItem, int position)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("id card activities", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:id cards", "dordedex:health4me:id cards", "remove"));
            AlertDialog deleteDialog = new AlertDialog.Builder(context).Create();
            deleteDialog.SetMessage("Are you sure you want to delete this ID Card?");
            // The async lambda returns to Android at the await; the list change and the notify run
            // after the storage delete finishes.
            deleteDialog.SetButton("Delete", async (a, b) =>
            {
                await IDCardFileUtils.DeleteIdCardFromIdCardListInMemory(context, idCardItem.IdCard);
                finalIdCardList.Remove(idCardItem);
                NotifyItemRemoved(position);
            });
            deleteDialog.SetButton2("Cancel", (a, b) =>
            {
                deleteDialog.Cancel();
            });
            deleteDialog.Show();

        }

        /// <summary>
        /// Returns true only when write storage access is granted.
        /// </summary>
        public bool HasWriteExternalPermission()
        {
            if (ContextCompat.CheckSelfPermission(this.context, Android.Manifest.Permission.WriteExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Despite the name, checks only read storage access.
        /// </summary>
        public bool ReadWriteExternalPermission()
        {
            if (ContextCompat.CheckSelfPermission(this.context, Android.Manifest.Permission.ReadExternalStorage) == (int)Android.Content.PM.Permission.Granted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wraps each source card in an IDCardListItem tagged with its origin and returns them in a
        /// fixed order: API, stored, add tile. For example, 2 API cards and 1 stored card give
        /// positions 0–1 API, 2 stored, 3 add tile.
        /// </summary>
        List<IDCardListItem> CreateIdCardList(List<IdCard> inApiList, List<IdCard> inMemoryList)
        {
            var idCardListFromApi = new List<IDCardListItem>();
            var idCardListFromMemory = new List<IDCardListItem>();
            var addButton = new IDCardListItem(IdCardItemType.AddButton);
            var idCardListTotal = new List<IDCardListItem>();

            foreach (var card in inApiList)
            {
                var IdCardItem = new IDCardListItem(IdCardItemType.IdCardFromApi, card);
                idCardListFromApi.Add(IdCardItem);
            }

            foreach (var card in inMemoryList)
            {
                var IdCardItem = new IDCardListItem(IdCardItemType.IdCardFromMemory, card);
                idCardListFromMemory.Add(IdCardItem);
            }

            idCardListTotal.AddRange(idCardListFromApi);
            idCardListTotal.AddRange(idCardListFromMemory);
            idCardListTotal.Add(addButton);


            return idCardListTotal;

        }

        /// <summary>
        /// Maps the card type to the analytics label; any type not listed, null included, gets the
        /// medical label.
        /// </summary>
        private string GetAdobeCardName(IDCardListItem IdCardItem)
        {
            switch (IdCardItem.IdCard.CardType)
            {
                case "Medical":
                    return "dordedex:health4me: id cards:medical card";
                case "Dental":
                    return "dordedex:health4me: id cards:dental card";
                case "Vision":
                    return "dordedex:health4me: id cards:vision card";
                case "Rx":
                    return "dordedex:health4me: id cards:rx card";
                default:
                    return "dordedex:health4me: id cards:medical card";
            }
        }

        /// <summary>
        /// Two-step fax entry. The number must give exactly 10 digits, for example "(212) 222-8888"
        /// gives "2122228888", and must be typed again to confirm before SendFax runs. Each error
        /// alert's OK reopens the dialog it came from, so typed text is kept.
        /// </summary>
        public void FaxUIScreen(IDCardListItem IdCardItem)
        {


            var faxTextBox = new EditText(context);

            var faxUIScreen = new AlertDialog.Builder(context).Create();
            faxUIScreen.SetTitle("Enter Fax Number");
            faxUIScreen.SetView(faxTextBox);

            faxUIScreen.SetButton("Send", (a, b) =>
            {
                string number = faxTextBox.Text;
                // Keeps only the digits, so spaces, dashes and brackets don't count toward the
                // 10-digit rule.
                number = CrossCarrier.Utilities.Format.PhoneNumber.ExtractDigits(number);

                if (number.Length != 10)
                {

                    AlertDialog alertFax = new AlertDialog.Builder(context).Create();
                    alertFax.SetMessage("Fax Number must be 10 digits Format:2122228888");
                    alertFax.SetButton("OK", (c, j) =>
                    {
                        // Create on a dialog that already exists keeps its views, so the reopened
                        // entry still holds what was typed.
                        faxUIScreen.Create();
                        faxUIScreen.Show();
                    });
                    alertFax.Show();
                }
                else
                {
                    var faxUIScreenNumberCheck = new EditText(context);

                    var CheckerUI = new AlertDialog.Builder(context).Create();
                    CheckerUI.SetMessage("Confirm Fax Number");
                    CheckerUI.SetView(faxUIScreenNumberCheck);
                    CheckerUI.SetButton("Send", async (l, m) =>
                    {
                        // The confirmation is reduced to digits as well, so "212-222-8888" matches
                        // "2122228888".
                        if (CrossCarrier.Utilities.Format.PhoneNumber.ExtractDigits(faxUIScreenNumberCheck.Text) != number)
                        {
                            AlertDialog numbersCheckerUI = new AlertDialog.Builder(context).Create();
                            numbersCheckerUI.SetMessage("Numbers Dont Match");
                            numbersCheckerUI.SetButton("OK", (e, i) =>
                            {
                                CheckerUI.Create();
                                CheckerUI.Show();
                            });
                            numbersCheckerUI.Show();
                            return;
                        }

                        CTS = new CancellationTokenSource();
                        // Indeterminate progress dialog shown while awaiting the service; it is
                        // dismissed only if still showing, since it may have been closed already.
                        progress = ProgressDialog.Show(context, "Fax Status", "Sending Fax Please Wait", true);
                        // Sends the card type, dependent sequence number and digit string, not the
                        // card images.
                        var response = await faxService.SendFax(CTS.Token, IdCardItem.IdCard.CardType, IdCardItem.IdCard.DependentSequenceNumber, number);
                        if (progress != null && progress.IsShowing)
                        {
                            progress.Dismiss();
                        }

                        // Any status other than Ok is treated as a failure.
                        if (response.Status == ServiceResponseStatus.Ok)
                        {
                            Toast.MakeText(context, "Fax Succefully Sent", ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(context, "Sending Fax failed", ToastLength.Short).Show();
                        }
                        // The completion state is logged whether or not the send worked.
                        Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:id cards:fax:complete", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:id cards:fax:complete"));

                        faxUIScreen.Cancel();

                    });
                    // Cancel on the confirmation goes back to the entry dialog, not out of the
                    // flow.
                    CheckerUI.SetButton2("Cancel", (p, r) =>
                    {
                        faxUIScreen.Create();
                        faxUIScreen.Show();
                    });
                    CheckerUI.Show();
                }
            });
            faxUIScreen.SetButton2("Cancel", (a, b) =>
            {
                faxUIScreen.Cancel();
            });

            faxUIScreen.Show();

        }



        /// <summary>
        /// Holds the views of an API card row, found once by id from id_card_layout.
        /// </summary>
        private class IdCardApiViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            Context context;

            public ViewPager viewPager;

            public LinearLayout cardView;
            public RelativeLayout idCardPanelView;

            public ImageView emailButton;
            public ImageView faxButton;

            public ImageView swipeLeftButton;
            public ImageView swipeRightButton;

            public SvgBitmapDrawable cardSelectedIcon;
            public SvgBitmapDrawable cardNotSelectedIcon;

            public StateListDrawable swipeSelectorDrawableLeft;
            public StateListDrawable swipeSelectorDrawableRight;

            public IdCardApiViewHolder(View itemView, Context context) : base(itemView)
            {
                this.context = context;
                viewPager = itemView.FindViewById<ViewPager>(Resource.Id.card_viewpager);
                cardView = itemView.FindViewById<LinearLayout>(Resource.Id.cardView);
                idCardPanelView = itemView.FindViewById<RelativeLayout>(Resource.Id.id_card_panel_view);
                emailButton = itemView.FindViewById<ImageView>(Resource.Id.idCardEmailButton);
                faxButton = itemView.FindViewById<ImageView>(Resource.Id.idCardFaxButton);
                swipeLeftButton = itemView.FindViewById<ImageView>(Resource.Id.idCardSwipeLeftButton);
                swipeRightButton = itemView.FindViewById<ImageView>(Resource.Id.idCardSwipeRightButton);
            }

            /// <summary>
            /// Builds new pagination-square selectors on each bind, one per swipe button so each
            /// has its own state. The adapter then picks filled or unfilled by setting Selected on
            /// the buttons.
            /// </summary>
            public void setDrawables()
            {
                cardSelectedIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.pagination_square_filled_xsmall);
                cardSelectedIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

                cardNotSelectedIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.pagination_square_unfilled_xsmall);
                cardNotSelectedIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

                swipeSelectorDrawableLeft = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);
                swipeSelectorDrawableRight = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);
            }
        }

        /// <summary>
        /// Same views as the API holder, except the fax button id is held as deleteButton, so
        /// stored cards show delete in that slot.
        /// </summary>
        private class IdCardMemoryViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            Context context;

            public ViewPager viewPager;

            public LinearLayout cardView;
            public RelativeLayout idCardPanelView;

            public ImageView emailButton;
            public ImageView deleteButton;

            public ImageView swipeLeftButton;
            public ImageView swipeRightButton;

            public SvgBitmapDrawable cardSelectedIcon;
            public SvgBitmapDrawable cardNotSelectedIcon;

            public StateListDrawable swipeSelectorDrawableLeft;
            public StateListDrawable swipeSelectorDrawableRight;

            public IdCardMemoryViewHolder(View itemView, Context context) : base(itemView)
            {
                this.context = context;
                viewPager = itemView.FindViewById<ViewPager>(Resource.Id.card_viewpager);
                cardView = itemView.FindViewById<LinearLayout>(Resource.Id.cardView);
                idCardPanelView = itemView.FindViewById<RelativeLayout>(Resource.Id.id_card_panel_view);
                emailButton = itemView.FindViewById<ImageView>(Resource.Id.idCardEmailButton);
                // Points at the fax button id on purpose: both card types share one layout.
                deleteButton = itemView.FindViewById<ImageView>(Resource.Id.idCardFaxButton);
                swipeLeftButton = itemView.FindViewById<ImageView>(Resource.Id.idCardSwipeLeftButton);
                swipeRightButton = itemView.FindViewById<ImageView>(Resource.Id.idCardSwipeRightButton);
            }

            /// <summary>
            /// Same drawable rebuild as the API holder, called before every bind.
            /// </summary>
            public void setDrawables()
            {
                cardSelectedIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.pagination_square_filled_xsmall);
                cardSelectedIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

                cardNotSelectedIcon = SvgFactory.GetDrawable(context.Resources, Resource.Drawable.pagination_square_unfilled_xsmall);
                cardNotSelectedIcon.SetColorFilter(BrandManager.GetPrimaryColor(), PorterDuff.Mode.SrcAtop);

                swipeSelectorDrawableLeft = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);
                swipeSelectorDrawableRight = DrawableUtils.GenerateSelectorFromDrawablesForSelectedOnly(cardNotSelectedIcon, cardSelectedIcon);
            }
        }

        /// <summary>
        /// Holds the dashed add tile's layout, plus icon and label.
        /// </summary>
        private class AddButtonViewHolder : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public ImageView imageView;
            public TextView textView;
            public RelativeLayout addButtonRelativeLayout;

            public AddButtonViewHolder(View itemView) : base(itemView)
            {
                // The whole layout is the click target and carries the dotted selector background.
                addButtonRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.addButtonLayout);

                imageView = itemView.FindViewById<ImageView>(Resource.Id.idCardAddCardButton);

                textView = itemView.FindViewById<TextView>(Resource.Id.addIDCardTextViewButton);
            }
        }
    }
}
