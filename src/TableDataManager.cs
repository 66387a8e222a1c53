/*
 * Loads CSV tables from Resources/Table into typed row lists or raw string rows, and keeps
 * localized strings by id. Each Load_ method reads one table through ReadTable, which drops the
 * header and blank lines and splits each line with SplitLine's quote-aware parser. GetLocalizeText
 * indexes a text's per-language array with the currentLanguage chosen by LocalTextSetting.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GateWayTable
{
    public int stage;
    public int needstar;
    public int theme;
}

public class GoldBoxTable
{
    public int stage;
    public int gold;
}

public class AchivementTable
{
    public int type;
    public int value;
}

public class ShopTable
{
    /// <summary> ProductKind 값 </summary>
    public int id;
    public int price;
    public int gold;
}

/// <summary>
/// Resources/Table 의 CSV 테이블과 현지화 문자열
/// </summary>
public class TableDataManager
{
    /// <summary>
    /// The enum's order is the index into each m_LocalText array, matching the column order row[1],
    /// row[2] in Load_LocalizingTable.
    /// </summary>
    public enum Language
    {
        Korean,
        English,
    }

    public Language currentLanguage;

    /// <summary> id -> 언어별 문자열 (Language 순서) </summary>
    public Dictionary<int, string[]> m_LocalText = new Dictionary<int, string[]>();

    public List<GateWayTable> m_GateWay = new List<GateWayTable>();
    public List<GoldBoxTable> m_GoldBoxStage = new List<GoldBoxTable>();
    public List<AchivementTable> m_achivement = new List<AchivementTable>();
    public List<ShopTable> m_Shop = new List<ShopTable>();

    // 읽는 코드가 없는 테이블은 읽은 행 그대로 둔다
    public List<string[]> m_DailyReward = new List<string[]>();
    public List<string[]> m_FoodTruck = new List<string[]>();
    public List<string[]> m_MissionGold = new List<string[]>();
    public List<string[]> m_BuyGold = new List<string[]>();
    public List<string[]> m_Cp = new List<string[]>();
    public List<string[]> m_FreeCoinReward = new List<string[]>();
    public List<string[]> m_PackageItem = new List<string[]>();

    public void LocalTextSetting(Language language)
    {
        currentLanguage = language;
        // Also persists the choice, encrypted, under "CurrenLanguage" as the enum's int value.
        SecurityPlayerPrefs.SetInt("CurrenLanguage", (int)language);
    }

    public string GetLocalizeText(int id)
    {
        // An id absent from the table throws KeyNotFoundException, so Load_LocalizingTable must
        // run first.
        return m_LocalText[id][(int)currentLanguage];
    }

    public void Load_LocalizingTable()
    {
        m_LocalText = new Dictionary<int, string[]>();
        foreach (string[] row in ReadTable("Localizing"))
        {
            // A repeated id keeps the later row; rows with fewer than three columns throw.
            m_LocalText[int.Parse(row[0])] = new string[] { row[1], row[2] };
        }
    }

    public void Load_GateWay()
    {
        // Each load replaces the list, so calling it again does not duplicate rows.
        m_GateWay = new List<GateWayTable>();
        foreach (string[] row in ReadTable("GateWay"))
        {
            GateWayTable t = new GateWayTable();
            // int.Parse throws on an empty or non-numeric cell, and the exception leaves this list
            // partly filled.
            t.stage = int.Parse(row[0]);
            t.needstar = int.Parse(row[1]);
            t.theme = int.Parse(row[2]);
            m_GateWay.Add(t);
        }
    }

    public void Load_GoldBox()
    {
        m_GoldBoxStage = new List<GoldBoxTable>();
        foreach (string[] row in ReadTable("GoldBox"))
        {
            GoldBoxTable t = new GoldBoxTable();
            t.stage = int.Parse(row[0]);
            t.gold = int.Parse(row[1]);
            m_GoldBoxStage.Add(t);
        }
    }

    public void Load_Achivement()
    {
        m_achivement = new List<AchivementTable>();
        foreach (string[] row in ReadTable("Achivement"))
        {
            AchivementTable t = new AchivementTable();
            t.type = int.Parse(row[0]);
            t.value = int.Parse(row[1]);
            m_achivement.Add(t);
        }
    }

    public void Load_Shop()
    {
        m_Shop = new List<ShopTable>();
        foreach (string[] row in ReadTable("Shop"))
        {
            ShopTable t = new ShopTable();
            t.id = int.Parse(row[0]);
            t.price = int.Parse(row[1]);
            t.gold = int.Parse(row[2]);
            m_Shop.Add(t);
        }
    }

    public void Load_DailyReward()
    {
        m_DailyReward = ReadTable("DailyReward");
    }

    public void Load_FoodTruck()
    {
        m_FoodTruck = ReadTable("FoodTruck");
    }

    public void Load_MissionGold()
    {
        m_MissionGold = ReadTable("MissionGold");
    }

    public void Load_BuyGold()
    {
        m_BuyGold = ReadTable("BuyGold");
    }

    public void Load_Cp()
    {
        m_Cp = ReadTable("Cp");
    }

    public void Load_FreeCoinReward()
    {
        m_FreeCoinReward = ReadTable("FreeCoinReward");
    }

    public void Load_PackageItem()
    {
        m_PackageItem = ReadTable("PackageItem");
    }

    /// <summary> Resources/Table/{name}.csv 의 행들 (첫 줄 머리글 제외) </summary>
    List<string[]> ReadTable(string name)
    {
        // A missing table gives null here, and asset.text then throws NullReferenceException.
        TextAsset asset = Resources.Load<TextAsset>("Table/" + name);
        List<string[]> rows = new List<string[]>();
        string[] lines = asset.text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            // Trimming '\r' lets CRLF files parse like LF ones.
            string line = lines[i].TrimEnd('\r');
            // Blank lines, including the one after a final newline, are skipped.
            if (line.Length == 0)
                continue;
            rows.Add(SplitLine(line));
        }
        return rows;
    }

    /// <summary> CSV 한 줄을 값으로 나눈다. 따옴표 안의 쉼표는 값의 일부, "" 는 따옴표 하나. </summary>
    static string[] SplitLine(string line)
    {
        List<string> values = new List<string>();
        StringBuilder sb = new StringBuilder();
        // 직전 토큰: Comma 는 값의 시작, Quote 는 따옴표 안, Value 는 따옴표 밖의 값
        TokenType token = TokenType.Comma;
        // Example: a,"b,c","""" gives a, then b,c because that comma sits inside quotes, then a
        // single " because the doubled quote collapses and the last quote closes the value.
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (token == TokenType.Quote)
            {
                if (c != '"')
                {
                    sb.Append(c);
                }
                else if (i + 1 < line.Length && line[i + 1] == '"')
                {
                    sb.Append('"');
                    i++;
                }
                else
                {
                    // A lone quote closes the quoted part; later characters before the comma are
                    // appended as plain text, so "x"y gives xy.
                    token = TokenType.Value;
                }
            }
            else if (c == ',')
            {
                // Adjacent commas give an empty string value.
                values.Add(sb.ToString());
                sb.Length = 0;
                token = TokenType.Comma;
            }
            else if (c == '"' && token == TokenType.Comma)
            {
                token = TokenType.Quote;
            }
            else
            {
                sb.Append(c);
                token = TokenType.Value;
            }
        }
        // The last value is always added, so a trailing comma yields a final empty string.
        values.Add(sb.ToString());
        return values.ToArray();
    }
}
