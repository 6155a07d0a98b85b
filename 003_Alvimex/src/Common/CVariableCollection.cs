using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Alvimex.ExtensionMethods;

namespace Alvimex.Common {
	/// <summary>
	/// Holds named text variables; names are matched case-insensitively by storing them lowercased,
	/// and lookups fall back to an optional parent collection, then to an optional variable function.
	/// </summary>
	public class CVariableCollection {
		CVariableCollection ParentVariables;
		Func<string, string> VariableFunction;

		Dictionary<string, SVariable> Variables;

		public CVariableCollection() {
			this.Variables = new Dictionary<string, SVariable>();
		}

		public CVariableCollection(Func<string, string> VariableFunction)
			: this() {
			this.VariableFunction = VariableFunction;
		}

		public CVariableCollection(CVariableCollection ParentVariables)
			: this() {
			this.ParentVariables = ParentVariables;
		}

		public CVariableCollection(CVariableCollection ParentVariables, Func<string, string> VariableFunction)
			: this() {
			this.ParentVariables = ParentVariables;
			this.VariableFunction = VariableFunction;
		}

		public void Clear() {
			this.Variables.Clear();
		}

		public string BuildText(string Text, bool EncodeText, bool EncodeTextLineBreaks, bool EncodeVariables, bool EncodeVariableLineBreaks) {
			// encode text
			if (EncodeText)
				Text = Text.HtmlEncode(EncodeTextLineBreaks);
			else if (EncodeTextLineBreaks)
				Text = Text.LineBreakEncode();

			// replace variables
			Text = Regex.Replace(
				Text,
				@"\{(?<Name>[^\{\}]*)\}",
				Match => {
					// A placeholder that cannot be resolved is returned unchanged, so unknown
					// names like "{Missing}" stay visible in the output.
					Group NameGroup = Match.Groups["Name"];
					if (NameGroup == null)
						return Match.Value;

					Capture NameCapture = ((NameGroup.Captures.Count > 0) ? NameGroup.Captures[0] : null);
					if (NameCapture == null)
						return Match.Value;

					SVariable? Variable = GetVariable(NameCapture.Value);
					if (!Variable.HasValue)
						return Match.Value;

					// The template is encoded before substitution, so a value is encoded once here,
					// by the variable flags, unless it was stored as already encoded.
					string Value = Variable.Value.Value;

					// encode value
					if (!Variable.Value.Encoded)
						if (EncodeVariables)
							Value = Value.HtmlEncode(EncodeVariableLineBreaks);
						else if(EncodeVariableLineBreaks)
							Value = Value.LineBreakEncode();

					return Value;
				}
			);

			return Text;
		}
		public string BuildRawText(string Text) {
			return BuildText(Text, false, false, false, false);
		}
		public string BuildHtmlText(string Text, bool EncodeLineBreaks = false) {
			return BuildText(Text, true, EncodeLineBreaks, true, EncodeLineBreaks);
		}

		/// <summary>
		/// The local collection wins over the parent, so a child can override an inherited name
		/// without changing the parent.
		/// </summary>
		private SVariable? GetVariable(string Name) {
			// check current collection
			SVariable? Variable = Variables.TryGetValue(SafeName(Name));
			if (Variable != null)
				return Variable;

			// check parent collection
			// The raw name is passed on because the parent lowercases it again itself.
			if (ParentVariables != null)
				Variable = ParentVariables.GetVariable(Name);
			if (Variable != null || VariableFunction == null)
				return Variable;

			// ask the variable function (null leaves the placeholder)
			string Value = VariableFunction(Name);
			return (Value != null ? new SVariable(Value, false) : (SVariable?)null);
		}

		/// <summary>
		/// A null name maps to the empty-string key, so null and "" refer to the same variable.
		/// </summary>
		private string SafeName(string Name) {
			return (Name ?? "").ToLower();
		}

		/// <summary>
		/// Reading walks up the parent chain and returns null when no collection has the name.
		/// </summary>
		public string this[string Name] {
			get {
				SVariable? Variable = Variables.TryGetValue(SafeName(Name));
				if (Variable != null)
					return Variable.Value.Value;

				if (ParentVariables == null)
					return null;

				return ParentVariables[Name];
			} set {
				// Assigning null removes only the local entry, which exposes any parent value of
				// the same name again.
				if (value != null)
					Variables[SafeName(Name)] = new SVariable(value, false);
				else
					Variables.Remove(SafeName(Name));
			}
		}
		/// <summary>
		/// Write-only; marking a value as encoded stops BuildText from encoding it a second time.
		/// </summary>
		public string this[string Name, bool Encoded] {
			set {
				if (value != null)
					Variables[SafeName(Name)] = new SVariable(value, Encoded);
				else
					Variables.Remove(SafeName(Name));
			}
		}

		struct SVariable {
			public string Value;
			public bool Encoded;

			public SVariable(string Value, bool Encoded) {
				this.Value = Value;
				this.Encoded = Encoded;
			}
		}
	}
}
