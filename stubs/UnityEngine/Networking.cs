// Stand-in for UnityEngine.Networking: UnityWebRequest with real HTTP (System.Net.Http) and file
// reads, run off the main thread and done when a later frame sees it. Hosts listed in
// Engine.hostRedirects go to this machine; any other remote host fails as a connection error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        static readonly HttpClient s_Client = new HttpClient();

        readonly string m_Url;
        readonly string m_Method;
        byte[] m_Body;
        string m_ContentType;
        Task<Response> m_Task;
        Dictionary<string, string> m_ResponseHeaders;

        sealed class Response
        {
            public long code;
            public byte[] data;
            public Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public string error;
            public Result result;
        }

        internal UnityWebRequest(string url, string method)
        {
            m_Url = url;
            m_Method = method;
        }

        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }

        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        public float downloadProgress
        {
            // Progress is not tracked: it reads 0 until the request is completed and then 1, with
            // none of the values in between that Unity reports during a download.
            get { return isDone ? 1 : 0; }
        }

        public ulong downloadedBytes
        {
            // Counts bytes only once the request is completed, so this stays 0 while the data is
            // arriving, unlike Unity, which counts as it goes.
            get { return isDone && downloadHandler != null && downloadHandler.data != null ? (ulong)downloadHandler.data.Length : 0; }
        }

        /// <summary>A header of the response (null until it is done, or when absent).</summary>
        public string GetResponseHeader(string name)
        {
            string value;
            return m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out value) ? value : null;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var body = new StringBuilder();
            foreach (var field in formFields)
            {
                if (body.Length > 0)
                    body.Append('&');
                body.Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value ?? ""));
            }
            return new UnityWebRequest(uri, "POST")
            {
                downloadHandler = new DownloadHandlerBuffer(),
                m_Body = Encoding.UTF8.GetBytes(body.ToString()),
                m_ContentType = "application/x-www-form-urlencoded"
            };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            m_Task = Task.Run(() => Fetch(m_Url, m_Method, m_Body, m_ContentType));
            return new UnityWebRequestAsyncOperation(this);
        }

        internal bool Finished()
        {
            return m_Task.IsCompleted;
        }

        internal void Complete()
        {
            var response = m_Task.Result;
            responseCode = response.code;
            result = response.result;
            error = response.error;
            m_ResponseHeaders = response.headers;
            if (downloadHandler != null)
                downloadHandler.Receive(response.data, m_Url);
            isDone = true;
        }

        static async Task<Response> Fetch(string url, string method, byte[] body, string contentType)
        {
            Uri uri;
            var local = !Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile;
            string baseUrl = null;
            if (!local && !Engine.hostRedirects.TryGetValue(uri.Host, out baseUrl))
                return new Response { result = Result.ConnectionError, error = "Cannot resolve destination host" };
            try
            {
                if (local)
                    return new Response { code = 200, data = await File.ReadAllBytesAsync(uri != null ? uri.LocalPath : url), result = Result.Success };
                var request = new HttpRequestMessage(new HttpMethod(method), baseUrl.TrimEnd('/') + uri.PathAndQuery);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                }
                using (var response = await s_Client.SendAsync(request))
                {
                    var code = (int)response.StatusCode;
                    var answer = new Response { code = code, data = await response.Content.ReadAsByteArrayAsync(), result = Result.Success };
                    foreach (var header in response.Headers)
                        answer.headers[header.Key] = string.Join(", ", header.Value);
                    foreach (var header in response.Content.Headers)
                        answer.headers[header.Key] = string.Join(", ", header.Value);
                    if (code >= 400)
                    {
                        answer.result = Result.ProtocolError;
                        answer.error = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                    }
                    return answer;
                }
            }
            catch (Exception)
            {
                // A missing file, a refused connection or a timeout.
                return new Response { result = Result.ConnectionError, error = "Cannot connect to destination host" };
            }
        }

        /// <summary>
        /// Empty: nothing is released or cancelled, so a request still running goes on to its end.
        /// Unity releases the request's native resources here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; private set; }

        internal override bool Finished()
        {
            return webRequest.Finished();
        }

        internal override void Complete()
        {
            webRequest.Complete();
            base.Complete();
        }
    }

    public class DownloadHandler
    {
        byte[] m_Data;

        public byte[] data
        {
            get { return m_Data; }
        }

        public string text
        {
            get { return m_Data == null ? null : Encoding.UTF8.GetString(m_Data); }
        }

        internal virtual void Receive(byte[] data, string url)
        {
            m_Data = data;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly AudioType m_AudioType;

        public DownloadHandlerAudioClip(string url, AudioType audioType)
        {
            // The url argument goes unused here; the clip's name is taken from the request's url
            // when the data arrives.
            m_AudioType = audioType;
        }

        public AudioClip audioClip { get; private set; }

        internal override void Receive(byte[] data, string url)
        {
            base.Receive(data, url);
            if (data == null)
                return;
            audioClip = AudioClip.FromFile(data, m_AudioType == AudioType.MPEG ? ".mp3" : "");
            audioClip.name = Path.GetFileNameWithoutExtension(url);
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerAudioClip)www.downloadHandler).audioClip;
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerAudioClip(uri, audioType) };
        }
    }
}
