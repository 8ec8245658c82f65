// Stand-in for UnityEngine.WWW and WWWForm (Unity engine, not in the repository): HTTP(S) requests through
// System.Net.Http, running in the background (isDone turns true when the answer is in), and file:// URLs
// read at once. A file:// URL naming a folder gives an AssetBundle of that folder (see AssetBundle.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        sealed class Response
        {
            public byte[] Bytes;
            public string Error;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
            public string BundleFolder;
        }

        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task<Response> m_Task;
        AssetBundle m_Bundle;
        Texture2D m_Texture;
        bool m_Disposed;

        public WWW(string url) : this(url, null, null, "GET")
        {
        }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers, form == null ? "GET" : "POST")
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null, postData == null ? "GET" : "POST")
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, postData == null ? "GET" : "POST")
        {
        }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, string method)
        {
            this.url = url;
            if (IsFileUrl(url))
            {
                m_Task = Task.FromResult(ReadFile(url));
            }
            else
            {
                m_Task = Send(url, postData, headers, method);
            }
        }

        public string url { get; private set; }

        static bool IsFileUrl(string url)
        {
            return url != null && (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || url.StartsWith("/", StringComparison.Ordinal));
        }

        static string LocalPath(string url)
        {
            if (url.StartsWith("/", StringComparison.Ordinal))
            {
                return url;
            }
            try
            {
                return Uri.UnescapeDataString(new Uri(url).LocalPath);
            }
            catch (UriFormatException)
            {
                string p = url.Substring("file:".Length);
                while (p.StartsWith("//", StringComparison.Ordinal))
                {
                    p = p.Substring(1);
                }
                return p;
            }
        }

        static Response ReadFile(string url)
        {
            Response r = new Response();
            string path = LocalPath(url);
            try
            {
                if (Directory.Exists(path))
                {
                    r.BundleFolder = path;
                    r.Bytes = new byte[0];
                }
                else
                {
                    r.Bytes = File.ReadAllBytes(path);
                }
            }
            catch (Exception e)
            {
                r.Error = "Couldn't open file " + path + ": " + e.Message;
            }
            return r;
        }

        static async Task<Response> Send(string url, byte[] postData, Dictionary<string, string> headers, string method)
        {
            Response r = new Response();
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(method == "POST" ? HttpMethod.Post : HttpMethod.Get, url))
                {
                    string contentType = null;
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> h in headers)
                        {
                            if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                            {
                                contentType = h.Value;
                            }
                            else
                            {
                                req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                        }
                    }
                    if (postData != null)
                    {
                        ByteArrayContent content = new ByteArrayContent(postData);
                        content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                        req.Content = content;
                    }
                    using (HttpResponseMessage resp = await s_Client.SendAsync(req).ConfigureAwait(false))
                    {
                        r.Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers)
                        {
                            r.Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        }
                        foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers)
                        {
                            r.Headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        }
                        r.Headers["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        if (!resp.IsSuccessStatusCode)
                        {
                            r.Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                r.Error = e is TaskCanceledException ? "Request timeout" : e.Message;
            }
            return r;
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        Response Result
        {
            get { return m_Task.IsCompleted ? m_Task.Result : null; }
        }

        /// <summary>
        /// Both progress and uploadProgress report only 0 or 1 and jump when the request finishes,
        /// unlike Unity's WWW, which gives a fraction that grows while data moves.
        /// </summary>
        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public float uploadProgress
        {
            get { return isDone ? 1f : 0f; }
        }

        public int bytesDownloaded
        {
            get { return bytes == null ? 0 : bytes.Length; }
        }

        public string error
        {
            get
            {
                Response r = Result;
                return r == null ? null : r.Error;
            }
        }

        public byte[] bytes
        {
            get
            {
                Response r = Result;
                return r == null || r.Bytes == null ? new byte[0] : r.Bytes;
            }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get
            {
                Response r = Result;
                return r == null ? new Dictionary<string, string>() : r.Headers;
            }
        }

        /// <summary>
        /// The texture is made once and cached, so every read gives the same object, unlike Unity's
        /// WWW, which creates a new Texture2D on each read.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    m_Texture = new Texture2D(2, 2);
                    m_Texture.LoadImage(bytes);
                }
                return m_Texture;
            }
        }

        /// <summary>
        /// Only a file URL naming a folder gives a bundle here, and downloaded bytes never do,
        /// unlike Unity, which builds the bundle from the downloaded data.
        /// </summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null)
                {
                    Response r = Result;
                    if (r != null && r.BundleFolder != null)
                    {
                        m_Bundle = AssetBundle.LoadFromFile(r.BundleFolder);
                    }
                }
                return m_Bundle;
            }
        }

        /// <summary>
        /// Returns an empty clip named after the URL and ignores the downloaded bytes, unlike
        /// Unity, which decodes the audio from them.
        /// </summary>
        public AudioClip GetAudioClip()
        {
            AudioClip clip = new AudioClip();
            clip.name = url;
            return clip;
        }

        /// <summary>
        /// Uri.EscapeDataString writes a space as %20, where Unity's EscapeURL writes it as a plus
        /// sign.
        /// </summary>
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }

        public static string UnEscapeURL(string s)
        {
            return Uri.UnescapeDataString((s ?? "").Replace('+', ' '));
        }

        public void Dispose()
        {
            m_Disposed = true;
        }
    }

    public class WWWForm
    {
        sealed class Field
        {
            public string Name;
            public byte[] Data;
            public string FileName;
            public string MimeType;
            public bool Binary;
        }

        readonly List<Field> m_Fields = new List<Field>();
        readonly string m_Boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");

        public void AddField(string fieldName, string value)
        {
            AddField(fieldName, value, Encoding.UTF8);
        }

        public void AddField(string fieldName, string value, Encoding e)
        {
            m_Fields.Add(new Field { Name = fieldName, Data = e.GetBytes(value ?? "") });
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            AddBinaryData(fieldName, contents, fileName, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Fields.Add(new Field
            {
                Name = fieldName,
                Data = contents ?? new byte[0],
                FileName = fileName ?? fieldName + ".dat",
                MimeType = mimeType ?? "application/octet-stream",
                Binary = true
            });
        }

        bool Multipart
        {
            get
            {
                foreach (Field f in m_Fields)
                {
                    if (f.Binary)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!Multipart)
                {
                    bool first = true;
                    foreach (Field f in m_Fields)
                    {
                        string part = (first ? "" : "&") + Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.Data));
                        byte[] b = Encoding.UTF8.GetBytes(part);
                        ms.Write(b, 0, b.Length);
                        first = false;
                    }
                    return ms.ToArray();
                }
                foreach (Field f in m_Fields)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("--").Append(m_Boundary).Append("\r\n");
                    sb.Append("Content-Disposition: form-data; name=\"").Append(f.Name).Append('"');
                    if (f.Binary)
                    {
                        sb.Append("; filename=\"").Append(f.FileName).Append("\"\r\n");
                        sb.Append("Content-Type: ").Append(f.MimeType).Append("\r\n");
                    }
                    else
                    {
                        sb.Append("\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n");
                    }
                    sb.Append("\r\n");
                    byte[] head = Encoding.UTF8.GetBytes(sb.ToString());
                    ms.Write(head, 0, head.Length);
                    ms.Write(f.Data, 0, f.Data.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }
}
