/*
 * Converts a list of UML diagram items into an ObjectStructure holding one package named Default.
 * Generate runs two passes in a fixed order: first each UmlClass becomes an Entity subtype chosen
 * by stereotype, with its attributes and operations copied and the entity recorded in allTypes;
 * then each UmlGeneralization links two of those entities by id. The relation pass depends on
 * allTypes being filled by the entity pass. Each Generate call creates a new structure and
 * package, but allTypes is not cleared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Generating.ObjectStructureGenerating
{
    public class ObjectStructureGenerator
    {
        private List<AbstractDiagramItem> items;
        public List<AbstractDiagramItem> Items
        {
            get { return items; }
            private set { items = value; }
        }

        private List<Entity> allTypes = new List<Entity>();
        public List<Entity> AllTypes
        {
            get { return allTypes; }
            private set { allTypes = value; }
        }

        /// <summary>
        /// Both fields are assigned in Generate and read by ProcessEntities, so the private passes
        /// only work after Generate has set them.
        /// </summary>
        private ObjectStructure project;

        Package defaultPackage;

        public ObjectStructureGenerator(List<AbstractDiagramItem> items)
        {
            this.items = items;
        }

        public ObjectStructure Generate()
        {
            project = new ObjectStructure();
            defaultPackage = new Package("Default");
            project.Packages.Add(defaultPackage);
            ProcessEntities();
            ProcessRelations();            
            return project;
        }

        private void ProcessEntities()
        {
            foreach (AbstractDiagramItem element in items)
            {
                if (element is UmlClass)
                {
                    UmlClass umlClass = (UmlClass)element;

                    Entity entity;                    
                         
                    // Stereotypes are tested in the order interface, enumeration, struct, and the
                    // first match wins; a class tagged both "interface" and "struct" becomes an
                    // Interface, and one with none of these becomes a Class. Every entity gets
                    // Public whatever the UML item's visibility.
                    if (element.Stereotypes.Contains("interface"))
                    {
                        entity = new Interface(element.Uid, element.Name, Modifiers.Public);
                    }
                    else if (element.Stereotypes.Contains("enumeration"))
                    {
                        entity = new Enumeration(element.Uid, element.Name, Modifiers.Public);
                    }
                    else if (element.Stereotypes.Contains("struct"))
                    {
                        entity = new Structure(element.Uid, element.Name, Modifiers.Public);
                    }
                    else 
                    {
                        entity = new Class(element.Uid, element.Name, Modifiers.Public);                      
                    }
                    

                    // Registered before its members are added; ProcessRelations finds entities
                    // only through this list, by Uid.
                    allTypes.Add(entity);

                    foreach (UmlAttribute attribute in umlClass.Attributes)
                    {
                        // Only the attribute type's name is kept, as a string; the default value
                        // is copied unchanged.
                        entity.Attributes.Add(new Attribute(attribute.Name, ConvertVisibilityToModifier(attribute.Visibility), attribute.Type.Name, attribute.DefaultValue));
                    }

                    foreach (UmlOperation op in umlClass.Operations)
                    {
                        entity.Methods.Add(GetMethod(op));
                    }
                                      
                    defaultPackage.Types.Add(entity);
                }                
            }
        }

        private Method GetMethod(UmlOperation op)
        {
            // The return type is kept as its name only, and parameters are appended in the
            // operation's own order.
            Method method = new Method(op.Name, ConvertVisibilityToModifier(op.Visibility), op.ReturnType.Name);

            foreach (UmlOperationParameter parm in op.Parameters)
            {
                method.Parameters.Add(new MethodParameter(parm.Name, parm.Type.Name));
            }

            return method;
        }

        private void ProcessRelations()
        {
            foreach (AbstractDiagramItem element in items)
            {             
                // Only generalizations are handled here; every other kind of item is ignored in
                // this pass.
                if (element is UmlGeneralization)
                {
                    AddSuperClass((UmlGeneralization)element);
                }
                
            }
        }

        private void AddSuperClass(UmlGeneralization relation)
        {
            AbstractDiagramItem toItem = relation.ToItem;
            AbstractDiagramItem fromItem = relation.FromItem;

            // Both ends are expected to be entities from items, since FindTypeById returns null
            // for an id it does not hold.
            if (toItem is UmlClass && fromItem is UmlClass)
            {
                Entity fromEntity = FindTypeById(fromItem.Uid);
                Entity toEntity = FindTypeById(toItem.Uid);
                // Only a Class target becomes a superclass; a generalization towards an Interface,
                // Structure or Enumeration, or towards an unknown id, leaves SuperClass unchanged.
                if (toEntity is Class)
                {
                    fromEntity.SuperClass = (Class)toEntity;
                }

            }
        }

        private Entity FindTypeById(string id)
        { 
            // Returns the first entity whose Id matches, or null when none does.
            return  allTypes.Where(x => x.Id == id).FirstOrDefault();
        }

        private Modifiers ConvertVisibilityToModifier(ElleRen.Types.VisibilityType visibilityType)
        {
            // The four known visibilities map one to one; any other value falls back to Private.
            if (visibilityType == ElleRen.Types.VisibilityTypes.Private)
            {
                return Modifiers.Private;
            }
            else if (visibilityType == ElleRen.Types.VisibilityTypes.Protected)
            {
                return Modifiers.Protected;                
            }
            else if (visibilityType == ElleRen.Types.VisibilityTypes.Package)
            {
                return Modifiers.Package;
            }
            else if (visibilityType == ElleRen.Types.VisibilityTypes.Public)
            {
                return Modifiers.Public;
            }
            else
            {
                return Modifiers.Private;
            }
            
        }
    }
}
