/*
 * Serves image bytes for URLs from a disk cache under the persistent data path. GetImageBytes
 * names each file by hashing the URL's UTF-8 bytes. When that file exists, it returns the bytes at
 * once; otherwise it downloads the image in a coroutine, saves it and then calls back. Awake keeps
 * the object across scene loads, registers it on FF.GameInst and purges expired files.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace Utilities
{
	public class WebImageCache : MonoBehaviour
	{
		/// <summary>
		/// 604800 seconds is seven days. Expired files are deleted only in Awake, so within one run
		/// an older file is still served.
		/// </summary>
		private const double EXPIRE_TIME_SEC = 604800;

        private void Awake()
		{
			DontDestroyOnLoad(gameObject);
            FF.GameInst.WebImageCache = this;
			DeleteCache();
        }

        public void GetImageBytes(string url, ImageByteReady cb)
		{
			string fileName = FENVOLIA.Helper.Utils.MD5Hash(Encoding.UTF8.GetBytes(url));
			var path = Path.Combine(Application.persistentDataPath, "data");
			path = Path.Combine(path, "WebImageCache");
			path = Path.Combine(path, fileName);
			if (File.Exists(path))
			{
				// A cache hit invokes the callback synchronously, before GetImageBytes returns; a
				// miss invokes it later from the coroutine.
				cb(LoadImageFromFile(path));
				return;
			}
            StartCoroutine(DownloadImage(url, path, cb));
        }

        private void DeleteCache()
		{
            var path = Path.Combine(Application.persistentDataPath, "data");
            path = Path.Combine(path, "WebImageCache");
			if (!Directory.Exists(path))
			{
				return;
			}
			DirectoryInfo dir = new DirectoryInfo(path);
			foreach (var file in dir.GetFiles())
			{
				// Example: for a file created eight days ago, creation time plus seven days is
				// already past, so the file is deleted; a file created one day ago stays.
				if (file.CreationTime.AddSeconds(EXPIRE_TIME_SEC) <= DateTime.Now)
				{
					file.Delete();
				}
			}
		}

        private IEnumerator DownloadImage(string url, string savePath, ImageByteReady cb)
        {
            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url))
            {
                yield return uwr.SendWebRequest();
                if (uwr.isNetworkError || uwr.isHttpError)
                {
                    // A network or HTTP failure reports null and writes nothing, so the next
                    // request tries the download again.
                    cb(null);
                }
                else
                {
                    byte[] imageBytes = uwr.downloadHandler.data;
                    // The callback still receives the bytes if the write fails, because
                    // SaveImageToFile only logs the error.
                    SaveImageToFile(savePath, imageBytes);
                    cb(imageBytes);
                }
            }
        }

        private void SaveImageToFile(string path, byte[] imageBytes)
		{
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            try
            {
                File.WriteAllBytes(path, imageBytes);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Failed To Save Data to: " + path.Replace("/", "\\"));
                Debug.LogWarning("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Returns null when the directory or file is missing or when reading throws an exception.
        /// </summary>
        private byte[] LoadImageFromFile(string path)
		{
			byte[] imageBytes = null;
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Debug.LogWarning("Directory does not exist");
				return null;
			}

            if (!File.Exists(path))
            {
                Debug.Log("File does not exist");
				return null;
			}

            try
            {
                imageBytes = File.ReadAllBytes(path);
                Debug.Log("Loaded Data from: " + path.Replace("/", "\\"));
            }
            catch (Exception e)
            {
                Debug.LogWarning("Failed To Load Data from: " + path.Replace("/", "\\"));
                Debug.LogWarning("Error: " + e.Message);
            }
			
            return imageBytes;
        }

        public delegate void ImageByteReady(byte[] imageBytes);
    }
}
