/*
 * Sends HTTP requests to the server whose base address is AppConfig.ServerPostPath, appending a
 * method name or query text to it. GetBytes does a GET and returns the body or null.
 * CreatePostHttpResponseJson posts a JSON body. CreatePostHttpResponse posts form fields on a pool
 * thread and blocks for the answer. The two public GetPosetVal methods wrap these calls in
 * Task.Run and block on the result, so callers always wait for the reply despite the names.
 */
using zenrara.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace zenrara.DLL
{
   public class HttpWebRequestUtil
    {

        /// <summary>
        /// get请求
        /// </summary>
        /// <param name="Parm"></param>
        /// <returns></returns>
        public static async Task<string> GetBytes(string Parm)
        {
            try
            {
                // The base address and Parm are joined as plain strings, so Parm must carry its
                // own path and query separators.
                string path = AppConfig.ServerPostPath + Parm;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path);
                request.Method = "get";
                request.Timeout = 500;
                

                HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream responseStream = response.GetResponseStream();
                    // The body is decoded with Encoding.Default, not with any charset the server
                    // declares.
                    using (StreamReader reader = new StreamReader(responseStream, Encoding.Default))
                    {
                        return reader.ReadToEnd();
                    }
                }
                return null;
            }
            catch (Exception)
            {
                // 失败与非 200 应答一样返回 null，不把异常文字当作应答内容
                return null;
            }
        }

        /// <summary>
        /// 验证SSL证书的回调方法
        /// </summary>
        /// <param name="sender">object类型的发送者</param>
        /// <param name="certificate">X509Certificate证书</param>
        /// <param name="chain">X509Chain链</param>
        /// <param name="errors">SslPolicyErrors错误</param>
        /// <returns>验证通过返回true</returns>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            // Accepts a certificate only when the platform reported no SSL policy errors at all.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }


        /// <summary>
        /// Nothing is caught here. A timeout after 5000 ms or a non-success status reaches the
        /// caller as a WebException.
        /// </summary>
        public static String CreatePostHttpResponseJson(string methodName, string postData)
        {
            string resContent = "";
            string url = AppConfig.ServerPostPath + methodName;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = 5000;
             request.ContentType = "application/json";
            byte[] postDatas = Encoding.UTF8.GetBytes(postData);
            // ContentLength must be set before the request stream is opened. It counts UTF-8 bytes
            // rather than characters, so "é" adds 2.
            request.ContentLength = postDatas.Length;
            Stream reqStream = request.GetRequestStream();
            reqStream.Write(postDatas, 0, postDatas.Length);
            reqStream.Close();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            using (HttpWebResponse webResonse = (HttpWebResponse)request.GetResponse())
            {
                Stream resStream = webResonse.GetResponseStream();

                StreamReader resStreamReqder = new StreamReader(resStream, Encoding.UTF8);
                resContent = resStreamReqder.ReadToEnd();
            }
            return resContent;
        }

        /// <summary>
        /// With null or empty parameters no request is sent and "" comes back; any failure during
        /// the post also yields "".
        /// </summary>
        private static String CreatePostHttpResponse(string methodName, IDictionary<String, String> parameters, Encoding charset)
        {
            Task<string> task = Task.Run(() =>
             {
                 string sRet = "";
                 try
                 {
                     HttpWebRequest request = WebRequest.Create(AppConfig.ServerPostPath + methodName) as HttpWebRequest;
                     request.ProtocolVersion = HttpVersion.Version10;
                     request.Method = "POST";
                     request.Timeout = 20000;
                     request.ContentType = "application/x-www-form-urlencoded";
                     if (parameters != null && parameters.Count > 0)
                     {
                         // The body is built as key=value pairs joined by &, with each side
                         // URL-encoded, so {a: "1 2", b: "x&y"} gives "a=1+2&b=x%26y". Pair order
                         // follows the dictionary's key enumeration.
                         StringBuilder builders = new StringBuilder();
                         int istart = 0;
                         foreach (string key in parameters.Keys)
                         {
                             if (istart > 0)
                             {
                                 builders.AppendFormat("&{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                             }
                             else
                             {
                                 builders.AppendFormat("{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(parameters[key]));
                             }
                             istart += 1;
                         }
                         // The body bytes use the caller's charset, while the reply is read with
                         // StreamReader's default UTF-8 decoding.
                         byte[] data = charset.GetBytes(builders.ToString());
                         using (Stream requestStream = request.GetRequestStream())
                         {
                             requestStream.Write(data, 0, data.Length);
                         }

                         using (WebResponse response = request.GetResponse())
                         {
                             Stream stream = response.GetResponseStream();
                             StreamReader reader = new StreamReader(stream);
                             sRet = reader.ReadToEnd();
                         }
                     }
                 }
                 catch
                 {
                     sRet = "";
                 }

                 return sRet;
             });
            // Wait blocks the calling thread until the pool thread finishes. Because every
            // exception is caught inside, Result does not throw for request failures.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// 异步请求
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GetPosetValAsync(string methodName, IDictionary<string, string> parameters)
        {
            Task<string> task = Task.Run(() =>
            {
                // The charset is always UTF-8, and task.Result blocks, so this call is synchronous
                // despite its name.
                return CreatePostHttpResponse(methodName, parameters, Encoding.UTF8);
            });

            return task.Result;
        }


        /// <summary>
        /// Json请求
        /// </summary>
        /// <param name="t1"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public static string GetPosetValAsyncJson<T>(System.Collections.Generic.List<T> t1, string methodName)
        {
            Task<string> task = Task.Run(() =>
            {

                // JsonComm.ToJson serialises the whole list into one JSON body.
                string json = JsonComm.ToJson(t1);

                return CreatePostHttpResponseJson(methodName, json);
            });
            // An exception from the JSON post is rethrown by Wait, wrapped in an
            // AggregateException.
            task.Wait();

            return task.Result;
        }

    }
}
