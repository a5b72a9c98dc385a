/*
 * Builds a snapshot of a project as context items keyed by prefixed ids: "d:" for diagrams and
 * "e:" for model elements. Each item carries a JSON detail string and links to related items.
 * Capture walks every diagram, then any model elements not yet seen, and splits long element
 * lists, field lists and documentation into chained chunk items linked by nextDetailId. It then
 * makes the links two-way. Rank scores items against the words of a prompt, and BuildCatalog turns
 * attached ids, plus ranked top-level items in automatic mode, into a JSON list bounded by a
 * character limit.
 */
using System.Text.RegularExpressions;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Projecting.Types;
namespace ElleRen.Core.AI.SmartDesigner;
public sealed class SmartDesignerContext
{
    /// <summary>
    /// Keyed by item Id with ordinal comparison; when ids repeat, the constructor keeps the first
    /// item.
    /// </summary>
    private readonly Dictionary<string, SmartDesignerContextItem> items;
    public IReadOnlyDictionary<string, SmartDesignerContextItem> Items=>items;
    public string[] AttachedIds{get;}
    public string[] SelectedIds{get;}
    public string? CurrentDiagramId{get;}
    public SmartDesignerContext(IEnumerable<SmartDesignerContextItem>items,IEnumerable<string>attachedIds,IEnumerable<string>? selectedIds=null,string? currentDiagramId=null){
        this.items=items.GroupBy(x=>x.Id).ToDictionary(x=>x.Key,x=>x.First(),StringComparer.Ordinal);
        // Attached and selected ids that name no item are dropped, as are duplicates, so
        // BuildCatalog's items[id] lookups on attached ids always succeed.
        AttachedIds=attachedIds.Where(this.items.ContainsKey).Distinct().ToArray();SelectedIds=(selectedIds??[]).Where(this.items.ContainsKey).Distinct().ToArray();CurrentDiagramId=currentDiagramId;
    }
    public static SmartDesignerContext Capture(Project project,IEnumerable<Diagram>attachedDiagrams,IEnumerable<IModelElement>attachedElements,Diagram? currentDiagram=null,IEnumerable<IModelElement>? selectedElements=null){
        // Selected elements belonging to another project, by reference, are ignored.
        var selected=(selectedElements??[]).Where(x=>ReferenceEquals(x.Project,project)).Distinct().ToArray();
        var selectedIds=selected.Select(x=>$"e:{x.Uid}").ToArray();
        var result=new Dictionary<string,SmartDesignerContextItem>(StringComparer.Ordinal);
        foreach(var diagram in project.GetAllDiagrams()){
            var diagramItems=diagram.AllElements.Where(x=>x.ModelElement is not null).ToList();
            var diagramIds=diagramItems.Select(x=>$"e:{x.ModelElement.Uid}").Distinct().ToArray();
            // The diagram detail inlines only its first 60 elements. With 150 elements, 60 are
            // inlined, omittedElementCount is 90, and elementsDetailId and RelatedIds point to
            // chunk 1.
            result[$"d:{diagram.Uid}"]=new(){Id=$"d:{diagram.Uid}",Name=Limit(diagram.Name,200),Type=diagram.TypeName,Detail=SmartDesignerJson.Serialize(new{id=$"d:{diagram.Uid}",name=Limit(diagram.Name,200),type=diagram.TypeName,elementCount=diagramItems.Count,elementIds=diagramItems.Take(60).Select(x=>new{id=$"e:{x.ModelElement.Uid}",name=Limit(x.Name,120),type=x.TypeName}),omittedElementCount=Math.Max(0,diagramItems.Count-60),elementsDetailId=diagramItems.Count>60?$"d:{diagram.Uid}:elements:1":null})!,RelatedIds=diagramItems.Count>60?[..diagramIds,$"d:{diagram.Uid}:elements:1"]:diagramIds};
            var chunkIndex=1;
            // Remaining elements go into chunks of 40 from offset 60. For 150 elements: chunk 1
            // holds 60–99, chunk 2 holds 100–139, and chunk 3 holds 140–149 with nextId null
            // because 180 is not below 150.
            for(var offset=60;offset<diagramItems.Count;offset+=40,chunkIndex++){
                var itemId=$"d:{diagram.Uid}:elements:{chunkIndex}";
                var nextId=offset+40<diagramItems.Count?$"d:{diagram.Uid}:elements:{chunkIndex+1}":null;
                result[itemId]=new(){Id=itemId,OwnerId=$"d:{diagram.Uid}",Name=$"{Limit(diagram.Name,200)} elements",Type="diagram-elements",Detail=SmartDesignerJson.Serialize(new{id=itemId,owner=$"d:{diagram.Uid}",elements=diagramItems.Skip(offset).Take(40).Select(x=>new{id=$"e:{x.ModelElement.Uid}",name=Limit(x.Name,120),type=x.TypeName}),nextDetailId=nextId})!,RelatedIds=[$"d:{diagram.Uid}"]};
            }
            foreach(var diagramItem in diagramItems){
                // Related ids come from the presentation's container and, for relations, both end
                // items.
                var related=new List<string>();
                if(diagramItem.Container!=null)related.Add($"e:{diagramItem.Container.ModelElement.Uid}");
                if(diagramItem is ConcreteRelation relation){
                    if(relation.FromItem!=null)related.Add($"e:{relation.FromItem.ModelElement.Uid}");
                    if(relation.ToItem!=null)related.Add($"e:{relation.ToItem.ModelElement.Uid}");
                }
                var model=diagramItem.ModelElement;
                var id=$"e:{model.Uid}";
                // Only the first presentation found captures an element, so its bounds, diagram
                // and relations come from the first diagram that shows it.
                if(!result.ContainsKey(id))CaptureElement(result,model,related.ToArray(),diagram,diagramItem);
            }
        }
        // Elements shown on no diagram, and attached elements, are captured with no relations,
        // diagram or bounds.
        foreach(var model in project.GetAllModelElementsInProject().Concat(attachedElements??[])){
            var id=$"e:{model.Uid}";
            if(result.ContainsKey(id))continue;
            CaptureElement(result,model,[],null,null);
        }
        // Links are made two-way: each element id is added to the set of every item it names.
        // Names with no matching item are left out of the back-links.
        var neighbours=result.Values.ToDictionary(x=>x.Id,x=>new HashSet<string>(x.RelatedIds));
        foreach(var item in result.Values.Where(x=>x.Id.StartsWith("e:",StringComparison.Ordinal)))foreach(var related in item.RelatedIds)if(neighbours.TryGetValue(related,out var back))back.Add(item.Id);
        return new(result.Values.Select(x=>new SmartDesignerContextItem{Id=x.Id,Name=x.Name,Type=x.Type,Detail=x.Detail,OwnerId=x.OwnerId,RelatedIds=[.. neighbours[x.Id]]}),
            selectedIds
                .Concat(attachedDiagrams?.Where(x=>ReferenceEquals(x.Project,project)).Select(x=>$"d:{x.Uid}")??[])
                .Concat(attachedElements?.Where(x=>ReferenceEquals(x.Project,project)).Select(x=>$"e:{x.Uid}")??[])
                .Concat(currentDiagram?.Project==project&&selected.Length==0?new[]{$"d:{currentDiagram.Uid}"}:Array.Empty<string>()),
            selectedIds,currentDiagram?.Project==project?$"d:{currentDiagram.Uid}":null);
    }
    /// <summary>
    /// Writes any field and documentation chunk items first, then the element item itself,
    /// replacing any entry with the same id.
    /// </summary>
    private static void CaptureElement(Dictionary<string,SmartDesignerContextItem>result,IModelElement model,string[]related,Diagram? diagram,IConcreteDiagramElement? presentation){
        var fields=model.GetAllNamedFields();
        var ownerId=$"e:{model.Uid}";
        var documentation=string.Join("\n",model.Documentations.Select(x=>x.Documentation?.NativeText));
        const int fieldsPerChunk=5;
        const int numericFieldThreshold=20;
        const int numericFieldDefinitionThreshold=1000;
        const int documentationChunkLength=2000;
        const int relatedIdLimit=60;
        // Definitions are cut to 3000 characters plus an ellipsis.
        var fieldItems=fields.Select(x=>new{id=FieldId(model,x),name=Limit(x.Name,250),definition=Limit(FieldDefinition(x,presentation),3000),type=x.TypeName,valueType=(x as ITypedField)?.Type?.Name}).ToArray();
        var chunkIds=new List<string>();
        // Fields are chunked only when there are more than 20 of them or any definition exceeds
        // 1000 characters. In that case every field is split into groups of 5 from index 0. For
        // example, 23 fields give chunks 0 to 4, and the last chunk holds 3.
        if(fields.Count>numericFieldThreshold||fieldItems.Any(x=>x.definition.Length>numericFieldDefinitionThreshold))for(var start=0;start<fieldItems.Length;start+=fieldsPerChunk){
            var current=$"{ownerId}:fields:{start/fieldsPerChunk}";
            var next=start+fieldsPerChunk<fieldItems.Length?$"{ownerId}:fields:{start/fieldsPerChunk+1}":null;
            result[current]=new(){Id=current,OwnerId=ownerId,Name=$"{Limit(model.Name,200)} fields",Type="element-fields",Detail=SmartDesignerJson.Serialize(new{
                id=current,
                owner=ownerId,
                fields=fieldItems.Skip(start).Take(fieldsPerChunk).ToArray(),
                nextDetailId=next
            })!,RelatedIds=[ownerId]};chunkIds.Add(current);
        }
        const int documentationChunkLimit=documentationChunkLength;
        // The first 2000 characters are inlined in the element detail, so chunking starts at 2000
        // and the first chunk is numbered 1. For 4500 characters: chunk 1 holds 2000–3999, and
        // chunk 2 holds 4000–4499 with next null.
        for(var start=documentationChunkLimit;start<documentation.Length;start+=documentationChunkLimit){
            var current=$"{ownerId}:documentation:{start/documentationChunkLimit}";
            var next=start+documentationChunkLimit<documentation.Length?$"{ownerId}:documentation:{start/documentationChunkLimit+1}":null;
            result[current]=new SmartDesignerContextItem{Id=current,OwnerId=ownerId,Name=$"{Limit(model.Name,200)} documentation",Type="documentation",Detail=SmartDesignerJson.Serialize(new{id=current,owner=ownerId,text=documentation.Substring(start,Math.Min(documentationChunkLimit,documentation.Length-start)),nextDetailId=next})!,RelatedIds=[ownerId]};chunkIds.Add(current);
        }
        // The element detail inlines at most 20 fields and 60 chunk ids. omittedFieldCount counts
        // the fields beyond 20.
        result[ownerId]=new(){Id=ownerId,Name=Limit(model.Name,200),Type=model.TypeName,RelatedIds=[..related,..chunkIds],
            Detail=SmartDesignerJson.Serialize(new{
                id=ownerId,name=Limit(model.Name,500),type=model.TypeName,bounds=presentation is null?null:new[]{presentation.Bounds.X,presentation.Bounds.Y,presentation.Bounds.Width,presentation.Bounds.Height},
                diagram=diagram is null?null:$"d:{diagram.Uid}",related=related,container=presentation?.Container is null?null:$"e:{presentation.Container.ModelElement.Uid}",
                from=presentation is ConcreteRelation r1 && r1.FromItem is not null?$"e:{r1.FromItem.ModelElement.Uid}":null,
                to=presentation is ConcreteRelation r2 && r2.ToItem is not null?$"e:{r2.ToItem.ModelElement.Uid}":null,
                startMultiplicity=model is UmlAssociation u1?u1.StartRole.Multiplicity:(model as ErdRelation)?.StartMultiplicity,
                endMultiplicity=model is UmlAssociation u2?u2.EndRole.Multiplicity:(model as ErdRelation)?.EndMultiplicity,
                stereotypes=model.Stereotypes.Select(x=>x.Name),relationType=(model as UmlAssociation)?.RelationType.ToString(),actionType=(model as UmlSequenceAction)?.ActionType.ToString(),
                fields=fieldItems.Take(numericFieldThreshold),omittedFieldCount=Math.Max(0,fields.Count-numericFieldThreshold),fieldDetailIds=chunkIds.Take(relatedIdLimit),documentation=Limit(documentation,documentationChunkLength)
            })!};
    }
    /// <summary>
    /// Prompt words are runs of 3 or more letters, digits or underscores, lowercased and distinct.
    /// Each word scores 8 if found in the name, else 1 if found only in the detail. For example,
    /// "order customer" gives 16 to an item named "CustomerOrder". Zero scores stay unless
    /// matchesOnly is set, and ties are ordered by ordinal id.
    /// </summary>
    public IEnumerable<string>Rank(string prompt,bool matchesOnly=false){
        var words=Regex.Matches(prompt??"",@"[\p{L}\p{N}_]{3,}").Cast<Match>().Select(x=>x.Value.ToLowerInvariant()).Distinct().ToArray();
        return Items.Values.Select(x=>new{x.Id,score=words.Sum(word=>x.Name?.Contains(word,StringComparison.OrdinalIgnoreCase)==true?8:x.Detail.Contains(word,StringComparison.OrdinalIgnoreCase)?1:0)}).Where(x=>!matchesOnly||x.score>0).OrderByDescending(x=>x.score).ThenBy(x=>x.Id,StringComparer.Ordinal).Select(x=>x.Id);
    }

