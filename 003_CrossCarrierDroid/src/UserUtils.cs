using Android.Content;
using CrossCarrier.HSID;

namespace CrossCarrier.Droid
{
    // What the app keeps about the signed-in HealthSafe ID user.
    public class UserUtils
    {
        const string UserData = "not_required_text";
        readonly Context context;

        UserUtils(Context context)
        {
            this.context = context;
        }

        public static UserUtils Instance(Context context)
        {
            return new UserUtils(context.ApplicationContext ?? context);
        }

        // Signed in through the employer's single sign-on (no HealthSafe ID settings for this user).
        public bool IsSSOUser => Hsid.Instance.isSSOLoginFlow;

        public void ClearSavedData()
        {
            context.GetSharedPreferences(UserData, FileCreationMode.Private).Edit().Clear().Commit();
            Hsid.Instance.clear();
        }
    }
}
