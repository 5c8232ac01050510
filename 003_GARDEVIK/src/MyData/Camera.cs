using System;
using System.Linq;

using Newtonsoft.Json.Linq;

namespace GARDEVIK.MyData
{
    /// <summary>
    /// Camera class as data container.
    /// </summary>
    public class Camera
    {
        private const string TAG = "MyData.Camera";
        private Log log;

        #region constructor

        public Camera()
        {
            log = new Log (TAG);
            // Location is created up front, so ParseFromJson can assign coordinates without a null
            // check.
            this.Location = new Location ();
        }

        #endregion

        #region Public properties

        public int TrajectId { get; set; }

        public string Name { get; set; }

        // Full image location
        public string Url { get; set; }

        // Data for showing camera item in list view
        public string Description { get; set; }

        // Data for showing camera item in list view
        public string LocationDescription { get; set; }

        public Location Location { get; set; }

        #endregion

        /// <summary>
        /// Parses from Json object 'camera'
        /// </summary>
        /// <returns>The from json.</returns>
        /// <param name="json">Json.</param>
        public static Camera ParseFromJson (JToken json)
        {
            // Fields missing from the JSON stay null. A parse failure is logged and the partly
            // filled camera is still returned, so the result is never null.
            var camera = new Camera();

            try {
                camera.Name = json.Value<string> ("naam");
                camera.Url = json.Value<string> ("url");
                camera.Description = json.Value<string> ("beschrijving");
                camera.LocationDescription = json.Value<string> ("locatie");

                // Coordinates are read as [latitude, longitude]. A shorter array leaves the rest
                // at the Location defaults; for example, [51.48] sets only Latitude.
                var jarr = json.Value<JArray> ("coordinates");
                if (jarr != null) {
                    var cord = jarr.Values<double> ().ToArray ();
                    if (cord.Length >= 1)
                        camera.Location.Latitude = cord [0];
                    if (cord.Length >= 2)
                        camera.Location.Longitude = cord [1];
                }
            } catch (Exception ex) {
                Log.exception (TAG, ex, "ParseFromJson() Exception: {0}", ex.Message);
            }

            return camera;
        }
    }
}
