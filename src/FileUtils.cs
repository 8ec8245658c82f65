/*
 * Static file helpers that build paths under Unity's streaming-assets and persistent-data folders
 * or under a settable web prefix, and read, write, copy, delete and list files on disk. The write
 * methods, and copies to a new destination, first create the target's parent folder through
 * CheckDirectory. The read, write, copy and delete methods catch any exception, log its message
 * through Debuger.LogError and return a fallback (false, an empty string, null or nothing) instead
 * of throwing, so callers must check the result rather than expect an exception.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 文件工具
/// </summary>
public class FileUtils
{
    //游戏服务器存储web资源相对路径
    public static string WebPath = string.Empty;


    #region Web Path

    /// <summary>
    /// 获取WEB路径
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string GetWebPath(string fileName)
    {
        // Plain concatenation with no separator added: WebPath "res/" and "a.png" give
        // "res/a.png", so WebPath must already end with any slash it needs.
        return WebPath + fileName;
    }
    #endregion

    #region File Path

    /// <summary>
    /// 获得文件只读目录
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string StreamingAssetsPath(string fileName, bool isWWW = false)
    {
        // Joins the streaming-assets folder and the file name with a forward slash.
        return UnityEngine.Application.streamingAssetsPath + "/" + fileName;
    }

    /// <summary>
    /// 获取文件可读写目录
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="isWWW">是否web访问</param>
    /// <returns></returns>
    public static string PersistentDataPath(string fileName, bool isWWW = false)
    {
        return string.Format("{0}{1}/{2}", isWWW ? "file://" : string.Empty, UnityEngine.Application.persistentDataPath, fileName);
    }

    #endregion

    #region File

    /// <summary>
    /// 写入文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool WriteFile(string path, string data)
    {
        try
        {
            // The parent folder must exist before StreamWriter opens the path, otherwise the open
            // throws and the method returns false.
            CheckDirectory(path);
            // A StreamWriter opened on a path replaces any existing file and writes with its
            // default UTF-8 encoding.
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(data);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            return true;
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
        // Reached only after an exception has been logged.
        return false;
    }
    /// <summary>
    /// 写入文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static bool WriteFile(string path, ref byte[] bytes)
    {
        try
        {
            CheckDirectory(path);
            // FileMode.Create truncates an existing file or creates a new one, so afterwards the
            // file holds exactly the given bytes.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            return true;
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
        return false;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string ReadFile(string path)
    {
        try
        {
            FileInfo fileInfo = new FileInfo(path);
            // A missing file is not logged: control falls through to the empty-string return, the
            // same result as a failed read, so callers can't tell the two apart.
            if (fileInfo.Exists)
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // The whole file is read into one buffer sized from FileInfo.Length, cast to
                    // int.
                    int length = (int)fileInfo.Length;
                    byte[] bytes = new byte[length];
                    fs.Read(bytes, 0, length);
                    // The bytes are decoded as UTF-8 whatever encoding the file was written in.
                    string content = System.Text.Encoding.UTF8.GetString(bytes);
                    fs.Close();
                    fs.Dispose();
                    return content;
                }
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
        return string.Empty;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="list"></param>
    public static void ReadFile(string path, ref List<string> list)
    {
        try
        {
            // Lines are appended to the caller's list without clearing it first; a missing file
            // leaves the list as it was, and on a read error the lines read so far stay in it.
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    string content = null;
                    // ReadLine strips the line terminators and returns null at end of file, which
                    // ends the loop.
                    while ((content = reader.ReadLine()) != null)
                    {
                        list.Add(content);
                    }
                    reader.Close();
                    reader.Dispose();
                }
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static byte[] ReadFileBytes(string path)
    {
        try
        {
            FileInfo fileInfo = new FileInfo(path);
            // A missing file or a failed read gives null, while an existing empty file gives a
            // zero-length array.
            if (fileInfo.Exists)
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    int length = (int)fileInfo.Length;
                    byte[] bytes = new byte[length];
                    fs.Read(bytes, 0, length);
                    fs.Close();
                    fs.Dispose();
                    return bytes;
                }
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
        return null;
    }

    /// <summary>
    /// 创建文件所在目录
    /// </summary>
    /// <param name="path"></param>
    public static void CheckDirectory(string path)
    {
        // Works on the directory part of a file path: "a/b/c.txt" makes sure "a/b" exists, and
        // CreateDirectory also creates any missing intermediate folders.
        path = Path.GetDirectoryName(path);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="sourcePath"></param>
    /// <param name="destPath"></param>
    public static bool CopyFile(string sourcePath, string destPath)
    {
        try
        {
            // A missing source is not an error here: nothing is copied and true is still returned.
            if (File.Exists(sourcePath))
            {
                if (File.Exists(destPath))
                {
                    // The overwrite flag lets the copy replace the existing destination, which
                    // would otherwise throw.
                    File.Copy(sourcePath, destPath, true);
                }
                else
                {
                    // A new destination may sit in a folder that doesn't exist yet, so the folder
                    // is created first.
                    CheckDirectory(destPath);
                    File.Copy(sourcePath, destPath);
                }
            }
            return true;
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
        return false;
    }

    /// <summary>
    /// 文件存在
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool Exists(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// 文件大小
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static int GetFileSize(string path)
    {
        // A missing file and an empty file both return 0, and the length is cast to int.
        if (File.Exists(path))
        {
            FileInfo Finfo = new FileInfo(path);
            return (int)Finfo.Length;
        }
        return 0;
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="path"></param>
    public static void DeleteFile(string path)
    {
        try
        {
            // Deleting a file that doesn't exist is a silent no-op, and the same holds for
            // DeleteDirectory.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
    }

    /// <summary>
    /// 删除目录
    /// </summary>
    /// <param name="path"></param>
    public static void DeleteDirectory(string path)
    {
        try
        {
            if (Directory.Exists(path))
            {
                // The recursive flag removes all contents; without it a non-empty folder would
                // throw.
                Directory.Delete(path, true);
            }
        }
        catch (System.Exception e)
        {
            Debuger.LogError(e.Message);
        }
    }


    /// <summary>
    /// 获取相应文件列表
    /// </summary>
    /// <param name="directory"></param>
    /// <param name="files">需要的后缀文件，包含:.png.ogg.opus.mp3,如果为null则所有文件</param>
    /// <param name="filters">过滤不需要的后缀文件</param>
    /// <returns></returns>
    public static List<FileInfo> GetFiles(DirectoryInfo directory, string files, string filters)
    {
        // Walks the tree depth-first with an explicit stack instead of recursion and visits every
        // subfolder, so results come in stack pop order rather than sorted order.
        List<FileInfo> result = new List<FileInfo>();
        Stack<DirectoryInfo> stack = new Stack<DirectoryInfo>();
        stack.Push(directory);
        while (stack.Count > 0)
        {
            directory = stack.Pop();
            DirectoryInfo[] directoryArray = directory.GetDirectories();
            foreach (DirectoryInfo d in directoryArray)
            {
                stack.Push(d);
            }
            FileInfo[] fileArray = directory.GetFiles();
            foreach (FileInfo f in fileArray)
            {
                // Extensions are matched by substring search in the lowercased extension list:
                // files ".png.ogg" accepts "A.PNG" because ".png" occurs in it, and a null or
                // empty files accepts every extension.
                if (string.IsNullOrEmpty(files) || files.IndexOf(f.Extension.ToLower()) >= 0)
                {
                    // A file is kept only if its extension does not occur in filters, so filters
                    // must not be null. An extensionless file has Extension "", and IndexOf("")
                    // returns 0, so such files are never returned. Entries named ".DS_Store" are
                    // always dropped.
                    if (filters.IndexOf(f.Extension.ToLower()) == -1 && f.Name != ".DS_Store")
                    {
						result.Add(f);
                    }
                }
            }
        }
        return result;
    }
    #endregion
}
