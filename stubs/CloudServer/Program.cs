// Stand-in for the cloud server and the door controllers behind it: a remote service and hardware
// that can't be had here. One process keeps each controller's state and answers the client's
// three channels from it, listening on every local address (so any 127.0.0.x reaches it):
//   HTTP JSON-RPC (--http, default 61080), WebSocket push and JSON-RPC (--ws, default 61081),
//   the controllers' short UDP packets relayed by serial number (--udp, default 61005).
// Controllers are the serial numbers on the command line (door count = first digit); SN:offline
// marks one that never answers. --ip (default 127.0.0.2) is the server address the controllers
// start with. Stand-in-only JSON-RPC methods play the card and QR readers: 模拟刷卡, 模拟扫码.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

class Record
{
    public int Index, Type, Door, InOut;
    public long Card;
    public DateTime Time;
    public bool Valid;
    public string Desc;

    public JObject ToJson(int sn) => new JObject(
        new JProperty("SN", sn), new JProperty("记录类型", Type), new JProperty("索引位", Index),
        new JProperty("卡号", Card), new JProperty("时间", Time.ToString("yyyy-MM-dd HH:mm:ss")),
        new JProperty("门号", Door), new JProperty("进出", InOut == 2 ? "出门" : "进门"),
        new JProperty("有效", Valid ? "允许" : "禁止"), new JProperty("描述", Desc));
}

class Controller
{
    public int SN, Doors, Number;
    public bool Online = true;
    public TimeSpan ClockOffset = TimeSpan.FromMinutes(-7);
    public int[] DoorMode = { 3, 3, 3, 3, 3 };   // 1 常开, 2 常闭, 3 在线; index = door
    public int[] DoorDelay = { 3, 3, 3, 3, 3 };
    public DateTime[] OpenUntil = new DateTime[5];
    public List<Record> Records = new List<Record>();
    public int AckIndex;
    public SortedDictionary<long, JObject> Privileges = new SortedDictionary<long, JObject>();
    public HashSet<long> UsedOnce = new HashSet<long>();
    public SortedDictionary<int, JObject> Segments = new SortedDictionary<int, JObject>();
    public Dictionary<string, string> Functions = new Dictionary<string, string>();
    public byte[] Network = new byte[56];
    public byte[] Settings = new byte[256];
    public long Rx, Tx, Restarts;
    public DateTime LastComm = DateTime.Now;

    public DateTime Now => DateTime.Now + ClockOffset;
    public string DoorState(int d) => DoorMode[d] == 1 || (DoorMode[d] != 2 && DateTime.Now < OpenUntil[d]) ? "开" : "关";
    public int LastIndex => Records.Count == 0 ? 0 : Records[Records.Count - 1].Index;

    public Record AddRecord(int type, long card, int door, int inOut, bool valid, string desc)
    {
        Record r = new Record { Index = LastIndex + 1, Type = type, Card = card, Door = door, InOut = inOut, Valid = valid, Desc = desc, Time = Now };
        Records.Add(r);
        return r;
    }
}

class Monitor : WebSocketBehavior
{
    protected override void OnMessage(MessageEventArgs e)
    {
        JObject req = JObject.Parse(e.Data);
        Send((string)req["method"] == "手动刷新" ? CloudServer.ControllerList() : CloudServer.Handle(req).ToString());
    }
}

static class CloudServer
{
    static readonly object Lock = new object();
    static readonly Dictionary<int, Controller> Controllers = new Dictionary<int, Controller>();
    static readonly DateTime Started = DateTime.Now;
    static WebSocketServer wss;
    static Timer push;

    static void Main(string[] args)
    {
        int http = 61080, ws = 61081, udp = 61005;
        string ip = "127.0.0.2";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--http") http = int.Parse(args[++i]);
            else if (args[i] == "--ws") ws = int.Parse(args[++i]);
            else if (args[i] == "--udp") udp = int.Parse(args[++i]);
            else if (args[i] == "--ip") ip = args[++i];
            else
            {
                string[] parts = args[i].Split(':');
                Controller c = new Controller { SN = int.Parse(parts[0]), Online = parts.Length == 1, Number = Controllers.Count + 1 };
                c.Doors = Math.Max(1, Math.Min(4, c.SN / 100000000));
                Array.Copy(IPAddress.Parse(ip).GetAddressBytes(), c.Network, 4);
                c.Network[4] = (byte)(udp & 0xFF);
                c.Network[5] = (byte)(udp >> 8);
                c.Network[6] = 20;
                Controllers[c.SN] = c;
            }
        }

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(string.Format("http://*:{0}/", http));
        listener.Start();
        new Thread(() => ServeHttp(listener)) { IsBackground = true }.Start();

