using System.IO;
using System.Net;
using System.Text;

namespace TalnoVan
{
    /// <summary>
    /// Talks to the warehouse ERP server at TLocal.S_General.ServiceAddress over HTTP.
    /// </summary>
    public class ErpService
    {
        /// <summary>
        /// Posts a body that the caller has already encoded (k=v&amp;k=v) to the service address
        /// plus path and returns the reply text. Network and HTTP failures throw.
        /// </summary>
        public string post(string path, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TLocal.S_General.ServiceAddress + path);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = 30000;
            byte[] data = Encoding.UTF8.GetBytes(body);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
