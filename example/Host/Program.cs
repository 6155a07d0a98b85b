// The COM client's part for GarveVik: creates GarveVik.COperator, sets it up from the command line
// and calls one Operation.Method by name with the given arguments, converted to the parameter
// types as a late-bound COM client would. It starts no stand-in.
//
//   Host.exe [--connection TEXT] [--dbtype Access|SqlServer] [--company ID] [--display-errors]
//            [Name=value | Operation.Name=value ...] Operation.Method [arguments ...]
//
// Prints GarveVik's version, the return value, every ref value, the public properties of a
// returned object (after each MoveToNext for a cursor such as IResult), the called operation's
// properties and ErrorMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GarveVik;

namespace Host
{
    static class Program
    {
        static int Main(string[] Args)
        {
            // Errors are not displayed unless --display-errors turns this back on.
            COperator Operator = new COperator();
            Operator.DisplayErrorMessage = false;
            Console.WriteLine("GarveVik " + Operator.Version);

            // i lives outside the loop so that afterwards it points at the first argument that is
            // not an option, the Operation.Method name. An option given last without its value
            // fails on Args[++i].
            int i = 0;
            for (; i < Args.Length; i++) {
                string Arg = Args[i];
                if (Arg == "--connection") Operator.ConnectionString = Args[++i];
                else if (Arg == "--dbtype") Operator.DatabaseType = (EDatabaseType)Enum.Parse(typeof(EDatabaseType), Args[++i], true);
                else if (Arg == "--company") Operator.CompanyId = int.Parse(Args[++i], CultureInfo.InvariantCulture);
                else if (Arg == "--display-errors") Operator.DisplayErrorMessage = true;
                else if (Arg == "--version") return 0;
                else if (Arg.Contains("=")) SetProperty(Operator, Arg.Substring(0, Arg.IndexOf('=')), Arg.Substring(Arg.IndexOf('=') + 1));
                else break;
            }

            if (i >= Args.Length || !Args[i].Contains(".")) {
                Console.Error.WriteLine("Usage: Host.exe [--connection TEXT] [--dbtype Access|SqlServer] [--company ID] [--display-errors] [Operation.Property=value ...] Operation.Method [arguments ...]");
                return 2;
            }

            // "Operation.Method" gives the names of the IOperator property and its method. An
            // unknown operation leaves OperationProperty null, and the next line then throws.
            string[] Names = Args[i].Split('.');
            PropertyInfo OperationProperty = typeof(IOperator).GetProperty(Names[0]);
            MethodInfo Method = OperationProperty.PropertyType.GetMethod(Names[1]);
            if (Method == null) throw new MissingMethodException(OperationProperty.PropertyType.Name, Names[1]);

            ParameterInfo[] Parameters = Method.GetParameters();
            string[] Given = Args.Skip(i + 1).ToArray();
            object[] Values = new object[Parameters.Length];
            for (int p = 0; p < Parameters.Length; p++) {
                // A ref parameter is converted to its element type. Missing arguments become the
                // type's default, such as 0, false or null. Extra arguments are ignored.
                Type Type = Parameters[p].ParameterType.IsByRef ? Parameters[p].ParameterType.GetElementType() : Parameters[p].ParameterType;
                Values[p] = p < Given.Length ? Convert(Given[p], Type) : (Type.IsValueType ? Activator.CreateInstance(Type) : null);
            }

            // Invoke writes ref results back into Values, which is why the loop below prints them
            // from there.
            object Result = Method.Invoke(OperationProperty.GetValue(Operator, null), Values);

            if (Method.ReturnType != typeof(void))
                Console.WriteLine("Return = " + Text(Result));
            for (int p = 0; p < Parameters.Length; p++)
                if (Parameters[p].ParameterType.IsByRef)
                    Console.WriteLine(Parameters[p].Name + " = " + Text(Values[p]));
            if (Result != null && Method.ReturnType.IsInterface)
                PrintObject(Result, Method.ReturnType);
            // The operation's own properties, read back after the call (BgMax.AddedJournals, Olf.LastTransactionId, ...).
            foreach (PropertyInfo Property in OperationProperty.PropertyType.GetProperties().Where(Property => Property.CanRead && !Property.PropertyType.IsInterface))
                Console.WriteLine(Names[0] + "." + Property.Name + " = " + Text(Property.GetValue(OperationProperty.GetValue(Operator, null), null)));
            Console.WriteLine("ErrorMessage = " + Operator.ErrorMessage);

            // Exits with 1 only when the method returned boolean false. A void method gives a null
            // Result and exits with 0.
            return Equals(Result, false) ? 1 : 0;
        }

