/*
 * Immutable description of an operator: its symbol, precedence, associativity, operand count, and
 * a delegate that computes the result from an array of operands, all fixed at construction.
 */
namespace ElleRen.Core.DiagramItems.CalculationDiagram;

using System;

public class OperatorInfo
{
    public string Symbol { get; }

    public int Precedence { get; }

    public bool IsLeftAssociative { get; }

    public int OperandCount { get; }

    public Func<object[], object> Operation { get; }

    public OperatorInfo(string symbol, int precedence, bool isLeftAssociative, int operandCount, Func<object[], object> operation)
    {
        Symbol = symbol;
        Precedence = precedence;
        IsLeftAssociative = isLeftAssociative;
        OperandCount = operandCount;
        Operation = operation;
    }
}
