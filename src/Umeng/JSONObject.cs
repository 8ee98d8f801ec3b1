/*
 * Wraps a dictionary of child JSONNode values as a JSON object, and JSON.Parse passes text on to
 * JSONNode.Parse. Writes through the indexers and Add turn null into JSONNull and replace existing
 * keys. Integer positions follow the dictionary's enumeration order. The map can be written out as
 * compact text, as indented text or as a tagged binary record.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Umeng {
	// / <summary>
	// / Static JSON parsing class.
	// / </summary>
	public static class JSON {
		// / <summary>
		// / Parses a JSON string and builds a graph of JSONNode objects
		// / </summary>
		// / <param name="aJSON">The JSON string</param>
		// / <returns>The root of the graph</returns>
		public static JSONNode Parse(string aJSON) {
			return JSONNode.Parse(aJSON);
		}
	} // End of JSON
	public class JSONObject : JSONNode, IEnumerable{ 
		private Dictionary<string,JSONNode> m_Dict = new Dictionary<string,JSONNode>();
		// / Constructor for JSONObject
		public JSONObject(){}


		public override JSONNodeType Tag { get{ return JSONNodeType.Object; } }
		public override bool IsObject { get { return true; } }

		// / The indexer for this object
		// / <param name="aKey">Key to select</param>
		public override JSONNode this[string aKey]{ 
			// A missing key yields a new JSONLazyCreator tied to this object and key rather than
			// null, and the getter itself leaves m_Dict unchanged.
			get{ 
				if (m_Dict.ContainsKey(aKey))
					return m_Dict[aKey]; 
				else
					return new JSONLazyCreator(this, aKey); 
			}
			set{ 
				if (value == null)
					value = new JSONNull();
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value; 
				else
					m_Dict.Add(aKey,value); 
			} 
		}
		
		// / The indexer for this object
		// / <param name="aIndex">Index to select</param>
		public override JSONNode this[int aIndex] 
		{ 
			// ElementAt walks the entries one by one, and an index out of range gives null.
			get{ 
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return null;
				return m_Dict.ElementAt(aIndex).Value; 
			}
			set{ 
				if (value == null)
					value = new JSONNull();
				// An out-of-range index is ignored rather than added, so this setter only replaces
				// values that already exist.
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return;
				string key = m_Dict.ElementAt(aIndex).Key;
				m_Dict[key] = value; 
			} 
		}

		public override int Count 
		{
			get{ return m_Dict.Count; }
		} 
		
		public override void Add(string aKey, JSONNode aItem){
			if (aItem == null)
				aItem = new JSONNull();

			// A null or empty key stores the item under a fresh Guid string, so keyless adds never
			// overwrite an existing entry.
			if (!string.IsNullOrEmpty(aKey))
			{
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = aItem;
				else
					m_Dict.Add(aKey, aItem);
			}
			else
				m_Dict.Add(System.Guid.NewGuid().ToString(), aItem);
		}

		public override JSONNode Remove(string aKey) {
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}
		
		public override JSONNode Remove(int aIndex) {
			if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
			var item = m_Dict.ElementAt(aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}
		
		public override JSONNode Remove(JSONNode aNode)
		{
			try
			{
				// First throws when no entry matches, and the catch turns that into null; only the
				// first matching entry is removed.
				var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
			}
			catch
			{
				return null;
			}
		}

		public override IEnumerable<JSONNode> Children
		{
			get
			{
				foreach (KeyValuePair<string, JSONNode> N in m_Dict)
					yield return N.Value;
			}
		}

		public IEnumerator GetEnumerator () {
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
				yield return N;
		}
		
		public override string ToString () {
			string tmp = "{";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// Only the lone brace is shorter than three characters, so a comma goes before
				// every entry after the first.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString(); 
			}
			tmp += "}";
			return tmp;
		}
		
		internal override string ToString(string aIndent, string aPrefix)
		{
			string tmp = "{ ";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				if (tmp.Length > 3)
					tmp += ", ";
				tmp += "\n" + aPrefix + aIndent + "\"" + JSONNode.Escape(N.Key) + "\" : ";
				tmp += N.Value.ToString(aIndent, aPrefix + aIndent);
			}
			tmp += "\n" + aPrefix + "}";

			return tmp;
		}

		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			// Tag byte 2 comes first, then the count, then each key followed by its child, and a
			// reader must consume them in that order.
			aWriter.Write((byte)JSONNodeType.Object);
			aWriter.Write(m_Dict.Count);
			foreach(string K in m_Dict.Keys)
			{
				aWriter.Write(K);
				m_Dict[K].Serialize(aWriter);
			}
		}
	}
}
