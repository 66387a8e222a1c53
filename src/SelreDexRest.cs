using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

using UnityEngine;

/// <summary>
/// 게임 서버 REST 클라이언트: 요청을 줄 세워 한 프레임에 하나씩, 보낸 순서대로 처리한다.
/// </summary>
public class SelreDexRest : MonoBehaviour
{
    public static SelreDexRest Instance;

    public delegate void DaeriResponse(int id, string json);
    /// <summary> 응답 (요청 id, 응답 본문) </summary>
    public event DaeriResponse OnDaeriResponse;

    /// <summary> 서버 주소 (설정값), 뒤에 메소드 이름이 붙는다 </summary>
    public string m_ServerUrl;

    class Request
    {
        public int id;
        public string method;
        public string json;
    }

    static HttpClient m_Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) };
    Queue<Request> m_Requests = new Queue<Request>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary> 아직 보내지 않은 요청 수 </summary>
    public int PendingCount { get { return m_Requests.Count; } }

    public void post(int id, string method, string json)
    {
        Request req = new Request();
        req.id = id;
        req.method = method;
        req.json = json;
        m_Requests.Enqueue(req);
    }

    void Update()
    {
        if (m_Requests.Count == 0)
            return;

        Request req = m_Requests.Dequeue();
        string body;
        try
        {
            HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Post, m_ServerUrl + req.method);
            msg.Content = new StringContent(req.json, Encoding.UTF8, "application/json");
            using (HttpResponseMessage res = m_Client.Send(msg))
            {
                res.EnsureSuccessStatusCode();
                using (StreamReader reader = new StreamReader(res.Content.ReadAsStream()))
                {
                    body = reader.ReadToEnd();
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("SelreDexRest " + req.method + " failed: " + e.Message);
            return;
        }

        if (OnDaeriResponse != null)
            OnDaeriResponse(req.id, body);
    }
}
