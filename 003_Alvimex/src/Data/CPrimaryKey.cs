/*
 * Describes a named primary key as a sequence of field names, set once in a constructor and
 * exposed read-only.
 */
using System.Collections.Generic;

namespace Alvimex.Data {
	public class CPrimaryKey : IConstraint {
		// constructors
		public CPrimaryKey(string Name, string FieldName) {
			this.Name = Name;
			// A single field name becomes a one-element array, giving the same Fields shape as the
			// sequence overload.
			this.Fields = new CPrimaryKeyField[] { new CPrimaryKeyField(FieldName) };
		}
		public CPrimaryKey(string Name, IEnumerable<CPrimaryKeyField> Fields) {
			this.Name = Name;
			this.Fields = Fields;
		}

		// properties
		public string Name {
			get;
			private set;
		}
		public IEnumerable<CPrimaryKeyField> Fields {
			get;
			private set;
		}
	}

	public class CPrimaryKeyField {
		// constructors
		public CPrimaryKeyField(string FieldName) {
			this.FieldName = FieldName;
		}

		// properties
		public string FieldName {
			get;
			private set;
		}
	}
}
