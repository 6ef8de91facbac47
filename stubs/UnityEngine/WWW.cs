// Stand-in for Unity's engine: WWW makes a real HTTP request; a coroutine yielding it waits for the answer.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<HttpResponseMessage> request;
        string body;
        string failure;

        public string url { get; private set; }

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Content(postData, headers)) { }

        WWW(string url, HttpContent content)
        {
            this.url = url;
            request = content == null ? client.GetAsync(url) : client.PostAsync(url, content);
        }

        static HttpContent Content(byte[] postData, Dictionary<string, string> headers)
        {
            var content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers) content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            return content;
        }

        public bool isDone { get { return request.IsCompleted; } }

        internal void Wait() { Finish(); }

        void Finish()
        {
            if (body != null || failure != null) return;
            try
            {
                HttpResponseMessage response = request.GetAwaiter().GetResult();
                body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) failure = ((int)response.StatusCode) + " " + response.ReasonPhrase;
            }
            catch (Exception e) { failure = e.GetBaseException().Message; body = ""; }
        }

        public string text { get { Finish(); return body; } }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
        public string error { get { Finish(); return failure; } }
        /// <summary>
        /// Dispose does nothing in this stub; in Unity it aborts an unfinished request and frees
        /// it.
        /// </summary>
        public void Dispose() { }
    }
}
