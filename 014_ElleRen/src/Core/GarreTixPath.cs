using System.IO;

namespace ElleRen.Core
{
    /// <summary>
    /// The place of a file or folder that the program reads or writes: a path on this computer, in
    /// the team server's repository, in SharePoint, embedded in a project or at a web address. The
    /// kind tells which storage handles it; Path is that storage's own path ("/" separated for all
    /// but local ones).
    /// </summary>
    public sealed class GarreTixPath
    {
        public PathKind Kind { get; }

        public string Path { get; }

        /// <summary>
        /// The whole path in its storage: a file path on this computer, a repository path on the server.
        /// </summary>
        public string FullName => Path;

        /// <summary>The file or folder name: the last part of the path.</summary>
        public string Name => Path.TrimEnd('/', '\\').Substring(Path.TrimEnd('/', '\\').LastIndexOfAny(new[] { '/', '\\' }) + 1);

        /// <summary>The path with one kind of separator ("/") and no trailing one, for comparing two paths.</summary>
        public string NormalizedPath => Path.Replace('\\', '/').TrimEnd('/');

        /// <summary>
        /// The server or site that holds a path of the server repository or SharePoint; null for
        /// the other kinds.
        /// </summary>
        public string Server { get; }

        public GarreTixPath(PathKind kind, string path) : this(kind, path, null)
        {
        }

        /// <summary>A path of the kind; with fullPath, a path on this computer is made absolute.</summary>
        public GarreTixPath(PathKind kind, string path, bool fullPath)
            : this(kind, fullPath && kind == PathKind.LocalComputer && !string.IsNullOrEmpty(path) ? System.IO.Path.GetFullPath(path) : path, null)
        {
        }

        public GarreTixPath(PathKind kind, string path, string server)
        {
            Kind = kind;
            Path = path ?? "";
            Server = server;
        }

        private char Separator => Kind == PathKind.LocalComputer ? System.IO.Path.DirectorySeparatorChar : '/';

        /// <summary>
        /// A path as the user writes it: a web address, or else a path on this computer.
        /// </summary>
        public static GarreTixPath Parse(string text)
        {
            if (text == null)
                return null;
            if (text.StartsWith("https://", System.StringComparison.OrdinalIgnoreCase))
                return new GarreTixPath(PathKind.Https, text);
            if (text.StartsWith("http://", System.StringComparison.OrdinalIgnoreCase))
                return new GarreTixPath(PathKind.Http, text);
            return new GarreTixPath(PathKind.LocalComputer, text);
        }

        /// <summary>Whether the path stands on its own: a web address, or a path on this computer that starts at a root.</summary>
        public static bool IsPathRooted(GarreTixPath path)
        {
            return path != null && (path.Kind != PathKind.LocalComputer || System.IO.Path.IsPathRooted(path.Path));
        }

        public static GarreTixPath Combine(GarreTixPath path, string name)
        {
            if (path.Kind == PathKind.LocalComputer)
                return new GarreTixPath(path.Kind, System.IO.Path.Combine(path.Path, name), path.Server);
            return new GarreTixPath(path.Kind, path.Path.TrimEnd('/') + "/" + name.TrimStart('/'), path.Server);
        }

        /// <summary>
        /// The folder that holds the path; null when it has none.
        /// </summary>
        public static GarreTixPath GetDirectory(GarreTixPath path)
        {
            string directory = GetDirectoryName(path);
            return directory == null ? null : new GarreTixPath(path.Kind, directory, path.Server);
        }

        public static string GetDirectoryName(GarreTixPath path)
        {
            if (path.Kind == PathKind.LocalComputer)
                return System.IO.Path.GetDirectoryName(path.Path);
            int index = path.Path.TrimEnd('/').LastIndexOf('/');
            return index < 0 ? null : path.Path.Substring(0, index);
        }

        public static string GetFileName(GarreTixPath path)
        {
            string text = path.Path.TrimEnd(path.Separator);
            return text.Substring(text.LastIndexOf(path.Separator) + 1);
        }

        public override bool Equals(object obj)
        {
            return obj is GarreTixPath other && other.Kind == Kind && other.Path == Path && other.Server == Server;
        }

        public override int GetHashCode()
        {
            return ((int)Kind * 397) ^ Path.GetHashCode();
        }

        public static bool operator ==(GarreTixPath a, GarreTixPath b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(GarreTixPath a, GarreTixPath b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
