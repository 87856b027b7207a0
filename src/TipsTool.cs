/*
 * Caches product location lines in a DataTable and shows them in a single, lazily created
 * TipsForm. Pid looks in the cache first; on a miss it asks the ERP service for the locations and
 * stores each returned pair before showing the combined text. Each entry point calls Init so the
 * columns exist before any Select or row add. Clear empties the rows and closes the form, and the
 * next Instance access builds a fresh one.
 */
namespace TalnoVan
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    public static class TipsTool
    {
        // Methods
        public static void Init()
        {
            // beinit is true only until the first call, so the columns are added once; Clear later
            // removes rows but keeps these columns.
            if (beinit)
            {
                dtWl.Columns.Add("pid", typeof(string));
                dtWl.Columns.Add("location", typeof(string));
                dtWl.Columns.Add("mount", typeof(string));
                beinit = false;
            }
        }

        public static void Show(string msg)
        {
            Instance.message = msg;
            Instance.stay = 10;
            Instance.Show();
            Instance.Refresh();
        }

        public static void Show(string msg, int stay)
        {
            Instance.message = msg;
            Instance.stay = stay;
            // Also resets the form's height field, which the one-argument overload leaves as it
            // was.
            Instance.height = 0;
            Instance.Show();
            Instance.Refresh();
        }

        public static void Pid(string pid)
        {
            // A null pid throws NullReferenceException here.
            if(pid.Equals(string.Empty))
                return;

            string msg = "";
            bool isOk = false;
            Init();
            // Doubling single quotes keeps a pid such as A'1 inside the filter literal.
            DataRow[] rows = dtWl.Select("pid='" + pid.Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    GenMsg(ref msg, row["location"].ToString(), row["mount"].ToString());
                }
                isOk = true;
            }
            else
            {
                // On a cache miss, the reply is read as JSON with status, data and info. Each data
                // row gives the location at index 0 and the quantity at index 1, and each is
                // cached so the next lookup of this pid is answered locally.
                ErpService erpServer = new ErpService();
                try
                {
                    JsonObject jo = new JsonObject(erpServer.post("Product/Location", "pid=" + pid));
                    if (jo["status"].Value.Equals("1"))
                    {
                        JsonProperty data = jo["data"];
                        for (int i = 0; i < data.Count; i++)
                        {
                            Add(pid, data[i][0].Value, data[i][1].Value);
                            GenMsg(ref msg, data[i][0].Value, data[i][1].Value);
                        }
                        isOk = data.Count > 0;
                    }
                    else if (!jo["info"].Value.Equals(string.Empty))
                    {
                        // When status is not "1", the service's info text is shown if there is
                        // any; otherwise msg stays empty.
                        msg = jo["info"].Value;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a network error or a missing JSON field, becomes
                    // message text instead of being thrown.
                    msg = "查找失败:" + ex.Message;
                }
                erpServer = null;
            }
            // Found locations stay on screen with a stay of 120; failures and empty results get 8.
            Show(msg, isOk ? 120 : 8);
        }

        /// <summary>
        /// Appends one line of location, tabs and quantity, separated from earlier lines by CRLF.
        /// Locations shorter than 9 characters get two tabs so the quantities line up; "A-01" and
        /// "5" on an empty msg give "A-01\t\t5".
        /// </summary>
        private static void GenMsg(ref string msg, string location, string mount)
        {
            msg += (msg == "" ? "" : "\r\n");
            msg += location + (location.Length < 9 ? "\t\t" : "\t") + mount;
        }

        /// <summary>
        /// Adds to the quantity of an existing pid/location row, or creates a new row. Quotes in
        /// the pid and location are doubled so that they stay inside the filter literals.
        /// </summary>
        public static void Add(string pid, string location, int mount)
        {
            Init();
            DataRow[] rows = dtWl.Select("pid='" + pid.Replace("'", "''") + "' and location='" + location.Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
                // A stored mount of "3" plus 2 becomes "5"; stored text that is not a number
                // counts as 0.
                rows[0]["mount"] = Convert.ToString(TLocal.IntVal(rows[0]["mount"].ToString()) + mount);
            }
            else
                Add(pid, location, mount.ToString());
        }

        /// <summary>
        /// Appends a row without checking for an existing pid and location pair.
        /// </summary>
        public static void Add(string pid, string location, string mount)
        {
            Init();
            dtWl.Rows.Add(new object[] { pid, location, mount });
        }

        public static void Clear()
        {
            dtWl.Clear();
            if (frm != null)
            {
                Dispose();
            }
        }

        public static void Dispose()
        {
            if (frm != null)
            {
                frm.Close();
                // Clearing frm makes the next Instance access create a new form.
                frm = null;
            }

        }
        
        // Properties
        public static TipsForm Instance
        {
            get
            {
                if (frm == null)
                {
                    frm = new TipsForm();
                }
                return frm;
            }
            set
            {
                frm = value;
            }
        }

        // Fields
        private static TipsForm frm = null;
        private static DataTable dtWl = new DataTable("wm_location");
        private static Hashtable bars = new Hashtable();
        private static bool beinit = true;


    }


}
