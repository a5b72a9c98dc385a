using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.CustomLists
{
    /// <summary>
    /// The connection strings kept in the user's profile (its ConnectionStrings file: a
    /// "connection-strings" element with one "connection-string" element a string, whose attributes
    /// are type, name and value).
    /// </summary>
    public class ConnectionStringManager
    {
        private static ConnectionStringManager instance;

        public static ConnectionStringManager Instance => instance ??= new ConnectionStringManager();

        public List<ConnectionString> ConnectionStrings { get; }

        private ConnectionStringManager()
        {
            string text = ApplicationProfile.Default.LoadTextFile(
                ApplicationProfile.Default.GetStandardFilePath(ApplicationProfileFileKind.ConnectionStrings, CommonDataMode.Default), false);
            ConnectionStrings = text == null ? new List<ConnectionString>() : XDocument.Parse(text).Root.Elements("connection-string")
                .Select(x => new ConnectionString(
                    Enum.TryParse(XmlUtils.GetValue(x.Attribute("type")), out ConnectionStringType type) ? type : ConnectionStringType.Unknown,
                    XmlUtils.GetValue(x.Attribute("name")), XmlUtils.GetValue(x.Attribute("value")), true))
                .ToList();
        }
    }
}
