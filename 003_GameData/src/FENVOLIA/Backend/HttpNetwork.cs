/*
 * Runs HTTP requests as Unity coroutines and reports each result through a callback instead of a
 * return value. SendRequest posts a JSON body, SendGetString fetches text with an optional
 * timeout, and SendGetBinary fetches bytes while reporting progress. In each, an empty body counts
 * as failure, so success always comes with content.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace FENVOLIA.Backend
{
    public static class HttpNetwork
    {
        public delegate void ReqCBFuncString(bool success, string response, Dictionary<string, string> respHeaders);
        public delegate void ReqCBFuncBinary(bool success, byte[] response);
        public delegate void ReqCBFuncBinaryDownloading(float progress);

        /// <summary>
        /// Failure passes the error text and null headers. Success passes the body and the response
        /// headers, which callers such as Downloader read.
        /// </summary>
        public static IEnumerator SendRequest(string url, string strJsParams, ReqCBFuncString callback)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(strJsParams);
            var request = UnityWebRequest.Post(url, "POST");
            // Replaces the upload handler, so the bytes of strJsParams are what is sent, with a
            // JSON content type.
            request.uploadHandler = new UploadHandlerRaw(bytes) { contentType = "application/json" };

            yield return request.SendWebRequest();

            if (request.isNetworkError || request.isHttpError)
            {
                callback(false, request.error, null);
            }
            else
            {
                // An empty body is reported as failure with a fixed message, so callers never see
                // success with no content.
                if(string.IsNullOrEmpty(request.downloadHandler.text))
                {
                    callback(false, "request.downloadHandler.text is empty", null);
                }
                else
                {
                    callback(true, request.downloadHandler.text, request.GetResponseHeaders());
                }

            }
        }

        public static IEnumerator SendGetString(string url, ReqCBFuncString callback, int timeout = 0)
        {
            // The using block disposes the request after the callback has run.
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                // A timeout of 0 or less leaves UnityWebRequest's default in place.
                if(timeout > 0)
                {
                    www.timeout = timeout;
                }
                yield return www.SendWebRequest();
                if (www.isNetworkError || www.isHttpError)
                {
                    if (callback != null)
                    {
                        callback(false, www.error, null);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(www.downloadHandler.text))
                    {
                        callback?.Invoke(false, "www.downloadHandler.text is empty", null);
                    }
                    else
                    {
                        callback?.Invoke(true, www.downloadHandler.text, www.GetResponseHeaders());
                    }
                }
            }
        }

        public static IEnumerator SendGetBinary(string url, ReqCBFuncBinaryDownloading cbFuncBinaryDownloading, ReqCBFuncBinary callback)
        {
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                // Not yielded, so the loop below can report downloadProgress once per frame until
                // the request finishes.
                www.SendWebRequest();
                while (!www.isDone)
                {
                    cbFuncBinaryDownloading?.Invoke(www.downloadProgress);
                    yield return null;
                }
                if (www.isNetworkError || www.isHttpError)
                {
                    if (callback != null)
                    {
                        callback(false, null);
                    }
                }
                else
                {
                    // A null or empty body counts as failure, the same as a network or HTTP error,
                    // and both pass null data.
                    if (www.downloadHandler.data == null || www.downloadHandler.data.Length == 0)
                    {
                        callback?.Invoke(false, null);
                    }
                    else
                    {
                        callback?.Invoke(true, www.downloadHandler.data);
                    }
                }
            }
        }
    }
}
