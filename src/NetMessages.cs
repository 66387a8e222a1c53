using System.Collections.Generic;

// 서버 메시지 (NetWorkManager 가 JSON 으로 주고받는 필드)

public class MailList
{
    public string userId;
    public int listCount;
    public int page;
}

public class Del_Mail
{
    public string mailId;
}

public class Send_MailList
{
    public string senderName;
    public string reciverId;
    public string message;
    /// <summary> Item_info 의 JSON </summary>
    public string item;
}

public class Item_info
{
    public int type;
    public int grade;
    public int value;
}

public class CurrenTime
{
    /// <summary> DateTime 달력 시작부터의 밀리초 </summary>
    public long currentTime;
}

public class Req_DevPayLoad
{
    public string userId;
    public int itemId;
    public int price;
}

public class Ack_DevPayLoad
{
    public string developerPayLoad;
}

/// <summary> 결제 영수증 </summary>
public class Req_Receipte
{
    public string Payload;
}

/// <summary> 영수증의 Payload: 구매 JSON </summary>
public class Req_Payload
{
    public string json;
}

public class Ack_Payload
{
    public class Result
    {
        public string product_id;
    }
    public Result result;
}

public class Req_Coupon
{
    public string coupon;
    public string userId;
}

public class Ack_Coupon
{
    /// <summary> 0 성공, 1 없는 코드, 2 기간 만료, 3 사용 횟수 초과 </summary>
    public int detail;
    /// <summary> 지급 골드 </summary>
    public string item;
}

public class Req_DataBackup
{
    public string uid;
    public string data;
}

public class Ack_DataBackup
{
    public bool success;
}

public class Req_DataRestore
{
    public string uid;
}

public class Ack_DataRestore
{
    public bool success;
    /// <summary> 백업된 데이터 (암호화, base64) </summary>
    public string detail;
}

public class Rev_mail
{
    public string mailId;
    /// <summary> 골드 수량 </summary>
    public string item;
}

public class Rev_mailList
{
    public List<Rev_mail> result;
}

public class Rev_sendMail
{
}

public class Rev_delMail
{
}