        wss = new WebSocketServer(IPAddress.Any, ws);
        wss.AddWebSocketService<Monitor>("/");
        wss.Start();

        UdpClient udpServer = new UdpClient(new IPEndPoint(IPAddress.Any, udp));
        new Thread(() => ServeUdp(udpServer)) { IsBackground = true }.Start();

        push = new Timer(_ => Broadcast(ControllerList()), null, 30000, 30000);
        Console.WriteLine("stand-in cloud server: http {0}, ws {1}, udp {2}, controllers {3}", http, ws, udp, string.Join(" ", args.Where(a => !a.StartsWith("--"))));
        Thread.Sleep(Timeout.Infinite);
    }

    static void ServeHttp(HttpListener listener)
    {
        for (; ; )
        {
            HttpListenerContext ctx = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string reply;
                try
                {
                    reply = Handle(JObject.Parse(body)).ToString();
                }
                catch (Exception ex)
                {
                    reply = new JObject(new JProperty("jsonrpc", "2.0"), new JProperty("error", ex.Message)).ToString();
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
        }
    }

    static void Broadcast(string text)
    {
        wss.WebSocketServices["/"].Sessions.Broadcast(text);
    }

    public static string ControllerList()
    {
        lock (Lock)
        {
            JArray list = new JArray();
            foreach (Controller c in Controllers.Values)
            {
                // An offline controller was last heard before the server started.
                DateTime heard = c.Online ? DateTime.Now : Started.AddMinutes(-10);
                JObject o = new JObject(new JProperty("SN", c.SN), new JProperty("刷新时间", heard.ToString("yyyy-MM-dd HH:mm:ss")),
                    new JProperty("服务器时间", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                for (int d = 1; d <= c.Doors; d++) o.Add(new JProperty(d + "号门", c.DoorState(d)));
                list.Add(o);
            }
            return list.ToString();
        }
    }

    static DateTime ParseTime(JToken t) => DateTime.Parse(((string)t).Replace(';', ':'), CultureInfo.InvariantCulture);

    static JObject Fail(string reason) => new JObject(new JProperty("success", false), new JProperty("原因:", reason));

    public static JObject Handle(JObject req)
    {
        JObject result;
        Record pushed = null;
        int sn = 0;
        lock (Lock)
        {
            result = Run((string)req["method"], (req["params"] as JArray)?.FirstOrDefault() as JObject ?? new JObject(), ref pushed, ref sn);
        }
        if (pushed != null) Broadcast(new JArray(pushed.ToJson(sn)).ToString());
        return new JObject(new JProperty("jsonrpc", "2.0"), new JProperty("result", result), new JProperty("id", req["id"]));
    }

    static JObject Run(string method, JObject p, ref Record pushed, ref int sn)
    {
        JObject ok = new JObject(new JProperty("success", true));
        if (method == "生成二维码信息")
        {
            DateTime deadline = ParseTime(p["截止日期时间"]);
            if (deadline <= DateTime.Now) return Fail("截止日期时间已过");
            ok.Add("二维码信息", string.Format("{0:D10}{1:yyyyMMddHHmmss}", (long)p["卡号"], deadline));
            return ok;
        }
        Controller c;
        if (p["设备序列号"] == null || !Controllers.TryGetValue((int)p["设备序列号"], out c)) return Fail("无此控制器");
        if (!c.Online) return Fail("控制器未连接");
        sn = c.SN;
        int door = (int?)p["门号"] ?? 1;
        if (door < 1 || door > c.Doors) return Fail("门号无效");
        switch (method)
        {
            case "远程开门":
                c.OpenUntil[door] = DateTime.Now.AddSeconds(c.DoorDelay[door]);
                pushed = c.AddRecord(2, (long?)p["模拟卡号"] ?? 0, door, (int?)p["模拟进出"] ?? 1, true, "网络远程开门");
                return ok;
            case "模拟刷卡":
                {
                    long card = (long)p["卡号"];
                    string reason = CheckAccess(c, card, door);
                    if (reason == null) c.OpenUntil[door] = DateTime.Now.AddSeconds(c.DoorDelay[door]);
                    pushed = c.AddRecord(1, card, door, (int?)p["进出"] ?? 1, reason == null, reason == null ? "刷卡开门" : "刷卡禁止: " + reason);
                    ok.Add("有效", pushed.Valid ? "允许" : "禁止");
                    return ok;
                }
            case "模拟扫码":
                {
                    string text = (string)p["二维码"];
                    string passThrough;
                    if (c.Functions.TryGetValue("二维码透传", out passThrough) && passThrough == "禁用") return Fail("二维码透传已禁用");
                    Broadcast(new JArray(new JObject(new JProperty("SN", c.SN), new JProperty("门号", door), new JProperty("进出", (int?)p["进出"] == 2 ? "出门" : "进门"),
                        new JProperty("原始十六进制数据", BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Replace("-", "")), new JProperty("转换为字符串", text))).ToString());
                    return ok;
                }
            case "查询控制器状态":
                {
                    JObject info = new JObject(new JProperty("时间", c.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    for (int d = 1; d <= c.Doors; d++) info.Add(d + "号门", c.DoorState(d));
                    ok.Add("控制器信息", info);
                    return ok;
                }
            case "提取记录":
                {
                    int cursor = (int?)p["已取记录的最后记录索引"] ?? -1;
                    IEnumerable<Record> q = c.Records.Where(r => r.Index > cursor);
                    if (p["起始日期时间"] != null && p["截止日期时间"] != null)
                    {
                        DateTime from = ParseTime(p["起始日期时间"]), to = ParseTime(p["截止日期时间"]);
                        q = q.Where(r => r.Time >= from && r.Time <= to);
                    }
                    else
                    {
                        q = q.Where(r => r.Index > c.AckIndex);
                    }
                    List<Record> page = q.Take((int?)p["每次提取记录数量"] ?? 1000).ToList();
                    ok.Add("提取记录数", page.Count);
                    ok.Add("最后记录索引", page.Count > 0 ? page[page.Count - 1].Index : c.LastIndex);
                    ok.Add("记录信息", new JArray(page.Select(r => r.ToJson(c.SN))));
                    return ok;
                }
            case "确认已接收记录":
                c.AckIndex = (int)p["最后记录索引"];
                return ok;
            case "设置日期时间":
                c.ClockOffset = TimeSpan.Zero;
                ok.Add("时间", c.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return ok;
            case "设置门控制参数":
                {
                    int mode = Array.IndexOf(new[] { "", "常开", "常闭", "在线" }, (string)p["控制方式"]);
                    if (mode < 1) return Fail("控制方式无效");
                    c.DoorMode[door] = mode;
                    c.DoorDelay[door] = (int)p["开门延时(秒)"];
                    return ok;
                }
            case "读取门控制参数":
                ok.Add("门控制参数", new JArray(Enumerable.Range(1, c.Doors).Select(d => new JObject(new JProperty("门号", d),
                    new JProperty("控制方式", new[] { "", "常开", "常闭", "在线" }[c.DoorMode[d]]), new JProperty("开门延时(秒)", c.DoorDelay[d])))));
                return ok;
            case "权限添加或修改":
                foreach (JObject priv in p["权限"]) PutPrivilege(c, priv);
                ok.Add("权限总数", c.Privileges.Count);
                return ok;
            case "上传全部权限":
                c.Privileges.Clear();
                c.UsedOnce.Clear();
                foreach (JObject priv in p["权限"]) PutPrivilege(c, priv);
                ok.Add("权限总数", c.Privileges.Count);
                return ok;
            case "权限删除":
                {
                    int removed = 0;
                    foreach (JObject priv in p["权限"])
                        foreach (JToken card in priv["卡号"]) removed += c.Privileges.Remove((long)card) ? 1 : 0;
                    if (removed == 0) return Fail("无此卡号的权限");
                    ok.Add("删除数", removed);
                    return ok;
                }
            case "权限清空":
                c.Privileges.Clear();
                c.UsedOnce.Clear();
                return ok;
            case "权限总数读取":
                ok.Add("权限总数", c.Privileges.Count);
                return ok;
            case "权限查询":
                {
                    JObject priv;
                    if (!c.Privileges.TryGetValue((long)p["卡号"][0], out priv)) return Fail("无此卡号的权限");
                    foreach (JProperty prop in priv.Properties()) ok.Add(prop.Name, prop.Value);
                    return ok;
                }
            case "提取权限":
                ok.Add("提取权限数", c.Privileges.Count);
                ok.Add("记录信息", new JArray(c.Privileges.Values.Select((priv, i) =>
                {
                    JObject o = new JObject(new JProperty("序号", i + 1));
                    foreach (string k in new[] { "卡号", "起始日期时间", "截止日期时间", "1号门控制时段", "2号门控制时段", "3号门控制时段", "4号门控制时段" }) o.Add(k, priv[k]);
                    return o;
                })));
                return ok;
            case "上传全部有用时段":
                c.Segments.Clear();
                foreach (JObject seg in p["时段"]) c.Segments[(int)seg["时段号"]] = seg;
                ok.Add("时段数", c.Segments.Count);
                return ok;
            case "时段清空":
                c.Segments.Clear();
                return ok;
            case "提取时段":
                ok.Add("提取时段数", c.Segments.Count);
                ok.Add("时段信息", new JArray(c.Segments.Values));
                return ok;
            case "功能设置":
                foreach (JProperty prop in p.Properties().Where(x => x.Name != "设备序列号"))
                {
                    if ((string)prop.Value != "启用" && (string)prop.Value != "禁用") return Fail(prop.Name + " 只能是 启用 或 禁用");
                    c.Functions[prop.Name] = (string)prop.Value;
                }
                ok.Add("功能", JObject.FromObject(c.Functions));
                return ok;
        }
        return Fail("不支持的方法: " + method);
    }

    static void PutPrivilege(Controller c, JObject priv)
    {
        foreach (JToken card in priv["卡号"])
        {
            JObject o = new JObject(new JProperty("卡号", (long)card),
                new JProperty("起始日期时间", ParseTime(priv["起始日期时间"]).ToString("yyyy-MM-dd HH:mm:ss")),
                new JProperty("截止日期时间", ParseTime(priv["截止日期时间"]).ToString("yyyy-MM-dd HH:mm:ss")));
            for (int d = 1; d <= 4; d++) o.Add(d + "号门控制时段", (int?)priv[d + "号门控制时段"] ?? 0);
            o.Add("用户密码", (int?)priv["用户密码"] ?? 0);
            o.Add("只许一次有效", (string)priv["只许一次有效"] ?? "禁用");
            c.Privileges[(long)card] = o;
            c.UsedOnce.Remove((long)card);
        }
    }

    /// <summary>Null when the card may pass this door now, else the reason it may not.</summary>
    static string CheckAccess(Controller c, long card, int door)
    {
        JObject priv;
        if (!c.Privileges.TryGetValue(card, out priv)) return "卡号未授权";
        DateTime now = c.Now;
        if (now < ParseTime(priv["起始日期时间"]) || now > ParseTime(priv["截止日期时间"])) return "不在有效期内";
        if (c.DoorMode[door] == 2) return "门常闭";
        if (c.UsedOnce.Contains(card)) return "只许一次有效, 已使用";
        int segment = (int)priv[door + "号门控制时段"];
        if (segment == 0) return "无此门权限";
        // Segment 1 is all the time; others must match a time segment or one linked to it.
        for (int hops = 0; segment > 1 && hops < 254; hops++)
        {
            JObject seg;
            if (!c.Segments.TryGetValue(segment, out seg)) return "时段未设置";
            if (InSegment(seg, now)) { segment = 1; break; }
            segment = (int?)seg["下一个链接时段"] ?? 0;
        }
        if (segment != 1) return "不在时段内";
        if ((string)priv["只许一次有效"] == "启用") c.UsedOnce.Add(card);
        return null;
    }

    static bool InSegment(JObject seg, DateTime now)
    {
        if (now.Date < ParseTime(seg["起始日期"]) || now.Date > ParseTime(seg["截止日期"])) return false;
        string[] days = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        if ((int)seg[days[(int)now.DayOfWeek]] != 1) return false;
        string hm = now.ToString("HH:mm");
        foreach (string zone in new[] { "一", "二", "三" })
        {
            string from = (string)seg["时区" + zone + "的起始时间"], to = (string)seg["时区" + zone + "的截止时间"];
            if (from != to && string.CompareOrdinal(hm, from) >= 0 && string.CompareOrdinal(hm, to) <= 0) return true;
        }
        return false;
    }

    static void ServeUdp(UdpClient server)
    {
        for (; ; )
        {
            IPEndPoint from = null;
            byte[] packet = server.Receive(ref from);
            byte[] reply;
            lock (Lock)
            {
                reply = Answer(packet);
            }
            if (reply != null) server.Send(reply, reply.Length, from);
        }
    }

    static void PutInt(byte[] buf, int at, long value)
    {
        for (int i = 0; i < 4; i++) buf[at + i] = (byte)(value >> (8 * i));
    }

    /// <summary>A controller's answer to one short packet, or null when none answers.</summary>
    static byte[] Answer(byte[] q)
    {
        Controller c;
        if (q.Length < 64 || q[0] != 0x17 || !Controllers.TryGetValue(BitConverter.ToInt32(q, 4), out c) || !c.Online) return null;
        byte[] r = new byte[q.Length];
        Array.Copy(q, r, 8);
        bool marked = q[8] == 0x55 && q[9] == 0xAA && q[10] == 0xAA && q[11] == 0x55;
        long uptime = (long)(DateTime.Now - Started).TotalSeconds;
        c.Rx++;
        switch (q[1])
        {
            case 0x92:
                Array.Copy(c.Network, 0, r, 8, 56);
                break;
            case 0x90:
                Array.Copy(q, 8, c.Network, 0, 56);
                r[8] = 1;
                break;
            case 0xF2:
                if (!marked) return null;
                for (int i = 12; i + 2 < 64; i += 3)
                {
                    if (q[i] == 0xFF && q[i + 1] == 0xFF && q[i + 2] == 0xFF) c.Restarts++;
                    else if (q[i] != 0) c.Settings[q[i]] = q[i + 2];
                }
                r[8] = 1;
                break;
            case 0xF4:
                if (q.Length == 1024)
                {
                    // Door passwords: none set.
                    for (int i = 0; i < 8; i++) r[212 + i] = 0xFF;
                    for (int i = 0; i < 4; i++) r[212 + 0x93 + i] = 0xFF;
                    break;
                }
                if (!marked) return null;
                for (int i = 12; i + 2 < 64; i += 3)
                {
                    r[i] = q[i];
                    r[i + 1] = q[i + 1];
                    if (q[i] != 0) r[i + 2] = c.Settings[q[i]];
                }
                r[8] = 1;
                break;
            case 0x8E:
                c.Settings[0x2D] = q[8];
                r[8] = 1;
                break;
            case 0x82:
                {
                    int door = q[8];
                    if (door < 1 || door > c.Doors) break;
                    r[8] = (byte)door;
                    r[9] = (byte)c.DoorMode[door];
                    r[10] = (byte)c.DoorDelay[door];
                    break;
                }
            case 0x20:
                PutInt(r, 8, c.LastIndex);
                for (int d = 1; d <= c.Doors; d++) r[27 + d] = (byte)(c.DoorState(d) == "开" ? 1 : 0);
                break;
            case 0x32:
                r[16] = q[8];
                if (q[8] == 169)
                {
                    PutInt(r, 20, uptime);
                    PutInt(r, 24, (long)(DateTime.Now - c.LastComm).TotalSeconds);
                    PutInt(r, 28, c.Rx);
                    PutInt(r, 48, c.Rx + c.Tx);
                    PutInt(r, 56, c.LastIndex);
                }
                else if (q[8] == 170)
                {
                    PutInt(r, 20, c.Tx);
                    PutInt(r, 24, (long)(c.LastComm - Started).TotalSeconds * 50);
                    PutInt(r, 36, uptime);
                    r[44] = 127; r[45] = 0; r[46] = 1; r[47] = (byte)c.Number;
                }
                break;
            default:
                return null;
        }
        c.Tx++;
        c.LastComm = DateTime.Now;
        return r;
    }
}
