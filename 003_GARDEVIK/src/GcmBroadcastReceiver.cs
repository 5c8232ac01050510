/*
 * Declares the broadcast receiver through which GCM delivers messages, registration results and
 * library retries; its base class hands each intent to GcmService.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.OS;
using Gcm.Client;

namespace GARDEVIK
{
	/// <summary>
	/// The permission limits senders to holders of the GCM intents permission.
	/// </summary>
	[BroadcastReceiver(Permission=Gcm.Client.Constants.PERMISSION_GCM_INTENTS)]
	[IntentFilter(new string[]{Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE}, Categories = new string[]{"@PACKAGE_NAME@"})]
	[IntentFilter(new string[]{Gcm.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK}, Categories = new string[]{"@PACKAGE_NAME@"})]
	[IntentFilter(new string[]{Gcm.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY}, Categories = new string[]{"@PACKAGE_NAME@"})]
	public class GcmBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
	{

		public static string[] SENDER_IDS = {"YOUR_GCM_SENDER_ID_1", "YOUR_GCM_SENDER_ID_2" };
	}
}
