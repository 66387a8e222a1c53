/*
 * Thin static wrappers over System.IO for file and directory operations. Each method first turns
 * backslashes into forward slashes, then calls the matching File or Directory method. Exceptions
 * raised by System.IO are not caught and pass to the caller.
 */
using UnityEngine;
using System.IO;
using System.Text;

public static class JFileMgr
{

    public static bool File_Exist( string r_path )
    {
        r_path = r_path.Replace('\\', '/');

        return File.Exists(r_path);
    }

    public static void File_Create( string r_path , byte[] data )
    {
        r_path = r_path.Replace('\\', '/');

        // FileMode.Create replaces an existing file's contents or creates a new file.
        FileStream fs = new FileStream(r_path, FileMode.Create, FileAccess.ReadWrite);

        fs.Write(data, 0, data.Length);

        fs.Flush();
        fs.Close();
        fs.Dispose();
    }

    public static void File_Create_String( string r_path, string data )
    {
        r_path = r_path.Replace('\\', '/');

        // Text is written and read as UTF-8, so File_Create_String and File_Read_String
        // round-trip.
        File.WriteAllText(r_path, data, Encoding.UTF8);
    }

    public static string File_Read_String( string r_path )
    {
        r_path = r_path.Replace('\\', '/');

        return File.ReadAllText(r_path, Encoding.UTF8);
    }

    public static void File_Delete( string r_path )
    {
        r_path = r_path.Replace('\\', '/');

        File.Delete(r_path);
    }

    public static void File_Move( string form_path, string to_path )
    {
        form_path = form_path.Replace('\\', '/');
        to_path = to_path.Replace('\\', '/');

        File.Move(form_path, to_path);
    }

    public static bool Directory_Exist( string r_path )
    {
        r_path = r_path.Replace('\\', '/');

        return Directory.Exists(r_path);
    }

    public static void Directory_Create( string r_path )
    {
        r_path = r_path.Replace('\\', '/');

        // CreateDirectory also creates any missing parent folders and does nothing if the folder
        // already exists.
        Directory.CreateDirectory(r_path);
    }

}
