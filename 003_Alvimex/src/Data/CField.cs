/*
 * Describes one table column: its name, type text, nullability, optional default value and
 * constraint, all set once in a constructor and read-only afterwards through private setters.
 */
using System;

namespace Alvimex.Data {
	public class CField {
		// constructors
		public CField(string Name, string Type, bool Nullable, EFieldConstraint Constraint) {
			this.Name = Name;
			this.Type = Type;
			this.Nullable = Nullable;
			// This overload has no default-value parameter, so DefaultValue is always null here.
			this.DefaultValue = null;
			this.Constraint = Constraint;
		}
		public CField(string Name, string Type, bool Nullable, string DefaultValue = null, EFieldConstraint Constraint = EFieldConstraint.None) {
			this.Name = Name;
			this.Type = Type;
			this.Nullable = Nullable;
			this.DefaultValue = DefaultValue;
			this.Constraint = Constraint;
		}

		// properties
		public string Name {
			get;
			private set;
		}
		public string Type {
			get;
			private set;
		}
		public bool Nullable {
			get;
			private set;
		}
		public string DefaultValue {
			get;
			private set;
		}
		public EFieldConstraint Constraint {
			get;
			private set;
		}
	}
}
