/*
 * Holds an empty utility class that has only a parameterless constructor and no other members.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class MomsUtils
    {
       public MomsUtils()
        {
        }

    }

}
