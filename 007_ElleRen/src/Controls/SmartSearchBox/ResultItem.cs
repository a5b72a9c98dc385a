using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Svg;

namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    ///     Represents an item in a <see cref="ResultGroup" />.
    /// </summary>
    public class ResultItem
    {
        /// <summary>
        ///     Gets or sets the name of this <see cref="ResultItem" />.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the description of this <see cref="ResultItem" />.
        /// </summary>
        public string Description { get; set; }

        private Type diagramType;

        /// <summary>
        ///     Gets or sets the type of the diagram to render here.
        /// </summary>
        public Type DiagramType
        {
            get { return diagramType; }
            set { diagramType = value; }
        }

        private Type diagramSubType;

        /// <summary>
        ///     Gets or sets the sub type of the diagram to render here.
        /// </summary>
        public Type DiagramSubType
        {
            get { return diagramSubType; }
            set { diagramSubType = value; }
        }

        private Rectangle bounds;

        /// <summary>
        ///     Gets or sets the bounds of the result item.
        /// </summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        private AnyImage icon;

        /// <summary>
        ///     Gets or sets the icon.
        /// </summary>
        public AnyImage Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        private ResultItemAction action;

        /// <summary>
        ///     Gets or sets the action.
        /// </summary>
        public ResultItemAction Action
        {
            get { return action; }
            set { action = value; }
        }

        private List<string> tags = new List<string>();

        /// <summary>
        ///     Gets the tags.
        /// </summary>
        public List<string> Tags
        {
            get { return tags; }
            set { tags = value; }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultItem" /> class.
        /// </summary>
        /// <param name="name">The name to use for the item.</param>
        /// <param name="diagramType">Type of the diagram to create.</param>
        public ResultItem(string name, Type diagramType)
        {
            Name = name;
            this.diagramType = diagramType;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultItem" /> class.
        /// </summary>
        /// <param name="name">The name to use for the item.</param>
        /// <param name="diagramType">Type of the diagram to create.</param>
        /// <param name="icon">The icon.</param>
        public ResultItem(string name, Type diagramType, AnyImage icon)
            : this(name, diagramType)
        {
            this.icon = icon;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="diagramType">Type of the diagram.</param>
        /// <param name="diagramSubType">Type of the diagram sub.</param>
        /// <param name="icon">The icon.</param>
        public ResultItem(string name, Type diagramType, Type diagramSubType, AnyImage icon)
            : this(name, diagramType, icon)
        {
            this.diagramSubType = diagramSubType;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultItem" /> class.
        /// </summary>
        /// <param name="resultItem">The result item.</param>
        public ResultItem(ResultItem resultItem)
        {
            // Tags and Action are not copied, so the copy starts with an empty tag list and a null
            // action.
            bounds = resultItem.bounds;
            diagramSubType = resultItem.diagramSubType;
            diagramType = resultItem.diagramType;
            icon = resultItem.icon;
            Name = resultItem.Name;
        }
        /// <summary>
        ///     Determines whether the tags contains specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///     <c>true</c> if the tags contains[the specified text]; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsTag(string text)
        {
            // Matching is a case-insensitive substring test on trimmed text; for example, "Seq"
            // matches the tag " sequence ". A null argument throws, and an empty or
            // whitespace-only search matches any item that has at least one tag.
            var searchText = text.Trim().ToLower();

            foreach (var tag in tags)
            {
                // A null entry in the tag list would throw here.
                if (tag.ToLower().Trim().Contains(searchText)) return true;
            }

            return false;
        }
    }
}
