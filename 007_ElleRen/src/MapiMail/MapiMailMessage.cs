using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace ElleRen.MapiMail
{
    /// <summary>
    /// A new message of the system mail client with files attached, shown for the user to address
    /// and send: through Simple MAPI's send dialog on Windows, through xdg-email elsewhere.
    /// </summary>
    public class MapiMailMessage
    {
        private const int MapiLogonUi = 0x1;
        private const int MapiDialog = 0x8;

        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// The full paths of the attached files.
        /// </summary>
        public List<string> Files { get; } = new List<string>();

        public MapiMailMessage(string subject, string body)
        {
            Subject = subject;
            Body = body;
        }

        /// <summary>
        /// Opens the mail client's message window; returns once it has been handed the message.
        /// </summary>
        public void ShowDialog()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SendWithMapi();
            else
                SendWithXdgEmail();
        }

        private void SendWithXdgEmail()
        {
            var arguments = new List<string> { "--utf8", "--subject", Subject ?? "", "--body", Body ?? "" };
            foreach (string file in Files)
            {
                arguments.Add("--attach");
                arguments.Add(file);
            }
            Process.Start(new ProcessStartInfo("xdg-email", string.Join(" ", arguments.Select(Quote))) { UseShellExecute = false });
        }

        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        private void SendWithMapi()
        {
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            IntPtr files = Files.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(size * Files.Count);
            try
            {
                for (int i = 0; i < Files.Count; i++)
                {
                    var file = new MapiFileDesc { Position = -1, Path = Files[i], Name = System.IO.Path.GetFileName(Files[i]) };
                    Marshal.StructureToPtr(file, new IntPtr(files.ToInt64() + i * size), false);
                }
                var message = new MapiMessage { Subject = Subject, NoteText = Body, FileCount = Files.Count, Files = files };
                MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiLogonUi | MapiDialog, 0);
            }
            finally
            {
                if (files != IntPtr.Zero)
                {
                    for (int i = 0; i < Files.Count; i++)
                        Marshal.DestroyStructure(new IntPtr(files.ToInt64() + i * size), typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(files);
                }
            }
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationId;
            public int Flags;
            public IntPtr Originator;
            public int RecipientCount;
            public IntPtr Recipients;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string Path;
            public string Name;
            public IntPtr FileType;
        }
    }
}
