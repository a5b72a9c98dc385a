/*
 * Remembers client sizes of resizable dialogs and keeps them in an XML file. Entries are keyed by
 * the dialog's LocalizedFormName or, when that is blank, its type's full name. Sizes are stored at
 * 96 DPI: CommitSize divides by the form's DPI scale and GetDialogSize multiplies by it. The
 * shared Default instance is loaded from DialogSizesFileName on first access, and Reset drops it
 * so the next access reads the file again. CommitSize changes only memory until Save writes the
 * file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Controls.Base.IO
{
    public class DialogSizeManager
    {
        #region Static members
        private static DialogSizeManager _default = null;

        public static string DialogSizesFileName { get; set; }

        public static DialogSizeManager Default
        {
            get
            {
                if (_default == null)
                {
                    _default = Load(DialogSizesFileName);
                }

                return _default;
            }
        }
        #endregion

        #region Fields

        private Dictionary<string, Size> sizes = new Dictionary<string, Size>();

        #endregion

        #region Constructors
        public DialogSizeManager()
        {
        }
        #endregion

        #region Methods

        public Size GetDialogSize(DialogForm form)
        {
            var k = form.LocalizedFormName;

            if (string.IsNullOrWhiteSpace(k))
            {
                k = form.GetType().FullName;
            }

            if (sizes.ContainsKey(k))
            {
                // At 144 DPI the scale is 1.5, so a stored 400x300 comes back as 600x450. With no
                // stored entry, the current client size is returned unchanged.
                float scale = form.DeviceDpi / 96f;
                return Size.Round(sizes[k].Scale(scale));
            }
            else
            {
                return form.ClientSize;
            }
        }

        public void CommitSize(DialogForm form)
        {
            var k = form.LocalizedFormName;

            if (string.IsNullOrWhiteSpace(k))
            {
                k = form.GetType().FullName;
            }

            float scale = form.DeviceDpi / 96f;
            // This is the inverse of GetDialogSize: a 600x450 client area at 144 DPI is stored as
            // 400x300.
            Size committedSize = Size.Round(form.ClientSize.Scale(1 / scale));

            if (sizes.ContainsKey(k))
            {
                sizes[k] = committedSize;
            }
            else
            {
                sizes.Add(k, committedSize);
            }
        }

        public void Save()
        {
            Save(DialogSizesFileName);
        }

        private void Save(string fileName)
        {
            // The XML is written to a side file first, so an exception while writing leaves the
            // existing file untouched.
            string tempFileName = fileName + ".saving";

            using (XmlTextWriter xw = new XmlTextWriter(tempFileName, Encoding.UTF8))
            {
                xw.Formatting = Formatting.Indented;

                xw.WriteStartElement("dialog-sizes");

                foreach (var item in sizes)
                {
                    xw.WriteStartElement("dialog");

                    xw.WriteAttributeString("name", item.Key);
                    xw.WriteAttributeString("size", XmlUtils.SizeToString(item.Value));

                    xw.WriteEndElement();
                }

                xw.WriteEndElement();

                xw.Flush();

            }

            // File.Move fails when the target exists, so the old file is deleted first.
            File.Delete(fileName);
            File.Move(tempFileName, fileName);
        }

        /// <summary>
        /// Any failure, such as unreadable XML, a wrong root element or a duplicate name that makes
        /// Add throw, returns the manager with whatever entries were added before it.
        /// </summary>
        private static DialogSizeManager Load(string fileName)
        {
            DialogSizeManager dialogSizeManager = new DialogSizeManager();

            try
            {
                if (!File.Exists(fileName))
                {
                    return dialogSizeManager;
                }

                var xel = XDocument.Load(fileName).Element("dialog-sizes");
                if (xel == null)
                {
                    throw new Exception("Incorrect file format.");
                }

                foreach (var el in xel.Elements("dialog"))
                {
                    string name = XmlUtils.GetValue(el.Attribute("name"));
                    Size size = Size.Round(XmlUtils.SizeFromString(XmlUtils.GetValue(el.Attribute("size"))));

                    dialogSizeManager.sizes.Add(name, size);
                }

                return dialogSizeManager;
            }
            catch
            {
                return dialogSizeManager;
            }
        }

        public static void Reset()
        {
            _default = null;
        }

        #endregion
    }
}
