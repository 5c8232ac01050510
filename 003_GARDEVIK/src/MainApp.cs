/*
 * Application class whose constructor records when the process started in a static property that
 * other code can read.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.OS;

namespace GARDEVIK
{
    [Application(Debuggable = false)]
    public class MainApp : Application
    {
        private Log log;

        public static DateTime AppStartTime { get; private set; }

        /// <summary>
        /// This constructor signature lets Xamarin.Android create the instance from Java. It runs
        /// before OnCreate, so AppStartTime is set before any activity starts.
        /// </summary>
        public MainApp(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            AppStartTime = DateTime.Now;
            log = new Log("MainApp");
        }

        public override void OnCreate()
        {
            base.OnCreate();
        }
    }
}
