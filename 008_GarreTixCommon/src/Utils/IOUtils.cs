/*
 * File-system helpers: file name checks and cleanup, access checks against Windows ACLs with a
 * write probe under Mono, recursive directory copies, whole-stream reads with an optional skipped
 * prefix, GZip string compression, and rebuilding a folder tree of Hierarchy nodes from a flat
 * list of file paths. The access checks collect the rules on a file or directory and pass them to
 * CheckAccess, which merges the allow and deny entries for the user or the user's groups. Mono
 * detection comes from Framework.IsRunningOnMono.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

namespace GarreTix.Common.Utils;

public static class IOUtils
{
    public static string GetCorrectFileName(string fileName)
    {
        // Null input yields an empty string instead of throwing.
        if (fileName == null)
            return "";

        // Each invalid file name character is deleted rather than replaced, e.g. a:b?.txt becomes
        // ab.txt on Windows.
        foreach (var c in Path.GetInvalidFileNameChars())
        {
            fileName = fileName.Replace(c.ToString(), "");
        }

        return fileName;
    }

    public static bool CheckDirectoryAccess(string path, FileSystemRights neededRights)
    {
        // Under Mono only a Write check is supported, done by actually creating and deleting a
        // file. Any other requested right returns false.
        if (Framework.IsRunningOnMono())
        {
            return neededRights == FileSystemRights.Write && CheckWriteRightInMono(path);
        }

#pragma warning disable CA1416 // Validate platform compatibility
        var currentUser = WindowsIdentity.GetCurrent();
#pragma warning restore CA1416 // Validate platform compatibility
        return CheckDirectoryAccess(currentUser, path, neededRights);
    }

    private static bool CheckWriteRightInMono(string path)
    {
        try
        {
            var name = "test" + Guid.NewGuid().ToString();
            while (File.Exists(name))
            {
            }
            // A uniquely named file is written into the target folder and removed again. Any
            // exception, such as missing permission or a missing folder, makes the probe return
            // false.
            var filename = Path.Combine(path, name);
            File.WriteAllText(filename, "test");
            File.Delete(filename);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static bool CheckDirectoryAccess(WindowsIdentity identity, string path, FileSystemRights neededRights)
    {
        try
        {
#pragma warning disable CA1416 // Validate platform compatibility
            // Includes both explicit and inherited rules, keyed by security identifier so they can
            // be compared with the identity's user and group SIDs. Any failure, such as a missing
            // path or an unreadable ACL, returns false.
            var accessRules = new DirectoryInfo(path).GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
#pragma warning restore CA1416 // Validate platform compatibility
            return CheckAccess(identity, accessRules, neededRights);
        }
        catch
        {
            return false;
        }
    }

    public static bool CheckFileAccess(string path, FileSystemRights neededRights)
    {
#pragma warning disable CA1416 // Validate platform compatibility
        var currentUser = WindowsIdentity.GetCurrent();
#pragma warning restore CA1416 // Validate platform compatibility
        return CheckFileAccess(currentUser, path, neededRights);
    }

    public static bool CheckFileAccess(WindowsIdentity identity, string path, FileSystemRights neededRights)
    {
        try
        {
#pragma warning disable CA1416 // Validate platform compatibility
            // This matches the directory check but reads the file's ACL; a missing file or any
            // error returns false.
            var accessRules = new FileInfo(path).GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
#pragma warning restore CA1416 // Validate platform compatibility
            return CheckAccess(identity, accessRules, neededRights);
        }
        catch
        {
            return false;
        }
    }

    public static bool CheckAccess(WindowsIdentity identity, AuthorizationRuleCollection rules, FileSystemRights neededRights)
    {
        // Only rules whose identity is the user's SID or one of the user's group SIDs count.
        var relevantRules = rules.Cast<AuthorizationRule>().Where(rule => identity.User!.Equals(rule.IdentityReference) || identity.Groups!.Contains(rule.IdentityReference));

        // Rights from all matching rules are OR-ed into separate allow and deny masks.
        FileSystemRights denied = 0;
        FileSystemRights allowed = 0;
        foreach (FileSystemAccessRule rule in relevantRules)
        {
            if (rule.AccessControlType.Equals(AccessControlType.Allow))
                allowed |= rule.FileSystemRights;
            else if (rule.AccessControlType.Equals(AccessControlType.Deny))
                denied |= rule.FileSystemRights;
        }

        // deny beats allow
        allowed &= ~denied;
        // All needed bits must remain after denied bits are cleared. For example, allowed Read |
        // Write with denied Write leaves Read, so a request for Write fails while one for Read
        // succeeds.
        return (allowed & neededRights) == neededRights;
    }

    public static bool IsCorrectFileName(string? text)
    {
        if (text == null)
            return false;
        // Only characters are checked; empty text passes since it contains no invalid character.
        return !Path.GetInvalidFileNameChars().Any(x => text.Contains(x));
    }

    public static bool IsCorrectFilePath(string? text)
    {
        if (text == null)
            return false;

        // Checks the last path segment for invalid name characters and also requires an absolute
        // local path.
        return IsCorrectFileName(Path.GetFileName(text)) && IsPathValidRootedLocal(text);
    }

    public static bool IsPathValidRootedLocal(string pathString)
    {
        Uri? pathUri;
        // A relative path fails TryCreate with UriKind.Absolute. A UNC path naming a remote server
        // yields a file URI whose host is not loopback.
        return Uri.TryCreate(pathString, UriKind.Absolute, out pathUri)
            && pathUri != null && pathUri.IsLoopback;
    }

    public static void EnsureFolderFor(this string filename)
    {
        string? folder = Path.GetDirectoryName(filename);
        // CreateDirectory builds every missing folder along the path, not just the last one.
        if (!Directory.Exists(folder))
            Directory.CreateDirectory(folder!);
    }

    public static void CopyDirectoryRecursively(string sourceDirectory, string destDirectory, bool overwrite)
    {
        // The destination is created even when the source does not exist; in that case nothing
        // else happens.
        if (!Directory.Exists(destDirectory))
            Directory.CreateDirectory(destDirectory);

        // Get the files in the source directory and copy to the destination directory
        if (Directory.Exists(sourceDirectory))
        {
            foreach (string file in Directory.GetFiles(sourceDirectory))
            {
                var name = Path.GetFileName(file);
                var destFile = Path.Combine(destDirectory, name);
                // Without overwrite, existing destination files are skipped instead of letting
                // File.Copy throw.
                if (overwrite || !File.Exists(destFile))
                    File.Copy(file, destFile, overwrite);
            }

            // Recursively copy subdirectories
            foreach (string subDir in Directory.GetDirectories(sourceDirectory))
            {
                var name = Path.GetFileName(subDir);
                var destSubDir = Path.Combine(destDirectory, name);
                CopyDirectoryRecursively(subDir, destSubDir, overwrite);
            }
        }
    }

    public static void CopyDirectoryRecursively(string sourceDirectory, string destDirectory)
    {
        CopyDirectoryRecursively(sourceDirectory, destDirectory, true);
    }    
    
    public static void CopyDirectoryRecursively(string sourceDirectory, string destDirectory, int level)
    {
        CopyDirectoryRecursively(sourceDirectory, destDirectory, level, true);
    }

    public static void CopyDirectoryRecursively(string sourceDirectory, string destDirectory, int level, bool overwrite)
    {
        if (!Directory.Exists(destDirectory))
            Directory.CreateDirectory(destDirectory);

        // Level counts the folder layers whose files are copied. Level 0 only creates the
        // destination; 1 copies the top files and creates each immediate subfolder empty; 2 also
        // fills those subfolders. A negative level never reaches 0, so the copy is unlimited.
        // Unlike the other overload, a missing source throws.
        if (level == 0)
            return;

        // Get the files in the source directory and copy to the destination directory
        foreach (string file in Directory.GetFiles(sourceDirectory))
        {
            var name = Path.GetFileName(file);
            var destFile = Path.Combine(destDirectory, name);
            if (overwrite || !File.Exists(destFile))
                File.Copy(file, destFile, overwrite);
        }

        // Recursively copy subdirectories
        foreach (string subDir in Directory.GetDirectories(sourceDirectory))
        {
            var name = Path.GetFileName(subDir);
            var destSubDir = Path.Combine(destDirectory, name);
            CopyDirectoryRecursively(subDir, destSubDir, level - 1, overwrite);
        }
    }

    public static bool IsFileLocked(string fileName)
    {
        try
        {
            // A missing file counts as not locked.
            if (File.Exists(fileName))
            {
                // Opening for read/write while sharing read/write fails only if another handle
                // holds a conflicting lock, and the stream is closed at once. Any exception,
                // including lack of permission, is reported as locked.
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                }
                return false;
            }
            return false;
        }
        catch
        {
            return true; // el archivo esta bloqueado
        }
    }

    public static byte[] ReadAllBytes(Stream input)
    {
        // Reads 16 KB chunks until Read returns 0 and collects them in memory. The stream is read
        // from its current position, not rewound.
        var buffer = new byte[16384];
        using (var ms = new MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }

    public static async Task<byte[]> ReadAllBytesAsync(Stream input)
    {
        var buffer = new byte[16384];

        using (var ms = new MemoryStream())
        {
            int read;
            // This is the same chunked loop as ReadAllBytes, awaited, and no cancellation token is
            // passed.
            while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                await ms.WriteAsync(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }

    public static async Task<byte[]> ReadAllBytesAsync(string filename, int offset)
    {
        // The file stream is owned here and disposed only after the awaited read finishes.
        using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
        {
            return await ReadAllBytesAsync(stream, offset);
        }
    }

    public static async Task<byte[]> ReadAllBytesAsync(Stream input, int offset)
    {
        var buffer = new byte[16384];

        using (var ms = new MemoryStream())
        {
            int readOffset = offset;
            int read;
            while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                // The offset is skipped only in the first chunk, then reset to 0. For example,
                // offset 4 with a first read of 16384 bytes copies 16380 bytes starting at index
                // 4. The offset must not exceed the bytes returned by that first read, or
                // WriteAsync throws.
                await ms.WriteAsync(buffer, readOffset, read - readOffset);
                readOffset = 0;
            }
            return ms.ToArray();
        }
    }

    public static byte[] ReadAllBytes(string filename, int offset)
    {
        using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
        {
            return ReadAllBytes(stream, offset);
        }
    }
    public static byte[] ReadAllBytes(Stream input, int offset)
    {
        var buffer = new byte[16384];
        using (var ms = new MemoryStream())
        {
            int readOffset = offset;
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                // This is the synchronous twin of the offset reader: only the first chunk is
                // shifted by offset.
                ms.Write(buffer, readOffset, read - readOffset);
                readOffset = 0;
            }
            return ms.ToArray();
        }
    }

    public static string StreamToString(Stream stream)
    {
        // Rewinds first, so the stream must be seekable. The reader honours a byte order mark and
        // leaves the stream open for the caller (leaveOpen is true; bufferSize -1 picks the
        // default).
        stream.Position = 0;
        using var sr = new StreamReader(stream, Encoding.UTF8, true, -1, true);
        return sr.ReadToEnd();
    }

    public static void RenameFile(string targetFileName, string nameWithoutExtension)
    {
        // Keeps the folder and extension, e.g. docs\old.txt with new is moved to docs\new.txt.
        // File.Move throws if that name already exists.
        File.Move(targetFileName, Path.Combine(Path.GetDirectoryName(targetFileName)!, nameWithoutExtension + Path.GetExtension(targetFileName)));
    }

    public static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[8192];
        int bytesRead;
        // Copies from the current position to the end; neither stream is rewound.
        while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, bytesRead);
        }
    }

    public static string GetFreeFileName(string fileName)
    {
        if (!File.Exists(fileName))
            return fileName;

        int number = 1;
        var directory = Path.GetDirectoryName(fileName);
        var nameWithoutExt = Path.GetFileNameWithoutExtension(fileName);
        var extension = Path.GetExtension(fileName);
        // Appends _1, _2 and so on before the extension until a free name is found. For example,
        // report.pdf becomes report_1.pdf, or report_2.pdf if that exists too.
        var newFullFileName = Path.Combine(directory!, nameWithoutExt + '_' + number + extension);
        while (File.Exists(newFullFileName))
        {
            number++;
            newFullFileName = Path.Combine(directory!, nameWithoutExt + '_' + number + extension);
        }
        return newFullFileName;
    }

    public static string[] GetFiles(string directory, SearchOption searchOption, params string[] extensions)
    {
        var files = new List<string>();

        foreach (string ext in extensions)
        {
            // Each entry is a search pattern such as *.txt, and results are concatenated per
            // pattern, so a file matching two patterns appears twice.
            files.AddRange(Directory.GetFiles(directory, ext, searchOption));
        }

        return files.ToArray();
    }

    public static Hierarchy<string> RestoreFileHierarchy(string[] files, string localRoot)
    {
        // The root node has no value and stands for localRoot. A dictionary keyed by full folder
        // path gives each folder exactly one node.
        var root = new Hierarchy<string>();
        var directories = new Dictionary<string, Hierarchy<string>>();

        foreach (var file in files)
        {
            var directory = Path.GetDirectoryName(file);
            var directoryHier = GetDirectory(directories, root, localRoot, directory!);
            // Files become leaf nodes under their folder node, in input order.
            directoryHier.Add(new Hierarchy<string>(file));
        }

        return root;
    }

    private static Hierarchy<string> GetDirectory(Dictionary<string, Hierarchy<string>> directories, Hierarchy<string> root, string localRootDirectory, string directory)
    {
        if (directories.ContainsKey(directory))
        {
            return directories[directory];
        }

        // Path comparison is exact and case-sensitive, so localRoot must be spelled the same way
        // as the files' folders. A match maps to the root node itself.
        if (Equals(directory, localRootDirectory))
            return root;

        var newDirectory = new Hierarchy<string>(directory);
        var parentDirectory = Path.GetDirectoryName(directory);
        // Walks up recursively until a parent equals localRoot or no parent remains. For example,
        // with root C:\r, the folder C:\r\a\b first creates C:\r\a under the root, then b under a.
        // Folders outside localRoot build a chain from their drive root, which hangs under the
        // tree root.
        if (parentDirectory != null && !Equals(parentDirectory, localRootDirectory))
        {
            var parentDirHier = GetDirectory(directories, root, localRootDirectory, parentDirectory);
            parentDirHier.Add(newDirectory);
        }
        else
            root.Add(newDirectory);

        // Cached after linking, so later files in the same folder reuse this node.
        directories.Add(directory, newDirectory);
        return newDirectory;
    }

    public static Stream GetStringStream(string s)
    {
        // The writer is not disposed, so the MemoryStream stays open. UTF-8 here writes a byte
        // order mark first. The caller owns the returned stream, which is rewound to 0.
        var ms = new MemoryStream();
        var sw = new StreamWriter(ms, Encoding.UTF8);
        sw.Write(s);
        sw.Flush();
        ms.Position = 0;
        return ms;
    }

    public static void CopyTo(Stream src, Stream dest)
    {
        byte[] bytes = new byte[4096];

        int cnt;

        // Copies until Read returns 0, and does not flush or close dest.
        while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
        {
            dest.Write(bytes, 0, cnt);
        }
    }

    public static byte[] Zip(string str)
    {
        using var msi = new MemoryStream(UTF8Encoding.UTF8.GetBytes(str));
        using var mso = new MemoryStream();
        // The GZip stream must be disposed before ToArray so the compressed trailer is written
        // into mso.
        using (var gs = new GZipStream(mso, CompressionMode.Compress))
        {
            CopyTo(msi, gs);
        }
        return mso.ToArray();
    }

    public static string Unzip(byte[] bytes)
    {
        using var msi = new MemoryStream(bytes);
        using var mso = new MemoryStream();
        using (var gs = new GZipStream(msi, CompressionMode.Decompress))
        {
            CopyTo(gs, mso);
        }

        // Decompresses fully before decoding, so the input must be a complete GZip stream of UTF-8
        // text, such as Zip produces.
        return UTF8Encoding.UTF8.GetString(mso.ToArray());
    }
}
