/*
 * Reads a line-based text reply that describes diagrams and turns it into ParsedDiagram,
 * ParsedBox, ParsedField and ParsedConnector items. Each line is handled on its own according to
 * its first word. A line that throws while being split or indexed is skipped, and a line with an
 * unknown first word is ignored. Fields attach to the most recent box. Connectors are collected
 * and linked to their boxes only after every line is read, so they may refer to boxes declared
 * further down.
 */
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Dialogs.DiagramGeneration.AI.Parser
{
    public class AIDiagramParser
    {
        private string diagramType;
        private readonly Dictionary<string, ParsedBox> boxes = new Dictionary<string, ParsedBox>();
        private readonly List<ParsedItem> parsedItems = new List<ParsedItem>();
        /// <summary>
        /// Connectors with their raw endpoint ids, kept until all BOX lines are known.
        /// </summary>
        private readonly List<(string fromId, string toId, string name,ParsedConnector connector)> connectorsToResolve = new List<(string fromId, string toId, string name, ParsedConnector connector)>();
        public AIDiagramParser(string diagramType)
        {
            this.diagramType = diagramType;
        }

        public List<ParsedItem> Parse(string source)
        {
            // Turns lone \n line endings into the platform newline so the split below works, e.g.
            // on Windows a\nb becomes a\r\nb; blank lines are then dropped by RemoveEmptyEntries.
            if(!source.Contains(Environment.NewLine))
            {
                source = source.Replace("\n", Environment.NewLine);

            }
            var lines = source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            ParsedBox currentBox = null;
            foreach (var line in lines)
            {
                try
                {
                    // Ignore other lines.
                    // Format:
                    // DIAGRAM name
                    // BOX {id} <type> name
                    // FIELD {id} <type> name:type
                    // CONNECTOR <type> {id}->{id} name
                    var tokens = line.Split(' ');
                    switch (tokens[0])
                    {


                        // The diagram type always comes from the constructor; a bare DIAGRAM line
                        // gives an empty name, which the builder replaces with the type's default
                        // name.
                        case "DIAGRAM":
                            parsedItems.Add(new ParsedDiagram()

                            {
                                TypeName = diagramType,
                                Name = string.Join(" ", tokens.Skip(1))
                            }
                                );
                            break;
                        case "BOX":
                            // Example: BOX {b1} <class> Order Item gives key b1, TypeName class
                            // and Name Order Item. A repeated id makes boxes.Add throw before the
                            // box is listed, so the whole line is skipped.
                            var box = new ParsedBox
                            {
                                TypeName = tokens[2].Trim(new char[] { '<', '>' }),
                                Name = string.Join(" ", tokens.Skip(3))
                            };
                            boxes.Add(tokens[1].Trim(new char[] { '{', '}' }), box);
                            parsedItems.Add(box);
                            currentBox = box;
                            break;
                        case "FIELD":
                            // Example: FIELD {f1} <attribute> total: decimal joins to total:
                            // decimal and splits to Name total and Type decimal; without a colon,
                            // Type stays null.
                            var parts = string.Join(" ", tokens.Skip(3)).Split(':');
                            var field = new ParsedField
                            {
                                Id = tokens[1].Trim(new char[] { '{', '}' }),
                                TypeName = tokens[2].Trim(new char[] { '<', '>' }),
                                Name = parts[0].Trim(),
                                Type = parts.Length > 1 ? parts[1].Trim() : null
                            };
                            // A FIELD line before any BOX is dropped.
                            currentBox?.Fields.Add(field);
                            break;
                        case "CONNECTOR":
                            // A token without -> leaves one part, so reading the second part
                            // throws and the line is skipped.
                            var fromAndTo = tokens[2].Split(new string[] { "->" }, StringSplitOptions.None);
                            string fromId = fromAndTo[0].Trim(new char[] { '{', '}' });
                            string toId = fromAndTo[1].Trim(new char[] { '{', '}' });

                            var connectorName = tokens.Skip(3).ToList();

                            // Moves a trailing parenthesised part of the source id into the name,
                            // e.g. CONNECTOR <association> {a(1)}->{b} owns gives fromId a and
                            // name (1) owns.
                            if (fromId.EndsWith(")"))
                            {
                                var index = fromId.IndexOf("(");
                                connectorName.Insert(0, fromId.Substring(index));
                                fromId = fromId.Substring(0, index);
                            }

                            ParsedConnector connector  = new()
                            {
                                TypeName = tokens[1].Trim(new char[] { '<', '>' }),
                                Name = string.Join(" ", connectorName)
                            };
                            connectorsToResolve.Add((fromId, toId, connector.Name,connector));
                            break;
                    }
                }
                catch
                {
                    // We don't need to care if there are any issues!
                }
            }
            // Only connectors whose ids both name a parsed box are kept, and they are appended
            // after every other item.
            foreach (var item in connectorsToResolve)
            {
                var fromId = item.fromId;
                var toId = item.toId;
                var name = item.name;
                var connector = item.connector;
                if (boxes.ContainsKey(fromId) && boxes.ContainsKey(toId))
                {
                    connector.From = boxes[fromId];
                    connector.To = boxes[toId];
                    parsedItems.Add(connector);
                }
            }
            return parsedItems;
        }
    }

    public class ParsedBox : ParsedItem
    {
        public string? Name { get; set; }
        public List<ParsedField> Fields { get; set; } = new List<ParsedField>();
    }

    public class ParsedConnector : ParsedItem
    {
        public string Name { get; set; }
        public ParsedBox From { get; set; }
        public ParsedBox To { get; set; }
    }
    public class ParsedDiagram : ParsedItem
    {
        public string? Name { get; set; }
    }

    public class ParsedField : ParsedItem
    {
        public string? Name { get; set; }
        public string? Type { get; set; }
        public string? Value { get; set; }
    }

    /// <summary>
    /// Common base of all parsed items; this parser sets Id only on fields.
    /// </summary>
    public class ParsedItem
    {
        public string TypeName { get; set; }
        public string Id { get; set; }
    }
}
