using System.Collections.Generic;
using UnityEngine;

namespace FENVOLIA.Backend
{
    /// <summary>
    /// Plain content downloads, without the retry and error-alert handling of AppServer.
    /// </summary>
    public class Downloader : MonoBehaviour
    {
        public delegate void CBFuncText(bool ok, string txtData);
        public delegate void CBFuncBinary(bool ok, byte[] data);
        public delegate void CBFuncBinaryDownloading(float progress);
        public delegate void CBFuncLocationInfo(bool ok, LocationInfo locationInfo);

        protected int _sendingCount;
        protected double _requestBeginTime;

        /// <summary>
        /// Shares one begin time across all requests, so it measures from the latest send.
        /// </summary>
        public double TimeSinceRequest
        {
            get
            {
                if (_sendingCount <= 0) return 0;
                return Time.realtimeSinceStartup - _requestBeginTime;
            }
        }


        public bool IsSendingRequest
        {
            get { return _sendingCount > 0; }
        }

        // Use this for initialization
        void Awake()
        {
            _sendingCount = 0;
            _requestBeginTime = 0;
        }

        /// <summary>
        /// The callback also receives error text or a placeholder message on failure, so check ok
        /// before using txtData.
        /// </summary>
        public void SendTextRequest(string url, CBFuncText cbFunc)
        {
            ++_sendingCount;
            _requestBeginTime = Time.realtimeSinceStartup;
            StartCoroutine(HttpNetwork.SendGetString(url, (bool httpSuccess, string response, Dictionary<string, string> headers) =>
            {
                --_sendingCount;
                cbFunc?.Invoke(httpSuccess, response);
            }));
        }

        public void SendBinaryRequest(string url, CBFuncBinaryDownloading cbFuncDownloading, CBFuncBinary cbFunc)
        {
            ++_sendingCount;
            _requestBeginTime = Time.realtimeSinceStartup;
            // Progress is reported each frame while the request runs.
            StartCoroutine(HttpNetwork.SendGetBinary(url, (float progress) =>
            {
                cbFuncDownloading?.Invoke(progress);
            }, (bool httpSuccess, byte[] response) =>
            {
                --_sendingCount;
                cbFunc?.Invoke(httpSuccess, response);
            }));
        }

        /// <summary>
        /// cbFunc is always given a LocationInfo instance; ok tells whether the request succeeded.
        /// Values missing from the response fall back to defaults.
        /// </summary>
        /// <param name="url">Url to request location info</param>
        /// <param name="timeout">Timeout of this request in seconds, set 0 to disable</param>
        /// <param name="cbFunc">Callback function to be called on either success or failure of the request</param>
        public void SendGeoLocationInfoRequest(string url, int timeout, CBFuncLocationInfo cbFunc)
        {
            ++_sendingCount;
            _requestBeginTime = Time.realtimeSinceStartup;

            StartCoroutine(HttpNetwork.SendGetString(url, (bool httpSuccess, string response, Dictionary<string, string> headers) =>
            {
                --_sendingCount;
                // Defaults used on failure or when a header is missing: country "US" and time zone
                // "Unknown".
                string country = "US";
                string timeZone = "Unknown";
                if (httpSuccess && headers != null)
                {
                    string value;
                    if (headers.TryGetValue(LocationInfo.CloudFrontViewerCountry, out value)) country = value;
                    if (headers.TryGetValue(LocationInfo.CloudFrontViewerTimeZone, out value)) timeZone = value;
                }
                var locationInfo = new LocationInfo(country, timeZone);
                cbFunc?.Invoke(httpSuccess, locationInfo);
            }, timeout));
        }
    }
}