    public string BuildCatalog(string prompt,bool automatic,int limit=8000){
        // Automatic mode appends every ranked item without an OwnerId, which means diagrams and
        // elements but not chunk items, in score order after the attached ids.
        var selected=automatic?AttachedIds.Concat(Rank(prompt).Where(x=>items[x].OwnerId==null)):AttachedIds;
        // The count starts at 2 for the array brackets, and each entry adds its serialized length
        // plus 1 for a comma. The loop stops at the first entry that would pass the limit, or
        // after 120 ids.
        var values=new List<object>();var length=2;
        foreach(var id in selected.Distinct().Take(120)){
            var item=items[id];var value=new{id,name=item.Name,type=item.Type};
            var count=SmartDesignerJson.Serialize(value).Length+1;
            if(length+count>limit)break;
            values.Add(value);length+=count;
        }
        return SmartDesignerJson.Serialize(values);
    }
    /// <summary>
    /// A truncated result has length plus one characters because of the ellipsis; null becomes an
    /// empty string.
    /// </summary>
    internal static string Limit(string? text,int length)=>text is not null && text.Length>length?text[..length]+"…":text??"";
    /// <summary>
    /// The cast to IElementField throws if the field does not implement it.
    /// </summary>
    public static string FieldId(IModelElement owner,INamedField field)=>$"f:{owner.Uid}:{((IElementField)field).Uid}";
    private static string FieldDefinition(INamedField field,IConcreteDiagramElement? presentation){
        // Uses the editable field's text for the given presentation, else the field name. On the
        // two caught exceptions, it falls back to "name: TypeName" when a type is known.
        try{return(field as IEditableField)?.GetFieldText(presentation)?.ToString()??field.Name;}
        catch(Exception ex)when(ex is InvalidOperationException or NullReferenceException){
            return field.Name+(field is ITypedField typed && typed.Type!=null?": "+typed.Type.Name:"");
        }
    }
}
