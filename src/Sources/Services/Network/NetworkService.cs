using System.Collections;
using System.Collections.Generic;
using System.IO;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.Networking;

namespace Sources.Services.Network
{
    /// <summary>
    /// Sends each request through UnityWebRequest in a coroutine on StaticCoroutine's object, so
    /// every callback runs on the main thread. The callback gets the URL that was asked for.
    /// </summary>
    public class NetworkService : INetworkService
    {
        public void Get(string url, OnResponseDelegate callback)
        {
            StaticCoroutine.StartCoroutine(Send(UnityWebRequest.Get(url), url, null, callback, null));
        }

        public void Post(string url, Dictionary<string, string> requestParams, OnResponseDelegate callback)
        {
            StaticCoroutine.StartCoroutine(Send(UnityWebRequest.Post(url, requestParams), url, null, callback, null));
        }

        public void Download(string url, string destFilePath, OnResponseDelegate callback)
        {
            StaticCoroutine.StartCoroutine(Send(UnityWebRequest.Get(url), url, destFilePath, callback, null));
        }

        /// <summary>
        /// The file is written only once the whole body has arrived, so a failed download leaves
        /// the copy already at destFilePath as it was.
        /// </summary>
        public void DownloadAsset(string url, string destFilePath, long version, OnResponseDelegate callback, OnDownloadProgressDelegate onProgress)
        {
            StaticCoroutine.StartCoroutine(Send(UnityWebRequest.Get(url), url, destFilePath, callback, onProgress));
        }

        private static IEnumerator Send(UnityWebRequest request, string url, string destFilePath,
            OnResponseDelegate callback, OnDownloadProgressDelegate onProgress)
        {
            using (request)
            {
                var operation = request.SendWebRequest();
                while (!operation.isDone)
                {
                    ReportProgress(onProgress, url, (long) request.downloadedBytes, ContentLength(request));
                    yield return null;
                }

                var success = !request.isNetworkError && !request.isHttpError;
                var body = request.downloadHandler.data ?? new byte[0];
                if (success && destFilePath != null)
                {
                    File.WriteAllBytes(destFilePath, body);
                    ReportProgress(onProgress, url, body.Length, body.Length);
                }

                callback?.Invoke(body, (int) request.responseCode, success, url);
            }
        }

        /// <summary>
        /// A length of 0 is not known yet, and listeners divide by it, so nothing is reported then.
        /// </summary>
        private static void ReportProgress(OnDownloadProgressDelegate onProgress, string url, long downloaded, long length)
        {
            if (onProgress != null && length > 0)
            {
                onProgress(url, downloaded, length);
            }
        }

        /// <summary>
        /// 0 until the response headers give the length.
        /// </summary>
        private static long ContentLength(UnityWebRequest request)
        {
            long.TryParse(request.GetResponseHeader("Content-Length"), out var length);
            return length;
        }
    }
}
