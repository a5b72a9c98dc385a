/*
 * Mind map node kinds. Topic, not CentralTopic, is 0, so Topic is the type's default.
 */
namespace ElleRen.Core.DiagramItems.MindMapping
{
    public enum MindMapNodeType
    {
        Topic,
        CentralTopic,
        Idea,
        Note,
        Question,
        Task,
        Goal,
        Problem,
        Resource,
        Group,
        PlainText,
        Decision
    }
}
