/*
 * Loads the web-camera list from the webservice and keeps it in one static list shared by the
 * whole app. LoadListAsync posts a "camera" request through JsonRequest, parses the reply, clears
 * the shared list and refills it with one Camera per entry of body.camera, each built by
 * Camera.ParseFromJson. Success becomes true only when that array is found. ErrorMessage always
 * reports how many cameras the list holds afterwards, on failure too. Readers of Cameras.List see
 * whatever the last load left behind, so a failed load can leave it empty or partly filled.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
    /// <summary>
    /// Cameras class for accessing web-camera list in application.
    /// </summary>
    public class Cameras
    {
        private const string TAG = "MyData.Cameras";
        /// <summary>
        /// Static backing list, created lazily by List and shared by every caller and every load.
        /// </summary>
        private static List<Camera> _list;

        public Cameras()
        {
        }

        #region Properties

        /// <summary>
        /// Returns the camera list.
        /// </summary>
        /// <value>The list.</value>
        public static List<Camera> List
        {
            get {
                // Creating the list on first read means List never returns null, even before any
                // load.
                if (_list == null)
                    _list = new List<Camera>();
                return _list;
            }
        }
        #endregion

        #region api calls

        /// <summary>
        /// Execute an asynchronous webservice request to receive the latest list of cameras.
        /// </summary>
        /// <returns>Cameras Result</returns>
        public static async System.Threading.Tasks.Task<CameraResult> LoadListAsync ()
        {
            var result = new CameraResult();

            try {
                var request = new JsonRequest (System.Net.Http.HttpMethod.Post, "camera");
                var resultData = await request.SendAsync ();

                // JsonRequest leaves ResponseString unset after a timeout, network error or
                // cancellation. In that case parsing is skipped, Success stays false and the
                // previous list is kept unchanged.
                if (!string.IsNullOrWhiteSpace (resultData.ResponseString)) {
                    var json = resultData.Json;
                    // Json returns null only when the response text is not valid JSON; the list is
                    // then left as it was.
                    if (json == null) {
                        result.Success = false;
                    } else {
                        // Parsing JSon
                        Log.debug (TAG, "GetCameraListAsync(): Parsing JSON result");
                        // Json data format example: 
                        //  {
                        //      "body":{
                        //          "camera":[
                        //                    { "naam": "VenserTunnel_e35w_zuid_r","url":"http://wegvisie.rws.nl/rwsatlas/images/wegcamera/rwsatlas_wegcamera_default.jpg","beschrijving": "A67-20.05 km:O","locatie": "Ven-Zelderheide","coordinates": [51.487481,6.0039205]},
                        //                    ]
                        //          
                        Log.debug (TAG, "Json = \n{0}", json.WriteJsonToString ());
                        //                          }, 
                        //                      "$status":"OK"
                        //                      }
                        Cameras.List.Clear ();

                        // The list is already cleared at this point, so a reply without a camera
                        // array leaves it empty while Success stays false.
                        var jcameralist = json ["body"] ["camera"];

                        if (jcameralist != null && jcameralist.Type == JTokenType.Array) {
                            Log.debug (TAG, "Json cameras[camera] = {0}", jcameralist.WriteJsonToString ());

                            // Iterate result to create Camera data objects and add to list
                            foreach (JToken jcamera in jcameralist) {
                                Log.debug (TAG, "     camera = {0}", jcamera.WriteJsonToString ());
                                // ParseFromJson catches its own errors and still returns a Camera,
                                // so a malformed entry is added with whatever fields were read
                                // before the failure.
                                var camera = GARDEVIK.MyData.Camera.ParseFromJson (jcamera);
                                Log.debug (TAG, "     trajectId={0}", camera.TrajectId);
                                Cameras.List.Add (camera);
                            }

                            result.Success = true;
                        }
                    }

                    Log.debug (TAG, "GetCameraListAsync(): result={0}, list count={1}", result.Success, Cameras.List.Count);
                }

            } catch (Exception ex) {
                Log.exception(TAG, ex, "GetCameraListAsync() Exception: {0}", ex.Message);
                result.Success = false;
            } finally {
                // Runs on every path. For example, if three entries are parsed the message is "3
                // cameras loaded"; if an exception stops the loop after two entries, it reports 2.
                result.ErrorMessage = String.Format ("{0} cameras loaded", Cameras.List.Count);
            }

            return result;
        }

        # endregion
    }  //Class Cameras
}
