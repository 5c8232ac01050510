/*
 * Maps a message type string to a drawable resource id by looking up a drawable named
 * "vidmessage_" plus the type, so type "x" looks up vidmessage_x. GetIdentifier returns 0 when no
 * such drawable exists, and the method then falls back to the default icon.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace GARDEVIK
{
    class GardevikMessageIcon
    {
        public GardevikMessageIcon()
        {

        }

        public static int GetResourceFromString(Context context, string type)
        {
            string resourceStr = string.Format("vidmessage_{0}", type);
            int resourceInt = context.Resources.GetIdentifier(resourceStr, "drawable", context.PackageName);

            Log.debug("GardevikMessageIcon", "GetResourceFromString() ResId={0}", resourceInt);

            if (resourceInt > 0)
            {
                return resourceInt;
            }
            else
            {
                // Return default
                return Resource.Drawable.vidmessage_default;
            }
        }
    }
}
