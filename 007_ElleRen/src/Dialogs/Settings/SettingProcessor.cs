/*
 * Pairs a setting name with untyped getter and setter delegates over the application settings
 * object, so callers can read and write any setting as an object. Create wraps typed delegates and
 * runs incoming values through Convert before calling the typed setter.
 */
using System;
using ElleRen.Core;
using ElleRen.Core.Utils;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Collections;
using ElleRen.Controls;
using GarreTix.Controls.FieldList;
using LibGit2Sharp;
using ElleRen.Core.Exporting;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.RibbonDefinition;
using ElleRen.Dialogs.Settings.UserActions;
using ElleRen.ClassicMenu;
using GarreTix.Ribbon.ClassicMenu;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using System.Drawing.Printing;
using GarreTix.Common.Gui.Utils;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Core.CustomDiagramming;
using ComboBox = GarreTix.Controls.FieldList.ComboBox;
using Color = System.Drawing.Color;
using EnumerationItem = GarreTix.Controls.FieldList.EnumerationItem;

namespace ElleRen.Dialogs.Settings
{
    using Settings = ElleRen.Properties.Settings;

    public class SettingProcessor
    {
        public string Name { get; private set; }
        public Func<Settings, object> GetValue { get; private set; }
        public Action<Settings, object> SetValue { get; private set; }

        public SettingProcessor(string name, Func<Settings, object> getValueFunc, Action<Settings,object> setValueFunc)
        {
            Name = name;
            GetValue = getValueFunc;
            SetValue = setValueFunc;
        }

        /// <summary>
        /// The getter boxes the T result, and the setter converts every incoming value with
        /// Convert&lt;T&gt; first.
        /// </summary>
        public static SettingProcessor Create<T>(string name, Func<Settings, T> getValueFunc, Action<Settings, T> setValueFunc)
        {
            return new SettingProcessor(name, (x) => getValueFunc(x), (x, v) => setValueFunc(x, Convert<T>(v)));
        }

        private static T Convert<T>(object v)
        {
	        // default(T) serves only as a type probe. For value types it is a boxed zero of T, so
	        // the is int tests below hold exactly when T is int. For reference types it is null,
	        // so they all fail.
	        T ddlValueType = default(T);
	        // Enumeration items are unwrapped to their Value, as text when T is string.
	        if (v is EnumerationItem ei && !(v is T))
	        {
		        if(typeof(T) == typeof(string))
                    return (T)(object)((ei.Value)?.ToString());
		        return (T)(object)ei.Value;
	        }
	        // Decimals are converted to integral targets with Math.Round, which rounds halves to
	        // even: 2.5 becomes 2 and 3.5 becomes 4.
	        if (v is decimal && ddlValueType is int)
		        return (T)(object)(int)Math.Round((decimal)v);
	        if (v is decimal && ddlValueType is float)
		        return (T)(object)(float)(float)(decimal)v;
	        if (v is decimal && ddlValueType is long)
		        return (T)(object)(long)Math.Round((decimal)v);
	        if (v is decimal && ddlValueType is double)
		        return (T)(object)(double)(double)(decimal)v;

	        // Any other value must already be a T. A mismatch, such as a boxed int for a long,
	        // throws InvalidCastException.
	        return (T) v;
        }
    }

}
