/*
 * Runs one HTTP call at a time for its RestRequest on a new background thread and keeps the
 * outcome for later reads or for a callback. StartCommand refuses a call while _executing is set.
 * Otherwise the worker resets the cached status, content type and body, runs the blocking Send,
 * copies the results back, sets _Ready, and then calls the callback on that same worker thread.
 * While a call runs, the getters may return the reset values. The static UrlEncode overloads build
 * a sorted, escaped query string.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace EVDEFEN
{
    public class RestClient
    {
        /// <summary>
        /// False from the start of executeRequest until the worker has stored the new results; it
        /// is set again before the callback runs.
        /// </summary>
        public bool _Ready;

        /// <summary>
        /// Cleared only after the callback returns, so a StartCommand made from inside the callback
        /// is refused.
        /// </summary>
        private bool _executing;

        private HttpStatusCode httpStatus;

        private string httpStatusText;

        private string responseContentType;

        private string httpResponse;

        private string userName;

        private string password;

        private RestRequest restRequest;

        public RestClient()
            : this((string)null, (string)null)
        {
        }

        public RestClient(string userName, string password)
        {
            this._executing= false;
            this.userName = userName;
            this.password = password;
            // Every command reuses this one RestRequest, so its cookie container carries cookies
            // from earlier responses into later requests.
            restRequest = new RestRequest(this.userName, this.password);

            this._Ready = true;

        }

        public string getStatusText()
        {
            return httpStatusText;
        }
        public HttpStatusCode getHttpStatusCode()
        {
            return httpStatus;
        }
        public string ResponseContentType()
        {
            return responseContentType;
        }
        public string getResponse()
        {
            return httpResponse;
        }
      
        public bool StartCommand(string method,string command, string data, string contentType,RequestCallbackDelegate requestCallbackDelegate)
        {
            if (_executing) { Debug.LogError("Already executing, client state is invalid?"); return false; }

            _executing = true;
            executeRequest(method,command, data, contentType,requestCallbackDelegate);
            return true;
        }

        public static string UrlEncode(params string[] parameters)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // Arguments are taken as key, value pairs. With an odd count the last one is ignored,
            // and a repeated key makes Dictionary.Add throw.
            for (int i = 0; i < parameters.Length - 1; i += 2)
            {
                string key = parameters[i];
                string value = parameters[i + 1];
                dictionary.Add(key, value);
            }
            return RestClient.UrlEncode(dictionary);
        }

        public static string UrlEncode(Dictionary<string, string> parameters)
        {
            List<string> items = new List<string>(parameters.Keys);
            // Keys are sorted, so ("b","x y","a","1") gives "a=1&b=x%20y" whatever the argument
            // order.
            items.Sort();
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string current in items)
            {
                string arg = RestClient.UrlEncode(parameters[current]);
                stringBuilder.Append(current).Append('=').Append(arg).Append('&');
            }
            if (stringBuilder.Length > 0)
            {
                // Drops the trailing '&'; an empty dictionary yields an empty string.
                stringBuilder.Length--;
            }
            return stringBuilder.ToString();
        }
        public static string UrlEncode(string dataString)
        {
            if (!string.IsNullOrEmpty(dataString))
            {
                try
                {
                    dataString = Uri.EscapeDataString(dataString);
                }
                catch (UriFormatException ex)
                {
                    // After logging, the string is returned unencoded.
                    Debug.LogError("Unable to encode data <" + dataString + "> because " + ex.Message);
                }
            }
            return dataString;
        }

        

        private void executeRequest(string method,string command, string data, string contentType,RequestCallbackDelegate requestCallbackDelegate)
        {
            this._Ready = false;
        
            Thread thread = new Thread(delegate()
            {
                initRequest();
                restRequest.Send(method, command, data, contentType);
                // Runs after Send returns, so _Ready is set only once the new results have been
                // stored.
                endRequest(0L);
                _Ready = true;

                if (requestCallbackDelegate != null)
                {
                    try
                    {
                        // Runs on the worker thread; an exception from it is logged and does not
                        // keep _executing from being cleared.
                        requestCallbackDelegate(httpStatus);
                    }catch(Exception e)
                    {
                        Debug.LogError("RequestCallbackDelegate failed: " + e.Message);
                    }
                }

                _executing = false;

            });

            thread.Start();
        }
        private void endRequest(long elapsedTicks)
        {
            httpStatus = restRequest.HttpStatus;
            responseContentType = restRequest.ResponseContentType;
            httpResponse = restRequest.ResponseText;
            // Example: a 200 reply of type text/plain with 5 characters gives "200 OK text/plain
            // len 5".
            httpStatusText = string.Format("{0} {1} {2} len {3}", (int)this.httpStatus, this.httpStatus, this.responseContentType, this.httpResponse.Length);
        }

        private void initRequest()
        {
            httpStatus = HttpStatusCode.OK;
            responseContentType = string.Empty;
            httpResponse = string.Empty;
            // Until the reply is copied this reads "200 OK  len 0", with two spaces for the empty
            // content type.
            httpStatusText = string.Format("{0} {1} {2} len {3}", (int)this.httpStatus, this.httpStatus, this.responseContentType, this.httpResponse.Length);
       
        }

        public delegate void RequestCallbackDelegate(System.Net.HttpStatusCode httpStatus);

        

    }

}
