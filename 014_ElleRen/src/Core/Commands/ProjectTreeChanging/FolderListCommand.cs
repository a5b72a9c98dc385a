using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ProjectTreeChanging
{
    /// <summary>
    /// Adds an item to one of a folder's lists (adding), or takes it out; undo does the opposite,
    /// putting a removed item back at its place.
    /// </summary>
    public abstract class FolderListCommand<T> : Command, IProjectTreeChangeCommand where T : class
    {
        private readonly bool adding;
        private readonly Func<Folder, List<T>> getList;
        private int index = -1;

        protected Folder Folder { get; }

        public T Item
        {
            get { return (T)Parameter; }
        }

        protected FolderListCommand(T item, Folder folder, bool adding, Func<Folder, List<T>> getList)
            : base(item)
        {
            Folder = folder;
            this.adding = adding;
            this.getList = getList;
        }

        private List<T> GetList(Folder folder)
        {
            return getList(folder);
        }

        /// <summary>Tells the item the folder that holds it (null once it is taken out).</summary>
        protected virtual void SetParent(T item, Folder folder)
        {
        }

        public override Command Execute()
        {
            if (!adding)
                index = GetList(Folder).IndexOf(Item);
            Redo();
            if (adding)
                ProcessCallback(Item);
            return this;
        }

        public override void Undo()
        {
            if (adding)
                Remove();
            else
                Add();
        }

        public override void Redo()
        {
            if (adding)
                Add();
            else
                Remove();
        }

        private void Add()
        {
            List<T> list = GetList(Folder);
            if (!list.Contains(Item))
                list.Insert(index >= 0 && index <= list.Count ? index : list.Count, Item);
            SetParent(Item, Folder);
        }

        private void Remove()
        {
            GetList(Folder).Remove(Item);
            SetParent(Item, null);
        }
    }
}
