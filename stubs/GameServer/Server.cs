// Stand-in for the game's REST server: answers the game's POSTs on http://localhost:PORT/METHOD,
// state kept in memory while it runs, coupons from coupons.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server : IDisposable
    {
        class Mail
        {
            public string mailId;
            public string userId;
            public string gold;
        }

        class Coupon
        {
            public string code;
            public int gold;
            public DateTime expire;
            public int uses;
        }

        HttpListener m_Listener = new HttpListener();
        Thread m_Thread;
        object m_Lock = new object();
        List<Mail> m_Mails = new List<Mail>();
        int m_MailCount;
        HashSet<string> m_Payloads = new HashSet<string>();
        Dictionary<string, string> m_Backups = new Dictionary<string, string>();
        List<Coupon> m_Coupons;
        bool m_ClockSet;
        DateTime m_Clock;

        /// <summary> The server's clock: the local time, unless a test sets it. </summary>
        public DateTime Now
        {
            get { lock (m_Lock) { return m_ClockSet ? m_Clock : DateTime.Now; } }
            set { lock (m_Lock) { m_Clock = value; m_ClockSet = true; } }
        }

        /// <summary> Listens on http://localhost:port/ until Dispose. </summary>
        public static Server Start(int port)
        {
            Server server = new Server();
            string path = Path.Combine(AppContext.BaseDirectory, "coupons.json");
            server.m_Coupons = JsonConvert.DeserializeObject<List<Coupon>>(File.ReadAllText(path));
            server.m_Listener.Prefixes.Add("http://localhost:" + port + "/");
            server.m_Listener.Start();
            server.m_Thread = new Thread(server.Loop);
            server.m_Thread.IsBackground = true;
            server.m_Thread.Start();
            return server;
        }

        public void Dispose()
        {
            m_Listener.Close();
            m_Thread.Join();
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                string answer;
                try
                {
                    answer = Handle(ctx.Request.Url.AbsolutePath.Trim('/'), body);
                    ctx.Response.StatusCode = answer == null ? 404 : 200;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    answer = null;
                    ctx.Response.StatusCode = 500;
                }
                if (answer != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                ctx.Response.Close();
            }
        }

        /// <summary> Answers one request: method is the route, body its JSON; null for an unknown route. </summary>
        public string Handle(string method, string body)
        {
            lock (m_Lock)
            {
                JObject req = JObject.Parse(body);
                JObject ans = new JObject();
                switch (method)
                {
                    case "getMailList":
                        {
                            List<Mail> box = m_Mails.FindAll(m => m.userId == (string)req["userId"]);
                            int count = (int)req["listCount"];
                            JArray list = new JArray();
                            for (int i = ((int)req["page"] - 1) * count; i >= 0 && i < box.Count && list.Count < count; i++)
                            {
                                JObject mail = new JObject();
                                mail["mailId"] = box[i].mailId;
                                mail["item"] = box[i].gold;
                                list.Add(mail);
                            }
                            ans["result"] = list;
                        }
                        break;
                    case "deleteMail":
                        ans["success"] = m_Mails.RemoveAll(m => m.mailId == (string)req["mailId"]) > 0;
                        break;
                    case "sendMail":
                        {
                            // item is Item_info's JSON; the mail keeps its value, the gold
                            Mail mail = new Mail();
                            mail.mailId = (++m_MailCount).ToString();
                            mail.userId = (string)req["reciverId"];
                            mail.gold = JObject.Parse((string)req["item"])["value"].ToString();
                            m_Mails.Add(mail);
                            ans["success"] = true;
                        }
                        break;
                    case "getCurrentTime":
                        ans["currentTime"] = Now.Ticks / 10000;
                        break;
                    case "getGooglePayLoad":
                        {
                            string payload = Guid.NewGuid().ToString("N");
                            m_Payloads.Add(payload);
                            ans["developerPayLoad"] = payload;
                        }
                        break;
                    case "verifyGooglePayLoad":
                        {
                            // only a payload issued here, once
                            JToken purchase = req["purchaseData"];
                            if (!m_Payloads.Remove((string)purchase["developerPayload"]))
                                return "";
                            JObject result = new JObject();
                            result["product_id"] = purchase["productId"];
                            ans["result"] = result;
                        }
                        break;
                    case "confirmCoupon":
                        {
                            Coupon coupon = m_Coupons.Find(c => c.code == (string)req["coupon"]);
                            if (coupon == null)
                                ans["detail"] = 1;
                            else if (Now.Date > coupon.expire)
                                ans["detail"] = 2;
                            else if (coupon.uses <= 0)
                                ans["detail"] = 3;
                            else
                            {
                                coupon.uses--;
                                ans["detail"] = 0;
                                ans["item"] = coupon.gold.ToString();
                            }
                        }
                        break;
                    case "userDataBackup":
                        m_Backups[(string)req["uid"]] = (string)req["data"];
                        ans["success"] = true;
                        break;
                    case "userDataRestore":
                        {
                            string data;
                            ans["success"] = m_Backups.TryGetValue((string)req["uid"], out data);
                            if (data != null)
                                ans["detail"] = data;
                        }
                        break;
                    default:
                        return null;
                }
                return ans.ToString(Formatting.None);
            }
        }
    }
}
