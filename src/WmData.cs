/*
 * Holds the state of one inbound document being scanned: regex scan rules, sets of serials, box
 * codes and pallet codes already taken, a cache of products and a table of scan rows. For each
 * scan, ParseCode splits the barcode into named fields using the rules and rejects duplicates and
 * bad quantities. FetchPd then resolves the product from the cache or from ErpService. AddScan and
 * AddSerial record the row and commit the codes that ParseCode remembered. Init clears the
 * document, and the Encode properties serialize the taken codes and scan counts as URL-encoded
 * JSON.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;

namespace TalnoVan
{
	public class WmData
	{
		#region constants and fields
		/// <summary>
		/// 客户编码
		/// </summary>
		protected int cuid=0;

		/// <summary>
		/// 仓库编码
		/// </summary>
		protected int wiid=0;
		
		/// <summary>
		/// 单据编码
		/// </summary>
		protected int oid=0;

		/// <summary>
		/// 箱数
		/// </summary>
		protected int box=0;

		/// <summary>
		/// 托数
		/// </summary>
		protected int pallet=0;
		
		/// <summary>
		/// 件数
		/// </summary>
		protected int mount=0;
			
		/// <summary>
		/// 扫描输入
		/// </summary>
		protected int scan=0;

		/// <summary>
		/// 件数(备用)
		/// </summary>
		protected int _mnt=0;

		/// <summary>
		/// 扫描(备用)
		/// </summary>
		protected int _scn=0;
		
		/// <summary>
		/// 当前索引
		/// </summary>
		protected int _idx=0;

		/// <summary>
		/// 扫描类型0:序列号,1:箱码,2:托码
		/// </summary>
		protected int _stp=0;
		
		/// <summary>
		/// 入库模式
		/// </summary>
		protected int _isi=0;
		
		/// <summary>
		/// 初始化时间
		/// </summary>
		protected double _startt=0;
		
		/// <summary>
		/// 已扫描的箱码
		/// </summary>
		protected Hashtable htBox=new Hashtable();
		
		/// <summary>
		/// 已扫描的托码
		/// </summary>
		protected Hashtable htPallet=new Hashtable();
		
		/// <summary>
		/// 已扫描的序列号
		/// </summary>
		protected Hashtable htSerial=new Hashtable();
		
		/// <summary>
		/// 产品明细表
		/// </summary>
		protected DataTable dtPd=new DataTable("wm_product");
		
		/// <summary>
		/// 扫描记录表
		/// </summary>
		protected DataTable dtScan=new DataTable("wm_scan");
		
		/// <summary>
		/// 当前扫描条码
		/// </summary>
		protected string snTemp=string.Empty;
		
		/// <summary>
		/// 错误信息
		/// </summary>
		protected string error=string.Empty;
		
		/// <summary>
		/// 入库单编号
		/// </summary>
		protected string wmno=string.Empty;

		/// <summary>
		/// 扫描匹配规则
		/// </summary>
		protected Dictionary<string,string> dcRg=new Dictionary<string, string>();
		#endregion
		
		#region behavior functions
		#region 构造函数
		/// <summary>
		/// Every column is a string, and pid and idx are primary keys, which the Rows.Find calls in
		/// AddPd, GetPd, DelPd and AddScan depend on.
		/// </summary>
		public WmData(){
			//产品明细表初始化
			dtPd.Columns.Add("pid",typeof(string));
			dtPd.Columns.Add("capacity",typeof(string));
			dtPd.Columns.Add("barcode",typeof(string));
			dtPd.Columns.Add("pdno",typeof(string));
			dtPd.Columns.Add("name",typeof(string));
			dtPd.Columns.Add("code",typeof(string));
			dtPd.Columns.Add("punit",typeof(string));
			dtPd.Columns.Add("spec",typeof(string));
			dtPd.Columns.Add("color",typeof(string));
			dtPd.Columns.Add("size",typeof(string));
			dtPd.Columns.Add("supplier",typeof(string));
			dtPd.Columns.Add("place",typeof(string));
			dtPd.Columns.Add("pack",typeof(string));//包装描述
			dtPd.Columns.Add("spno",typeof(string));//配货单号
			dtPd.PrimaryKey=new DataColumn[]{ dtPd.Columns["pid"] };
			//扫描记录表初始化
			dtScan.Columns.Add("idx",typeof(string));
			dtScan.Columns.Add("sta",typeof(string));//stat状态,0:已经入库,16:损坏,8:待修
			dtScan.Columns.Add("pid",typeof(string));
			dtScan.Columns.Add("location",typeof(string));
			dtScan.Columns.Add("mount",typeof(string));
			dtScan.Columns.Add("capacity",typeof(string));
			dtScan.Columns.Add("scaned",typeof(string));
			dtScan.Columns.Add("noscan",typeof(string));
			dtScan.Columns.Add("lotno",typeof(string));
			dtScan.Columns.Add("mdate",typeof(string));
			dtScan.Columns.Add("pkbar",typeof(string));//预留:客户箱码
			dtScan.Columns.Add("pabar",typeof(string));//预留:客户托码
			dtScan.PrimaryKey=new DataColumn[]{ dtScan.Columns["idx"] };
			
			Init();
		}
		#endregion

        /// <summary>
		/// 初始化本单
		/// </summary>
		public void Init()
		{
			// Init does not reset box, pallet, _stp, _isi, _etp, _bar, _pkb or snTemp; those keep
			// their values into the next document.
			htBox.Clear();
			htPallet.Clear();
			htSerial.Clear();
			dtScan.Clear();
			dtPd.Clear();
			dcRg.Clear();
			this.wmno=string.Empty;
			this.oid=0;
			this.cuid=0;
			this.wiid=0;
			this.mount=0;
			this.scan=0;
			this.error=string.Empty;
			// Twelve characters: a two-digit year followed by month, day, hour, minute and second,
			// in local time.
			_serial=DateTime.Now.ToString("yyMMddHHmmss");
			// A tick is 100 ns, so dividing by 10,000,000 gives whole seconds since the Unix epoch
			// taken in local time; the integer quotient is stored as a double.
			_startt=(DateTime.Now.Ticks-TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970,1,1)).Ticks)/10000000;
		}

		/// <summary>
		/// 解析条码
		/// </summary>
		public Hashtable ParseCode(string barText){
			// Per-scan state is reset first, so no code from the previous scan carries into this
			// one.
			this._stp=0;
			this._bar=string.Empty;
			this._pkb=string.Empty;
			this.snTemp=string.Empty;
			this.error=string.Empty;
			Hashtable htb=new Hashtable();
			string val=string.Empty;
			//按扫描规则匹配条码
			foreach(string bp in dcRg.Keys)
			{
				string key=dcRg[bp];
				Regex reg=new Regex(bp,RegexOptions.IgnoreCase);
				MatchCollection mch=reg.Matches(barText);
				// Each rule maps a pattern to a field name, and only the first match of the first
				// enumerated pattern for a field is kept. Example: under the default rule, "AB12"
				// yields {barcode: "AB12"} and _stp stays 0.
				if(mch.Count>0&&!htb.ContainsKey(key)){htb.Add(key,mch[0].Value);}
			}
			// Every rejection returns null and leaves the reason in Error, which callers read
			// through the Error property.
			if(htb.Count==0){error="无法识别当前条码！请确认当前客户扫码规则设置是否正确！";return null;}
			if(htb.Contains("serial"))
			{
				val=(string)htb["serial"];
				if(HasSerial(val))
				{
					error="重复扫描，当前条码已扫描！";
					return null;
				}
				snTemp=(string)htb["serial"];
			}
			// When both pkbar and pabar matched, pkbar wins. If neither matched, _stp stays 0,
			// which FetchPd and AddSerial treat as a serial scan.
			if(htb.Contains("pkbar"))//箱码
			{
				val=(string)htb["pkbar"];
				if(HasBox(val))
				{
					error="当前箱号已扫描！";
					return null;
				}
				this._stp=1;//3.0
				this._pkb=val;
			}
			else if(htb.Contains("pabar"))//托码
			{
				val=(string)htb["pabar"];
				if(HasPallet(val))
				{
					error="当前托码已扫描！";
					return null;
				}
				this._stp=2;//3.0
				this._pkb=val;
			}
			if(htb.Contains("capacity"))
			{
				if(TLocal.IntVal(htb["capacity"])>99999)
				{
					error="收容数超过最大允许值99999！";
					return null;
				}
			}
			if(htb.Contains("mount"))
			{
				int mn=TLocal.IntVal(htb["mount"]);
				if(mn>99999)
				{
					error="件数超过最大允许值99999！";
					return null;
				}
				// Zero or negative counts are refused here as well as counts above 99999.
				if(mn<=0)
				{
					error="件数应大于零！";//预防ERP做单失败件数为零
					return null;
				}
			}
			return htb;
		}

		#region product functions
		/// <summary>
		/// 查找产品
		/// </summary>
		public List<Hashtable> FetchPd(Hashtable kdt)
		{
			List<Hashtable> lt=new List<Hashtable>();
			List<string> ls=new List<string>();
			List<string> lc=new List<string>();
			this.error=string.Empty;
			string key=string.Empty,val=string.Empty;
			// Only barcode and pdno (indexes 0 and 1) set _bar, so pdno overwrites barcode when
			// both are present.
			string[] ps=new string[]{"barcode","pdno","code","name","pkbar","pabar","location"};
			for(int i=0;i<ps.Length;i++)
			{
				key=ps[i];
				if(!kdt.ContainsKey(key)){continue;}
				val=(string)kdt[key];
				// lc becomes a DataTable.Select filter with single quotes doubled; ls holds
				// URL-encoded query pairs for the server.
				lc.Add(string.Format("{0}='{1}'",key,val.Replace("'","''")));
				ls.Add(string.Format("{0}={1}",key,TLocal.UrlEncode(val)));
				if(i<2){this._bar=(string)kdt[key];}
			}
			// When none of the known keys are present, the result is an empty list with no error.
			if(lc.Count==0){this.error=string.Empty;return lt;}
			// Only serial scans (_stp 0, set by ParseCode) are answered from the local product
			// cache; box and pallet scans, and scans naming a location, which the cache does not
			// hold, always query the server. ParseCode must therefore run before this.
			if(this._stp==0&&!kdt.ContainsKey("location"))//扫描串
			{
				// All conditions are ANDed, e.g. barcode='X' and pdno='Y'. Only the first matching
				// row is returned, merged with kdt.
				DataRow[] drs=this.dtPd.Select(string.Join(" and ",lc.ToArray()));
				if(drs.Length>0){lt.Add(this.ToPd(drs[0],kdt));return lt;}
			}
			
			//查询产品
			ls.Add(string.Format("stp={0}",this._stp));
			ls.Add(string.Format("isi={0}",this._isi));
			ls.Add(string.Format("cuid={0}",this.cuid));
			ls.Add(string.Format("wiid={0}",this.wiid));
			ErpService es=new ErpService();
			try
			{
				frmWaittingHelp.Show("正在远程查询产品...");
				JsonObject jo=new JsonObject(es.post("Wmlocal/qpd",string.Join("&",ls.ToArray())));
				frmWaittingHelp.Dispose();
				if(jo["status"].Value.Equals("1"))
				{
					JsonProperty jp=jo["data"];
					for(int i=0;i<jp.Count;i++)
					{
						// Each returned product is cached, so a later serial scan of the same keys
						// can be answered locally.
						this.AddPd(jp[i]);
						lt.Add(this.ToPd(jp[i],kdt));
					}
					// Error takes the server's info text even on success, so a non-empty Error
					// does not by itself mean no products were found.
					this.error=jo["info"].Value;
				}else{this.error=string.IsNullOrEmpty(jo["info"].Value)?"没有找到相应的产品！":jo["info"].Value;}
			}
			catch(Exception ex){frmWaittingHelp.Dispose();this.error="查找产品失败："+ex.Message;}
			finally{es=null;}
			return lt;
		}
		
		/// <summary>
		/// 添加扫描
		/// </summary>
		public void AddScan(int idx,Hashtable ht)
		{
			string key=idx.ToString();
			bool isNew=false;
			DataRow dr=dtScan.Rows.Find(key);
			if(dr==null)
			{
				dr=dtScan.NewRow();
				dr["idx"]=key;
				dr["sta"]="0";//默认状态
				isNew=true;
			}
			else{this.box-=TLocal.IntVal(dr["mount"]);}
			foreach(string k in ht.Keys)
			{
				// Keys without a matching column are dropped, and each kept value is cast to
				// string.
				if(dtScan.Columns.Contains(k)){dr[k]=(string)ht[k];}
			}
			if(isNew){dtScan.Rows.Add(dr);}
		}
		
		/// <summary>
		/// 回显最后行数据
		/// </summary>
		public Hashtable LastScan()
		{
			// Needs at least one scan row; on an empty table, index -1 throws.
			return ToPd(dtScan.Rows[dtScan.Rows.Count-1],new Hashtable());
		}

		/// <summary>
		/// 添加产品
		/// </summary>
		public void AddPd(Hashtable ht)
		{
			string pid=(ht.Contains("pid"))?(string)ht["pid"]:string.Empty;
			// The first version of a pid stays; later data for the same pid, and data without a
			// pid, are not cached.
			if(string.IsNullOrEmpty(pid)||dtPd.Rows.Find(pid)!=null){return;}
			DataRow dr=dtPd.NewRow();
			foreach(string k in ht.Keys)
			{
				if(dtPd.Columns.Contains(k))
				{
					dr[k]=(string)ht[k];
				}
			}
			dtPd.Rows.Add(dr);
		}

		/// <summary>
		/// 添加产品
		/// </summary>
		public void AddPd(JsonProperty jp)
		{
			AddPd(ToPd(jp));
		}

		/// <summary>
		/// 删除产品
		/// </summary>
		public void DelPd(string pid)
		{
			DataRow dr=dtPd.Rows.Find(pid);
			if(dr!=null){dtPd.Rows.Remove(dr);}
		}
			
		/// <summary>
		/// 取产品信息
		/// </summary>
		public Hashtable GetPd(string pid)
		{
			DataRow dr=dtPd.Rows.Find(pid);
			if(dr!=null){return ToPd(dr,new Hashtable());}
			return null;
		}
		#endregion

		#region scan functions
		/// <summary>
		/// 设置扫描规则
		/// </summary>
		public void SetScanRule(string sopt)
		{
			//扫描规则
			sopt=string.IsNullOrEmpty(sopt)?"{\".*\":\"barcode\"}":sopt;
			JsonObject jo=new JsonObject(sopt);
			string[] ps=jo.GetPropertyNames();
			if(ps!=null)
			{
				foreach(string bcp in ps)
				{
					if(bcp.Equals(string.Empty)){continue;}
					// A pattern already present keeps its first field name, and rules build up
					// across calls until Init clears dcRg.
					if(!dcRg.ContainsKey(bcp)){dcRg.Add(bcp,jo[bcp].Value);}
				}
			}
		}
		
		/// <summary>
		/// 取扫描规则
		/// </summary>
		public string GetScanVal(string key,string barText)
		{
			if(string.IsNullOrEmpty(key)){return string.Empty;}
			foreach(string bp in dcRg.Keys)
			{
				// Only the first pattern mapped to key is tried, and its result returns at once,
				// even when another pattern for the same key would match.
				if(!key.Equals(dcRg[bp])){continue;}
				Regex reg=new Regex(bp,RegexOptions.IgnoreCase);
				MatchCollection mch=reg.Matches(barText);
				return mch.Count>0?mch[0].Value:string.Empty;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// 是否已扫描序列
		/// </summary>
		public bool HasSerial(string serial)
		{
			return htSerial.Contains(serial);
		}
		
		/// <summary>
		/// 添加序列
		/// </summary>
		public void AddSerial(){AddSerial(string.Empty);if(this._etp==1){this._etp=0;}}
		public void AddSerial(string location)
		{
			// Commits the serial that the last ParseCode accepted; a serial already present is
			// skipped.
			if(!string.IsNullOrEmpty(snTemp)&&!htSerial.Contains(snTemp))
			{
				htSerial.Add(snTemp,location);
			}
			// _pkb goes into the box set or the pallet set according to _stp, with location as its
			// value for object encoding.
			if(this._stp==1&&!string.IsNullOrEmpty(this._pkb)&&!htBox.Contains(this._pkb))
			{
				htBox.Add(this._pkb,location);
			}
			if(this._stp==2&&!string.IsNullOrEmpty(this._pkb)&&!htPallet.Contains(this._pkb))
			{
				htPallet.Add(this._pkb,location);
			}
		}
		
		/// <summary>
		/// 手动删除序列
		/// </summary>
		public void DelSerial(string sn)
		{
			if(!string.IsNullOrEmpty(sn)&&htSerial.Contains(sn))
			{
				htSerial.Remove(sn);
			}
		}
		
		/// <summary>
		/// 是否已扫描箱码
		/// </summary>
		public bool HasBox(string pkbar)
		{
			return htBox.Contains(pkbar);
		}
		
		/// <summary>
		/// 是否已扫描托码
		/// </summary>
		public bool HasPallet(string pabar)
		{
			return htPallet.Contains(pabar);
		}
		
		/// <summary>
		/// 删除已扫描的箱码或托码
		/// </summary>
		public void DelPk(int stp,string pkbar)
		{
			// An stp other than 1 or 2 removes nothing.
			if(string.IsNullOrEmpty(pkbar)){return;}
			if(stp==1&&htBox.Contains(pkbar))
			{
				htBox.Remove(pkbar);
			}
			if(stp==2&&htPallet.Contains(pkbar))
			{
				htPallet.Remove(pkbar);
			}
		}
		#endregion

		#region dataset functions
		/// <summary>
		/// datatable转hashtable
		/// </summary>
		protected Hashtable ToPd(DataRow dr,Hashtable ht)
		{
			// The clone leaves the caller's table untouched. Keys already in ht win over row
			// values, so the fields FetchPd parsed override cached ones; DBNull becomes "".
			Hashtable htb=(Hashtable)ht.Clone();
			for(int i=0;i<dr.Table.Columns.Count;i++)
			{
				string key=dr.Table.Columns[i].ColumnName;
				if(!htb.Contains(key))
				{
					htb.Add(key,dr[i].ToString());
				}
			}
			return htb;
		}
		
		/// <summary>
		/// json转hashtable
		/// </summary>
		protected Hashtable ToPd(JsonProperty dl)
		{
			return ToPd(dl,new Hashtable());
		}
		
		/// <summary>
		/// json转hashtable
		/// </summary>
		protected Hashtable ToPd(JsonProperty dl,Hashtable ht)
		{
			Hashtable htb=(Hashtable)ht.Clone();
			// Same precedence as the DataRow overload: existing keys in ht are kept and only
			// missing JSON properties are added.
			string[] ps=dl.Object.GetPropertyNames();
			foreach(string key in ps)
			{
				if(!htb.Contains(key)){htb.Add(key,dl[key].Value);}
			}
			return htb;
		}
		#endregion
		#endregion
		
		#region property access
		/// <summary>
		/// 备用
		/// </summary>
		public int STP{get{return this._stp;}set{this._stp=value;}}
		/// <summary>
		/// 序列号条码原文
		/// </summary>
		protected string _bar=string.Empty;
		/// <summary>
		/// Filled by FetchPd from barcode or pdno, and cleared by ParseCode.
		/// </summary>
		public string BAR{get{return this._bar;}}
		/// <summary>
		/// 箱码条码原文
		/// </summary>
		protected string _pkb=string.Empty;
		/// <summary>
		/// Filled by ParseCode for box and pallet scans only.
		/// </summary>
		public string PKB{get{return this._pkb;}}
		/// <summary>
		/// 框
		/// </summary>
		public string SCB{get{return (this._stp==0)?this._bar:this._pkb;}}
		
		/// <summary>
		/// 入库方式
		/// </summary>
		public int ISI{get{return this._isi;}set{this._isi=value;}}
		
		/// <summary>
		/// 单据编号
		/// </summary>
		public int OID{get{return this.oid;}set{this.oid=value;}}
		/// <summary>
		/// 客户编码
		/// </summary>
		public int CUID{get{return this.cuid;}set{this.cuid=value;}}
		/// <summary>
		/// 仓库编码
		/// </summary>
		public int WIID{get{return this.wiid;}set{this.wiid=value;}}
		/// <summary>
		/// 已收序列号
		/// </summary>
		public Hashtable SN{get{return this.htSerial;}set{this.htSerial=value;}}		
		/// <summary>
		/// 已收纪录数
		/// </summary>
		public int Count{get{return this.dtScan.Rows.Count;}}
		/// <summary>
		/// 件数
		/// </summary>
		public int Mount{get{return this.mount;}}
		/// <summary>
		/// 托数
		/// </summary>
		public int Pallet{get{return this.pallet;}}
		/// <summary>
		/// 已扫
		/// </summary>
		public int Scan{get{return this.scan;}}
		/// <summary>
		/// 序列号生成依据
		/// </summary>
		protected string _serial=string.Empty;
		/// <summary>
		/// Set by Init as a timestamp string.
		/// </summary>
		public string Serial{get{return this._serial;}}
		/// <summary>
		/// 已收码编码方式0:数组,1:对象
		/// </summary>
		protected int _etp=1;
		/// <summary>
		/// 初始化时间
		/// </summary>
		public double StartT{get{return this._startt;}}
		/// <summary>
		/// 错误信息
		/// </summary>
		public string Error{get{return this.error;}}

		/// <summary>
		/// 已收箱码
		/// </summary>
		public string EncodeBox
		{get
		{
			StringBuilder sb=new StringBuilder();
			// With _etp 0, codes A and B give ",A,B", then "[A,B]". Otherwise each entry is
			// written as code:location, e.g. "{A:L1,B:L2}", with each part passed through
			// JsonString. An empty set gives an empty string before URL encoding.
			if(this._etp==0)
			{
				foreach(string bk in htBox.Keys)
				{
					sb.Append(string.Format(",{0}",TLocal.JsonString(bk)));
				}
				if(sb.Length>0){sb.Remove(0,1).Insert(0,"[").Append("]");}
			}else
			{
				foreach(string bk in htBox.Keys)
				{
					string bc=(string)htBox[bk];
					sb.Append(string.Format(",{0}:{1}",
						TLocal.JsonString(bk),
						TLocal.JsonString(bc)));
				}
				if(sb.Length>0){sb.Remove(0,1).Insert(0,"{").Append("}");}
			}
			return TLocal.UrlEncode(sb.ToString());
		}}
		/// <summary>
		/// 已收托码
		/// </summary>
		public string EncodePallet
		{get
		{
			StringBuilder sb=new StringBuilder();
			// Same layout as EncodeBox, applied to pallet codes.
			if(this._etp==0)
			{
				foreach(string bk in htPallet.Keys)
				{
					sb.Append(string.Format(",{0}",TLocal.JsonString(bk)));
				}
				if(sb.Length>0){sb.Remove(0,1).Insert(0,"[").Append("]");}
			}else
			{
				foreach(string bk in htPallet.Keys)
				{
					string bc=(string)htPallet[bk];
					sb.Append(string.Format(",{0}:{1}",
						TLocal.JsonString(bk),
						TLocal.JsonString(bc)));
				}
				if(sb.Length>0){sb.Remove(0,1).Insert(0,"{").Append("}");}
			}
			return TLocal.UrlEncode(sb.ToString());
		}}
		/// <summary>
		/// 已收纪录数
		/// </summary>
		public string EncodeScan
		{get
		{
			StringBuilder sb=new StringBuilder();
			foreach(DataRow dr in dtScan.Rows)
			{
				// Rows with idx "0" and "1" whose scaned values convert to 3 and 5 give
				// {"0":3,"1":5} before URL encoding.
				sb.Append(string.Format(",\"{0}\":{1}",dr["idx"],TLocal.IntVal(dr["scaned"])));
			}
			// With no scan rows the result is an empty string, not an encoded "{}".
			if(sb.Length==0){return string.Empty;}
			sb.Remove(0,1).Insert(0,"{").Append("}");
			return TLocal.UrlEncode(sb.ToString());
		}}
		#endregion
	}
}
