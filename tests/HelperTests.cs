/*
 * Checks three helpers: PlayerPrefsX round trips for each value kind and their defaults, JFileMgr
 * file and folder calls with mixed separators, and the commands the start program answers. TempDir
 * gives every call its own new folder under the temp path, so files from other tests cannot
 * collide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HelperTests
{
    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "match3-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void PlayerPrefsXStoresAndReadsBackEachKind()
    {
        Application.persistentDataPath = TempDir();
        PlayerPrefsX.SetBool("b", true);
        PlayerPrefsX.SetInt("i", -7);
        PlayerPrefsX.SetLong("l", 1L << 40);
        PlayerPrefsX.SetFloat("f", 1.5f);
        PlayerPrefsX.SetVector3("v", new Vector3(1f, 2f, 3f));
        PlayerPrefsX.SetBoolArray("ba", true, false);
        PlayerPrefsX.SetIntArray("ia", 1, 2, 3);
        PlayerPrefsX.SetFloatArray("fa", 0.5f, 2f);
        PlayerPrefsX.SetStringArray("sa", "a", "b c");
        // Stored with '|' as separator, so it is read back with the same separator.
        PlayerPrefsX.SetStringArray("sp", '|', "x", "y");

        Assert.True(PlayerPrefsX.GetBool("b"));
        Assert.Equal(-7, PlayerPrefsX.GetInt("i"));
        Assert.Equal(1L << 40, PlayerPrefsX.GetLong("l"));
        Assert.Equal(1.5f, PlayerPrefsX.GetFloat("f"));
        Assert.Equal(new Vector3(1f, 2f, 3f), PlayerPrefsX.GetVector3("v"));
        Assert.Equal(new bool[] { true, false }, PlayerPrefsX.GetBoolArray("ba"));
        Assert.Equal(new int[] { 1, 2, 3 }, PlayerPrefsX.GetIntArray("ia"));
        Assert.Equal(new float[] { 0.5f, 2f }, PlayerPrefsX.GetFloatArray("fa"));
        Assert.Equal(new string[] { "a", "b c" }, PlayerPrefsX.GetStringArray("sa"));
        Assert.Equal(new string[] { "x", "y" }, PlayerPrefsX.GetStringArray("sp", '|'));

        // 없는 키는 기본값
        Assert.Equal(9, PlayerPrefsX.GetInt("none", 9));
        Assert.True(PlayerPrefsX.GetBool("none", true));
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("none"));
        // A default of 4 with length 2 gives {4, 4}.
        Assert.Equal(new int[] { 4, 4 }, PlayerPrefsX.GetIntArray("none", 4, 2));
        Assert.Empty(PlayerPrefsX.GetStringArray("none"));

        // 빈 배열은 저장하지 않는다
        Assert.False(PlayerPrefsX.SetIntArray("empty"));
        Assert.False(PlayerPrefs.HasKey("empty"));
    }

    [Fact]
    public void JFileMgrHandlesFilesAndFoldersWithEitherSeparator()
    {
        string root = TempDir();
        // Created with backslashes and checked with forward slashes, so both separators must name
        // the same folder.
        string dir = root + "\\a\\b";
        JFileMgr.Directory_Create(dir);
        Assert.True(JFileMgr.Directory_Exist(root + "/a/b"));

        string file = dir + "\\f.txt";
        JFileMgr.File_Create_String(file, "안녕 hello");
        Assert.True(JFileMgr.File_Exist(root + "/a/b/f.txt"));
        Assert.Equal("안녕 hello", JFileMgr.File_Read_String(file));

        // Overwrites the text; bytes 65 and 66 read back as AB.
        JFileMgr.File_Create(file, new byte[] { 65, 66 });
        Assert.Equal("AB", JFileMgr.File_Read_String(root + "/a/b/f.txt"));

        // The target mixes both separators in one path.
        JFileMgr.File_Move(file, root + "/a\\g.txt");
        Assert.False(JFileMgr.File_Exist(file));
        Assert.Equal("AB", JFileMgr.File_Read_String(root + "\\a\\g.txt"));

        JFileMgr.File_Delete(root + "\\a\\g.txt");
        Assert.False(JFileMgr.File_Exist(root + "/a/g.txt"));
    }

    [Fact]
    public void DataInstanceLoadsTheDataAsset()
    {
        Assert.IsType<Data>(Data.Instance);
    }

    [Fact]
    public void StartAnswersClickWaitAndQuit()
    {
        Play.Start();
        float t = Time.time;

        // A click on a button that does not exist still answers true, moves no time and leaves the
        // main screen on.
        Assert.True(Program.Command("click NoSuchButton"));
        Assert.Equal(t, Time.time);
        Assert.Equal(GAMESTATE.Main, GameManager.Instance.m_CrruntUI.m_GameState);

        Assert.True(Program.Command("wait 2"));
        // wait advances Time.time by the given seconds, compared to three decimal places.
        Assert.Equal(t + 2f, Time.time, 3);

        Assert.False(Program.Command("quit"));

        NetWorkManager.instance.GameQuit();
        Assert.True(EngineLoop.QuitRequested);
        // Once a quit is requested, a further wait answers false.
        Assert.False(Program.Command("wait 1"));
        Assert.Null(EngineLoop.LastException);
    }
}
