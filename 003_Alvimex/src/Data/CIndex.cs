/*
 * Describes a named index as a sequence of field-and-direction pairs plus a uniqueness flag, with
 * each value set once in a constructor and read-only afterwards.
 */
using System.Collections.Generic;

namespace Alvimex.Data {
	public class CIndex : IConstraint {
		// constructors
		public CIndex(string Name, string FieldName, EDirection Direction, bool Unique) {
			this.Name = Name;
			// The single-field overload wraps its one field in a one-element array, so Fields has
			// the same shape whichever constructor is used.
			this.Fields = new CIndexField[] { new CIndexField(FieldName, Direction) };
			this.Unique = Unique;
		}
		public CIndex(string Name, IEnumerable<CIndexField> Fields, bool Unique) {
			this.Name = Name;
			this.Fields = Fields;
			this.Unique = Unique;
		}

		// properties
		public string Name {
			get;
			private set;
		}
		public IEnumerable<CIndexField> Fields {
			get;
			private set;
		}
		public bool Unique {
			get;
			private set;
		}
	}

	public class CIndexField {
		// constructors
		public CIndexField(string FieldName, EDirection Direction) {
			this.FieldName = FieldName;
			this.Direction = Direction;
		}

		// properties
		public string FieldName {
			get;
			private set;
		}
		public EDirection Direction {
			get;
			private set;
		}
	}
}
