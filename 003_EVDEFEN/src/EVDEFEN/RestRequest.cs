/*
 * Performs one blocking HTTP request per Send through HttpWebRequest and keeps the outcome in
 * properties instead of throwing. Each call builds a fresh request and applies the timeout, basic
 * authorization and this instance's cookie container. A body is written only when data is
 * non-empty, and the reply text is read with the response charset or the caller's encoding. A
 * reply with an error status (ProtocolError) still yields its status and body; any other failure
 * is reported as ServiceUnavailable with ExceptionStatus set. An instance can be reused, and its
 * cookies carry over between calls.
 */
using System.IO;
using System.Net;
using System;
using System.Text;

namespace EVDEFEN
{
    public class RestRequest
    {

        const string DefaultUserAgent = "WebRequestHandler";
        public const string HTTP_GET    = "GET";
        public const string HTTP_POST   = "POST";
        public const string HTTP_PUT    = "PUT";
 

        public readonly Encoding DEFAULT_HTTP_ENCODING = Encoding.GetEncoding("latin1");

        public static readonly string DEFAULT_CONTENT_TYPE = "application/json";
        /// <summary>
        /// UTF-8 without a byte order mark, so request bodies start directly with the data.
        /// </summary>
        public static readonly System.Text.Encoding DEFAULT_ENCODING = new System.Text.UTF8Encoding(false);


        /// <summary>
        /// Success after a normal reply, the WebException status after a failed one, UnknownError
        /// for any other exception.
        /// </summary>
        public WebExceptionStatus ExceptionStatus { get; private set; }

        public  HttpStatusCode HttpStatus { get; private set; }

        public string ResponseContentType { get; private set; }

        public string ResponseText { get; private set; }

        private CookieContainer cookies;

        /// <summary>
        /// Write-only from outside; Send adds basic authorization only when both Username and
        /// Password are non-blank.
        /// </summary>
        public string Username { private get; set; }

        public string Password { private get; set; }
        
        
        /// <summary>The HTTP timeout in milliseconds.</summary>
        /// <value>The milliseconds before timing out.</value>
        public int Timeout { get; set; }

        public RestRequest()
            : this((string)null, (string)null)
        {
        }

        public RestRequest(string username, string password)
        {
            this.Username = username;
            this.Password = password;
            // Cookies start enabled, so cookies from replies are kept and sent again on later
            // Sends.
            this.EnableCookies();
        }



        /// <summary>Clears all cookies for this instance.</summary>
        public void ClearCookies()
        {
            // Replaces the container only when cookies are enabled, so it never turns them back on
            // after DisableCookies.
            if (this.cookies != null)
            {
                this.cookies = new CookieContainer();
            }
        }

        /// <summary>
        /// Enables storing cookies for this instance instead of discarding
        /// cookies.
        /// To disable use
        /// <see cref="DisableCookies">DisableCookies</see>
        /// <para>Cookies are enabled by default</para>
        /// </summary>
        public void EnableCookies()
        {
            if (this.cookies == null)
            {
                this.cookies = new CookieContainer();
            }
        }

        /// <summary>
        /// Disables storing of cookies
        /// </summary> 
        public void DisableCookies()
        {
            this.cookies = null;
        }


        public void Send(string method, string uri)
        {
            // No body: with null data nothing is written and no Content-Type is set.
            Send(method, uri, null, DEFAULT_CONTENT_TYPE, DEFAULT_ENCODING);
        }

        public void Send(string method, string uri, string data, string contentType)
        {
            Send(method, uri, data, contentType, DEFAULT_ENCODING);
        }

