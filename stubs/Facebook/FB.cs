// Stand-in for the Facebook Unity SDK (Facebook.Unity: FB, results, delegates, settings; not in the
// repository). Facebook is a sign-in/share service that is not available here: nobody is logged in,
// so every call answers at once through its callback with a cancelled result whose Error is
// "not logged in", and events are dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IGraphResult : IResult
    {
        IList<object> ResultList { get; }
    }

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }
        IEnumerable<string> To { get; }
    }

    public static class Constants
    {
        public const string GraphApiUserAgent = "FBUnitySDK";
    }

    public static class FacebookSettings
    {
        public static string AppId = string.Empty;
    }

    /// <summary>The answer of every call: not logged in, cancelled.</summary>
    internal class NotLoggedInResult : IGraphResult, IAppRequestResult
    {
        public string Error
        {
            get { return "not logged in"; }
        }

        public IDictionary<string, object> ResultDictionary
        {
            get { return new Dictionary<string, object>(); }
        }

        public string RawResult
        {
            get { return string.Empty; }
        }

        public bool Cancelled
        {
            get { return true; }
        }

        public IList<object> ResultList
        {
            get { return new List<object>(); }
        }

        public string RequestID
        {
            get { return string.Empty; }
        }

        public IEnumerable<string> To
        {
            get { return new string[0]; }
        }
    }

    /// <summary>A Graph API reply read from a finished WWW request.</summary>
    public class GraphResult : IGraphResult
    {
        public GraphResult(WWW result)
        {
            RawResult = result != null ? result.text : string.Empty;
            Error = result != null ? result.error : "no response";
            Cancelled = false;
            ResultDictionary = MiniJSON.Json.Deserialize(RawResult ?? string.Empty) as IDictionary<string, object>;
            ResultList = new List<object>();
        }

        public string Error { get; private set; }
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public string RawResult { get; private set; }
        public bool Cancelled { get; private set; }
        public IList<object> ResultList { get; private set; }
    }

    public static class FB
    {
        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            if (callback != null)
            {
                callback(new NotLoggedInResult());
            }
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null)
            {
                callback(new NotLoggedInResult());
            }
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
        }
    }
}
