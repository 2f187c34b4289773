// Stand-in for the Unity REST client (RESTClient): a request built over UnityWebRequest, whose finished answer is handed to a callback.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace RESTClient
{
    public enum Method { GET, POST }

    public interface IRestResponse<T>
    {
        bool IsError { get; }
        string ErrorMessage { get; }
        long StatusCode { get; }
        string Content { get; }
    }

    public class RestRequest
    {
        /// <summary>The web request that this builds; send it with SendWebRequest.</summary>
        public UnityWebRequest Request { get; private set; }

        public RestRequest(string url, Method method)
        {
            Request = new UnityWebRequest(url, method.ToString(), new DownloadHandlerBuffer(), null);
        }

        public void AddHeader(string key, string value) { Request.SetRequestHeader(key, value); }

        public void AddHeadersList(List<KeyValuePair<string, string>> headers)
        {
            foreach (var h in headers) Request.SetRequestHeader(h.Key, h.Value);
        }

        public void AddBody(string body, string contentType)
        {
            Request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(body)) { contentType = contentType };
            Request.SetRequestHeader("Content-Type", contentType);
        }

        /// <summary>Calls back with the answer once the request has finished (at once if it already has; sends it if it was not sent).</summary>
        public void GetText<T>(Action<IRestResponse<T>> callback)
        {
            Request.SendWebRequest().completed += _ => callback(new Response<T>(Request));
        }

        sealed class Response<T> : IRestResponse<T>
        {
            public Response(UnityWebRequest request)
            {
                IsError = request.result != UnityWebRequest.Result.Success;
                ErrorMessage = request.error;
                StatusCode = request.responseCode;
                Content = request.downloadHandler?.text;
            }
            public bool IsError { get; }
            public string ErrorMessage { get; }
            public long StatusCode { get; }
            public string Content { get; }
        }
    }
}
