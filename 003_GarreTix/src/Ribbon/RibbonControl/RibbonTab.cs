namespace GarreTix.Ribbon.RibbonControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    // Klasa reprezentujaca pojedyncza zakladke Ribbona (na przyklad: TaskBar, Center, Design)
    public class RibbonTab
    {
        // Wlasciciel
        private RibbonBarBody owner = null;

        // Nazwa
        private string name = null;

        // Naglowek
        private RibbonTabHeader header = null;

        // Grupy
        public List<RibbonGroup> Groups
        {
            get { return this.groups; }
            set { this.groups = value; }
        }
        private List<RibbonGroup> groups = new List<RibbonGroup>();

        // Oznaczenie, czy zakladka jest niewazna
        private bool invalidated = true;

        // Typ
        private RibbonTabType type;

        // Rodzic (grupa kontekstowa)
        private RibbonContextTabGroup contextGroup = null;

        // Wlasciciel
        // Kiedy zmieniany jest wlasciciel, ustawiany jest wlasciciel strony-dziecka, jesli takowa istnieje
        public RibbonBarBody Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
                if (this.page != null)
                {
                    // The page is owned by the RibbonBar, not by the body.
                    this.page.Owner = this.RibbonBar;
                }
            }
        }

        // Zawierajacy Ribbon
        public RibbonBar RibbonBar
        {
            get { return this.owner == null ? null : this.owner.Owner; }
        }

        // Oznacza, czy zakladka obejmuje cala dostepna szerokosc tworzac "zakladke tytulowa" (tabTitle) na gorze
        public RibbonTabType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        // Rodzic
        public RibbonContextTabGroup ContextGroup
        {
            get { return this.contextGroup; }
            set { this.contextGroup = value; }
        }

        // Nazwa
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        // Nazwa zlokalizowana
        public string LocalizationName { get; set; }

        // Naglowek
        public RibbonTabHeader Header
        {
            get { return this.header; }
            set { this.header = value; }
        }

        // Dodatkowe informacje
        public object Tag { get; set; }

        // Menu otwierane z naglowka zakladki
        public GarreTix.Controls.BetterToolbars.Menu.BetterContextMenu Menu { get; set; }

        // Etykieta
        public string Caption { get; set; }

        // Informacja czy zakladka zawiera zakladke strony
        public bool IsPageTab
        {
            get { return this.page != null; }
        }

        // Zakladka strony
        public RibbonPage Page
        {
            get { return this.page; }
            private set { this.page = value; }
        }
        private RibbonPage page = null;

        // Pelny prostokat zakladki
        public Rectangle BodyBounds
        {
            get { return this.bodyBounds; }
            set { this.bodyBounds = value; }
        }
        Rectangle bodyBounds;

        // Oznacza, czy zakladka ma byc widoczna (czy zakladka kontekstowa jest widoczna)
        public bool Visible
        {
            // A tab in a context group is visible only when both the group and the tab are
            // visible.
            get { return this.ContextGroup != null ? this.ContextGroup.Visible && this.visible : this.visible; }
            set { this.visible = value; }
        }
        bool visible = true;

        // Konstruktor bez strony-dziecka
        public RibbonTab(string localizationName) : this(localizationName, null)
        {
        }

        // Konstruktor parametryczny
        public RibbonTab(string localizationName, RibbonPage page)
        {
            // Ustawienie stringow
            this.LocalizationName = localizationName;
            this.Caption = localizationName;

            // Ustawienie strony-dziecka
            this.page = page;
            if (this.page != null)
            {
                // The owner is not set yet in the constructor, so the page owner stays null until
                // Owner is assigned.
                this.page.Owner = this.RibbonBar;
            }

            // Utwórz naglówek
            this.header = new RibbonTabHeader(this);
        }

        // Dodaje grupe do karty
        public void AddGroup(RibbonGroup group)
        {
            group.Owner = this;
            this.groups.Add(group);

            // Uniewaznij ustawienia
            this.invalidated = true;

            // Dodaj przyciski do tablicy akceleratorów klawiszowych
            if (this.RibbonBar != null)
            {
                foreach (var item in group.Items)
                {
                    this.RibbonBar.RegisterShortcutKeys(item);
                }
            }
        }

        // Usuwa grupe
        public void RemoveGroup(RibbonGroup group)
        {
            group.Owner = null;
            this.groups.Remove(group);

            // Uniewaznij ustawienia
            this.invalidated = true;

            // Usuwa przyciski z tablicy akceleratorów klawiszowych
            if (this.RibbonBar != null)
            {
                foreach (var item in group.Items)
                {
                    this.RibbonBar.UnregisterShortcutKeys(item);
                }
            }
        }

        // Rysuje zakladke (ciala)
        public void DrawBody(PaintEventArgs e, PaintContext context)
        {
            // Gdy Ribbon jest nieznany, zakoncz
            if (this.RibbonBar == null)
            {
                return;
            }

            if (this.invalidated)
            {
                this.CalculateLayout(e.Graphics, context);
            }

            // Rysowanie grup
            foreach (var group in this.groups)
            {
                // Groups with no items are drawn only while collapsed.
                if (group.Items.Count > 0 || group.IsCollapsed)
                {
                    group.Draw(e, context);
                }
            }
        }

        // Calculates settings of tab
        public void CalculateLayout(Graphics g, PaintContext context)
        {
            // The flag is cleared before the RibbonBar check, so a call without a ribbon still
            // marks the layout as current.
            this.invalidated = false;

            // Jesli Ribbon nie jest znany, zakoncz
            if (this.RibbonBar == null)
            {
                return;
            }

            // Karta tworzaca RibbonTitleBar
            if (this.type == RibbonTabType.TitleBar)
            {
                //wszystkie grupy to male ikony
                this.groups.AsParallel().ForAll(x => { x.Style = RibbonGroupDisplayStyle.SmallIcons; });

                // Obliczenie wspólrzednej Y w zakladce tytulowej
                int y = (this.bodyBounds.Height - this.RibbonBar.SmallIconSize.Height) / 2;

                // Obliczenie grup
                this.CalculateGroups(g, context, new Point(0, y));

                // Zmiana szerokosci ciala
                if (this.groups.Any())
                {
                    // The body takes only the first group's width.
                    this.owner.Width = this.groups.First().Bounds.Width;
                }
            }
            else // Standardowa karta
            {

                // Przechowuje indeksy stron galerii
                var galleryPages = this.groups.SelectMany(x => x.Items).OfType<RibbonGallery>().ToDictionary(x => x, y => y.CurrentPage);

                //wszystkie grupy to normalne grupy
                this.groups.AsParallel().ForAll(x => { x.Style = RibbonGroupDisplayStyle.Full; });

                //wszystkie galerie to standardowa szerokosc
                this.groups.SelectMany(x => x.Items).AsParallel().OfType<RibbonGallery>().ForAll(x => { x.GalleryItemsCount = 10; });

                //posortuj grupy od najmniej do najbardzej wa¿nych
                var orderedGroups = this.groups.OrderByDescending(x => x.CollapsePriority);

                // Each pass lays the groups out again and then shrinks by exactly one step, until
                // the content is narrower than the body or AdjustSizes finds nothing left to
                // shrink. A content width equal to the body width still counts as not fitting.
                int desiredWidth = 0;
                do
                {
                    // Zmiana grup, dopóki nie zmieszcz¹ siê w pasku
                    desiredWidth = this.CalculateGroups(g, context, new Point(this.bodyBounds.X + 4, this.bodyBounds.Y + 4));
                } while (desiredWidth >= this.BodyBounds.Width && this.AdjustSizes(orderedGroups));

                // Powiêksza szerokoœæ 
                this.ResizeGalleries(g, context, desiredWidth);
                // Odtworzenie stron galerii
                galleryPages.ToList().ForEach(x => x.Key.CurrentPage = x.Value);
            }
        }

        private void ResizeGalleries(Graphics g, PaintContext context, int contentWidth)
        {
            var galleries = this.groups.SelectMany(x => x.Items).OfType<RibbonGallery>().ToList();

            if (galleries.Count > 0)
            {
                var minWidth = galleries.Select(x => x.ItemWidth).Min();

                // Growing is tried only when the spare width exceeds the narrowest gallery item.
                if (BodyBounds.Width - contentWidth > minWidth)
                {

                    int current = 0;
                    int pixelsLeft = BodyBounds.Width - contentWidth;
                    // Leftover pixels are handed out round-robin, one item per gallery per pass,
                    // and an item is added only if it still fits. Example: 250 spare pixels, item
                    // widths 60 and 80. 250-60=190 (+1), 190-80=110 (+1), 110-60=50 (+1),
                    // 50-80=-30 (stop). The first gallery gets two items and the second gets one.
                    while (pixelsLeft > 0)
                    {
                        pixelsLeft -= galleries[current].ItemWidth;

                        if (pixelsLeft > 0)
                        {
                            galleries[current].GalleryItemsCount += 1;
                        }

                        current++;
                        if (current >= galleries.Count)
                        {
                            current = 0;
                        }
                    }

                    if (context.IsFloatingGroup)
                    {
                        foreach (var gallery in galleries)
                        {
                            // In a floating group each gallery is capped at 7 items, even after
                            // growing.
                            gallery.GalleryItemsCount = Math.Min(7, gallery.GalleryItemsCount);
                        }
                    }

                    // Positions are recomputed so the groups reflect the new gallery counts.
                    this.CalculateGroups(g, context, new Point(this.bodyBounds.X + 4, this.bodyBounds.Y + 4));
                }

            }
        }

        // Oblicza rozmiar i pozycje grup
        private int CalculateGroups(Graphics g, PaintContext context, Point offset)
        {
            int groupOffset = offset.X;
            int y = offset.Y;

            //wyznaczanie grup
            foreach (var group in this.groups)
            {
                group.Location = new Point(groupOffset, y);
                // Leaves 4 px above and below, matching the 4 px Y offset of a standard tab.
                group.Height = this.bodyBounds.Height - 8;
                group.CalculateLayout(g, context);

                // Groups are 2 px apart. The returned value is the right edge of the last group
                // plus that gap. Example: start X 4, widths 100 and 50, giving 4+102+52 = 158.
                groupOffset += group.Bounds.Width + 2;
            }

            return groupOffset;
        }

        /// <summary>
        /// Stop³uje galerie
        /// </summary>
        /// <param name="orderedGroups">Grupy, w których szukaæ galerii</param>
        /// <returns>Czy uda³o siê jeszcze zmniejszyæ galerie lub grupy</returns>
        private bool AdjustSizes(IOrderedEnumerable<RibbonGroup> orderedGroups)
        {
            // Pobiera najbardziej rozbudowan¹ galeriê
            var galleryGroup = orderedGroups.SelectMany(x => x.Items.OfType<RibbonGallery>()).OrderByDescending(x => x.GalleryItemsCount).FirstOrDefault();

            //je¿eli jest jakaœ galeria z wiêcej ni¿ 1 bloczek
            if (galleryGroup != null && galleryGroup.GalleryItemsCount > 1)
            {
                galleryGroup.GalleryItemsCount--;
                return true;
            }
            else
            {
                //znajdŸ grupê z du¿ymi przyciskami
                var fullGroup = orderedGroups.FirstOrDefault(gr => gr.Style == RibbonGroupDisplayStyle.Full);

                if (fullGroup == null)
                {
                    //znajdŸ grupê z ma³ymi przyciskami
                    var smallGroup = orderedGroups.FirstOrDefault(gr => gr.Style == RibbonGroupDisplayStyle.SmallButtons);

                    if (smallGroup == null)
                    {
                        //znajdŸ grupy z ma³ymi ikonami
                        var smallIcons = orderedGroups.FirstOrDefault(gr => gr.Style == RibbonGroupDisplayStyle.SmallIcons);

                        if (smallIcons == null)
                        {
                            //nie mo¿na zrobiæ nic wiêcej
                            return false;
                        }
                        else
                        {
                            //zrób 1 przycisk z ma³ych ikon
                            smallIcons.Style = RibbonGroupDisplayStyle.OneButton;
                        }
                    }
                    else {
                        //zrób ma³e ikony z ma³ych przycisków
                        smallGroup.Style = RibbonGroupDisplayStyle.SmallIcons;
                    }

                }
                else
                {
                    //zrób ma³e przyciski z du¿ych
                    fullGroup.Style = RibbonGroupDisplayStyle.SmallButtons;
                }
            }

            return true;
        }

        // Pobiera grupe o okreslonej wspólrzednej
        public RibbonGroup GetGroupAt(Point point)
        {
            foreach (var group in this.groups)
            {
                // Returns the first group in list order whose bounds hold the point, or null.
                if (group.Bounds.Contains(point))
                {
                    return group;
                }
            }
            return null;
        }
    }
}
