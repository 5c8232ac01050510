/*
 * Wraps the AndHUD overlay in static helpers that screens call to show a blocking busy indicator,
 * show a short success message, or dismiss whatever is showing. Every method does nothing when the
 * context is null and logs any exception instead of throwing it, so callers can use these helpers
 * from lifecycle code without guards.
 */
using System;
using Android.Content;
using AndroidHUD;

namespace GARDEVIK
{
    class Hud
    {
        private const string TAG = "Hud";

        private static Log log = new Log(TAG);

        public static void Show(Context context, string text=null)
        {
            log.Trace("Show() Text='{0}'", text);

            try
            {
                if (context != null)
                {
                    // Progress -1 shows no progress and no timeout keeps the HUD up until Hide is
                    // called; the black mask blocks touches behind it.
                    AndHUD.Shared.Show(context, text, -1, MaskType.Black, null, null, true, null);
                }
            }
            catch (Exception ex) { log.Exception(ex, "Show(Context, String) Exception: {0}", ex.Message); }
        }

        public static void Show(Context context, int textResId)
        {
            try
            {
                if (context != null)
                {
                    // Shows the same blocking overlay as Show(Context, string), with the text
                    // taken from a string resource; an unknown resource id throws inside the try
                    // and is only logged.
                    AndHUD.Shared.Show(context, context.GetString(textResId), -1, MaskType.Black, null, null, true, null);
                }
            }
            catch (Exception ex) { log.Exception(ex, "Show(Context, Int) Exception: {0}", ex.Message); }
        }

        public static void ShowPleaseWait(Context context)
        {
            log.Trace("ShowPleaseWait()");
            try
            {
                if (context != null)
                {
                    AndHUD.Shared.Show(context, context.GetString(Resource.String.pleaseWait), -1, MaskType.Black, null, null, true, null);
                }
            }
            catch (Exception ex) { log.Exception(ex, "ShowPleaseWait(Context) Exception: {0}", ex.Message); }
        }

        public static void ShowSuccess(Context context, string text, double timeoutSecs = 2)
        {
            log.Trace("ShowSuccess() Text='{0}'", text);
            try
            {
                if (context != null)
                {
                    // The clear mask leaves the screen behind visible, and the overlay closes by
                    // itself after timeoutSecs (2 seconds by default), so no Hide call is needed.
                    AndHUD.Shared.ShowSuccess(context, text, MaskType.Clear, TimeSpan.FromSeconds(timeoutSecs), null, null);
                }
            }
            catch (Exception ex) { log.Exception(ex, "ShowSuccess(Context, String, Double) Exception: {0}", ex.Message); }
        }

        public static void Hide(Context context)
        {
            try
            {
                if (context != null)
                {
                    // Dismisses the overlay shown for this context, whichever Show method opened
                    // it, so each blocking Show needs a matching Hide.
                    AndHUD.Shared.Dismiss(context);
                }
            }
            catch (Exception ex) { log.Exception(ex, "Show(Context) Exception: {0}", ex.Message); }
        }
    }
}
