// Stand-in for the Unity engine's WWW and WWWForm: a real HTTP POST of the URL-encoded form.
using System;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<Tuple<string, string>> reply;

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            var content = new ByteArrayContent(postData);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            reply = Post(url, content);
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return reply.IsCompleted; }
        }

        /// <summary>
        /// The body of the reply; read before the request is done, it waits for it.
        /// </summary>
        public string text
        {
            get { return reply.Result.Item1; }
        }

        /// <summary>
        /// Null on success, else the status or the transport error.
        /// </summary>
        public string error
        {
            get { return reply.Result.Item2; }
        }

        private static async Task<Tuple<string, string>> Post(string url, HttpContent content)
        {
            try
            {
                using(HttpResponseMessage response = await client.PostAsync(url, content))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    string status = response.IsSuccessStatusCode ? null
                        : string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
                    return Tuple.Create(body, status);
                }
            }
            catch(Exception exception)
            {
                return Tuple.Create<string, string>(null, exception.Message);
            }
        }
    }

    public sealed class WWWForm
    {
        private readonly StringBuilder fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if(fields.Length > 0)
            {
                fields.Append('&');
            }
            fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The fields URL-encoded as UTF-8.
        /// </summary>
        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(fields.ToString()); }
        }
    }
}
