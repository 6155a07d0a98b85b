/*
 * Lists what reflection finds on an object's runtime type, in groups: fields, properties, events,
 * methods, constructors, nested types and interfaces. CSelection holds one set of binding flags
 * for each member kind plus a switch for interfaces, and each Get method passes its set to the
 * matching Type call. Reflect walks each group with Traverse, and its item actions are empty, so
 * the text holds only a heading for each non-empty group. With every flag false, as in a new
 * CSelection, the member queries find nothing, and interfaces give null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Diagnostics;

using BELRATIA.Common;

namespace BELRATIA.Debug
{
  public class CObjectReflector
  {
    private object _Object;

    public object Object
    {
      get
      {
        return _Object;
      }
    }

    public class CSelection
    {
      public class CFlags
	    {
        public bool Public;
        public bool NonPublic;
        public bool Instance;
        public bool Static;

			  public CFlags()
		    {
		    }

        /// <summary>
        /// Reflection returns members only when the flags include a visibility (Public or
        /// NonPublic) and a scope (Instance or Static). For example, Public plus Instance gives
        /// BindingFlags.Public | BindingFlags.Instance, while Public alone matches nothing.
        /// </summary>
        public BindingFlags ToBindingFlags()
        {
          BindingFlags Result = BindingFlags.Default;

          if (Public == true)     Result |= BindingFlags.Public;
          if (NonPublic == true)  Result |= BindingFlags.NonPublic;
          if (Instance == true)   Result |= BindingFlags.Instance;
          if (Static == true)     Result |= BindingFlags.Static;

          return Result;
        }

        /// <summary>
        /// Write-only switch that sets all four flags to the same value.
        /// </summary>
        public bool All
        {
          set
          {
			      Public     = value;
			      NonPublic  = value;
            Instance   = value;
            Static     = value;
          }
        }
      }

      private CFlags _Fields;
      private CFlags _Properties;
      private CFlags _Events;
      private CFlags _Methods;
      private CFlags _Constructors;
      private CFlags _NestedTypes;
      private bool _Interfaces;

      public CSelection()
      {
        _Fields       = new CFlags();
        _Properties   = new CFlags();
        _Events       = new CFlags();
        _Methods      = new CFlags();
        _Constructors = new CFlags();
        _NestedTypes  = new CFlags();
      }

      /// <summary>
      /// Unlike the Public, NonPublic, Instance and Static setters below, this one also sets
      /// Interfaces, because GetInterfaces takes no binding flags.
      /// </summary>
      public bool All
      {
        set
        {
          _Fields.All        = value;
          _Properties.All    = value;
          _Events.All        = value;
          _Methods.All       = value;
          _Constructors.All  = value;
          _NestedTypes.All   = value;
          _Interfaces        = value;
        }
      }

      public bool Public
      {
        set
        {
          _Fields.Public         = value;
          _Properties.Public     = value;
          _Events.Public         = value;
          _Methods.Public        = value;
          _Constructors.Public   = value;
          _NestedTypes.Public    = value;
        }
      }

      public bool NonPublic
      {
        set
        {
          _Fields.NonPublic        = value;
          _Properties.NonPublic    = value;
          _Events.NonPublic        = value;
          _Methods.NonPublic       = value;
          _Constructors.NonPublic  = value;
          _NestedTypes.NonPublic   = value;
        }
      }

      public bool Instance
      {
        set
        {
          _Fields.Instance        = value;
          _Properties.Instance    = value;
          _Events.Instance        = value;
          _Methods.Instance       = value;
          _Constructors.Instance  = value;
          _NestedTypes.Instance   = value;
        }
      }

      public bool Static
      {
        set
        {
          _Fields.Static        = value;
          _Properties.Static    = value;
          _Events.Static        = value;
          _Methods.Static       = value;
          _Constructors.Static  = value;
          _NestedTypes.Static   = value;
        }
      }

      public CFlags Fields
      {
        get { return _Fields; }
      }

      public CFlags Properties
      {
        get { return _Properties; }
      }

      public CFlags Events
      {
        get { return _Events; }
      }

      public CFlags Methods
      {
        get { return _Methods; }
      }

      public CFlags Constructors
      {
        get { return _Constructors; }
      }

      public CFlags NestedTypes
      {
        get { return _NestedTypes; }
      }

      public bool Interfaces
      {
        get { return _Interfaces; }
        set { _Interfaces = value; }
      }
    }

    private CSelection _Selection;

    /// <summary>
    /// Private, so every instance is created through the public constructor, which chains here to
    /// create the selection.
    /// </summary>
    private CObjectReflector()
		{
      _Selection = new CSelection();
		}

    /// <summary>
    /// Every Get method calls GetType on this object, so a reflector built with null throws as soon
    /// as it is used.
    /// </summary>
    public CObjectReflector(object Object) : this()
    {
      _Object = Object;
    }

    public override string ToString()
    {
      return Reflect();
    }

    public string Reflect()
		{
      StringBuilder Text = new StringBuilder();

      // Each heading is written on its own line, and only when its group is non-empty, e.g.
      // "Fields" followed by "Methods".
      Traverse(GetFields()      , (List) => Text.AppendLine("Fields"     ) , null , (Object) => {});
      Traverse(GetProperties()  , (List) => Text.AppendLine("Properties" ) , null , (Object) => {});
      Traverse(GetEvents()      , (List) => Text.AppendLine("Events"     ) , null , (Object) => {});
      Traverse(GetMethods()     , (List) => Text.AppendLine("Methods"    ) , null , (Object) => {});
      Traverse(GetConstructors(), (List) => Text.AppendLine("Constructors") , null , (Object) => {});
      Traverse(GetNestedTypes() , (List) => Text.AppendLine("Nested Types") , null , (Object) => {});
      Traverse(GetInterfaces()  , (List) => Text.AppendLine("Interfaces" ) , null , (Object) => {});

      return Text.ToString();
    }

    public FieldInfo[] GetFields()
    {
      // A null result is replaced by an empty array, so callers can iterate the result without a
      // check.
      return _Object.GetType().GetFields(_Selection.Fields.ToBindingFlags()) ?? new FieldInfo[0];
    }

    public PropertyInfo[] GetProperties()
    {
      return _Object.GetType().GetProperties(_Selection.Properties.ToBindingFlags()) ?? new PropertyInfo[0];
    }

    public EventInfo[] GetEvents()
    {
      return _Object.GetType().GetEvents(_Selection.Events.ToBindingFlags()) ?? new EventInfo[0];
    }

    public MethodInfo[] GetMethods()
    {
      return _Object.GetType().GetMethods(_Selection.Methods.ToBindingFlags()) ?? new MethodInfo[0];
    }

    public ConstructorInfo[] GetConstructors()
    {
      return _Object.GetType().GetConstructors(_Selection.Constructors.ToBindingFlags()) ?? new ConstructorInfo[0];
    }

    public Type[] GetNestedTypes()
    {
      return _Object.GetType().GetNestedTypes(_Selection.NestedTypes.ToBindingFlags()) ?? new Type[0];
    }

    public Type[] GetInterfaces()
    { 
      // Unlike the other Get methods, returns null when Interfaces is off. Traverse treats null
      // the same as an empty list.
      return _Selection.Interfaces == true ? _Object.GetType().GetInterfaces() ?? new Type[0] : null;
    }

    void Traverse<T>(T[] List, Action<T[]> PreAction, Action<T[]> PostAction, Action<T> Action)
    {
      // Does nothing when the item action is null or the list is null or empty, so PreAction and
      // PostAction run only around at least one item.
      if (Action != null && List != null && List.Length > 0)
      {
        if (PreAction != null) PreAction(List);

        foreach (T Item in List) Action(Item);

        if (PostAction != null) PostAction(List);
      }
    }
  }
}
