// Stand-in for the Umeng SDK's JSON node base (JSONNode, JSONNodeType, JSONLazyCreator, JSONNull) that src/Umeng/JSONObject.cs
// derives from; Parse reads JSON text through System.Text.Json into JSONObject, array, value and null nodes.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace Umeng
{
	public enum JSONNodeType
	{
		Array = 1,
		Object = 2,
		String = 3,
		Number = 4,
		NullValue = 5,
		Boolean = 6,
		None = 7,
	}

	/// A node of a JSON tree; containers override the members that reach their children.
	public abstract class JSONNode
	{
		public abstract JSONNodeType Tag { get; }
		public virtual bool IsObject { get { return false; } }

		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual int Count { get { return 0; } }

		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual JSONNode Remove(string aKey) { return null; }
		public virtual JSONNode Remove(int aIndex) { return null; }
		public virtual JSONNode Remove(JSONNode aNode) { return null; }
		public virtual IEnumerable<JSONNode> Children { get { yield break; } }

		public abstract void Serialize(BinaryWriter aWriter);

		/// Indented text: aIndent is one level of indentation, aPrefix the indentation of this node's line.
		internal virtual string ToString(string aIndent, string aPrefix) { return ToString(); }

		public static string Escape(string aText)
		{
			var sb = new StringBuilder();
			foreach (char c in aText)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		/// Parses JSON text into a tree of nodes; malformed text throws JsonException.
		public static JSONNode Parse(string aJSON)
		{
			using (var doc = JsonDocument.Parse(aJSON))
				return FromElement(doc.RootElement);
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var obj = new JSONObject();
					foreach (var p in e.EnumerateObject()) obj.Add(p.Name, FromElement(p.Value));
					return obj;
				case JsonValueKind.Array:
					var arr = new JSONArray();
					foreach (var v in e.EnumerateArray()) arr.Add(null, FromElement(v));
					return arr;
				case JsonValueKind.String: return new JSONValue(JSONNodeType.String, e.GetString());
				case JsonValueKind.Number: return new JSONValue(JSONNodeType.Number, e.GetRawText());
				case JsonValueKind.True:
				case JsonValueKind.False: return new JSONValue(JSONNodeType.Boolean, e.GetRawText());
				default: return new JSONNull();
			}
		}
	}

	/// A JSON null.
	public class JSONNull : JSONNode
	{
		public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }
		public override string ToString() { return "null"; }
		public override void Serialize(BinaryWriter aWriter) { aWriter.Write((byte)JSONNodeType.NullValue); }
	}

	/// Stands for a key that an object does not have; writing into it creates that key as an object in the owner.
	public class JSONLazyCreator : JSONNode
	{
		JSONNode m_Node;
		readonly string m_Key;

		public JSONLazyCreator(JSONNode aNode, string aKey)
		{
			m_Node = aNode;
			m_Key = aKey;
		}

		public override JSONNodeType Tag { get { return JSONNodeType.None; } }

		JSONNode Create()
		{
			var obj = new JSONObject();
			m_Node[m_Key] = obj;
			m_Node = obj;
			return obj;
		}

		public override JSONNode this[string aKey] { get { return new JSONLazyCreator(this, aKey); } set { Create()[aKey] = value; } }
		public override void Add(string aKey, JSONNode aItem) { Create().Add(aKey, aItem); }
		public override string ToString() { return "null"; }
		public override void Serialize(BinaryWriter aWriter) { aWriter.Write((byte)JSONNodeType.NullValue); }
	}

	/// A JSON array (internal: only Parse makes one).
	class JSONArray : JSONNode
	{
		readonly List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNodeType Tag { get { return JSONNodeType.Array; } }
		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? null : m_List[aIndex]; }
			set { if (aIndex >= 0 && aIndex < m_List.Count) m_List[aIndex] = value ?? new JSONNull(); }
		}
		public override int Count { get { return m_List.Count; } }
		public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem ?? new JSONNull()); }
		public override IEnumerable<JSONNode> Children { get { return m_List; } }
		public override string ToString() { return "[" + string.Join(", ", m_List.Select(n => n.ToString())) + "]"; }
		internal override string ToString(string aIndent, string aPrefix)
		{
			return "[" + string.Join(", ", m_List.Select(n => n.ToString(aIndent, aPrefix + aIndent))) + "]";
		}
		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONNodeType.Array);
			aWriter.Write(m_List.Count);
			foreach (var n in m_List) n.Serialize(aWriter);
		}
	}

	/// A string, number or boolean (internal: only Parse makes one); numbers and booleans keep their JSON text.
	class JSONValue : JSONNode
	{
		readonly JSONNodeType m_Tag;
		readonly string m_Value;

		public JSONValue(JSONNodeType aTag, string aValue)
		{
			m_Tag = aTag;
			m_Value = aValue;
		}

		public override JSONNodeType Tag { get { return m_Tag; } }
		public override string ToString() { return m_Tag == JSONNodeType.String ? "\"" + Escape(m_Value) + "\"" : m_Value; }
		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write((byte)m_Tag);
			aWriter.Write(m_Value);
		}
	}
}
