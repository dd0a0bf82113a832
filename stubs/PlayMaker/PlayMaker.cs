// Stand-in for PlayMaker: the state action base, the FSM's event call, the Fsm variables and the editor attributes.
using System;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }
		public bool Finished { get; private set; }
		/// <summary>The editor calls it when the action is added or reset.</summary>
		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public void Finish() { Finished = true; }
	}

	public class Fsm
	{
		/// <summary>The event the action fired last; null when none was.</summary>
		public FsmEvent LastEvent { get; private set; }
		public void Event(FsmEvent fsmEvent) { LastEvent = fsmEvent; }
	}

	public class FsmEvent
	{
		public string Name { get; }
		public FsmEvent(string name) { Name = name; }
	}

	public class FsmString { public string Value { get; set; } }
	public class FsmInt
	{
		public int Value { get; set; }
		public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
	}
	public class FsmBool { public bool Value { get; set; } }
	public class FsmFloat { public float Value { get; set; } }
	public class FsmEnum { public Enum Value { get; set; } }
	public class FsmObject { public UnityEngine.Object Value { get; set; } }

	public class FsmArray
	{
		object[] values = new object[0];
		/// <summary>The values, held as a plain object array whatever array is assigned, as the host holds them.</summary>
		public object[] Values { get { return values; } set { values = value == null ? null : new System.Collections.Generic.List<object>(value).ToArray(); } }
		public int Length => Values.Length;
	}

	public enum VariableType { String, Int, Object }
	public enum UIHint { Variable, FsmArray, FsmObject, ScriptComponent, ScriptableObject }

	public class ActionCategoryAttribute : Attribute { public ActionCategoryAttribute(string category) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string text) { } }
	public class ActionSectionAttribute : Attribute { public ActionSectionAttribute(string section) { } }
	public class RequiredFieldAttribute : Attribute { }
	public class UIHintAttribute : Attribute { public UIHintAttribute(UIHint hint) { } }
	public class ObjectTypeAttribute : Attribute { public ObjectTypeAttribute(Type objectType) { } }
	public class ArrayEditorAttribute : Attribute
	{
		public ArrayEditorAttribute(VariableType variableType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536) { }
		public ArrayEditorAttribute(Type objectType, string elementName = "", int fixedSize = 0, int minSize = 0, int maxSize = 65536) { }
	}
}