        public void Send(string method,  string uri, string data, string contentType, Encoding encoding)
        {

            // Reset first so that a failing call never leaves text from a previous reply;
            // HttpStatus and ExceptionStatus are set further down.
            ResponseText = string.Empty;
            ResponseContentType = string.Empty;

            try
            {
                HttpWebRequest webReq = WebRequest.Create(uri) as HttpWebRequest;
                // A zero or negative Timeout leaves the HttpWebRequest default in place.
                if (this.Timeout > 0 && webReq.Timeout != this.Timeout)
                {
                    webReq.Timeout = this.Timeout;
                }
                if (!IsNullOrWhiteSpace(Username) && !IsNullOrWhiteSpace(Password) )
                {
                    SetBasicAuthHeader(webReq, this.Username, this.Password);
                
                }
                webReq.UserAgent = DefaultUserAgent;
            


                webReq.Method = method;

                if (this.cookies != null)
                {
                    // Sharing one container lets cookies set by one reply go out with the next
                    // request.
                    webReq.CookieContainer = this.cookies;
                }

                if (!string.IsNullOrEmpty(data))
                {
                    webReq.ContentType = contentType;

                    // Disposing the writer closes the request stream, which completes the body
                    // before GetResponse is called.
                    using (StreamWriter streamOut = new StreamWriter(webReq.GetRequestStream(), encoding))
                    {
                        streamOut.Write(data);
                    }
                }

                using (HttpWebResponse webResponse = (HttpWebResponse)webReq.GetResponse())
                {
                    ResponseContentType = webResponse.ContentType;
                    // ContentLength is -1 when the server sends no length, so only an explicit
                    // zero skips reading the body.
                    if (webResponse.ContentLength != 0)
                    {
                        Encoding dataEncoding = GetDataEncoding(webResponse,encoding);
                        using (StreamReader streamIn = new StreamReader(webResponse.GetResponseStream(), dataEncoding ))
                        {
                            ResponseText  = streamIn.ReadToEnd();
                        }
                        if (ResponseText  == null)
                        {
                            ResponseText  = string.Empty;
                        }
                    }
                    ExceptionStatus = WebExceptionStatus.Success;
                    HttpStatus = webResponse.StatusCode;
                }
            }
            catch (WebException webex)
            {
                ResponseText  = string.Empty;
                ExceptionStatus = webex.Status;
                // The server answered with an error status; its status, content type and body are
                // read just like a normal reply.
                if (webex.Status == (WebExceptionStatus.ProtocolError))
                {
                    HttpWebResponse errResponse = null;
                    try
                    {
                        errResponse = webex.Response as HttpWebResponse;
                        HttpStatus = errResponse.StatusCode;
                        ResponseContentType = errResponse.ContentType;
                        if (errResponse.ContentLength != 0)
                        {
                            Encoding dataEncoding = GetDataEncoding(errResponse, encoding);
                            using (StreamReader streamIn = new StreamReader(errResponse.GetResponseStream(), dataEncoding))
                            {
                                ResponseText = streamIn.ReadToEnd();
                            }
                            if (ResponseText == null)
                            {
                                ResponseText = string.Empty;
                            }
                        }
                    }
                    finally
                    {
                        if(errResponse != null)
                        {
                            // Closed here because the error response is not in a using block.
                            errResponse.Close();
                        }
                    }
                }
                else
                {
                    // No HTTP reply at all, for example a name lookup, connect or timeout failure,
                    // is reported as 503.
                    HttpStatus = HttpStatusCode.ServiceUnavailable;
                }
            }
            catch (Exception e)
            {
                ResponseText = e.Message == null ? e.GetType().FullName : e.Message;
                ExceptionStatus = WebExceptionStatus.UnknownError;
                HttpStatus = HttpStatusCode.ServiceUnavailable;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Uses the charset named by the response. When none is given or Encoding.GetEncoding
        /// rejects the name, it falls back to the caller's encoding, or to UTF-8 without BOM if
        /// that is null.
        /// </summary>
        private Encoding GetDataEncoding(HttpWebResponse webResponse, Encoding encoding)
        {
            Encoding dataEncoding;
            string characterSet = webResponse.CharacterSet;
            if (RestRequest.IsNullOrWhiteSpace(characterSet))
            {
                dataEncoding = ((encoding == null) ? DEFAULT_ENCODING : encoding);
            }
            else
            {
                try
                {
                    dataEncoding = Encoding.GetEncoding(characterSet);
                }
                catch
                {
                    dataEncoding = ((encoding == null) ? DEFAULT_ENCODING : encoding);
                }
            }
            return dataEncoding;
        }

        private void SetBasicAuthHeader(WebRequest request, string userName, string userPassword)
        {
            // Example: user "a" and password "b" give "Basic YTpi". The bytes come from
            // Encoding.Default, so non-ASCII characters depend on the platform's default encoding.
            string authInfo = userName + ":" + userPassword;
            string enAuthInfo = Convert.ToBase64String(Encoding.Default.GetBytes(authInfo));
            request.Headers["Authorization"] = "Basic " + enAuthInfo;
        }


        private static bool IsNullOrWhiteSpace(string theString)
        {// Replacement for .Net 4.0 String.IsNullOrWhiteSpace()
            // Returns true for null, empty and all-whitespace strings.
            if (theString != null && theString.Length > 0)
            {
                for (int i = 0; i < theString.Length; i++)
                {
                    if (!Char.IsWhiteSpace(theString[i])) return false;
                }
            }
            return true;
        }

    }


}
