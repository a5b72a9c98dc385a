using System;
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.CommonInterfaces;
using GarreTix.Common.Enumerations;

namespace ElleRen.Core.Projecting
{
    using Icons = ElleRen.Resources.Properties.Resources;

    /// <summary>
    /// One value of a use case's fixed lists (design scope, goal level, state, priority): found by
    /// its name, listed in its sort order, shown with its icon.
    /// </summary>
    [Serializable]
    public abstract class UseCaseEnumerationItem<T> : ITypedEnumerationItem, IIconEnumeration where T : UseCaseEnumerationItem<T>
    {
        private static readonly ItemList items = new ItemList();

        [NonSerialized]
        private readonly Func<Image> icon;

        protected UseCaseEnumerationItem(string name, int sortIndex, Func<Image> icon)
        {
            Name = name;
            SortIndex = sortIndex;
            this.icon = icon;
            items.AddNewType((T)this);
        }

        public string Name { get; }
        public string Text => Name;
        public int SortIndex { get; }
        public Image Icon => icon?.Invoke();

        ITypedEnumeration ITypedEnumerationItem.Enumeration => items;

        protected static IEnumerable<T> Items => items.GetItems();

        /// <summary>
        /// The value of that name; null for none or an unknown name.
        /// </summary>
        protected static T GetByItemName(string name) => items.ParseNullableByName(name);

        public override string ToString() => Name;

        private class ItemList : TypedEnumeration<T>
        {
            public override T GetDefaultItem() => null;
        }
    }

    /// <summary>
    /// How much of the world a use case describes, from a whole organization seen as a black box
    /// down to one component.
    /// </summary>
    [Serializable]
    public class DesignScope : UseCaseEnumerationItem<DesignScope>
    {
        public static readonly DesignScope OrganizationBlackBox = new DesignScope("OrganizationBlackBox", 0, () => Icons.OrganizationBlackBox);
        public static readonly DesignScope OrganizationWhiteBox = new DesignScope("OrganizationWhiteBox", 1, () => Icons.OrganizationWhiteBox);
        public static readonly DesignScope SystemBlackBox = new DesignScope("SystemBlackBox", 2, () => Icons.SystemBlackBox);
        public static readonly DesignScope SystemWhiteBox = new DesignScope("SystemWhiteBox", 3, () => Icons.SystemWhiteBox);
        public static readonly DesignScope Component = new DesignScope("Component", 4, () => Icons.UseCaseComponent);

        private DesignScope(string name, int sortIndex, Func<Image> icon) : base(name, sortIndex, icon) { }

        public static IEnumerable<DesignScope> DesignScopes => Items;

        public static DesignScope GetDesignScopeByName(string name) => GetByItemName(name);
    }

    /// <summary>
    /// How high the goal of a use case lies, from a very high summary (cloud) down to too low
    /// (shell).
    /// </summary>
    [Serializable]
    public class GoalLevel : UseCaseEnumerationItem<GoalLevel>
    {
        public static readonly GoalLevel VeryHighSummary = new GoalLevel("VeryHighSummary", 0, () => Icons.CloudLevel);
        public static readonly GoalLevel Summary = new GoalLevel("Summary", 1, () => Icons.FlyingKiteLevel);
        public static readonly GoalLevel UserGoal = new GoalLevel("UserGoal", 2, () => Icons.WavesLevel);
        public static readonly GoalLevel Subfunction = new GoalLevel("Subfunction", 3, () => Icons.FishLevel);
        public static readonly GoalLevel TooLow = new GoalLevel("TooLow", 4, () => Icons.ShellLevel);

        private GoalLevel(string name, int sortIndex, Func<Image> icon) : base(name, sortIndex, icon) { }

        public static IEnumerable<GoalLevel> GoalLevels => Items;

        public static GoalLevel GetGoalLevelByName(string name) => GetByItemName(name);
    }

    /// <summary>
    /// How far the writing of a use case has come.
    /// </summary>
    [Serializable]
    public class UseCaseState : UseCaseEnumerationItem<UseCaseState>
    {
        public static readonly UseCaseState Draft = new UseCaseState("Draft", 0, () => Icons.UseCaseDraft);
        public static readonly UseCaseState Review = new UseCaseState("Review", 1, () => Icons.UseCaseReview);
        public static readonly UseCaseState Final = new UseCaseState("Final", 2, () => Icons.UseCaseFinal);
        public static readonly UseCaseState Cancelled = new UseCaseState("Cancelled", 3, () => Icons.UseCaseCancelled);

        private UseCaseState(string name, int sortIndex, Func<Image> icon) : base(name, sortIndex, icon) { }

        public static IEnumerable<UseCaseState> States => Items;

        public static UseCaseState GetByName(string name) => GetByItemName(name);
    }

    /// <summary>
    /// The priority of a use case, saved by its value; the same five steps as a task's priority.
    /// </summary>
    [Serializable]
    public class Priority : UseCaseEnumerationItem<Priority>
    {
        public static readonly Priority Lowest = new Priority("Lowest", 1);
        public static readonly Priority Low = new Priority("Low", 2);
        public static readonly Priority Normal = new Priority("Normal", 3);
        public static readonly Priority High = new Priority("High", 4);
        public static readonly Priority Highest = new Priority("Highest", 5);

        private Priority(string name, int value) : base(name, value, null)
        {
            Value = value;
        }

        public int Value { get; }

        public static IEnumerable<Priority> Priorities => Items;

        /// <summary>
        /// The priority of that value; null for none (the files write -1 or nothing then).
        /// </summary>
        public static Priority GetPriorityByValue(int value)
        {
            foreach (Priority priority in Items)
                if (priority.Value == value) return priority;
            return null;
        }
    }
}
