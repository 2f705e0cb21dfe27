/*
 * Static helpers that issue HTTP requests through HttpWebRequest and WebRequest. The two Create
 * methods return the raw HttpWebResponse for the caller to read and dispose, and raise exceptions
 * from the network stack. OpenReadWithHttps and GetUrltoHtml read the whole body as a string, log
 * any exception and return an empty string on failure. The POST helper also changes the
 * process-wide certificate callback.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace VelveRa
{
    public class HttpWebResponseUtility
    {
        //添加UA，否则有些网站打不开
        private const string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

        /// <summary>
        /// 创建GET方式的HTTP请求
        /// </summary>
        public static HttpWebResponse CreateGetHttpResponse(string url, int? timeout, string userAgent, CookieCollection cookies)
        {
            // Only url is checked; a null userAgent, timeout or cookies simply leaves the
            // defaults.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }

            // The default user agent is set first and replaced only by a non-empty caller value.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "GET";
            request.UserAgent = DefaultUserAgent;
            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            
            // Timeout is in milliseconds, as HttpWebRequest.Timeout expects.
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            // A fresh container is created per request, so cookies set by the response are not
            // kept here for later calls.
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            // The caller owns the response and must dispose it; non-success status codes surface
            // as WebException from GetResponse.
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// 创建POST方式的HTTP请求
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int? timeout, string userAgent, Encoding requestEncoding, CookieCollection cookies)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }
            if (requestEncoding == null)
            {
                throw new ArgumentNullException("requestEncoding");
            }
            
            HttpWebRequest request = null;
            //如果是发送HTTPS请求  
            if (url.StartsWith("https",  StringComparison.OrdinalIgnoreCase))
            {
                // Assigns the global ServicePointManager callback, which then applies to every
                // later HTTPS request in the process, not just this one.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                request = WebRequest.Create(url) as HttpWebRequest;
                // HTTPS requests here go out as HTTP/1.0.
                request.ProtocolVersion = HttpVersion.Version10; 
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
     
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";

            if (!string.IsNullOrEmpty(userAgent))
            {
                request.UserAgent = userAgent;
            }
            else
            {
                request.UserAgent = DefaultUserAgent;
            }
            
            if (timeout.HasValue)
            {
                request.Timeout = timeout.Value;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            //如果需要POST数据  
            if(!(parameters == null || parameters == null || parameters.Count == 0))
            {
                // Body is key=value pairs joined by "&", written as given with no escaping: {a:1,
                // b:2} gives "a=1&b=2". A null or empty dictionary sends no body.
                StringBuilder buffer = new StringBuilder();
		        int i = 0;
		        foreach (string key in parameters.Keys)
		        {
			        if (i > 0)
			        {
				        buffer.AppendFormat("&{0}={1}", key, parameters[key]);
			        }
			        else
			        {
				        buffer.AppendFormat("{0}={1}", key, parameters[key]);
			        }
			        i++;
		        }
                // The body must be written before GetResponse, since the request stream closes
                // once the response is requested.
                byte[] data = requestEncoding.GetBytes(buffer.ToString());
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// Accepts a certificate only when SslPolicyErrors reports no problem.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors) {         
          return errors == System.Net.Security.SslPolicyErrors.None;
        }
             

        /// <summary>
        /// 打开https请求
        /// </summary>
        /// <param name="URL">请求的地址</param>
        /// <returns></returns>
        public static string OpenReadWithHttps(string URL) {
            // Sends a POST with no body, keep-alive off and a 5 second timeout, then decodes the
            // reply as UTF-8.
            string data = string.Empty;
            try {
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(URL);
                req.ContentType = "application/json";
                req.KeepAlive = false;
                req.Timeout = 5000;
                req.Method = "post";
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                using(StreamReader sRd = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8)) {
                    data = sRd.ReadToEnd();
                }
            }
            catch(Exception e) {
                // Errors are logged and yield an empty string, so callers cannot tell failure from
                // an empty body.
                LOGHelper.LogError(e.Message);
                data = string.Empty;
            }
           
            return  data;

        }
        //访问址采用Get方式
        public static string GetUrltoHtml(string Url, string type)
        {
            try
            {
                // Works for any scheme WebRequest supports and uses its default GET method.
                System.Net.WebRequest wReq = System.Net.WebRequest.Create(Url);
                System.Net.WebResponse wResp = wReq.GetResponse();
                System.IO.Stream s = wResp.GetResponseStream();

                // type is an encoding name for Encoding.GetEncoding; an unknown name throws, which
                // the catch below turns into an empty result.
                System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.GetEncoding(type));
                string Html = sr.ReadToEnd();
                sr.Close();
                return Html;
            }
            catch (Exception e)
            {
                // Any failure, network or decoding, ends in the empty string returned below.
                LOGHelper.LogError(e.Message);
            }
            return string.Empty;
            
        }
    }
}
