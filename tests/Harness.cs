using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ErpStub;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    /// <summary>
    /// Hosts the ERP stub in-process on a loopback port, with fresh seed data for each test
    /// class, and points the program's settings at it.
    /// </summary>
    public class Harness : IDisposable
    {
        private static int nextPort = 18090;
        public readonly ErpServer Server;
        public readonly string Dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        public Harness()
        {
            Server = new ErpServer(Path.Combine(Dir, "erp-data.json"));
            int port = nextPort++;
            Server.Start(port);
            TLocal.S_General.ServiceAddress = string.Format("http://127.0.0.1:{0}/", port);
        }

        /// <summary>
        /// Gives the stub server its seed data again and writes the default sys.xml next to the
        /// program, pointed at this stub server, with a saved login or none.
        /// </summary>
        public void Config(bool loggedIn)
        {
            Server.Data = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(Dir, "erp-data.json")));
            string address = TLocal.S_General.ServiceAddress;
            using (Stream res = typeof(TLocal).Assembly.GetManifestResourceStream("TalnoVan.Resource.sys.xml"))
            using (FileStream file = File.Create(TLocal.P_ConfigFullPath))
            {
                res.CopyTo(file);
            }
            TLocal.ReadSettings();
            TLocal.S_General.ServiceAddress = address;
            TLocal.UserName = "admin";
            TLocal.Verify = loggedIn ? "123456" : string.Empty;
            TLocal.saveConfig();
            TLocal.ReadSettings();
        }

        /// <summary>
        /// The pieces of a product the stub server holds at a location.
        /// </summary>
        public int Stock(string location, string pid)
        {
            return Server.Data["stock"].Where(r => (string)r["location"] == location && (string)r["pid"] == pid).Sum(r => (int)r["qty"]);
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
