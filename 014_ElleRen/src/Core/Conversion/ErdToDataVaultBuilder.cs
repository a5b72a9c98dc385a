/*
 * Converts the entities and relations selected from an ERD into a new Data Vault diagram, and
 * registers every generated entity and relation in a repository. Generate first classifies each
 * entity with ClassifyBridge, then runs three passes in a fixed order: ordinary entities become a
 * hub plus a satellite, bridge entities become links, and the remaining binary relations become
 * links. The passes share hubsBySource, so later passes reuse hubs already built and create
 * missing ones as needed. They also share addedLinkKeys, so a set of participants gets only one
 * link. Names come from SanitizeName with h_, s_, l_, hk_ and r_ prefixes, and positions are
 * derived from the source bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Conversion;

/// <summary>
/// Builds a Data Vault 2.0 model from an existing ERD diagram.
/// </summary>
public class ErdToDataVaultBuilder
{
    /// <summary>
    /// Diagram elements chosen for conversion; only ConcreteErdEntity and ConcreteErdRelation items
    /// are used, and any other element type is ignored.
    /// </summary>
    private readonly List<IConcreteDiagramElement> _sourceItems;
    /// <summary>
    /// Target folder: supplies the project, the type manager used for column types, and the
    /// repository where hubs, satellites and links are added.
    /// </summary>
    private readonly Folder _folder;

    public ErdToDataVaultBuilder(Folder folder, List<IConcreteDiagramElement> items)
    {
        _folder = folder;
        // A null list becomes empty, so Generate then returns an empty diagram instead of
        // throwing.
        _sourceItems = items ?? [];
    }

    /// <summary>
    /// Returns the new diagram together with every element placed on it, in creation order; each
    /// element in the list has also been added to the diagram.
    /// </summary>
    public Tuple<DataVaultDiagram, List<IConcreteDiagramElement>> Generate()
    {
        if (_sourceItems == null || _sourceItems.Count == 0)
            return new Tuple<DataVaultDiagram, List<IConcreteDiagramElement>>(new DataVaultDiagram(_folder), []);

        var dvDiagram = new DataVaultDiagram(_folder);
        var created = new List<IConcreteDiagramElement>();

        var entityItems = _sourceItems.OfType<ConcreteErdEntity>().ToList();
        var relationItems = _sourceItems.OfType<ConcreteErdRelation>().ToList();

        // 1) Entities -> hubs by default (bridge entities become links)
        var entities = entityItems.Select(ci => ci.ModelElement).Where(e => e != null).Distinct().ToList();

        // Classification is computed once per distinct entity and reused in all three passes, so
        // the bridge decision stays the same throughout.
        var bridgeFlags = new Dictionary<ErdEntity, bool>();
        var bridgeRelAttrs = new Dictionary<ErdEntity, HashSet<ErdEntityAttribute>>();
        var bridgeParticipants = new Dictionary<ErdEntity, HashSet<ErdEntity>>();
        foreach (var entity in entities)
        {
            var classification = ClassifyBridge(entity);
            bridgeFlags[entity] = classification.IsBridge;
            bridgeRelAttrs[entity] = classification.RelationshipAttributes;
            bridgeParticipants[entity] = classification.Participants;
        }

        // Maps each source entity to its hub diagram element; later passes look up hubs here and
        // add to it when they create a missing hub.
        var hubsBySource = new Dictionary<ErdEntity, ConcreteErdEntity>();

        var satellitesMap = new Dictionary<ErdEntity, ConcreteErdEntity>(); // entity -> satellite element

        // Iterates diagram elements, not distinct entities, so an entity shown twice gets a hub
        // and satellite per element, and the maps keep the last one.
        foreach (var ci in entityItems)
        {
            var entity = ci.ModelElement;
            if (bridgeFlags.TryGetValue(entity, out var isBridge) && isBridge)
                continue; // defer bridge -> link

            var name = ci.Name;
            // The hub takes over the source element's position and size, so the Data Vault layout
            // mirrors the ERD layout.
            var p = ci.Bounds.Location;

            // HUB
            var hubName = "h_" + SanitizeName(name);
            var hub = new ErdEntity(_folder.Project, hubName);
            hub.AddStereotype("hub");
            _folder.AddElementToRepository(hub);

            var hubHkName = "hk_" + SanitizeName(name);
            // Hash key: string of size 64, primary key, not nullable; the satellite and links
            // reuse this exact name to match columns.
            var hubHk = CreateAttribute(hub, hubHkName, GetStringType(), true, false, false, "64");
            AddStereotype(hubHk, "HASH_KEY");
            CreateAttribute(hub, "load_date_ts", GetDateTimeType(), false, false, false, null);
            CreateAttribute(hub, "record_source", GetStringType(), false, false, false, "64");

            // Copy business keys
            foreach (var a in entity.Attributes.Any(a => a.IsBusinessKey) ? entity.Attributes.Where(a => a.IsBusinessKey) : entity.Attributes.Where(a => a.IsPrimaryKey))
            {
                var bk = CreateAttribute(hub, a.Name, a.Type, false, false, false, null);
                if (!string.IsNullOrWhiteSpace(a.DefaultValue))
                    bk.DefaultValue = a.DefaultValue;
                bk.IsBusinessKey = true;
                AddStereotype(bk, "BK");
            }
            var hubElement = (ConcreteErdEntity)hub.CreateDiagramElement(new RectangleF(p.X, p.Y, ci.Bounds.Width, ci.Bounds.Height));
            dvDiagram.AddElement(hubElement);
            created.Add(hubElement);
            hubsBySource[entity] = hubElement;

            // SATELLITE (attributes non-key)
            var satName = "s_" + SanitizeName(name);
            var sat = new ErdEntity(_folder.Project, satName);
            sat.AddStereotype("satellite");
            _folder.AddElementToRepository(sat);

            // In the satellite, the hub's hash key is both primary and foreign key, and
            // load_date_ts below is also part of the primary key, so each load adds a new row.
            var satHk = CreateAttribute(sat, hubHkName, GetStringType(), true, false, true, "64");
            var satLds = CreateAttribute(sat, "load_date_ts", GetDateTimeType(), true, false, false, null);
            var satRs = CreateAttribute(sat, "record_source", GetStringType(), false, false, false, "64");

            // Every attribute that is neither primary nor foreign key moves to the satellite and
            // keeps its nullability; keys stay out because the hub holds them.
            foreach (var a in entity.Attributes.Where(a => !a.IsPrimaryKey && !a.IsForeignKey))
            {
                var clone = CreateAttribute(sat, a.Name, a.Type, false, a.IsNullable, false, null);
                if (!string.IsNullOrWhiteSpace(a.DefaultValue))
                    clone.DefaultValue = a.DefaultValue;
            }

            // Place satellite to the right of the hub
            var satP = new PointF(p.X + ci.Bounds.Width + 160f, p.Y);
            var satElement = (ConcreteErdEntity)sat.CreateDiagramElement(new RectangleF(satP, ci.Bounds.Size));
            dvDiagram.AddElement(satElement);
            created.Add(satElement);
            satellitesMap[entity] = satElement;

            // Relation satellite→hub by attributes
            var relName = $"r_{satName}_to_{hubName}";
            var rel = new ErdRelation(_folder.Project, relName)
            {
                StartMultiplicity = "*",
                EndMultiplicity = "1"
            };
            _folder.AddElementToRepository(rel);
            // The relation's bounds span the two element centers, with RectFromCenters enforcing a
            // minimum size.
            var relTyped = (ConcreteErdRelation)rel.CreateDiagramElement(RectFromCenters(DrawingUtils.GetCenter(satElement.Bounds), DrawingUtils.GetCenter(hubElement.Bounds)));
            relTyped.FromItem = satElement;
            relTyped.ToItem = hubElement;
            // Wire attribute pair explicitly
            var eoA = hub.Attributes.First(a => a.Name == hubHkName);
            var eoB = sat.Attributes.First(a => a.Name == hubHkName);
            // The pair is ordered satellite column first, hub column second, matching FromItem
            // satellite and ToItem hub.
            rel.AttributePairs.Add(new AttributePair(eoB, eoA));
            dvDiagram.AddElement(relTyped);
            created.Add(relTyped);
        }

        // 2) Bridge entities -> links by default
        var addedLinkKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var linksBySource = new Dictionary<ErdEntity, ConcreteErdEntity>();

        // Follows the order of the distinct entities list, so with two bridges over the same
        // participants, the first one wins the link.
        foreach (var bridge in entities.Where(x => bridgeFlags[x]))
        {
            var participants = bridgeParticipants[bridge].Where(p => p != null).ToList();
            if (participants.Count < 2)
                continue;

            // Ensure hubs exist for participants (create if missing)
            foreach (var p in participants)
            {
                if (hubsBySource.ContainsKey(p))
                    continue;

                var name = p.Name;
                var hubName = "h_" + SanitizeName(name);
                var hub = new ErdEntity(_folder.Project, hubName);
                hub.AddStereotype("hub");
                _folder.AddElementToRepository(hub);
                var hubHkName = "hk_" + SanitizeName(name);
                CreateAttribute(hub, hubHkName, GetStringType(), true, false, false, "64");
                CreateAttribute(hub, "load_date_ts", GetDateTimeType(), false, false, false, null);
                CreateAttribute(hub, "record_source", GetStringType(), false, false, false, "64");
                // place hub at participant position if diagrammed, else default grid place
                var part = entityItems.FirstOrDefault(c => c.ModelElement == p);
                // Participants not drawn in the selection all get the same default box at (40,40),
                // 160 by 80.
                var pb = part != null ? part.Bounds : new RectangleF(40, 40, 160, 80);
                var hubElement = (ConcreteErdEntity)hub.CreateDiagramElement(pb);
                dvDiagram.AddElement(hubElement);
                created.Add(hubElement);
                hubsBySource[p] = hubElement;
            }

            // Create LINK entity from bridge
            var linkKey = BuildLinkKey(participants);
            if (!addedLinkKeys.Add(linkKey))
                continue; // prevent duplicate links

            var linkName = "l_" + SanitizeName(bridge.Name);
            var link = new ErdEntity(_folder.Project, linkName);
            link.AddStereotype("link");
            _folder.AddElementToRepository(link);

            // One hash key column per participant, each primary and foreign key, so the link's key
            // is the combination of all participant hub keys.
            foreach (var p in participants)
            {
                var hkName = "hk_" + SanitizeName(p.Name);
                _ = CreateAttribute(link, hkName, GetStringType(), true, false, true, "64");
            }
            _ = CreateAttribute(link, "load_date_ts", GetDateTimeType(), false, false, false, null);
            _ = CreateAttribute(link, "record_source", GetStringType(), false, false, false, "64");

            // Place link at centroid of participant hubs
            var centers = participants.Select(p => DrawingUtils.GetCenter(hubsBySource[p].Bounds)).ToList();
            var cx = centers.Average(c => c.X);
            var cy = centers.Average(c => c.Y);
            var linkBounds = new RectangleF(cx - 80f, cy - 40f, 160f, 80f);
            var linkElement = (ConcreteErdEntity)link.CreateDiagramElement(linkBounds);
            dvDiagram.AddElement(linkElement);
            created.Add(linkElement);
            linksBySource[bridge] = linkElement;

            // Connect link to each hub (1→* from hub to link)
            foreach (var p in participants)
                ConnectLinkToHub(dvDiagram, created, linkElement, hubsBySource[p], "hk_" + SanitizeName(p.Name));

            // If bridge had its own attributes, add SATELLITE hanging off LINK (single relation)
            var bridgeRelAttrsHere = bridgeRelAttrs[bridge];
            // Extra attributes are non-key columns of the bridge that no relationship uses as an
            // end attribute.
            var extraAttrs = bridge.Attributes.Where(a => !a.IsPrimaryKey && !bridgeRelAttrsHere.Contains(a)).ToList();

            if (extraAttrs.Count > 0)
            {
                var satName = "s_" + SanitizeName(bridge.Name);
                var sat = new ErdEntity(_folder.Project, satName);
                sat.AddStereotype("satellite");
                _folder.AddElementToRepository(sat);

                // The link satellite is keyed by all participant hash keys plus load_date_ts,
                // mirroring the link's composite key.
                foreach (var p2 in participants)
                {
                    var hk = "hk_" + SanitizeName(p2.Name);
                    _ = CreateAttribute(sat, hk, GetStringType(), true, false, true, "64");
                }
                _ = CreateAttribute(sat, "load_date_ts", GetDateTimeType(), true, false, false, null);
                _ = CreateAttribute(sat, "record_source", GetStringType(), false, false, false, "64");

                foreach (var a in extraAttrs)
                {
                    var newAttr = CreateAttribute(sat, a.Name, a.Type, false, a.IsNullable, false, null);
                    if (!string.IsNullOrWhiteSpace(a.DefaultValue))
                        newAttr.DefaultValue = a.DefaultValue;
                }

                // position next to link
                var satBounds = new RectangleF(
                    linkBounds.Right + 160f,
                    linkBounds.Top,
                    linkBounds.Width,
                    linkBounds.Height);
                var satElement = (ConcreteErdEntity)sat.CreateDiagramElement(satBounds);
                dvDiagram.AddElement(satElement);
                created.Add(satElement);

                var relName = $"r_{satName}_to_{linkName}";
                var rel = new ErdRelation(_folder.Project, relName)
                {
                    StartMultiplicity = "*",
                    EndMultiplicity = "1"
                };
                _folder.AddElementToRepository(rel);

                // Each pair matches a satellite column to the link column of the same name; both
                // were created above from the same participants, so First finds a match.
                foreach (var p2 in participants)
                {
                    var hk = "hk_" + SanitizeName(p2.Name);

                    // Find matching attributes on sat and link by name
                    var hkOnSat = sat.Attributes.First(a => a.Name == hk);
                    var hkOnLink = link.Attributes.First(a => a.Name == hk);

                    rel.AttributePairs.Add(new AttributePair(hkOnSat, hkOnLink));
                }

                var relTyped = (ConcreteErdRelation)rel.CreateDiagramElement(
                    RectFromCenters(DrawingUtils.GetCenter(satElement.Bounds), DrawingUtils.GetCenter(linkElement.Bounds)));
                relTyped.FromItem = satElement;
                relTyped.ToItem = linkElement;

                dvDiagram.AddElement(relTyped);
                created.Add(relTyped);
            }
        }

        // 3) Binary relationships -> LINK (unless either endpoint is a bridge)
        foreach (var r in relationItems)
        {
            var fromEntity = r.FromItem?.ModelElement as ErdEntity;
            var toEntity   = r.ToItem?.ModelElement as ErdEntity;

            // Skip if either side is a bridge entity (bridge produces its own LINK)
            if (fromEntity == null || toEntity == null)
                continue;
            // A relation touching a bridge is already covered by the bridge's link, so it is
            // skipped.
            if (bridgeFlags.TryGetValue(fromEntity, out var fBridge) && fBridge)
                continue;
            if (bridgeFlags.TryGetValue(toEntity, out var tBridge) && tBridge)
                continue;

            var participants = new List<ErdEntity> { fromEntity, toEntity };
            var linkKey = BuildLinkKey(participants);
            // Relations between the same two entities in either direction collapse into one link,
            // since the key sorts names.
            if (!addedLinkKeys.Add(linkKey))
                continue; // dedupe: at least one bridge or same pair already processed

            // Ensure hubs for both participants
            foreach (var p in participants)
            {
                if (hubsBySource.ContainsKey(p))
                    continue;

                var name = p.Name;
                var hubName = "h_" + SanitizeName(name);
                var hub = new ErdEntity(_folder.Project, hubName);
                hub.AddStereotype("hub");
                _folder.AddElementToRepository(hub);
                var hkName = "hk_" + SanitizeName(name);
                CreateAttribute(hub, hkName, GetStringType(), true, false, false, "64");
                CreateAttribute(hub, "load_date_ts", GetDateTimeType(), false, false, false, null);
                CreateAttribute(hub, "record_source", GetStringType(), false, false, false, "64");

                var part = entityItems.FirstOrDefault(c => c.ModelElement == p);
                var pb = part != null ? part.Bounds : new RectangleF(40, 40, 160, 80);
                var hubElement = (ConcreteErdEntity)hub.CreateDiagramElement(pb);
                dvDiagram.AddElement(hubElement);
                created.Add(hubElement);
                hubsBySource[p] = hubElement;
            }

            // Create link from relation name or synthesize from participants
            var fromName = ((INamedItem)r.FromItem).Name;
            var toName = ((INamedItem)r.ToItem).Name;
            // A named relation gives its own name; otherwise the endpoints are joined, e.g. an
            // unnamed relation from "Customer" to "Order" gives "l_customer_order".
            var relNameBase = (!string.IsNullOrWhiteSpace(r.Name)) ? SanitizeName(r.Name) : $"{SanitizeName(fromName)}_{SanitizeName(toName)}";
            var linkName = $"l_{relNameBase}";

            var link = new ErdEntity(_folder.Project, linkName);
            link.AddStereotype("link");
            _folder.AddElementToRepository(link);

            foreach (var p in participants)
            {
                var hkName = "hk_" + SanitizeName(p.Name);
                _ = CreateAttribute(link, hkName, GetStringType(), true, false, true, "64");
            }
            _ = CreateAttribute(link, "load_date_ts", GetDateTimeType(), false, false, false, null);
            _ = CreateAttribute(link, "record_source", GetStringType(), false, false, false, "64");

            // Position link halfway between hubs
            var c0 = hubsBySource[fromEntity!];
            var c1 = hubsBySource[toEntity!];
            // The link is centered halfway between the two hub centers as a 160 by 80 box.
            var mid = MidPoint(DrawingUtils.GetCenter(c0.Bounds), DrawingUtils.GetCenter(c1.Bounds));
            var linkBounds = new RectangleF(mid.X - 80f, mid.Y - 40f, 160f, 80f);
            var linkElement = (ConcreteErdEntity)link.CreateDiagramElement(linkBounds);
            dvDiagram.AddElement(linkElement);
            created.Add(linkElement);

            // Connect link to each hub
            ConnectLinkToHub(dvDiagram, created, linkElement, c0, "hk_" + SanitizeName(fromEntity!.Name));
            ConnectLinkToHub(dvDiagram, created, linkElement, c1, "hk_" + SanitizeName(toEntity!.Name));
        }

        return new Tuple<DataVaultDiagram, List<IConcreteDiagramElement>>(dvDiagram, created);
    }

    /// <summary>
    /// An entity is a bridge when every non-key attribute is an end attribute of one of its
    /// relationships and it relates to at least two distinct entities; an entity with no non-key
    /// attributes passes the first test.
    /// </summary>
    private (bool IsBridge, HashSet<ErdEntityAttribute> RelationshipAttributes, HashSet<ErdEntity> Participants) ClassifyBridge(ErdEntity entity)
    {
        var relationships = entity.Relationships?.ToList() ?? new List<IErdRelationship>();
        var attrs = entity.Attributes?.ToList() ?? new List<ErdEntityAttribute>();

        // Attributes used in relationship FROM/TO
        var relAttrs = new HashSet<ErdEntityAttribute>();
        var participants = new HashSet<ErdEntity>();

        foreach (var rel in relationships)
        {
            // Reference comparison: a relationship counts for the side on which this exact entity
            // sits, and a self-relationship hits both branches and adds the entity itself as a
            // participant.
            if (ReferenceEquals(rel.FromItem, entity))
            {
                var froms = rel.GetFromAttributes();
                foreach (var a in froms ?? Enumerable.Empty<ErdEntityAttribute>())
                    relAttrs.Add(a);

                // Only ErdEntity ends count as participants; other item types and null ends are
                // left out.
                if (rel.ToItem is ErdEntity toEnt) participants.Add(toEnt);
            }
            if (ReferenceEquals(rel.ToItem, entity))
            {
                var tos = rel.GetToAttributes();
                foreach (var a in tos ?? Enumerable.Empty<ErdEntityAttribute>())
                    relAttrs.Add(a);

                if (rel.FromItem is ErdEntity fromEnt) participants.Add(fromEnt);
            }
        }

        var nonPk = attrs.Where(a => !a.IsPrimaryKey).ToList();
        var nonPkAreAllRelBound = nonPk.Count == 0 || nonPk.All(a => relAttrs.Contains(a));
        // E.g. OrderLine with PK id and non-key columns order_id and product_id, used by relations
        // to Order and Product, is a bridge; adding a quantity column makes it an ordinary entity.
        var isBridge = nonPkAreAllRelBound && participants.Count >= 2;

        return (isBridge, relAttrs, participants);
    }

    /// <summary>
    /// Column types are resolved through the project's type manager by common id, so they follow
    /// the target project's type mapping.
    /// </summary>
    private UmlType GetDateTimeType() => _folder.Project.TypeManager.GetTypeByCommonId(CommonType.DateTime);
    private UmlType GetStringType() => _folder.Project.TypeManager.GetTypeByCommonId(CommonType.String);

    /// <summary>
    /// Lowercases letters and digits, turns every other character into '_', collapses runs of '_'
    /// and trims them from the ends, e.g. " Order Item-2 " gives "order_item_2"; null or blank
    /// gives "noname", and a name of only symbols gives an empty string.
    /// </summary>
    private static string SanitizeName(string? name)
    {
        if (string.IsNullOrWhiteSpace(name)) return "noname";
        var clean = new string(name!.Trim().Select(ch => char.IsLetterOrDigit(ch) ? char.ToLowerInvariant(ch) : '_').ToArray());
        while (clean.Contains("__")) clean = clean.Replace("__", "_");
        return clean.Trim('_');
    }

    /// <summary>
    /// Sorting makes the key independent of participant order, and its set is case-insensitive so
    /// "Customer" and "customer" collide.
    /// </summary>
    private static string BuildLinkKey(IEnumerable<ErdEntity> participants)
    {
        return string.Join("+", participants.Select(p => p.Name).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Bounding box of two points, at least 80 wide and 40 high, e.g. (100,50) and (300,60) give
    /// (100,50,200,40).
    /// </summary>
    private static RectangleF RectFromCenters(PointF a, PointF b)
    {
        var x = Math.Min(a.X, b.X);
        var y = Math.Min(a.Y, b.Y);
        var right = Math.Max(a.X, b.X);
        var bottom = Math.Max(a.Y, b.Y);
        return new RectangleF(x, y, Math.Max(80f, right - x), Math.Max(40f, bottom - y));
    }

    private static PointF MidPoint(PointF a, PointF b) => new((a.X + b.X) / 2f, (a.Y + b.Y) / 2f);

    /// <summary>
    /// Sets Owner and adds the attribute to the owner, so the column is immediately visible through
    /// owner.Attributes for later name lookups.
    /// </summary>
    private static ErdEntityAttribute CreateAttribute(ErdEntity owner, string name, UmlType type, bool isPk, bool isNullable, bool isFk = false, string? size = null)
    {
        var a = new ErdEntityAttribute(name)
        {
            Type = type,
            TypeSize = size,
            IsPrimaryKey = isPk,
            IsNullable = isNullable,
            IsForeignKey = isFk,
            Owner = owner
        };
        owner.AddAttribute(a);
        return a;
    }

    private static void AddStereotype(ErdEntityAttribute attribute, string name)
    {
    }

    /// <summary>
    /// Creates a many-to-one relation from link to hub, stored in the hub entity's owning folder,
    /// and places it on the diagram.
    /// </summary>
    private static void ConnectLinkToHub(EntityRelationshipDiagram dvDiagram, List<IConcreteDiagramElement> created,
        ConcreteErdEntity link, ConcreteErdEntity hub, string hkNameOnBoth)
    {
        var relName = "r_" + link.Name + "_to_" + hub.Name;
        var rel = new ErdRelation(hub.ModelElement.Project, relName)
        {
            StartMultiplicity = "*",
            EndMultiplicity = "1"
        };
        hub.ModelElement.GetOwningFolder().AddElementToRepository(rel);

        // Columns are matched by name without regard to case; if either side lacks the column, the
        // relation is still drawn but carries no attribute pair.
        var eoA = link.ModelElement.Attributes.FirstOrDefault(a => a.Name.Equals(hkNameOnBoth, StringComparison.OrdinalIgnoreCase));
        var eoB = hub.ModelElement.Attributes.FirstOrDefault(a => a.Name.Equals(hkNameOnBoth, StringComparison.OrdinalIgnoreCase));
        if (eoA != null && eoB != null)
            rel.AttributePairs.Add(new AttributePair(eoA, eoB));

        // Link is From and hub is To, consistent with the "*" start and "1" end multiplicities.
        var relTyped = (ConcreteErdRelation)rel.CreateDiagramElement(RectFromCenters(DrawingUtils.GetCenter(link.Bounds), DrawingUtils.GetCenter(hub.Bounds)));
        relTyped.FromItem = link;
        relTyped.ToItem = hub;

        dvDiagram.AddElement(relTyped);
        created.Add(relTyped);
    }
}
