/*
 * Runs one HTTP request to the Graph API as a temporary MonoBehaviour. The static helpers add the
 * component through ComponentFactory and set it up with chained setters. Unity then runs Start as
 * a coroutine, which builds a WWW request, waits for it, passes a GraphResult to the callback, and
 * then disposes the request and destroys the component. For GET, the form data goes into the query
 * string. Other methods send it as form fields, and DELETE is sent as a form post with a
 * method=delete field.
 */
namespace Facebook.Unity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    internal class AsyncRequestString : MonoBehaviour
    {
        private System.Uri url;
        private HttpMethod method;
        private IDictionary<string, string> formData;
        private WWWForm query;
        private FacebookDelegate<IGraphResult> callback;

        internal static void Post(
            Uri url,
            Dictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            // Post and Get both forward to the dictionary overload of Request.
            AsyncRequestString.Request(url, HttpMethod.POST, formData, callback);
        }

        internal static void Get(
            Uri url,
            Dictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            AsyncRequestString.Request(url, HttpMethod.GET, formData, callback);
        }

        /// <summary>
        /// This overload takes a prebuilt form and sets no formData.
        /// </summary>
        internal static void Request(
            Uri url,
            HttpMethod method,
            WWWForm query = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            // All setters run before Unity calls Start, so the coroutine sees the full setup.
            ComponentFactory.AddComponent<AsyncRequestString>()
                            .SetUrl(url)
                            .SetMethod(method)
                            .SetQuery(query)
                            .SetCallback(callback);
        }

        internal static void Request(
            Uri url,
            HttpMethod method,
            IDictionary<string, string> formData = null,
            FacebookDelegate<IGraphResult> callback = null)
        {
            ComponentFactory.AddComponent<AsyncRequestString>()
                            .SetUrl(url)
                            .SetMethod(method)
                            .SetFormData(formData)
                            .SetCallback(callback);
        }

        internal IEnumerator Start()
        {
            WWW www;

            if (this.method == HttpMethod.GET)
            {
                string urlAppend = this.url.AbsoluteUri.Contains("?") ? "&" : "?";
                if (this.formData != null)
                {
                    foreach (var kv in this.formData)
                    {
                        // Keys and values are percent-escaped, and each pair ends in "&", so one
                        // pair gives "?k=v&".
                        urlAppend += String.Format(
                            "{0}={1}&",
                            Uri.EscapeDataString(kv.Key),
                            Uri.EscapeDataString(kv.Value));
                    }
                }

                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers["User-Agent"] = Constants.GraphApiUserAgent;
                // Passing null post data makes WWW send a GET request with the user-agent header.
                www = new WWW(this.url + urlAppend, null, headers);
            }
            else
            {
                if (this.query == null)
                {
                    // A form is created when none was given, so non-GET requests always have a
                    // body.
                    this.query = new WWWForm();
                }

                if (this.method == HttpMethod.DELETE)
                {
                    // DELETE goes out as a form post carrying method=delete.
                    this.query.AddField("method", "delete");
                }

                if (this.formData != null)
                {
                    foreach (var kv in this.formData)
                    {
                        this.query.AddField(kv.Key, kv.Value);
                    }
                }

                this.query.headers["User-Agent"] = Constants.GraphApiUserAgent;
                www = new WWW(this.url.AbsoluteUri, this.query);
            }

            // The coroutine resumes only when the request has finished.
            yield return www;
            
            if (this.callback != null)
            {
                // The callback gets a result whether or not the request failed.
                this.callback(new GraphResult(www));
            }

            www.Dispose();
            // Only this component is destroyed, not the GameObject it was added to.
            GameObject.Destroy(this);
        }

        internal AsyncRequestString SetUrl(Uri url)
        {
            this.url = url;
            return this;
        }

        internal AsyncRequestString SetMethod(HttpMethod method)
        {
            this.method = method;
            return this;
        }

        internal AsyncRequestString SetFormData(IDictionary<string, string> formData)
        {
            this.formData = formData;
            return this;
        }

        internal AsyncRequestString SetQuery(WWWForm query)
        {
            this.query = query;
            return this;
        }

        internal AsyncRequestString SetCallback(FacebookDelegate<IGraphResult> callback)
        {
            this.callback = callback;
            return this;
        }
    }
}
