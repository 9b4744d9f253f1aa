/*
 * Wraps one fixed URL for synchronous HTTP calls. The constructor resolves the address through
 * Defines.Address and picks a text encoding. Send posts a form body and Get issues a plain
 * request; each stores the response text in result and returns true only for a 200 status. The
 * dictionary overload of Send flattens its pairs through CreatePostData into a key=value&...
 * string and then calls the string overload. Any exception during a request is caught and becomes
 * a false return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Web;

public class HttpClient {

    /// <summary>
    /// 结果
    /// </summary>
    private string result;
    public string resultData {
        get { return result; }
    }

    private string url = null;

    /// <summary>
    /// Encodes the POST body and decodes its response. It stays UTF-8 when the constructor gets
    /// null.
    /// </summary>
    private Encoding encoder = Encoding.UTF8;

    public HttpClient(string url_, Encoding encoder_ = null) {
        url = Defines.Address(url_);
        if (encoder_ != null) {
            encoder = encoder_;
        }
    }

    public bool Send(string postData) {
        // Cleared first, so a failed call leaves an empty string rather than the previous
        // response.
        result = "";

        HttpWebResponse response = null;
        Stream respStream = null;
        Stream reqStream = null;

        try {
            byte[] byteArray = encoder.GetBytes(postData); //转化

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Timeout = 30000;
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the encoded byte count, not the character count. For example, "a=é"
            // is 3 characters but 4 bytes in UTF-8.
            webRequest.ContentLength = byteArray.Length;


            reqStream = webRequest.GetRequestStream();  // 输入流
            reqStream.Write(byteArray, 0, byteArray.Length); //写入参数

            response = (HttpWebResponse)webRequest.GetResponse();
            respStream = response.GetResponseStream();
            StreamReader stReader = new StreamReader(respStream, encoder);
            result = stReader.ReadToEnd();
        } catch {
            // Nulling the response makes the status check below return false for any failure, even
            // one thrown after the response was obtained.
            response = null;
        } finally {
            if (reqStream != null)
                reqStream.Close();

            if (respStream != null)
                respStream.Close();
        }

        if (response == null) {
            return false;
        } else {
            return response.StatusCode == HttpStatusCode.OK;
        }
    }

    public bool Get() {
        HttpWebRequest HttpWebRequest = null;
        HttpWebResponse httpWebResponse = null;
        StreamReader reader = null;
        try {
            HttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebResponse = (HttpWebResponse)HttpWebRequest.GetResponse();
            reader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8);
            // Decodes as UTF-8 regardless of the encoder chosen in the constructor.
            result = reader.ReadToEnd();
        } catch {
            httpWebResponse = null;
        } finally {
            if (reader != null) {
                reader.Close();
            }
        }

        if (httpWebResponse == null) {
            return false;
        } else {
            return httpWebResponse.StatusCode == HttpStatusCode.OK;
        }
    }

    /// <summary>
    /// 发送请求。将Dictionary里的参数合并到一起，发送请求。
    /// </summary>
    public bool Send(System.Collections.Generic.Dictionary<string, string> paraIn) {
        return Send(CreatePostData(paraIn));
    }

    /// <summary>
    /// 根据para创造PostData字符串
    /// </summary>
    /// <param name="para"></param>
    /// <returns></returns>
    private string CreatePostData(Dictionary<string, string> para) {
        // Keys are copied into a list and looked up one by one. Only values are URL-encoded; keys
        // are appended as given. Example: {"a":"x y","b":"1"} becomes "a=x+y&b=1", because
        // HttpUtility.UrlEncode turns a space into '+'.
        List<String> keys = new List<string>(para.Keys);

        StringBuilder tmps = new StringBuilder();
        string v;
        foreach (string a in keys) {
            v = para[a];
            v = HttpUtility.UrlEncode(v);
            tmps.Append(a).Append("=").Append(v).Append("&");
        }
        if (tmps.Length == 0) {
            return "";
        }
        // Drops the '&' added after the last pair. The empty check above keeps Remove from getting
        // index -1 when the dictionary is empty.
        return tmps.Remove(tmps.Length - 1, 1).ToString();
    }

}
