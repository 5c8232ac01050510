// Stands in for the GCM client component (Gcm.Client, Redth's GCMSharp) and Google's GCM service on the
// stand-in device: registering hands a generated registration id to the app's GcmServiceBase subclass,
// and the device's `push` command delivers a message to it, both through the app's receiver and service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Android.App;
using Android.Content;

namespace Gcm.Client
{
	public static partial class Constants
	{
		public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
		public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
		public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
		public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
		internal const string EXTRA_REGISTRATION_ID = "registration_id";
	}

	/// <summary>Hands each GCM intent on to the service T, as the component's receiver does.</summary>
	public abstract partial class GcmBroadcastReceiverBase<T> : BroadcastReceiver where T : GcmServiceBase
	{
		public override void OnReceive(Context context, Intent intent)
		{
			var service = new Intent(context, typeof(T)) { Action = intent.Action };
			var extras = intent.Extras;
			if (extras != null)
				foreach (string key in extras.KeySet())
					service.PutExtra(key, extras.GetString(key));
			context.StartService(service);
		}
	}

	public abstract partial class GcmServiceBase : IntentService
	{
		protected GcmServiceBase(params string[] senderIds) : base("GCMIntentService-" + string.Join(",", senderIds)) { }

		protected abstract void OnRegistered(Context context, string registrationId);
		protected abstract void OnUnRegistered(Context context, string registrationId);
		protected abstract void OnMessage(Context context, Intent intent);
		protected abstract void OnError(Context context, string errorId);
		protected virtual bool OnRecoverableError(Context context, string errorId) { return true; }

		protected override void OnHandleIntent(Intent intent)
		{
			if (intent.Action == Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
				OnRegistered(this, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
			else if (intent.Action == Constants.INTENT_FROM_GCM_MESSAGE)
				OnMessage(this, intent);
		}
	}

	public static partial class GcmClient
	{
		/// <summary>Google Play services are present on the stand-in device.</summary>
		public static void CheckDevice(Context context) { }

		/// <summary>The app must have a GcmBroadcastReceiverBase subclass (its manifest receiver).</summary>
		public static void CheckManifest(Context context)
		{
			Receiver();
		}

		/// <summary>Registers with GCM: a new registration id reaches the app's service (OnRegistered).</summary>
		public static void Register(Context context, params string[] senderIds)
		{
			if (senderIds == null || senderIds.Length == 0)
				throw new ArgumentException("No senderIds");
			Send(context, Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK, new Dictionary<string, string>
			{
				{ Constants.EXTRA_REGISTRATION_ID, "APA91b" + Convert.ToBase64String(RandomNumberGenerator.GetBytes(105)).Replace('+', '-').Replace('/', '_') },
			});
		}

		/// <summary>A push message from the server (`push key=value…`) reaches the app's service (OnMessage).</summary>
		public static void Deliver(Context ctx, IDictionary<string, string> extras)
		{
			Send(ctx, Constants.INTENT_FROM_GCM_MESSAGE, extras);
		}

		/// <summary>Broadcasts the intent to the app's receiver, which starts its service (on the device's worker).</summary>
		static void Send(Context context, string action, IDictionary<string, string> extras)
		{
			var intent = new Intent(action);
			foreach (var kv in extras)
				intent.PutExtra(kv.Key, kv.Value);
			((BroadcastReceiver)Activator.CreateInstance(Receiver())).OnReceive(context, intent);
		}

		static Type Receiver()
		{
			Type t = Device.ResourceType.Assembly.GetTypes().FirstOrDefault(x => !x.IsAbstract && IsReceiver(x.BaseType));
			if (t == null)
				throw new InvalidOperationException("No GcmBroadcastReceiverBase subclass (GCM receiver) in the app");
			return t;
		}

		static bool IsReceiver(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(GcmBroadcastReceiverBase<>))
					return true;
			return false;
		}
	}
}
