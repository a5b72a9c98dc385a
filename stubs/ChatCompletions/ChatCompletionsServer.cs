// Stand-in for the OpenAI chat-completions service (POST .../chat/completions), which the AI diagram generation
// calls and which cannot be had here. It answers each request in the service's response format with a diagram in the
// commands the prompt asks for (DIAGRAM, BOX, FIELD, CONNECTOR), made from the words of the text the prompt ends with.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace ChatCompletions
{
    public static class ChatCompletionsServer
    {
        private static readonly HashSet<string> fillers = new HashSet<string> { "a", "an", "the", "and", "or", "of", "its", "their" };

        /// <summary>Serves the prefix (http://127.0.0.1:PORT/v1/) until the listener is stopped.</summary>
        public static HttpListener Start(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            return listener;
        }

        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Answer(context);
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            int status = 200;
            JObject answer;
            try
            {
                // No Authorization header is checked, so a request with any key or none is
                // answered; the service refuses a request without a valid API key with 401.
                if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/chat/completions"))
                    throw new FileNotFoundException();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JObject request = JObject.Parse(body);
                // Only the last user message is read. System messages, sampling options and the
                // stream flag are ignored, so the answer is never sent as server-sent events as
                // the service does when stream is true.
                string prompt = (string)request["messages"].Last(x => (string)x["role"] == "user")["content"];
                // The answer carries no usage object with token counts, which the service includes
                // in each non-streamed completion.
                answer = new JObject
                {
                    ["id"] = "chatcmpl-" + Guid.NewGuid().ToString("N"),
                    ["object"] = "chat.completion",
                    ["created"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds,
                    ["model"] = request["model"],
                    ["choices"] = new JArray(new JObject
                    {
                        ["index"] = 0,
                        ["message"] = new JObject { ["role"] = "assistant", ["content"] = MakeDiagram(prompt) },
                        ["finish_reason"] = "stop"
                    })
                };
            }
            catch (Exception e)
            {
                status = e is FileNotFoundException ? 404 : 400;
                // This error object holds only a message, whereas the service's error also carries
                // type and code fields.
                answer = new JObject { ["error"] = new JObject { ["message"] = e.Message } };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Each capitalized word of the text (but an article) is a box of the first element type the prompt lists; the lower-case words
        /// after "has" or "with" are fields of the box before them (of its first field type); two boxes in one sentence
        /// are joined by the first connector type, named by the words between them.
        /// </summary>
        public static string MakeDiagram(string prompt)
        {
            string[] lines = prompt.Replace("\r", "").Split('\n');
            string boxType = FirstListed(lines, "types of elements") ?? "class";
            string connectorType = FirstListed(lines, "types of connectors") ?? "association";
            string fieldLine = lines.FirstOrDefault(x => x.StartsWith("-- supported field types:"));
            string fieldType = fieldLine?.Substring(fieldLine.IndexOf(':') + 1).Split(',')[0].Trim();
            int start = Array.FindIndex(lines, x => x.StartsWith("Using the commands construct the diagram"));
            string text = string.Join("\n", lines.Skip(start + 1));

            var boxes = new List<string>();
            var fields = new Dictionary<string, List<string>>();
            var connectors = new List<string>();
            foreach (string sentence in Regex.Split(text, @"[.!?;\n]+"))
            {
                string previous = null;
                var between = new List<string>();
                bool inFields = false;
                foreach (string word in Regex.Matches(sentence, @"[\p{L}\p{N}_]+").Cast<Match>().Select(x => x.Value))
                {
                    if (fillers.Contains(word.ToLowerInvariant()) && !inFields)
                        continue;
                    if (char.IsUpper(word[0]))
                    {
                        if (!boxes.Contains(word))
                        {
                            boxes.Add(word);
                            fields[word] = new List<string>();
                        }
                        if (previous != null && previous != word)
                            connectors.Add($"CONNECTOR <{connectorType}> {{{boxes.IndexOf(previous) + 1}}}->{{{boxes.IndexOf(word) + 1}}} {string.Join(" ", between)}".TrimEnd());
                        previous = word;
                        between.Clear();
                        inFields = false;
                    }
                    else if (word == "has" || word == "have" || word == "with")
                        inFields = previous != null && fieldType != null;
                    else if (inFields && !fillers.Contains(word))
                        fields[previous].Add(word);
                    else if (!inFields && previous != null)
                        between.Add(word);
                }
            }

            var reply = new StringBuilder();
            reply.AppendLine("DIAGRAM " + (boxes.Count > 0 ? boxes[0] + " diagram" : "Diagram"));
            for (int i = 0; i < boxes.Count; i++)
            {
                reply.AppendLine($"BOX {{{i + 1}}} <{boxType}> {boxes[i]}");
                for (int f = 0; f < fields[boxes[i]].Count; f++)
                    reply.AppendLine($"FIELD {{{i + 1}.{f + 1}}} <{fieldType}> {fields[boxes[i]][f]} : string");
            }
            foreach (string connector in connectors)
                reply.AppendLine(connector);
            return reply.ToString();
        }

        /// <summary>The first " - name" line after the line holding the heading.</summary>
        private static string FirstListed(string[] lines, string heading)
        {
            int index = Array.FindIndex(lines, x => x.Contains(heading));
            return index < 0 ? null : lines.Skip(index + 1).FirstOrDefault(x => x.StartsWith(" - "))?.Substring(3).Trim();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8089/v1/";
            HttpListener listener = Start(prefix);
            Console.WriteLine("Serving " + prefix + "chat/completions; Enter ends.");
            Console.ReadLine();
            listener.Stop();
        }
    }
}
