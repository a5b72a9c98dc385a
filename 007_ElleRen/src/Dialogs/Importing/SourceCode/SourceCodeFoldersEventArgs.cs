/*
 * Event data naming a language and the folders chosen for it; params lets callers pass folders one
 * by one, and the array is kept as passed in. SourceCodeFilesPicker adds each folder using the
 * language's file patterns.
 */
using System;
using ElleRen.Dialogs.Importing.Common;
using ElleRen.Core.Projecting.SourceCodeAnalysis;

namespace ElleRen.Dialogs.Importing.SourceCode
{
    public class SourceCodeFoldersEventArgs : EventArgs
    {
        private SourceCodeLanguage language;
        private String[] folders;

        public SourceCodeLanguage Language
        {
            get { return language; }
        }

        public String[] Folders
        {
            get { return folders; }
        }

        public SourceCodeFoldersEventArgs(SourceCodeLanguage language, params String[] folders)
        {
            this.language = language;
            this.folders = folders;
        }
    }
}
