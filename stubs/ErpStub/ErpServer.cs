// Stand-in for the warehouse ERP server that the handheld talks to (not the real ERP).
// It keeps users, customers, products, stock and the warehouse's tasks in memory, seeded from
// erp-data.json, answers the calls listed in shared/ERP-CALLS.md from that data, and changes it
// as uploads arrive. Replies are {"status":..,"info":..,"data":..} as the screens read them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErpStub
{
    public class ErpServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Dictionary<string, string>, JObject>> calls;
        private Thread thread;
        public JObject Data;
        private string session = string.Empty;

        public ErpServer(string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile));
            calls = new Dictionary<string, Func<Dictionary<string, string>, JObject>>
            {
                { "Wmlocal/qpd", QueryProduct },
                { "Product/Location", ProductLocation },
                { "Login", Login },
                { "Logout", form => Ok(null) },
                { "Product/custom", form => Ok(Rows(Table("customers"), "warehouse", "name", "cuid")) },
                { "Pkbar/custom", form => Ok(Rows(Table("customers"), "bcregx", "pkregx", "name", "cuid")) },
                { "Product/nobar", form => Ok(Rows(Table("products").Where(p => (string)p["cuid"] == Get(form, "cuid") && (string)p["barcode"] == ""), "pid", "pdno", "name")) },
                { "Product/setbar", SetBarcode },
                { "Pkbar/save", SaveCaseCodes },
                { "WmsCount/custom", CustomerRules },
                { "WmsCount", SaveCount },
                { "Check/sel", CheckSheets },
                { "Check/scan", form => Ok(new JArray(Sheet("checks", Get(form, "id"))["locations"].Select(l => new JArray((string)l, Get(form, "id"))))) },
                { "Check/save", SaveCheck },
                { "WmsIn/sel", InboundTasks },
                { "WmsIn/scan", InboundProducts },
                { "WmsIn/save", form => PutIntoStock(form, 8) },
                { "WmsOut/sel", form => OrderList("outbound") },
                { "WmsOut/wmno", form => OrderByNumber("outbound", form) },
                { "WmsOut/scan", form => OrderLines("outbound", form) },
                { "WmsOut/save", SaveOutbound },
                { "WmsOutcu/custom", CustomerRules },
                { "WmsOutcu/local", StockOfProduct },
                { "WmsOutcu/save", SaveOutboundByCustomer },
                { "WmsPack/sel", form => OrderList("packing") },
                { "WmsPack/wmno", form => OrderByNumber("packing", form) },
                { "WmsPack/scan", form => OrderLines("packing", form) },
                { "WmsPack/save", form => Record("packed", form, "box", "pid", "lotno", "qty") },
                { "WmsVer/sel", VerifyList },
                { "WmsMove/custom", CustomerRules },
                { "WmsMove", SaveMove },
                { "WmsDeout/wmno", ShippedOrder },
                { "WmsDeout/save", form => PutIntoStock(form, 7) },
                { "WmsVer", form => Record("verified", form, "pid", "qty", "serial", "label", "pkbar", "spcode") },
            };
        }

        public static void Main(string[] args)
        {
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "erp-data.json");
            ErpServer server = new ErpServer(dataFile);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("ERP stub on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port)
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath.Trim('/');
                JObject reply;
                lock (Data)
                {
                    Func<Dictionary<string, string>, JObject> call;
                    try
                    {
                        reply = calls.TryGetValue(path, out call) ? call(ParseBody(body)) : Fail("未知的调用：" + path);
                    }
                    catch (Exception ex)
                    {
                        reply = Fail(ex.Message);
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        #region protocol
        /// <summary>
        /// Splits k=v&amp;k=v and decodes each value as TLocal.UrlEncode writes it: %xx for a byte.
        /// </summary>
        public static Dictionary<string, string> ParseBody(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq < 0) { form[pair] = string.Empty; continue; }
                form[pair.Substring(0, eq)] = Decode(pair.Substring(eq + 1));
            }
            return form;
        }

        private static string Decode(string text)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '%' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(text[i].ToString()));
                }
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static JObject Reply(string status, object info, JToken data)
        {
            return new JObject { { "status", status }, { "info", JToken.FromObject(info) }, { "data", data ?? new JArray() } };
        }

        private static JObject Ok(JToken data, string info = "")
        {
            return Reply("1", info, data);
        }

        private static JObject Fail(string info)
        {
            return Reply("0", info, null);
        }

        private static string Get(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : string.Empty;
        }

        private static int Int(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
        #endregion

        #region data
        /// <summary>
        /// The given fields of each row, as arrays of text.
        /// </summary>
        private static JArray Rows(IEnumerable<JToken> rows, params string[] fields)
        {
            return new JArray(rows.Select(r => new JArray(fields.Select(f => (string)r[f]))));
        }

        private JArray Table(string name)
        {
            if (Data[name] == null) { Data[name] = new JArray(); }
            return (JArray)Data[name];
        }

        private JObject Customer(string cuid)
        {
            return Table("customers").Cast<JObject>().First(c => (string)c["cuid"] == cuid);
        }

        private JObject Sheet(string table, string wiid)
        {
            return Table(table).Cast<JObject>().First(t => (string)t["wiid"] == wiid);
        }

        /// <summary>
        /// Pieces of an upload row: mounts of capacity pieces each, or loose pieces.
        /// </summary>
        private static int Pieces(JToken mounts, JToken capacity)
        {
            return (int)capacity > 0 ? (int)capacity * (int)mounts : (int)mounts;
        }

        private JObject Product(string pid)
        {
            return Table("products").Cast<JObject>().FirstOrDefault(p => (string)p["pid"] == pid);
        }

        /// <summary>
        /// A product as the screens read it: every field as text.
        /// </summary>
        private JObject ProductReply(JObject product)
        {
            JObject reply = new JObject();
            foreach (JProperty field in product.Properties())
            {
                reply[field.Name] = (string)field.Value;
            }
            return reply;
        }

        /// <summary>
        /// Customers with their scan rules, as the count, picking and move screens list them.
        /// </summary>
        private JObject CustomerRules(Dictionary<string, string> form)
        {
            return Ok(Rows(Table("customers"), "cuid", "name", "rule"));
        }

        /// <summary>
        /// Puts each uploaded row [pid, location, mount, capacity, lotno, mdate, ...] into stock
        /// at its location, or on the pallet in column pallet when it has none (inbound, returns).
        /// </summary>
        private JObject PutIntoStock(Dictionary<string, string> form, int pallet)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                string location = (string)row[1] != "" ? (string)row[1] : (string)row[pallet];
                AddStock(location, (string)row[0], (string)row[4], (string)row[5], (string)row[3], Pieces(row[2], row[3]));
            }
            return Reply("2", "", null);
        }

        /// <summary>
        /// Adds qty pieces (negative takes them out) of a product at a location and lot to stock;
        /// a row that drops to zero leaves the stock.
        /// </summary>
        public void AddStock(string location, string pid, string lotno, string mdate, string capacity, int qty)
        {
            JArray stock = Table("stock");
            JObject row = stock.Cast<JObject>().FirstOrDefault(s => (string)s["location"] == location && (string)s["pid"] == pid
                && (string)s["lotno"] == lotno && (string)s["mdate"] == mdate && (string)s["capacity"] == capacity);
            if (row == null)
            {
                row = new JObject { { "location", location }, { "pid", pid }, { "lotno", lotno }, { "mdate", mdate }, { "capacity", capacity }, { "qty", 0 } };
                stock.Add(row);
            }
            row["qty"] = (int)row["qty"] + qty;
            if ((int)row["qty"] <= 0) { row.Remove(); }
        }
        #endregion

        #region login and products
        private JObject Login(Dictionary<string, string> form)
        {
            JObject user = Table("users").Cast<JObject>().FirstOrDefault(u => (string)u["name"] == Get(form, "user") && (string)u["password"] == Get(form, "verify"));
            if (user == null) { return Fail("用户名或密码错误！"); }
            return Ok(new JObject { { "realname", user["realname"] }, { "superpass", user["superpass"] }, { "time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") } });
        }

        private JObject SetBarcode(Dictionary<string, string> form)
        {
            string barcode = Get(form, "barcode");
            if (Table("products").Any(p => (string)p["barcode"] == barcode)) { return Fail("该条码已被其他产品使用！"); }
            JObject product = Product(Get(form, "pid"));
            if (product == null) { return Fail("没有找到相应的产品！"); }
            product["barcode"] = barcode;
            return Ok(null);
        }

        private JObject SaveCaseCodes(Dictionary<string, string> form)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                JObject product = Table("products").Cast<JObject>().FirstOrDefault(p => (string)p["barcode"] == (string)row[1] && (string)p["cuid"] == Get(form, "cuid"));
                if (product == null) { return Fail("没有找到条码" + row[1] + "的产品！"); }
                Table("pkbars").Add(new JObject { { "code", row[0] }, { "pid", product["pid"] } });
            }
            return Ok(null);
        }
        #endregion

        #region count and stock-take
        private JObject SaveCount(Dictionary<string, string> form)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                Table("counts").Add(new JObject { { "sn", Get(form, "sn") }, { "cuid", Get(form, "cuid") }, { "barcode", row[0] }, { "pid", (string)row[3] }, { "stp", (string)row[4] }, { "pieces", Pieces(row[1], row[2]) } });
            }
            return Ok(null);
        }

        private JObject CheckSheets(Dictionary<string, string> form)
        {
            if (Get(form, "ot") == "2")
            {
                return Ok(new JArray(Table("customers").Select(c => new JArray("0", (string)c["cuid"], (string)c["rule"], "", (string)c["name"], "", "", ""))));
            }
            return Ok(new JArray(Table("checks").Select(c =>
            {
                JObject cu = Customer((string)c["cuid"]);
                int pieces = Table("stock").Where(r => c["locations"].Any(l => (string)l == (string)r["location"])).Sum(r => (int)r["qty"]);
                return new JArray((string)c["wiid"], (string)c["cuid"], (string)cu["rule"], (string)c["no"], (string)cu["name"], (string)c["date"], pieces.ToString(), (string)c["desc"]);
            })));
        }

        /// <summary>
        /// Sets the counted pieces of each product at each location: its old stock rows there
        /// give way to the counted ones, which keep the old lot.
        /// </summary>
        private JObject SaveCheck(Dictionary<string, string> form)
        {
            JArray rows = JArray.Parse(Get(form, "d"));
            foreach (var place in rows.GroupBy(r => new { location = (string)r[0], pid = (string)r[1] }))
            {
                List<JObject> old = Table("stock").Cast<JObject>().Where(r => (string)r["location"] == place.Key.location && (string)r["pid"] == place.Key.pid).ToList();
                old.ForEach(r => r.Remove());
                foreach (JToken row in place)
                {
                    AddStock(place.Key.location, place.Key.pid, old.Count > 0 ? (string)old[0]["lotno"] : "", old.Count > 0 ? (string)old[0]["mdate"] : "", (string)row[3], Pieces(row[2], row[3]));
                }
            }
            return Reply("2", "", null);
        }
        #endregion

        #region inbound
        private JObject InboundTasks(Dictionary<string, string> form)
        {
            if (Get(form, "ot") == "3")
            {
                return Ok(new JArray(Table("customers").Select(c => new JArray((string)c["cuid"], "0", "", (string)c["name"], "", ""))));
            }
            return Ok(new JArray(Table("inbound").Where(t => (string)t["ot"] == Get(form, "ot")).Select(t => new JArray((string)t["cuid"], (string)t["id"],
                (string)t["no"], (string)Customer((string)t["cuid"])["name"], t["lines"].Sum(l => (int)l["pieces"]).ToString(), (string)t["custno"]))));
        }

        /// <summary>
        /// The products of a receipt or an order, or all of the customer's (ot 3), with its scan rule.
        /// </summary>
        private JObject InboundProducts(Dictionary<string, string> form)
        {
            IEnumerable<JObject> products = Table("products").Cast<JObject>().Where(p => (string)p["cuid"] == Get(form, "cuid"));
            if (Get(form, "ot") != "3")
            {
                JObject task = Table("inbound").Cast<JObject>().First(t => (string)t["id"] == Get(form, "bid"));
                products = task["lines"].Select(l => Product((string)l["pid"]));
            }
            return Ok(new JArray(products.Select(ProductReply)), (string)Customer(Get(form, "cuid"))["rule"]);
        }

        #endregion

        #region picking
        private JObject Order(string table, string wiid)
        {
            return Table(table).Cast<JObject>().FirstOrDefault(o => (string)o["wiid"] == wiid);
        }

        private JObject OrderList(string table)
        {
            return Ok(new JArray(Table(table).Select(o => new JArray((string)o["wiid"], (string)o["cuid"], (string)Customer((string)o["cuid"])["name"],
                (string)o["receiver"], (string)o["date"], o["lines"].Sum(l => (int)l["mount"]).ToString(), (string)o["no"]))));
        }

        private JObject OrderByNumber(string table, Dictionary<string, string> form)
        {
            JObject order = Table(table).Cast<JObject>().FirstOrDefault(o => (string)o["no"] == Get(form, "iono"));
            if (order == null) { return Fail("没有找到出库单：" + Get(form, "iono")); }
            return Ok(new JArray((string)order["wiid"], (string)order["cuid"], (string)Customer((string)order["cuid"])["name"], (string)order["receiver"]));
        }

        /// <summary>
        /// An order's lines, each with its product's fields, and the customer's scan rule.
        /// </summary>
        private JObject OrderLines(string table, Dictionary<string, string> form)
        {
            JObject order = Order(table, Get(form, "id"));
            if (order == null) { return Fail("没有找到出库单！"); }
            JArray data = new JArray();
            foreach (JObject line in order["lines"])
            {
                JObject row = ProductReply(Product((string)line["pid"]));
                foreach (JProperty field in line.Properties()) { row[field.Name] = (string)field.Value; }
                data.Add(row);
            }
            return Ok(data, (string)Customer((string)order["cuid"])["rule"]);
        }

        /// <summary>
        /// A product's stock rows; an empty lot, date or capacity matches any row.
        /// </summary>
        private List<JObject> StockRows(string pid, string lotno, string mdate, string capacity)
        {
            return Table("stock").Cast<JObject>().Where(r => (string)r["pid"] == pid && (lotno == "" || (string)r["lotno"] == lotno)
                && (mdate == "" || (string)r["mdate"] == mdate) && (capacity == "" || (string)r["capacity"] == capacity)).ToList();
        }

        /// <summary>
        /// Takes pieces of a product out of stock at a location, from its rows in turn.
        /// </summary>
        private void TakeStock(string location, string pid, int pieces, string lotno = "", string mdate = "", string capacity = "")
        {
            foreach (JObject row in StockRows(pid, lotno, mdate, capacity).Where(r => (string)r["location"] == location).ToList())
            {
                int take = Math.Min(pieces, (int)row["qty"]);
                AddStock(location, pid, (string)row["lotno"], (string)row["mdate"], (string)row["capacity"], -take);
                pieces -= take;
            }
        }

        /// <summary>
        /// Takes the picked pieces out of stock; a fully picked order is done ("2") and leaves the
        /// list, a partial one is received ("1") and stays.
        /// </summary>
        private JObject SaveOutbound(Dictionary<string, string> form)
        {
            JObject order = Order("outbound", Get(form, "wiid"));
            if (order == null) { return Fail("没有找到出库单！"); }
            JArray rows = JArray.Parse(Get(form, "d"));
            foreach (JArray row in rows)
            {
                TakeStock((string)row[1], (string)row[0], (int)row[2]);
            }
            if (rows.Sum(r => (int)r[2]) < order["lines"].Sum(l => (int)l["mount"])) { return Ok(null); }
            order.Remove();
            return Reply("2", "", null);
        }

        private JObject StockOfProduct(Dictionary<string, string> form)
        {
            JArray data = new JArray();
            foreach (JObject row in StockRows(Get(form, "pid"), Get(form, "lotno"), Get(form, "mdate"), Get(form, "p")))
            {
                data.Add(new JArray((string)row["location"], (string)row["qty"], "0", (string)row["lotno"], (string)row["mdate"], (string)row["capacity"]));
            }
            return data.Count > 0 ? Ok(data) : Fail("该产品没有可用库存！");
        }

        private JObject SaveOutboundByCustomer(Dictionary<string, string> form)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                TakeStock((string)row[1], (string)row[0], (int)row[2], (string)row[4], (string)row[5], (string)row[3]);
            }
            return Reply("2", "", null);
        }
        #endregion

        #region packing and label verification
        /// <summary>
        /// Keeps each row of an upload, with its task and customer, under the given field names.
        /// </summary>
        private JObject Record(string table, Dictionary<string, string> form, params string[] fields)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                JObject kept = new JObject { { "wiid", Get(form, "wiid") }, { "cuid", Get(form, "cuid") } };
                for (int i = 0; i < fields.Length; i++) { kept[fields[i]] = row[i]; }
                Table(table).Add(kept);
            }
            return Ok(null);
        }

        private JObject VerifyList(Dictionary<string, string> form)
        {
            if (Get(form, "tp") == "0")
            {
                return Ok(new JArray(Table("customers").Select(c => new JArray((string)c["cuid"], "0", (string)c["rule"], (string)c["name"], "", "", "", ""))));
            }
            return Ok(new JArray(Table("outbound").Select(o => new JArray((string)o["cuid"], (string)o["wiid"], (string)Customer((string)o["cuid"])["rule"],
                (string)Customer((string)o["cuid"])["name"], (string)o["receiver"], (string)o["date"], o["lines"].Sum(l => (int)l["mount"]).ToString(), (string)o["no"]))));
        }
        #endregion

        #region move and reverse outbound
        /// <summary>
        /// Each negative row leaves its location, each positive row arrives at its own; moved
        /// boxes and pallets ({"code":"location"}) take their new location.
        /// </summary>
        private JObject SaveMove(Dictionary<string, string> form)
        {
            foreach (JArray row in JArray.Parse(Get(form, "d")))
            {
                int pieces = Pieces(row[2], row[3]);
                if (pieces < 0) { TakeStock((string)row[0], (string)row[1], -pieces, (string)row[4], (string)row[5], (string)row[3]); }
                else { AddStock((string)row[0], (string)row[1], (string)row[4], (string)row[5], (string)row[3], pieces); }
            }
            foreach (string key in new[] { "pk", "pa" })
            {
                if (!Get(form, key).StartsWith("{")) { continue; }
                foreach (JProperty moved in JObject.Parse(Get(form, key)).Properties())
                {
                    JObject box = Table("boxes").Cast<JObject>().FirstOrDefault(b => (string)b["code"] == moved.Name);
                    if (box != null) { box["location"] = (string)moved.Value; }
                }
            }
            return Reply("2", "", null);
        }

        private JObject ShippedOrder(Dictionary<string, string> form)
        {
            JObject order = Table("shipped").Cast<JObject>().FirstOrDefault(o => (string)o["no"] == Get(form, "iono"));
            if (order == null) { return Fail("没有找到已出库的出库单：" + Get(form, "iono")); }
            JObject cu = Customer((string)order["cuid"]);
            JObject info = new JObject { { "wiid", order["wiid"] }, { "cuid", order["cuid"] }, { "iono", order["no"] }, { "cunm", cu["name"] },
                { "shno", order["shno"] }, { "recr", order["receiver"] }, { "sopt", cu["rule"] } };
            return Reply("1", info, new JArray(order["lines"].Select(l => { JObject row = ProductReply(Product((string)l["pid"])); row["mount"] = (string)l["mount"]; return row; })));
        }

        #endregion

        #region shared
        private static readonly string[] ProductKeys = { "barcode", "pdno", "code", "name" };

        private JObject QueryProduct(Dictionary<string, string> form)
        {
            int stp = Int(Get(form, "stp"));
            int cuid = Int(Get(form, "cuid"));
            JArray data = new JArray();
            if (stp == 3)
            {
                foreach (JObject row in Table("stock").Cast<JObject>().Where(s => (string)s["location"] == Get(form, "location")))
                {
                    JObject pd = ProductReply(Product((string)row["pid"]));
                    pd["capacity"] = (string)row["capacity"];
                    pd["mount"] = (string)row["qty"];
                    pd["lotno"] = (string)row["lotno"];
                    pd["mdate"] = (string)row["mdate"];
                    pd["location"] = (string)row["location"];
                    data.Add(pd);
                }
            }
            else if (stp == 1 || stp == 2)
            {
                string code = Get(form, stp == 1 ? "pkbar" : "pabar");
                JObject box = Table("boxes").Cast<JObject>().FirstOrDefault(b => (string)b["code"] == code);
                JObject caseCode = Table("pkbars").Cast<JObject>().FirstOrDefault(b => (string)b["code"] == code);
                if (box == null && caseCode != null)
                {
                    data.Add(ProductReply(Product((string)caseCode["pid"])));
                    data[0]["mount"] = "1";
                }
                if (box != null)
                {
                    foreach (JObject item in box["items"])
                    {
                        JObject pd = ProductReply(Product((string)item["pid"]));
                        foreach (string key in new[] { "mount", "lotno", "mdate", "capacity" })
                        {
                            if (item[key] != null) { pd[key] = (string)item[key]; }
                        }
                        pd["location"] = (string)box["location"];
                        data.Add(pd);
                    }
                }
            }
            else
            {
                foreach (JObject product in Table("products"))
                {
                    if (cuid != 0 && (int)product["cuid"] != cuid) { continue; }
                    if (ProductKeys.Where(form.ContainsKey).All(k => (string)product[k] == form[k])
                        && ProductKeys.Any(form.ContainsKey))
                    {
                        data.Add(ProductReply(product));
                    }
                }
            }
            return data.Count > 0 ? Ok(data) : Fail("没有找到相应的产品！");
        }

        private JObject ProductLocation(Dictionary<string, string> form)
        {
            JArray data = new JArray();
            foreach (var g in Table("stock").Cast<JObject>().Where(s => (string)s["pid"] == Get(form, "pid"))
                .GroupBy(s => (string)s["location"]))
            {
                data.Add(new JArray(g.Key, g.Sum(s => (int)s["qty"]).ToString()));
            }
            return data.Count > 0 ? Ok(data) : Fail("该产品没有库存！");
        }
        #endregion
    }
}
