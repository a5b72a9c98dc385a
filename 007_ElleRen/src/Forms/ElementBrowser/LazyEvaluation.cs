/*
 * Holds an expression and a context object, and computes the expression's text only when Evaluate
 * is called with a project. The context type decides which variable the evaluator receives.
 * ToString shows a placeholder until an evaluation finishes, then the stored result.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Generation.ExpressionEvaluation;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementBrowser
{
    public class LazyEvaluation
    {
        private bool isEvaluated = false;
        private object contextObject;
        private string expression;
        private string result;

        public object ContextObject
        {
            get { return contextObject; }
        }

        public bool IsEvaluated
        {
            get { return isEvaluated; }
        }

        public string Expression
        {
            get { return expression; }
        }

        public string Result
        {
            get { return result; }
        }

        public LazyEvaluation(object contextObject, string definition)
        {
            this.contextObject = contextObject;
            this.expression = definition;
        }

        public string Evaluate(Project project)
        {
            // Cleared first so that if creating or processing the evaluator throws, IsEvaluated
            // stays false and ToString shows the placeholder, though Result keeps any earlier
            // value.
            isEvaluated = false;
            ExpressionEvaluator expressionEvaluator = new ExpressionEvaluator(expression);
            // The IModelElement test runs first, so an object of both types is bound only as an
            // element; any other context sets no variable.
            if (contextObject is IModelElement)
                expressionEvaluator.SetElementVariable((IModelElement)contextObject);
            else if (contextObject is BaseField)
                expressionEvaluator.FieldVariable = (BaseField)contextObject;
            result = expressionEvaluator.Process(project);
            isEvaluated = true;
            return result;
        }

        public override string ToString()
        {
            if (isEvaluated)
                return result;
            return "(Evaluating...)";
        }
    }
}