        /// <summary>
        /// "Name=value" sets a property of the operator, "Operation.Name=value" one of an operation.
        /// </summary>
        static void SetProperty(COperator Operator, string Name, string Value)
        {
            object Target = Operator;
            Type Type = typeof(IOperator);
            // "Operation.Name" switches the target to the operation object read from the operator;
            // only the first dot splits.
            if (Name.Contains(".")) {
                PropertyInfo Operation = Type.GetProperty(Name.Substring(0, Name.IndexOf('.')));
                Target = Operation.GetValue(Operator, null);
                Type = Operation.PropertyType;
                Name = Name.Substring(Name.IndexOf('.') + 1);
            }
            PropertyInfo Property = Type.GetProperty(Name);
            Property.SetValue(Target, Convert(Value, Property.PropertyType), null);
        }

        static object Convert(string Value, Type Type)
        {
            if (Type == typeof(string)) return Value;
            if (Type.IsEnum) return Enum.Parse(Type, Value, true);
            if (Type == typeof(DateTime)) return DateTime.Parse(Value, CultureInfo.InvariantCulture);
            // Checked before the general array case, so byte[] takes the whole text as UTF-8
            // instead of a comma list.
            if (Type == typeof(byte[])) return Encoding.UTF8.GetBytes(Value);
            if (Type.IsArray) {
                // "1,2,3" for int[] gives three elements, each converted by this same method; an
                // empty value gives an empty array.
                string[] Items = Value == "" ? new string[0] : Value.Split(',');
                Array Array = Array.CreateInstance(Type.GetElementType(), Items.Length);
                for (int i = 0; i < Items.Length; i++) Array.SetValue(Convert(Items[i], Type.GetElementType()), i);
                return Array;
            }
            // Other types use invariant culture, so decimals are written with a point, as in
            // "1.5".
            return System.Convert.ChangeType(Value, Type, CultureInfo.InvariantCulture);
        }

        static string Text(object Value)
        {
            if (Value == null) return "(null)";
            // Decodes UTF-8, matching how Convert encodes byte[] arguments.
            if (Value is byte[]) return Encoding.UTF8.GetString((byte[])Value);
            if (Value is Array) return string.Join(",", ((Array)Value).Cast<object>().Select(Text));
            return System.Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The public properties of a returned object; a cursor (MoveToNext) is walked to its end.
        /// </summary>
        static void PrintObject(object Object, Type Type)
        {
            // GetProperties on an interface returns only the properties it declares itself, so the
            // properties of its base interfaces are added.
            List<PropertyInfo> Properties = Type.GetProperties().Concat(Type.GetInterfaces().SelectMany(Base => Base.GetProperties())).ToList();
            MethodInfo MoveToNext = Type.GetMethod("MoveToNext", Type.EmptyTypes);
            int Row = 0;
            // Without MoveToNext the loop runs once. With it, MoveToNext is called before each
            // row, including the first, and the loop stops when it returns false. Rows are
            // numbered [0], [1], …
            while (MoveToNext == null ? Row == 0 : (bool)MoveToNext.Invoke(Object, null)) {
                string Prefix = MoveToNext == null ? "" : "[" + Row + "] ";
                foreach (PropertyInfo Property in Properties) {
                    string Value;
                    // A getter that throws shows its message in parentheses, and the listing goes
                    // on.
                    try { Value = Text(Property.GetValue(Object, null)); } catch (TargetInvocationException Error) { Value = "(" + Error.InnerException.Message + ")"; }
                    Console.WriteLine(Prefix + Property.Name + " = " + Value);
                }
                Row++;
            }
        }
    }
}
