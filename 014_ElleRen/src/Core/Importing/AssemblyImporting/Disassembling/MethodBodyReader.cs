/*
 * Turns a method's IL bytes back into readable text. GetBodyCode walks the byte array, looks up
 * each opcode in a table built once from the OpCodes class, and lets ReadOperand advance the
 * position past the operand and format it. Branch and switch targets become IL_ labels counted
 * from the end of the instruction, and metadata tokens go to ResolveToken, which names the member
 * in the method's generic context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace ElleRen.Importing.AssemblyImporting.Disassembling
{
    /// <summary>
    /// Reads the IL of a method body and writes it as text, one instruction a line:
    /// "IL_0004: callvirt instance System.Void System.IO.TextWriter::WriteLine(System.String)".
    /// </summary>
    public class MethodBodyReader
    {
        /// <summary>
        /// Every public static OpCodes field, keyed by its Value; two-byte opcodes have values
        /// 0xFExx, so their keys are negative shorts and must be built the same way.
        /// </summary>
        static readonly Dictionary<short, OpCode> opCodes = typeof(OpCodes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => (OpCode)f.GetValue(null))
            .ToDictionary(o => o.Value);

        readonly MethodInfo method;

        public MethodBodyReader(MethodInfo method)
        {
            this.method = method;
        }

        /// <summary>
        /// The whole body as text; empty for a method without a body.
        /// </summary>
        public string GetBodyCode()
        {
            byte[] il = method.GetMethodBody()?.GetILAsByteArray();
            var sb = new StringBuilder();
            int pos = 0;
            // A null array (no body) skips the loop and yields an empty string; each pass must
            // consume exactly one instruction and its operand, or later opcodes are misread.
            while (il != null && pos < il.Length)
            {
                int offset = pos;
                short value = il[pos++];
                // 0xFE is the prefix of two-byte opcodes, so the next byte joins it: 0xFE then
                // 0x01 gives 0xFE01.
                if (value == 0xFE)
                {
                    value = (short)(0xFE00 | il[pos++]);
                }
                OpCode code = opCodes[value];
                sb.Append("IL_").Append(offset.ToString("X4")).Append(": ").Append(code.Name);
                string operand = ReadOperand(code, il, ref pos);
                if (operand.Length > 0)
                {
                    sb.Append(' ').Append(operand);
                }
                sb.Append('\n');
            }
            return sb.ToString();
        }

        string ReadOperand(OpCode code, byte[] il, ref int pos)
        {
            switch (code.OperandType)
            {
                case OperandType.InlineNone:
                    return "";
                case OperandType.ShortInlineBrTarget:
                    // Branch offsets count from the end of the instruction, so pos moves first: a
                    // br.s at 0x10 with operand -2 ends at 0x12 and targets 0x10.
                    int shortTarget = (sbyte)il[pos++];
                    return "IL_" + (pos + shortTarget).ToString("X4");
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar:
                    return il[pos++].ToString();
                case OperandType.InlineVar:
                    pos += 2;
                    return BitConverter.ToUInt16(il, pos - 2).ToString();
                case OperandType.InlineI8:
                    pos += 8;
                    return BitConverter.ToInt64(il, pos - 8).ToString();
                case OperandType.InlineR:
                    pos += 8;
                    return BitConverter.ToDouble(il, pos - 8).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case OperandType.ShortInlineR:
                    pos += 4;
                    return BitConverter.ToSingle(il, pos - 4).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case OperandType.InlineSwitch:
                    int count = BitConverter.ToInt32(il, pos);
                    pos += 4;
                    // Switch targets count from the end of the whole instruction, past the count
                    // and every 4-byte entry: with the count read at 0x20, pos is 0x24 and, for 2
                    // targets, start is 0x2C.
                    int start = pos + 4 * count;
                    var targets = new List<string>();
                    for (int i = 0; i < count; i++, pos += 4)
                    {
                        targets.Add("IL_" + (start + BitConverter.ToInt32(il, pos)).ToString("X4"));
                    }
                    return "(" + string.Join(",", targets) + ")";
            }
            // Every remaining operand type is 4 bytes: branch offsets, 32-bit integers, string
            // tokens and metadata tokens.
            int value = BitConverter.ToInt32(il, pos);
            pos += 4;
            switch (code.OperandType)
            {
                case OperandType.InlineBrTarget:
                    return "IL_" + (pos + value).ToString("X4");
                case OperandType.InlineI:
                    return value.ToString();
                case OperandType.InlineString:
                    return "\"" + method.Module.ResolveString(value) + "\"";
                default:
                    return ResolveToken(value);
            }
        }

        string ResolveToken(int token)
        {
            // The generic arguments of the declaring type and of the method let tokens that refer
            // to type or method parameters resolve.
            Type[] typeArguments = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
            Type[] methodArguments = method.IsGenericMethod ? method.GetGenericArguments() : null;
            try
            {
                MemberInfo member = method.Module.ResolveMember(token, typeArguments, methodArguments);
                switch (member)
                {
                    case MethodBase called:
                        // Calls print as "instance ReturnType DeclaringType::Name(Param,Types)";
                        // where FullName is null, Name is used, and constructors, which are not
                        // MethodInfo, show System.Void.
                        string parameters = string.Join(",", called.GetParameters().Select(p => p.ParameterType.FullName ?? p.ParameterType.Name));
                        string returnType = called is MethodInfo info ? info.ReturnType.FullName ?? info.ReturnType.Name : "System.Void";
                        return (called.IsStatic ? "" : "instance ") + returnType + " "
                            + called.DeclaringType.FullName + "::" + called.Name + "(" + parameters + ")";
                    case FieldInfo field:
                        return (field.FieldType.FullName ?? field.FieldType.Name) + " " + field.DeclaringType.FullName + "::" + field.Name;
                    case Type type:
                        return type.FullName ?? type.Name;
                    default:
                        return member.ToString();
                }
            }
            catch (Exception)
            {
                // a token of a member that can't be loaded stays a number
                return "token 0x" + token.ToString("X8");
            }
        }
    }
}
