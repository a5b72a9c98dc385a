using System;


namespace ElleRen.Core.DiagramRendering.Grips
{
    /// <summary>
    /// Контроллер формы
    /// </summary>
    public partial class ItemGrip
    {
        private GripType type = GripType.None;
        /// <summary>
        /// Тип контроллера формы элемента
        /// </summary>
        public GripType Type
        {
            get { return type; }
            private set { type = value; }
        }

        /// <summary>
        /// -1 stays for grips built without a point index, so new ItemGrip(GripType.Move) equals
        /// MoveGrip.
        /// </summary>
        private int pointIndex = -1;
        /// <summary>
        /// Индекс контроллера точки
        /// </summary>
        public int PointIndex
        {
            get { return pointIndex; }
            private set { pointIndex = value; }
        }

        private bool isSelectable = false;
        /// <summary>
        /// The shared grips below are single instances, so setting this on one of them changes it
        /// for every caller.
        /// </summary>
        public bool IsSelectable
        {
            get { return isSelectable; }
            set { isSelectable = value; }
        }


        /// <summary>
        /// Each shared grip keeps pointIndex -1.
        /// </summary>
        private static readonly ItemGrip moveGrip = new ItemGrip(GripType.Move);
        public static ItemGrip MoveGrip
        {
            get { return ItemGrip.moveGrip; }
        }

        private static readonly ItemGrip newPointGrip = new ItemGrip(GripType.NewPoint);
        public static ItemGrip NewPointGrip
        {
            get { return ItemGrip.newPointGrip; }
        }

        private static readonly ItemGrip topSizeGrip = new ItemGrip(GripType.TopSize);
        public static ItemGrip TopSizeGrip
        {
            get { return ItemGrip.topSizeGrip; }
        }
        private static readonly ItemGrip startPointMoveGrip = new ItemGrip(GripType.StartPointMove);
        public static ItemGrip StartPointMoveGrip
        {
            get { return ItemGrip.startPointMoveGrip; }
        }
        private static readonly ItemGrip endPointMoveGrip = new ItemGrip(GripType.EndPointMove);
        public static ItemGrip EndPointMoveGrip
        {
            get { return ItemGrip.endPointMoveGrip; }
        }

        private static readonly ItemGrip moveAreaGrip = new ItemGrip(GripType.MoveArea);
        /// <summary>The grip of an area that moves the element it belongs to.</summary>
        public static ItemGrip MoveArea
        {
            get { return ItemGrip.moveAreaGrip; }
        }

        private static readonly ItemGrip noneGrip = new ItemGrip(GripType.None);
        public static ItemGrip NoneGrip
        {
            get { return ItemGrip.noneGrip; }
        }

        /// <summary>What the grip stands for, where its type alone does not say (a sub-resource field, a linked diagram, a drop area's text).</summary>
        public object Tag { get; set; }

        /// <summary>The grip is taken before the others under the pointer (a button drawn over the element).</summary>
        public bool HasHighPriority { get; set; }

        /// <summary>True for the grips that move their whole element.</summary>
        public static bool IsMovingGrip(GripType type)
        {
            return type == GripType.Move || type == GripType.MoveArea || type == GripType.MoveGrip || type == GripType.LineMoveGrip;
        }

        public ItemGrip(GripType type)
        {
            this.type = type;
        }

        /// <summary>
        /// pointIndex is stored as given. Two grips of one type are equal only when their indexes
        /// match.
        /// </summary>
        public ItemGrip(GripType type, int pointIndex)
        {
            this.type = type;
            this.pointIndex = pointIndex;
        }

        public ItemGrip(GripType type, bool isSelectable)
        {
            this.type = type;
            this.isSelectable = isSelectable;
        }

        public ItemGrip(GripType type, int pointIndex, bool isSelectable)
        {
            this.type = type;
            this.pointIndex = pointIndex;
            this.isSelectable = isSelectable;
        }

        /// <summary>
        /// Сравнение ручек
        /// </summary>
        /// <returns>эквивалентная ли ручка</returns>
        public static bool operator ==(ItemGrip a, ItemGrip b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.type == b.type && a.pointIndex == b.pointIndex;
        }

        public static bool operator !=(ItemGrip a, ItemGrip b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // A null or non-grip argument gives false. IsSelectable takes no part in equality.
            if (!(obj is ItemGrip))
                return false;

            return this == (ItemGrip)obj;
        }

        public override int GetHashCode()
        {
            int hash = 0;

            // Equal grips share type and pointIndex, so they always get equal sums. Different
            // grips can also collide, which only slows lookups.
            hash += pointIndex.GetHashCode();
            hash += type.GetHashCode();

            return hash;
        }
    }
}
