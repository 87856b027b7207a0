using System;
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
        /// Checks TLocal.UserName and TLocal.Verify with this device at the server. Gives 1 and
        /// fills the user's details from the reply when the server accepts them, -1 when it
        /// refuses; network failures throw.
        /// </summary>
        public int Login()
        {
            JsonObject jo = new JsonObject(post("Login", string.Format("user={0}&verify={1}&device={2}",
                TLocal.UrlEncode(TLocal.UserName), TLocal.UrlEncode(TLocal.Verify),
                TLocal.UrlEncode(TLocal.S_General.DeviceID))));
            if (!jo["status"].Value.Equals("1"))
            {
                return -1;
            }
            JsonProperty data = jo["data"];
            TLocal.RealName = data["realname"].Value;
            TLocal.SuperPass = data["superpass"].Value;
            TLocal.LoginTime = DateTime.Parse(data["time"].Value);
            TLocal.SysTime = data["time"].Value;
            return 1;
        }

        /// <summary>
        /// Ends the user's session at the server: 1 when the server confirms.
        /// </summary>
        public int Logout()
        {
            JsonObject jo = new JsonObject(post("Logout", "user=" + TLocal.UrlEncode(TLocal.UserName)));
            return jo["status"].Value.Equals("1") ? 1 : 0;
        }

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
