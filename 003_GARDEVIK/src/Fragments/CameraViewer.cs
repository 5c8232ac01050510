/*
 * Shows one camera's name and description at once, then its image when the download finishes.
 * OnViewCreated fills the labels from the camera given to the constructor, clears any old image,
 * shows the progress bar and calls LoadImage. LoadImage downloads the image bytes on a background
 * task and decodes them into a bitmap. It hands the bitmap and the hidden progress bar back to the
 * UI thread, because views may only be changed there.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Threading.Tasks;
using System.Net.Http;

namespace GARDEVIK.Fragments
{
	public class CameraViewer : Base
	{
		private const string TAG = "Fragments.CameraViewer";
		private Log log;

		private MyData.Camera camera;

		private ImageView imgView;
		private TextView lblName;
		private TextView lblDescription;
		private ProgressBar progressBar;

		public CameraViewer (MyData.Camera camera) : base()
		{
			log = new Log (TAG);
			this.camera = camera;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.cameraviewer, container, false);
			return view;
		}

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			imgView = view.FindViewById<ImageView>(Resource.Id.imageView);
			lblName = view.FindViewById<TextView>(Resource.Id.lblName);
			lblDescription = view.FindViewById<TextView>(Resource.Id.lblDescription);
			progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

			lblName.Text = camera.Name;
			lblDescription.Text = camera.Description;
			imgView.SetImageDrawable(null);
			progressBar.Visibility = ViewStates.Visible;

			LoadImage(camera.Url);
		}

		private void LoadImage(string url)
		{
			// The download blocks on Wait, so it must run on a worker thread, never on the UI
			// thread.
			Task.Factory.StartNew( () => {


				byte[] data = null;

				try {
					using(var client = new HttpClient() ) {
						var task = client.GetByteArrayAsync(url);
						// Wait wraps any failure of the request in an AggregateException, which
						// the catch below handles.
						task.Wait();
						data = task.Result;
					}
				} catch (System.Exception ex) {
					// A network error or an error status ends the wait; the image stays empty.
					log.Exception(ex, "LoadImage() Exception: {0}", ex.Message);
					Activity.RunOnUiThread(() => progressBar.Visibility = ViewStates.Gone);
					return;
				}

				if (data != null && data.Length > 0) {

					// DecodeByteArray returns null when the bytes are not an image format Android
					// can decode.
					var img = BitmapFactory.DecodeByteArray(data, 0, data.Length);

					if (img != null)
					{
						Activity.RunOnUiThread (() => {
							imgView.SetImageBitmap(img);
							progressBar.Visibility = ViewStates.Gone;
						});
					}

				}
				

			});
		}
	}
}
