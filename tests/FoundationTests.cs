/*
 * Tests TLocal and WmData without any form. Settings are written to sys.xml and read back, and
 * scan codes are split by a JSON rule of regular expressions. Product lookups go to the stub
 * server and then to a cache, and scan records are URL-encoded. The settings test calls Config
 * again at the end so that later tests find the default file.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using TalnoVan;
using Xunit;

namespace TalnoVan.Tests
{
    [Collection("app")]
    public class FoundationTests : IClassFixture<Harness>
    {
        private readonly Harness h;

        public FoundationTests(Harness h)
        {
            this.h = h;
        }

        [Fact]
        public void SettingsRoundTripThroughSysXml()
        {
            h.Config(false);
            // After a fresh default file is read, the stored version equals the assembly's own
            // version.
            Assert.Equal(typeof(TLocal).Assembly.GetName().Version.ToString(), TLocal.S_General.Version);
            Assert.True(TLocal.IsPos("A01-01-01"));

            TLocal.S_General.IsManuMount = true;
            TLocal.S_General.OutMode = 1;
            TLocal.S_General.OutCheck = 2;
            TLocal.S_General.LoginState = false;
            TLocal.UserName = "admin";
            TLocal.Verify = "secret";
            // saveConfig writes the values just set. Changing two of them in memory afterwards
            // shows that ReadSettings restores them from the file.
            TLocal.saveConfig();
            TLocal.S_General.IsManuMount = false;
            TLocal.S_General.OutMode = 0;
            TLocal.ReadSettings();
            Assert.True(TLocal.S_General.IsManuMount);
            Assert.Equal(1, TLocal.S_General.OutMode);
            Assert.Equal(2, TLocal.S_General.OutCheck);
            Assert.Equal("admin", TLocal.UserName);
            // Verify is kept on disk only while LoginState is on.
            Assert.Equal(string.Empty, TLocal.Verify);

            // A file of another version is replaced by the embedded one, keeping what was read.
            string text = File.ReadAllText(TLocal.P_ConfigFullPath);
            File.WriteAllText(TLocal.P_ConfigFullPath, text.Replace(">" + TLocal.S_General.Version + "<", ">0.9<"));
            // The first read meets the 0.9 version and replaces the file. The second read takes
            // the replacement, so the asserts check what the new file holds.
            TLocal.ReadSettings();
            TLocal.ReadSettings();
            Assert.Equal(typeof(TLocal).Assembly.GetName().Version.ToString(), TLocal.S_General.Version);
            Assert.True(TLocal.S_General.IsManuMount);
            // Restores the default settings for the tests that follow.
            h.Config(false);
        }

        [Fact]
        public void ParseCodeAppliesTheCustomersRule()
        {
            WmData wd = new WmData();
            // Each key is a regular expression and each value is the field its match fills. Every
            // \\\\ in the C# literal is \\ in the JSON text and one backslash in the pattern, so
            // ^69\\d{11} matches a 13-digit code starting with 69.
            wd.SetScanRule("{\"^69\\\\d{11}\":\"barcode\",\"SN\\\\d{8}$\":\"serial\",\"^CS\\\\d{6}$\":\"pkbar\",\"M(\\\\d+)$\":\"mount\"}");
            Hashtable ht = wd.ParseCode("6901234567892SN00000001");
            Assert.Equal("6901234567892", ht["barcode"]);
            // STP reads 0 for this item code and 1 after the CS box code below.
            Assert.Equal(0, wd.STP);
            // After AddSerial, parsing the same code again is refused as a duplicate.
            wd.AddSerial();
            Assert.Null(wd.ParseCode("6901234567892SN00000001"));
            Assert.Equal("重复扫描，当前条码已扫描！", wd.Error);

            Assert.NotNull(wd.ParseCode("CS000001"));
            Assert.Equal(1, wd.STP);
            Assert.Equal("CS000001", wd.PKB);
            wd.AddSerial();
            Assert.Null(wd.ParseCode("CS000001"));
            Assert.Equal("当前箱号已扫描！", wd.Error);

            Assert.Null(wd.ParseCode("xyz"));
            // xyz matches no rule and yields null. M0 captures a count of 0 through the group in
            // M(\\d+)$ and is refused with the greater-than-zero message.
            Assert.Null(wd.ParseCode("M0"));
            Assert.Equal("件数应大于零！", wd.Error);

            // An empty rule reads every code as a barcode.
            WmData plain = new WmData();
            plain.SetScanRule("");
            Assert.Equal("anything", plain.ParseCode("anything")["barcode"]);
        }

        [Fact]
        public void FetchPdAsksTheServerThenItsCache()
        {
            WmData wd = new WmData();
            wd.CUID = 1;
            wd.SetScanRule("");
            Hashtable scan = wd.ParseCode("6901234567892");
            var found = wd.FetchPd(scan);
            Assert.Single(found);
            Assert.Equal("1001", found[0]["pid"]);
            Assert.Equal("蓝牙耳机", found[0]["name"]);
            Assert.Equal(string.Empty, wd.Error);

            // The second scan is answered from the cache, even with the server gone.
            h.Server.Data["products"][0]["name"] = "changed";
            found = wd.FetchPd(wd.ParseCode("6901234567892"));
            Assert.Equal("蓝牙耳机", found[0]["name"]);

            // A barcode the server does not know gives an empty result and the not-found message
            // in Error.
            Assert.Empty(wd.FetchPd(wd.ParseCode("6900000000000")));
            Assert.Equal("没有找到相应的产品！", wd.Error);
            // The product name is put back so that later lookups see the seed value.
            h.Server.Data["products"][0]["name"] = "蓝牙耳机";

            // A code that names a location is asked of the server, which keeps the stock.
            WmData located = new WmData();
            located.CUID = 1;
            located.SetScanRule("{\"^69\\\\d{11}\":\"barcode\",\"A\\\\d{2}-\\\\d{2}-\\\\d{2}$\":\"location\"}");
            located.FetchPd(located.ParseCode("6901234567892"));
            Assert.Equal("1001", located.FetchPd(located.ParseCode("6901234567892A01-01-01"))[0]["pid"]);

            // Scan records and control bytes are encoded so that the server reads them back.
            located.AddScan(0, new Hashtable { { "pid", "1001" }, { "scaned", "3" } });
            Assert.Equal("%7b%220%22%3a3%7d", located.EncodeScan);
            // UrlEncode writes escapes in lower-case hex, as in %0a for a line feed.
            Assert.Equal("%0ab", TLocal.UrlEncode("\nb"));
        }
    }
}
